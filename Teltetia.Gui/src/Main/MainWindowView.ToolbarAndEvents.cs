/*
 * Wires the main window's toolbar buttons and menu items to shared commands, and keeps the status
 * bar in step with project, network, security and alarm events. Status-bar labels show the network
 * state, connection type, system password state, discovery and duplicate summaries, and alarm
 * notices. Handlers can be raised off the UI thread, so most of them check InvokeRequired and
 * re-post themselves with BeginInvoke before touching controls. When the window is shown, the
 * audio file repository is parsed and then a startup project is chosen and opened. When the window
 * closes, the window layout is saved, the user is asked whether to save a dirty project, and the
 * project is closed.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Config;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Menu;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Gui.Views;
using Teltetia.Network.IP;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Main
{
    public partial class MainWindowView : BaseWindowView
    {
        /// <summary>
        /// Binds each toolbar button and menu item to a command held by CommandCacheService,
        /// through ToolStripService. It then subscribes RefreshToolStrip to four network events so
        /// that the strip repaints when the network goes online or offline or when security is
        /// verified or fails.
        /// </summary>
        private void AttachToolbarCommands()
        {
            ToolStripService.AssignCommand(mCreateProjectToolStripButtonEx, CommandCacheService.ProjectCreate);
            ToolStripService.AssignCommand(mOpenProjectToolStripButtonEx, CommandCacheService.ProjectOpen);
            ToolStripService.AssignCommand(mSaveProjectToolStripButtonEx, CommandCacheService.ProjectSave);
            ToolStripService.AssignCommand(mCutToolStripButtonEx, CommandCacheService.Cut);
            ToolStripService.AssignCommand(mCopyToolStripButtonEx, CommandCacheService.Copy);
            ToolStripService.AssignCommand(mPasteToolStripButtonEx, CommandCacheService.Paste);
            ToolStripService.AssignCommand(btnValidateProject, CommandCacheService.ProjectValidateConfiguration);
            ToolStripService.AssignCommand(btnCompileConfig, CommandCacheService.ProjectCompileConfiguration);
            ToolStripService.AssignCommand(mLogViewerToolStripButtonEx, CommandCacheService.ShowLogViewer);
            ToolStripService.AssignCommand(mNetworkOnlineToolStripButtonEx,
                                           CommandCacheService.NetworkOnline);
            ToolStripService.AssignCommand(mNetworkOfflineToolStripButtonEx,
                                           CommandCacheService.NetworkOffline);
            ToolStripService.AssignCommand(mAcquireConfigurationToolStripButtonEx,
                                           CommandCacheService.AquireConfig);
            ToolStripService.AssignCommand(mUpdateConfigurationToolStripButtonEx,
                                           CommandCacheService.UpdateConfig);
            ToolStripService.AssignCommand(mRediscoverDevicesToolstripButtonEx,
                                           CommandCacheService.RediscoverAllDevices);
            ToolStripService.AssignCommand(mAcknowledgeAlarmsToolStripButtonEx,
                                           CommandCacheService.AcknowledgeAlarms);
            ToolStripService.AssignCommand(mChangeSystemPasswordToolStripMenuItemEx,
                                           CommandCacheService.ChangeSystemPassword);
            ToolStripService.AssignCommand(mForgottenSystemPasswordToolStripMenuItemEx,
                                           CommandCacheService.ResetSystemPassword);
            ToolStripService.AssignCommand(ms1DeviceMaintenanceToolStripMenuItemEx,
                                           CommandCacheService.RunMS1DeviceMaintenanceTool);
            ToolStripService.AssignCommand(mSmokeTest1ToolStripMenuItemEx,
                                           CommandCacheService.SmokeTest1);
            ToolStripService.AssignCommand(mSmokeTest2ToolStripMenuItemEx,
                                           CommandCacheService.SmokeTest2);
            ToolStripService.AssignCommand(mSmokeTest3ToolStripMenuItemEx,
                                           CommandCacheService.SmokeTest5);
            ToolStripService.AssignCommand(mSmokeTest4ToolStripMenuItemEx,
                                           CommandCacheService.SmokeTest6);

            // SetHandlers subscribes other handlers to the same network events, so each change
            // both repaints the strip and updates the status labels.
            NetworkService.NetworkTakenOnline += this.RefreshToolStrip;
            NetworkService.NetworkTakenOffline += this.RefreshToolStrip;
            NetworkService.NetworkSecurityVerificationFailed += this.RefreshToolStrip;
            NetworkService.NetworkSecurityVerified += this.RefreshToolStrip;
        }

        /// <summary>
        /// Has the EventHandler signature so it can be subscribed directly to the network events.
        /// When it is raised on a worker thread, it queues itself on the UI thread and returns at
        /// once. On the UI thread it only repaints mToolStrip.
        /// </summary>
        public void RefreshToolStrip(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
                this.BeginInvoke(new EventHandler(RefreshToolStrip), new object[]{sender, e});
            else
            mToolStrip.Refresh();
    }

        /// <summary>
        /// Walks a menu tree depth first. For each ToolStripMenuItemEx it calls
        /// DropDownOpeningHandler as if that item's drop-down were opening, passing null event
        /// args, so that items filled in on opening get built ahead of time. Any item that is not a
        /// ToolStripMenuItem, such as a separator, ends that branch.
        /// </summary>
        private void BuildDropDowns(ToolStripItem toolStripItem)
        {
            ToolStripMenuItem toolStripMenuItem = toolStripItem as ToolStripMenuItem;
            if (toolStripMenuItem == null)
            {
                return;
            }

            if (toolStripMenuItem is ToolStripMenuItemEx)
            {
                ToolStripMenuItemEx dropDownMenu = toolStripMenuItem as ToolStripMenuItemEx;
                if (dropDownMenu.DropDownOpeningHandler != null)
                    dropDownMenu.DropDownOpeningHandler.OnDropDownOpening(dropDownMenu, null);
            }

            // The loop runs after the parent's handler, so any child items that handler added are
            // visited and built too.
            foreach (ToolStripItem childItems in toolStripMenuItem.DropDownItems)
            {
                //Recursively iterates through all childItems.
                BuildDropDowns(childItems);
            }
        }

        /// <summary>
        /// Sets the status bar to its starting state: network offline with the disconnect icon,
        /// system password restricted with a lock image, and the connection type label hidden. It
        /// creates the discovery and duplicate devices windows used by the Show methods below, so
        /// it must run before either of them is called.
        /// </summary>
        private void CreateStatusbar()
        {
            mNetworkToolStripStatusLabel.Text = Resources.IdNetwork + ":";

            SetNetworkImage(ImageService.GetIcon("disconnect2.ico",
                new Size(24, 24)).ToBitmap());
            SetNetworkText(Resources.IdOffline);
            discoveryWindow = new DiscoveredDevicesWindow();
            discoveryWindow.SummaryStringUpdated += this.OnDiscoveryWindowSummaryStringChanged;
            // Calling the handler directly fills the label now rather than waiting for the first
            // SummaryStringUpdated event; the duplicate label is primed the same way below.
            OnDiscoveryWindowSummaryStringChanged(null, EventArgs.Empty);
            duplicateDevicesWindow = new DuplicateDevicesWindow();
            duplicateDevicesWindow.SummaryStringUpdated += this.OnDuplicateWindowSummaryStringChanged;
            OnDuplicateWindowSummaryStringChanged(null, EventArgs.Empty);
            // Pass in something to force the update.  We don't care, really.
            OnAllAlarmsAcknowledged(null, EventArgs.Empty);
            SetSystemPasswordStatusText(Resources.IdRestricted);
            Bitmap lockImg = ImageService.GetBitmap("NoAction.bmp");
            // Magenta pixels become transparent so the image blends into the status bar; each .bmp
            // loaded in this file is treated the same way.
            lockImg.MakeTransparent(Color.Magenta);
            SetSystemPasswordImage(lockImg);
            SetSystemPasswordTextColor(Control.DefaultForeColor);

            mConnectionTypeToolStripStatusLabel.Image = ImageService.GetBitmap("networkconnection.ico");
            // The label stays hidden until OnRequiredNetworkConnectionTypeChanged reports CobraNet
            // or IP.
            mConnectionTypeToolStripStatusLabel.Visible = false;
            mConnectionTypeToolStripStatusLabel.Text = Resources.IdUnknown;
            mConnectionTypeToolStripStatusLabel.ForeColor = Color.Black;
        }

        /// <summary>
        /// Shows the single duplicate devices window created in CreateStatusbar as a modal dialog
        /// owned by this form. It does so only when a project is loaded; otherwise the call does
        /// nothing.
        /// </summary>
        public void ShowDuplicateDevicesWindow()
        {
            if (Project.Universe != null)
            {
                duplicateDevicesWindow.ShowDialog(this);
            }
        }

        /// <summary>
        /// Reuses the one discovery window instance created in CreateStatusbar, so its contents
        /// carry over between showings.
        /// </summary>
        public void ShowDiscoveredDevicesWindow()
        {
            // Don't show if there isn't a project open.
            if (Project.Universe != null)
            {
                discoveryWindow.ShowDialog(this);
            }
        }

        /// <summary>
        /// Subscribes the status-bar handlers to project, connection type, network, mismatch and
        /// alarm events. Any of these may be raised on another thread, and every handler that
        /// touches controls itself marshals to the UI thread.
        /// </summary>
        private void SetHandlers()
        {
            Project.ProjectOpened += this.OnProjectOpened;
            Project.ProjectClosed += this.OnProjectClosed;
            Project.ProjectDirtyStatusChanged += OnProjectDirtyStatusChanged;
            SystemNetworkConnectionTypeService.RequiredConnectionTypeChanged += this.OnRequiredNetworkConnectionTypeChanged;
            NetworkService.NetworkTakenOffline += this.OnNetworkServiceTakenOffline;
            NetworkService.NetworkTakenOnline += this.OnNetworkServiceTakenOnline;
            NetworkService.NetworkRestricted += this.OnNetworkRestricted;
            NetworkService.NetworkSecurityVerified += this.OnNetworkSecurityVerified;
            NetworkService.NetworkSecurityVerificationFailed += this.OnNetworkSecurityVerificationFailed;
            // Interworld and message server mismatches share one handler because both events carry
            // IPAddressDeviceMismatchEventArgs.
            InterworldService.InterworldConnectionMismatch += this.OnIPAddressDeviceMismatch;
            MessageServerService.MS1DiscoveryMismatch += this.OnIPAddressDeviceMismatch;
            AlarmService.AlarmsAcknowledgementIsRequired += OnAlarmAcknowledgementIsRequired;
            AlarmService.AllAlarmsAcknowledged += OnAllAlarmsAcknowledged;
        }

        /// <summary>
        /// Scans the owned forms in order and returns the results tree of the first validation or
        /// upgrade dialog it finds. If neither kind of dialog is open it returns null, so callers
        /// must handle null.
        /// </summary>
        public ValidationResultsTreeView GetValidationTreeView()
        {
            ValidationResultsTreeView tv = null;
            foreach (Form f in this.OwnedForms)
            {
                if (f is ConfigurationValidationDialog)
                {
                    tv = ((ConfigurationValidationDialog) f).TreeView;
                    break;
                }
                else if (f is ConfigurationUpgradeDialog)
                {
                    tv = ((ConfigurationUpgradeDialog)f).ValidationResultsTreeView;
                    break;
                }
            }
            return tv;
        }

        /// <summary>
        /// Chooses the startup project in this order: the project file given on the command line,
        /// then the most recent project, then none. For example, with no command-line file,
        /// OpenLastProject set and three recent entries, RecentProjects[0] is opened. If
        /// OpenLastProject is false or the list is empty, the project is closed instead.
        /// </summary>
        private static void InitialiseProject()
        {
            // Returns early when the static MainWindow reference has not been set.
            if (MainWindow == null)
                return;

            // Open the project file given on the command line, if any.
            if (!String.IsNullOrEmpty(Program.CommandLineArguments.ProjectFile))
            {

                OpenProjectCommand projectCommand = new OpenProjectCommand();
                projectCommand.Execute(Program.CommandLineArguments.ProjectFile);
            }
            // Otherwise, use the most recent file if that's what we are to do:
            else if (SettingsService.ApplicationSettings.Environment.OpenLastProject &&
                     SettingsService.ApplicationSettings.Environment.RecentProjects.Count > 0)
            {
                new ProjectOpenRecentProjectCommand(SettingsService.ApplicationSettings.Environment.RecentProjects[0]).Execute();
            }
            else
            {

                // With nothing to open, the application is left with no project loaded.
                Project.CloseProject();
            }
        }


        /// <summary>
        /// Returns false only for ConfidenceTone, NotShown and ProductVariant. Every other
        /// DeviceType value falls through to true and is shown.
        /// </summary>
        public static bool IsDeviceTypeShownInMainWindowTree(DeviceTypeId device)
        {
            switch (device.DeviceType)
            {
                case DeviceType.ConfidenceTone:
                case DeviceType.NotShown:
                case DeviceType.ProductVariant:
                    return false;
            }
            return true;
        }

        /// <summary>
        /// Runs the application expiration check each time this handler is raised.
        /// </summary>
        private void OnApplicationIdle(object sender, EventArgs e)
        {
            TimeBombService.CheckForAppExpiration();
        }

        /// <summary>
        /// The audio repository parse command is executed before InitialiseProject chooses and
        /// opens the startup project.
        /// </summary>
        private void OnMainWindowShown(object sender, EventArgs e)
        {
            new ParseAudioFileRepositoryCommand().Execute();
            InitialiseProject();
        }

        /// <summary>
        /// Opens Windows Explorer on the folder that holds the current project file. It does
        /// nothing unless a project is loaded and that folder exists. If starting the process
        /// throws one of the caught exception types, the error is shown as an information message
        /// instead of propagating.
        /// </summary>
        private void OnStatusBarProjectDoubleClick(object sender, EventArgs e)
        {
            if (Project.Universe != null)
            {
                // GetDirectoryName returns null for a null file name or a root path, and
                // Directory.Exists(null) returns false, so in those cases nothing is opened.
                String folder = Path.GetDirectoryName(Project.CurrentFileName);
                if (Directory.Exists(folder))
                {

                    try
                    {
                        ProcessStartInfo startInfo = new ProcessStartInfo("explorer", folder);
                        // The runas shell verb asks for elevation, and a declined prompt makes
                        // Process.Start throw a Win32Exception, which the last catch handles.
                        startInfo.Verb = "runas";
                        Process.Start(startInfo);
                    }
                    catch (ObjectDisposedException ex)
                    {
                        // Each catch builds the same message: the resource text, the folder, and
                        // then the full exception text from its ToString.
                        MessageService.ShowInformation(String.Format("{0} {1}. {2}",
                            Resources.IdFailedToOpenWindowsExplorer, folder, ex));
                    }
                    catch (InvalidOperationException ex)
                    {
                        MessageService.ShowInformation(String.Format("{0} {1}. {2}",
                            Resources.IdFailedToOpenWindowsExplorer, folder, ex));
                    }
                    catch (ArgumentException ex)
                    {
                        MessageService.ShowInformation(String.Format("{0} {1}. {2}",
                            Resources.IdFailedToOpenWindowsExplorer, folder, ex));
                    }
                    catch (System.IO.FileNotFoundException ex)
                    {
                        MessageService.ShowInformation(String.Format("{0} {1}. {2}",
                            Resources.IdFailedToOpenWindowsExplorer, folder, ex));
                    }
                    catch (Win32Exception ex)
                    {
                        MessageService.ShowInformation(String.Format("{0} {1}. {2}",
                            Resources.IdFailedToOpenWindowsExplorer, folder, ex));
                    }
                }
            }

        }


        /// <summary>
        /// Maps the required connection type to the connection type label: CobraNet shows the label
        /// in blue, IP shows it in black, and Unknown hides it with Unknown text. Any other enum
        /// value leaves the label as it was.
        /// </summary>
        private void OnRequiredNetworkConnectionTypeChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnRequiredNetworkConnectionTypeChanged), new object[] { sender, e });
            }
            else
            {
                switch (SystemNetworkConnectionTypeService.RequiredConnectionType)
                {
                    case NetworkConnectionTypes.CobraNet:
                        mConnectionTypeToolStripStatusLabel.Visible = true;
                        mConnectionTypeToolStripStatusLabel.Text = Resources.IdCobranet;
                        mConnectionTypeToolStripStatusLabel.ForeColor = Color.Blue;
                        break;
                    case NetworkConnectionTypes.IP:
                        mConnectionTypeToolStripStatusLabel.Visible = true;
                        mConnectionTypeToolStripStatusLabel.Text = Resources.IdIP;
                        mConnectionTypeToolStripStatusLabel.ForeColor = Color.Black;
                        break;

                    case NetworkConnectionTypes.Unknown:
                        mConnectionTypeToolStripStatusLabel.Visible = false;
                        mConnectionTypeToolStripStatusLabel.Text = Resources.IdUnknown;
                        mConnectionTypeToolStripStatusLabel.ForeColor = Color.Black;
                        break;
                }
            }
        }

        /// <summary>
        /// Clears the password held by the reused password dialog, so the next prompt starts empty.
        /// It then resets the status to restricted with the lock image and updates the project
        /// information on the status bar for the no-project case. It does not marshal itself, but
        /// the Set helpers it calls do. The password text colour is left as it was last set.
        /// </summary>
        private void OnProjectClosed(object sender, EventArgs e)
        {
            systemPasswordDialog.SystemPassword = String.Empty;
            SetSystemPasswordStatusText(Resources.IdRestricted);
            Bitmap lockImage = ImageService.GetBitmap("NoAction.bmp");
            lockImage.MakeTransparent(Color.Magenta);
            SetSystemPasswordImage(lockImage);
            UpdateProjectStatusBarInfo(false);
        }

        /// <summary>
        /// Repaints the whole form on the UI thread, so anything drawn from the project's dirty
        /// flag is redrawn.
        /// </summary>
        private void OnProjectDirtyStatusChanged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnProjectDirtyStatusChanged), new object[] { sender, e });
            }
            else
            {
                this.Refresh();
            }
        }

        /// <summary>
        /// Copies the discovery window's current summary into the status label on the UI thread.
        /// </summary>
        private void OnDiscoveryWindowSummaryStringChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnDiscoveryWindowSummaryStringChanged), new object[] { sender, e });
            }
            else
            {
                mDiscoveryStatusLabel.Text = discoveryWindow.SummaryString;
            }
        }

        /// <summary>
        /// Copies the duplicate window's summary into its label. The background stays the normal
        /// control colour only when the summary equals IdNoDuplicateDevices exactly; any other text
        /// turns it to AlarmSummaryBadColor.
        /// </summary>
        private void OnDuplicateWindowSummaryStringChanged(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnDuplicateWindowSummaryStringChanged), new object[] { sender, e });
            }
            else
            {
                mDuplicateDeviceToolStripStatusLabel.Text = duplicateDevicesWindow.SummaryString;
                mDuplicateDeviceToolStripStatusLabel.BackColor = (duplicateDevicesWindow.SummaryString.Equals(Resources.IdNoDuplicateDevices)) ? SystemColors.Control : DefaultTreeColor.AlarmSummaryBadColor;
            }
        }

        /// <summary>
        /// Opens the window by executing a command object rather than calling
        /// ShowDiscoveredDevicesWindow directly.
        /// </summary>
        private void OnDiscoveryStatusClicked(object sender, EventArgs e)
        {
            new ShowDiscoveredDevicesWindowCommand().Execute();
        }


        /// <summary>
        /// Opens the window by executing a command object rather than calling
        /// ShowDuplicateDevicesWindow directly.
        /// </summary>
        private void OnDuplicateDeviceToolStripStatusLabelClicked(object sender, EventArgs e)
        {
            new ShowDuplicateDevicesWindowCommand().Execute();
        }


        /// <summary>
        /// Refreshes the title bar and project status, stops the discovery label from flashing, and
        /// resets the alarm indicator to its no-new-alarms state for the newly opened project.
        /// </summary>
        private void OnProjectOpened(object sender, EventArgs e)
        {
            CreateTitlebarText();
            UpdateProjectStatusBarInfo(true);
            mDiscoveryStatusLabel.StopFlashing();
            OnAllAlarmsAcknowledged(null, EventArgs.Empty);
        }

        /// <summary>
        /// Runs only when closing has not already been cancelled. Window layout is saved and the
        /// dirty project prompt is shown only when the save command can execute and the close is
        /// not from Task Manager. In every other case the project is closed without a prompt. The
        /// prompt offers three answers: Cancel keeps the form and project open, Yes saves first,
        /// and No closes without saving.
        /// </summary>
        protected override void OnFormClosing(FormClosingEventArgs e)
        {
            if (!e.Cancel)
            {
                if (!e.CloseReason.Equals(CloseReason.TaskManagerClosing))
                {
                    // Check if the project is dirty, and ask the user if they wish to save it.
                    DialogResult result = DialogResult.No;

                    if (CommandCacheService.ProjectSave.CanExecute)
                    {
                        // Save MainWindow settings
                        Project.MainWindowSettings.Height = this.Height;
                        Project.MainWindowSettings.Width = this.Width;
                        Project.MainWindowSettings.LocationX = Location.X;
                        Project.MainWindowSettings.LocationY = Location.Y;
                        // The FormWindowState value is stored as an int: Normal is 0, Minimized is
                        // 1 and Maximized is 2.
                        Project.MainWindowSettings.WindowState = (int) this.WindowState;
                        // Screen.FromControl picks the screen that holds the largest part of the
                        // form, and its DeviceName records which monitor that was.
                        Project.MainWindowSettings.DisplayName = Screen.FromControl(this).DeviceName;
                        Project.SaveMainWindowSettings();

                        if (Project.Universe != null && Project.IsDirty)
                        {
                            result =
                                MessageService.AskQuestionWithCancel(
                                    String.Format(Resources.IdSaveProjectChanges, Path.GetFileName(Project.CurrentFileName)), Resources.IdSaveProject);


                            if (result == DialogResult.Cancel)
                            {
                                // Returning here skips both CloseProject and base.OnFormClosing,
                                // so the form and project stay open.
                                e.Cancel = true;
                                return;
                            }
                        }

                        // result stays No when the question was not asked, so in that case no save
                        // happens.
                        if (result == DialogResult.Yes)
                        {
                            // The save is issued before the project is closed below.
                            CommandCacheService.ProjectSave.ExecuteForeground();

                        }
                    }
                }
                // This close also runs for a Task Manager close, without saving the layout or
                // asking about changes.
                if (Project.Universe != null)
                {
                    Project.CloseProject();
                }
            }

            // base.OnFormClosing raises the FormClosing event, so subscribers are not notified of
            // a close that was cancelled.
            if (!e.Cancel)
            {
                base.OnFormClosing(e);
            }
        }

        /// <summary>
        /// Shows the network as online, then sets the password label to checking security until a
        /// verified or failed handler replaces it.
        /// </summary>
        private void OnNetworkServiceTakenOnline(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkServiceTakenOnline), new object[] { sender, e });
            }
            else
            {
                SetNetworkText(Resources.IdOnline);
                SetNetworkImage(ImageService.GetIcon("internetconnection.ico",
                    new Size(24, 24)).ToBitmap());
                SetSystemPasswordStatusCheckingSecurity();
            }
        }

        /// <summary>
        /// Shows the network as offline through the static MainWindow reference. It also stops
        /// alarm flashing and resets the alarm label and button colour, because alarm notices are
        /// not kept while offline.
        /// </summary>
        private void OnNetworkServiceTakenOffline(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkServiceTakenOffline), new object[] { sender, e });
            }
            else
            {
                MainWindow.SetNetworkText(Resources.IdOffline);
                MainWindow.SetNetworkImage(ImageService.GetIcon("disconnect2.ico",
                    new Size(24, 24)).ToBitmap());

                // Stop any alarm notifications.
                StopAlarmTimer();
                mAlarmsRequireAcknowledgmentToolStripStatusLabel.Text = Resources.IdNoNewAlarmsDetected;
                this.SetAlarmButtonColor();
            }
        }

        /// <summary>
        /// Only turns the flash timer on; the alarm label text is set by the callers.
        /// </summary>
        private void StartAlarmTimer()
        {
            alarmFlashTimer.Enabled = true;
        }

        /// <summary>
        /// Only turns the flash timer off; callers reset the label text and colour themselves with
        /// SetAlarmButtonColor.
        /// </summary>
        private void StopAlarmTimer()
        {
            alarmFlashTimer.Enabled = false;
        }

        /// <summary>
        /// Also called directly with a null sender from CreateStatusbar and OnProjectOpened to put
        /// the alarm indicator into its no-new-alarms state.
        /// </summary>
        private void OnAllAlarmsAcknowledged(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnAllAlarmsAcknowledged), new object[] { sender, e });
            }
            else
            {
                StopAlarmTimer();
                this.SetAlarmButtonColor();
                mAlarmsRequireAcknowledgmentToolStripStatusLabel.Text = Resources.IdNoNewAlarmsDetected;
            }
        }

        /// <summary>
        /// The timer starts and the label text changes only when security has been verified;
        /// otherwise the event is ignored here. OnNetworkSecurityVerified later starts the timer if
        /// alarms are still pending, but that path does not change the label text.
        /// </summary>
        private void OnAlarmAcknowledgementIsRequired(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnAlarmAcknowledgementIsRequired), new object[] { sender, e });
            }
            else
            {
                if (NetworkService.IsSecurityVerified)
                {
                    StartAlarmTimer();
                    mAlarmsRequireAcknowledgmentToolStripStatusLabel.Text = Resources.IdNewAlarmsDetected;
                }
            }
        }

        /// <summary>
        /// Uses the custom delegate type for BeginInvoke because the handler's arguments are not
        /// EventArgs. It looks up the world by id and then both devices within it. The dialog
        /// appears only when the specified device is found; the actual device may be null and is
        /// passed on as found, together with the actual DeviceTypeId.
        /// </summary>
        private void OnIPAddressDeviceMismatch(object src, IPAddressDeviceMismatchEventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new IPAddressDeviceMismatchHandler(this.OnIPAddressDeviceMismatch), new object[] { src, e });
            }
            else
            {
                World w = Project.Universe.GetWorldById(e.World);
                if (w != null)
                {
                    HardwareDevice specifiedDevice = w.FindHardwareDeviceFromDeviceTypeId(e.SpecifiedDevice);
                    HardwareDevice actualDevice = w.FindHardwareDeviceFromDeviceTypeId(e.ActualDevice);
                    if (specifiedDevice != null)
                    {
                        DialogController.ShowIPAddressMismatchDialogFor(specifiedDevice, actualDevice, e.IPAddress, e.ActualDevice);
                    }
                }
            }
        }

        /// <summary>
        /// Puts the password label back into the same restricted state that CreateStatusbar sets at
        /// startup.
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
            }
            else
            {
                SetSystemPasswordStatusText(Resources.IdRestricted);
                Bitmap lockImg = ImageService.GetBitmap("NoAction.bmp");
                lockImg.MakeTransparent(Color.Magenta);
                SetSystemPasswordImage(lockImg);
                SetSystemPasswordTextColor(Control.DefaultForeColor);
            }
        }

        /// <summary>
        /// Shows Unsecured with a warning icon when the system has no security, and Verified
        /// otherwise. If the network service reports that the unlock key is in use, the change
        /// password command runs next. The final check starts flashing for alarms that arrived
        /// before verification, which OnAlarmAcknowledgementIsRequired ignored.
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkSecurityVerified), new object[] { sender, e });
            }
            else
            {
                if (!NetworkSecurityService.SystemIsSecured)
                {
                    SetSystemPasswordStatusText(Resources.IdUnsecured);
                    SetSystemPasswordImage(ImageService.GetIcon("warning.ico").ToBitmap());
                    SetSystemPasswordTextColor(Control.DefaultForeColor);
                }
                else
                {
                    SetSystemPasswordStatusText(Resources.IdVerified);
                    SetSystemPasswordImage(ImageService.GetIcon("security.ico").ToBitmap());
                    SetSystemPasswordTextColor(Control.DefaultForeColor);
                }


                if (NetworkSecurityService.BackdoorUnlockKeyInUse)
                {
                    CommandCacheService.ChangeSystemPassword.Execute();
                }

                // If we have any alarms now, notify it.

                if (AlarmService.AlarmRequiresNotification)
                {
                    StartAlarmTimer();
                }
            }
        }

        /// <summary>
        /// Marks the status red with an error image and prompts for the password again. Each failed
        /// attempt returns here, so the prompt repeats until the user cancels or verification
        /// succeeds.
        /// </summary>
        private void OnNetworkSecurityVerificationFailed(object sender, EventArgs e)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new EventHandler(OnNetworkSecurityVerificationFailed), new object[] { sender, e });
            }
            else
            {
                SetSystemPasswordStatusText(Resources.IdRestrictedVerificationFailed);
                Bitmap systemErrorImage = ImageService.GetBitmap("error.bmp");
                systemErrorImage.MakeTransparent(Color.Magenta);
                SetSystemPasswordImage(systemErrorImage);
                SetSystemPasswordTextColor(Color.Red);
                ShowSpecifySystemPasswordDialog();
            }
        }

        private void OnSystemPasswordToolStripStatusClicked(object sender, EventArgs e)
        {
            ShowSpecifySystemPasswordDialog();
        }

        /// <summary>
        /// Shows the prompt only when a project is loaded, security is not yet verified, the dialog
        /// is not already visible, and no reset password or upgrade dialog is owned by this form.
        /// If the user presses OK, the password is handed to NetworkService and the status shows
        /// checking until a security handler replaces it.
        /// </summary>
        private void ShowSpecifySystemPasswordDialog()
        {
            if (Project.Universe != null && !NetworkService.IsSecurityVerified && !systemPasswordDialog.Visible)
            {
                // Only allow one system password dialog.
                foreach (Form f in OwnedForms)
                {
                    if (f is ResetSystemPasswordDialog || f is ConfigurationUpgradeDialog)
                    {
                        return;
                    }
                }
                // ShowDialog blocks until the dialog closes. The same dialog instance is reused,
                // so its SystemPassword stays set until OnProjectClosed clears it.
                if (systemPasswordDialog.ShowDialog(this) == DialogResult.OK)
                {
                    NetworkService.SpecifySystemPassword(systemPasswordDialog.SystemPassword);
                    this.SetSystemPasswordStatusCheckingSecurity();
                }
            }
        }


        /// <summary>
        /// Toggles the network from the status label: when online it tries the offline command, and
        /// when offline it tries the online command. A click does nothing when the chosen command
        /// cannot execute or is disabled.
        /// </summary>
        private void OnNetworkStatusLabelClicked(object sender, EventArgs e)
        {
            if (NetworkService.Online)
            {
                if (CommandCacheService.NetworkOffline.CanExecute && CommandCacheService.NetworkOffline.Enabled)
                {
                    // Go Offline.
                    CommandCacheService.NetworkOffline.Execute();
                }
            }
            else
            {
                if (CommandCacheService.NetworkOnline.CanExecute && CommandCacheService.NetworkOnline.Enabled)
                {
                    // Attempt going Online.
                    CommandCacheService.NetworkOnline.Execute();
                }
            }
        }

        #region Thread-safe GUI Setting Methods

        /// <summary>
        /// Each helper in this region posts itself with BeginInvoke when called off the UI thread,
        /// so it can be called from any thread. The update happens asynchronously, so right after
        /// such a call the label may still show the old value.
        /// </summary>
        private void SetNetworkImage(Image networkImage)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Image>(SetNetworkImage), new object[] { networkImage });
            }
            else
            {
                mNetworkStatusLabel.Image = networkImage;
            }
        }

        private void SetNetworkText(String networkText)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<string>(SetNetworkText), new object[] { networkText });
            }
            else
            {
                mNetworkStatusLabel.Text = networkText;
            }
        }

        /// <summary>
        /// Sets the network label's background, marshalled the same way as the other helpers.
        /// </summary>
        private void SetNetworkBackColor(Color backColour)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Color>(SetNetworkBackColor), new object[] { backColour });
            }
            else
            {
                mNetworkStatusLabel.BackColor = backColour;
            }
        }

        /// <summary>
        /// Does not marshal itself, because both helpers it calls do. The text colour is left as it
        /// was last set.
        /// </summary>
        private void SetSystemPasswordStatusCheckingSecurity()
        {
            SetSystemPasswordStatusText(Resources.IdCheckingSystemSecurity);
            Bitmap systemPasswordImage = ImageService.GetBitmap("key.bmp");
            systemPasswordImage.MakeTransparent(Color.Magenta);
            SetSystemPasswordImage(systemPasswordImage);
        }

        private void SetSystemPasswordImage(Image systemPasswordImage)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Image>(SetSystemPasswordImage), new object[] { systemPasswordImage });
            }
            else
            {
                mSystemPasswordToolStripStatusLabel.Image = systemPasswordImage;
            }
        }

        private void SetSystemPasswordStatusText(String text)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<String>(SetSystemPasswordStatusText), new object[] { text });
            }
            else
            {
                mSystemPasswordToolStripStatusLabel.Text = text;
            }
        }

        private void SetSystemPasswordTextColor(Color color)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new Action<Color>(SetSystemPasswordTextColor), new object[] { color });
            }
            else
            {
                mSystemPasswordToolStripStatusLabel.ForeColor = color;
            }
        }

        #endregion
    }
}
