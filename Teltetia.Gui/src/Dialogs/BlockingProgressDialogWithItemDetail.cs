/*
 * Shows a modal window with two progress bars and their labels, and runs a list of delegates on
 * the UI thread once the window appears. ShowDialog records when the window was shown and hooks
 * the Shown event once, so the delegates run while the window is visible. Until CloseDialog runs,
 * OnClosing cancels every close attempt. CloseDialog moves itself onto the UI thread. It then
 * either sets DialogResult to OK or Cancel, which ends the modal loop, or starts a timer that
 * calls it again once the minimum show time has passed. Assigning a value to either bar switches
 * it from marquee to continuous.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Resource;
using System.Timers;

namespace Teltetia.Gui.Dialogs
{
    public class BlockingProgressDialogWithItemDetail : BaseWindowView
    {
        #region Constructors

        /// <summary>
        /// Chains through the title and method constructors first, so the message is applied last.
        /// </summary>
        public BlockingProgressDialogWithItemDetail(string dialogTitle, string dialogMessage, MethodInvoker methodToRun) : this(dialogTitle, methodToRun)
        {
            // The constructor message goes to the upper label (OverallProgressText), whereas the
            // DialogMessage property writes the lower item label.
            overallProgressLabel.Text = dialogMessage;
        }

        public BlockingProgressDialogWithItemDetail(string dialogTitle, MethodInvoker methodToRun) : this(dialogTitle)
        {
            MethodToRun = methodToRun;
        }

        public BlockingProgressDialogWithItemDetail(string dialogTitle, string dialogMessage) : this(dialogTitle)
        {
            overallProgressLabel.Text = dialogMessage;
        }

        public BlockingProgressDialogWithItemDetail(string dialogTitle)
        {
            InitializeComponent();
            Text = dialogTitle;
        }
        #endregion

        #region Dialog Properties

        public string DialogTitle
        {
            get
            {
                return Text;
            }
            set
            {
                Text = value;
            }
        }
        
        public string OverallProgressText
        {
            get { return overallProgressLabel.Text; }
            set{overallProgressLabel.Text = value;}
        }

        public string DialogMessage
        {
            get { return itemLabel.Text; }
            set { itemLabel.Text = value; }
        }

        /// <summary>
        /// Single-delegate view of MethodsToRun: the getter returns the first entry or null, and
        /// the setter replaces the whole list with one delegate, or empties it when given null.
        /// </summary>
        public MethodInvoker MethodToRun
        {
            get
            {
                if (MethodsToRun.Count > 0)
                {
                    return MethodsToRun[0];
                }
               
                return null;
            }
            set
            {
                if (MethodsToRun.Count > 0)
                {
                    MethodsToRun.Clear();
                }

                if(value != null)
                {
                    MethodsToRun.Add(value);
                }               
            }
        }

        /// <summary>
        /// Created lazily, so assigning null is allowed: the next read hands back a new empty list.
        /// </summary>
        public List<MethodInvoker> MethodsToRun
        {
            get
            {
                if (_methodsToRun == null)
                {
                    _methodsToRun = new List<MethodInvoker>();
                }

                return _methodsToRun;
            }
            set
            {
                _methodsToRun = value;
            }
        }

        /// <summary>
        /// Measured in whole seconds against the time elapsed since ShowDialog; the default is
        /// DEFAULT_DIALOG_MINIMUM_SHOW_TIME.
        /// </summary>
        public int DialogMinimumShowTime
        {
            get { return _dialogMinimumShowTime; }
            set { _dialogMinimumShowTime = value; }
        }

        #endregion

        #region Progress Bar Properties

        public int OverallProgress
        {
            get
            {
                return overallProgressBar.Value;
            }
            set
            {
                // The value must lie within the bar's Minimum and Maximum, which the designer
                // leaves at 0 to 100, or ProgressBar throws ArgumentOutOfRangeException.
                overallProgressBar.Value = value;
                OverallProgressBarStyle = ProgressBarStyle.Continuous;
            }
        }

        public ProgressBarStyle OverallProgressBarStyle
        {
            get
            {
                return overallProgressBar.Style;
            }
            set
            {
                overallProgressBar.Style = value;
            }
        }

        public int ItemProgress
        {
            get
            {
                return itemProgressBar.Value;
            }
            set
            {
                itemProgressBar.Value = value;

                // The first item value also pins the overall bar to 0 and makes it continuous, so
                // both bars show determinate progress together.
                if(OverallProgressBarStyle != ProgressBarStyle.Continuous)
                {
                    OverallProgress = 0;
                }

                ItemProgressBarStyle = ProgressBarStyle.Continuous;
            }
        }

        public ProgressBarStyle ItemProgressBarStyle
        {
            get
            {
                return itemProgressBar.Style;
            }
            set
            {
                itemProgressBar.Style = value;
            }
        }

        #endregion

        #region Private Properties
        /// <summary>
        /// Starts true, so OnClosing cancels any close until CloseDialog clears it.
        /// </summary>
        private bool IgnoreUserClosing
        {
            get { return _ignoreUserClosing; }
            set { _ignoreUserClosing = value; }
        }

        private DateTime DateTimeShown
        {
            get { return _dateTimeShown; }
            set { _dateTimeShown = value; }
        }

        private bool OperationWasSuccessful
        {
            get { return _operationWasSuccessful; }
            set { _operationWasSuccessful = value; }
        }
        #endregion

        #region Public Dialog Methods
        public void CloseDialog(bool operationWasSuccessful)
        {
            // From a worker thread the call is posted asynchronously and returns at once, before
            // any result is set.
            if(InvokeRequired)
            {
                BeginInvoke(new Action<bool>(CloseDialog), new Object[] {operationWasSuccessful});
                return;
            }

            // Must be cleared before DialogResult is set, because setting it starts a close that
            // passes through OnClosing.
            IgnoreUserClosing = false;

            // Stored so that the timer callback can repeat the same outcome.
            OperationWasSuccessful = operationWasSuccessful;

            // Factor in the amount of time elapsed since the dialog was shown before closing.
            int remainingShowTime = (int)(DialogMinimumShowTime - (DateTime.Now.Subtract(DateTimeShown).TotalSeconds));
           
            // A positive remainder defers the close to a timer before any DialogResult is set, as
            // setting one ends the modal loop. For example, a minimum of 2 seconds with 0.5
            // elapsed casts 1.5 down to 1 and waits one more second; 1.9 elapsed gives 0 and
            // closes at once.
            if (remainingShowTime > 0)
            {
                StartCallbackToCloseDialogAfterMinimumShowTime(remainingShowTime);
                return;
            }

            if (OperationWasSuccessful)
            {
                DialogResult = DialogResult.OK;
            }
            else
            {
                DialogResult = DialogResult.Cancel;
            }
        }

        /// <summary>
        /// Hides Form.ShowDialog with new, so a call through a base-typed reference skips the time
        /// stamp and the delegate run.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            // Record the time the dialog was shown so we can factor in the amount of time elapsed
            // since the dialog was shown when we decide to close it.
            DateTimeShown = DateTime.Now;

            // Each method runs synchronously on the UI thread, in list order, once the form has
            // been shown, so a method can update the dialog while it is visible. If none is set,
            // only the window is shown.
            EventHandler runMethods = null;
            // Declared null first so the anonymous method can refer to itself when it
            // unsubscribes.
            runMethods = delegate
            {
                // Detaching before the loop makes the delegates run once for each ShowDialog call,
                // even if Shown is raised again.
                Shown -= runMethods;
                // Paints the controls before the delegates occupy the UI thread.
                Refresh();
                foreach (var method in MethodsToRun)
                {
                    method.Invoke();
                }
            };
            Shown += runMethods;
            return base.ShowDialog();
        }
        #endregion

        #region Overrides
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Runs after the base call, so it overrides any cancel decision made by Closing
            // handlers.
            e.Cancel = IgnoreUserClosing;
        }
        #endregion

        #region Event Callbacks
        /// <summary>
        /// The interval is in milliseconds, so 1 second becomes 1000. SynchronizingObject makes
        /// Elapsed run on the form's thread.
        /// </summary>
        private void StartCallbackToCloseDialogAfterMinimumShowTime(int secondsToStayVisible)
        {
            System.Timers.Timer closeDialogTimer = new System.Timers.Timer(secondsToStayVisible * 1000);
            closeDialogTimer.Elapsed += OnCloseDialogCallackElapsed;

            closeDialogTimer.SynchronizingObject = this;
            closeDialogTimer.Start();
        }

        private void OnCloseDialogCallackElapsed(Object sender, ElapsedEventArgs e)
        {
            // Stopping prevents repeated Elapsed events from the default auto-reset. CloseDialog
            // then recomputes the remaining time, which has normally fallen to 0 or below, so it
            // closes.
            System.Timers.Timer timerToStop = (System.Timers.Timer)sender;
            timerToStop.Stop();

            CloseDialog(OperationWasSuccessful);
        }

        private void OnCloseDialogCallbackTick(object sender, EventArgs e)
        {
            System.Windows.Forms.Timer timerToStop = (System.Windows.Forms.Timer)sender;
            timerToStop.Stop();

            Close();
        }
        #endregion

        #region Dispose
        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Releases the designer container's components before the base form disposes its
            // controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        #endregion

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.overallProgressBar = new System.Windows.Forms.ProgressBar();
            this.overallProgressLabel = new System.Windows.Forms.Label();
            this.itemLabel = new System.Windows.Forms.Label();
            this.itemProgressBar = new System.Windows.Forms.ProgressBar();
            this.SuspendLayout();
            // 
            // overallProgressBar
            // 
            this.overallProgressBar.Location = new System.Drawing.Point(12, 32);
            this.overallProgressBar.Name = "overallProgressBar";
            this.overallProgressBar.Size = new System.Drawing.Size(433, 22);
            this.overallProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.overallProgressBar.TabIndex = 0;
            this.overallProgressBar.UseWaitCursor = true;
            // 
            // overallProgressLabel
            // 
            this.overallProgressLabel.AutoEllipsis = true;
            this.overallProgressLabel.Location = new System.Drawing.Point(9, 9);
            this.overallProgressLabel.Name = "overallProgressLabel";
            this.overallProgressLabel.Size = new System.Drawing.Size(433, 20);
            this.overallProgressLabel.TabIndex = 1;
            this.overallProgressLabel.Text = "IdOverallProgress";
            this.overallProgressLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.overallProgressLabel.UseWaitCursor = true;
            // 
            // itemLabel
            // 
            this.itemLabel.AutoEllipsis = true;
            this.itemLabel.Location = new System.Drawing.Point(12, 103);
            this.itemLabel.Name = "itemLabel";
            this.itemLabel.Size = new System.Drawing.Size(433, 20);
            this.itemLabel.TabIndex = 3;
            this.itemLabel.Text = "IdPleaseWaitForOperationToComplete";
            this.itemLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.itemLabel.UseWaitCursor = true;
            // 
            // itemProgressBar
            // 
            this.itemProgressBar.Location = new System.Drawing.Point(12, 78);
            this.itemProgressBar.Name = "itemProgressBar";
            this.itemProgressBar.Size = new System.Drawing.Size(433, 22);
            this.itemProgressBar.Style = System.Windows.Forms.ProgressBarStyle.Marquee;
            this.itemProgressBar.TabIndex = 2;
            this.itemProgressBar.UseWaitCursor = true;
            // 
            // BlockingProgressDialogWithItemDetail
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(457, 135);
            this.ControlBox = false;
            this.Controls.Add(this.itemLabel);
            this.Controls.Add(this.itemProgressBar);
            this.Controls.Add(this.overallProgressLabel);
            this.Controls.Add(this.overallProgressBar);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.Name = "BlockingProgressDialogWithItemDetail";
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "Blocking Progress Dialog";
            this.UseWaitCursor = true;
            this.ResumeLayout(false);

        }
        #endregion

        /// <summary>
        /// In seconds.
        /// </summary>
        public const int DEFAULT_DIALOG_MINIMUM_SHOW_TIME = 2;
    
        private List<MethodInvoker> _methodsToRun;
        private int _dialogMinimumShowTime = DEFAULT_DIALOG_MINIMUM_SHOW_TIME;
        private bool _ignoreUserClosing = true;
        private bool _operationWasSuccessful;
        private DateTime _dateTimeShown;
        private IContainer components;
        private ProgressBar overallProgressBar;
        private Label overallProgressLabel;
        private Label itemLabel;
        private ProgressBar itemProgressBar;
    }
}
