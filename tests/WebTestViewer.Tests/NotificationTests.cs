/*
 * Checks, through a NotificationRecorder, when Notification changes its operation stack compared
 * with when it raises each event. xUnit makes a new instance for each test, so each test gets a
 * fresh recorder, and Dispose detaches it. The tests call Begin, End, Debug and Fail directly and
 * compare the depths that were recorded.
 */
using System;
using WindowsFormsApplication1;
using Xunit;

namespace WebTestViewer.Tests
{
    public class NotificationTests : IDisposable
    {
        private readonly NotificationRecorder _recorder = new NotificationRecorder();

        public void Dispose()
        {
            _recorder.Dispose();
        }

        [Fact]
        public void Begin_fires_before_the_push_and_End_after_the_pop()
        {
            Notification.BeginOperation("outer", NodeOperationEventArgs.EventImportance.Detailed);
            Notification.BeginOperation("inner", NodeOperationEventArgs.EventImportance.Detailed);
            Notification.DebugMessage("note");
            Notification.EndOperation();
            Notification.EndOperation();

            // Trace: outer begins at 0 then pushes, inner begins at 1 then pushes, Debug sees 2,
            // each End pops before firing (1, then 0).
            Assert.Equal(new[] { "Begin outer 0", "Begin inner 1", "Debug note 2", "End inner 1", "End outer 0" }, _recorder.Events);
        }

        [Fact]
        public void FailOperation_empties_the_stack_so_a_later_End_throws()
        {
            Notification.BeginOperation("outer", NodeOperationEventArgs.EventImportance.Detailed);
            Notification.BeginOperation("inner", NodeOperationEventArgs.EventImportance.Detailed);
            var exception = new Exception("boom");
            Notification.FailOperation(exception, NodeOperationEventArgs.EventImportance.Error);

            // Index 2 comes after the two Begin events; depth 0 shows the whole stack was cleared
            // before the Fail event fired.
            Assert.Equal("Fail boom 0", _recorder.Events[2]);
            Assert.Same(exception, _recorder.Failures[0].OperationException);
            // With the stack already empty, the extra End has nothing to pop and throws.
            Assert.Throws<InvalidOperationException>(() => Notification.EndOperation());
        }
    }
}
