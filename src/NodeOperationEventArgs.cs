/*
 * Carries one logged operation: its message, its importance, an optional exception, and a Context
 * dictionary that starts empty instead of null.
 */
using System.Collections.Generic;
using System;
namespace WindowsFormsApplication1
{
    public class NodeOperationEventArgs : EventArgs
    {
        public string Message;
        public EventImportance Importance;
        public Exception OperationException;
        public Dictionary<string, object> Context = new Dictionary<string, object>();
        /// <summary>
        /// Declared from least to most severe; node processing logs at Detailed and attribute
        /// reading at Debug.
        /// </summary>
        public enum EventImportance
        {
            Debug,
            Detailed,
            Warning,
            Error
        }
    }
}
