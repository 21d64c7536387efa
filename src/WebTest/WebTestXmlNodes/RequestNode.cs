/*
 * Reads a Request element into a tree node labelled with its Url entry, then builds its children
 * from the recognized child elements. ReadXml reads the request's attributes and sets icon and
 * label, then steps inside. It hands each known child to the serializer for that element type and
 * adds the result under this node in document order. Nine child names are recognized; any other
 * name is reported as a debug message and ends the scan. Begin and end are reported through
 * Notification.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("Request", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class RequestNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.LowLevelRequest;
            ImageIndex = (int)WebTestImageList.LowLevelRequest;
            Text = _nodeProperties["Url"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation(@"Processing Request Node", NodeOperationEventArgs.EventImportance.Detailed);
            // XmlReader exposes attributes only while it is on the element, so they are read
            // before Read moves on. SetNodeProperties needs the Url entry, so it comes after.
            ReadXmlAttributes(reader);
            SetNodeProperties();

            //  Move to Request Node Child
            reader.MoveToContent();
            // Captured before Read: for a self-closing <Request/>, Read moves past the element,
            // and the !isEmpty checks skip both the loop and ReadEndElement.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "QueryStringParameters":
                        QueryStringParametersNode queryStringParametersNode = (QueryStringParametersNode)_queryStringParametersNodeSerializer.Deserialize(reader);
                        Nodes.Add(queryStringParametersNode);
                        break;
                    case "DependentRequests":
                        // New resolves to the nearest enclosing namespace with that name,
                        // WindowsFormsApplication1.WebTest.WebTestXmlNodes.New, not
                        // WindowsFormsApplication1.WebTest.New.
                        New.DependentRequestsNode dependentRequestsNode = (New.DependentRequestsNode)_dependentRequestsNodeSerializer.Deserialize(reader);
                        // A DependentRequests child holds further Request elements, so reading it
                        // recurses back into this method.
                        Nodes.Add(dependentRequestsNode);
                        break;
                    case "Headers":
                        New.HeadersNode headersNode = (New.HeadersNode)_headersNodeSerializer.Deserialize(reader);
                        Nodes.Add(headersNode);
                        break;
                    case "FormPostHttpBody":
                        FormPostHttpBodyNode formPostHttpBodyNode = (FormPostHttpBodyNode)_formPostHttpBodyNodeSerializer.Deserialize(reader);
                        Nodes.Add(formPostHttpBodyNode);
                        break;
                    case "RequestPlugins":
                        RequestPluginsNode requestPluginsNode = (RequestPluginsNode)_requestPluginsNodeSerializer.Deserialize(reader);
                        Nodes.Add(requestPluginsNode);
                        break;
                    case "ExtractionRules":
                        ExtractionRulesNode extractionRulesNode = (ExtractionRulesNode)_extractionRulesNodeSerializer.Deserialize(reader);
                        Nodes.Add(extractionRulesNode);
                        break;
                    case "CorrelationExtractionRules":
                        CorrelationExtractionRulesNode correlationExtractionRulesNode = (CorrelationExtractionRulesNode)_correlationExtractionRulesNodeSerializer.Deserialize(reader);
                        Nodes.Add(correlationExtractionRulesNode);
                        break;
                    case "ValidationRules":
                        ValidationRulesNode validationRulesNode = (ValidationRulesNode)_validationRulesNodeSerializer.Deserialize(reader);
                        Nodes.Add(validationRulesNode);
                        break;
                    case "StringHttpBody":
                        StringHttpBodyNode stringHttpBodyNode = (StringHttpBodyNode)_stringHttpBodyNodeSerializer.Deserialize(reader);
                        Nodes.Add(stringHttpBodyNode);
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                // Each Deserialize call must leave the reader after its child element.
                // MoveToContent then skips whitespace and comments before the next sibling or the
                // closing tag.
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
