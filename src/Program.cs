using System;
using System.Windows.Forms;

namespace WindowsFormsApplication1
{
    static class Program
    {
        /// <summary>
        /// The Logger subscribes to Notification's events, so it writes log.txt for as long as the
        /// program runs.
        /// </summary>
        [STAThread]
        static void Main()
        {
            new Logger();
            Application.Run(new Form1());
        }
    }
}
