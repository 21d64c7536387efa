/*
 * Leaf node for an IncludedWebTest element, read with the inherited ReadXml and labelled with its
 * Name attribute.
 */
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes.New
{
    [XmlRoot("IncludedWebTest", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class IncludedWebTestNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 0;
            ImageIndex = 0;
            // Throws KeyNotFoundException when the element has no Name attribute.
            Text = _nodeProperties["Name"].Value;
        }

        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}
