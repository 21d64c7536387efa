/*
 * Maps a Comment element to a tree node with the comment icon, labelled with its CommentText
 * entry.
 */
using System.Xml.Schema;
using System.Xml.Serialization;

namespace WindowsFormsApplication1.WebTest.WebTestXmlNodes
{
    [XmlRoot("Comment", Namespace = "http://microsoft.com/schemas/VisualStudio/TeamTest/2006")]
    public class CommentNode : GenericWebTestNode, IXmlSerializable
    {
        public override void SetNodeProperties()
        {
            SelectedImageIndex = (int)WebTestImageList.Comment;
            ImageIndex = (int)WebTestImageList.Comment;
            // Requires a CommentText entry in _nodeProperties; the text is shown unchanged.
            Text = _nodeProperties["CommentText"].Value;
        }

        public XmlSchema GetSchema()
        {
            return null;
        }
    }
}
