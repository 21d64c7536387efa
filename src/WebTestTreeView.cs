/*
 * Loads a web test file into the tree view: the file is deserialized into a single WebTestNode
 * that replaces whatever the tree showed before.
 */
using System;
using System.Windows.Forms;
using System.Xml.Serialization;
using System.IO;
using System.Xml;
using WindowsFormsApplication1.WebTest.New;
using WindowsFormsApplication1.WebTest.WebTestXmlNodes;

namespace WindowsFormsApplication1
{
    public class WebTestTreeView : TreeView
    {

        public void LoadWebTest(string webTestPath)
        {

            // Opened before the try, so an error opening the file reaches the caller and leaves
            // the existing nodes in place; errors while deserializing are reported through
            // Notification and leave the tree empty.
            var sr = new StreamReader(webTestPath);
            var reader = XmlReader.Create(sr);
            Nodes.Clear();
            XmlSerializer serializer = new XmlSerializer(typeof(WebTestNode));
            try
            {
                reader.MoveToContent();
                var webTestNode = (WebTestNode)serializer.Deserialize(reader);
                Nodes.Add(webTestNode);
            }
            catch (Exception e)
            {
                Notification.FailOperation(e, NodeOperationEventArgs.EventImportance.Error);
            }
            finally
            {
                reader.Close();
                sr.Close();
            }

        }

        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // WebTestTreeView
            // 
            this.ResumeLayout(false);

        }
    }
}
