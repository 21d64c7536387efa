/*
 * Leaf tree node for a DataSourceTable element; it inherits the base ReadXml, so its attributes
 * are stored but no child content is parsed.
 */
using System.Windows.Forms;
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.New
{
    [XmlRoot("DataSourceTable", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class DataSourceTableNode : GenericWebTestNode, IXmlSerializable
    {
        /// <summary>
        /// Needs a Name attribute, because the dictionary indexer throws KeyNotFoundException when
        /// the element lacks one.
        /// </summary>
        public override void SetNodeProperties()
        {
            SelectedImageIndex = 13;
            ImageIndex = 13;
            Text = _nodeProperties["Name"].Value;
        }
        //Used when serializing
        public XmlSchema GetSchema()
        {
            return null;
        }

    }
}
