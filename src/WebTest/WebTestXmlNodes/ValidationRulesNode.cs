/*
 * Reads a ValidationRules element into a folder node with one ValidationRuleNode child per
 * ValidationRule element, in document order. The read reports begin and end through Notification
 * and sets the folder's attributes and label first. It then scans children until it reaches the
 * end tag or the first unrecognized tag.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("ValidationRules", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ValidationRulesNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Validation Rules";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Validation Rules Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();

            //  Move to Validation Rules Node Child
            reader.MoveToContent();
            // Must be captured before Read, because afterwards IsEmptyElement describes the next
            // node, and <ValidationRules/> has no end tag to consume.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "ValidationRule":
                        // The loop advances only because this call leaves the reader past the
                        // ValidationRule element.
                        ValidationRuleNode validationRuleNode = (ValidationRuleNode)_validationRuleNodeSerializer.Deserialize(reader);
                        Nodes.Add(validationRuleNode);
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
                        // Once an unknown tag is seen, later siblings are not read.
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
}
