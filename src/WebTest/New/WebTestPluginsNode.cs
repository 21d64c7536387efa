/*
 * Folder node for a WebTestPlugins element; each WebTestPlugin child becomes a WebTestPluginNode
 * added to this node's tree children in document order. Attributes are stored and the label is set
 * before any children are read, so the folder has its text even when no plugins follow.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("WebTestPlugins", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class WebTestPluginsNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder; //unknown
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "WebTestPluginsNode";
        }

        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Process element attributes and WebTest Plugins node
        /// </summary>
        /// <param name="reader"></param>
        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing WebTest Plugins folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            var isEmptyElement = reader.IsEmptyElement;
            //read into WebTest Plugins Nodes
            reader.Read();

            // Read has stepped past the start tag; MoveToContent skips whitespace so that
            // reader.Name below is the first child's tag or the end tag.
            reader.MoveToContent();
            var unknownTag = false;

            // Loops until the parent's end tag. For a body with two WebTestPlugin elements, two
            // passes each deserialize one plugin, and the third check finds the EndElement.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "WebTestPlugin":
                        {
                            var webTestPluginNode = (WebTestPluginNode)_webTestPluginNodeSerializer.Deserialize(reader);
                            Nodes.Add(webTestPluginNode);
                            break;
                        }
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownTag = true;
                        break;
                }
                reader.MoveToContent();
                // Breaking on an unknown tag leaves it unconsumed, while the end-tag read below
                // expects the reader to be on </WebTestPlugins>.
                if (unknownTag) break;

            }
            // A self-closing <WebTestPlugins/> has no end tag, so only a non-empty element
            // consumes one here.
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }
    }
}
