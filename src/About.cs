/*
 * A window that shows only a centred, fill-docked product label.
 */
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    public partial class About : Form
    {
        public About()
        {
            InitializeComponent();
        }
    }
}
