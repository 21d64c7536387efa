/*
 * Folder node for a Headers element: each Header child is deserialized into a HeaderNode and
 * appended to this node's tree children. Parsing follows the base order of attributes, then
 * SetNodeProperties, then children, and it ends at the closing tag or at the first unrecognized
 * child.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes.New
{
    [XmlRoot("Headers", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class HeadersNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder; //unknown
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Headers";
        }

        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Process element attributes and headers node
        /// </summary>
        /// <param name="reader"></param>
        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Headers Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            var isEmptyElement = reader.IsEmptyElement;
            //read into headers Nodes
            reader.Read();

            reader.MoveToContent();
            var unknownTag = false;

            // Each Deserialize call consumes one complete Header element; with three headers the
            // loop runs three times and then sees EndElement.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "Header":
                        {
                            var headerNode = (HeaderNode)_headerNodeSerializer.Deserialize(reader);
                            Nodes.Add(headerNode);
                            break;
                        }
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownTag = true;
                        break;
                }
                // Skips whitespace between headers, so the next check sees an element or the end
                // tag and never a text node.
                reader.MoveToContent();
                if (unknownTag) break;

            }
            // Consumes </Headers> so the caller's reader continues after this element; this is
            // skipped for <Headers/>, which has no end tag.
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }
    }
}
