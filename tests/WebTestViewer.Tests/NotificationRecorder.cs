/*
 * Test helper that records every Notification event as text. Each entry holds the kind, the
 * message and Notification.Depth as seen inside the handler, so tests can tell whether the stack
 * changed before or after the event was raised. Failures also keep the event arguments, with their
 * exception and importance. A recorder must be disposed, or its handlers stay on the static
 * events.
 */
using System;
using System.Collections.Generic;
using WindowsFormsApplication1;

namespace WebTestViewer.Tests
{
    /// <summary>
    /// Subscribes to all four Notification events (Notification throws when one has no handler)
    /// and records each with the depth its handler saw; unsubscribes on Dispose.
    /// </summary>
    internal sealed class NotificationRecorder : IDisposable
    {
        public readonly List<string> Events = new List<string>();
        public readonly List<NodeOperationEventArgs> Failures = new List<NodeOperationEventArgs>();

        public NotificationRecorder()
        {
            Notification.BeginOperationEvent += OnBegin;
            Notification.EndOperationEvent += OnEnd;
            Notification.FailOperationEvent += OnFail;
            Notification.DebugMessageEvent += OnDebug;
        }

        /// <summary>
        /// Depth is read while the event is being handled, so it shows the stack as it stood when
        /// the event fired.
        /// </summary>
        private void OnBegin(NodeOperationEventArgs e) { Events.Add("Begin " + e.Message + " " + Notification.Depth); }

        private void OnEnd(NodeOperationEventArgs e) { Events.Add("End " + e.Message + " " + Notification.Depth); }

        private void OnDebug(NodeOperationEventArgs e) { Events.Add("Debug " + e.Message + " " + Notification.Depth); }

        private void OnFail(NodeOperationEventArgs e)
        {
            Events.Add("Fail " + e.Message + " " + Notification.Depth);
            // Kept apart from Events so tests can check the exception instance and the importance.
            Failures.Add(e);
        }

        public void Dispose()
        {
            // Each -= names the same method on this instance, so only this recorder's handlers are
            // removed.
            Notification.BeginOperationEvent -= OnBegin;
            Notification.EndOperationEvent -= OnEnd;
            Notification.FailOperationEvent -= OnFail;
            Notification.DebugMessageEvent -= OnDebug;
        }
    }
}
