/*
 * Runs a Windows Forms window that lists the MS1 devices found on the chosen network interface and
 * lets the user change or reset their IP settings. The network and discovery services raise static
 * events, which can arrive off the UI thread. Each handler re-posts itself with BeginInvoke, then
 * edits the shared BindingList under discoveredMS1sLock, and the grid shows that list through data
 * binding. On load the window localises and binds its controls, subscribes its handlers and starts
 * the network stack, and it can go online with a card and password given on the command line.
 * Going online leads to a security check whose outcome enables or disables rediscovery and starts
 * a discovery pass, and a 10-second timer repeats discovery while security is verified.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;

namespace Teltetia.MS1.DeviceMaintenance
{
    using Devices;
    using Network;
    using Network.Firmware;
    using Network.NetworkActions;
    using Network.NetworkInterface;
    using Network.Security;
    using Network.Services;
    using Network.Threading;
    using Resource;

    /// <summary>
    /// Main window that owns the discovered-device list and the controls that act on it. Every
    /// event subscribed in RegisterNetworkEventHandlers has a matching removal in
    /// RemoveNetworkEventHandlers, which runs when the form closes.
    /// </summary>
    public class MainWindow : Form
    {
        /// <summary>
        /// Guards each add, remove and clear on the discovered list, because discovery events and
        /// action callbacks reach the list through several handlers.
        /// FindDiscoverdMS1InListOrCreateIfNecessary is called only while this lock is held.
        /// </summary>
        private object       discoveredMS1sLock = new object();
        /// <summary>
        /// Taken with TryEnter in OnTimerTicked, so a tick that finds it held skips discovery
        /// instead of waiting.
        /// </summary>
        private object       timerLock          = new object();
        private       IContainer         components;

        private BlockingProgressDialog blockingDialog;
        private Label discoveredMS1sLabel;
        private DataGridView dataGridView;
        /// <summary>
        /// Backing store for DiscoveredMS1s. The grid is bound to this list, so every change to it
        /// shows in the rows.
        /// </summary>
        private BindingList<DiscoveredMS1> discoveredMS1s;
        private Button ipConfigurationButton;
        private Button resetToFactoryIPSettingsButton;
        private Button clearListButton;
        private Button closeButton;
        private Button rediscoverMS1sButton;
        private Button specifyNetworkCardButton;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel networkToolStripStatusLabel;
        private ToolStripStatusLabel networkStatusLabel;
        private ToolStripStatusLabel connectionTypeToolStripStatusLabel;
        private System.Windows.Forms.Timer timer;
        private ToolStripStatusLabel systemPasswordToolStripStatusLabel;
        private ToolStripStatusLabel resetSystemPasswordToolStripStatusLabel;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private DataGridViewTextBoxColumn deviceColumn;
        private DataGridViewTextBoxColumn macAddressColumn;
        private DataGridViewTextBoxColumn controlIPColumn;
        private DataGridViewTextBoxColumn subnetColumn;
        private DataGridViewTextBoxColumn gatewayColumn;
        private DataGridViewTextBoxColumn dns1Column;
        private DataGridViewTextBoxColumn dns2Column;
        private DataGridViewTextBoxColumn firmwareVersionColumn;

        public MainWindow()
        {
            InitializeComponent();
        }

        
        public BindingList<DiscoveredMS1> DiscoveredMS1s
        {
            // Created on first read, so ConfigureControls and the handlers always get a list and
            // never null.
            get { return discoveredMS1s ?? (discoveredMS1s = new BindingList<DiscoveredMS1>()); }
            private set
            {
                discoveredMS1s = value;
            }
        }

        /// <summary>
        /// Holds the progress dialog now shown, so the progress handler of the running action can
        /// close it. Each new dialog replaces the previous one here.
        /// </summary>
        public BlockingProgressDialog BlockingDialog
        {
            get { return blockingDialog; }
            private set { blockingDialog = value; }
        }

        #region Private Methods

        /// <summary>
        /// Only MS1 devices are handled, and other types are dropped before any thread switch. The
        /// event can arrive on a worker thread, so the handler re-posts itself to the UI thread
        /// with BeginInvoke and returns.
        /// </summary>
        private void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
        {
            if (e.Device.DeviceType == DeviceType.MS1)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DeviceDiscoveredHandler(OnDeviceDiscovered), new object[] { e });
                    return;
                }

                lock( discoveredMS1sLock )
                {
                    // Looks the entry up by MAC address or adds a new row, so a device that is
                    // announced again keeps its single row.
                    DiscoveredMS1 discoveredMS1 = FindDiscoverdMS1InListOrCreateIfNecessary(e.Device, e.MACAddress, e.FirmwareVersion);
                
                    // Request that the MS1 automatically allocate IP if it is showing
                    // and invalid IP.
                    if (discoveredMS1.ControlIP == null)
                    {
                        MS1RequestIPUsingCobraNetAction action = new MS1RequestIPUsingCobraNetAction(NetworkService.LocalWorldID, e.Device);
                        // Completion is handled in OnRequestMS1IPActionProgressChanged, which
                        // writes the resulting addresses back into this entry.
                        action.ProgressChanged += OnRequestMS1IPActionProgressChanged;
                        action.ExecuteAsync();
                    }
                }
            }
        }

        /// <summary>
        /// Acts only once the action has finished, whether it succeeded or failed. The entry is
        /// found again through the MAC address the discovery service holds for the device. If that
        /// lookup gives null, the result is dropped and the row stays as it was.
        /// </summary>
        private void OnRequestMS1IPActionProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                MS1RequestIPUsingCobraNetAction action = sender as MS1RequestIPUsingCobraNetAction;
                
                lock( discoveredMS1sLock )
                {
                    byte[] macAddress = DiscoveryService.GetDevicesMACAddress(NetworkService.LocalWorldID, action.MS1);
                    
                    if( macAddress != null )
                    {
                        DiscoveredMS1 discoveredMS1 = FindDiscoverdMS1InListOrCreateIfNecessary(action.MS1, macAddress, null);
                        
                        if( NetworkAction.WasActionSuccessful(status) )
                        {
                            // On success, each byte array reported by the action is wrapped in an
                            // IPAddress, one for each grid column.
                            discoveredMS1.UpdateIPConfiguration(
                                new IPAddress(action.ControlIPAddress),
                                new IPAddress(action.ControlSubnetMask),
                                new IPAddress(action.Gateway),
                                new IPAddress(action.DNS1),
                                new IPAddress(action.DNS2)
                                );
                        }
                        else
                        {
                            // Reset the control IP
                            discoveredMS1.UpdateIPConfiguration(null, null, null, null, null);
                        }
                        
                        // ResetItem raises a ListChanged event for that index, so the bound grid
                        // row redraws with the new values.
                        DiscoveredMS1s.ResetItem(DiscoveredMS1s.IndexOf(discoveredMS1));
                    }
                }
            }
        }

        /// <summary>
        /// Re-posts itself to the UI thread first. It does not clear the device list, so rows found
        /// before the network went offline stay visible until the list is cleared or rediscovered.
        /// </summary>
        private void OnNetworkServiceTakenOffline(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkServiceTakenOffline), new object[] { sender, e });
                return;
            }

            resetSystemPasswordToolStripStatusLabel.Visible = false;
            
            UpdateNetworkStatusIndicator(false);
            SetStateOfNetworkButtons(false);
        }

        /// <summary>
        /// Going online only updates the indicators. Discovery waits for NetworkSecurityVerified,
        /// whose handler calls DiscoverAllMS1s.
        /// </summary>
        private void OnNetworkServiceTakenOnline(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkServiceTakenOnline), new object[] { sender, e });
                return;
            }

            UpdateNetworkStatusIndicator(true);
            SetSystemPasswordStatusAsBeingChecked();
        }

        /// <summary>
        /// Handles a report that a device ID now belongs to different hardware. Example: rows {ID
        /// 5, MAC A} and {ID 5, MAC B} exist, and the service now gives MAC B for ID 5. Row B gets
        /// its background reset to the grid default, and row A is removed.
        /// </summary>
        private void OnDeviceReplacementDetected(byte world, DeviceTypeId device)
        {
            if (device.DeviceType == DeviceType.MS1)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DeviceEventHandler(OnDeviceReplacementDetected), new object[] { world, device });
                    return;
                }

                lock( discoveredMS1sLock )
                {
                    List<DiscoveredMS1> discoveredMS1sToRemove = new List<DiscoveredMS1>();

                    // The MAC the service now holds for this device decides which row is kept.
                    byte[] macAddress = DiscoveryService.GetDevicesMACAddress(world, device);
                    
                    foreach (DataGridViewRow row in dataGridView.Rows)
                    {
                        DiscoveredMS1 discoveredDevice = row.DataBoundItem as DiscoveredMS1;
                        
                        if (discoveredDevice != null)
                        {
                            // We allow duplicate MACAddress ids to remain reported (i.e red) as this is how we flag the problem to the user.
                            // New one will show up as duplicates based on Device ID anyway.
                            if( MACAddress.IsTheSameMACAddress(discoveredDevice.MACAddress, macAddress))
                            {
                                row.DefaultCellStyle.BackColor = dataGridView.DefaultCellStyle.BackColor;
                            }
                            else if (discoveredDevice.Device == device)
                            {
                                // Different devices that have the same Device Id, must be replaced.
                                discoveredMS1sToRemove.Add(discoveredDevice);
                            }
                        }
                    }

                    // Removal waits for this second loop because removing from the bound list
                    // changes dataGridView.Rows while the first loop is still enumerating it.
                    foreach (DiscoveredMS1 discoveredMS1ToRemove in discoveredMS1sToRemove)
                    {
                        DiscoveredMS1s.Remove(discoveredMS1ToRemove);
                    }
                }
            }
            
        }

        /// <summary>
        /// Looks up both the original and the duplicate MAC, adding whichever is missing, so two
        /// devices that share one device ID show as two rows. Both rows are then coloured red.
        /// </summary>
        private void OnDuplicateDeviceDetected(DuplicateDeviceEventArgs e)
        {
            if (e.Device.DeviceType == DeviceType.MS1)
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new DuplicateDeviceDetectedHandler(OnDuplicateDeviceDetected), new object[] { e });
                    return;
                }
                
                lock( discoveredMS1sLock )
                {
                    DiscoveredMS1 discoveredMS1 = FindDiscoverdMS1InListOrCreateIfNecessary(e.Device, e.OriginalMACAddress, null);
                    DiscoveredMS1 duplicateDiscoveredMS1 = FindDiscoverdMS1InListOrCreateIfNecessary(e.Device, e.DuplicateMACAddress, e.DuplicateFirmwareVersion);
                    
                    // Find the duplicate device specified in the replacement event
                    if (discoveredMS1 != null || duplicateDiscoveredMS1 != null)
                    {
                        foreach (DataGridViewRow row in dataGridView.Rows)
                        {
                            DiscoveredMS1 discoveredDevice = row.DataBoundItem as DiscoveredMS1;
                            
                            if( (discoveredMS1 != null) && (discoveredDevice == discoveredMS1)
                                ||
                                (duplicateDiscoveredMS1 != null) && (discoveredDevice == duplicateDiscoveredMS1)
                                )
                            {
                                // The colour is set on the grid row, not on the list item. Only
                                // the replacement handler sets it back to the default, and only
                                // for the row whose MAC matches.
                                row.DefaultCellStyle.BackColor = Color.Red;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the error state and the lost-password link, then opens the password dialog so the
        /// user can enter another password.
        /// </summary>
        private void OnNetworkSecurityVerificationFailed(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerificationFailed), new object[] { sender, e });
                return;
            }

            systemPasswordToolStripStatusLabel.Text = Resources.IdRestrictedVerificationFailed;
            Bitmap image = Properties.Resources.Error;
            image.MakeTransparent(Color.Magenta);
            systemPasswordToolStripStatusLabel.Image = image;
            systemPasswordToolStripStatusLabel.ForeColor = Color.Red;
            
            resetSystemPasswordToolStripStatusLabel.Visible = true;
            
            // The password is almost certainly wrong, prompt the user to try again.
            ShowSpecifySystemPasswordDialog();
        }

        /// <summary>
        /// Restricted access keeps rediscovery disabled and hides the lost-password link. The
        /// status icon has its magenta pixels made transparent before it is shown.
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
                return;
            }
            
            resetSystemPasswordToolStripStatusLabel.Visible = false;
            
            SetStateOfNetworkButtons(false);

            systemPasswordToolStripStatusLabel.Text = Resources.IdRestricted;
                        
            Bitmap image = Properties.Resources.Restricted;
            image.MakeTransparent(Color.Magenta);
            systemPasswordToolStripStatusLabel.Image = image;
            systemPasswordToolStripStatusLabel.ForeColor = Control.DefaultForeColor;
        }

        /// <summary>
        /// Verified access enables rediscovery and shows whether the system has a password set. It
        /// then starts a discovery pass at once instead of waiting for the next timer tick.
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerified), new object[] { sender, e });
                return;
            }
            
            resetSystemPasswordToolStripStatusLabel.Visible = false;
            
            SetStateOfNetworkButtons(true);
            
            if (!NetworkSecurityService.SystemIsSecured)
            {
                systemPasswordToolStripStatusLabel.Text = Resources.IdUnsecured;
            
                systemPasswordToolStripStatusLabel.Image = Properties.Resources.Warning.ToBitmap();
                systemPasswordToolStripStatusLabel.ForeColor = Control.DefaultForeColor;
            }
            else
            {
                systemPasswordToolStripStatusLabel.Text = Resources.IdVerified;
               
                systemPasswordToolStripStatusLabel.Image = Properties.Resources.Secured.ToBitmap();
                systemPasswordToolStripStatusLabel.ForeColor = Control.DefaultForeColor;
            }
            
            DiscoverAllMS1s();
        }

        /// <summary>
        /// Copies the Key resource into a new Bitmap before making magenta transparent, then shows
        /// the checking-security status.
        /// </summary>
        private void SetSystemPasswordStatusAsBeingChecked()
        {
            systemPasswordToolStripStatusLabel.Text = Resources.IdCheckingSystemSecurity;
            
            Bitmap image = new Bitmap(Properties.Resources.Key);
            image.MakeTransparent(Color.Magenta);
            systemPasswordToolStripStatusLabel.Image = image;
            systemPasswordToolStripStatusLabel.ForeColor = Control.DefaultForeColor;
        }
        
        /// <summary>
        /// Order matters here. The grid is bound in ConfigureControls before any handler can add
        /// rows. The handlers are subscribed before the network stack starts, so no event raised
        /// during start-up or the optional go-online is missed.
        /// </summary>
        private void OnFormLoaded(object sender, EventArgs e)
        {
            LocaliseForm();
            
            ConfigureControls();
            
            RegisterNetworkEventHandlers();

            InitialiseNetworkStack();
                        
            // Argument 0 is compared as a string with each interface's MACAddress. If none
            // matches, the window stays offline until the user picks a card.
            if (Program.Arguments.Length != 0)
            {
                foreach( NetworkInterfaceInfo nic in NetworkInterfaces.DeviceList)
                {
                    if( nic.MACAddress == Program.Arguments[0] )
                    {
                        GoOnlineWithSelectedNIC(nic);
                        break;
                    }
                }
            }

            // Check if a password has been specified as a command-line argument
            if( Program.Arguments.Length > 1 )
            {
                // Argument 1 is passed to the network service as the system password.
                NetworkService.SpecifySystemPassword(Program.Arguments[1]);
            }
        }

        /// <summary>
        /// Takes the network offline before unsubscribing. It then detaches from the static service
        /// events so they no longer call into this closing form.
        /// </summary>
        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            NetworkService.Online = false;
            
            RemoveNetworkEventHandlers();
        }

        private void OnClearListButtonClicked(object sender, EventArgs e)
        {
            ClearListOfDiscoveredMS1s();
        }

        private void OnClearVoIPRoutesProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));
            }
        }

        /// <summary>
        /// Acts only when exactly one row is selected. Each attempt gets a fresh action and a fresh
        /// dialog, and the dialog is given the action's ExecuteAsync.
        /// OnSetMS1IPToFactoryProgressChanged closes the dialog with the success flag. Any result
        /// other than OK offers a retry, and any answer other than Yes returns with the entry
        /// unchanged.
        /// </summary>
        private void OnResetToFactoryIPSettingsButtonClicked(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 1)
            {
                DiscoveredMS1 discoveredMS1 = dataGridView.SelectedRows[0].DataBoundItem as DiscoveredMS1;
                
                if (discoveredMS1 != null)
                {
                    MS1SetIPUsingCobraNetAction action = new MS1SetIPUsingCobraNetAction(NetworkService.LocalWorldID, discoveredMS1.Device);
                    action.ProgressChanged += OnSetMS1IPToFactoryProgressChanged;
                    // The dialog is stored in BlockingDialog before it is shown, because the
                    // progress handler reaches it only through that property.
                    BlockingDialog = new BlockingProgressDialog(string.Format(Resources.IdResettingIPSettingsToFactoryDefaultForMS1, discoveredMS1.Device.DeviceIdToHexString()), Resources.IdPleaseWaitForOperationToComplete, action.ExecuteAsync);
                    while (BlockingDialog.ShowDialog() != DialogResult.OK)
                    {
                        // If the operation failed, prompt the user to retry
                        if (MessageBox.Show(Resources.IdUnableToSetMS1IPSettingsWouldYouLikeToRetry, string.Format(Resources.IdErrorResetingIPSettingsToFactoryDefaultForMS1, discoveredMS1.Device.DeviceIdToHexString()), MessageBoxButtons.YesNoCancel, MessageBoxIcon.Error) != DialogResult.Yes)
                        {
                            return;
                        }
                        action = new MS1SetIPUsingCobraNetAction(NetworkService.LocalWorldID, discoveredMS1.Device);
                        action.ProgressChanged += OnSetMS1IPToFactoryProgressChanged;
                        BlockingDialog = new BlockingProgressDialog(string.Format(Resources.IdResettingIPSettingsToFactoryDefaultForMS1, discoveredMS1.Device.DeviceIdToHexString()), action.ExecuteAsync);
                    }

                    // Set the IP Configuration (for instant feedback).
                    discoveredMS1.UpdateIPConfiguration(
                        new IPAddress(action.ControlIPAddress),
                        new IPAddress(action.ControlSubnetMask),
                        new IPAddress(action.Gateway),
                        new IPAddress(action.DNS1),
                        new IPAddress(action.DNS2)
                        );
                    
                    // The entry was just filled from the addresses reported by the final,
                    // successful action, without waiting for rediscovery. ResetItem then redraws
                    // its row.
                    DiscoveredMS1s.ResetItem(DiscoveredMS1s.IndexOf(discoveredMS1));
                }
            }
        }

        /// <summary>
        /// Closes the blocking dialog only when the action has finished, passing whether it
        /// succeeded. The reset loop reads the outcome from the dialog's result.
        /// </summary>
        private void OnSetMS1IPToFactoryProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (NetworkAction.IsActionFinished(status))
            {
                BlockingDialog.CloseDialog(NetworkAction.WasActionSuccessful(status));
            }
        }

        /// <summary>
        /// The dialog works on the selected entry itself, and the row is refreshed whatever result
        /// the dialog returns.
        /// </summary>
        private void OnSetMS1IPAddressButtonClicked(object sender, EventArgs e)
        {
            if (dataGridView.SelectedRows.Count == 1)
            {
                DiscoveredMS1 discoveredMS1 = dataGridView.SelectedRows[0].DataBoundItem as DiscoveredMS1;
                
                if( discoveredMS1 != null )
                {
                    MS1IPConfigurationDialog dialog = new MS1IPConfigurationDialog();
                    dialog.MS1 = discoveredMS1;
                    dialog.ShowDialog();
                    DiscoveredMS1s.ResetItem(DiscoveredMS1s.IndexOf(discoveredMS1));
                }
            }
        }

        /// <summary>
        /// Always clears the list, but starts discovery only when security is verified. Otherwise
        /// the list stays empty until verification succeeds.
        /// </summary>
        private void RediscoverMS1sButtonClicked(object sender, EventArgs e)
        {
            ClearListOfDiscoveredMS1s();
            
            if( NetworkService.IsSecurityVerified)
            {
                DiscoverAllMS1s();
            }
        }

        private void OnCloseButtonClicked(object sender, EventArgs e)
        {
            Close();
        }

        private void OnSpecifyNetworkCardButtonClicked(object sender, EventArgs e)
        {
            PromptUserToSelectCobraNetInterface();
        }

        /// <summary>
        /// Toggles the network. Offline with no interface prompts for a card, and offline with an
        /// interface goes online. Online goes offline, followed by a 200 ms pause on the UI thread.
        /// </summary>
        private void OnNetworkStatusLabelClicked(object sender, EventArgs e)
        {
            if (!NetworkService.Online)
            {
                // Check that the network interface is set
                if (NetworkService.NetworkInterface == null)
                {
                    PromptUserToSelectCobraNetInterface();
                }
                else
                {
                    NetworkService.Online = true;
                }
            }
            else
            {
                NetworkService.Online = false;
                Thread.Sleep(200);
            }
        }

        /// <summary>
        /// The timer ticks every 10 seconds (interval 10000 ms). Discovery runs only while security
        /// is verified, and a tick is skipped if timerLock is already held.
        /// </summary>
        private void OnTimerTicked(object sender, EventArgs e)
        {
            if (Monitor.TryEnter(timerLock))
            {
                if (NetworkService.IsSecurityVerified)
                {
                    DiscoverAllMS1s();
                }
                
                Monitor.Exit(timerLock);
            }
        }

        private void OnSystemPasswordToolStripStatusLabelClicked(object sender, EventArgs e)
        {
            ShowSpecifySystemPasswordDialog();
        }

        /// <summary>
        /// On OK, the unlock code is converted to bytes and sent with the configuration ID to the
        /// security service. Cancelling sends nothing.
        /// </summary>
        private void ForgottenSystemPasswordToolStripStatusLabelClicked(object sender, EventArgs e)
        {
            ResetSystemPasswordDialog dialog = new ResetSystemPasswordDialog();
           
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                NetworkSecurityService.SpecifySystemPasswordUnlock(SystemPasswordUnlock.ConvertSystemPasswordUnlockToBytes(dialog.SystemUnlockCode), dialog.ConfigId);
            }
        }

        /// <summary>
        /// AutoGenerateColumns is off, so the grid shows only the designer columns. Each column is
        /// filled from the DiscoveredMS1 property named in its DataPropertyName.
        /// </summary>
        private void ConfigureControls()
        {
            dataGridView.AutoGenerateColumns = false;
            dataGridView.DataSource = DiscoveredMS1s;
            
            connectionTypeToolStripStatusLabel.Text = Resources.IdCobranet;
            connectionTypeToolStripStatusLabel.ForeColor = Color.Blue;
            connectionTypeToolStripStatusLabel.Image = Properties.Resources.NetworkConnection.ToBitmap();
            
            UpdateNetworkStatusIndicator(false);
        }

        /// <summary>
        /// Runs first in OnFormLoaded, so the designer texts are replaced by resource strings
        /// before the window is shown.
        /// </summary>
        private void LocaliseForm()
        {
            Text = Resources.IdMS1DeviceMaintenance;

            discoveredMS1sLabel.Text = Resources.IdDiscoveredMS1s;
            specifyNetworkCardButton.Text = Resources.IdSpecifyNetworkCard;
            clearListButton.Text = Resources.IdClearList;
            rediscoverMS1sButton.Text = Resources.IdRediscoverMS1s;
            resetToFactoryIPSettingsButton.Text = Resources.IdResetToFactory;
            ipConfigurationButton.Text = Resources.IdIPConfiguration;
            closeButton.Text = Resources.IdClose;
            macAddressColumn.HeaderText = Resources.IdMACAddress;
            deviceColumn.HeaderText = Resources.IdDevice;
            controlIPColumn.HeaderText = Resources.IdControlIP;
            subnetColumn.HeaderText = Resources.IdSubnetMask;
            gatewayColumn.HeaderText = Resources.IdDefaultGateway;
            dns1Column.HeaderText = Resources.IdPrimaryDNS;
            dns2Column.HeaderText = Resources.IdSecondaryDNS;
            
            networkToolStripStatusLabel.Text = Resources.IdNetwork + ":";
            resetSystemPasswordToolStripStatusLabel.Text = Resources.IdResetLostPassword;

            firmwareVersionColumn.HeaderText = Resources.IdFirmwareVersion;
        }

        /// <summary>
        /// Subscribes to the static service events. Adding a handler here without its removal in
        /// RemoveNetworkEventHandlers would leave the service calling this form after it closes.
        /// </summary>
        private void RegisterNetworkEventHandlers()
        {
            DiscoveryService.DeviceDiscovered += OnDeviceDiscovered;
            DiscoveryService.DuplicateDeviceDetected += OnDuplicateDeviceDetected;
            DiscoveryService.DeviceReplacementDetected += OnDeviceReplacementDetected;

            NetworkService.NetworkTakenOffline += OnNetworkServiceTakenOffline;
            NetworkService.NetworkTakenOnline += OnNetworkServiceTakenOnline;
            
            NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
            NetworkService.NetworkRestricted += OnNetworkRestricted;
            NetworkService.NetworkSecurityVerificationFailed += OnNetworkSecurityVerificationFailed;
        }

        private void RemoveNetworkEventHandlers()
        {
            DiscoveryService.DeviceDiscovered -= OnDeviceDiscovered;
            DiscoveryService.DuplicateDeviceDetected -= OnDuplicateDeviceDetected;
            DiscoveryService.DeviceReplacementDetected -= OnDeviceReplacementDetected;

            NetworkService.NetworkTakenOffline -= OnNetworkServiceTakenOffline;
            NetworkService.NetworkTakenOnline -= OnNetworkServiceTakenOnline;
            NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;
            NetworkService.NetworkRestricted -= OnNetworkRestricted;
            NetworkService.NetworkSecurityVerificationFailed -= OnNetworkSecurityVerificationFailed;
        }

        /// <summary>
        /// This method is tenative on us having access to the CNAPI including the
        /// MAC device ids to list all devices on the network reliably.
        /// 
        /// At present the new devices are only found once they broadcast their
        /// MACAddresses.
        /// </summary>
        private DiscoveredMS1 FindDiscoverdMS1InListOrCreateIfNecessary(DeviceTypeId ms1, byte[] macAddress, FirmwareVersion firmwareVersion)
        {
            // First back through list of known replacements
            foreach (DiscoveredMS1 discoveredMS1 in DiscoveredMS1s)
            {
                // Check if we know by mac address
                if (MACAddress.IsTheSameMACAddress(macAddress, discoveredMS1.MACAddress))
                {
                    // The match is by MAC address only, and the device ID argument is not
                    // compared, so one MAC never gets two rows.
                    return discoveredMS1;
                }
            }

            // With no match, a new row is appended and the Clear List button is enabled. Because
            // the lookup goes by MAC, two devices sharing a device ID get separate rows.
            DiscoveredMS1 newDiscoveredMS1 = new DiscoveredMS1(ms1, macAddress, firmwareVersion);
            DiscoveredMS1s.Add(newDiscoveredMS1);
            UpdateStateOfClearListButton();

            return newDiscoveredMS1;
        }

        /// <summary>
        /// Initialises the services in this order and sets world ID 0. Every action this window
        /// creates later reads that value from NetworkService.LocalWorldID.
        /// </summary>
        public void InitialiseNetworkStack()
        {
            // Initialise, Reset and load network service with initial options
            NetworkService.InitialiseService();
            NetworkService.LocalWorldID = 0;

            NetworkSecurityService.InitialiseService();

            // Start the services
            DeviceService.InitialiseService();
        }

        /// <summary>
        /// Clears the list under the lock. The Clear List button is updated after the lock is
        /// released and ends up disabled.
        /// </summary>
        private void ClearListOfDiscoveredMS1s()
        {
            lock( discoveredMS1sLock )
            {
                DiscoveredMS1s.Clear();
            }
            UpdateStateOfClearListButton();
        }

        /// <summary>
        /// Fire-and-forget: nothing is returned here. Results arrive later as DeviceDiscovered
        /// events handled by OnDeviceDiscovered.
        /// </summary>
        private static void DiscoverAllMS1s()
        {
            DiscoverDevicesAction action = new DiscoverDevicesAction(NetworkService.LocalWorldID, DeviceType.MS1);
            action.ExecuteAsync();
        }

        /// <summary>
        /// Cancelling the dialog leaves the current interface and list unchanged.
        /// </summary>
        private void PromptUserToSelectCobraNetInterface()
        {
            NetworkInterfaceSelectionDialog dialog = new NetworkInterfaceSelectionDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                NetworkInterfaceInfo nicInfo = dialog.SelectedNIC;
                GoOnlineWithSelectedNIC(nicInfo);
            }
        }

        /// <summary>
        /// Example: the window is online on the card with MAC X. Selecting X again does nothing.
        /// Selecting Y takes the network offline, waits 200 ms, switches to Y, clears the list and
        /// sets the network online.
        /// </summary>
        private void GoOnlineWithSelectedNIC(NetworkInterfaceInfo nicInfo)
        {
            // Ensure that the user has at least specified a nic
            if (nicInfo != null)
            {
                if( NetworkService.NetworkInterface == null || NetworkService.NetworkInterface.NetworkInterfaceInfo.MACAddress != nicInfo.MACAddress )
                {
                    // Take the current network offline
                    NetworkService.Online = false;
                    Thread.Sleep(200);

                    NetworkService.NetworkInterface = NetworkInterfaces.SelectDevice(nicInfo);
                    
                    ClearListOfDiscoveredMS1s();
                    
                    // Take the new network online
                    NetworkService.Online = true;
                }
            }
        }

        private void UpdateNetworkStatusIndicator(bool online)
        {
            if (online)
            {
                networkStatusLabel.Text = Resources.IdOnline;
                networkStatusLabel.ForeColor = Color.Green;
                networkStatusLabel.Image = Properties.Resources.Connected.ToBitmap();
            }
            else
            {
                networkStatusLabel.Text = Resources.IdOffline;
                networkStatusLabel.ForeColor = Color.Red;
                networkStatusLabel.Image = Properties.Resources.Disconnected.ToBitmap();
            }
        }

        /// <summary>
        /// The button is enabled exactly when the list holds at least one entry.
        /// </summary>
        private void UpdateStateOfClearListButton()
        {
            if (DiscoveredMS1s.Count > 0)
            {
                clearListButton.Enabled = true;
            }
            else
            {
                clearListButton.Enabled = false;
            }
        }

        /// <summary>
        /// Only an OK result sends the entered password to the network service, and cancelling
        /// changes nothing.
        /// </summary>
        private void ShowSpecifySystemPasswordDialog()
        {
            SystemPasswordDialog dialog = new SystemPasswordDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                NetworkService.SpecifySystemPassword(dialog.SystemPassword);
            }
        }

        /// <summary>
        /// Only the rediscover button depends on network state. The reset and IP buttons follow the
        /// row selection instead.
        /// </summary>
        private void SetStateOfNetworkButtons(bool enabled)
        {
            rediscoverMS1sButton.Enabled = enabled;
        }

        /// <summary>
        /// The reset and IP buttons need a selected row. With MultiSelect off, the count is either
        /// 0 or 1.
        /// </summary>
        private void dataGridView_SelectionChanged(object sender, EventArgs e)
        {
            bool enabled = (dataGridView.SelectedRows.Count > 0);
            resetToFactoryIPSettingsButton.Enabled = enabled;
            ipConfigurationButton.Enabled = enabled;
        }
        
        #endregion

        /// <summary>
        /// When disposing is true, disposes the designer container, which owns the timer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout that builds the grid, buttons and status strip and wires their events.
        /// The timer is created enabled with a 10000 ms interval, so ticks begin once the form
        /// runs. The grid blocks user adding, deleting, editing and resizing, and allows a single
        /// full-row selection. The texts set here are replaced by LocaliseForm on load.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            DataGridViewCellStyle dataGridViewCellStyle1 = new DataGridViewCellStyle();
            DataGridViewCellStyle dataGridViewCellStyle2 = new DataGridViewCellStyle();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainWindow));
            discoveredMS1sLabel = new Label();
            dataGridView = new DataGridView();
            deviceColumn = new DataGridViewTextBoxColumn();
            macAddressColumn = new DataGridViewTextBoxColumn();
            controlIPColumn = new DataGridViewTextBoxColumn();
            subnetColumn = new DataGridViewTextBoxColumn();
            gatewayColumn = new DataGridViewTextBoxColumn();
            dns1Column = new DataGridViewTextBoxColumn();
            dns2Column = new DataGridViewTextBoxColumn();
            firmwareVersionColumn = new DataGridViewTextBoxColumn();
            ipConfigurationButton = new Button();
            resetToFactoryIPSettingsButton = new Button();
            clearListButton = new Button();
            closeButton = new Button();
            rediscoverMS1sButton = new Button();
            specifyNetworkCardButton = new Button();
            statusStrip1 = new StatusStrip();
            networkToolStripStatusLabel = new ToolStripStatusLabel();
            networkStatusLabel = new ToolStripStatusLabel();
            systemPasswordToolStripStatusLabel = new ToolStripStatusLabel();
            connectionTypeToolStripStatusLabel = new ToolStripStatusLabel();
            resetSystemPasswordToolStripStatusLabel = new ToolStripStatusLabel();
            timer = new System.Windows.Forms.Timer(components);
            dataGridViewTextBoxColumn1 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn2 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn3 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn4 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn5 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn6 = new DataGridViewTextBoxColumn();
            dataGridViewTextBoxColumn7 = new DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).BeginInit();
            statusStrip1.SuspendLayout();
            SuspendLayout();
            // 
            // discoveredMS1sLabel
            // 
            discoveredMS1sLabel.AutoSize = true;
            discoveredMS1sLabel.Location = new System.Drawing.Point(12, 9);
            discoveredMS1sLabel.Name = "discoveredMS1sLabel";
            discoveredMS1sLabel.Size = new System.Drawing.Size(97, 13);
            discoveredMS1sLabel.TabIndex = 1;
            discoveredMS1sLabel.Text = "IdDiscoveredMS1s";
            // 
            // dataGridView
            // 
            dataGridView.AllowUserToAddRows = false;
            dataGridView.AllowUserToDeleteRows = false;
            dataGridView.AllowUserToResizeColumns = false;
            dataGridView.AllowUserToResizeRows = false;
            dataGridView.Anchor = ((AnchorStyles)((((AnchorStyles.Top | AnchorStyles.Bottom) 
            | AnchorStyles.Left) 
            | AnchorStyles.Right)));
            dataGridViewCellStyle1.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle1.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle1.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle1.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle1.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle1.WrapMode = DataGridViewTriState.True;
            dataGridView.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle1;
            dataGridView.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            dataGridView.Columns.AddRange(new DataGridViewColumn[] {
            deviceColumn,
            macAddressColumn,
            controlIPColumn,
            subnetColumn,
            gatewayColumn,
            dns1Column,
            dns2Column,
            firmwareVersionColumn});
            dataGridViewCellStyle2.Alignment = DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            dataGridViewCellStyle2.WrapMode = DataGridViewTriState.False;
            dataGridView.DefaultCellStyle = dataGridViewCellStyle2;
            dataGridView.Location = new System.Drawing.Point(12, 25);
            dataGridView.MultiSelect = false;
            dataGridView.Name = "dataGridView";
            dataGridView.ReadOnly = true;
            dataGridView.RowHeadersVisible = false;
            dataGridView.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            dataGridView.ShowCellErrors = false;
            dataGridView.ShowCellToolTips = false;
            dataGridView.ShowEditingIcon = false;
            dataGridView.ShowRowErrors = false;
            dataGridView.Size = new System.Drawing.Size(829, 165);
            dataGridView.StandardTab = true;
            dataGridView.TabIndex = 2;
            dataGridView.SelectionChanged += new System.EventHandler(dataGridView_SelectionChanged);
            // 
            // deviceColumn
            // 
            deviceColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            deviceColumn.DataPropertyName = "Device";
            deviceColumn.FillWeight = 10F;
            deviceColumn.HeaderText = "IdDevice";
            deviceColumn.Name = "deviceColumn";
            deviceColumn.ReadOnly = true;
            // 
            // macAddressColumn
            // 
            macAddressColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            macAddressColumn.DataPropertyName = "MACAddressAsString";
            macAddressColumn.FillWeight = 15F;
            macAddressColumn.HeaderText = "IdMACAddress";
            macAddressColumn.Name = "macAddressColumn";
            macAddressColumn.ReadOnly = true;
            // 
            // controlIPColumn
            // 
            controlIPColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            controlIPColumn.DataPropertyName = "ControlIPAsString";
            controlIPColumn.FillWeight = 13F;
            controlIPColumn.HeaderText = "IdControlIP";
            controlIPColumn.Name = "controlIPColumn";
            controlIPColumn.ReadOnly = true;
            // 
            // subnetColumn
            // 
            subnetColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            subnetColumn.DataPropertyName = "SubnetMaskAsString";
            subnetColumn.FillWeight = 14F;
            subnetColumn.HeaderText = "IdSubnetMask";
            subnetColumn.Name = "subnetColumn";
            subnetColumn.ReadOnly = true;
            // 
            // gatewayColumn
            // 
            gatewayColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            gatewayColumn.DataPropertyName = "DefaultGatewayAsString";
            gatewayColumn.FillWeight = 15F;
            gatewayColumn.HeaderText = "IdDefaultGateway";
            gatewayColumn.Name = "gatewayColumn";
            gatewayColumn.ReadOnly = true;
            // 
            // dns1Column
            // 
            dns1Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dns1Column.DataPropertyName = "DNS1AsString";
            dns1Column.FillWeight = 13F;
            dns1Column.HeaderText = "IdDNS1";
            dns1Column.Name = "dns1Column";
            dns1Column.ReadOnly = true;
            // 
            // dns2Column
            // 
            dns2Column.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dns2Column.DataPropertyName = "DNS2AsString";
            dns2Column.FillWeight = 15F;
            dns2Column.HeaderText = "IdDNS2";
            dns2Column.Name = "dns2Column";
            dns2Column.ReadOnly = true;
            // 
            // firmwareVersionColumn
            // 
            firmwareVersionColumn.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            firmwareVersionColumn.DataPropertyName = "FirwareVersionAsString";
            firmwareVersionColumn.FillWeight = 17F;
            firmwareVersionColumn.HeaderText = "IdFirmwareVersion";
            firmwareVersionColumn.Name = "firmwareVersionColumn";
            firmwareVersionColumn.ReadOnly = true;
            // 
            // ipConfigurationButton
            // 
            ipConfigurationButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            ipConfigurationButton.Enabled = false;
            ipConfigurationButton.Location = new System.Drawing.Point(847, 141);
            ipConfigurationButton.Name = "ipConfigurationButton";
            ipConfigurationButton.Size = new System.Drawing.Size(190, 23);
            ipConfigurationButton.TabIndex = 4;
            ipConfigurationButton.Text = "IdIPConfiguration";
            ipConfigurationButton.UseVisualStyleBackColor = true;
            ipConfigurationButton.Click += new System.EventHandler(OnSetMS1IPAddressButtonClicked);
            // 
            // resetToFactoryIPSettingsButton
            // 
            resetToFactoryIPSettingsButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            resetToFactoryIPSettingsButton.Enabled = false;
            resetToFactoryIPSettingsButton.Location = new System.Drawing.Point(847, 112);
            resetToFactoryIPSettingsButton.Name = "resetToFactoryIPSettingsButton";
            resetToFactoryIPSettingsButton.Size = new System.Drawing.Size(190, 23);
            resetToFactoryIPSettingsButton.TabIndex = 5;
            resetToFactoryIPSettingsButton.Text = "IdResetToFactory";
            resetToFactoryIPSettingsButton.UseVisualStyleBackColor = true;
            resetToFactoryIPSettingsButton.Click += new System.EventHandler(OnResetToFactoryIPSettingsButtonClicked);
            // 
            // clearListButton
            // 
            clearListButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            clearListButton.Enabled = false;
            clearListButton.Location = new System.Drawing.Point(847, 54);
            clearListButton.Name = "clearListButton";
            clearListButton.Size = new System.Drawing.Size(190, 23);
            clearListButton.TabIndex = 6;
            clearListButton.Text = "IdClearList";
            clearListButton.UseVisualStyleBackColor = true;
            clearListButton.Click += new System.EventHandler(OnClearListButtonClicked);
            // 
            // closeButton
            // 
            closeButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            closeButton.Location = new System.Drawing.Point(847, 170);
            closeButton.Name = "closeButton";
            closeButton.Size = new System.Drawing.Size(190, 23);
            closeButton.TabIndex = 7;
            closeButton.Text = "IdClose";
            closeButton.UseVisualStyleBackColor = true;
            closeButton.Click += new System.EventHandler(OnCloseButtonClicked);
            // 
            // rediscoverMS1sButton
            // 
            rediscoverMS1sButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            rediscoverMS1sButton.Enabled = false;
            rediscoverMS1sButton.Location = new System.Drawing.Point(847, 83);
            rediscoverMS1sButton.Name = "rediscoverMS1sButton";
            rediscoverMS1sButton.Size = new System.Drawing.Size(190, 23);
            rediscoverMS1sButton.TabIndex = 8;
            rediscoverMS1sButton.Text = "IdRediscoverMS1s";
            rediscoverMS1sButton.UseVisualStyleBackColor = true;
            rediscoverMS1sButton.Click += new System.EventHandler(RediscoverMS1sButtonClicked);
            // 
            // specifyNetworkCardButton
            // 
            specifyNetworkCardButton.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            specifyNetworkCardButton.Location = new System.Drawing.Point(847, 25);
            specifyNetworkCardButton.Name = "specifyNetworkCardButton";
            specifyNetworkCardButton.Size = new System.Drawing.Size(190, 23);
            specifyNetworkCardButton.TabIndex = 9;
            specifyNetworkCardButton.Text = "IdSelectNIC";
            specifyNetworkCardButton.UseVisualStyleBackColor = true;
            specifyNetworkCardButton.Click += new System.EventHandler(OnSpecifyNetworkCardButtonClicked);
            // 
            // statusStrip1
            // 
            statusStrip1.Items.AddRange(new ToolStripItem[] {
            networkToolStripStatusLabel,
            networkStatusLabel,
            systemPasswordToolStripStatusLabel,
            connectionTypeToolStripStatusLabel,
            resetSystemPasswordToolStripStatusLabel});
            statusStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            statusStrip1.Location = new System.Drawing.Point(0, 201);
            statusStrip1.Name = "statusStrip1";
            statusStrip1.Size = new System.Drawing.Size(1044, 24);
            statusStrip1.SizingGrip = false;
            statusStrip1.TabIndex = 10;
            statusStrip1.Text = "statusStrip1";
            // 
            // networkToolStripStatusLabel
            // 
            networkToolStripStatusLabel.Name = "networkToolStripStatusLabel";
            networkToolStripStatusLabel.Size = new System.Drawing.Size(62, 19);
            networkToolStripStatusLabel.Text = "IdNetwork";
            // 
            // networkStatusLabel
            // 
            networkStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.Right;
            networkStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            networkStatusLabel.Name = "networkStatusLabel";
            networkStatusLabel.Size = new System.Drawing.Size(91, 19);
            networkStatusLabel.Text = "Network Status";
            networkStatusLabel.Click += new EventHandler(OnNetworkStatusLabelClicked);
            // 
            // systemPasswordToolStripStatusLabel
            // 
            systemPasswordToolStripStatusLabel.BorderSides = ToolStripStatusLabelBorderSides.Right;
            systemPasswordToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            systemPasswordToolStripStatusLabel.Name = "systemPasswordToolStripStatusLabel";
            systemPasswordToolStripStatusLabel.Size = new System.Drawing.Size(88, 19);
            systemPasswordToolStripStatusLabel.Text = "Security Status";
            systemPasswordToolStripStatusLabel.Click += new EventHandler(OnSystemPasswordToolStripStatusLabelClicked);
            // 
            // connectionTypeToolStripStatusLabel
            // 
            connectionTypeToolStripStatusLabel.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            connectionTypeToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            connectionTypeToolStripStatusLabel.Name = "connectionTypeToolStripStatusLabel";
            connectionTypeToolStripStatusLabel.Size = new System.Drawing.Size(98, 19);
            connectionTypeToolStripStatusLabel.Text = "Connection Type";
            // 
            // resetSystemPasswordToolStripStatusLabel
            // 
            resetSystemPasswordToolStripStatusLabel.ForeColor = Color.Red;
            resetSystemPasswordToolStripStatusLabel.Margin = new System.Windows.Forms.Padding(3, 3, 0, 2);
            resetSystemPasswordToolStripStatusLabel.Name = "resetSystemPasswordToolStripStatusLabel";
            resetSystemPasswordToolStripStatusLabel.Size = new System.Drawing.Size(678, 19);
            resetSystemPasswordToolStripStatusLabel.Spring = true;
            resetSystemPasswordToolStripStatusLabel.Text = "IdResetLostPassword";
            resetSystemPasswordToolStripStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            resetSystemPasswordToolStripStatusLabel.Visible = false;
            resetSystemPasswordToolStripStatusLabel.Click += new EventHandler(ForgottenSystemPasswordToolStripStatusLabelClicked);
            // 
            // timer
            // 
            timer.Enabled = true;
            timer.Interval = 10000;
            timer.Tick += new System.EventHandler(OnTimerTicked);
            // 
            // dataGridViewTextBoxColumn1
            // 
            dataGridViewTextBoxColumn1.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn1.DataPropertyName = "Device";
            dataGridViewTextBoxColumn1.FillWeight = 50F;
            dataGridViewTextBoxColumn1.HeaderText = "IdDevice";
            dataGridViewTextBoxColumn1.Name = "dataGridViewTextBoxColumn1";
            // 
            // dataGridViewTextBoxColumn2
            // 
            dataGridViewTextBoxColumn2.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn2.DataPropertyName = "MACAddressAsString";
            dataGridViewTextBoxColumn2.HeaderText = "IdMACAddress";
            dataGridViewTextBoxColumn2.Name = "dataGridViewTextBoxColumn2";
            // 
            // dataGridViewTextBoxColumn3
            // 
            dataGridViewTextBoxColumn3.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn3.DataPropertyName = "ControlIPAsString";
            dataGridViewTextBoxColumn3.HeaderText = "IdControlIP";
            dataGridViewTextBoxColumn3.Name = "dataGridViewTextBoxColumn3";
            // 
            // dataGridViewTextBoxColumn4
            // 
            dataGridViewTextBoxColumn4.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn4.DataPropertyName = "SubnetMaskAsString";
            dataGridViewTextBoxColumn4.HeaderText = "IdSubnetMask";
            dataGridViewTextBoxColumn4.Name = "dataGridViewTextBoxColumn4";
            // 
            // dataGridViewTextBoxColumn5
            // 
            dataGridViewTextBoxColumn5.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn5.DataPropertyName = "DefaultGatewayAsString";
            dataGridViewTextBoxColumn5.HeaderText = "IdDefaultGateway";
            dataGridViewTextBoxColumn5.Name = "dataGridViewTextBoxColumn5";
            // 
            // dataGridViewTextBoxColumn6
            // 
            dataGridViewTextBoxColumn6.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn6.DataPropertyName = "DNS1AsString";
            dataGridViewTextBoxColumn6.HeaderText = "IdDNS1";
            dataGridViewTextBoxColumn6.Name = "dataGridViewTextBoxColumn6";
            // 
            // dataGridViewTextBoxColumn7
            // 
            dataGridViewTextBoxColumn7.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            dataGridViewTextBoxColumn7.DataPropertyName = "DNS2AsString";
            dataGridViewTextBoxColumn7.HeaderText = "IdDNS2";
            dataGridViewTextBoxColumn7.Name = "dataGridViewTextBoxColumn7";
            // 
            // MainWindow
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(1044, 225);
            Controls.Add(statusStrip1);
            Controls.Add(specifyNetworkCardButton);
            Controls.Add(rediscoverMS1sButton);
            Controls.Add(closeButton);
            Controls.Add(clearListButton);
            Controls.Add(resetToFactoryIPSettingsButton);
            Controls.Add(ipConfigurationButton);
            Controls.Add(discoveredMS1sLabel);
            Controls.Add(dataGridView);
            Icon = ((Icon)(resources.GetObject("$this.Icon")));
            MaximizeBox = false;
            Name = "MainWindow";
            SizeGripStyle = SizeGripStyle.Hide;
            StartPosition = FormStartPosition.CenterScreen;
            Text = "IdMS1DiscoveryTool";
            FormClosing += new FormClosingEventHandler(OnFormClosing);
            Load += new System.EventHandler(OnFormLoaded);
            ((System.ComponentModel.ISupportInitialize)(dataGridView)).EndInit();
            statusStrip1.ResumeLayout(false);
            statusStrip1.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
    }
}
