/*
 * xUnit tests that load sample .webtest files from the Data folder into a WebTestTreeView. They
 * check node labels, icons, the properties shown in a PropertyGrid, and how failures are reported.
 * A recorder is created before the tree, because Notification throws when an event has no handler.
 * It captures the events and failures of each load. Dispose detaches the recorder and disposes the
 * tree.
 */
using System;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Xml;
using WindowsFormsApplication1;
using Xunit;

// Notification's events and operation stack are static, so no two tests may run at once.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace WebTestViewer.Tests
{
    public class WebTestTreeViewTests : IDisposable
    {
        private readonly NotificationRecorder _recorder = new NotificationRecorder();
        private readonly WebTestTreeView _tree = new WebTestTreeView();

        /// <summary>
        /// Resolves sample files under Data beside the test assembly's base directory, and is
        /// shared with the Form1 and Logger tests.
        /// </summary>
        internal static string DataFile(string name)
        {
            return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Data", name);
        }

        /// <summary>
        /// Direct children only; deeper levels are read by calling it again on a child.
        /// </summary>
        private static string[] Labels(TreeNode node)
        {
            return node.Nodes.Cast<TreeNode>().Select(child => child.Text).ToArray();
        }

        public void Dispose()
        {
            _recorder.Dispose();
            _tree.Dispose();
        }

        [Fact]
        public void LoadWebTest_builds_the_tree_of_every_element_kind_with_its_icons()
        {
            _tree.LoadWebTest(DataFile("Full.webtest"));

            // A load leaves exactly one root, whose text here is "Full".
            var root = Assert.Single(_tree.Nodes.Cast<TreeNode>());
            Assert.Equal("Full", root.Text);
            Assert.Equal(new[] { "Sign in first", "http://localhost/login", "http://localhost/raw", "Checkout", "Shared",
                                 "Validation Rules", "Data Sources", "Context Parameters", "WebTestPluginsNode" }, Labels(root));
            // The login request is the second child; the first is the comment "Sign in first".
            var login = root.Nodes[1];
            Assert.Equal(new[] { "Headers", "QueryStringParameters", "Form Post Http Body", "Request Plugins", "Extraction Rules",
                                 "CorrelationExtractionRules", "Validation Rules", "Dependent Requests" }, Labels(login));
            // Header nodes read "[name]=[value]".
            Assert.Equal(new[] { "[Accept]=[text/html]" }, Labels(login.Nodes[0]));
            Assert.Equal(new[] { "QueryStringParameter" }, Labels(login.Nodes[1]));
            Assert.Equal(new[] { "Form Post Parameter", "File Upload Parameter" }, Labels(login.Nodes[2]));
            Assert.Equal(new[] { "Request Plugin", "Request Plugin" }, Labels(login.Nodes[3]));
            Assert.Equal(new[] { "Extraction Rule" }, Labels(login.Nodes[4]));
            Assert.Equal(new[] { "Extraction Rule" }, Labels(login.Nodes[5]));
            Assert.Equal(new[] { "Validation Rule" }, Labels(login.Nodes[6]));
            Assert.Equal(new[] { "http://localhost/logo.png" }, Labels(login.Nodes[7]));
            Assert.Equal(new[] { "String Body" }, Labels(root.Nodes[2]));
            // The Checkout transaction holds its own two requests as children.
            Assert.Equal(new[] { "http://localhost/cart", "http://localhost/pay" }, Labels(root.Nodes[3]));
            Assert.Equal(new[] { "Validation Rule" }, Labels(root.Nodes[5]));
            var dataSource = Assert.Single(root.Nodes[6].Nodes.Cast<TreeNode>());
            Assert.Equal("Users", dataSource.Text);
            Assert.Equal(new[] { "Tables" }, Labels(dataSource));
            Assert.Equal(new[] { "users#csv" }, Labels(dataSource.Nodes[0]));
            Assert.Equal(new[] { "Host=localhost" }, Labels(root.Nodes[7]));
            Assert.Equal(new[] { "WebTestPlugin" }, Labels(root.Nodes[8]));

            // The positions of comment.png, request.png, Transaction.png, folder.png, DataSource.png
            // and Context Parameter.png in Form1's image list.
            Assert.Equal(9, root.Nodes[0].ImageIndex);
            // These indexes match WebTestImageList: LowLevelRequest 1, Folder 4, Comment 9,
            // Dictionary 10, DataAdapter 11, Timer 14.
            Assert.Equal(1, login.ImageIndex);
            Assert.Equal(14, root.Nodes[3].ImageIndex);
            Assert.Equal(4, root.Nodes[5].ImageIndex);
            Assert.Equal(4, login.Nodes[7].ImageIndex);
            Assert.Equal(11, dataSource.ImageIndex);
            Assert.Equal(4, root.Nodes[7].ImageIndex);
            Assert.Equal(10, root.Nodes[7].Nodes[0].ImageIndex);
        }

        [Fact]
        public void Properties_list_attributes_rule_parameters_and_the_decoded_string_body()
        {
            _tree.LoadWebTest(DataFile("Full.webtest"));
            var root = _tree.Nodes[0];

            var login = root.Nodes[1];
            // Properties are read through TypeDescriptor, as a PropertyGrid would read them, so
            // this checks both the value and that it cannot be edited.
            var url = TypeDescriptor.GetProperties(login).Find("Url", false);
            Assert.Equal("http://localhost/login", url.GetValue(login));
            Assert.True(url.IsReadOnly);

            var rule = login.Nodes[4].Nodes[0];
            var ruleProperties = TypeDescriptor.GetProperties(rule);
            Assert.Equal("token", ruleProperties.Find("VariableName", false).GetValue(rule));
            var startsWith = ruleProperties.Find("StartsWith", false);
            Assert.Equal("id=", startsWith.GetValue(rule));
            // Rule parameters appear as their own properties under a separate category, next to
            // the rule's attributes such as VariableName.
            Assert.Equal("Rule Parameters", startsWith.Category);
            Assert.Equal("&", ruleProperties.Find("EndsWith", false).GetValue(rule));

            // The String Body node's Content is checked as decoded text, not as the stored value.
            var body = root.Nodes[2].Nodes[0];
            // Ordinal: Mono's default string comparison passes over the NULs of a wrong decoding.
            Assert.Equal("user=ann&pass=x", (string)TypeDescriptor.GetProperties(body).Find("Content", false).GetValue(body), StringComparer.Ordinal);
        }

        [Fact]
        public void A_root_without_Name_leaves_the_tree_empty_and_fails_the_operation()
        {
            // Loading a valid file first shows that a failed load also clears the tree it had
            // built earlier.
            _tree.LoadWebTest(DataFile("Full.webtest"));
            _tree.LoadWebTest(DataFile("NoName.webtest"));

            Assert.Empty(_tree.Nodes);
            var failure = Assert.Single(_recorder.Failures);
            Assert.IsType<InvalidOperationException>(failure.OperationException);
            Assert.Equal(NodeOperationEventArgs.EventImportance.Error, failure.Importance);
            // After the failure the operation stack is empty, so later loads start at depth 0.
            Assert.Equal(0, Notification.Depth);
        }

        [Fact]
        public void A_file_that_is_not_XML_fails_the_load_and_is_closed()
        {
            _tree.LoadWebTest(DataFile("NotXml.webtest"));

            Assert.Empty(_tree.Nodes);
            Assert.IsType<XmlException>(Assert.Single(_recorder.Failures).OperationException);
            // Opening with FileShare.None throws IOException if the failed load still held the
            // file, so success shows it was released.
            File.Open(DataFile("NotXml.webtest"), FileMode.Open, FileAccess.ReadWrite, FileShare.None).Dispose();
        }

        [Fact]
        public void An_unknown_element_in_Items_is_reported_and_then_fails_the_load()
        {
            _tree.LoadWebTest(DataFile("UnknownElement.webtest"));

            Assert.Empty(_tree.Nodes);
            // The unknown tag is reported at depth 2, then the load fails; only one failure is
            // raised.
            Assert.Equal("Debug Unknown tag: Loop 2", _recorder.Events[_recorder.Events.Count - 2]);
            Assert.StartsWith("Fail ", _recorder.Events.Last());
            Assert.Single(_recorder.Failures);
        }
    }
}
