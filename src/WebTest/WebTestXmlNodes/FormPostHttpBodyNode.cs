/*
 * Reads a FormPostHttpBody element into a folder tree node whose children are its
 * FileUploadParameter and FormPostParameter elements. The two kinds stay in document order, mixed
 * as they appear. Attributes and caption come first, then each child is handed to the serializer
 * for its tag, until the closing tag or the first unrecognized tag.
 */
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("FormPostHttpBody", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class FormPostHttpBodyNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Folder;
            ImageIndex = (int)WebTestImageList.Folder;
            Text = "Form Post Http Body";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

        public void ReadXml(XmlReader reader)
        {
            Notification.BeginOperation("Processing Form Post Http Body Node", NodeOperationEventArgs.EventImportance.Detailed);
            ReadXmlAttributes(reader);
            SetNodeProperties();
            reader.MoveToContent();
            // Taken before Read moves off the start tag: a self-closing FormPostHttpBody skips
            // both the loop and the ReadEndElement call, since it has no end tag to consume.
            bool isEmptyElement = reader.IsEmptyElement;
            reader.Read();
            reader.MoveToContent();
            bool unknownElementFound = false;
            
            while (!isEmptyElement && !(reader.NodeType == XmlNodeType.EndElement))
            {
                // The tag name selects which child serializer reads the element; each one consumes
                // its element entirely, so the reader ends up after it.
                switch (reader.Name)
                {
                    case "FileUploadParameter":
                        var fileUploadParameterNode = (FileUploadParameterNode)_fileUploadParameterNodeSerializer.Deserialize(reader);
                        Nodes.Add(fileUploadParameterNode);
                        break;
                    case "FormPostParameter":
                        var formPostParameterNode = (FormPostParameterNode)_formPostParameterNodeSerializer.Deserialize(reader);
                        Nodes.Add(formPostParameterNode);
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
