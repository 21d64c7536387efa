/*
 * Static hub that parsing code calls to report nested operations and that the UI subscribes to in
 * order to log them. BeginOperation pushes its event object on a shared stack, and EndOperation
 * pops the most recent one and raises it again. Begin and end calls must therefore balance and
 * nest like brackets, and Depth, the stack size, serves as the indent level. FailOperation empties
 * the stack, and DebugMessage leaves it untouched.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

namespace WindowsFormsApplication1
{
    public static class Notification
    {
        public delegate void NodeOperationEvent(NodeOperationEventArgs e);

        /// <summary>
        /// Only the event add and remove accessors are synchronized; this stack has no lock of its
        /// own.
        /// </summary>
        private static readonly Stack<NodeOperationEventArgs> OperationStack = new Stack<NodeOperationEventArgs>();
        private static event NodeOperationEvent BeginOperationEvt;
        private static event NodeOperationEvent EndOperationEvt;
        private static event NodeOperationEvent FailOperationEvt;
        private static event NodeOperationEvent DebugMessageEvt;

        /// <summary>
        /// BeginOperation
        /// </summary>
        public static event NodeOperationEvent BeginOperationEvent
        {
            // Synchronized on a static accessor locks on the Notification type, so concurrent
            // subscribes and unsubscribes cannot lose a handler from the combined delegate.
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { BeginOperationEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { BeginOperationEvt -= value; }
        }

        /// <summary>
        /// EndOperation
        /// </summary>
        public static event NodeOperationEvent EndOperationEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { EndOperationEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { EndOperationEvt -= value; }
        }

        /// <summary>
        /// FailOperation
        /// </summary>
        public static event NodeOperationEvent FailOperationEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { FailOperationEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { FailOperationEvt -= value; }
        }
        
        /// <summary>
        /// DebugMessage
        /// </summary>
        public static event NodeOperationEvent DebugMessageEvent
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add { DebugMessageEvt += value; }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove { DebugMessageEvt -= value; }
        }

        public static int Depth
        {
            get { return OperationStack.Count(); }
        }

        public static void BeginOperation(string message, NodeOperationEventArgs.EventImportance importance)
        {
            var operationStartEvent = new NodeOperationEventArgs()
                                          {
                                              Importance = importance,
                                              Message = message
                                          };
            // Raised before the push, so handlers see Depth as the number of enclosing operations.
            // Invoke needs at least one subscriber on this event.
            BeginOperationEvt.Invoke(operationStartEvent);
            OperationStack.Push(operationStartEvent);
        }

        public static void EndOperation()
        {
            // Popping first makes Depth during the end handler equal the Depth the matching begin
            // handler saw, e.g. 1 for a step begun inside one other step. The handler gets the
            // same object, including any Context entries added at begin.
            var operationEndEvent = OperationStack.Pop();
            EndOperationEvt.Invoke(operationEndEvent);
        }

        /// <summary>
        /// Notify the delelgates of a new message that should be displayed on the screen.
        /// </summary>
        /// <param name="message"></param>
        public static void DebugMessage(string message)
        {
            var debugMessageEvent = new NodeOperationEventArgs()
            {
                Importance = NodeOperationEventArgs.EventImportance.Debug,
                Message = message
            };

            DebugMessageEvt.Invoke(debugMessageEvent);
        }

        internal static void FailOperation(Exception exception, NodeOperationEventArgs.EventImportance errorImportance)
        {
            // Resets the nesting to zero after an error; operations begun before it are no longer
            // on the stack, and their end events are not raised.
            OperationStack.Clear();
            var failOperationEvent = new NodeOperationEventArgs()
                                         {
                                              Importance = errorImportance,
                                              Message = exception.Message,
                                              OperationException = exception
                                         };

            FailOperationEvt.Invoke(failOperationEvent);
        }
    }
}
