/*
 * Reads a ContextParameters element into a folder node with one ContextParameterNode child per
 * ContextParameter element, each produced by a dedicated serializer. ReadXml reports its begin and
 * end through Notification and reads the folder's own attributes first. It then walks the children
 * until it reaches the closing tag or the first unrecognized tag. ContextParameterNode shows each
 * parameter as Name=Value with the dictionary icon.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("ContextParameters", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ContextParametersNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Context Parameters";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing ContextParameters folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();

            //  Move to Context Parameters Node Child
            reader.MoveToContent();
            // Captured before Read, because afterwards IsEmptyElement describes the next node. For
            // a self-closing element, Read already moves past it, so both the loop and
            // ReadEndElement are skipped.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "ContextParameter":
                        // The loop advances only if Deserialize leaves the reader past the child
                        // element. MoveToContent then skips whitespace and comments before the
                        // next sibling.
                        ContextParameterNode contextParameterNode = (ContextParameterNode)_contextParameterNodeSerializer.Deserialize(reader);
                        Nodes.Add(contextParameterNode);
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                reader.MoveToContent();
                if (unknownElementFound)
                    break;
            }
            if (!isEmpty)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }
    }

    [XmlRoot("ContextParameter", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ContextParameterNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Dictionary;
            ImageIndex = (int)WebTestImageList.Dictionary;
            // Reads the Name and Value entries; for Name 'Port' and Value '8080' the label is
            // Port=8080.
            Text = _nodeProperties["Name"].Value + @"=" + _nodeProperties["Value"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}
