/*
 * Reads a DataSource element into a tree node labelled with its Name entry, and attaches one child
 * node per Tables element found inside it. It follows the same sequence as the other folder
 * readers: attributes, then label, then children until the end tag or the first unknown tag, with
 * begin and end reported through Notification.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("DataSource", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class DataSourceNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.DataAdapter;
            ImageIndex = (int)WebTestImageList.DataAdapter;
            Text = _nodeProperties["Name"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Data Source folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            // SetNodeProperties reads the Name entry, so it must follow ReadXmlAttributes.
            SetNodeProperties();

            //  Move to Data Source Node Child
            reader.MoveToContent();
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "Tables":
                        TablesNode tablesNode = (TablesNode)_tablesNodeSerializer.Deserialize(reader);
                        Nodes.Add(tablesNode);
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
                        // An unknown tag stops the scan, so later siblings, including any further
                        // Tables elements, are not read.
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
