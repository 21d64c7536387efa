/*
 * Writes a timestamped line to log.txt for each begin, end, failure and debug notification raised
 * through the static Notification events, and flushes after every line. Begin, end and debug lines
 * are indented by the current Notification.Depth, so nested operations read as a tree; failure
 * lines are not indented.
 */
using System;
using System.IO;

namespace WindowsFormsApplication1
{
    internal class Logger
    {
        private readonly StreamWriter _streamWriter;

        public Logger()
        {
            // Opens log.txt relative to the working directory and replaces any earlier content.
            _streamWriter = new StreamWriter("log.txt");
            Notification.BeginOperationEvent += OnBeginOperation;
            Notification.EndOperationEvent += OnEndOperation;
            Notification.FailOperationEvent += OnFailOperation;
            Notification.DebugMessageEvent += OnDebugMessage;
        }
        private void OnBeginOperation(NodeOperationEventArgs e)
        {
            // The label is 21 characters, so PadLeft adds two spaces per depth level in front of
            // it. At depth 0 it adds none; at depth 3 it pads to 27 and adds 6.
            _streamWriter.WriteLine(DateTime.Now + " Started operation : ".PadLeft(Notification.Depth * 2 + 21) + e.Message);
            // Flushing each line puts entries in the file at once, not when the writer's buffer
            // fills.
            _streamWriter.Flush();
        }

        private void OnEndOperation(NodeOperationEventArgs e)
        {
            _streamWriter.WriteLine(DateTime.Now + " Finished operation: ".PadLeft(Notification.Depth * 2 + 21) + e.Message);
            _streamWriter.Flush();
        }

        private void OnFailOperation(NodeOperationEventArgs e)
        {
            _streamWriter.WriteLine(DateTime.Now + " Error: " + e.Message);
            _streamWriter.Flush();
        }

        private void OnDebugMessage(NodeOperationEventArgs e)
        {
            _streamWriter.WriteLine(DateTime.Now + " Debug message     : ".PadLeft(Notification.Depth * 2 + 21) + e.Message);
            _streamWriter.Flush();
        }
    }
}
