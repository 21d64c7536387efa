/*
 * Reads a TransactionTimer element into a timer-icon node labelled with its Name entry. Its Items
 * child is read as an ItemsNode, but the items' child nodes are added directly under the timer, so
 * the wrapper level does not appear; the wrapper itself is kept in _items. Parsing stops at the
 * end tag or at the first unrecognized child.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes.New
{
    [XmlRoot("TransactionTimer", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class TransactionTimerNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Holds the most recent Items wrapper. If several Items elements occur, each replaces the
        /// last, but the children of every one are still added.
        /// </summary>
        private GenericWebTestNode _items;

        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Timer;
            ImageIndex = (int)WebTestImageList.Timer;
            Text = _nodeProperties["Name"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing TransactionTimer Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();

            //  Move to Transaction Timer Node Child
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "Items":
                        ItemsNode itemsNode = (ItemsNode)_itemsNodeSerializer.Deserialize(reader);
                        // Copies the children one by one; an Items element with three requests
                        // gives the timer three direct children.
                        foreach (GenericWebTestNode node in itemsNode.Nodes)
                        {
                            Nodes.Add(node);
                        }
                        _items = itemsNode;
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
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
