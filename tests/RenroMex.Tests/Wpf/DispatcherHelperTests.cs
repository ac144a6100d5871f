/*
 * Checks DispatcherHelper.DelayUntil on a dedicated dispatcher thread: an action whose condition
 * already holds runs during the call, and one whose condition is false runs only after it turns
 * true while the thread pumps a nested frame.
 */
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Threading;
using RenroMex.Wpf.Infrastructure.Threading;
using Xunit;

namespace RenroMex.Tests.Wpf
{
    public class DispatcherHelperTests
    {
        [Fact]
        public void DelayUntilRunsAtOnceWhenTheConditionHoldsAndLaterWhenItBecomesTrue()
        {
            var ready = false;
            bool ranAtOnce = false, ranBeforeReady = true, ranWhenReady = false;
            var thread = new Thread(() =>
            {
                var dispatcher = Dispatcher.CurrentDispatcher;
                var ran = false;
                DispatcherHelper.DelayUntil(dispatcher, () => ran = true, () => true);
                ranAtOnce = ran;

                var frame = new DispatcherFrame();
                // The action ends the frame, letting PushFrame return and the thread finish; if it
                // never runs, Join gives up after ten seconds.
                DispatcherHelper.DelayUntil(dispatcher, () => { ranWhenReady = true; frame.Continue = false; }, () => ready);
                ranBeforeReady = ranWhenReady;
                Task.Delay(300).ContinueWith(t => ready = true);
                Dispatcher.PushFrame(frame);
            }) { IsBackground = true };
            thread.Start();

            Assert.True(thread.Join(10000), "the action never ran after the condition became true");
            Assert.True(ranAtOnce);
            Assert.False(ranBeforeReady);
            Assert.True(ranWhenReady);
        }
    }
}
