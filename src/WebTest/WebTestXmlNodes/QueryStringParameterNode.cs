/*
 * Gives a QueryStringParameter tree node its icon index and a fixed caption that does not vary
 * with the parameter's own values; reading comes from GenericWebTestNode.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("QueryStringParameter", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class QueryStringParameterNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 6;
            ImageIndex = 6;
            Text = "QueryStringParameter";
        }

        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
