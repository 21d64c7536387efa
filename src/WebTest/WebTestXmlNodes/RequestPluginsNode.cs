/*
 * Reads a RequestPlugins element into a folder tree node and adds each nested RequestPlugin
 * element as a child in document order, deserialized by its own serializer. Reading stops at the
 * closing tag or at the first child with a different tag, which is only logged as a debug message.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("RequestPlugins", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class RequestPluginsNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Request Plugins";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            // BeginOperation here and EndOperation at the end bracket the reading of this element
            // and all of its nested children.
            Notification.BeginOperation("Processing Request Plugins folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            reader.MoveToContent();
            // Read on the next line moves off the start tag, so emptiness is captured first; a
            // self-closing element then gets neither a loop nor ReadEndElement.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmptyElement && !(reader.NodeType == XmlNodeType.EndElement))
            {
                switch (reader.Name)
                {
                    case "RequestPlugin":
                        var requestPluginNode = (RequestPluginNode)_requestPluginNodeSerializer.Deserialize(reader);
                        Nodes.Add(requestPluginNode);
                        break;
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                reader.MoveToContent();
                
                if (unknownElementFound)
                {
                    break;
                }
            }
   
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }

    }
}
