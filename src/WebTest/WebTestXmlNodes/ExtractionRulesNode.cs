/*
 * Turns an ExtractionRules XML element into a folder-style tree node whose children are the
 * deserialized ExtractionRule elements. Attributes are read first, then the caption is set, then
 * the child elements are read in document order until the closing tag or an unrecognized tag.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("ExtractionRules", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ExtractionRulesNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Extraction Rules";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Extraction Rules Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            reader.MoveToContent();
            // Read is about to advance past the start tag, so emptiness must be recorded now; it
            // decides both whether children are read and whether ReadEndElement runs.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmptyElement && !(reader.NodeType == XmlNodeType.EndElement))
            {
                switch (reader.Name)
                {
                    case "ExtractionRule":
                        var extractionRuleNode = (ExtractionRuleNode)_extractionRuleNodeSerializer.Deserialize(reader);
                        Nodes.Add(extractionRuleNode);
                        break;
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                reader.MoveToContent();
                
                // An unrecognized child ends the loop, so that tag and any later siblings are not
                // added to the tree.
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
