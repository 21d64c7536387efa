/*
 * Folder node for a CorrelationExtractionRules element whose ExtractionRule children are each
 * deserialized into an ExtractionRuleNode and added as tree children. The node's own attributes go
 * into NodeProperties first, and reading ends at the first child that is not ExtractionRule.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest;
namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("CorrelationExtractionRules", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class CorrelationExtractionRulesNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder; //unknown
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "CorrelationExtractionRules";
        }

        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        /// <summary>
        /// Hides the base ReadXml, and XmlSerializer reaches this version through the
        /// IXmlSerializable declared on this class; calling ReadXml through a GenericWebTestNode
        /// reference runs the base version instead.
        /// </summary>
        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing CorrelationExtractionRules Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            var isEmptyElement = reader.IsEmptyElement;
            //read into Extraction Rule
            reader.Read();

            reader.MoveToContent();
            var unknownTag = false;

            // isEmptyElement short-circuits the loop for <CorrelationExtractionRules/>, where Read
            // has already moved past the element and the reader sits on whatever follows it.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "ExtractionRule":
                        {
                            var rule = (ExtractionRuleNode)_extractionRuleNodeSerializer.Deserialize(reader);
                            // Rules are added in document order, so the tree lists them as they
                            // appear in the file.
                            Nodes.Add(rule);
                            break;
                        }

                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownTag = true;
                        break;
                }
                reader.MoveToContent();
                if (unknownTag) break;

            }
            if (!isEmptyElement)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
        }
    }
}
