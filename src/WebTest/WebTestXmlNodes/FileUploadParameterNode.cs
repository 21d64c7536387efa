/*
 * Sets the icon index and fixed caption of a FileUploadParameter tree node; its IXmlSerializable
 * reading and writing come from GenericWebTestNode.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("FileUploadParameter", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class FileUploadParameterNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 5;
            ImageIndex = 5;
            Text = "File Upload Parameter";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}
