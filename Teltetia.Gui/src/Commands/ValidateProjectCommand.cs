/*
 * Validates the loaded project on a background worker and, when validation finds no errors,
 * compiles network audio resources and checks each world's results. Execute starts the worker
 * either through a modal blocking progress dialog or directly. The worker gathers validation
 * messages, publishes them to the results model, sets the error and warning flags, and may open
 * the validation window on the UI thread. DialogController.OpenConfigurationWindow is raised at
 * start and cleared when the validation window closes or a standalone run fails. Progress is
 * reported through ValidationProgressChanged and ends at 100.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Main;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Validate the configuration stored in paging creator.
    /// </summary>
    public class ValidateProjectCommand : PagingExplorerCommand
    {
        public const int PercentageForUniverseDuringValidation = 99;

        private List<ValidationMessage> validationMessages;

        private BackgroundWorker backgroundWorker;
        private BlockingProgressDialog blockingProgressDialog;
        /// <summary>
        /// Cleared while a re-run started from the open validation window executes, so that run
        /// opens no second window; closing the window sets it back to true.
        /// </summary>
        private bool showDialog = true;
        private bool showBlockingDialog = true;
        private bool standaloneValidation = true;
        private bool validationHasErrors = false;
        private bool validationHasWarnings = false;

        /// <summary>
        /// Assigned only on runs whose validation found no errors, so it is null until such a run
        /// has happened.
        /// </summary>
        private Dictionary<World, ResultsOfNetworkAudioResourceCompilation>
            resultsOfNetworkAudioResourceCompilation;

        /// <summary>
        /// Defaults to showing the blocking progress dialog.
        /// </summary>
        public ValidateProjectCommand() : this(true)
        {
        }

        public ValidateProjectCommand(bool showBlockingDialog)
        {
            Name = Resources.IdValidate;
            Description = Resources.IdValidateProject;
            Category = Resources.IdCommandsNetwork;
            Image = ImageService.GetBitmap("validate.bmp");
            ShortcutKeys = Keys.F5;

            ShowBlockingDialog = showBlockingDialog;
        }

        public bool ShowBlockingDialog
        {
            get { return showBlockingDialog; }
            set
            {
                showBlockingDialog = value;
            }
        }

        public bool StandaloneValidation
        {
            get { return standaloneValidation; }
            set { standaloneValidation = value; }
        }

        public override bool Enabled
        {
            get { return (Project.Universe != null) && !DialogController.OpenConfigurationWindow; }
        }

        /// <summary>
        /// Lazily creates an empty list, so the getter never returns null, even before any run.
        /// </summary>
        public List<ValidationMessage> ValidationMessages
        {
            get
            {
                if (validationMessages == null)
                {
                    validationMessages = new List<ValidationMessage>();
                }
                return validationMessages;
            }
            private set { validationMessages = value; }
        }

        private BackgroundWorker BackgroundWorker
        {
            get
            {
                return backgroundWorker;
            }
            set
            {
                backgroundWorker = value;
            }
        }

        public BlockingProgressDialog BlockingDialog
        {
            get
            {
                return blockingProgressDialog;
            }
            set
            {
                blockingProgressDialog = value;
            }
        }

        /// <summary>
        /// True until a run finds an Error message; it is meaningful only after the worker has
        /// finished.
        /// </summary>
        public bool IsValid
        {
            get { return !this.validationHasErrors; }
        }

        public bool HasWarnings
        {
            get { return this.validationHasWarnings; }
        }

        public Dictionary<World, ResultsOfNetworkAudioResourceCompilation>
            ResultsOfNetworkAudioResourceCompilation
        {
            get { return resultsOfNetworkAudioResourceCompilation; }
        }

        public override void Execute()
        {
            base.Execute();

            if (!CanExecuteAlert)
            {
                return;
            }

            // Validation starts only when SendProjectConfigurationCommand.CheckOpenForms approves;
            // otherwise the user is told to close windows.
            if (SendProjectConfigurationCommand.CheckOpenForms())
            {
                // Marks the configuration window as open, which also disables this command through
                // Enabled until the flag is cleared.
                DialogController.OpenConfigurationWindow = true;

                BackgroundWorker = new BackgroundWorker();
                BackgroundWorker.DoWork += PerformValidationAndNetworkAudioResourceAllocation;
                BackgroundWorker.RunWorkerCompleted += OnBackgroundWorkerCompleted;

                if (ShowBlockingDialog)
                {
                    // RunWorkerAsync is handed to the dialog instead of being called here, so
                    // starting the worker is left to the dialog. ShowDialog blocks until the
                    // dialog closes, and the dialog is disposed afterwards.
                    BlockingDialog = new BlockingProgressDialog(Resources.IdValidatingConfiguration,
                        Resources.IdPleaseWaitWhileConfigurationIsValidated, BackgroundWorker.RunWorkerAsync);
                    BlockingDialog.ShowDialog();
                    BlockingDialog.Dispose();
                }
                else
                {
                    // Without the blocking dialog, Execute returns at once while validation runs
                    // in the background.
                    BackgroundWorker.RunWorkerAsync();
                }
            }
            else
            {
                MessageBox.Show(Resources.IdValidationConfigWindowWarning, Resources.IdCloseAllWindows);
            }
        }

        /// <summary>
        /// Only failures are handled here: the blocking dialog is closed and the worker's error is
        /// rethrown as the inner exception of a new one. A successful run needs nothing here
        /// because the worker closes the dialog and reports 100 itself.
        /// </summary>
        private void OnBackgroundWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (e.Error != null)
            {
                if (ShowBlockingDialog && BlockingDialog != null)
                {
                    BlockingDialog.CloseDialog(true);
                }
                // A standalone run holds the flag for its validation window, which now never
                // opens; within the upgrade dialog the flag is cleared when that dialog closes.
                if (StandaloneValidation)
                {
                    DialogController.OpenConfigurationWindow = false;
                }
                throw new Exception("Error during Project Validation", e.Error);
            }
        }

        /// <summary>
        /// Runs on the worker thread, so the UI work it triggers goes through BeginInvoke, as in
        /// ShowValidationWindow and OnOverallValidationProgressChanged.
        /// </summary>
        private void PerformValidationAndNetworkAudioResourceAllocation(object sender, DoWorkEventArgs e)
        {
            AudioFileService.RemoveUnusedAudioFiles();

            var validateTask = new ConfigValidateCommand();
            // With the blocking dialog, overall progress drives the dialog's bar. Without it,
            // progress is forwarded to ValidationProgressChanged subscribers.
            if (ShowBlockingDialog)
            {
                validateTask.OverallValidationProgressChanged +=
                    OnOverallValidationProgressChanged;
            }
            else
            {
                validateTask.ValidationProgressChanged += OnConfigurationValidationProgressChanged;
            }
            validateTask.Execute();
            // Replaces any messages from a previous run.
            ValidationMessages = validateTask.ValidationMessageList;

            //if no errors are detected by the validation then perform NetworkAudioResourceAllocation
            if (!validateTask.ErrorsDetectedDuringValidation)
            {
                // Audio resource compilation runs only after a validation without errors. Its
                // per-world results are kept for the ResultsOfNetworkAudioResourceCompilation
                // property and checked world by world.
                var networkAudioResourceCompile = new NetworkAudioResourceCompileCommand();
                networkAudioResourceCompile.Execute();
                resultsOfNetworkAudioResourceCompilation =
                    networkAudioResourceCompile.ResultsOfNetworkAudioResourceCompilation;
                foreach (World world in resultsOfNetworkAudioResourceCompilation.Keys)
                {
                    ResultsOfNetworkAudioResourceCompilation te = resultsOfNetworkAudioResourceCompilation[world];

                    //Check if new dialog needs to ask user for input 
                    ValidationMessage vm = ValidationRuleNonTeltetiaCobraNetDevices
                        .ValidateWhetherTheUserNeedsToProvideNonTeltetiaDeviceInformation(te);
                    if (vm != null)
                    {
                        ValidationMessages.Add(vm);
                        // A world needing user input for non-Teltetia devices skips its remaining
                        // checks; the transmitter limit check does the same.
                        continue;
                    }

                    vm = ValidationRuleCobraNetTransmitterLimit.ValidateNumberOfActiveTransmittersInTheWorld(te);
                    if (vm != null)
                    {
                        ValidationMessages.Add(vm);
                        continue;
                    }

                    //Check which non-teltetia devices have been added during NetworkAudioResourceAllocation
                    vm = ValidationRuleNonTeltetiaCobraNetDevices
                        .ValidateWhetherACompilerGeneratedNonTeltetiaDeviceWasUsedDuringCompilation(te);
                    if (vm != null)
                    {
                        ValidationMessages.Add(vm);
                    }

                    // Reached only when neither of the first two checks returned a message; it may
                    // add several messages at once.
                    List<ValidationMessage> simultValidation = ValidationRuleSimultaneousPagingCapability.Validate(te);
                    ValidationMessages.AddRange(simultValidation);
                }
            }
            // Publishes the full list, compilation checks included, to the shared results model.
            ValidationResultsModel.ValidationResults = ValidationMessages;

            // A list with both kinds of message sets both flags, and other message types set
            // neither. For example, one warning and no errors leaves IsValid true and HasWarnings
            // true.
            foreach (ValidationMessage message in validationMessages)
            {
                if (message.MessageType == ValidationMessageType.Warning)
                {
                    validationHasWarnings = true;
                }
                else if (message.MessageType == ValidationMessageType.Error)
                {
                    validationHasErrors = true;
                }
            }

            // The window opens on every standalone run, and on a run inside another flow only when
            // errors were found; a re-run from the open window is held back by showDialog.
            if (StandaloneValidation || validationHasErrors)
            {
                if (showDialog)
                {
                    ShowValidationWindow();
                }
            }

            // The dialog is closed from the worker after the results are recorded and before the
            // final progress report.
            if (ShowBlockingDialog)
            {
                //close blocking dialog
                BlockingDialog.CloseDialog(true);
            }

            // set progress to 100 % when done
            OnValidationProgressChanged(this, null, 100);
        }

        /// <summary>
        /// Only progress reported with a null world is scaled to 99 percent, keeping room for the
        /// final 100 the worker sends. For example, 50 becomes 49 and 100 becomes 99, while
        /// per-world progress passes unchanged.
        /// </summary>
        private void OnConfigurationValidationProgressChanged(object sender, World world,
            int progress)
        {
            if (world == null)
            {
                progress = (int) (progress*0.99f);
            }

            OnValidationProgressChanged(sender, world, progress);
        }

        /// <summary>
        /// When called off the UI thread, it re-posts itself to the main window with BeginInvoke
        /// and returns. On the UI thread it opens the validation window modelessly, owned by the
        /// main window, with close and re-validate handlers attached.
        /// </summary>
        private void ShowValidationWindow()
        {
            if (MainWindowView.MainWindow.InvokeRequired)
            {
                MainWindowView.MainWindow.BeginInvoke(new MethodInvoker(ShowValidationWindow));
                return;
            }
            var validationDialog = new ConfigurationValidationDialog();
            validationDialog.FormClosed += OnValidationDialogFormClosed;
            validationDialog.ValidateButtonClick += OnTreeViewRefreshView;
            validationDialog.Owner = MainWindowView.MainWindow;
            validationDialog.Show();
            validationDialog.BringToFront();
        }

        /// <summary>
        /// Closing the window lets later runs open it again and clears the flag raised in Execute,
        /// which enables this command once more.
        /// </summary>
        private void OnValidationDialogFormClosed(object sender, FormClosedEventArgs e)
        {
            showDialog = true;
            DialogController.OpenConfigurationWindow = false;
        }

        /// <summary>
        /// The re-validate button calls Execute directly, bypassing Enabled, with the window held
        /// back so the open window reloads its tree.
        /// </summary>
        private void OnTreeViewRefreshView(object sender, EventArgs e)
        {
            showDialog = false;
            Execute();
            ((ConfigurationValidationDialog) sender).TreeView.LoadValidationResults();
        }

        #region Delegates and Events

        public event ValidationProgressChangedHandler ValidationProgressChanged;

        /// <summary>
        /// The final 100 percent report comes from the worker thread, so subscribers that touch
        /// controls must marshal to the UI thread.
        /// </summary>
        private void OnValidationProgressChanged(object source, World world, int progress)
        {
            if (ValidationProgressChanged != null)
            {
                ValidationProgressChanged.Invoke(source, world, progress);
            }
        }

        /// <summary>
        /// Marshals to the blocking dialog's thread before setting its progress, re-posting itself
        /// with the same sender and arguments.
        /// </summary>
        private void OnOverallValidationProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (BlockingDialog.InvokeRequired)
            {
                BlockingDialog.BeginInvoke(new ProgressChangedEventHandler(OnOverallValidationProgressChanged),
                    sender, e);
                return;
            }
            BlockingDialog.Progress = e.ProgressPercentage;
        }

        #endregion
    }
}
