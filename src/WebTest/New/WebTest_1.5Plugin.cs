/*
 * Tree node for a WebTestPlugin element that fills itself through IXmlSerializable.ReadXml. It
 * logs the read as a nested Notification operation, takes attributes and a fixed icon and text,
 * then walks the child elements. Each RuleParameters child is deserialized and its properties
 * merged into this node's property set. The first unrecognized child is logged and stops the walk.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    /// <summary>
    /// WebTestPlugin
    /// </summary>
    [XmlRoot("WebTestPlugin", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class WebTestPluginNode : GenericWebTestNode, IXmlSerializable
    {
        private WebTestXmlNodes.RuleParametersNode _ruleParameters;

        /// <summary>
        /// Sets the WebTestPlugin
        /// node's properties based on hard coded values and parsed XML properties.
        /// </summary>
        public override void SetNodeProperties()
        {
            // Index 15 is the image keyed "WebTestPlugin.png".
            SelectedImageIndex = 15;
            ImageIndex = 15;
            Text = "WebTestPlugin";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        #region IXmlSerializable Members

        /// <summary>
        /// Read values from XML and return a WebTestPluginNode.
        /// </summary>
        /// <param name="reader">The XML that will be read.</param>
        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing WebTestPluginNode", NodeOperationEventArgs.EventImportance.Detailed);

            ReadXmlAttributes(reader);
            SetNodeProperties();

            reader.MoveToContent();
            // Captured before Read: afterwards the reader has left the start tag, and a
            // self-closing element has no children and no end tag to consume.
            bool isEmpty = reader.IsEmptyElement; // (1)
            reader.Read(); // (2)   

            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "RuleParameters":
                        {
                            // Parse Rule parameters
                            var ruleParameters =
                                (WebTestXmlNodes.RuleParametersNode)_ruleParametersNodeSerializer.Deserialize(reader);
                            
                            // With several RuleParameters children, all their properties
                            // accumulate here, while _ruleParameters keeps only the last one read.
                            foreach (var s in ruleParameters.NodeProperties.Keys)
                            {
                                _nodeProperties.Add(s, ruleParameters.NodeProperties[s]);
                            }

                            _ruleParameters = ruleParameters;
                            break;
                        }
                    default:
                        {
                            Notification.DebugMessage("Unknown tag: " + reader.Name);
                            unknownElementFound = true;
                            break;
                        }
                }
                
                // Skips whitespace and comments so the loop test sees the next child element or
                // this element's end tag.
                reader.MoveToContent();
                if (unknownElementFound)
                {
                    break; // Out of the while loop
                }
            }
            if (!isEmpty)
            {
                reader.ReadEndElement();
            }

            Notification.EndOperation();
        }
        #endregion
    }
}
