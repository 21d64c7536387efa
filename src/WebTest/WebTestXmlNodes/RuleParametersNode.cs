/*
 * Reads a RuleParameters element into property entries on this node rather than into child nodes.
 * Each child element contributes its Name and Value attributes as one entry in the Rule Parameters
 * category.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("RuleParameters", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class RuleParametersNode : GenericWebTestNode, IXmlSerializable
    {
        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Rule Parameters Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);

            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            while (!isEmpty && (reader.NodeType != XmlNodeType.EndElement))
            {
                reader.MoveToContent();
                
                // Any child element is taken, whatever its tag, and a missing attribute yields
                // null. For Name="FindText" Value="ok", the entry keyed FindText has value ok.
                NodeDescriptionProperties np = new NodeDescriptionProperties(this)
                    {
                        Name = reader["Name"],
                        Value = reader["Value"],
                        Category = "Rule Parameters",
                        WebTestNodeType = NodeDescriptionProperties.WebTestNodeTypes.Parameter
                    };
                _nodeProperties.Add(np.Name, np);
                reader.MoveToContent();
                // A single Read per child reaches the next sibling only when the parameter element
                // is self-closing.
                reader.Read();
                reader.MoveToContent();
            }
            reader.MoveToContent();
            if (!isEmpty)
            {
                reader.ReadEndElement();
            }
            Notification.EndOperation();
            return;
        }
    }
}
