/*
 * xUnit tests that drive a shown Form1 through its menus, its tree and its log list. The
 * constructor shows the form, and each test finds controls by type and menu items by text. Form1
 * turns Notification operations into log lines padded with dots and marked Done. Dispose detaches
 * the form's four handlers from Notification's static events and then disposes it, so later tests
 * see no stale subscribers.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using WindowsFormsApplication1;
using Xunit;

namespace WebTestViewer.Tests
{
    /// <summary>
    /// Shows a Form1, whose Load handler subscribes to Notification's static events; the form never
    /// unsubscribes, so Dispose removes its handlers before the next test.
    /// </summary>
    public class Form1Tests : IDisposable
    {
        private readonly Form1 _form = new Form1();

        public Form1Tests()
        {
            _form.Show();
        }

        public void Dispose()
        {
            // Each delegate is rebuilt over the same form and method, and two such delegates
            // compare equal, so -= removes the one the Load handler added.
            Notification.BeginOperationEvent -= Handler("OnBeginOperation");
            Notification.EndOperationEvent -= Handler("OnEndOperation");
            Notification.FailOperationEvent -= Handler("OnFailOperation");
            Notification.DebugMessageEvent -= Handler("OnDebugMessage");
            _form.Dispose();
        }

        private Notification.NodeOperationEvent Handler(string name)
        {
            // CreateDelegate binds the named instance method of _form and throws if no method of
            // that name fits the delegate's signature.
            return (Notification.NodeOperationEvent)Delegate.CreateDelegate(typeof(Notification.NodeOperationEvent), _form, name);
        }

        private static T Find<T>(Control parent) where T : Control
        {
            // Checks the direct children first, then searches each child's subtree in order;
            // returns null when no control of type T exists anywhere below parent.
            return parent.Controls.OfType<T>().FirstOrDefault()
                ?? parent.Controls.Cast<Control>().Select(Find<T>).FirstOrDefault(found => found != null);
        }

        private ToolStripMenuItem MenuItem(string text)
        {
            // Looks only at top-level items and their immediate drop-down items. Single throws if
            // the text matches none or more than one.
            var topLevel = _form.MainMenuStrip.Items.OfType<ToolStripMenuItem>().ToList();
            return topLevel.Concat(topLevel.SelectMany(item => item.DropDownItems.OfType<ToolStripMenuItem>()))
                           .Single(item => item.Text == text);
        }

        [Fact]
        public void The_main_window_has_its_menus_tree_with_images_property_grid_and_log()
        {
            Assert.Equal("Visual Studio WebTest Viewer (1.5 Beta)", _form.Text);
            Assert.Equal(new[] { "Load WebTest", "Exit" },
                         MenuItem("File").DropDownItems.OfType<ToolStripMenuItem>().Select(item => item.Text));
            Assert.NotNull(MenuItem("About"));
            // The tree's image list holds 17 pictures, which covers the highest WebTestImageList
            // index, 14.
            Assert.Equal(17, Find<WebTestTreeView>(_form).ImageList.Images.Count);
            Assert.NotNull(Find<PropertyGrid>(_form));
            Assert.NotNull(Find<ListBox>(_form));
        }

        [Fact]
        public void Loading_through_the_form_tree_logs_nested_lines_marked_Done()
        {
            Find<WebTestTreeView>(_form).LoadWebTest(WebTestTreeViewTests.DataFile("Full.webtest"));

            var lines = Find<ListBox>(_form).Items.Cast<string>().ToList();
            // "Processing WebTest Node" has 23 characters, so PadRight adds 162 dots to reach 185
            // before Done.
            Assert.Equal("Processing WebTest Node".PadRight(185, '.') + "Done", lines[0]);
            // Begun at depth 1 (two spaces), then padded again by the depth after the pop.
            Assert.Equal("    Reading XML attributes for WebTest".PadRight(185, '.') + "Done", lines[1]);
            Assert.All(lines, line => Assert.EndsWith("Done", line));
        }

        [Fact]
        public void Finished_lines_are_cut_past_182_characters_and_dotted_to_185_before_Done()
        {
            // 183 characters are over the 182 limit, so the line becomes 178 x's plus "[..]"
            // (182). 182 characters are kept whole. Both then get three dots to reach 185. Five
            // characters get 180 dots.
            foreach (var length in new[] { 183, 182, 5 })
            {
                Notification.BeginOperation(new string('x', length), NodeOperationEventArgs.EventImportance.Detailed);
                Notification.EndOperation();
            }

            var lines = Find<ListBox>(_form).Items.Cast<string>().ToArray();
            Assert.Equal(new[]
            {
                new string('x', 178) + "[..]" + "..." + "Done",
                new string('x', 182) + "..." + "Done",
                "xxxxx" + new string('.', 180) + "Done"
            }, lines);
        }

        [Fact]
        public void About_menu_opens_the_About_window()
        {
            MenuItem("About").PerformClick();

            // Assert.Single also fails if an earlier test left another About window open.
            var about = Assert.Single(Application.OpenForms.OfType<About>());
            Assert.True(about.Visible);
            about.Close();
        }

        [Fact]
        public void Exit_menu_closes_the_main_window()
        {
            var closed = false;
            // FormClosed is raised only after the close completes, so the flag shows that Exit
            // really closed the window.
            _form.FormClosed += (sender, e) => closed = true;

            MenuItem("Exit").PerformClick();

            Assert.True(closed);
        }
    }
}
