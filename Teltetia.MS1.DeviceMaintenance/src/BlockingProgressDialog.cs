/*
 * Shows a modal wait-cursor dialog with a progress bar and message while queued work runs, and
 * lets it close only through CloseDialog. ShowDialog stamps the start time and, once the form is
 * shown, runs the queued methods on the UI thread. CloseDialog either sets DialogResult at once
 * or, if the minimum show time has not yet passed, starts a timer whose UI-thread callback calls
 * CloseDialog again. Until CloseDialog has cleared the ignore flag, OnClosing cancels every close
 * attempt.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Timers;
using System.Windows.Forms;
using Timer = System.Timers.Timer;

namespace Teltetia.MS1.DeviceMaintenance
{
    public partial class BlockingProgressDialog : Form
    {
        public BlockingProgressDialog(String dialogTitle, string dialogMessage, MethodInvoker methodToRun)
            : this(dialogTitle, methodToRun)
        {
            // Runs after the chained constructors, so it replaces the placeholder text that
            // InitializeComponent put in the label.
            this.label.Text = dialogMessage;
        }

        public BlockingProgressDialog(String dialogTitle, MethodInvoker methodToRun) : this(dialogTitle)
        {
            this.MethodToRun = methodToRun;
        }

        public BlockingProgressDialog(String dialogTitle, string dialogMessage)
            : this(dialogTitle)
        {
            this.label.Text = dialogMessage;
        }

        public BlockingProgressDialog(String dialogTitle)
        {
            // Must run before the label or progress bar is touched, and every other constructor
            // chains here first.
            InitializeComponent();
            this.Text = dialogTitle;
        }

        /// <summary>
        /// Minimum amount of time (seconds) to remain visible
        /// </summary>
        public const int DEFAULT_DIALOG_MINIMUM_SHOW_TIME = 2;

        public String DialogTitle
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

        public String DialogMessage
        {
            get
            {
                return label.Text;
            }
            set
            {
                label.Text = value;
            }
        }

        /// <summary>
        /// Single-method view of MethodsToRun. The getter returns the first entry or null, and the
        /// setter always empties the list first, so assigning null leaves nothing to run.
        /// </summary>
        public MethodInvoker MethodToRun
        {
            get
            {
                if (MethodsToRun.Count > 0) return MethodsToRun[0];
                return null;
            }
            set
            {
                if (MethodsToRun.Count > 0) MethodsToRun.Clear();
                if (value != null) MethodsToRun.Add(value);
            }
        }

        public List<MethodInvoker> MethodsToRun
        {
            get
            {
                // The list is created on first access, so a null assigned through the setter is
                // replaced on the next read and callers never get a null list.
                if (_methodsToRun == null) _methodsToRun = new List<MethodInvoker>();
                return _methodsToRun;
            }
            set
            {
                _methodsToRun = value;
            }
        }

        public int DialogMinimumShowTime
        {
            get
            {
                return _dialogMinimumShowTime;
            }
            set
            {
                _dialogMinimumShowTime = value;
            }
        }
        /// <summary>
        /// CloseDialog compares this against elapsed whole seconds, so zero or a negative value
        /// makes it close at once.
        /// </summary>
        private int _dialogMinimumShowTime = DEFAULT_DIALOG_MINIMUM_SHOW_TIME;

        public int Progress
        {
            get
            {
                return progressBar.Value;
            }
            set
            {
                // ProgressBar.Value throws ArgumentOutOfRangeException outside Minimum..Maximum
                // (0..100 unless changed). After it is set, the bar leaves the designer's Marquee
                // style so the value is shown.
                progressBar.Value = value;
                ProgressBarStyle = ProgressBarStyle.Continuous;
            }
        }

        public ProgressBarStyle ProgressBarStyle
        {
            get
            {
                return progressBar.Style;
            }
            set 
            {
                progressBar.Style = value;
            }
        }

        #region dialog management

        private bool IgnoreUserClosing
        {
            get
            {
                return _ignoreUserClosing;
            }
            set
            {
                _ignoreUserClosing = value;
            }
        }
        /// <summary>
        /// Starts true so the user cannot close the dialog. Only CloseDialog clears it.
        /// </summary>
        private bool _ignoreUserClosing = true;

        private DateTime DateTimeShown
        {
            get
            {
                return _dateTimeShown;
            }
            set
            {
                _dateTimeShown = value;
            }
        }

        private bool OperationWasSuccessful
        {
            get
            {
                return _operationWasSuccessful;
            }
            set
            {
                _operationWasSuccessful = value;
            }
        }
        
        /// <summary>
        /// Close the dialog. Will enforce minimum dialog display time if dialog is closed too quickly.
        /// </summary>
        /// <param name="operationWasSuccessful"></param>
        public void CloseDialog(bool operationWasSuccessful)
        {
            IgnoreUserClosing = false;
            // Kept so the timer callback can repeat the call with the same outcome.
            OperationWasSuccessful = operationWasSuccessful;
            //enforce minimum display time
            int secondsToStayVisible = (int)(DialogMinimumShowTime - DateTime.Now.Subtract(DateTimeShown).TotalSeconds);
            if (secondsToStayVisible > 0)
            {
                StartCallbackToCloseDialogAfterMinimumShowTime(secondsToStayVisible);                
            }
            else
            {
                if (OperationWasSuccessful)
                {
                    // Setting DialogResult on a modal form ends its loop, and the resulting close
                    // gets past OnClosing because the ignore flag is already false.
                    DialogResult = DialogResult.OK;
                }
                else
                {
                    DialogResult = DialogResult.Cancel;
                }
            }
        }

        /// <summary>
        /// Stamps the show time, then runs every queued method in list order on the UI thread
        /// once the form has been shown. A method that calls CloseDialog therefore runs inside the
        /// modal loop, and the minimum-time check measures from the stamp.
        /// </summary>
        public new DialogResult ShowDialog()
        {
            //track start date         
            DateTimeShown = DateTime.Now;
            // Declared before it is assigned so the handler can refer to itself and unsubscribe,
            // which keeps a later Shown event from running the queue again.
            EventHandler runQueuedMethods = null;
            runQueuedMethods = delegate(object sender, EventArgs e)
            {
                Shown -= runQueuedMethods;
                foreach (MethodInvoker methodToRun in MethodsToRun)
                {
                    methodToRun.Invoke();
                }
            };
            Shown += runQueuedMethods;
            // Because of 'new', a call through a Form-typed reference reaches Form.ShowDialog and
            // skips both the time stamp and the queued methods.
            return base.ShowDialog();
        }

        /// <summary>
        /// Doesn't allow dialog close while waiting for a simulated callback completion
        /// </summary>
        /// <param name="e"></param>
        protected override void OnClosing(CancelEventArgs e)
        {
            base.OnClosing(e);
            // Set after base.OnClosing, so it overrides whatever the Closing event handlers chose.
            e.Cancel = IgnoreUserClosing;
        }
        
        private void StartCallbackToCloseDialogAfterMinimumShowTime(int secondsToStayVisible)
        {
            Timer timer = new Timer(secondsToStayVisible * 1000);
            timer.Elapsed += OnCloseDialogCallackElapsed;            
            // Makes Elapsed run on the form's UI thread, where CloseDialog can set DialogResult.
            timer.SynchronizingObject = this;
            timer.Start();
        }

        /// <summary>
        /// Stops the timer, which would otherwise repeat, and then reruns CloseDialog. The time
        /// left is then under one second and truncates to 0, so that call sets DialogResult.
        /// </summary>
        private void OnCloseDialogCallackElapsed(object sender, ElapsedEventArgs e)
        {
            ((Timer)sender).Stop();
            CloseDialog(OperationWasSuccessful);
        }

        private DateTime _dateTimeShown;
        private List<MethodInvoker> _methodsToRun;
        private bool _operationWasSuccessful;

        #endregion

    }
}
