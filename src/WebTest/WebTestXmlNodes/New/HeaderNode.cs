/*
 * Sets a Header tree node's icon and builds its caption from its Name and Value properties; XML
 * reading comes from GenericWebTestNode.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes.New
{
    [XmlRoot("Header", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class HeaderNode : GenericWebTestNode, IXmlSerializable 
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 16;
            ImageIndex = 16;
            // With Name Accept and Value text/html this gives [Accept]=[text/html].
            Text = "[" + _nodeProperties["Name"].Value + "]=[" + _nodeProperties["Value"].Value + "]";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
