/*
 * Builds the tree node for a DataSources element: it takes the element's attributes and sets its
 * caption and icon. It then deserializes each DataSource child element and adds it as a child tree
 * node, stopping at the first child with any other tag.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("DataSources", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class DataSourcesNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 12;
            ImageIndex = 12;
            Text = "Data Sources";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Data Sources folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            reader.MoveToContent();
            // Captured before Read, which moves past the start tag; a self-closing element has no
            // children to loop over and no end tag to consume.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();
            bool unknownElementFound = false;
            while (!isEmptyElement && !(reader.NodeType == XmlNodeType.EndElement))
            {
                switch (reader.Name)
                {
                    case "DataSource":
                        var dataSourceNode = (DataSourceNode)_dataSourceNodeSerializer.Deserialize(reader);
                        Nodes.Add(dataSourceNode);
                        break;
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                // Deserialize has consumed the whole child element, so this skips whitespace to
                // the next sibling or to the parent's end tag.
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
