using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using Xunit;

namespace Teltetia.Gui.Dialogs.Tests
{
    public class BlockingProgressDialogTests
    {
        private class WindowContext : SynchronizationContext
        {
            private readonly Control window;

            public WindowContext(Control window)
            {
                this.window = window;
            }

            public override void Post(SendOrPostCallback d, object state)
            {
                window.BeginInvoke(d, state);
            }
        }

        [Fact]
        public void WorkDoneBeforeTheMinimumShowTimeStillReturnsItsOutcome()
        {
            // As Import Zip runs it: the worker starts as the dialog shows and closes it when done,
            // its completion raised on the window's thread, as in the program. Mono's
            // WindowsFormsSynchronizationContext posts to the thread that made the process's first
            // control, which under xunit need not be this one, so the completion is posted through
            // the dialog.
            BackgroundWorker worker = new BackgroundWorker();
            using (BlockingProgressDialogWithItemDetail dialog = new BlockingProgressDialogWithItemDetail("Importing", new MethodInvoker(worker.RunWorkerAsync)))
            {
                SynchronizationContext.SetSynchronizationContext(new WindowContext(dialog));
                worker.RunWorkerCompleted += (sender, e) => dialog.CloseDialog(true);
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
            }
        }

        [Fact]
        public void WorkRunsWhileTheDialogIsShown()
        {
            // As Update Schedule runs it: the work reports its progress on the dialog, then closes it.
            using (BlockingProgressDialogWithItemDetail dialog = new BlockingProgressDialogWithItemDetail("Updating Schedule", "Overall progress"))
            {
                bool shownWhileWorking = false;
                dialog.MethodToRun = delegate
                {
                    dialog.OverallProgress = 50;
                    shownWhileWorking = dialog.Visible;
                    dialog.CloseDialog(true);
                };
                Assert.Equal(DialogResult.OK, dialog.ShowDialog());
                Assert.True(shownWhileWorking);
            }
        }
    }
}
