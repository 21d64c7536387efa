/*
 * Builds the root tree node from the WebTest element: its Name property becomes the caption, and
 * its child sections are deserialized one by one and attached below it. The Items section is
 * flattened, so its children hang directly under the root. ValidationRules, ContextParameters,
 * WebTestPlugins and DataSources each stay as a single folder node. Reading stops at the end tag
 * or at the first unrecognized section.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using WindowsFormsApplication1.WebTest.New;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("WebTest", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class WebTestNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Keeps the deserialized Items container, which is not itself added to the tree; only its
        /// children are.
        /// </summary>
        private GenericWebTestNode _items;

        public override void SetNodeProperties()
        {
            SelectedImageIndex = 0;
            ImageIndex = 0;
            // Called from ReadXml right after ReadXmlAttributes, so the caption is taken once the
            // element's attributes have been read.
            Text = _nodeProperties["Name"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing WebTest Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            reader.MoveToContent();
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();
            bool unknownElementFound = false;

            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "Items":
                        var itemsNode = (ItemsNode)_itemsNodeSerializer.Deserialize(reader);
                        // Each child of the Items section becomes a direct child of the root, so
                        // the tree shows them without an intermediate Items folder; the cast
                        // expects every child to be a GenericWebTestNode.
                        foreach (var node in itemsNode.Nodes)
                        {
                            Nodes.Add((GenericWebTestNode)node);
                        }
                        _items = itemsNode;
                        break;
                    case "ValidationRules":
                        var validationRulesNode = (ValidationRulesNode)_validationRulesNodeSerializer.Deserialize(reader);
                        Nodes.Add(validationRulesNode);
                        break;
                    case "ContextParameters":
                        var contextParametersNode = (ContextParametersNode)_contextParametersNodeSerializer.Deserialize(reader);
                        Nodes.Add(contextParametersNode);
                        break;
                    case "WebTestPlugins":
                        var webTestPluginsNode = (WebTestPluginsNode)_webTestPluginsNodeSerializer.Deserialize(reader);
                        Nodes.Add(webTestPluginsNode);
                        break;
                    case "DataSources":
                        var dataSourcesNode = (DataSourcesNode)_dataSourcesNodeSerializer.Deserialize(reader);
                        Nodes.Add(dataSourcesNode);
                        break;
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                reader.MoveToContent();
            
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
