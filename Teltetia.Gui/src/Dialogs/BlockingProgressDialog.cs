using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Modal dialog with one progress bar and a message, shown while an operation runs. The
    /// queued methods run when it is shown; it cannot be closed by the user, only by CloseDialog,
    /// and stays up for at least DialogMinimumShowTime seconds. (The same dialog as the MS1 device
    /// maintenance program's BlockingProgressDialog, here for the main program.)
    /// </summary>
    public class BlockingProgressDialog : BaseWindowView
    {
        /// <summary>
        /// Minimum amount of time (seconds) to remain visible
        /// </summary>
        public const int DEFAULT_DIALOG_MINIMUM_SHOW_TIME = 2;

        private ProgressBar progressBar;
        private Label label;
        private List<MethodInvoker> methodsToRun;
        private int dialogMinimumShowTime = DEFAULT_DIALOG_MINIMUM_SHOW_TIME;
        private bool ignoreUserClosing = true;
        private bool operationWasSuccessful;
        private DateTime dateTimeShown;

        public BlockingProgressDialog(string dialogTitle, string dialogMessage, MethodInvoker methodToRun)
            : this(dialogTitle, methodToRun)
        {
            label.Text = dialogMessage;
        }

        public BlockingProgressDialog(string dialogTitle, MethodInvoker methodToRun)
            : this(dialogTitle)
        {
            MethodToRun = methodToRun;
        }

        public BlockingProgressDialog(string dialogTitle, string dialogMessage)
            : this(dialogTitle)
        {
            label.Text = dialogMessage;
        }

        public BlockingProgressDialog(string dialogTitle)
        {
            InitializeComponent();
            Text = dialogTitle;
        }

        public string DialogTitle
        {
            get { return Text; }
            set { Text = value; }
        }

        public string DialogMessage
        {
            get { return label.Text; }
            set { label.Text = value; }
        }

        /// <summary>
        /// The first queued method; setting it replaces the queue.
        /// </summary>
        public MethodInvoker MethodToRun
        {
            get { return MethodsToRun.Count > 0 ? MethodsToRun[0] : null; }
            set
            {
                MethodsToRun.Clear();
                if (value != null)
                {
                    MethodsToRun.Add(value);
                }
            }
        }

        public List<MethodInvoker> MethodsToRun
        {
            get
            {
                if (methodsToRun == null)
                {
                    methodsToRun = new List<MethodInvoker>();
                }
                return methodsToRun;
            }
            set { methodsToRun = value; }
        }

        public int DialogMinimumShowTime
        {
            get { return dialogMinimumShowTime; }
            set { dialogMinimumShowTime = value; }
        }

        /// <summary>
        /// Setting a value switches the bar from marquee to continuous.
        /// </summary>
        public int Progress
        {
            get { return progressBar.Value; }
            set
            {
                progressBar.Value = value;
                ProgressBarStyle = ProgressBarStyle.Continuous;
            }
        }

        public ProgressBarStyle ProgressBarStyle
        {
            get { return progressBar.Style; }
            set { progressBar.Style = value; }
        }

        /// <summary>
        /// Closes the dialog with OK (successful) or Cancel, once the minimum show time is over.
        /// </summary>
        public void CloseDialog(bool operationWasSuccessful)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<bool>(CloseDialog), operationWasSuccessful);
                return;
            }

            ignoreUserClosing = false;
            this.operationWasSuccessful = operationWasSuccessful;
            int secondsToStayVisible = (int)(DialogMinimumShowTime - DateTime.Now.Subtract(dateTimeShown).TotalSeconds);
            if (secondsToStayVisible > 0)
            {
                System.Timers.Timer timer = new System.Timers.Timer(secondsToStayVisible * 1000);
                timer.Elapsed += OnCloseDialogCallbackElapsed;
                timer.SynchronizingObject = this;
                timer.Start();
            }
            else
            {
                DialogResult = operationWasSuccessful ? DialogResult.OK : DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Runs the queued methods, then shows the dialog modally.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            dateTimeShown = DateTime.Now;
            foreach (MethodInvoker methodToRun in MethodsToRun)
            {
                methodToRun.Invoke();
            }
            return base.ShowDialog();
        }

        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            e.Cancel = ignoreUserClosing;
        }

        private void OnCloseDialogCallbackElapsed(object sender, ElapsedEventArgs e)
        {
            ((System.Timers.Timer)sender).Stop();
            CloseDialog(operationWasSuccessful);
        }

        private void InitializeComponent()
        {
            progressBar = new ProgressBar();
            label = new Label();
            SuspendLayout();
            progressBar.Location = new System.Drawing.Point(12, 12);
            progressBar.Size = new System.Drawing.Size(433, 22);
            progressBar.Style = ProgressBarStyle.Marquee;
            label.AutoEllipsis = true;
            label.Location = new System.Drawing.Point(12, 37);
            label.Size = new System.Drawing.Size(433, 20);
            label.Text = "IdPleaseWaitForOperationToComplete";
            label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            ClientSize = new System.Drawing.Size(457, 66);
            ControlBox = false;
            Controls.Add(label);
            Controls.Add(progressBar);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            MaximizeBox = false;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.CenterParent;
            UseWaitCursor = true;
            ResumeLayout(false);
        }
    }
}
