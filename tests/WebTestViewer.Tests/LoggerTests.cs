/*
 * Runs a real Logger against two loads and checks the text of log.txt. The test switches the
 * current directory to a fresh temporary folder and the thread culture to invariant, and restores
 * both in finally. log.txt is then read from that folder. Each line's 19-character time stamp is
 * dropped, and the indentation, the Started and Finished wording and the final Error line are
 * compared. The Logger is never detached, so it goes on logging for the rest of the run.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Threading;
using WindowsFormsApplication1;
using Xunit;

namespace WebTestViewer.Tests
{
    public class LoggerTests
    {
        /// <summary>
        /// The only test that creates a Logger: it keeps log.txt open and stays subscribed for the
        /// rest of the run, as it does in the program.
        /// </summary>
        [Fact]
        public void A_load_writes_nested_operations_and_a_failure_to_log_txt()
        {
            // A random folder name gives an empty place for log.txt, which the test expects in the
            // current directory at the time the Logger is built.
            var directory = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
            Directory.CreateDirectory(directory);
            var previousDirectory = Environment.CurrentDirectory;
            var previousCulture = Thread.CurrentThread.CurrentCulture;
            try
            {
                Environment.CurrentDirectory = directory;
                // Fixes the time stamp's form at 19 characters ("MM/dd/yyyy HH:mm:ss").
                Thread.CurrentThread.CurrentCulture = CultureInfo.InvariantCulture;
                // Built while the temporary folder is current, so its log.txt is created there.
                new Logger();
                var tree = new WebTestTreeView();
                tree.LoadWebTest(WebTestTreeViewTests.DataFile("Full.webtest"));
                // NoName.webtest fails, so the last line written is an error.
                tree.LoadWebTest(WebTestTreeViewTests.DataFile("NoName.webtest"));
            }
            finally
            {
                Environment.CurrentDirectory = previousDirectory;
                Thread.CurrentThread.CurrentCulture = previousCulture;
            }

            var lines = new List<string>();
            // FileShare.ReadWrite lets this reader open the file that the Logger still holds open
            // for writing.
            using (var reader = new StreamReader(new FileStream(Path.Combine(directory, "log.txt"), FileMode.Open, FileAccess.Read, FileShare.ReadWrite)))
            {
                string line;
                while ((line = reader.ReadLine()) != null)
                {
                    // Drops the fixed 19-character stamp, so the expected lines start at the
                    // indentation.
                    lines.Add(line.Substring(19));
                }
            }
            // Depth 0 leaves a single space after the stamp, and depth 1 adds two more.
            Assert.Equal(" Started operation : Processing WebTest Node", lines[0]);
            Assert.Equal("   Started operation : Reading XML attributes for WebTest", lines[1]);
            Assert.Equal("   Finished operation: Reading XML attributes for WebTest", lines[2]);
            // Contains, not a fixed index, because the inner operations' lines come between the
            // outer Started and Finished lines.
            Assert.Contains(" Finished operation: Processing WebTest Node", lines);
            Assert.StartsWith(" Error: There is an error in XML document", lines.Last());
        }
    }
}
