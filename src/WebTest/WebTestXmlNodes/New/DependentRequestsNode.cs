/*
 * Reads a DependentRequests element into a folder node holding one RequestNode per Request child.
 * RequestNode.ReadXml in turn deserializes its own DependentRequests children, so nesting of any
 * depth is read recursively through these two classes. Processing stops at the end tag or at the
 * first unrecognized child, which is reported as a debug message.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes.New
{
    [XmlRoot("DependentRequests", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class DependentRequestsNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Dependent Requests";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Dependent Requests Node Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();

            //  Move to Dependent Requests Node Child
            reader.MoveToContent();
            // Stored before Read, since for <DependentRequests/> Read steps past the element and
            // leaves no end tag to consume.
            bool isEmpty = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();

            bool unknownElementFound = false;
            while (!isEmpty && reader.NodeType != XmlNodeType.EndElement)
            {
                switch (reader.Name)
                {
                    case "Request":
                        RequestNode requestNode = (RequestNode)_requestNodeSerializer.Deserialize(reader);
                        Nodes.Add(requestNode);
                        break;
                    default:
                        Notification.DebugMessage(@"Unknown tag: " + reader.Name);
                        unknownElementFound = true;
                        break;
                }
                reader.MoveToContent();
                // Breaking here leaves the reader on the unknown element rather than skipping it.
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
