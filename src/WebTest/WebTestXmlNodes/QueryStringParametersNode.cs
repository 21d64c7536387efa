/*
 * Folder node for a QueryStringParameters element whose QueryStringParameter children each become
 * a QueryStringParameterNode under it in the tree. Any other child is logged as unexpected and
 * ends the scan.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("QueryStringParameters", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class QueryStringParametersNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder; //unknown
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "QueryStringParameters";
        }

        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Process element attributes and QueryStringParameters node
        /// </summary>
        /// <param name="reader"></param>
        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing QueryStringParameters Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            // Recorded before Read: for a self-closing element both the loop and the end-tag read
            // are skipped, since Read has already moved past the whole element.
            var isEmptyElement = reader.IsEmptyElement;
            //read into QueryStringParameters
            reader.Read();

            reader.MoveToContent();
            var unknownTag = false;

            // Each pass consumes one QueryStringParameter through its serializer, which requires
            // the child's name and namespace to match that type's XmlRoot.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "QueryStringParameter":
                        {
                            var query = (QueryStringParameterNode)_queryStringParameterNodeSerializer.Deserialize(reader);
                            Nodes.Add(query);
                            break;
                        }
                    default:
                        Notification.DebugMessage("Unexpected tag: " + reader.Name);
                        unknownTag = true;
                        break;
                }
                reader.MoveToContent();
                // Exits with the reader still on the unexpected element, which has not been
                // consumed.
                if (unknownTag) break;

            }
            if (!isEmptyElement)
            {
                // Requires the reader to be on </QueryStringParameters>; afterwards the reader is
                // past this element for the caller.
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }
    }
}
