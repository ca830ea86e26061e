/*
 * Runs a configuration send to the system as a state machine that goes through validation,
 * compilation, device interrogation and download, or stops after compilation when built that way.
 * Each stage has a Do method that shows its tab, resets the stage label, subscribes to a command's
 * progress event and executes the command. Handlers that may be called off the UI thread re-post
 * themselves with BeginInvoke. Most stage transitions happen when overall progress reaches 100,
 * where OnOverallConfigUpgradeProgressChanged looks at the current State and calls the matching
 * completion method. Assigning State runs OnStateChanged to update buttons and labels, and the
 * cancel button and form closing both check the state to decide whether to cancel, refuse or
 * close.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Network.Services;
using Teltetia.Resource;
using MessageService = Teltetia.Gui.Services.MessageService;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationUpgradeDialog : Teltetia.Gui.BaseWindowView
    {	
        #region Fields
        /// <summary>
        /// The numeric order matters: SetOverallProgressTextForState casts Validation through
        /// Download to 1 to 4 and uses them as stage numbers, so reordering members changes the
        /// "Stage n of m" label. Initialisation is 0, the state before anything starts.
        /// </summary>
        private enum ConfigUpgradeState
        {
            Initialisation = 0,
            Validation,
            Compilation,
            DeviceInterrogation,
            Download,
            Complete,
            CancellingInterrogation,
            Cancelling,
            Cancelled
        }
        /// <summary>
        /// Values are used directly as ImageIndex into _statusImageList, whose images LayoutForm
        /// adds in the order Error, Warning, Information, Asterisk, so the two must stay in step;
        /// NoIcon at -1 shows no image.
        /// </summary>
        private enum ConfigUpgradeStatusIcon
        {
            NoIcon = -1,
            Error = 0,
            Warning,
            Information,
            Asterisk
        }
        /// <summary>
        /// Read from the project at the start of each run. When true, download follows compilation
        /// directly and DoConfigDownload does not save the project first.
        /// </summary>
        private bool skipDeviceInterrogation = false;
        /// <summary>
        /// Set by the constructor overload. It ends the run at Compilation, changes the stage count
        /// in the label, and switches the cancel and completion messages to their compilation
        /// wording.
        /// </summary>
        private bool stopAfterCompilation = false;
        /// <summary>
        /// Set by OnValidationComplete when validation fails, so that OnStateChanged shows the
        /// failure text instead of the success text once the state becomes Complete.
        /// </summary>
        private bool failedValidation = false;
        /// <summary>
        /// True when validation and compilation were bypassed because the config server already
        /// holds a compiled configuration. It makes IsValidationValid return true and changes the
        /// stage numbering.
        /// </summary>
        private bool skippedValidationAndCompilation = false;
        /// <summary>
        /// Makes the firmware check run at most once per dialog, whether it first happens before
        /// interrogation or before download. It is set at the start of the check, so a check the
        /// user cancels is not repeated.
        /// </summary>
        private bool firmwareVersionHasBeenChecked = false;
        /// <summary>
        /// Forwarded to the compile command; true only when the full run, including interrogation,
        /// is going to follow compilation.
        /// </summary>
        private bool projectShouldBeSavedAfterCompilation = false;
        private ImageList _statusImageList=null;
        /// <summary>
        /// Backing field for State. Assign through the property so that OnStateChanged runs; the
        /// field is read directly where only a decision is needed.
        /// </summary>
        private ConfigUpgradeState state = ConfigUpgradeState.Initialisation;
        private ValidateProjectCommand validateConfigCmd = null;
        /// <summary>
        /// Left null until DoConfigCompilation, which builds a new command each time because it
        /// needs the validation command's results.
        /// </summary>
        private ConfigCompileCommand compileConfigCmd = null;
        private DeviceConfigurationInterrogationCommand deviceInterrogationCmd = null;
        private ConfigDownloadCommand downloadConfigCmd = null;
        #endregion

        #region Constructors 

        /// <summary>
        /// The commands are created even in design mode, but layout and tree initialisation only
        /// run at runtime.
        /// </summary>
        public ConfigurationUpgradeDialog()
        {
            InitializeComponent();

            if (!DesignMode)
            {
                LayoutForm();
                LoadForm();
            }

            validateConfigCmd = new ValidateProjectCommand(true);
            deviceInterrogationCmd = new DeviceConfigurationInterrogationCommand();
            downloadConfigCmd = new ConfigDownloadCommand();
        }

        /// <summary>
        /// Runs the default constructor first, so all controls exist before the title and button
        /// text are replaced.
        /// </summary>
        public ConfigurationUpgradeDialog(bool stopAfterCompilation)
            : this()
        {
            if (stopAfterCompilation)
            {
                this.stopAfterCompilation = true;
                Text = Resources.IdCompileConfiguration;
                upgradeButton.Text = Resources.IdBeginCompile;
            }
        }
        #endregion

        #region Methods
        /// <summary>
        /// Both progress trees must be initialised before any compile or download progress is
        /// reported to them.
        /// </summary>
        private void LoadForm()
        {
            configProgressTree.Initialise();
            progressTree.Initialise();
        }

        /// <summary>
        /// Builds the status icon list that the status list view uses and locks the column order of
        /// the four tree views.
        /// </summary>
        private void LayoutForm()
        {
            // Build the status image list
            _statusImageList = new ImageList();
            _statusImageList.ImageSize = new Size(16, 16);
            // The Information entry is drawn from the same system icon as Asterisk.
            _statusImageList.Images.Add("Error", (Image) GetSmallImage(SystemIcons.Error));
            _statusImageList.Images.Add("Warning", (Image) GetSmallImage(SystemIcons.Warning));
            _statusImageList.Images.Add("Information", (Image) GetSmallImage(SystemIcons.Asterisk));
            _statusImageList.Images.Add("Asterisk", (Image) GetSmallImage(SystemIcons.Asterisk));

            // The single column is made 4 pixels narrower than the list; the Resize handler keeps
            // the same rule.
            updateResultsListView.Columns.Add(Resources.IdDescription, updateResultsListView.Width - 4);
            updateResultsListView.SmallImageList = _statusImageList;

            // The user shouldn't be able to correct the validation results from this point.
            validationResultsTreeView.AllowValidationResultsToBeCorrected = false;
            
            // tree lists
            validationResultsTreeView.AllowColumnReorder(false);
            progressTree.AllowColumnReorder(false);
            configProgressTree.AllowColumnReorder(false);
            interrogationResultsTree.AllowColumnReorder(false);
        }

        /// <summary>
        /// Scales a system icon to 16 by 16 with bicubic interpolation, drawing the whole source
        /// bitmap into the full target rectangle. The temporary bitmap and Graphics are disposed
        /// here; the returned bitmap goes to the image list.
        /// </summary>
        private Bitmap GetSmallImage(Icon icon)
        {
            Bitmap result = new Bitmap(16, 16);
            using (Bitmap bitmap = icon.ToBitmap())
                using (Graphics g = Graphics.FromImage(result))
                {
                    g.InterpolationMode = System.Drawing.Drawing2D.InterpolationMode.HighQualityBicubic;
                    g.DrawImage(bitmap, new Rectangle(0, 0, 16, 16), new Rectangle(0, 0, bitmap.Width, bitmap.Height), GraphicsUnit.Pixel);
                }

            return result;
        }

        /// <summary>
        /// The setter always calls OnStateChanged, even if the value has not changed.
        /// </summary>
        private ConfigUpgradeState State
        {
            get { return state; }
            set
            {
                state = value;
                OnStateChanged();
            }
        }
        /// <summary>
        /// Gets the ValidationResultsTreeView
        /// </summary>
        public ValidationResultsTreeView ValidationResultsTreeView
        {
            get { return validationResultsTreeView; }
        }

        /// <summary>
        /// Is the validation valid?
        /// </summary>
        public bool IsValidationValid
        {
            // When validation was bypassed there is no result to check, so the configuration
            // counts as valid; otherwise the validation command's result is returned.
            get
            {
                if (skippedValidationAndCompilation)
                    return true;
                else
                    return validateConfigCmd.IsValid;
            }
        }

        /// <summary>
        /// Initiate an upgrade.  Note that this function will only work after the
        /// form has been shown.
        /// </summary>
        public void BeginUpgrade()
        {
            // Behaves exactly like a click on the upgrade button, including the emergency check.
            // It has no effect unless the state is Initialisation or DeviceInterrogation.
            OnBeginButtonClicked(this, null);
        }

        /// <summary>
        /// Chooses the first stage. If the server already holds a compiled configuration, the run
        /// is not compile-only and no world schedule differs from its XML, validation and
        /// compilation are skipped. Otherwise validation starts at once.
        /// </summary>
        private void StartConfigurationUpgradeProcess()
        {
            updateResultsListView.Items.Clear();

            skipDeviceInterrogation = Project.Universe.ProjectInfo.SkipDeviceInterrogation;

            // For example, a full send with interrogation enabled sets this to true, while a
            // compile-only run or a run that skips interrogation leaves it false.
            if (!stopAfterCompilation && !skipDeviceInterrogation)
            {
                projectShouldBeSavedAfterCompilation = true;
            }

            // can we skip over the validation process?
            if (ConfigServerService.State == ConfigState.Compiled && !stopAfterCompilation && !ScheduleChangesHaveBeenMade())
            {
                // Validation and compilation are skipped from here, so compileConfigCmd stays null
                // and stage numbering uses the shorter counts.
                AddStatusString(Resources.IdSkipingValidationAndCompilationAsNotRequired, ConfigUpgradeStatusIcon.Information);
                skippedValidationAndCompilation = true;

                // The next state depends only on whether the project skips device interrogation.
                if (skipDeviceInterrogation)
                {
                    State = ConfigUpgradeState.Download;
                }
                else
                {
                    State = ConfigUpgradeState.DeviceInterrogation;
                } 
            }
            else
            {
                State = ConfigUpgradeState.Validation;
                DoConfigValidation();
            }
        }

        /// <summary>
        /// Returns true at the first world whose schedule differs from its stored XML. It returns
        /// false when there are no worlds.
        /// </summary>
        private bool ScheduleChangesHaveBeenMade()
        {
            foreach (World world in Project.Universe.Worlds)
            {
                if (!world.DoesScheduleMatchXmlProxy(world.Schedule.ScheduleXML))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Validation progress comes back through OnValidationProgressChanged. Only the
        /// universe-level value reaches the overall bar, and reaching 100 leads to
        /// OnValidationComplete.
        /// </summary>
        private void DoConfigValidation()
        {
            if (state == ConfigUpgradeState.Cancelling)
            {
                UpgradeHasBeenCancelled();
            }
            validationTab.PageVisible = true;
            infoPanel.SelectedTabPage = validationTab;
            // The validation stage moves the download tree back to universe-only progress.
            progressTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseOnly;
            SetOverallProgressTextForState(Resources.IdValidatingConfiguration);

            validateConfigCmd.StandaloneValidation = false;
            validateConfigCmd.ValidationProgressChanged += OnValidationProgressChanged;
            validateConfigCmd.Execute();	
        }

        /// <summary>
        /// Acts only on a failed validation. State is set to Complete before Close, because
        /// OnFormClosing lets the form close in Complete but turns a close during Validation into a
        /// cancel request.
        /// </summary>
        private void OnValidationComplete()
        {
            if(!validateConfigCmd.IsValid)
            {
                AddStatusString(Resources.IdCompileValidationBad, ConfigUpgradeStatusIcon.Error);
                failedValidation = true;
                State = ConfigUpgradeState.Complete;
                Close();	
                return;
            }
        }

        /// <summary>
        /// Loads the results into the tree, reports success with a Warning icon if there were
        /// warnings or an Information icon if not, and goes straight on to compilation.
        /// </summary>
        private void OnValidationValid()
        {
            validationResultsTreeView.LoadValidationResults();

            string s = Resources.IdCompileValidationOK;
            if (validateConfigCmd.HasWarnings)
                s = Resources.IdConfigurationIs + " " + Resources.IdValidWithWarnings;

            AddStatusString(s, validateConfigCmd.HasWarnings ? ConfigUpgradeStatusIcon.Warning : ConfigUpgradeStatusIcon.Information);

            State = ConfigUpgradeState.Compilation;
            DoConfigCompilation();
        }

        /// <summary>
        /// Compilation progress goes to OnCompilationProgressChanged per world, while the compile
        /// tree's own overall-progress event, wired in the designer, drives completion.
        /// </summary>
        private void DoConfigCompilation()
        {
            if (state == ConfigUpgradeState.Cancelling)
            {
                UpgradeHasBeenCancelled();
            }
            compilationTab.PageVisible = true;
            infoPanel.SelectedTabPage = compilationTab;
            configProgressTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.UniverseOnly;
            SetOverallProgressTextForState(Resources.IdCompilingConfiguration);

            // The command is built from the network audio resource results of the most recent
            // validation, so validation must have run first.
            compileConfigCmd = new ConfigCompileCommand(validateConfigCmd.ResultsOfNetworkAudioResourceCompilation);
            compileConfigCmd.ProjectShouldBeSavedAfterCompilation = projectShouldBeSavedAfterCompilation;
            compileConfigCmd.CompileProgressChanged += OnCompilationProgressChanged;
            compileConfigCmd.Execute();
        }

        /// <summary>
        /// The state check means a progress value of 100 arriving after a cancel has changed the
        /// state does not advance the run. Compile-only runs end here at Complete.
        /// </summary>
        private void CompilationComplete()
        {
            AddStatusString(Resources.IdCompileCompileOK, ConfigUpgradeStatusIcon.Information);

            if (state == ConfigUpgradeState.Compilation)
            {
                if (!stopAfterCompilation)
                {
                    // When interrogation is skipped, compilation leads straight to the download.
                    if (skipDeviceInterrogation)
                    {
                        State = ConfigUpgradeState.Download;
                        DoConfigDownload();
                    }
                    else
                    {
                        State = ConfigUpgradeState.DeviceInterrogation;
                        AddStatusString(Resources.IdInterrogatingDevices, ConfigUpgradeStatusIcon.Information);
                        DoDeviceInterrogation();
                    }
                }
                else
                {
                    State = ConfigUpgradeState.Complete;
                    cancelButton.Text = Resources.IdClose;
                }
            }
        }

        /// <summary>
        /// Starts interrogation unless the run is already Cancelled. The firmware check may run
        /// first and may cancel the run, in which case the command is never executed.
        /// </summary>
        private void DoDeviceInterrogation()
        {
            if (state == ConfigUpgradeState.Cancelling)
            {
                UpgradeHasBeenCancelled();
            }

            // This is checked again because UpgradeHasBeenCancelled, just above, may have set
            // Cancelled.
            if (state != ConfigUpgradeState.Cancelled)
            {
                interrogationResultsTree.Initialize();
                interrogationTab.PageVisible = true;
                infoPanel.SelectedTabPage = interrogationTab;

                // from V1.1.4 this check has moved here from the validation phase so that it
                // occurs AFTER compilation.  This means that right near the end of a config upgrade
                // the user no longer gets a message asking them if they are sure they want to 
                // compile for network audio 1.0, but will instead comefromt eh standard cancel config
                // upgrade question at this point and the rest of the process will be skipped if they
                // can nsewer no to it.
                //
                // NB: This check has actually already occurred, but we recheck again here to cater for
                //     the case where the person sending the configuration may have changed.
                // The bool is used to stop the user being warned again when they click upgrade.
                if (!firmwareVersionHasBeenChecked)
                {
                    DoFirmwareVersionCheck();
                    if (state == ConfigUpgradeState.Cancelled)
                        return;
                }

                SetOverallProgressTextForState(Resources.IdInterrogatingDevices);
                deviceInterrogationCmd.InterrogationProgressChanged += OnInterrogationProgressChanged;
                deviceInterrogationCmd.Execute();
            }
        }

        /// <summary>
        /// Only acts while still in DeviceInterrogation. If any device needs reconfiguration, the
        /// run pauses and shows the upgrade button; clicking it moves to Download through
        /// OnBeginButtonClicked.
        /// </summary>
        private void DeviceInterrogationComplete()
        {
            if (state == ConfigUpgradeState.DeviceInterrogation)
            {
                if (deviceInterrogationCmd.DevicesRequiringReconfiguration > 0)
                {
                    interrogationResultsTree.ActivateInterrogationMessage(true);
                    AddStatusString(Resources.IdDeviceInterrogationWaitingForUserPermission, ConfigUpgradeStatusIcon.Warning);
                    infoPanel.SelectedTabPage = interrogationTab;
                    upgradeButton.Text = Resources.IdBeginUpgrade;
                    upgradeButton.Visible = true;
                }
                else
                {
                    // No device needs reconfiguring, so the download starts without asking the
                    // user.
                    interrogationResultsTree.ActivateInterrogationMessage(false);
                    State = ConfigUpgradeState.Download;
                    AddStatusString(Resources.IdOnlyMS1WillDropAudio, ConfigUpgradeStatusIcon.Information);
                    infoPanel.SelectedTabPage = downloadTab;
                    DoConfigDownload();
                }
            }
        }

        /// <summary>
        /// Check whether audio can be sent to all devices in the world (this does not include offline and
        /// MS1 devices
        /// </summary>
        /// <param name="world"></param>
        /// <returns></returns>
        private static bool AreAllDevicesOnline(World world)
        {
            // Returns false at the first offline device, looked up by world id and device type id.
            // A world with no devices counts as all online.
            foreach (var device in world.GetListOfAllDevices())
            {
                if (!DeviceService.IsDeviceOnline(world.Id, device.GetDeviceTypeId()))
                {
                    return false;                    
                }
            }
            return true;
        }

        /// <summary>
        /// Check whether the user can send an audio configuration to a
        /// system of devices.
        ///  
        /// When we can only send an audio configuration to an M1 there may
        /// be devices in the network that dont have the most recent firmware version.
        /// Sending audio to these devices isnt allowed as they may not be able to
        /// play it.
        /// </summary>
        private void DoFirmwareVersionCheck()
        {
            // Set first so that any later caller sees the check as done, even if the user cancels
            // below.
            firmwareVersionHasBeenChecked = true;
            // The check only runs when the project asks for it; otherwise a skip notice is logged.
            if (Project.Universe.ProjectInfo.CheckFirmwareVersionBeforeSend)
            {
                // if we can only send an audio configuration to an MS1 then always require
                // that all devices are online
                var anyOfflineDevicesExist = false;
                // The user is asked at most once. A single accepted prompt records that offline
                // devices exist, stops the scan, and that flag is passed to every firmware check
                // below.
                foreach (var world in Project.Universe.Worlds)
                {
                    if (!AreAllDevicesOnline(world))
                    {
                        if (!MessageService.AskQuestion(Resources.IdOneOrMoreDevicesOfflineSendConfigAnyway,
                                                        Resources.IdFirmwareVersionCheckFailed))
                        {
                            DoFirmwareVersionCheckComplete(false, Resources.IdUserCancelledFirmwareVersionCheck);
                            return;
                        }
                        AddStatusString(Resources.IdFirmwareVersionCheckIgnoringOfflineDevices, ConfigUpgradeStatusIcon.Information);
                        anyOfflineDevicesExist = true;
                        break;
                    }
                }
                var success = true;
                // The check fails as soon as any world reports out-of-date firmware. With no
                // worlds, success stays true.
                foreach (var world in Project.Universe.Worlds)
                {
                    if (!FirmwareService.IsFirmwareCurrent(world, anyOfflineDevicesExist))
                    {
                        success = false;
                        break;
                    }
                }

                DoFirmwareVersionCheckComplete(success, Resources.IdFirmwareVersionMismatch);
            }
            else
            {
                AddStatusString(Resources.IdSkippingFirmwareVersionCheck, ConfigUpgradeStatusIcon.Information);
            }
        }

        /// <summary>
        /// On failure the run becomes Cancelled, the cancel button becomes Close, and the download
        /// tree's universe progress is set to 100.
        /// </summary>
        private void DoFirmwareVersionCheckComplete(bool wasSuccessful, string message)
        {
            if (wasSuccessful)
                AddStatusString(Resources.IdFirmwareVersionCheckPassed, ConfigUpgradeStatusIcon.Information);
            else
            {
                AddStatusString(message, ConfigUpgradeStatusIcon.Error);
                State = ConfigUpgradeState.Cancelled;
                cancelButton.Text = Resources.IdClose;
                progressTree.UpdateUniverseProgress(100);
            }
        }

        /// <summary>
        /// Unless interrogation is skipped, saves the project first. It then checks send permission
        /// and the firmware check before starting the transfer.
        /// </summary>
        private void DoConfigDownload()
        {
            #region Save Project
            if (!skipDeviceInterrogation)
            {
                Teltetia.BusinessLayer.Commands.SaveProjectCommand cmd = new Teltetia.BusinessLayer.Commands.SaveProjectCommand(Project.CurrentFileName, Project.Universe);
                try
                {
                    cmd.Execute();
                }
                catch (SaveProjectException spe)
                {
                    // For example, a save failure is shown as the resource text, a full stop, then
                    // the exception message, with an Error icon.
                    AddStatusString(
                        string.Format("{0}. {1}", Resources.IdFailedToSaveProject, spe.Message),
                        ConfigUpgradeStatusIcon.Error);
                    // A failed save ends the process, so the transfer below is not reached.
                    CancelConfigDownload();
                    // Setting Cancelled here after Cancelling means the download region below is
                    // skipped.
                    State = ConfigUpgradeState.Cancelled;
                }
            }
            #endregion

            #region Download
            if (state != ConfigUpgradeState.Cancelled)
            {
                // Without compile permission the user sees an error and the run moves to
                // Cancelling without any transfer.
                if (Project.HasCompilePermission)
                {
                    downloadTab.PageVisible = true;
                    infoPanel.SelectedTabPage = downloadTab;

                    // if there were no devices to interrogate for firmware compatibility then the
                    // firmware timestamps will never have been checked yet, so compatibility wont
                    // have been checked.  We should check this here if we havent checked them before.
                    if (!firmwareVersionHasBeenChecked)
                    {
                        DoFirmwareVersionCheck();
                        // A failed or declined firmware check sets Cancelled, so the transfer must
                        // not start.
                        if(state==ConfigUpgradeState.Cancelled)
                            return;
                    }
                    
                    // Cancel is disabled during the transfer and enabled again when overall
                    // progress reaches 100 in the Download state.
                    upgradeButton.Visible = false;
                    cancelButton.Enabled = false;
                    cancelButton.Text = Resources.IdClose;
                    AddStatusString(Resources.IdDownloadingConfigurationToSystem, ConfigUpgradeStatusIcon.Information);
                    // During the transfer the tree shows per-world rows; progress arrives through
                    // OnConfigSendProgressChanged and status messages through
                    // OnConfigDownloadNewStatusString.
                    progressTree.ProgressMode = ConfigTreeListDevEx.ProgressModes.WorldsOnly;
                    SetOverallProgressTextForState(Resources.IdDownloadingConfigurationToSystem);
                    downloadConfigCmd.ConfigDownloadProgressChanged += OnConfigSendProgressChanged;
                    downloadConfigCmd.ConfigDownloadNewStatusString += OnConfigDownloadNewStatusString;
                    downloadConfigCmd.Execute();
                }
                else
                {
                    MessageService.ShowError(Resources.IdConfigurationSendPermissionDenied);
                    CancelConfigDownload();
                }
            }
            #endregion	
        }

        /// <summary>
        /// Only marks the run as Cancelling, which disables both buttons. Cancelled is set later by
        /// UpgradeHasBeenCancelled, either when progress reaches 100 or when the next Do method
        /// starts.
        /// </summary>
        private void CancelConfigDownload()
        {
            State = ConfigUpgradeState.Cancelling;
            if (!stopAfterCompilation)
                AddStatusString(Resources.IdCancellingConfigurationUpgrade, ConfigUpgradeStatusIcon.Information);
            else
                AddStatusString(Resources.IdCancellingConfigurationCompilation, ConfigUpgradeStatusIcon.Information);
        }

        /// <summary>
        /// Like CancelConfigDownload but uses CancellingInterrogation, which OnFormClosing handles
        /// by waiting for the interrogation command to finish.
        /// </summary>
        private void CancelDeviceInterrogation()
        {
            State = ConfigUpgradeState.CancellingInterrogation;
            if (!stopAfterCompilation)
                AddStatusString(Resources.IdCancellingDeviceInterrogation, ConfigUpgradeStatusIcon.Information);
            else
                AddStatusString(Resources.IdCancellingConfigurationCompilation, ConfigUpgradeStatusIcon.Information);
        }

        /// <summary>
        /// Chooses the message from the current State and then sets Cancelled, which enables Close
        /// and disables the upgrade button.
        /// </summary>
        private void UpgradeHasBeenCancelled()
        {
            if (!stopAfterCompilation)
            {
                if (State == ConfigUpgradeState.Download)
                {
                    AddStatusString("Upgrade cannot be cancelled during transfer.", ConfigUpgradeStatusIcon.Information);
                }
                else
                {
                    AddStatusString(Resources.IdConfigurationUpgradeCancelledByUser, ConfigUpgradeStatusIcon.Information);
                }
            }
            else
                AddStatusString(Resources.IdConfigurationCompilationCancelledByUser, ConfigUpgradeStatusIcon.Information);
            State = ConfigUpgradeState.Cancelled;
        }

        /// <summary>
        /// Used with BeginInvoke so that status updates from worker threads are added on the UI
        /// thread.
        /// </summary>
        private delegate void StatusStringDelegate(string str, ConfigUpgradeStatusIcon icon);
        /// <summary>
        /// When called off the UI thread it queues itself and returns at once. Otherwise it appends
        /// a row, scrolls it into view and repaints immediately so the message shows during long
        /// steps.
        /// </summary>
        private void AddStatusString(string str, ConfigUpgradeStatusIcon icon)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StatusStringDelegate(AddStatusString), new object[] { str, icon });
                return;
            }
            ListViewItem item = new ListViewItem();
            item.Text = str;
            // The enum value is the image index, so NoIcon gives -1, which shows no image.
            item.ImageIndex = (int)icon;
            updateResultsListView.Items.Add(item);
            updateResultsListView.EnsureVisible(item.Index);
            updateResultsListView.Update();
        }

        /// <summary>
        /// Replaces the text and icon of the last row instead of adding one; it does nothing when
        /// the list is empty.
        /// </summary>
        private void UpdateStatusString(string str, ConfigUpgradeStatusIcon icon)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new StatusStringDelegate(UpdateStatusString), new object[] { str, icon });
                return;
            }
            if (updateResultsListView.Items.Count > 0)
            {
                ListViewItem item = updateResultsListView.Items[updateResultsListView.Items.Count - 1];
                item.Text = str;
                item.ImageIndex = (int)icon;
                updateResultsListView.EnsureVisible(item.Index);
                updateResultsListView.Update();
            }
        }

        private void ClearStatusStrings()
        {
            updateResultsListView.Items.Clear();
        }

        /// <summary>
        /// Resets the bar and download tree and writes "Stage n of m". Full run: Validation 1 of 4
        /// through Download 4 of 4. Skipping interrogation: final 3, and Download becomes 3 of 3.
        /// Compile-only: Validation 1 of 2, Compilation 2 of 2. Skipped validation with
        /// interrogation: DeviceInterrogation 1 of 2, Download 2 of 2.
        /// </summary>
        private void SetOverallProgressTextForState(string stateDescription)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new Action<string>(SetOverallProgressTextForState), new object[] { stateDescription });
                return;
            }
            progressTree.ResetAllProgress();
            overallProgressBar.EditValue = 0;

            // This local shadows the field, so the field is read as this.state from here on.
            int state = 0;
            int finalStateIndex = 0;
            if (!stopAfterCompilation)
            {
                if (skippedValidationAndCompilation)
                {
                    if (skipDeviceInterrogation)
                    {
                        // only two stages (and Transfer is the second stage)
                        finalStateIndex = 1;
                        state = 1;
                    }
                    else
                    {
                        // Three stage compile and transfer
                        finalStateIndex = 2;
                        if (this.state == ConfigUpgradeState.DeviceInterrogation)
                        {
                            state = 1;
                        }
                        else if (this.state == ConfigUpgradeState.Download)
                            state = 2;
                    }
                }
                else
                {
                    // Stage numbers come straight from the enum values, with Download at 4 as the
                    // last stage.
                    finalStateIndex = (int)ConfigUpgradeState.Download;

                    state = (int)this.state;
                    if (skipDeviceInterrogation)
                    {
                        // Interrogation is dropped from the count, so the total falls by one and
                        // Download moves down from 4 to 3.
                        finalStateIndex--;
                        if (this.state == ConfigUpgradeState.Download)
                            state--;
                    }
                }
            }
            else
            {
                // Two stage compile only
                finalStateIndex = (int)ConfigUpgradeState.Compilation;
                state = (int)this.state;
            }

            // State 0 is the state before the process starts, so takes the UI to Stage 1 of the process
            state = Math.Max(Math.Min(state, finalStateIndex), 1);
            overallProgressLabel.Text = Resources.IdStage + " " + state.ToString() + " " + Resources.IdOf + " " + finalStateIndex.ToString() + " - " + stateDescription;
        }
        #endregion

        #region Event Handlers

        /// <summary>
        /// Starts whatever stage State already names when the form first appears; in Initialisation
        /// nothing happens until the user clicks the upgrade button.
        /// </summary>
        private void OnFormShown(object sender, EventArgs e)
        {
            switch (State)
            {
                case ConfigUpgradeState.Validation:
                    {
                        OnValidationValid();
                        break;
                    }

                case ConfigUpgradeState.Compilation:
                    {
                        DoConfigCompilation();
                        break;
                    }

                case ConfigUpgradeState.DeviceInterrogation:
                    {
                        DoDeviceInterrogation();
                        break;
                    }

                case ConfigUpgradeState.Download:
                    {
                        if (!stopAfterCompilation)
                            DoConfigDownload();
                        else
                            State = ConfigUpgradeState.Complete;
                        // A compile-only dialog shown in Download goes straight to Complete
                        // without transferring.
                        break;
                    }
            }
        }

        /// <summary>
        /// Only the universe-level report, where world is null, moves the overall bar; per-world
        /// validation progress is ignored here.
        /// </summary>
        private void OnValidationProgressChanged(object source, World world, int progress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ValidationProgressChangedHandler(OnValidationProgressChanged), new object[] { source, world, progress });
                return;
            }
            if (world == null)
                OnOverallConfigUpgradeProgressChanged(this, progress);
        }

        /// <summary>
        /// World 0 stands for the whole universe and any other value is a world number. Completion
        /// is detected by the compile tree's own overall-progress event.
        /// </summary>
        private void OnCompilationProgressChanged(object source, byte world, int progress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConfigProgressChangedEventHandler(OnCompilationProgressChanged), new object[] { source, world, progress });
                return;
            }
            if (world == 0)
                configProgressTree.UpdateUniverseProgress(progress);
            else
                configProgressTree.UpdateWorldProgress(world, progress);
        }

        /// <summary>
        /// Devices that need an audio drop are added to the results tree as they are reported, and
        /// universe progress drives the overall bar and, at 100, interrogation completion.
        /// </summary>
        private void OnInterrogationProgressChanged(World world, HardwareDevice device,
            bool requiresAudioDrop, DeviceResponseStatus status,
            int worldProgress, int universeProgress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new InterrogationProgressChangedEventHandler(OnInterrogationProgressChanged), new object[] { world, device, requiresAudioDrop, status, worldProgress, universeProgress });
                return;
            }

            if (requiresAudioDrop)
                interrogationResultsTree.AddDevice(device, status);

            OnOverallConfigUpgradeProgressChanged(this, universeProgress);
        }

        /// <summary>
        /// Same routing as compilation but into the download tree: world 0 updates the universe
        /// row, any other value updates that world's row.
        /// </summary>
        private void OnConfigSendProgressChanged(object source, byte world, int progress)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConfigProgressChangedEventHandler(OnConfigSendProgressChanged),
                    new object[] { source, world, progress });
                return;
            }
            if (world == 0)
                progressTree.UpdateUniverseProgress(progress);
            else
                progressTree.UpdateWorldProgress(world, progress);
        }

        /// <summary>
        /// Every message from the transfer is appended as a new row with the Error icon.
        /// </summary>
        private void OnConfigDownloadNewStatusString(object source, byte world,
            string message, bool error)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConfigTransferNewStatusStringHandler(OnConfigDownloadNewStatusString), new object[] { source, world, message, error });
                return;
            }
            AddStatusString(message, ConfigUpgradeStatusIcon.Error);
        }

        /// <summary>
        /// Central completion dispatcher. Every call updates the bar, but only an exact 100
        /// advances the run, and what happens next depends on the current State.
        /// </summary>
        private void OnOverallConfigUpgradeProgressChanged(object sender, int percentage)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new ConfigUniverseProgressChangedEventHandler(OnOverallConfigUpgradeProgressChanged), new object[] { sender, percentage });
                return;
            }
            overallProgressBar.EditValue = percentage;
            if (percentage == 100)
            {
                switch (State)
                {
                    case ConfigUpgradeState.Complete:
                        {
                            break;
                        }

                    // A cancel requested mid-stage becomes final when the running stage reports
                    // 100.
                    case ConfigUpgradeState.Cancelling:
                    case ConfigUpgradeState.CancellingInterrogation:
                        {
                            UpgradeHasBeenCancelled();
                            break;
                        }

                    case ConfigUpgradeState.Validation:
                        {
                            OnValidationComplete();
                            break;
                        }

                    case ConfigUpgradeState.Compilation:
                        {
                            CompilationComplete();
                            break;
                        }

                    case ConfigUpgradeState.DeviceInterrogation:
                        {
                            DeviceInterrogationComplete();
                            break;
                        }

                    // The transfer is finished, so Close is enabled again after being disabled for
                    // the download.
                    case ConfigUpgradeState.Download:
                        {
                            State = ConfigUpgradeState.Complete;
                            cancelButton.Enabled = true;
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Updates the buttons and labels for the new state and re-posts itself to the UI thread
        /// when needed. States without a case here change nothing in the UI.
        /// </summary>
        private void OnStateChanged()
        {
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(OnStateChanged));
                return;
            }
            switch (State)
            {
                case ConfigUpgradeState.Complete:
                    {
                        cancelButton.Text = Resources.IdClose;

                        // The message depends on two flags: compile-only or full send, and whether
                        // validation failed. The result is one of four label and status pairs.
                        if (!stopAfterCompilation)
                        {
                            if (!failedValidation)
                            {
                                overallProgressLabel.Text = Resources.IdDownloadIsComplete;
                                AddStatusString(Resources.IdDownloadIsComplete, ConfigUpgradeStatusIcon.Information);
                            }
                            else
                            {
                                overallProgressLabel.Text = Resources.IdDownloadFailedDuringValidation;
                                AddStatusString(Resources.IdDownloadFailedDuringValidation, ConfigUpgradeStatusIcon.Error);
                            }
                        }
                        else
                        {
                            if (!failedValidation)
                            {
                                overallProgressLabel.Text = Resources.IdCompilationIsComplete;
                                AddStatusString(Resources.IdCompilationIsComplete, ConfigUpgradeStatusIcon.Information);
                            }
                            else
                            {
                                overallProgressLabel.Text = Resources.IdCompileFailedDuringValidation;
                                AddStatusString(Resources.IdCompileFailedDuringValidation, ConfigUpgradeStatusIcon.Error);
                            }
                        }
                        overallProgressBar.EditValue = 100;
                        break;
                    }

                // Both buttons stay disabled until the running stage reports 100 and the run
                // becomes Cancelled.
                case ConfigUpgradeState.CancellingInterrogation:
                case ConfigUpgradeState.Cancelling:
                    {
                        upgradeButton.Enabled = false;
                        cancelButton.Enabled = false;
                        break;
                    }

                case ConfigUpgradeState.Cancelled:
                    {
                        upgradeButton.Enabled = false;
                        cancelButton.Enabled = true;
                        cancelButton.Text = Resources.IdClose;
                        break;
                    }
            }
        }

        /// <summary>
        /// Nothing starts while any world is in emergency. Otherwise Initialisation starts a new
        /// run, and DeviceInterrogation continues to the download after the user approves the
        /// devices listed.
        /// </summary>
        private void OnBeginButtonClicked(object sender, EventArgs e)
        {
            if (EmergencyService.AreAnyWorldsInUniverseInEmergency())
            {
                MessageBox.Show(Resources.IdSystemInEmergencyCompileConfigWindowWarning, Resources.IdSystemIsInEmergency);
                return;
            }

            switch (state)
            {
                case ConfigUpgradeState.Initialisation:				
                    StartConfigurationUpgradeProcess();
                    break;

                case ConfigUpgradeState.DeviceInterrogation:
                    State = ConfigUpgradeState.Download;
                    DoConfigDownload();
                    break;
            }
        }

        /// <summary>
        /// Before the download, an unfinished interrogation command is cancelled instead of closing
        /// the form. Once it has finished, Close goes through OnFormClosing, which may still turn
        /// the close into a cancel.
        /// </summary>
        private void OnCancelButtonClicked(object sender, EventArgs e)
        {
            switch (state)
            {
                case ConfigUpgradeState.Initialisation:
                case ConfigUpgradeState.Validation:
                case ConfigUpgradeState.Compilation:
                case ConfigUpgradeState.DeviceInterrogation:
                    if(!deviceInterrogationCmd.Finished)
                        CancelDeviceInterrogation();
                    else
                    {
                        // we cant cancel any earlier, and device interrogation could take a while, so we 
                        // allow the user to cancel.
                        Close();
                    }
                    break;

                case ConfigUpgradeState.Download:
                case ConfigUpgradeState.Complete:
                case ConfigUpgradeState.Cancelled:
                    Close();
                    break;

                // Clicks are ignored while a cancel is running; the button is disabled then
                // anyway.
                case ConfigUpgradeState.CancellingInterrogation:
                case ConfigUpgradeState.Cancelling:
                    break;
            }
        }

        /// <summary>
        /// Decides whether the form may close. Closing during validation or compilation becomes a
        /// cancel request and the form stays open, as it does during a running interrogation or
        /// during any download.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            base.OnFormClosing(e);

            switch (state)
            {
                case ConfigUpgradeState.Validation:
                case ConfigUpgradeState.Compilation:
                    {
                        // The form stays open in Cancelling until the stage reports 100;
                        // UpgradeHasBeenCancelled then sets Cancelled and the user can close.
                        CancelConfigDownload();
                        e.Cancel = true;
                        break;
                    }
                
                case ConfigUpgradeState.DeviceInterrogation:
                    if (!deviceInterrogationCmd.Finished)
                    {
                        CancelDeviceInterrogation();
                        e.Cancel = true;
                    }
                    break;

                case ConfigUpgradeState.CancellingInterrogation:
                    // If device interrogation hasn't yet finished we dont allow the user to close the 
                    // window until it is complete.
                    if (!deviceInterrogationCmd.Finished)
                    {
                        e.Cancel = true;
                    }
                    break;

                case ConfigUpgradeState.Download:
                    // A transfer in progress cannot be interrupted by closing the window.
                    e.Cancel = true;
                    break;

                case ConfigUpgradeState.Complete:
                case ConfigUpgradeState.Cancelling:
                case ConfigUpgradeState.Cancelled:
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Clears the controller's open-window flag so that another configuration window can be
        /// recorded as open.
        /// </summary>
        private void ConfigurationUpgradeDialog_FormClosed(object sender, FormClosedEventArgs e)
        {
            // Record the fact that the configuration window has been closed
            DialogController.OpenConfigurationWindow = false;
        }

        /// <summary>
        /// Keeps the single status column 4 pixels narrower than the list, as LayoutForm first set
        /// it.
        /// </summary>
        private void ConfigurationUpgradeDialog_Resize(object sender, EventArgs e)
        {
            // If there is an entry in the list view, resize the column to fit the width of the listview
            if (updateResultsListView.Columns.Count > 0)
            {
                updateResultsListView.Columns[0].Width = updateResultsListView.Width - 4;
            }
        }
        #endregion
    }
}
