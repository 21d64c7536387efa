/*
 * Main window: the File menu loads a web test into the tree view, selecting a tree node shows it
 * in the property grid, and the list box logs parsing progress. Log rows come from the static
 * Notification events subscribed on load. The begin handler adds an indented row and stores its
 * index in the event's Context. The end handler receives that same event object and rewrites the
 * row with a trailing "Done".
 */
using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class Form1 : Form
    {
        public Form1()
        {
            InitializeComponent();
        }

        private void Form1_Load(object sender, EventArgs e)
        {
            // Subscribing here, before any file can be loaded, matters because Notification
            // invokes these events directly on every parse step.
            Notification.BeginOperationEvent += OnBeginOperation;
            Notification.EndOperationEvent += OnEndOperation;
            Notification.FailOperationEvent += OnFailOperation;
            Notification.DebugMessageEvent += OnDebugMessage;
        }

        private void loadWebTestToolStripMenuItem_Click(object sender, EventArgs e)
        {
            var openFileDialog = new OpenFileDialog();
            if (openFileDialog.ShowDialog() == DialogResult.OK)
            {
                webTestTreeView1.LoadWebTest(openFileDialog.FileName);
            }

            // Runs even when the dialog was cancelled, so a previously loaded tree gets its root
            // expanded again.
            if (webTestTreeView1.Nodes.Count > 0)
            {
                webTestTreeView1.Nodes[0].Expand();
            }
        }

        private void webTestTreeView1_AfterSelect(object sender, TreeViewEventArgs e)
        {
            propertyGrid1.SelectedObject = (GenericWebTestNode)e.Node;
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            Close();
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            new About().Show();
        }

        private void OnBeginOperation(NodeOperationEventArgs e)
        {
            string message = e.Message;
            // Indents two spaces per enclosing operation: BeginOperation raises this before
            // pushing, so a top-level step has Depth 0 and no indent.
            message = message.PadLeft(Notification.Depth * 2 + message.Length);
            e.Context.Add("ListBoxItemIndex", listBox1.Items.Add(message));
        }

        private void OnEndOperation(NodeOperationEventArgs e)
        {
            int itemIndex = (int)e.Context["ListBoxItemIndex"];
            string message = (string)listBox1.Items[itemIndex];
            // Caps the text at 182 characters (178 kept plus the four-character "[..]") so the
            // dots up to column 185 still fit. For example, a 100-character row at Depth 0 becomes
            // 100 characters, 85 dots and "Done".
            if (message.Length > 182)
            {
                message = message.Substring(0, 178) + "[..]";
            }
            message = message.PadLeft(Notification.Depth * 2 + message.Length);
            message = message.PadRight(185, '.') + "Done";
            listBox1.Items[itemIndex] = message;
        }

        private void OnFailOperation(NodeOperationEventArgs e)
        {
            int itemIndex = listBox1.Items.Add(e.Message);
            e.Context.Add("ListBoxItemIndex", itemIndex);
            MessageBox.Show(e.OperationException.ToString());
        }

        private void OnDebugMessage(NodeOperationEventArgs e)
        {
            string message = e.Message;
            message = message.PadLeft(Notification.Depth * 2 + message.Length);
            int itemIndex = listBox1.Items.Add(message);
            e.Context.Add("ListBoxItemIndex", itemIndex);
        }
    }
}
