/*
 * Tree node for a ValidationRule element that merges its rule's parameters into its own property
 * list. After the rule's attributes are stored, the RuleParameters child is deserialized and each
 * of its NodeProperties entries is copied here, so the property grid shows attributes and
 * parameters together.
 */
using System.Data;
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("ValidationRule", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class ValidationRuleNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Holds the deserialized RuleParameters child; it is not added to Nodes, so it has no tree
        /// entry of its own.
        /// </summary>
        private RuleParametersNode _ruleParameters;

        public override void SetNodeProperties()
        {
            SelectedImageIndex = 8; // check
            ImageIndex = 8;
            Text = "Validation Rule";
        }

        // Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Validation Rule Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            var isEmptyElement = reader.IsEmptyElement;
            //read into RuleParameters and parameters
            reader.Read();

            // reader should now be positioned at RuleParameters
            reader.MoveToContent();
            var unknownTag = false;

            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "RuleParameters":
                        {
                            var param = (RuleParametersNode)_ruleParametersNodeSerializer.Deserialize(reader);
                            // Dictionary.Add throws ArgumentException when a parameter key equals
                            // an attribute name already stored, or one copied from an earlier
                            // RuleParameters element.
                            foreach (var key in param.NodeProperties.Keys)
                            {
                                _nodeProperties.Add(key, param.NodeProperties[key]);
                            }
                            // Overwritten if another RuleParameters child follows, so it keeps the
                            // last one read.
                            _ruleParameters = param;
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
