/*
 * Folder node for a Tables element that deserializes each DataSourceTable child into a
 * DataSourceTableNode and adds it under itself in the tree. Its ReadXml hides the base one and,
 * through the IXmlSerializable declared on this class, is the version XmlSerializer calls; reading
 * stops at the first child with any other name.
 */
using System.Windows.Forms;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("Tables", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class TablesNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Tables";
        }
        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

        public new void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Tables folder Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            //move to content
            reader.MoveToContent();
            // Captured before Read, because afterwards IsEmptyElement describes the next node; for
            // <Tables/> it is true, so the loop never runs and no end tag is read.
            var isEmptyElement = reader.IsEmptyElement;
            //read into WebTest Tables Nodes
            reader.Read();

            reader.MoveToContent();
            var unknownTag = false;

            // The serializer consumes the whole child element and MoveToContent then skips
            // whitespace and comments, so each pass starts on the next child or on the closing
            // </Tables>.
            while (!isEmptyElement && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "DataSourceTable":
                        {
                            var dataSourceTableNode = (DataSourceTableNode)_dataSourceTableNodeSerializer.Deserialize(reader);
                            Nodes.Add(dataSourceTableNode);
                            break;
                        }
                    default:
                        Notification.DebugMessage("Unknown tag: " + reader.Name);
                        unknownTag = true;
                        break;
                }
                reader.MoveToContent();
                // An unknown child is logged and left unread, and the loop exits with the reader
                // still on it.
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
