using System;
using System.Drawing;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraTreeList.Nodes;

using Teltetia.Devices;
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.BusinessLayer.Algorithms.ImpedanceMonitoring;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Threading;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Services.ELDStatus;
using Teltetia.Network.Services;
using Teltetia.Gui.Services;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.ELDControl;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The control registers itself with MeteringService in RegisterMetering, so the IMeteringSink
    /// members near the end receive metering for the primary amplifier's device; the secondary
    /// chassis gets a separate MeteringSink object instead.
    /// </summary>
    public class ELDAssignmentControl : UserControl, IControlWithExternalEventHandlers, IMeteringSink
    {
        /// <summary>
        /// Raised through OnConfigModified after assignments change, after a calibration result and
        /// on every block request made by UpdateAndSendEOLLiveControlBlock, so a host can see it
        /// several times for one user action such as assigning three grid rows.
        /// </summary>
        public event EventHandler ELDConfigModified;
        /// <summary>
        /// Raised only from the PLDDetectionRunning setter, and only when the running state
        /// actually flips between true and false.
        /// </summary>
        public event EventHandler<PLDDetectionEventArg> PldDetectionChanged;

        /// <summary>
        /// Remote action id for starting calibration; SendPLDStartRemoteAction sends it to the
        /// active chassis with the channel bit mask as the action value.
        /// </summary>
        private const uint RequestPLDCalibrationMeterRxMask = 9090;
        /// <summary>
        /// Remote action id for stopping calibration, sent with value 0 both by StopPLDDetection
        /// and by the stop button in OnClickDetectPLDs.
        /// </summary>
        private const uint RequestPLDCalibrationStop = 9091;

        /// <summary>
        /// Popup editor for the type column. Its ELDSettingsControl is also read by both metering
        /// handlers, which skip channel availability updates while it is visible.
        /// </summary>
        private RepositoryItemELDPopupEdit eldPopUpEdit;
        /// <summary>
        /// Channel whose popup was opened, set in OnPLDPopUpEditQueryPopUp. OnELDPopUpClosed uses
        /// it to re-sync a cancelled edit and sets it back to null once a changed popup has been
        /// handled.
        /// </summary>
        private OutputChannelNode editChannel;
        /// <summary>
        /// The amplifier being shown. It stays null until SetControlDetail, and the device status
        /// and ELD status handlers check for that before doing any work.
        /// </summary>
        private NetworkedAmplifierProcessor networkedAmplifierProcessor;
        /// <summary>
        /// Chassis nodes in tree order: the primary at index 0 and the secondary at index 1 when
        /// one exists. The link setup in LoadTheAssignedELDsTree and the naming in
        /// SetNetworkedAmplifierProcessorName both rely on this order.
        /// </summary>
        private BindingList<NetworkedAmplifierProcessorNode> networkedAmplifierProcessorNodes;
        /// <summary>
        /// Rows of the available ELD grid. Entries are matched by MAC address string and the
        /// removal helper stops at the first match, so each address is meant to appear only once.
        /// </summary>
        private BindingList<UnassignedELDStatus> availableELDs = new BindingList<UnassignedELDStatus>();
        /// <summary>
        /// Gate for both metering handlers; any metering that arrives while it is false is dropped
        /// without being looked at.
        /// </summary>
        private bool registeredForMetering;
        /// <summary>
        /// Metering sink for the secondary chassis. It is created only in RegisterMetering, and
        /// only when the amplifier has a Secondary.
        /// </summary>
        private MeteringSink failoverMeteringSink;
        /// <summary>
        /// Channel that the dragged ELD node came from. BeforeDragNode captures it and DragDrop
        /// uses it to refresh and re-send that channel; it is null when no node drag is running.
        /// </summary>
        private OutputChannelNode previousOutputChannelNode;
        /// <summary>
        /// Bare repository item shown in place of the popup editor on rows whose type cannot be
        /// edited, so those rows show no popup button.
        /// </summary>
        private RepositoryItem emptyEditor;
        /// <summary>
        /// When set, ELD nodes cannot be dragged at all, and CanELDBeAddedHere refuses to put an
        /// ELD on the other chassis as well.
        /// </summary>
        private bool preventDuplicateELDInFailover;
        /// <summary>
        /// Grid hit recorded on a plain left press on a data row. It anchors the drag threshold in
        /// MouseMove and is cleared when a drag starts or on the next press.
        /// </summary>
        private GridHitInfo downHitInfo;
        /// <summary>
        /// Text handed to each OutputChannelNode when the tree is built, so a new value only shows
        /// after the next SetControlDetail.
        /// </summary>
        private string cardNotPresentOrUnconfiguredText = "Enter Valid Text";
        /// <summary>
        /// Backing value of SupportPLD. It decides whether node PropertyChanged is hooked, whether
        /// PLD metering is handled and whether the calibration controls are visible.
        /// </summary>
        private bool supportPLD;
        /// <summary>
        /// Backing value of SupportELD. Together with supportPLD it decides whether the type column
        /// is visible and whether channel definitions are watched.
        /// </summary>
        private bool supportELD;
        /// <summary>
        /// Per-channel sequence numbers, at index channel number - 1, that PLD metering must carry
        /// to be handled. SetControlDetail fills it with the value 1 for each channel.
        /// </summary>
        private List<long> pldMeteringSequenceNumber;
        /// <summary>
        /// Bit set of 1-based channels still calibrating: bit (n - 1) stands for channel n. It is
        /// rebuilt on each start and cleared one bit at a time as channels succeed or fail.
        /// </summary>
        private int pldDetectionRunningMask;
        /// <summary>
        /// Last running state reported through PldDetectionChanged; the setter compares against it
        /// so the event fires only on a change.
        /// </summary>
        private bool pldDetectionRunning;
        // failover mode configured in tab
        private AmplifierFailoverMode failoverMode;
        // ignore any 1:1 channel
        public delegate bool ChannelAvailable(int channelIndex);
        /// <summary>
        /// Called with a 0-based channel index. While it is null, UpdateIgnoredChannel does
        /// nothing, so the host must set it before any failover rules take effect.
        /// </summary>
        public ChannelAvailable IsChannelAvailableInFailoverMode = null;
        // Not configured panel
        private ELDNotConfiguredLiveControlPanel notConfigPanel;
        // The zone is not uploaded with the config
        private bool zoneChanged;
        /// <summary>
        /// Channel definitions from the host panel, indexed by 0-based channel. They supply the
        /// Failover flags used for pairing and validation, and their PropertyChanged events reach
        /// OnChannelPropertyChanged.
        /// </summary>
        private List<Teltetia.Gui.Controls.DevicePanels.AmplifierOutputChannel> amplifierOutputChannelDataSource;
        // Configration differs between device and the setup
        private bool configDirty;
        /// <summary>
        /// Builds and sends EOL config blocks. It works on one channel at a time, selected through
        /// its Channel property.
        /// </summary>
        private ELDAssignmentLiveController liveController;
        private  bool blockELD;

        /// <summary>
        /// The order below matters: the designer controls must exist before SupportPLD and
        /// UpdatePLDControlState touch them, and liveController must exist before
        /// LiveControlTxEnabled is set.
        /// </summary>
        public ELDAssignmentControl()
        {
            // Creates the grid, tree, buttons and panels and wires their events; every later line
            // here depends on these fields.
            InitializeComponent();
            zoneChanged = false;
            // Assigning the field to its own property runs the setter, which sets column
            // visibility and the PLD button visibility.
            SupportPLD = supportPLD; //trigger update of state
            // Because the grid is bound to this list, adding, removing or calling ResetItem on
            // availableELDs repaints the grid directly.
            availableELDsGridControl.DataSource = availableELDs;
            // Limits the location text typed into the tree's location column to 40 characters.
            locationEditor.MaxLength = 40;

            // set up the empty editor
            emptyEditor = new RepositoryItem();

            eldAssignmentTreeList.StateImageList = ImageService.ImageList16x16;
            // Progress bars in the status column show their value as text.
            repositoryItemProgressBar1.ShowTitle = true;

            // Empty until SetControlDetail adds one entry per channel; until then
            // GetSequenceNumber returns 0 for every channel.
            pldMeteringSequenceNumber = new List<long>();
            pldDetectionRunningMask = 0;
            pldDetectionRunning = false;
            // Standalone until SetControlDetail reads the amplifier's own failover mode.
            failoverMode = AmplifierFailoverMode.Standalone;
            amplifierOutputChannelDataSource = new List<DevicePanels.AmplifierOutputChannel>();

            // hide the PLD detect controls
            UpdatePLDControlState(PLDControlState.ConfigInSync);
            // A new control starts out as matching the device. Later edits to zone, emergency
            // zone, power, impedance or failover mode set this flag.
            configDirty = false;

            // PopUp Edit enabled
            eldPopUpEdit = new RepositoryItemELDPopupEdit();
            // QueryPopUp loads the focused channel into the popup and may cancel it,
            // CustomDisplayText shows the type text, ToneChanged previews tones live, and Closed
            // applies or re-syncs the edit.
            eldPopUpEdit.QueryPopUp += new CancelEventHandler(OnPLDPopUpEditQueryPopUp);
            eldPopUpEdit.CustomDisplayText += new DevExpress.XtraEditors.Controls.CustomDisplayTextEventHandler(OnELDPopUpCustomDisplayText);
            eldPopUpEdit.ELDSettingsControl.ToneChanged += new EventHandler<ToneChanged>(OnELDPopUpEditToneChanged);
            eldPopUpEdit.Closed += new DevExpress.XtraEditors.Controls.ClosedEventHandler(OnELDPopUpClosed);
            // connection lost
            if (! DesignMode)
            {
                // Built only at run time. In the designer it stays null, which
                // ShowConfigurationNotMatching checks before use.
                notConfigPanel = new Gui.Controls.LiveControl.ELDNotConfiguredLiveControlPanel();
                notConfigPanel.Visible = false;
            }
            // create live controller
            liveController = new ELDAssignmentLiveController(LiveControlType.DSP_EOL, this);
            // Live control starts disabled, which also hides the warning panel and disables the
            // calibration buttons; the host turns it on when it is ready.
            LiveControlTxEnabled = false;
        }

        /// <summary>
        /// Only stored; nothing in this control reads it.
        /// </summary>
        public bool BlockELD
        {
            get { return blockELD; }
            set { blockELD = value; }
        }

        /// <summary>
        /// Write-only. The new mode is applied to the loaded tree at once and marks the config
        /// dirty, so the warning stays up until SetControlDetail loads the control again and clears
        /// the flag.
        /// </summary>
        public AmplifierFailoverMode FailoverMode {
            set {
                failoverMode = value;
                UpdateIgnoredChannel();
                configDirty = true;
            }
        }

        /// <summary>
        /// Set this before SetControlDetail: the tree build hooks node PropertyChanged, and
        /// SetControlDetail hooks the channel definitions, only when support is already on at that
        /// time.
        /// </summary>
        public bool SupportPLD
        {
            get { return supportPLD; }
            set
            {
                supportPLD = value;
                // The type column is shown when either kind of device is supported.
                eldTreeColumn.Visible = supportPLD || supportELD;
                UpdatePLDControlState(supportPLD ? PLDControlState.VisibleAll : PLDControlState.HideAll);
                pldDetectionLabel.Visible = supportPLD;
            }
        }

        /// <summary>
        /// Like SupportPLD, this must be set before SetControlDetail for changes to the definitions
        /// to be watched.
        /// </summary>
        public bool SupportELD
        {
            get { return supportELD; }
            set
            {
                supportELD = value;
                eldTreeColumn.Visible = supportPLD || supportELD;
            }
        }

        /// <summary>
        /// Drives two separate warnings: the full panel that OnLoad adds to the parent, and the
        /// strip above the tree that says PLDs cannot be calibrated yet.
        /// </summary>
        public void ShowConfigurationNotMatching(bool show)
        {
            // The panel is null in design mode, so this part is skipped there.
            if (notConfigPanel != null)
            {
                if (show)
                {
                    notConfigPanel.Visible = true;
                    notConfigPanel.BringToFront();
                }
                else
                {
                    notConfigPanel.Visible = false;
                    notConfigPanel.SendToBack();
                }
            }

            if (SupportPLD)
            {
                // The calibration strip is shown only while the network is verified; otherwise it
                // is hidden even when show is true.
                if (show && NetworkService.IsSecurityVerified)
                {
                    UpdatePLDControlState(PLDControlState.ConfigNotInSync);
                }
                else
                {
                    UpdatePLDControlState(PLDControlState.ConfigInSync);
                }
            }
        }

        /// <summary>
        /// Entry point for loading an amplifier. It resets the dirty flag, takes the failover mode
        /// from the amplifier, builds the tree, fills the grid, copies expected ELD counts, creates
        /// sequence slots and reapplies failover rules, in that order.
        /// </summary>
        public void SetControlDetail(NetworkedAmplifierProcessor amplifier, List<Teltetia.Gui.Controls.DevicePanels.AmplifierOutputChannel> amplifierDataSource)
        {
            configDirty = false;
            networkedAmplifierProcessor = amplifier;
            // Replaces any mode set earlier through the FailoverMode property.
            failoverMode = amplifier.FailoverMode;
            amplifierOutputChannelDataSource = amplifierDataSource;

            if (SupportPLD || SupportELD)
            {
                // Changes to a definition's properties reach OnChannelPropertyChanged, which
                // reacts to Failover, zone, power and impedance changes.
                foreach (Teltetia.Gui.Controls.DevicePanels.AmplifierOutputChannel outputChannel in amplifierDataSource)
                {
                    outputChannel.PropertyChanged += new PropertyChangedEventHandler(OnChannelPropertyChanged);
                }
            }
            if (networkedAmplifierProcessor != null)
            {
                // The tree must exist before the grid is filled, because AddOrUpdateELDStatus
                // looks up tree nodes to keep assigned ELDs out of the grid.
                LoadTheAssignedELDsTree();

                LoadAnyOnlineELDsIntoTheAvailableELDsList();

                // Old slots are dropped so that the list ends with exactly one slot per output
                // channel of this amplifier.
                pldMeteringSequenceNumber.Clear();

                // Expected counts are written only into the node of whichever chassis is currently
                // active.
                NetworkedAmplifierProcessorNode activeAmplifierNode = GetActiveAmplifierNode();
                // Counts come from the active chassis node. One sequence slot per channel starts
                // at 1, and only after the tree has been built.
                for (int i = 0; i < networkedAmplifierProcessor.OutputChannels.Count; i++) {
                    DeviceAudioOutputChannel outChannel = networkedAmplifierProcessor.OutputChannels[i];
                    // The count comes from the primary amplifier's channel i, even when the active
                    // node belongs to the secondary chassis.
                    activeAmplifierNode.OutputChannels[i].EldCount = outChannel.EldCount;
                    pldMeteringSequenceNumber.Add(1);
                }
                // Failover rules run only now that the tree exists; UpdateIgnoredChannel does
                // nothing without nodes.
                UpdateIgnoredChannel();
                // Recomputes the assign, new and remove buttons for the freshly loaded tree.
                UpdateELDButtonState();
            }

            // PLD2-capable device types get a different calibration label text.
            if (ELDDefaultAndLimits.SupportsPLD2(amplifier.DeviceType))
            {
                pldDetectionLabel.Text = Teltetia.Resource.Resources.IdPLD2Calibration;
            }

            // The live controller starts on channel 1; UpdateAndSendEOLLiveControlBlock moves it
            // for each request.
            this.liveController.Channel = 1;
        }

        /// <summary>
        /// Private wrapper over registeredForMetering; the two metering handlers read it.
        /// </summary>
        private bool RegisteredForMetering
        {
            get { return registeredForMetering; }
            set { registeredForMetering = value; }
        }

        public bool LiveControlTxEnabled {
            // Reads the value straight from the controller, so it reflects the controller's own
            // state.
            get { return liveController.LiveControlTxEnabled; }
            set {
                liveController.LiveControlTxEnabled = value;
                // Enabling does not show the warning directly; it re-runs
                // OnConfigServiceStateChanged, which decides from the server state and
                // configDirty.
                if (value == false)
                    ShowConfigurationNotMatching(false);
                else
                    OnConfigServiceStateChanged(this, EventArgs.Empty);
                // Enabling live control re-evaluates the config warning and enables calibration.
                // Disabling hides the warning and disables all calibration buttons.
                UpdatePLDControlState(value ? PLDControlState.StartDetection : PLDControlState.DisableAll);
            }
        }

        /// <summary>
        /// Read only when the tree is built.
        /// </summary>
        public string CardNotPresentOrUnconfiguredText
        {
            get { return cardNotPresentOrUnconfiguredText; }
            set { cardNotPresentOrUnconfiguredText = value; }
        }

        /// <summary>
        /// Read by CanELDBeAddedHere and by OnELDAssignmentTreeListBeforeDragNode.
        /// </summary>
        public bool PreventDuplicateELDInFailover
        {
            get { return preventDuplicateELDInFailover; }
            set { preventDuplicateELDInFailover = value; }
        }

        /// <summary>
        /// Setting this always updates buttons and editing. The event fires only when the value
        /// actually changes.
        /// </summary>
        private bool PLDDetectionRunning
        {
            set
            {
                UpdatePLDControlState(value ? PLDControlState.StopDetection : PLDControlState.StartDetection);
                // The type and location cells are locked while a run is active, and unlocked when
                // it ends.
                eldTreeColumn.OptionsColumn.AllowEdit = !value;
                locationTreeColumn.OptionsColumn.AllowEdit = !value;
                if (value != pldDetectionRunning)
                {
                    pldDetectionRunning = value;
                    if (PldDetectionChanged != null)
                    {
                        PldDetectionChanged(this, new PLDDetectionEventArg(value));
                    }
                }
            }
        }

        /// <summary>
        /// Subscribes to static service events. A static event keeps a reference to this control,
        /// so ReleaseEventHandlers must be called before the control is thrown away.
        /// </summary>
        public void AttachEventHandlers()
        {
            NetworkService.NetworkSecurityVerified += new EventHandler(OnNetworkSecurityVerified);
            NetworkService.NetworkRestricted += new EventHandler(OnNetworkRestricted);
            ELDStatusService.ELDStateUpdated += new ELDStateUpdatedHandler(OnELDStatusUpdated);
            DeviceService.DeviceStatusUpdated += new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated);
            ConfigServerService.ConfigServiceStateChanged += new EventHandler(OnConfigServiceStateChanged);
        }

        public void ReleaseEventHandlers()
        {
            // Removal works with new delegate instances because delegates with the same target and
            // method compare as equal.
            NetworkService.NetworkSecurityVerified -= new EventHandler(OnNetworkSecurityVerified);
            NetworkService.NetworkRestricted -= new EventHandler(OnNetworkRestricted);
            ELDStatusService.ELDStateUpdated -= new ELDStateUpdatedHandler(OnELDStatusUpdated);
            DeviceService.DeviceStatusUpdated -= new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated);
            ConfigServerService.ConfigServiceStateChanged -= new EventHandler(OnConfigServiceStateChanged);
        }

        /// <summary>
        /// Writes a node's type back to its definition. Channel 1 maps to entry 0; a channel number
        /// outside the list is ignored.
        /// </summary>
        private void UpdateAmplifierAudioOutputChannelDatasource(OutputChannelNode node)
        {
            int index = node.ChannelNumber - 1;
            if (index >= 0 && index < amplifierOutputChannelDataSource.Count)
            {
                amplifierOutputChannelDataSource[index].ELDType = node.ELDType;
            }
        }

        /// <summary>
        /// Does nothing until the network is verified, since the statuses come from the network
        /// services.
        /// </summary>
        private void LoadAnyOnlineELDsIntoTheAvailableELDsList()
        {
            if (NetworkService.IsSecurityVerified)
            {
                // Statuses of all ELDs known in the shown amplifier's world.
                List<ELD1Status> eldStatuses = ELDStatusService.GetStatusOfELD1sInWorld(networkedAmplifierProcessor.World.Id);
                foreach (ELD1Status eldStatus in eldStatuses)
                {
                    // Each status is sorted into the tree or the grid by AddOrUpdateELDStatus.
                    AddOrUpdateELDStatus(eldStatus.MACAddress, eldStatus.Device, eldStatus.Channel, eldStatus.HasBeenConnected, eldStatus.InFault, eldStatus.IsOnline);
                }
            }
        }

        /// <summary>
        /// Returns the expected ELD count of each channel, not the number of assigned nodes, for
        /// every node whose amplifier is the given one. An amplifier that is not in the tree gives
        /// an empty list.
        /// </summary>
        public List<int> GetAssignedELDs(NetworkedAmplifierProcessor amplifier)
        {
            List<int> eldCount = new List<int>();

            foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
            {
                if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor == amplifier)
                {
                    foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                    {
                        eldCount.Add(outputChannelNode.EldCount);
                    }
                }
            }
            return eldCount;
        }

        /// <summary>
        /// Rebuilds the tree from the amplifier: the primary node first and the optional secondary
        /// second. Channels with the same index on the two chassis are linked to each other. The
        /// backup copies the primary's ELD type. Every ELD starts as offline until status arrives.
        /// </summary>
        private void LoadTheAssignedELDsTree()
        {
            // A new list replaces the old one, so earlier nodes and their ELD lists are dropped,
            // not merged.
            networkedAmplifierProcessorNodes = new BindingList<NetworkedAmplifierProcessorNode>();
            // configure tree from established links
            NetworkedAmplifierProcessorNode OANAPNode = new NetworkedAmplifierProcessorNode(networkedAmplifierProcessor);
            networkedAmplifierProcessorNodes.Add(OANAPNode);

            NetworkedAmplifierProcessor secondaryOA = networkedAmplifierProcessor.Secondary;
            if (secondaryOA != null)
            {
                // The secondary node is built with a reference to the primary node.
                NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode2 = new NetworkedAmplifierProcessorNode(secondaryOA, OANAPNode);
                networkedAmplifierProcessorNodes.Add(networkedAmplifierProcessorNode2);
            }
            
            // The primary is always at index 0, so any index above 0 is the secondary, whose
            // channels are linked to the primary's channel with the same index.
            for (int ampIndex = 0; ampIndex < networkedAmplifierProcessorNodes.Count; ampIndex++)
            {
                // load all outp0ut channels for each amplifier
                NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = networkedAmplifierProcessorNodes[ampIndex];
                for (int i = 0; i < networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.OutputChannels.Count; i++)
                {
                    DeviceAudioOutputChannel outputChannel = networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.OutputChannels[i];
                    // Each channel node is built from its model channel and receives
                    // cardNotPresentOrUnconfiguredText.
                    OutputChannelNode outputChannelNode = new OutputChannelNode(outputChannel,cardNotPresentOrUnconfiguredText);
                    // ELDType changes on a node refresh the calibration buttons only if PLD
                    // support was already on when the tree was built.
                    if( SupportPLD )
                        outputChannelNode.PropertyChanged += new PropertyChangedEventHandler(OnOutputChannelNodePropertyChanged);

                    // update links to other channel
                    if( ampIndex > 0 )
                    {
                        // Requires the primary to have at least as many channels as the secondary,
                        // since index i is read from the primary's list, which was filled first.
                        OANAPNode.OutputChannels[i].LinkedChassisFailoverChannelNode = outputChannelNode;
                        outputChannelNode.LinkedChassisFailoverChannelNode = OANAPNode.OutputChannels[i];
                    }

                    // Each channel node knows its chassis node; the popup code reads the device
                    // type through it.
                    outputChannelNode.SetParentOutputChannel(networkedAmplifierProcessorNode);
                    networkedAmplifierProcessorNode.OutputChannels.Add(outputChannelNode);

                    // Duplicate ELDType from primary
                    if (ampIndex > 0)
                    {
                        // The copy happens after the node is added, so it overwrites whatever type
                        // the secondary's own model channel held.
                        networkedAmplifierProcessorNode.OutputChannels[i].ELDType = OANAPNode.OutputChannels[i].ELDType;
                    }

                    // load all the ELDs for this output channel
                    foreach (ELD eld in outputChannel.ELDs)
                    {
                        // We don't know the current status, so set as MAC address unknown
                        ELDNode eldNode = new ELDNode(eld.MACAddress, eld.Location);

                        // Sets the ELD node's owning channel, which RemoveELDNode and the drag
                        // code read back through OutputChannelNode.
                        eldNode.SetParentOutputChannel(outputChannelNode);
                        outputChannelNode.ELDs.Add(eldNode);
                        eldNode.UpdateELDStatusAsOffline();
                    }
                    // assume it is an off-line PLD until we find out otherwise from the metering sink
                    if (ELDDefaultAndLimits.IsPLD(outputChannel.ELDType))
                    {
                        // A PLD channel starts offline until channel metering reports otherwise.
                        outputChannelNode.UpdateStatus(false);
                    }
                }
            }

            // The tree is virtual. Its root is the amplifier itself, and the children come from
            // OnELDAssignmentTreeListVirtualTreeGetChildNodes.
            eldAssignmentTreeList.DataSource = networkedAmplifierProcessor;
            // Expanded once after binding so that every channel and ELD row is visible.
            eldAssignmentTreeList.ExpandAll();

            // Chassis online and active states are asked for only once the network is verified.
            if (NetworkService.IsSecurityVerified)
            {
                for (int i = 0; i < networkedAmplifierProcessorNodes.Count; i++)
                {
                    NetworkedAmplifierProcessorNode node = networkedAmplifierProcessorNodes[i];
                    byte worldId = node.NetworkedAmplifierProcessor.World.Id;
                    DeviceTypeId deviceId = node.NetworkedAmplifierProcessor.GetDeviceTypeId();
                    // The row is refreshed through ResetItem only when UpdateAmplifierStatus
                    // reports a change.
                    if (node.UpdateAmplifierStatus(DeviceService.IsDeviceOnline(worldId, deviceId),
                        DeviceService.IsChassisActive(worldId, deviceId)))
                    {
                        networkedAmplifierProcessorNodes.ResetItem(i);
                    }
                }
            }
        }

        /// <summary>
        /// Looks up a channel name on the primary amplifier by 1-based number; returns null when no
        /// channel has that number.
        /// </summary>
        private string GetPrimaryChannelName(byte channelNumber)
        {
            foreach (DeviceAudioOutputChannel outputChannel in networkedAmplifierProcessor.OutputChannels)
            {
                if (outputChannel.ChannelNumber == channelNumber) return outputChannel.Name;
            }
            return null;
        }

        /// <summary>
        /// Appends a new ELD node to a channel, fetches its status when the network is verified,
        /// and sends the channel's updated block.
        /// </summary>
        private void AddELDToTreeList(OutputChannelNode outputChannelNode, string macAddress, string location)
        {
            // Every call creates a new node; nothing here checks whether the address is already on
            // the channel.
            ELDNode eldNode = new ELDNode(macAddress, location);

            eldNode.SetParentOutputChannel(outputChannelNode);
            outputChannelNode.ELDs.Add(eldNode);
            if (NetworkService.IsSecurityVerified) UpdateAssignedELDStatus(eldNode);

            UpdateAndSendEOLLiveControlBlock(outputChannelNode);
        }

        /// <summary>
        /// Applies one ELD status report. If the ELD is in the tree, its nodes are updated and it
        /// is removed from the available list. Otherwise it is added to, or refreshed in, the
        /// available list. When "show all" is off, an ELD assigned to another primary amplifier in
        /// the world is skipped.
        /// </summary>
        private void AddOrUpdateELDStatus(byte[] macAddress, DeviceTypeId device, byte channel, bool hasBeenConnected, bool inFault, bool isOnline)
        {
            // String addresses are the key for all comparisons: tree nodes, grid entries and model
            // ELDs all hold the string form.
            string macAddressString = MACAddress.ToString(macAddress);
            List<ELDNode> eldNodes = FindELDNodeForELDMACAddress(macAddressString);

            // ELDs already in the tree, possibly on both chassis, are updated in place and kept
            // out of the grid.
            if (eldNodes.Count > 0)
            {
                foreach (ELDNode eldNode in eldNodes)
                {
                    // Called on every pass, but only the first call can still find an entry.
                    RemoveFromAvailableList(macAddressString);
                    eldNode.UpdateELDStatus(device, channel, hasBeenConnected, inFault, isOnline);
                }
            }
            else
            {
                if (!showAllELDsInWorldCheckbox.Checked)
                {
                    // The loop variable hides the field of the same name;
                    // this.networkedAmplifierProcessor is the amplifier shown here, and it is
                    // skipped.
                    foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in networkedAmplifierProcessor.World.GetPrimaryNetworkedAmplifierProcessors())
                    {
                        if (networkedAmplifierProcessor != this.networkedAmplifierProcessor)
                        {
                            foreach (DeviceAudioOutputChannel outputChannel in networkedAmplifierProcessor.OutputChannels)
                            {
                                foreach (ELD eld in outputChannel.ELDs)
                                {
                                    // Returning here leaves any grid entry for this address as it
                                    // was.
                                    if (eld.MACAddress == macAddressString) return;
                                }
                            }
                        }
                    }
                }

                // An address already in the grid is refreshed in place instead of being added
                // again.
                for (int i = 0; i < availableELDs.Count; i++)
                {
                    UnassignedELDStatus eldStatus = availableELDs[i];
                    if (eldStatus.MACAddress == macAddressString)
                    {
                        eldStatus.UpdateFromStatus(device, channel, hasBeenConnected, inFault, isOnline, networkedAmplifierProcessor);
                        // ResetItem makes the bound grid repaint just this row.
                        availableELDs.ResetItem(i);
                        return;
                    }
                }
                // An address not yet in the grid is appended as a new row.
                UnassignedELDStatus eldStatus2 = new UnassignedELDStatus(macAddressString, device, channel, hasBeenConnected, inFault, isOnline, networkedAmplifierProcessor);
                availableELDs.Add(eldStatus2);
            }
        }

        /// <summary>
        /// Only the first match is removed. The list is expected to hold each MAC address once.
        /// </summary>
        private void RemoveFromAvailableList(string macAddressString)
        {
            // Scans from the end; the scan stops at the first hit.
            for (int i = availableELDs.Count - 1; i >= 0; i--)
            {
                if (availableELDs[i].MACAddress == macAddressString)
                {
                    availableELDs.RemoveAt(i);
                    return;
                }
            }
        }

        /// <summary>
        /// Copies tree state back into the model. For each chassis and channel, 1:1 pairs are
        /// synchronised first, then the type and PLD settings of the active chassis are copied in
        /// and the node writes itself back through its own SetEntityDetail.
        /// </summary>
        public void SetEntityDetail()
        {
            // PLD type replace by datasource
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                for (int i = 0; i < node.OutputChannels.Count; i++)
                {
                    // In 1:1 mode channels pair up by index: index 0 with 1, 2 with 3, and so on.
                    // Only the even index of a pair with Failover set copies its settings to its
                    // partner. The last channel has no partner when the count is odd.
                    if (failoverMode == AmplifierFailoverMode.One2One && (i % 2) == 0 && i < node.OutputChannels.Count-1 && amplifierOutputChannelDataSource[i].Failover)
                    {
                        // Runs before the copy below, so the backup channel of a pair already
                        // holds its primary's values.
                        UpdateData1To1LinkedFailoverChannel(node.OutputChannels[i]);
                    }
                    OutputChannelNode current_node = node.OutputChannels[i];
                    // Type and PLD settings always come from the active chassis node, so the
                    // primary and the backup chassis nodes end up identical.
                    OutputChannelNode datasource_node = GetActiveAmplifierNode().OutputChannels[i];
                    current_node.ELDType = datasource_node.ELDType;
                    current_node.PLD = datasource_node.PLD;
                    current_node.SetEntityDetail();
                }
            }
        }

        /// <summary>
        /// Sends the stop request only while the network is verified. The running state is cleared
        /// without waiting for a reply.
        /// </summary>
        public void StopPLDDetection()
        {
            // The stop request is addressed to the primary amplifier's device id.
            if (NetworkService.IsSecurityVerified)
            {
                RemoteAction remoteAction = new RemoteAction(WorldId, networkedAmplifierProcessor.GetDeviceTypeId(), RequestPLDCalibrationStop, (uint)0, false);
                remoteAction.ExecuteAsync();
                PLDDetectionRunning = false;
            }
        }

        /// <summary>
        /// Only checks when both chassis are loaded and both sides of the channel expect at least
        /// one ELD.
        /// </summary>
        public bool DuplicateELDExistsOnFailover(int channel)
        {
            // Two nodes means a secondary chassis is loaded; with one node there is nothing to
            // compare.
            if (networkedAmplifierProcessorNodes.Count == 2)
            {
                // The channel argument is a 0-based index into both chassis' channel lists.
                if (networkedAmplifierProcessorNodes[0].OutputChannels[channel].EldCount > 0 && networkedAmplifierProcessorNodes[1].OutputChannels[channel].EldCount > 0)
                {
                    foreach (ELDNode eldNode1 in networkedAmplifierProcessorNodes[0].OutputChannels[channel].ELDs)
                    {
                        foreach (ELDNode eldNode2 in networkedAmplifierProcessorNodes[1].OutputChannels[channel].ELDs)
                        {
                            // A MAC address found on both sides of the same channel counts as a
                            // duplicate.
                            if (eldNode1.MACAddress == eldNode2.MACAddress) return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Only ELDs the status service still knows are put back; an unknown address does not
        /// reappear in the grid.
        /// </summary>
        private void AddELDToAvailableList(string macAddress)
        {
            ELD1Status eldStatus = ELDStatusService.GetStatusForELD(networkedAmplifierProcessor.World.Id, MACAddress.FromString(macAddress));
            if (eldStatus != null)
            {
                UnassignedELDStatus ueldStatus = new UnassignedELDStatus(macAddress, eldStatus.Device, eldStatus.Channel, eldStatus.HasBeenConnected, eldStatus.InFault, eldStatus.IsOnline, networkedAmplifierProcessor);
                availableELDs.Add(ueldStatus);
            }
        }

        /// <summary>
        /// Removes every ELD node of one channel and reports whether there was any to remove.
        /// </summary>
        private bool RemoveELDsAssignedToOutputChannel(OutputChannelNode outputChannelNode)
        {
            bool removedELD = false;
            if (outputChannelNode.ELDs.Count > 0) removedELD = true;
            // Removing in reverse order keeps the remaining indexes valid while the list shrinks.
            for (int i = outputChannelNode.ELDs.Count - 1; i >= 0; i--)
            {
                RemoveELDNode(outputChannelNode.ELDs[i]);
            }
            return removedELD;
        }

        /// <summary>
        /// Detaches one ELD node. It goes back to the available list only if no node of this
        /// control and no other amplifier in the world still holds it.
        /// </summary>
        private void RemoveELDNode(ELDNode eldNode)
        {
            // The parent and address are read first because the node is detached on the next line.
            OutputChannelNode outputChannelNode = eldNode.OutputChannelNode;
            string macAddress = eldNode.MACAddress;

            eldNode.OutputChannelNode.ELDs.Remove(eldNode);

            // An ELD still held by another node here, such as a copy on the other chassis, stays
            // out of the grid.
            if (NetworkService.IsSecurityVerified && FindELDNodeForELDMACAddress(macAddress).Count == 0)
            {
                if (!IsELDAssignedSomewhereElseInWorld(macAddress))
                {
                    AddELDToAvailableList(macAddress);
                }
            }

            // Each single removal refreshes the channel and requests its block, so removing n ELDs
            // makes n block requests.
            outputChannelNode.UpdateStatus(false);
            UpdateAndSendEOLLiveControlBlock(outputChannelNode);
        }

        /// <summary>
        /// Returns every node with this address across both chassis, in node and channel order;
        /// empty when there is none.
        /// </summary>
        private List<ELDNode> FindELDNodeForELDMACAddress(string macAddressString)
        {
            List<ELDNode> list = new List<ELDNode>();
            foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
            {
                // In 1:2 and 3:1 mode, ELDs on backup channels are not counted as assignments.
                // Such an ELD can still appear as available or be assigned again.
                bool ignoreBackup = failoverMode == AmplifierFailoverMode.Seven2One || failoverMode == AmplifierFailoverMode.Three2One;
                foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                {
                    // IsFailoverChannel takes a 0-based index.
                    if (ignoreBackup && NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, outputChannelNode.ChannelNumber - 1)) continue;

                    foreach (ELDNode eldNode in outputChannelNode.ELDs)
                    {
                        if (eldNode.MACAddress == macAddressString) list.Add(eldNode);
                    }
                }
            }
            return list;
        }

        /// <summary>
        /// Refreshes one ELD node from the status service. An address the service does not know is
        /// shown offline; without a verified network nothing changes.
        /// </summary>
        private void UpdateAssignedELDStatus(ELDNode eldNode)
        {
            if (NetworkService.IsSecurityVerified)
            {
                ELD1Status eldStatus = ELDStatusService.GetStatusForELD(networkedAmplifierProcessor.World.Id, MACAddress.FromString(eldNode.MACAddress));
                if( eldStatus == null )
                {
                    eldNode.UpdateELDStatusAsOffline();
                }
                else
                {
                    eldNode.UpdateELDStatus(eldStatus.Device, eldStatus.Channel, eldStatus.HasBeenConnected, eldStatus.InFault, eldStatus.IsOnline);
                }
            }
        }

        /// <summary>
        /// True when any channel of the primary node has at least one ELD assigned; false when no
        /// primary node is found.
        /// </summary>
        public bool HasChannelsConfigured()
        {
            bool hasCFGchannels = false;

            NetworkedAmplifierProcessorNode primaryNode = GetPrimaryAmplifierNode();
            if (primaryNode != null)
            {
                for (int i = 0; i < primaryNode.OutputChannels.Count; i++)
                {
                    if (primaryNode.OutputChannels[i].ELDs.Count > 0)
                    {
                        hasCFGchannels = true;
                        break;
                    }
                }
            }
            return hasCFGchannels;
        }

        /// <summary>
        /// Returns the count from the first node with this 1-based channel number, which is the
        /// primary. Convert.ToByte throws above 255.
        /// </summary>
        public byte GetEldCount(byte channelNumber)
        {
            // The first match is the primary node's channel, because nodes are searched in list
            // order.
            List<OutputChannelNode> outputChannelNodes = FindNodeForOutputChannel(channelNumber);
            if (outputChannelNodes.Count > 0)
            {
                return Convert.ToByte(outputChannelNodes[0].EldCount);
            }
            return 0;
        }

        /// <summary>
        /// Returns the primary node's type for a 1-based channel, or ELDs when no node has that
        /// number.
        /// </summary>
        public ELDType GetELDType(byte channelNumber)
        {
            List<OutputChannelNode> outputChannelNodes = FindNodeForOutputChannel(channelNumber);
            if (outputChannelNodes.Count > 0)
            {
                return outputChannelNodes[0].ELDType;
            }

            return ELDType.ELDs;
        }

        /// <summary>
        /// Returns the primary node's PLD for a 1-based channel whose type is not ELDs; otherwise a
        /// new empty PLD.
        /// </summary>
        public PLD GetPLD(byte channelNumber)
        {
            List<OutputChannelNode> outputChannelNodes = FindNodeForOutputChannel(channelNumber);
            if (outputChannelNodes.Count > 0)
            {
                // An Eld type has no PLD settings, so an empty PLD is returned.
                if (outputChannelNodes[0].ELDType != ELDType.ELDs)
                {
                    return outputChannelNodes[0].PLD;
                }
            }
            return new PLD();
        }


        /// <summary>
        /// Builds one EOL block per channel that should be requested for the given device. Channel
        /// indexes are 0-based and counted from the definition list.
        /// </summary>
        public List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(DeviceTypeId deviceId)
        {
            List<ConfigBlockLiveControl> ConfigBlockLiveControls = new List<ConfigBlockLiveControl>();

            for (int i = 0; i < amplifierOutputChannelDataSource.Count; i++)
            {
                // Backup channels are skipped, except in One2One mode where both channels of a
                // pair carry their own block.
                if (NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, i) && failoverMode != AmplifierFailoverMode.One2One) continue;
                ConfigBlockLiveControl eldLiveControl = null;

                if( SupportPLD || SupportELD )
                {
                    // Null when no tree node has the device id, and then nothing is added.
                    eldLiveControl = GetEOLLiveControlConfigBlock(deviceId, i);
                    if (eldLiveControl != null)
                    {
                        ConfigBlockLiveControls.Add(eldLiveControl);
                    }
                }
            }
            return ConfigBlockLiveControls;
        }

        /// <summary>
        /// Same filter as above, but the blocks are appended to the caller's list instead of being
        /// returned.
        /// </summary>
        public void GetLiveControlBlocksToSendImmediately(NetworkedAmplifierProcessor amplifier, List<ConfigBlockLiveControl> controlBlocks)
        {
            DeviceTypeId deviceId = amplifier.GetDeviceTypeId();

            for (int i = 0; i < amplifierOutputChannelDataSource.Count; i++)
            {
                if (NetworkedAmplifierProcessorManager.IsFailoverChannel(failoverMode, i) && failoverMode != AmplifierFailoverMode.One2One) continue;
                ConfigBlockLiveControl eldLiveControl = null;

                if (SupportPLD || SupportELD)
                {
                    eldLiveControl = GetEOLLiveControlConfigBlock(deviceId, i);
                    if( eldLiveControl != null )
                        controlBlocks.Add( eldLiveControl );
                }
            }
        }

        /// <summary>
        /// Returns true for any EOL block, even when the cast below fails and nothing is applied;
        /// other block types return false.
        /// </summary>
        public bool OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
        {
            byte channelNumber = liveControlBlock.GetChannelNumber();
            ConfigBlockTypes blockType = liveControlBlock.GUID.BlockId.BlockType;
            if (blockType == ConfigBlockTypes.BLOCK_EOL)
            {
                ConfigBlockEOL eldBlock = liveControlBlock as ConfigBlockEOL;
                if (eldBlock != null)
                {
                    // Overwrites the matching channel with the device's settings.
                    SetEOLLiveControlConfigBlock(eldBlock);
                    // Writes the received block to the console output.
                    Console.WriteLine("EOL Live Control Block received:");
                    Console.WriteLine(eldBlock.ToString());
                }
                return true;
            }
            return false;
        }

        /// <summary>
        /// Counts the ELD nodes actually assigned on the primary's channel, unlike GetEldCount,
        /// which returns the expected count.
        /// </summary>
        public byte GetAssignedEldCount(byte channelNumber)
        {
            List<OutputChannelNode> outputChannelNodes = FindNodeForOutputChannel(channelNumber);
            if (outputChannelNodes.Count > 0)
            {
                return Convert.ToByte(outputChannelNodes[0].ELDs.Count);
            }
            return 0;
        }

        /// <summary>
        /// Checks the expected ELD counts on each node, then builds temporary channel copies from
        /// the definitions and runs the ELD rules for each program source of a node without a
        /// primary.
        /// </summary>
        public List<string> ValidateELDAssignments()
        {
            List<string> validationErrors = new List<string>();

            // First generate the ANC channel data from the output channel defintions of each amp.
            bool isFailoverChassis = networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Chassis;
            // Counts are checked and channels built for each chassis node separately.
            foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
            {
                SortedDeviceAudioOutputChannelList amcChannels = new SortedDeviceAudioOutputChannelList();

                foreach( OutputChannelNode node in networkedAmplifierProcessorNode.OutputChannels )
                {
                    // A channel with no ELDs assigned is not reported. Example: expected 4 with 2
                    // assigned gives a Fewer message; expected 2 with 3 assigned gives More.
                    if ( (node.ELDs.Count > 0) && (node.ELDs.Count != node.EldCount))
                    {
                        string percentageText = node.ELDs.Count > node.EldCount ? Teltetia.Resource.Resources.IdMore : Teltetia.Resource.Resources.IdFewer;
                        string validationError = string.Format(Teltetia.Resource.Resources.IdChannelELDCountMismatch, node.ChannelNumber, percentageText, node.EldCount, node.ELDs.Count);
                        // With chassis failover the chassis node's Item text goes in front, so the
                        // user can tell which chassis is meant.
                        if (isFailoverChassis) validationError = String.Format("{0} {1}", networkedAmplifierProcessorNode.Item, validationError);
                        validationErrors.Add(validationError);
                    }

                    // ChannelNumber is 1-based, so data source entry N-1 must exist.
                    if (this.amplifierOutputChannelDataSource.Count >= node.ChannelNumber)
                    {
                        // Create a new channel for this output channel - this back creates the validation entity
                        // to be used to validate against the actual network entities.
                        Teltetia.Gui.Controls.DevicePanels.AmplifierOutputChannel defnOutputChannel = this.amplifierOutputChannelDataSource[node.ChannelNumber - 1];
                        DeviceAudioOutputChannel outputChannel = new DeviceAudioOutputChannel();
                        // The EQ lists are sized to the definition's arrays before CopyTo fills
                        // the channel.
                        for (int RoomEqIndex = 0; RoomEqIndex < defnOutputChannel.BiquadEqs.Length; RoomEqIndex++)
                        {
                            outputChannel.RoomEqs.Add(new DeviceBiquadEq());
                        }
                        for (int SpeakerEqIndex = 0; SpeakerEqIndex < defnOutputChannel.SpeakerEqs.Length; SpeakerEqIndex++)
                        {
                            outputChannel.SpeakerEqs.Add(new DeviceBiquadEq());
                        }
                        Teltetia.Gui.Controls.DevicePanels.AmplifierOutputChannel.CopyTo(defnOutputChannel, outputChannel);
                        CopyPLD copy = new CopyPLD();
                        // The channel's PLD and type come from the tree node, not from the
                        // definition.
                        copy.Copy(node.PLD, outputChannel.Pld);
                        outputChannel.ELDType = node.ELDType;
                        // Collected into a sorted channel list so they can be grouped into program
                        // sources.
                        amcChannels.Add(outputChannel);
                    }
                }

                // Program-source rules run only for nodes whose PrimaryNetworkedAmplifierProcessor
                // is null.
                if (networkedAmplifierProcessorNode.PrimaryNetworkedAmplifierProcessor == null)
                {
                    // Groups the temporary channels using the shown amplifier's failover mode.
                    List<ANCProgramSource> ancChannelList = NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(networkedAmplifierProcessor.FailoverMode, amcChannels);
                    foreach (ANCProgramSource ancChannel in ancChannelList)
                    {
                        foreach (DeviceAudioOutputChannel outputChannel in ancChannel.OutputChannels)
                        {
                            // A channel is checked when it is usable in the failover mode, or when
                            // it is not part of a 1:1 pair.
                            if (networkedAmplifierProcessorNode.OutputChannels[outputChannel.ChannelNumber - 1].IsAvailableInFailoverMode || networkedAmplifierProcessorNode.OutputChannels[outputChannel.ChannelNumber - 1].OneToOneChannelFailover == null)
                            {
                                // Every channel of a program source is validated with the zones of
                                // its lowest channel.
                                outputChannel.Zone = ancChannel.LowestOutputChannel.Zone;
                                outputChannel.EmergencyZone = ancChannel.LowestOutputChannel.EmergencyZone;
                                // Rule messages are added as they are, without a chassis prefix.
                                List<Teltetia.Gui.Config.ValidationMessage> errorMessages = Teltetia.Gui.Config.ValidationRuleELD.Validate(outputChannel, networkedAmplifierProcessorNode.NetworkedAmplifierProcessor, true);
                                foreach (Teltetia.Gui.Config.ValidationMessage errorMessage in errorMessages)
                                {
                                    validationErrors.Add(errorMessage.Message);
                                }
                            }
                        }
                    }
                }
            }
            return validationErrors;
        }

        /// <summary>
        /// Returns the channel nodes with this 1-based number on every chassis, primary first;
        /// empty when there is none.
        /// </summary>
        private List<OutputChannelNode> FindNodeForOutputChannel(byte channelNumber)
        {
            List<OutputChannelNode> list = new List<OutputChannelNode>();
            foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
            {
                foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                {
                    if (outputChannelNode.ChannelNumber == channelNumber) list.Add(outputChannelNode);
                }
            }
            return list;
        }

        /// <summary>
        /// Re-runs the tree filter, which hides backup channels according to the failover mode,
        /// then reloads the grid.
        /// </summary>
        public void FilterNodes()
        {
            eldAssignmentTreeList.FilterNodes();
            LoadAnyOnlineELDsIntoTheAvailableELDsList();
        }

        /// <summary>
        /// Renames the chassis nodes: the first gets the name, and any later one gets the failover
        /// form of it. Nothing happens before the tree has nodes.
        /// </summary>
        public void SetNetworkedAmplifierProcessorName(string name)
        {
            if (eldAssignmentTreeList.Nodes.Count > 0)
            {
                bool primary = false;
                for (int i = 0; i < networkedAmplifierProcessorNodes.Count; i++)
                {
                    NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = networkedAmplifierProcessorNodes[i];
                    if (primary == false)
                    {
                        networkedAmplifierProcessorNode.SetName(name);
                        primary = true;
                    }
                    else
                    {
                        networkedAmplifierProcessorNode.SetName(ResourceService.FormatFailoverAmplifierName(name));
                    }
                    // ResetItem makes the tree show the new name.
                    networkedAmplifierProcessorNodes.ResetItem(i);
                }
            }
        }

        /// <summary>
        /// Renames the channel with this 1-based number on every chassis.
        /// </summary>
        public void SetOutputChannelName(byte channelNumber, string name)
        {
            if (eldAssignmentTreeList.Nodes.Count > 0)
            {
                foreach (OutputChannelNode outputChannelNode in FindNodeForOutputChannel(channelNumber))
                {
                    outputChannelNode.SetName(name);
                }
            }
        }

        /// <summary>
        /// Reapplies failover rules to every channel of both chassis. An Eld type with a count of 0
        /// becomes None. Availability comes from IsChannelAvailableInFailoverMode. In 1:1 mode the
        /// pair links are set or cleared. In 3:1 and 1:2 mode, channels whose Failover flag is off
        /// lose all ELDs and their type.
        /// </summary>
        private void UpdateIgnoredChannel()
        {
            // Does nothing until the tree is loaded and the availability callback is set.
            if (networkedAmplifierProcessorNodes != null && IsChannelAvailableInFailoverMode != null)
            {
                // Both chassis get the same rules, indexed by 0-based channel.
                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                {
                    for (int i = 0; i < networkedAmplifierProcessorNode.OutputChannels.Count; i++)
                    {
                        if ((networkedAmplifierProcessorNode.OutputChannels[i].ELDType == ELDType.ELDs) && 
                            (networkedAmplifierProcessorNode.OutputChannels[i].EldCount == 0))
                        {
                            networkedAmplifierProcessorNode.OutputChannels[i].ELDType = ELDType.None;
                        }
                        // Availability is asked for with the same index on both chassis.
                        networkedAmplifierProcessorNode.OutputChannels[i].IsAvailableInFailoverMode = IsChannelAvailableInFailoverMode(i);
                        // In One2One mode only even indexes that have a partner set links, for
                        // both channels of the pair. Example with 8 definitions: pairs (0,1),
                        // (2,3), (4,5) and (6,7); odd indexes are handled through their even
                        // partner.
                        if (failoverMode == AmplifierFailoverMode.One2One)
                        {
                            // Handle the 1 to 1 case
                            if ((i % 2) == 0 && i < (amplifierOutputChannelDataSource.Count - 1) )
                            {
                                if ( amplifierOutputChannelDataSource[i].Failover )
                                {
                                    // Links go both ways, so either channel of the pair finds its
                                    // partner.
                                    networkedAmplifierProcessorNode.OutputChannels[i].OneToOneChannelFailover = networkedAmplifierProcessorNode.OutputChannels[i + 1];
                                    networkedAmplifierProcessorNode.OutputChannels[i + 1].OneToOneChannelFailover = networkedAmplifierProcessorNode.OutputChannels[i];
                                }
                                else
                                {
                                    // A pair whose Failover flag is off is unlinked on both sides.
                                    networkedAmplifierProcessorNode.OutputChannels[i].OneToOneChannelFailover = null;
                                    networkedAmplifierProcessorNode.OutputChannels[i + 1].OneToOneChannelFailover = null;
                                }

                            }
                        }
                        else
                        {
                            // Any mode other than One2One drops all pair links.
                            networkedAmplifierProcessorNode.OutputChannels[i].OneToOneChannelFailover = null;

                            // Handle the failover cases with backup channels
                            if (failoverMode == AmplifierFailoverMode.Three2One || failoverMode == AmplifierFailoverMode.Seven2One)
                            {
                                // Check for disabling the ELDs - 
                                if (i < amplifierOutputChannelDataSource.Count && amplifierOutputChannelDataSource[i].Failover == false )
                                {
                                    // The count is taken first because RemoveELDNode shrinks the
                                    // list. The loop always removes item 0.
                                    int eldCount = networkedAmplifierProcessorNode.OutputChannels[i].ELDs.Count;
                                    // needs a second pass for ELDNode update
                                    for (int eldIndex = 0; eldIndex < eldCount; eldIndex++)
                                    {
                                        RemoveELDNode(networkedAmplifierProcessorNode.OutputChannels[i].ELDs[0]);
                                    }
                                    // Type and expected count are cleared after the ELDs, so the
                                    // channel ends as None with a count of 0.
                                    networkedAmplifierProcessorNode.OutputChannels[i].ELDType = ELDType.None;
                                    networkedAmplifierProcessorNode.OutputChannels[i].EldCount = 0;
                                }
                            }
                        }
                        // The status of every channel is refreshed, whatever the mode.
                        networkedAmplifierProcessorNode.OutputChannels[i].UpdateStatus(false);
                    }
                }
                // Repaints the tree with the new availability and types.
                eldAssignmentTreeList.Refresh();
            }
        }

        /// <summary>
        /// Copies the ELD type and settings from the primary channel of a 1:1 pair to the backup.
        /// With 1-based numbers, an odd channel is the primary and the next even channel its
        /// backup: channel 2 backs up channel 1. A channel without a pair partner is left
        /// unchanged.
        /// </summary>
        private void UpdateData1To1LinkedFailoverChannel(OutputChannelNode outputChannel, bool clearELDs = false)
        {
            // The defaults treat the given channel as the primary; the check below swaps the roles
            // for an even channel number.
            OutputChannelNode primaryOutputChannel = outputChannel; ;
            OutputChannelNode backupOutputChannel = outputChannel.OneToOneChannelFailover;

            if ((outputChannel.ChannelNumber % 2) == 0)
            {
                primaryOutputChannel = outputChannel.OneToOneChannelFailover;
                backupOutputChannel = outputChannel;
            }
            // A channel without a pair link has a null partner, and nothing is copied.
            if (backupOutputChannel != null && primaryOutputChannel != null)
            {
                // copy Type
                backupOutputChannel.ELDType = primaryOutputChannel.ELDType;
                // A backup channel that is not of type Eld gets the primary's PLD settings and a
                // count of 0. Its assigned ELDs are always removed.
                if (backupOutputChannel.ELDType != ELDType.ELDs)
                {
                    backupOutputChannel.PLD = primaryOutputChannel.PLD;
                    backupOutputChannel.EldCount = 0;
                    clearELDs = true;
                }
                else
                {
                    // A backup of type ELDs copies only the expected count and keeps its assigned
                    // ELDs, unless clearELDs was passed in.
                    backupOutputChannel.EldCount = primaryOutputChannel.EldCount;
                }
                // remove eld

                if (clearELDs)
                {
                    // The count is taken first because RemoveELDNode shrinks the list. The loop
                    // always removes item 0.
                    int eldCount = backupOutputChannel.ELDs.Count;
                    for (int eldIndex = 0; eldIndex < eldCount; eldIndex++)
                    {
                        RemoveELDNode(backupOutputChannel.ELDs[0]);
                    }
                }
            }
        }
            
        /// <summary>
        /// Commands for UpdatePLDControlState: StartDetection, StopDetection and DisableAll set the
        /// buttons' Enabled state, VisibleAll and HideAll set their Visible state, and
        /// ConfigNotInSync and ConfigInSync show or hide the calibration warning strip.
        /// </summary>
        enum PLDControlState
        {
            StartDetection,
            StopDetection,
            DisableAll,
            VisibleAll,
            HideAll,
            ConfigNotInSync,
            ConfigInSync
        }

        /// <summary>
        /// Applies one command. Each command changes only the controls it names, so the enabled and
        /// visible states are set independently of each other.
        /// </summary>
        private void UpdatePLDControlState(PLDControlState enableState)
        {

            switch (enableState)
            {
                case PLDControlState.StartDetection:
                    // Without live control, both Start and Stop fall back to DisableAll.
                    if (!liveController.LiveControlTxEnabled)
                    {
                        UpdatePLDControlState(PLDControlState.DisableAll);
                        break;
                    }
                    bool pldUncalibrated = false;
                    bool hasALPD = false;

                    // Only the primary node is scanned. Example: one calibrated PLD channel and
                    // one failed one enable both start buttons; if every PLD channel is
                    // calibrated, only detectAllPLDsButton is enabled.
                    foreach (OutputChannelNode node in GetPrimaryAmplifierNode().OutputChannels)
                    {
                        if (ELDDefaultAndLimits.IsPLD(node.ELDType)) 
                        {
                            hasALPD = true;
                            if (node.PldDetectionStatus != PLDDetectionStatus.Calibrated)
                            {
                                pldUncalibrated = true;
                            }
                        }
                    }
                    // While the type popup is open, both start buttons stay disabled.
                    bool eldPopupVisible = false;
                    if ((eldPopUpEdit != null) && (eldPopUpEdit.PopupControl != null))
                    {
                         eldPopupVisible = eldPopUpEdit.PopupControl.Visible;
                    }

                    detectAllPLDsButton.Enabled = hasALPD && !eldPopupVisible;
                    detectAllUncalibratedPLDsButton.Enabled = pldUncalibrated && !eldPopupVisible;
                    // Stop is enabled only while a run is active.
                    stopPLDDetectionButton.Enabled = false;
                    break;

                case PLDControlState.StopDetection:
                    if (!liveController.LiveControlTxEnabled)
                    {
                        UpdatePLDControlState(PLDControlState.DisableAll);
                        break;
                    }
                    detectAllPLDsButton.Enabled = false;
                    detectAllUncalibratedPLDsButton.Enabled = false;
                    stopPLDDetectionButton.Enabled = true;
                    break;

                case PLDControlState.DisableAll:
                    detectAllPLDsButton.Enabled = false;
                    detectAllUncalibratedPLDsButton.Enabled = false;
                    stopPLDDetectionButton.Enabled = false;
                    break;

                case PLDControlState.VisibleAll:
                    detectAllPLDsButton.Visible = true;
                    detectAllUncalibratedPLDsButton.Visible = true;
                    stopPLDDetectionButton.Visible = true;
                    break;

                case PLDControlState.HideAll:
                    detectAllPLDsButton.Visible = false;
                    detectAllUncalibratedPLDsButton.Visible = false;
                    stopPLDDetectionButton.Visible = false;
                    break;

                case PLDControlState.ConfigNotInSync:
                    // BringToFront keeps the strip above the tree.
                    configNotInSyncPanel.BringToFront();
                    configNotInSyncPanel.Visible = true;
                    break;

                case PLDControlState.ConfigInSync:
                    configNotInSyncPanel.SendToBack();
                    configNotInSyncPanel.Visible = false;
                    break;
            }
        }
            
        /// <summary>
        /// Enables assign, new and remove from the focused tree node, the number of selected grid
        /// rows and the device's ELD limit.
        /// </summary>
        private void UpdateELDButtonState()
        {
            bool isELDEditable = false;
            bool canRemoveELD = false;
            // The limit comes from the active chassis' device type.
            int numAvailableELDs = Teltetia.Devices.ELDDefaultAndLimits.GetMaximumNumberOfELDs(GetActiveAmplifier().DeviceType);

            // The free capacity starts at the device maximum and is reduced by the ELDs already on
            // the focused channel. A channel of another type gets no capacity at all.
            BaseNode baseNode = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as BaseNode;
            if (baseNode != null)
            {
                // A focused ELD node counts its channel's ELDs, and can always be removed.
                if (baseNode is ELDNode)
                {
                    ELDNode eldNode = baseNode as ELDNode;
                    numAvailableELDs -= eldNode.OutputChannelNode.ELDs.Count;
                    isELDEditable = true;
                    canRemoveELD = true;
                }
                else if (baseNode is OutputChannelNode)
                {
                    OutputChannelNode outputChannelNode = baseNode as OutputChannelNode;

                    if (outputChannelNode.ELDType == ELDType.ELDs)
                    {
                        numAvailableELDs -= outputChannelNode.ELDs.Count;
                        isELDEditable = true;
                        // Remove is offered only when the channel has ELDs.
                        canRemoveELD = outputChannelNode.ELDs.Count > 0;
                    }
                    else
                    {
                        // A non-ELDs channel gets no capacity; a focused chassis node leaves
                        // isELDEditable false, so nothing can be assigned to it.
                        numAvailableELDs = 0;
                    }
                }
            }

            int amountSelected = availableELDsGridView.GetSelectedRows().Length;

            // Assigning is allowed only when the whole selection fits into the remaining capacity.
            // Example: maximum 8 with 6 assigned accepts up to 2 selected rows.
            if ((isELDEditable) && (amountSelected > 0) && (amountSelected <= numAvailableELDs))
            {
                shiftRightButton.Enabled = true;
            }
            else
            {
                shiftRightButton.Enabled = false;
            }

            // Manual add needs room for one more ELD. Example: a maximum of 8 with 8 assigned
            // disables it.
            if (isELDEditable && numAvailableELDs > 0)
            {
                specifyManuallyButton.Enabled = true;
            }
            else
            {
                specifyManuallyButton.Enabled = false;
            }

            if (canRemoveELD && eldAssignmentTreeList.FocusedNode != null)
            {
                shiftLeftButton.Enabled = true;
            }
            else
            {
                shiftLeftButton.Enabled = false;
            }
        }

        /// <summary>
        /// The secondary chassis is skipped along with this amplifier, so assignments on the backup
        /// never count as "elsewhere".
        /// </summary>
        private bool IsELDAssignedSomewhereElseInWorld(string macAddress)
        {
            // All amplifiers in the world are scanned, not only primaries. The loop variable hides
            // the field; this.networkedAmplifierProcessor is the amplifier shown here.
            foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in networkedAmplifierProcessor.World.GetNetworkedAmplifierProcessors())
            {
                if (networkedAmplifierProcessor == this.networkedAmplifierProcessor) continue;
                if (networkedAmplifierProcessor == this.networkedAmplifierProcessor.Secondary) continue;
                foreach (DeviceAudioOutputChannel outputChannel in networkedAmplifierProcessor.OutputChannels)
                {
                    foreach (ELD eld in outputChannel.ELDs)
                    {
                        if (eld.MACAddress == macAddress) return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The text comes from the focused tree node, not from e.Value; e.Value only needs to be
        /// non-null.
        /// </summary>
        private void OnELDPopUpCustomDisplayText(object sender, DevExpress.XtraEditors.Controls.CustomDisplayTextEventArgs e)
        {
            if (e.Value != null)
            {
                BaseNode baseNode = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as BaseNode;
                if (baseNode is OutputChannelNode)
                {
                    OutputChannelNode node = baseNode as OutputChannelNode;
                    e.DisplayText = GetELDTypeText(node);
                }
            }
        }

        /// <summary>
        /// Status reports arrive for any world; only the shown amplifier's world is handled.
        /// </summary>
        private void OnELDStatusUpdated(ELDStatusUpdatedEventArgs e)
        {
            // This event may occur after the form has closed. Check it has been instantiated.
            if (networkedAmplifierProcessor != null && networkedAmplifierProcessor.World.Id == e.World)
            {
                // BeginInvoke raises this handler again on the UI thread with the same arguments.
                if (InvokeRequired)
                {
                    // Status events may arrive on network threads. The handler re-queues itself on
                    // the UI thread before touching bound lists.
                    BeginInvoke(new ELDStateUpdatedHandler(OnELDStatusUpdated), e);
                }
                else
                {
                    AddOrUpdateELDStatus(e.MACAddress, e.Device, e.Channel, e.HasBeenConnected, e.InFault, e.Online);
                }
            }
        }

        /// <summary>
        /// After the network is verified, every assigned ELD is shown offline until fresh statuses
        /// arrive, and the grid is rebuilt from the status service.
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerified), sender, e);
            }
            else
            {
                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                {
                    foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                    {
                        foreach (ELDNode node in outputChannelNode.ELDs)
                        {
                            node.UpdateELDStatusAsOffline();
                        }
                        outputChannelNode.UpdateStatus(false);
                    }
                }

                // Cleared before refilling, so ELDs that are no longer reported leave the grid.
                availableELDs.Clear();
                List<ELD1Status> eldStatuses = Teltetia.Network.Services.ELDStatusService.GetStatusOfELD1sInWorld(networkedAmplifierProcessor.World.Id);
                foreach (ELD1Status eldStatus in eldStatuses)
                {
                    AddOrUpdateELDStatus(eldStatus.MACAddress, eldStatus.Device, eldStatus.Channel, eldStatus.HasBeenConnected, eldStatus.InFault, eldStatus.IsOnline);
                }
                // The warning is shown when the server is not in sync or when local channel edits
                // have not been sent yet.
                bool configSynched = (ConfigServerService.State == ConfigState.Compiled || ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange);
                ShowConfigurationNotMatching(!configSynched || configDirty );
                // The buttons follow the last known running state.
                UpdatePLDControlState(pldDetectionRunning ? PLDControlState.StopDetection : PLDControlState.StartDetection);
            }
        }

        /// <summary>
        /// When the network is restricted, all live status is dropped: statuses reset, sequence
        /// numbers invalidated, the grid emptied and any run stopped locally without telling the
        /// device.
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkRestricted), sender, e);
            }
            else
            {
                // Invalidated first, so metering still in flight is dropped.
                InvalidateSequenceNumber();
                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                {
                    foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                    {
                        foreach (ELDNode eldNode in outputChannelNode.ELDs)
                        {
                            eldNode.ResetStatus();
                        }
                        outputChannelNode.ResetStatus();
                        outputChannelNode.UpdateStatus(false);
                    }
                    networkedAmplifierProcessorNode.ResetStatus();
                }
                // RefreshDataSource rereads the virtual tree after the status resets.
                eldAssignmentTreeList.RefreshDataSource();
                availableELDs.Clear();

                // Raises PldDetectionChanged if a run was active.
                PLDDetectionRunning = false;
                // Stopped and offline: uncalibrated PLD channels show NeedCalibration and are
                // marked offline.
                SetBackPLDProgressAndStatus(true, false);
                // The buttons end disabled, even though the PLDDetectionRunning setter just set
                // them for a start.
                UpdatePLDControlState(PLDControlState.DisableAll);
            }
        }

        /// <summary>
        /// The warning is hidden only when the network is verified, the server reports Compiled or
        /// NeedsCompileForLiveControlChange, and configDirty is false.
        /// </summary>
        private void OnConfigServiceStateChanged(object sender, System.EventArgs e)
        {
            // triggered by config manager level - or by config messages
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnConfigServiceStateChanged), sender, e);
            }
            else
            {
                if (NetworkService.IsSecurityVerified)
                {
                    if (ConfigServerService.State == ConfigState.Compiled || ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange)
                    {
                        // A dirty local config keeps the warning visible even when the server
                        // reports being in sync.
                        if (configDirty == false)
                        {
                            ShowConfigurationNotMatching(false);
                            return;
                        }
                    }
                }
                // Every other case shows the warning.
                ShowConfigurationNotMatching(true);
            }
        }

        /// <summary>
        /// Reacts to device status for the primary amplifier and, in Chassis mode, for its
        /// secondary.
        /// </summary>
        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), e);
            }
            else if (networkedAmplifierProcessor != null)
            {
                // Calibration state follows the primary device only.
                if (e.Device == networkedAmplifierProcessor.GetDeviceTypeId())
                {
                    // Going offline ends any run locally and disables the buttons.
                    if (e.IsOnline == false)
                    {
                        PLDDetectionRunning = false;
                        SetBackPLDProgressAndStatus(true, false);
                        UpdatePLDControlState(PLDControlState.DisableAll);
                    }
                    // When no run is active, the buttons follow the device's online state.
                    if( supportPLD )
                        if( pldDetectionRunning == false )
                            UpdatePLDControlState(e.IsOnline ? PLDControlState.StartDetection : PLDControlState.DisableAll);
                }

                // Chassis node status is tracked only in Chassis failover mode and only for this
                // amplifier's world.
                if (e.World == networkedAmplifierProcessor.World.Id && networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Chassis)
                {
                    if (e.Device == networkedAmplifierProcessor.GetDeviceTypeId())
                    {
                        for (int i = 0; i < networkedAmplifierProcessorNodes.Count; i++)
                        {
                            NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = networkedAmplifierProcessorNodes[i];
                            if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor == networkedAmplifierProcessor)
                            {
                                // The node is also refreshed when it was shown offline and now
                                // reports online, even if UpdateAmplifierStatus reports no change.
                                bool becomeOnline = (networkedAmplifierProcessorNode.Status == Teltetia.Resource.Resources.IdOffline && e.IsOnline);
                                // Assigned ELDs are refreshed only when the chassis row changed or
                                // came back online.
                                if (networkedAmplifierProcessorNode.UpdateAmplifierStatus(e.IsOnline,
                                    DeviceService.IsChassisActive(networkedAmplifierProcessor.World.Id, networkedAmplifierProcessor.GetDeviceTypeId()))
                                            || becomeOnline)
                                {
                                    networkedAmplifierProcessorNodes.ResetItem(i);
                                    foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                                    {
                                        foreach (ELDNode eldNode in outputChannelNode.ELDs)
                                        {
                                            UpdateAssignedELDStatus(eldNode);
                                        }
                                    }
                                }
                                // Stops after the matching node.
                                break;
                            }
                        }
                    }
                    else if (e.Device == networkedAmplifierProcessor.Secondary.GetDeviceTypeId())
                    {
                        for (int i = 0; i < networkedAmplifierProcessorNodes.Count; i++)
                        {
                            NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = networkedAmplifierProcessorNodes[i];
                            if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor == networkedAmplifierProcessor.Secondary)
                            {
                                if (networkedAmplifierProcessorNode.UpdateAmplifierStatus(e.IsOnline,
                                    DeviceService.IsChassisActive(networkedAmplifierProcessor.World.Id, networkedAmplifierProcessor.Secondary.GetDeviceTypeId())))
                                {
                                    networkedAmplifierProcessorNodes.ResetItem(i);
                                    foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                                    {
                                        foreach (ELDNode eldNode in outputChannelNode.ELDs)
                                        {
                                            UpdateAssignedELDStatus(eldNode);
                                        }
                                    }
                                }
                                // Stops after the matching node.
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The control registers itself for the primary device. A separate sink with mask 0 is
        /// created for the secondary chassis when one exists.
        /// </summary>
        public void RegisterMetering()
        {
            // The flag is set before registering, because both metering handlers drop data while
            // it is false.
            registeredForMetering = true;
            MeteringService.RegisterMeteringSink(this);

            // register the second metering device if there is a backup chassis
            if (networkedAmplifierProcessor.Secondary != null)
            {
                // Mask 0 is passed for the secondary device; its data goes to
                // OnFailoverMeteringDataArrived.
                failoverMeteringSink = new MeteringSink(networkedAmplifierProcessor.World.Id, networkedAmplifierProcessor.Secondary.GetDeviceTypeId(), (uint)0, "Failover ELD");
                failoverMeteringSink.MeteringDataArrived += new MeteringDataArrivedHandler(OnFailoverMeteringDataArrived);
                MeteringService.RegisterMeteringSink(failoverMeteringSink);
            }
        }

        /// <summary>
        /// Clears the flag first so that late metering is dropped, then unregisters this sink and,
        /// when present, the failover sink.
        /// </summary>
        public void UnregisterMetering()
        {
            registeredForMetering = false;
            MeteringService.UnregisterMeteringSink(this);
            if (failoverMeteringSink != null)
            {
                // The failover sink is closed before it is unregistered.
                failoverMeteringSink.CloseMeteringSink();
                MeteringService.UnregisterMeteringSink(failoverMeteringSink);
            }
        }

        /// <summary>
        /// Writes -100 into every channel slot. This is outside the 1..16777215 range that
        /// NewSequenceNumber produces, so PLD metering carrying a number that range issued is
        /// discarded until a new calibration run sets fresh numbers.
        /// </summary>
        private void InvalidateSequenceNumber()
        {
            // Only existing slots are overwritten; the number of slots stays the same.
            for (int i = 0; i < pldMeteringSequenceNumber.Count; i++ )
            {
                pldMeteringSequenceNumber[i] = -100;
            }
        }

        /// <summary>
        /// Channel numbers are 1-based: channel 1 reads slot 0. A channel above the list size
        /// returns 0 instead of throwing.
        /// </summary>
        private long GetSequenceNumber(uint channelNumber)
        {
            // The list gets one entry per output channel in SetControlDetail. Until then it is
            // empty, and every lookup here returns 0.
            if (channelNumber <= pldMeteringSequenceNumber.Count)
            {
                // Channel 0 would index -1, so callers must pass 1-based numbers.
                return pldMeteringSequenceNumber[(int)channelNumber-1];
            }
            return 0;
        }

        /// <summary>
        /// Returns the next sequence number for a 1-based channel and stores it as the one that
        /// incoming metering must match. A stored value of zero or less (for example the -100 set
        /// by InvalidateSequenceNumber) restarts the count at 1. Example: stored 5 gives 6, stored
        /// -100 gives 1, stored 16777215 wraps to 1. A channel beyond the list returns 0 and stores
        /// nothing.
        /// </summary>
        private uint NewSequenceNumber(uint channelNumber)
        {
            if (channelNumber <= pldMeteringSequenceNumber.Count)
            {
                uint count = 0;
                // Make sure that we have a invalid number there
                if (pldMeteringSequenceNumber[(int)channelNumber - 1] > 0)
                {
                    // Only a positive stored value carries over; zero or a negative value restarts
                    // the count.
                    count = (uint)pldMeteringSequenceNumber[(int)channelNumber - 1];
                }
                // The count stays in 1..16777215, so it fits 24 bits and never produces 0 or a
                // negative value.
                count += 1;
                // trim to 24 bit (0xFFFFFF)
                if( count > 16777215 )
                    count = 1;
                // The stored value is what later metering for this channel must carry.
                pldMeteringSequenceNumber[(int)channelNumber - 1] = count;
                return count;
            }
            return 0;
        }

        /// <summary>
        /// Handles metering from the secondary chassis' sink. It does the same work as
        /// NotifyMeteringDataArrived, with a different node filter for channel activity.
        /// </summary>
        private void OnFailoverMeteringDataArrived(IMeteringSink sink, List<BaseMeteringData> meterData)
        {
            if (InvokeRequired)
            {
                // Metering can arrive on other threads; the handler queues itself on the UI thread
                // and returns.
                BeginInvoke(new MeteringDataArrivedHandler(OnFailoverMeteringDataArrived), sink, meterData);
                return;
            }
            // Data that arrives after UnregisterMetering is dropped.
            if (RegisteredForMetering == true)
            {
                foreach (BaseMeteringData meteringData in meterData)
                {
                    SimpleMeteringData simpleMeteringData = meteringData as SimpleMeteringData;

                    // handle metering for availble channels
                    if (simpleMeteringData != null)
                    {
                        // Only ChannelActive data updates channel availability; other simple data
                        // is ignored.
                        if (simpleMeteringData.DataType == MeteringDataTypes.ChannelActive)
                        {
                            // Channels are numbered from 1 up to the number of meter entries.
                            for (byte channel = 1; channel <= simpleMeteringData.MeterData.Count; channel++)
                            {
                                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                                {
                                    // Metering from the failover sink only updates nodes whose
                                    // processor has no Secondary.
                                    if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.Secondary == null)
                                    {
                                        foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                                        {
                                            // Do not update if eld popup edit is visible - because it calls a new deveice status query in background which 
                                            // in return resets the popup values to its current values
                                            if (outputChannelNode.ChannelNumber == channel && !eldPopUpEdit.ELDSettingsControl.Visible)
                                            {
                                                // no need to update if everything still off line, only process further if we are dealing with ELDs
                                                if (outputChannelNode.UpdateChannelAvailability(simpleMeteringData.GetChannelIsOnline(channel), simpleMeteringData.GetChannelActive(channel), simpleMeteringData.GetChannelInFault(channel), simpleMeteringData.GetChannelIsInstalled(channel), simpleMeteringData.GetPLDStatus(channel))
                                                    && outputChannelNode.ELDType == ELDType.ELDs)
                                                {
                                                    // Assigned ELDs are refreshed only on ELDs-type
                                                    // channels whose availability changed.
                                                    foreach (ELDNode eldNode in outputChannelNode.ELDs)
                                                    {
                                                        UpdateAssignedELDStatus(eldNode);
                                                    }
                                                }
                                                // Channel numbers are unique within a node, so the
                                                // search stops at the first match; the outer break
                                                // then ends the search after the first node handled.
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                        // handle metering for PLD
                    else
                    {
                        
                        // Any data that is not simple metering is treated as possible PLD
                        // metering, and only when PLD is supported.
                        if (SupportPLD)
                        {
                            PLDMeteringData pldMeteringMessage = meteringData as PLDMeteringData;
                            if (pldMeteringMessage != null)
                            {
                                // Run through all amplifiers to find the correct output channel to update
                                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                                {
                                    // dont update if not currently active
                                    // also. if the sequence number does not match the most resent send to that channel
                                    if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor != GetActiveAmplifier())
                                        continue;

                                    // Drops PLD metering left over from an earlier or stopped run.
                                    // Only the sequence number last stored for that channel is
                                    // accepted.
                                    if (pldMeteringMessage.AutocharacterisationSequenceNumber != GetSequenceNumber(pldMeteringMessage.ChannelNumber))
                                        continue;
                                    
                                    // Only the active chassis node with a matching sequence number
                                    // reaches the calibration steps.
                                    HandlePLDMetering(networkedAmplifierProcessorNode, pldMeteringMessage);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Runs the two-step PLD calibration for the one channel named in the metering data. Step 1
        /// is a wideband chirp that looks for a notch; step 2 is a tone at that notch that measures
        /// the nominal impedance. Channels whose ELDType is not a PLD are ignored.
        /// </summary>
        private void HandlePLDMetering(NetworkedAmplifierProcessorNode amplifierNode, PLDMeteringData pldMeteringData)
        {
            // Looks for the channel with the metering's channel number in this chassis node.
            foreach (OutputChannelNode outputChannel in amplifierNode.OutputChannels)
            {
                if (outputChannel.ChannelNumber == pldMeteringData.ChannelNumber)
                {
                    if( ELDDefaultAndLimits.IsPLD(outputChannel.ELDType) )
                    {
                        // Wideband data belongs to step 1. When the test ends below 100 %
                        // convergence it counts as aborted; at 100 % the notch is searched.
                        if (pldMeteringData.StimulsSource == ImpedanceMonitoringStimulusSource.Chirp)
                        {
                            // The test has finished, so either its result or an abort is handled
                            // below.
                            if (pldMeteringData.TestInProgress == false)
                            {
                                if (pldMeteringData.DataConvergeProgress < 100)
                                {
                                    // this means the test was aborted 
                                    PLDCalibrationFailed(outputChannel);
                                }
                                else
                                {
                                    // One bit per channel, 1-based: channel 1 is bit 0x1, channel
                                    // 3 is 0x4. Data for a channel whose bit is not set in the
                                    // running mask is ignored.
                                    int mask = 1 << (outputChannel.ChannelNumber-1);
                                    // Example: mask 0x5 runs channels 1 and 3; data for channel 2
                                    // gives 0x5 & 0x2 = 0 and is ignored.
                                    if( (pldDetectionRunningMask & mask) > 0 )
                                    {
                                        // The last argument only controls writing a detection log
                                        // from the command-line options.
                                        PLDNotchAlgorithm notchAlgorithm = new PLDNotchAlgorithm(amplifierNode.NetworkedAmplifierProcessor, 0, (int)pldMeteringData.ChannelNumber, Teltetia.Gui.Program.CommandLineArguments.WritePLDDetectionLog);
                                        // grab the datapoints into a class that can do the notch processing

                                        notchAlgorithm.AddData(pldMeteringData.Impedance, 
                                            PLDNotchAlgorithm.SmoothDataPoints(pldMeteringData.Impedance),
                                            pldMeteringData.Frequencies);

                                        // Filled by FindNotch; the defaults only matter for
                                        // logging.
                                        float centreFrequency = 0.0f;
                                        float impedance = 0.0f;
                                        NetworkServiceConsole.LogToConsole(this, string.Format("PLD Chirp finished channel {0}", outputChannel.ChannelNumber));
                                        // FindNotch returns true, with a centre frequency and an
                                        // impedance, when it finds a notch for this device type.
                                        if (notchAlgorithm.FindNotch(amplifierNode.NetworkedAmplifierProcessor.DeviceType, out centreFrequency, out impedance))
                                        {
                                            NetworkServiceConsole.LogToConsole(this, string.Format("PLD Notch CF {0}, Impedance {1} Ohm on channel {2}", centreFrequency, impedance, outputChannel.ChannelNumber));
                                            // Step 1 is done, so the bar jumps to the halfway
                                            // mark. Step 2 then fills 50..100.
                                            outputChannel.SetProgress(50);
                                            // send command for tone stimulus with central frequency and limit function.
                                            uint sequenceCount = NewSequenceNumber(pldMeteringData.ChannelNumber);
                                            // A new sequence number was just stored for this
                                            // channel, so late chirp metering is now dropped and
                                            // only tone metering with the new number passes. The
                                            // centre frequency is saved so that step 2 can search
                                            // around it.
                                            outputChannel.PLD.CentreFrequency = centreFrequency;
                                            // The tone block carries the channel, the notch
                                            // frequency and the new sequence number.
                                            ConfigBlockPLDChirp pldTone = new ConfigBlockPLDChirp(amplifierNode.NetworkedAmplifierProcessor.DeviceType, amplifierNode.NetworkedAmplifierProcessor.Id, outputChannel.ChannelNumber, centreFrequency, sequenceCount, BusinessLayer.Project.IsTeltetiaReleaseVersion);
                                            // Sent immediately to this chassis' device, without
                                            // going through liveController.
                                            LiveControlService.UpdateLiveControlValueImmediately(amplifierNode.NetworkedAmplifierProcessor.World.Id, new DeviceTypeId(amplifierNode.NetworkedAmplifierProcessor.DeviceType, amplifierNode.NetworkedAmplifierProcessor.Id), pldTone);
                                        }
                                        else
                                        {
                                            // No notch was found. The frequency at which the
                                            // reported impedance occurs is searched only so it can
                                            // be logged, and stays -1 when no point matches
                                            // exactly.
                                            centreFrequency = -1.0f;
                                            // Looks for the point whose impedance equals the
                                            // reported one exactly.
                                            foreach (ImpedancePoint impedancePoint in notchAlgorithm.ImpedanceDataPoints)
                                            {
                                                if (impedancePoint.Impedance == impedance)
                                                {
                                                    centreFrequency = impedancePoint.Frequency;
                                                    break;
                                                }
                                            }
                                            NetworkServiceConsole.LogToConsole(this, string.Format("PLD Notch not found on channel {0}. Lowest Impedance {1} Ohm at CF {2}", outputChannel.ChannelNumber, impedance, centreFrequency));
                                            // A missing notch fails the channel just as an abort
                                            // does.
                                            PLDCalibrationFailed(outputChannel);
                                        }
                                    }
                                }
                            }
                            else
                            {
                                // Wideband metering still in progress also switches the panel into
                                // the running state. This covers a run that was started elsewhere
                                // or retried.
                                PLDDetectionRunning = true;
                                // Chirp data still in progress marks the channel as in step 1.
                                outputChannel.PldDetectionStatus = PLDDetectionStatus.InProgressStep1;
                                // first step covers the first half of the progress
                                if (outputChannel.PldDetectionProgress < pldMeteringData.DataConvergeProgress / 2)
                                {
                                    // Example: convergence 40 shows 20; a lower value never moves
                                    // the bar back.
                                    outputChannel.SetProgress(pldMeteringData.DataConvergeProgress / 2);
                                }
                            }
                        }
                        else if (pldMeteringData.StimulsSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
                        {
                            // Tone data belongs to step 2. As in step 1, ending below 100 %
                            // convergence means the test was aborted.
                            if (pldMeteringData.TestInProgress == false)
                            {
                                if (pldMeteringData.DataConvergeProgress < 100)
                                {
                                    // this means the test was aborted 
                                    PLDCalibrationFailed(outputChannel);
                                }
                                else
                                {
                                    // Invalidates further tone metering for this channel. The
                                    // result below is final whether it succeeds or fails.
                                    NewSequenceNumber(pldMeteringData.ChannelNumber);
                                    // No detection log is written for step 2.
                                    PLDNotchAlgorithm notchAlgorithm = new PLDNotchAlgorithm(amplifierNode.NetworkedAmplifierProcessor, 0, (int)pldMeteringData.ChannelNumber, false); 
                                    // Works on a copy so the channel's PLD only changes when a
                                    // nominal impedance is actually found.
                                    PLD pld = new PLD();
                                    CopyPLD copy = new CopyPLD();
                                    // Copies the current settings, including the centre frequency
                                    // from step 1.
                                    copy.Copy(outputChannel.PLD, pld);
                                    // A fixed tolerance of 20 is written into every freshly
                                    // calibrated PLD and sent to the device with it.
                                    pld.Tolerance = 20.0f;
                                    // Here the raw impedance is passed as both the data and the
                                    // smoothed data, unlike step 1.
                                    notchAlgorithm.AddData(pldMeteringData.Impedance, 
                                        pldMeteringData.Impedance,
                                        pldMeteringData.Frequencies);
                                    // Starts at float.MaxValue; CalculateNominal writes the
                                    // result.
                                    float impedance = float.MaxValue;
                                    // Searches around the centre frequency found in step 1. The
                                    // upper impedance limit depends on the device type and on the
                                    // project option for the additional PLD2 impedance range.
                                    if (notchAlgorithm.CalculateNominal(networkedAmplifierProcessor.DeviceType, false, outputChannel.PLD.CentreFrequency, 187.0f, ELDDefaultAndLimits.GetMaxPldImpedance(networkedAmplifierProcessor.DeviceType, BusinessLayer.Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2), out impedance))
                                    {
                                        // On success the copy gets the impedance, is marked
                                        // configured and replaces the channel's PLD.
                                        pld.NominalImpedance = impedance;
                                        pld.IsConfigured = true;
                                        outputChannel.PLD = pld;
                                        outputChannel.PldDetectionStatus = PLDDetectionStatus.CalibrationFinished;
                                        // Progress goes back to 0 once calibration is finished.
                                        outputChannel.SetProgress(0);
                                        // send Live Control here with latest PLD settings to store them in the on board non volatile memory
                                        NetworkServiceConsole.LogToConsole(this, string.Format("PLD OK on channel {0}. Impedance: {1} at CF: {2}, TOL: {3}", outputChannel.ChannelNumber, outputChannel.PLD.NominalImpedance, outputChannel.PLD.CentreFrequency, outputChannel.PLD.Tolerance));
                                        // Sent immediately so that the new calibration is stored
                                        // on the device.
                                        UpdateAndSendEOLLiveControlBlock(outputChannel, true);
                                        // reset running mask
                                        pldDetectionRunningMask &= ~(1 << (outputChannel.ChannelNumber-1));
                                        // When the last running channel finishes, the run ends.
                                        if (pldDetectionRunningMask == 0)
                                        {
                                            InvalidateSequenceNumber();
                                            PLDDetectionRunning = false;
                                        }
                                        OnConfigModified();
                                    }
                                    else
                                    {
                                        // no valid impedance.
                                        NetworkServiceConsole.LogToConsole(this, string.Format("PLD Impedance to high {0} > {1}. Is PLD still connected on channel {2}?", impedance, ELDDefaultAndLimits.GetMaxPldImpedance(networkedAmplifierProcessor.DeviceType, BusinessLayer.Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2), outputChannel.ChannelNumber));
                                        // An impedance that is not accepted fails the channel.
                                        PLDCalibrationFailed(outputChannel);
                                    }
                                }
                            }
                            else
                            {
                                // While the tone runs, the channel is marked as not configured. An
                                // interrupted run therefore never leaves the old calibration
                                // looking valid.
                                outputChannel.PLD.IsConfigured = false;
                                // Tone data still in progress marks the channel as in step 2.
                                outputChannel.PldDetectionStatus = PLDDetectionStatus.InProgressStep2;
                                // Step 2 maps convergence 0..100 onto 50..100. Example:
                                // convergence 60 gives 80. The bar only moves forward.
                                if (outputChannel.PldDetectionProgress < 50 + (pldMeteringData.DataConvergeProgress / 2))
                                {
                                    outputChannel.SetProgress(50 + (pldMeteringData.DataConvergeProgress / 2));
                                }
                            }
                        }
                        // The linked node on the other chassis is refreshed too, because metering
                        // is handled only for the active chassis.
                        outputChannel.UpdateStatus(true);
                        // link status into for failover amp
                        if (outputChannel.LinkedChassisFailoverChannelNode != null)
                        {
                            // The linked channel's status is refreshed too, so both chassis rows
                            // agree.
                            outputChannel.LinkedChassisFailoverChannelNode.UpdateStatus(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Marks the channel as failed and clears its running bit. When this was the last channel
        /// running, the run stops and sequence numbers are invalidated, just as after a success.
        /// </summary>
        private void PLDCalibrationFailed(OutputChannelNode outputChannel)
        {
            // Logs which step failed; other states log nothing.
            if (outputChannel.PldDetectionStatus == PLDDetectionStatus.InProgressStep1)
            {
                NetworkServiceConsole.LogToConsole(this, string.Format("PLD Chirp failed on channel {0}", outputChannel.ChannelNumber));
            }
            else if (outputChannel.PldDetectionStatus == PLDDetectionStatus.InProgressStep2)
            {
                NetworkServiceConsole.LogToConsole(this, string.Format("PLD Tone failed on channel {0}", outputChannel.ChannelNumber));
            }
            // The calibration is no longer valid after a failure.
            outputChannel.PLD.IsConfigured = false;
            outputChannel.PldDetectionStatus = PLDDetectionStatus.Failed;
            outputChannel.SetProgress(0);
            // reset running mask
            pldDetectionRunningMask &= ~(1 << (outputChannel.ChannelNumber-1));
            // Example: mask 0x5 and channel 3 fails: 0x5 & ~0x4 = 0x1, so channel 1 keeps running.
            if (pldDetectionRunningMask == 0)
            {
                InvalidateSequenceNumber();
                PLDDetectionRunning = false;
            }
        }

        /// <summary>
        /// Points the live controller at a channel, asks it to send that channel's block, and
        /// raises ELDConfigModified; immediately is passed through unchanged.
        /// </summary>
        private void UpdateAndSendEOLLiveControlBlock(OutputChannelNode channel, bool immediately = false)
        {
            // The live controller sends the block of the channel it currently points at, so the
            // channel has to be set before the request.
            liveController.Channel = channel.ChannelNumber;
            liveController.RequestUpdateLiveControlBlock( immediately);
            // Every block request counts as a config change for the host.
            OnConfigModified();
        }

        /// <summary>
        /// The not-configured panel is added to the parent, not to this control, so it can cover
        /// the whole area. This needs a parent, and only happens at run time.
        /// </summary>
        private void OnLoad(object sender, EventArgs e)
        {
            // Parent must be set when Load fires; in the designer nothing is added.
            if (!this.DesignMode)
            {
                // The panel becomes a sibling of this control, so it can cover the control when
                // shown.
                this.Parent.Controls.Add(notConfigPanel);
                // Fills the parent; its visibility and z-order decide whether it covers this
                // control.
                notConfigPanel.Dock = DockStyle.Fill;
                if (notConfigPanel.Visible)
                    notConfigPanel.BringToFront();
                else
                    notConfigPanel.SendToBack();
            }
        }

        /// <summary>
        /// Reacts to property changes on the channel definitions, by property name.
        /// </summary>
        private void OnChannelPropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                // Changing a Failover flag may remove ELDs and change pairs, so all failover rules
                // are reapplied.
                case "Failover":
                    UpdateIgnoredChannel();
                    break;

                case "Zone":
                case "EmergencyZone":
                case "PowerLevel":
                case "Impedance":
                    // Zone changes also set zoneChanged, which the IMeteringSink
                    // NetworkSecurityVerified reads.
                    if (e.PropertyName == "Zone" || e.PropertyName == "EmergencyZone")
                    {
                        zoneChanged = true;
                        // The warning is shown only while live control is on.
                        if (LiveControlTxEnabled)
                        {
                            ShowConfigurationNotMatching(true);
                        }
                    }
                    // Zone, power and impedance changes all mark the config as different from the
                    // device until it is loaded again.
                    configDirty = true;
                    if (LiveControlTxEnabled)
                    {
                        ShowConfigurationNotMatching(true);
                    }
                    break;

                default:
                    break;
            }
        }

        /// <summary>
        /// Hooked on tree channel nodes when PLD support is on; only ELDType changes matter.
        /// </summary>
        private void OnOutputChannelNodePropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            switch (e.PropertyName)
            {
                case "ELDType":
                    // A type change can add or remove PLD channels, so the start buttons are
                    // recomputed.
                    UpdatePLDControlState(LiveControlTxEnabled ? PLDControlState.StartDetection : PLDControlState.DisableAll);
                    break;
            }
        }

        /// <summary>
        /// Assigns the selected grid rows to the focused channel, or to the channel of the focused
        /// ELD node.
        /// </summary>
        private void OnAssignELDButtonClicked(object sender, EventArgs e)
        {
            TreeListNode focusedTreeNode = eldAssignmentTreeList.FocusedNode;
            OutputChannelNode outputChannelNode = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
            if (outputChannelNode == null)
            {
                // A focused ELD node stands for its channel, and its tree parent is expanded at
                // the end.
                outputChannelNode = (eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as ELDNode).OutputChannelNode;
                focusedTreeNode = eldAssignmentTreeList.FocusedNode.ParentNode;
            }

            // The addresses are collected before any row is deleted, because deleting changes the
            // row handles.
            List<string> macAddresses = new List<string>();
            int[] selectedRows = availableELDsGridView.GetSelectedRows();
            int maxRow = -1;
            foreach (int selectedRow in selectedRows)
            {
                UnassignedELDStatus eldStatus = (UnassignedELDStatus)availableELDsGridView.GetRow(selectedRow);
                macAddresses.Add(eldStatus.MACAddress);
                // Highest selected row handle, used to pick the next selection.
                if (selectedRow > maxRow) maxRow = selectedRow;
            }

            foreach (string macAddress in macAddresses)
            {
                // ELDs taken from the grid get the Unknown location text.
                AddELDToTreeList(outputChannelNode, macAddress, Teltetia.Resource.Resources.IdUnknown);
            }

            // Rows are removed only after every address is in the tree.
            availableELDsGridView.DeleteSelectedRows();

            // make sure the status of the channel and the amplifier is correct
            outputChannelNode.UpdateStatus(false);

            // Example: rows 2 and 5 assigned with 10 rows left selects row 4; with 3 rows left it
            // selects row 2.
            if (availableELDs.Count > 0)
            {
                // Selects the row just above the highest one that was removed, clamped to the last
                // row. When row 0 was the highest, -1 is passed.
                availableELDsGridView.SelectRow(Math.Min(availableELDs.Count - 1, maxRow - 1));
            }
            
            // Nothing is raised here when no rows were selected.
            if (macAddresses.Count > 0)
            {
                OnConfigModified();
            }

            // The channel row is expanded so the new ELDs can be seen.
            focusedTreeNode.ExpandAll();
            UpdateELDButtonState();
        }

        /// <summary>
        /// Removes ELDs from the focused row: a chassis row clears all its channels, a channel row
        /// clears its ELDs, and anything else is treated as a single ELD node.
        /// </summary>
        private void OnRemoveAssignedELDButtonClicked(object sender, EventArgs e)
        {
            bool removedEld = false;

            BaseNode focusedNode = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as BaseNode;
            if (focusedNode is NetworkedAmplifierProcessorNode)
            {
                foreach (OutputChannelNode outputChannelNode in (focusedNode as NetworkedAmplifierProcessorNode).OutputChannels)
                {
                    if (RemoveELDsAssignedToOutputChannel(outputChannelNode)) removedEld = true;
                }
            }
            else if (focusedNode is OutputChannelNode)
            {
                OutputChannelNode outputChannelNode = focusedNode as OutputChannelNode;
                if (RemoveELDsAssignedToOutputChannel(outputChannelNode)) removedEld = true;
            }
            else
            {
                ELDNode eldNode = focusedNode as ELDNode;
                RemoveELDNode(eldNode);
                removedEld = true;
            }

            // ELDConfigModified is raised only when something was removed.
            if (removedEld)
            {
                OnConfigModified();
            }
            UpdateELDButtonState();
        }

        /// <summary>
        /// Adds an ELD typed in by the user to the focused channel, if CanELDBeAddedHere allows it.
        /// </summary>
        private void OnAddManuallySpecifiedELDButtonClicked(object sender, EventArgs e)
        {
            SpecifyELDManuallyDialog dialog = new SpecifyELDManuallyDialog();
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                TreeListNode focusedTreeListNode = eldAssignmentTreeList.FocusedNode;
                OutputChannelNode outputChannelNode = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
                if (outputChannelNode == null)
                {
                    outputChannelNode = (eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as ELDNode).OutputChannelNode;
                    focusedTreeListNode = eldAssignmentTreeList.FocusedNode.ParentNode;
                }

                // A refused address is not added, and a message is shown instead.
                if (!CanELDBeAddedHere(outputChannelNode, dialog.MACAddress))
                {
                    MessageService.ShowInformation(Teltetia.Resource.Resources.IdELDHasAlreadyBeenAssigned);
                    return;
                }

                // The location typed in the dialog is kept.
                AddELDToTreeList(outputChannelNode, dialog.MACAddress, dialog.LocationString);

                // make sure the status of the channel and the amplifier is correct
                outputChannelNode.UpdateStatus(false);

                OnConfigModified();
                UpdateELDButtonState();
                focusedTreeListNode.ExpandAll();
            }
        }

        /// <summary>
        /// Decides whether an ELD that may already be assigned can be added to this channel. With a
        /// secondary chassis it may appear once on each chassis, on the same channel number, unless
        /// duplicates are prevented. In 1:1 mode it may appear once on each side of a pair whose
        /// Failover flag is on. In any other mode it may appear only once.
        /// </summary>
        private bool CanELDBeAddedHere(OutputChannelNode outputChannelNode, string eldMACAddress)
        {
            // Assignments already in the tree; backup channels in Seven2One and Three2One modes
            // are not counted.
            List<ELDNode> assignedELDNodes = FindELDNodeForELDMACAddress(eldMACAddress);
            if (assignedELDNodes.Count > 0)
            {
                // we need to deal with the two port case
                if (networkedAmplifierProcessor.Secondary != null)
                {
                    // With a secondary chassis, an ELD can be on at most two nodes.
                    if (assignedELDNodes.Count >= 2) return false; // no room left to assign
                    OutputChannelNode existingELDOutputChannelNode = assignedELDNodes[0].OutputChannelNode;
                    // HardwareDevice tells whether the existing node is on the same chassis as the
                    // target.
                    if (existingELDOutputChannelNode.HardwareDevice == outputChannelNode.HardwareDevice) return false; // assigning to channel already on
                    if (preventDuplicateELDInFailover) return false;
                    // Example: an ELD on primary channel 2 can be added to secondary channel 2,
                    // but not to secondary channel 3.
                    if (outputChannelNode.ChannelNumber != existingELDOutputChannelNode.ChannelNumber) return false; // assigning to a different channel number
                }
                else if (failoverMode == AmplifierFailoverMode.One2One)
                {
                    // In One2One mode at most two nodes may hold the ELD.
                    if (assignedELDNodes.Count >= 2) return false; // no room left to assign
                    // Both indexes are 0-based and point at the pair. Example: channel 3 gives
                    // primary 2 and secondary 3; channel 4 also gives primary 2 and secondary 3.
                    int primaryChannel = outputChannelNode.ChannelNumber - 1;
                    int secondaryChannel = outputChannelNode.ChannelNumber - 1;
                    if ((outputChannelNode.ChannelNumber % 2) == 0)
                    {
                        primaryChannel--;
                    }
                    else
                    {
                        secondaryChannel++;
                    }
                    // The pair's Failover flag is read from the definition at the even (primary)
                    // index.
                    if (amplifierOutputChannelDataSource[primaryChannel].Failover == false )
                    {
                        return false;
                    }
                    // Counts the ELD on the target channel itself; a single hit is enough to
                    // refuse.
                    int secondaryPathways = 0;
                    foreach (ELDNode eldNode in outputChannelNode.ELDs)
                    {
                        if (eldNode.MACAddress == eldMACAddress)
                        {
                            secondaryPathways++;
                        }
                    }
                    if (secondaryPathways > 0) // No extra paths for the backup devices 
                    {
                        return false;
                    }
                    // The existing node must sit on one of the two channels of this pair. Example:
                    // an ELD on channel 3 may be added to channel 4, but not to channel 5.
                    OutputChannelNode primaryNode = assignedELDNodes[0].OutputChannelNode;
                    if (((primaryNode.ChannelNumber - 1) != primaryChannel) && ((primaryNode.ChannelNumber - 1) != secondaryChannel)) return false; // assigning to a different channel number
                    
                }
                else
                {
                    // This branch is reached only when a match exists, so every duplicate is
                    // rejected here.
                    if (assignedELDNodes.Count >= 0) return false; // no duplicates are allowd
                }
            }

            // The ELD is removed from the availableELD list even if the assingment doesn't succeed
            // This is to maintain existing behaviour, in that an ELD can only be assigned to one amp.
            RemoveFromAvailableList(eldMACAddress);
            // Returns true after the grid entry has been removed.
            return true;
        }

        /// <summary>
        /// Switches the grid between all ELDs in the world and only the unassigned ones.
        /// </summary>
        private void OnShowAllELDsInWorldCheckChanged(object sender, EventArgs e)
        {
            if (showAllELDsInWorldCheckbox.Checked)
            {
                unassignedELDsInThisWorldGroupBox.Text = Teltetia.Resource.Resources.IdAllELDsInThisWorld;
                // With the box checked, AddOrUpdateELDStatus no longer skips ELDs assigned
                // elsewhere, so they are added now.
                LoadAnyOnlineELDsIntoTheAvailableELDsList();
            }
            else
            {
                unassignedELDsInThisWorldGroupBox.Text = Teltetia.Resource.Resources.IdUnassignedELDsInThisWorld;
                // remove ELDs that are assigned somewhere else in the world
                for (int i = availableELDs.Count - 1; i >= 0; i--)
                {
                    UnassignedELDStatus eldStatus = availableELDs[i];
                    if (IsELDAssignedSomewhereElseInWorld(eldStatus.MACAddress))
                    {
                        availableELDs.Remove(eldStatus);
                    }
                }
            }
        }

        /// <summary>
        /// The secondary chassis counts as active only when the device service reports it active;
        /// otherwise the primary is used.
        /// </summary>
        private NetworkedAmplifierProcessor GetActiveAmplifier()
        {
            // Falls back to the primary whenever there is no secondary or it is not active.
            NetworkedAmplifierProcessor naap = networkedAmplifierProcessor;
            if ((naap.Secondary != null) && DeviceService.IsChassisActive(WorldId, naap.Secondary.GetDeviceTypeId()))
                naap = naap.Secondary;
            return naap;
        }

        /// <summary>
        /// NOTE: This will select REDUNDANT amplifier with networkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Chassis_2_to_2
        /// 
        /// The purpose of this update is to SHOW any ELD metering changes (e.g. inCompatible ELD status)
        /// IF you do NOT use GetActiveAmplifierNode(), then the ELD update will be hidden because these
        /// events are only showing for the PRIMARY amplifier which is inActive.
        /// </summary>
        private NetworkedAmplifierProcessorNode GetActiveAmplifierNode()
        {
            // Makes the same choice as GetActiveAmplifier, then returns the node holding that
            // amplifier; null when none matches.
            NetworkedAmplifierProcessor naap = networkedAmplifierProcessor;
            if ((naap.Secondary != null) && DeviceService.IsChassisActive(WorldId, naap.Secondary.GetDeviceTypeId()))
                naap = naap.Secondary;
            
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                if (node.NetworkedAmplifierProcessor == naap)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Finds a node by device id byte alone, whether or not that chassis is active; null when
        /// none matches.
        /// </summary>
        private NetworkedAmplifierProcessorNode GetActiveAmplifierNode(byte deviceId)
        {
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                if (node.NetworkedAmplifierProcessor.Id == deviceId)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// With a single node that node is returned. Otherwise the node whose processor has a
        /// Secondary is returned, or null when none has.
        /// </summary>
        private NetworkedAmplifierProcessorNode GetPrimaryAmplifierNode()
        {
            // With a single node, that node is the primary.
            if (networkedAmplifierProcessorNodes.Count == 1)
                return networkedAmplifierProcessorNodes[0];
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                // The node picked as primary is the one whose processor has a Secondary.
                if (node.NetworkedAmplifierProcessor.Secondary != null)
                    return node;
            }
            return null;
        }

        /// <summary>
        /// Handles all three calibration buttons. For start it checks preconditions, clears the old
        /// calibration on the chosen PLD channels, syncs those cleared blocks to every chassis, and
        /// only then sends the start request. For stop it sends the stop request. Nothing happens
        /// while earlier sync acknowledgements are still outstanding.
        /// </summary>
        private void OnClickDetectPLDs(object sender, EventArgs e)
        {
            // Clicks are ignored while the network is not verified or while syncs from an earlier
            // start are still waiting.
            if (NetworkService.IsSecurityVerified && waitForAckLiveConfigBlock == 0)
            {
                // Either start button; any other sender is the stop button.
                if ((sender == detectAllPLDsButton) || (sender == detectAllUncalibratedPLDsButton))
                {
                    // The mask is rebuilt from scratch on every start, so channels from a previous
                    // run are not carried over.
                    pldDetectionRunningMask = 0;
                    if (networkedAmplifierProcessorNodes.Count > 0)
                    {
                        // Get the first node & amplifier
                        NetworkedAmplifierProcessorNode naapn = GetPrimaryAmplifierNode();
                        if (naapn != null)
                        {
                            bool zoneMissing = false;
                            bool impedanceToLow = false;
                            bool power300WhatsAbove = false;

                            // Only PLD channels that are usable in the current failover mode are
                            // checked. One bad channel blocks the whole run and no request is
                            // sent.
                            for (int i = 0; i < naapn.OutputChannels.Count; i++)
                            {
                                OutputChannelNode outputChannel = naapn.OutputChannels[i];
                                // Only PLD channels usable in the failover mode are checked.
                                if (ELDDefaultAndLimits.IsPLD(outputChannel.ELDType) && outputChannel.IsAvailableInFailoverMode == true)
                                {
                                    // A channel fails when it has neither a zone nor an emergency
                                    // zone.
                                    if ((outputChannel.Zone == null) && (outputChannel.EmergencyZone == null))
                                        zoneMissing = true;
                                    // The power limit is more than 300 W; exactly 300 W passes.
                                    if (NetworkedAmplifierProcessorManager.GetPowerUsageInWatts(outputChannel.PowerLevel) > 300)
                                        power300WhatsAbove = true;
                                    // IsLowImpedance decides the impedance check.
                                    if (NetworkedAmplifierProcessorManager.IsLowImpedance(outputChannel.Impedance))
                                        impedanceToLow = true;
                                }
                            }
                            if (zoneMissing || impedanceToLow || power300WhatsAbove)
                            {
                                // Example: a missing zone and too much power give the intro, the
                                // zone reason, a comma, the power reason and the closing sentence.
                                string message = Teltetia.Resource.Resources.IdPLDCalibrationErrorMessageOneOrMoreChannelsWithAPLDEnabledHave;
                                // Set once a reason is in the message, so every later reason is
                                // prefixed with a comma.
                                bool reasonAdded = false;
                                if (zoneMissing)
                                {
                                    message += " " + Teltetia.Resource.Resources.IdPLDCalibrationErrorMessageNoZoneWarning;
                                    reasonAdded = true;
                                }
                                if (impedanceToLow)
                                {
                                    message += (reasonAdded ? ", " : " ") + Teltetia.Resource.Resources.IdPLDCalibrationErrorMessageLowImpedance;
                                    reasonAdded = true;
                                }
                                if (power300WhatsAbove)
                                {
                                    message += (reasonAdded ? ", " : " ") + Teltetia.Resource.Resources.IdPLDCalibrationErrorMessagePowerGreater300W;
                                }
                                message += ". " + Teltetia.Resource.Resources.IdCalibrationCannotBePerformedOnTheseChannels;
                                // The run is refused as a whole, and nothing is sent.
                                MessageBox.Show(message, Teltetia.Resource.Resources.IdPLDCalibrationCantBePerformed, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                                return;
                            }

                            // reset config bits
                            List<int> changedChannels = new List<int>();
                            // A second pass picks the channels and clears their old calibrations.
                            for (int i = 0; i < naapn.OutputChannels.Count; i++)
                            {
                                OutputChannelNode outputChannelNode = naapn.OutputChannels[i];
                                if (ELDDefaultAndLimits.IsPLD(outputChannelNode.ELDType) && outputChannelNode.IsAvailableInFailoverMode == true)
                                {
                                    // "Recalibrate all" takes every eligible PLD channel.
                                    // "Calibrate" takes only those without a configured
                                    // calibration.
                                    if (sender == detectAllPLDsButton || ((sender == detectAllUncalibratedPLDsButton) && !outputChannelNode.PLD.IsConfigured))
                                    {
                                        // Example: channels 1 and 5 selected give the mask 0x11.
                                        pldDetectionRunningMask |= (1 << (outputChannelNode.ChannelNumber-1));
                                        // The same channel index is cleared on every chassis node.
                                        // The primary and the backup therefore never keep a stale
                                        // calibration for a channel being recalibrated.
                                        foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
                                        {
                                            // Only calibrations still marked configured are
                                            // cleared and need syncing.
                                            if (node.OutputChannels[i].PLD.IsConfigured == true)
                                            {
                                                node.OutputChannels[i].PLD.IsConfigured = false;
                                                // Channel numbers are collected once, even when both
                                                // chassis had the channel configured.
                                                if (!changedChannels.Contains(node.OutputChannels[i].ChannelNumber))
                                                {
                                                    changedChannels.Add(node.OutputChannels[i].ChannelNumber);
                                                }
                                            }
                                        }
                                    }
                                }
                            }

                            // Set when at least one sync was sent.
                            bool dataWasChanged = false;
                            foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                            {
                                // Each chassis gets its own list.
                                List<ConfigBlockLiveControl> outputChannelModifications = new List<ConfigBlockLiveControl>();
                                // Updates based on the channels that have been disabled (due to configuration settings)
                                // So that channels that previously had calibrations get cleared.
                                foreach (int outputChannelModified in changedChannels)
                                {
                                    // Each chassis gets blocks for every changed channel number,
                                    // built from the live controller rather than from that node.
                                    outputChannelModifications.Add(liveController.GetLiveControlConfigBlock(outputChannelModified));
                                }
                                // if there is anything to update - sync it first to the device before we start the calibration.
                                if( outputChannelModifications.Count > 0 )
                                {
                                    // One outstanding acknowledgement per chassis that is sent
                                    // changes. SendPLDStartRemoteAction waits until this count is
                                    // back to 0.
                                    waitForAckLiveConfigBlock++;
                                    // One sync action per chassis, addressed to that chassis'
                                    // device.
                                    LiveControlSetAction action = new LiveControlSetAction(networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.World.Id, networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.GetDeviceTypeId(), outputChannelModifications);
                                    // The acknowledgement handler lowers the counter and then
                                    // tries to send the start.
                                    action.ProgressChanged += new ProgressChangedHandler(OnPLDCalibrationLiveConfigBlockSync);
                                    action.ExecuteAsync();
                                    dataWasChanged = true;
                                }
                            }
                            // no changes no call back will happen - trigger it manually
                            if( dataWasChanged == false )
                                SendPLDStartRemoteAction();
                        }
                    }
                }
                else
                {
                    // Invalidated before the stop request, so metering still in flight from the
                    // stopped run is discarded.
                    InvalidateSequenceNumber();
                    // Sent the metering request to stop to the device.
                    RemoteAction remoteAction = new RemoteAction(WorldId, GetActiveAmplifier().GetDeviceTypeId(), RequestPLDCalibrationStop, (uint)0, false);
                    // This is a blocking Execute, unlike the asynchronous start and
                    // StopPLDDetection.
                    remoteAction.Execute();
                    // The mask is cleared here, and the state is set without waiting for a reply.
                    pldDetectionRunningMask = 0;
                    // force the calibration state.
                    PLDDetectionRunning = false;
                }

                // If we are stopping (or starting) we need to walk through the back up to make sure that the status is properly set
                SetBackPLDProgressAndStatus(sender == stopPLDDetectionButton, true);
            }
        }

        /// <summary>
        /// Number of live-control syncs still awaiting a Sent status before the PLD start may be
        /// sent. It is only changed on the UI thread.
        /// </summary>
        int waitForAckLiveConfigBlock = 0;
        /// <summary>
        /// Delegate type used to move the sync progress handler onto the UI thread.
        /// </summary>
        private delegate void DelegatePLDCalibrationLiveConfigBlockSync(object sender, NetworkActionStatus status, int percentComplete, string text);
        /// <summary>
        /// Handles progress of the calibration-clearing syncs sent by OnClickDetectPLDs.
        /// </summary>
        private void OnPLDCalibrationLiveConfigBlockSync(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            if (this.InvokeRequired)
            {
                BeginInvoke(new DelegatePLDCalibrationLiveConfigBlockSync(OnPLDCalibrationLiveConfigBlockSync), sender, status, percentComplete, text);
                return;
            }

            // Any progress report that has the Sent flag set counts as one acknowledgement.
            if ((status & NetworkActionStatus.Finished) > 0)
            {
                // Each finished sync lowers the counter, and the start goes out on the call that
                // brings it to 0. Example: with two syncs out, the first finish leaves 1 and sends
                // nothing, the second leaves 0 and starts the run.
                waitForAckLiveConfigBlock--;
                SendPLDStartRemoteAction();
            }
        }

        /// <summary>
        /// Sends the start request only once every sync has been acknowledged and at least one
        /// channel bit is set. The mask goes to the active chassis as the request value.
        /// </summary>
        private void SendPLDStartRemoteAction()
        {
            // only if all waiting acks are received
            if (waitForAckLiveConfigBlock == 0)
            {
                // An empty mask sends nothing, for example Calibrate when every PLD channel is
                // already configured.
                if (pldDetectionRunningMask > 0 )
                {
                    // Running is set before any reply; OnRemotePLDDetectionChanged clears it on
                    // failure.
                    PLDDetectionRunning = true;
                    NetworkServiceConsole.LogToConsole(this, string.Format("PLD detection started with BitMask 0x{0:X}", pldDetectionRunningMask));
                    // The mask is sent to the active chassis.
                    RemoteAction remoteAction = new RemoteAction(WorldId, GetActiveAmplifier().GetDeviceTypeId(), RequestPLDCalibrationMeterRxMask, (uint)pldDetectionRunningMask, false);
                    remoteAction.ProgressChanged += new ProgressChangedHandler(OnRemotePLDDetectionChanged);
                    remoteAction.ExecuteAsync();
                }
            }
        }

        /// <summary>
        /// Only PLD channels without a configured calibration are touched. When stopped, they show
        /// NeedCalibration if the device went offline and Failed if it is still online; when not
        /// stopped, they show InProgressStep1. They are marked offline only when isOnline is false.
        /// </summary>
        private void SetBackPLDProgressAndStatus(bool stoped, bool isOnline)
        {
            // If we are stopping (or starting) we need to walk through the back up to make sure that the status is properly set
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                // Both chassis are walked.
                foreach (OutputChannelNode outputChannel in node.OutputChannels)
                {
                    // Configured calibrations are left as they are.
                    if( ELDDefaultAndLimits.IsPLD(outputChannel.ELDType) && !outputChannel.PLD.IsConfigured )
                    {
                        if (stoped)
                        {
                            if (isOnline == false)
                            {
                                outputChannel.PldDetectionStatus = PLDDetectionStatus.NeedCalibration;
                            }
                            else
                            {
                                outputChannel.PldDetectionStatus = PLDDetectionStatus.Failed;
                            }
                        }
                        else
                        {
                            outputChannel.PldDetectionStatus = PLDDetectionStatus.InProgressStep1;
                        }
                        if (isOnline == false)
                        {
                            // The online flag is only ever lowered here, never raised.
                            outputChannel.IsOnline = isOnline;
                        }
                        // Progress restarts at 0 in every case.
                        outputChannel.SetProgress(0);
                        outputChannel.UpdateStatus(false);
                    }
                }
            }
        }

        /// <summary>
        /// Reacts only to the final status of the start request. Failure, or a return value of 0,
        /// offers a retry. Otherwise the return value becomes the sequence number that metering for
        /// every running channel must carry.
        /// </summary>
        private void OnRemotePLDDetectionChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Finished or failed
            if (NetworkAction.IsActionFinished(status))
            {
                // Only the final status is moved to the UI thread; intermediate progress returns
                // above without a thread switch.
                if (this.InvokeRequired)
                {
                    BeginInvoke(new ProgressChangedHandler(OnRemotePLDDetectionChanged), sender, status, percentComplete, text);
                    return;
                }
                // The sender is the start action or one of its retries.
                RemoteAction remote = sender as RemoteAction;

                bool retry = false;
                if (!NetworkAction.WasActionSuccessful(status))
                {
                    PLDDetectionRunning = false;
                    if (MessageBox.Show(Teltetia.Resource.Resources.IdPLDdetectionFailedDeviceNotRespond, Teltetia.Resource.Resources.IdUnableToDetectPLDs, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        retry = true;
                    }
                }
                else if (remote.ReturnValue == 0)
                {
                    PLDDetectionRunning = false;
                    if (MessageBox.Show(Teltetia.Resource.Resources.IdPLDDetectionFailed, Teltetia.Resource.Resources.IdUnableToStartPLDDetection, MessageBoxButtons.RetryCancel, MessageBoxIcon.Error) == DialogResult.Retry)
                    {
                        retry = true;
                    }
                }
                else
                {
                    // reset the progress of all the online plds
                    foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                    {
                        // The device is compared against the active chassis, not against the node
                        // in the loop. When they match, every node in the loop writes into the
                        // same shared sequence list.
                        if (GetActiveAmplifier().GetDeviceTypeId() == remote.Device)
                        {
                            // Every channel of the node is rewritten, so channels outside the run
                            // get 0 and their metering is dropped.
                            foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                            {
                                if (ELDDefaultAndLimits.IsPLD(outputChannelNode.ELDType) && ((pldDetectionRunningMask & (1 << (outputChannelNode.ChannelNumber-1))) > 0))
                                {
                                    // Channels in the run expect the sequence number the device
                                    // returned. All other channels are set to 0.
                                    pldMeteringSequenceNumber[outputChannelNode.ChannelNumber-1] = remote.ReturnValue;
                                    // Running channels start again at 0 progress.
                                    outputChannelNode.SetProgress(0);
                                }
                                else
                                {
                                    pldMeteringSequenceNumber[outputChannelNode.ChannelNumber-1] = 0;
                                }
                            }
                        }
                    }
                    // A mask of 0 means no channel is running, so the running state is cleared.
                    if (pldDetectionRunningMask == 0)
                    {
                        PLDDetectionRunning = false;
                    }
                }
                if (retry)
                {
                    // The retry reuses the device, id and mask of the failed request. Its final
                    // status comes back to this handler again.
                    RemoteAction retryRemote = new RemoteAction(remote.World, remote.Device, remote.RemoteId, remote.Value, true);
                    // The retry is hooked to this handler, so its result is handled the same way,
                    // including another retry offer.
                    retryRemote.ProgressChanged += new ProgressChangedHandler(OnRemotePLDDetectionChanged);
                    retryRemote.ExecuteAsync();
                    // The panel shows running again while the retry is out.
                    PLDDetectionRunning = true;
                }
            }
        }

        /// <summary>
        /// Hooked to the grid's RowStyle event, so the button states are recomputed whenever rows
        /// are styled.
        /// </summary>
        private void OnAvailableELDsGridViewSelectionChanged(object sender, RowStyleEventArgs e)
        {
            UpdateELDButtonState();
        }

        /// <summary>
        /// Colours the grid's status cell from the entry's status colour while the network is
        /// verified; otherwise the control's own colours are used.
        /// </summary>
        private void OnAvailableELDsGridControlCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (e.Column == statusGridColumn)
            {
                int row = e.RowHandle;
                // Skips row handles beyond the bound list.
                if (row < availableELDs.Count)
                {
                    if (NetworkService.IsSecurityVerified)
                    {
                        UnassignedELDStatus eldStatus = (UnassignedELDStatus)availableELDsGridView.GetRow(row);
                        e.Appearance.BackColor = eldStatus.StatusColor;
                        e.Appearance.ForeColor = this.ForeColor;
                    }
                    else
                    {
                        e.Appearance.BackColor = this.BackColor;
                        e.Appearance.ForeColor = this.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Hides backup channels by their 1-based number in Seven2One and Three2One modes; other
        /// modes show every channel.
        /// </summary>
        private void OnELDAssignmentTreeListFilterNode(object sender, DevExpress.XtraTreeList.FilterNodeEventArgs e)
        {
            OutputChannelNode outputChannelNode = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as OutputChannelNode;
            if (outputChannelNode != null)
            {
                if (failoverMode == AmplifierFailoverMode.Seven2One)
                {
                    // In 1:2 mode channel 8 is hidden; in 3:1 mode channels 4 and 8 are hidden.
                    // Numbers are 1-based.
                    if (outputChannelNode.ChannelNumber == 8)
                    {
                        // Handled tells the tree to use this visibility instead of its own filter.
                        e.Handled = true;
                        e.Node.Visible = false;
                    }
                }
                else if (failoverMode == AmplifierFailoverMode.Three2One)
                {
                    if (outputChannelNode.ChannelNumber == 4 || outputChannelNode.ChannelNumber == 8)
                    {
                        e.Handled = true;
                        e.Node.Visible = false;
                    }
                }
            }
        }

        /// <summary>
        /// A focus change changes which channel the buttons refer to.
        /// </summary>
        private void OnELDAssignmentTreeListFocusNodeChanged(object sender, DevExpress.XtraTreeList.FocusedNodeChangedEventArgs e)
        {
            UpdateELDButtonState();
        }

        /// <summary>
        /// The calibration buttons stay disabled while the popup is open. OnELDPopUpClosed enables
        /// them again.
        /// </summary>
        private void OnPLDPopUpEditQueryPopUp(object sender, CancelEventArgs e)
        {
            // disable detection while ELD selection box is visible - we don't want the user to be able to change ELD while calibration is on going.
            UpdatePLDControlState(PLDControlState.DisableAll);

            // Without a focused node the popup opens without loading any settings.
            if (eldAssignmentTreeList.FocusedNode != null)
            {
                OutputChannelNode outpuChannel = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
                if (outpuChannel != null)
                {
                    // Channels not usable in the failover mode cannot open the popup.
                    if (!IsConfigurable(outpuChannel))
                    {
                        e.Cancel = true;
                        return;
                    }
                    // Remembered so that a cancelled edit can be re-synced on close.
                    editChannel = outpuChannel;
                    DeviceType deviceType = outpuChannel.NetworkedAmplifierProcessorNode.NetworkedAmplifierProcessor.DeviceType;
                    // The list of types and the ranges depend on the chassis' device type.
                    eldPopUpEdit.ELDSettingsControl.SupportedELDs = ELDDefaultAndLimits.GetSupportedELDType(deviceType);
                    eldPopUpEdit.ELDSettingsControl.ELDType = outpuChannel.ELDType;
                    eldPopUpEdit.ELDSettingsControl.SetFrequencyRange((int)ELDDefaultAndLimits.GetPilotToneMinFrequency(), (int)ELDDefaultAndLimits.GetPilotToneMaxFrequency());
                    eldPopUpEdit.ELDSettingsControl.SetLevelRange(ELDDefaultAndLimits.GetPilotToneMinLevel(deviceType), ELDDefaultAndLimits.GetPilotToneMaxLevel(deviceType));
                    // The count range starts at 1 even though a count of 0 is possible elsewhere.
                    eldPopUpEdit.ELDSettingsControl.SetELDCountRange(1, ELDDefaultAndLimits.GetMaximumNumberOfELDs(deviceType));

                    PLD pld = outpuChannel.PLD;
                    // Tone frequency and level are read from the channel's PLD settings.
                    eldPopUpEdit.ELDSettingsControl.Frequency = (int)pld.CentreFrequency;
                    eldPopUpEdit.ELDSettingsControl.Level = pld.Level;
                    eldPopUpEdit.ELDSettingsControl.ELDsCount = outpuChannel.EldCount;
                    // reset the dirty bit
                    eldPopUpEdit.ELDSettingsControl.Changed = false;
                }
            }
        }

        /// <summary>
        /// Applies the popup when it closed with changes and was not cancelled; a cancelled popup
        /// with changes re-syncs the edited channel instead. An unchanged popup only re-enables the
        /// buttons.
        /// </summary>
        private void OnELDPopUpClosed(object sender, DevExpress.XtraEditors.Controls.ClosedEventArgs e)
        {
            if (eldPopUpEdit.ELDSettingsControl.Changed)
            {
                if(eldPopUpEdit.Cancelled == false)
                {
                    if (eldAssignmentTreeList.FocusedNode != null)
                    {
                        OutputChannelNode outpuChannel = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
                        if (outpuChannel != null)
                        {
                            // The type is applied first because the steps below depend on it.
                            outpuChannel.ELDType = eldPopUpEdit.ELDSettingsControl.ELDType;
                            // Leaving a PLD type always drops the calibration, so a later PLD type
                            // must be calibrated again.
                            if( ELDDefaultAndLimits.IsPLD(outpuChannel.ELDType) == false )
                            {
                                outpuChannel.PLD.IsConfigured = false;
                                outpuChannel.PldDetectionStatus = PLDDetectionStatus.NeedCalibration;
                            }
                            // A copy is edited and then assigned, so the channel gets a new PLD
                            // object with the popup's frequency and level.
                            PLD pld = new PLD();
                            CopyPLD pldcopy = new CopyPLD();
                            pldcopy.Copy(outpuChannel.PLD, pld);
                            pld.CentreFrequency = eldPopUpEdit.ELDSettingsControl.Frequency;
                            pld.Level = eldPopUpEdit.ELDSettingsControl.Level;
                            outpuChannel.PLD = pld;
                            bool forceEldUpdate = false;
                            // Only the Eld type keeps an ELD count. Any other type removes the
                            // assigned ELDs on this channel and on its linked channel on the other
                            // chassis, and forces the 1:1 partner to be cleared too.
                            if (outpuChannel.ELDType == ELDType.ELDs)
                            {
                                // Narrowed to byte.
                                outpuChannel.EldCount = (byte)eldPopUpEdit.ELDSettingsControl.ELDsCount;
                            }
                            else
                            {
                                if (outpuChannel.EldCount != 0)
                                {
                                    outpuChannel.EldCount = 0;
                                }
                                // The count is taken first, since each removal shrinks the list
                                // and the loop always removes item 0.
                                int eldCount = outpuChannel.ELDs.Count;
                                // needs a second pass for ELDNode update
                                for (int eldIndex = 0; eldIndex < eldCount; eldIndex++)
                                {
                                    RemoveELDNode(outpuChannel.ELDs[0]);
                                }
                                // The same channel on the other chassis loses its ELDs too.
                                if( outpuChannel.LinkedChassisFailoverChannelNode != null )
                                {
                                    eldCount = outpuChannel.LinkedChassisFailoverChannelNode.ELDs.Count;
                                    for (int eldIndex = 0; eldIndex < eldCount; eldIndex++)
                                    {
                                        RemoveELDNode(outpuChannel.LinkedChassisFailoverChannelNode.ELDs[0]);
                                    }
                                }
                                forceEldUpdate = true;
                            }
                            // Also updates the 1:1 partner; forceEldUpdate clears the partner's
                            // ELDs when the type is not ELDs.
                            UpdateData1To1LinkedFailoverChannel(outpuChannel, forceEldUpdate);
                            // Rereads the virtual tree after the types and ELD lists changed.
                            eldAssignmentTreeList.RefreshDataSource();
                            // Sends the edited channel's block; the removals above made their own
                            // requests.
                            UpdateAndSendEOLLiveControlBlock(outpuChannel);
                            editChannel = null;
                        }
                    }
                }
                else
                {
                    // A popup with changes that closes as cancelled still re-syncs the channel
                    // being edited, because tone edits may already have been sent live.
                    if (editChannel != null)
                    {
                        UpdateData1To1LinkedFailoverChannel(editChannel);
                        UpdateAndSendEOLLiveControlBlock(editChannel);
                        editChannel = null;
                    }

                }
            }
            // The buttons are re-enabled on every close; with live control off this falls back to
            // DisableAll.
            UpdatePLDControlState(PLDControlState.StartDetection);
        }

        /// <summary>
        /// Previews the tone on the active chassis immediately while the popup is open. Tone is
        /// sent only while the tone is active; otherwise the type sent is None. The CRC must be
        /// recomputed after the fields change.
        /// </summary>
        private void OnELDPopUpEditToneChanged(object sender, ToneChanged e)
        {
            // The focused channel is the one shown in the popup.
            OutputChannelNode outpuChannel = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
            if (outpuChannel != null && liveController.LiveControlTxEnabled)
            {
                // Starts from the active chassis' block, then replaces only the type, frequency
                // and level.
                ConfigBlockEOL liveControlBlock = GetEOLLiveControlConfigBlock(GetActiveAmplifierNode().NetworkedAmplifierProcessor.GetDeviceTypeId(), outpuChannel.ChannelNumber-1);
                liveControlBlock.EldType = e.ToneActive ? ELDType.Tone : ELDType.None;
                liveControlBlock.CentreFrequency = e.Frequency;
                liveControlBlock.Level = e.Level;
                liveControlBlock.ComputeCRC();
                // Goes straight to the active chassis' device, not through liveController.
                LiveControlService.UpdateLiveControlValueImmediately(GetActiveAmplifierNode().NetworkedAmplifierProcessor.World.Id, new DeviceTypeId(GetActiveAmplifierNode().NetworkedAmplifierProcessor.DeviceType, GetActiveAmplifierNode().NetworkedAmplifierProcessor.Id), liveControlBlock);
            }
        }

        /// <summary>
        /// Decides whether an editor may open: the type column on channel rows that allow editing,
        /// and the location column on ELD rows and on usable PLD-type channel rows; everything else
        /// is refused.
        /// </summary>
        private void OnELDAssignmentTreeListShowingEditor(object sender, CancelEventArgs e)
        {
            if (eldAssignmentTreeList.FocusedColumn == eldTreeColumn)
            {
                if (eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) is OutputChannelNode)
                {
                    OutputChannelNode node = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
                    // AllowEdit is false while a calibration runs, which keeps the popup closed
                    // then.
                    e.Cancel = node == null || eldTreeColumn.OptionsColumn.AllowEdit == false;
                    return;
                }
                else
                {
                    // Rows other than channels never edit the type.
                    e.Cancel = true;
                    return;
                }
            }
            else if (eldAssignmentTreeList.FocusedColumn == locationTreeColumn)
            {
                if (eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) is ELDNode)
                {
                    // ELD node locations are always editable.
                    e.Cancel = false;
                    return;
                }
                else
                {
                    OutputChannelNode node = eldAssignmentTreeList.GetDataRecordByNode(eldAssignmentTreeList.FocusedNode) as OutputChannelNode;
                    if (node != null)
                    {
                        // Location is edited on the ELD nodes for the Eld type, and cannot be
                        // edited for None. For PLD types the channel must also be usable in the
                        // failover mode.
                        e.Cancel = (node.ELDType == ELDType.None || node.ELDType == ELDType.ELDs);
                        // It the device is PLD then it also has to be in fail over mode to allow editing
                        if( (ELDDefaultAndLimits.IsPLD(node.ELDType)) && !e.Cancel)
                        {
                            e.Cancel = !node.IsAvailableInFailoverMode;
                        }
                        return;
                    }
                }
            }
            // Any other column or row is refused.
            e.Cancel = true;
        }

        /// <summary>
        /// Chooses the editor used while a type cell is being edited.
        /// </summary>
        private void OnELDAssignmentTreeListCustomNodeCellEditForEditing(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == eldTreeColumn)
            {
                OutputChannelNode node = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as OutputChannelNode;
                if (node != null)
                {
                    if (!ShowEditor(node))
                    {
                        e.RepositoryItem = emptyEditor;
                        return;
                    }
                    else
                    {
                        e.RepositoryItem = eldPopUpEdit;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Chooses the editor drawn in a type cell; rows other than channels get the empty editor
        /// so they show no popup button.
        /// </summary>
        private void OnELDAssignmentTreeListCustomNodeCellEdit(object sender, DevExpress.XtraTreeList.GetCustomNodeCellEditEventArgs e)
        {
            if (e.Column == eldTreeColumn)
            {
                if (!(eldAssignmentTreeList.GetDataRecordByNode(e.Node) is OutputChannelNode))
                {
                    e.RepositoryItem = emptyEditor;
                    return;
                }

                OutputChannelNode node = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as OutputChannelNode;
                if (node != null)
                {
                    if (!ShowEditor(node))
                    {
                        e.RepositoryItem = emptyEditor;
                        return;
                    }
                    else
                    {
                        e.RepositoryItem = eldPopUpEdit;
                        return;
                    }
                }
            }
        }

        // Editor is for startup and for first time
        private bool IsConfigurable(OutputChannelNode outpuChannel)
        {
            // Used before the popup opens; only failover availability counts.
            if( outpuChannel.IsAvailableInFailoverMode == false )
                return false;
            return true;
        }

        // Editor is for when it is starred to be edited
        private bool ShowEditor(OutputChannelNode outpuChannel)
        {
            // A 1:1 pair channel of type Eld always gets the editor, even when it is not available
            // in failover mode.
            if (outpuChannel.OneToOneChannelFailover != null && outpuChannel.ELDType == ELDType.ELDs)
                return true;

            if (outpuChannel.IsAvailableInFailoverMode == false)
                return false;
            return true;
        }

        /// <summary>
        /// The status column background follows the node's highlight colour; the neutral colour
        /// shows the control's own background.
        /// </summary>
        private void OnELDAssignmentTreeListNodeCellStyle(object sender, DevExpress.XtraTreeList.GetCustomNodeCellStyleEventArgs e)
        {
            if (e.Column == statusTreeColumn)
            {
                BaseNode baseNode = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as BaseNode;
                if (baseNode != null)
                {
                    if (baseNode.HighlightColor == TrafficLightColors.NeutralColor)
                    {
                        e.Appearance.BackColor = this.BackColor;
                        e.Appearance.ForeColor = this.ForeColor;
                    }
                    else
                    {
                        e.Appearance.BackColor = baseNode.HighlightColor;
                        e.Appearance.ForeColor = this.ForeColor;
                    }
                }
            }
        }

        /// <summary>
        /// Sets the drop effect: grid rows may move onto an ELDs-type channel with room, and tree
        /// ELD nodes may be copied or moved between channels.
        /// </summary>
        private void OnELDAssignmentTreeListDragOver(object sender, DragEventArgs e)
        {
            // Screen coordinates are converted to tree coordinates before the hit test.
            Point targetPoint = eldAssignmentTreeList.PointToClient(new Point(e.X, e.Y));
            TreeListNode targetNode = eldAssignmentTreeList.CalcHitInfo(targetPoint).Node;

            // Dragging from the available grid uses the same capacity rule as the assign button.
            if (e.Data.GetDataPresent(typeof(List<UnassignedELDStatus>)))
            {
                // Capacity comes from the active chassis' device type.
                int numAvailableELDs = Teltetia.Devices.ELDDefaultAndLimits.GetMaximumNumberOfELDs(GetActiveAmplifier().DeviceType);
                BaseNode draggedOverNode = eldAssignmentTreeList.GetDataRecordByNode(targetNode) as BaseNode;
                bool isELDEditable = false;
                if (draggedOverNode is ELDNode)
                {
                    ELDNode existingELDNode = draggedOverNode as ELDNode;
                    numAvailableELDs -= existingELDNode.OutputChannelNode.ELDs.Count;
                    isELDEditable = true;
                }
                else if (draggedOverNode is OutputChannelNode)
                {
                    OutputChannelNode existingNode = draggedOverNode as OutputChannelNode;
                    numAvailableELDs -= existingNode.ELDs.Count;
                    // Channel rows accept only the ELDs type.
                    isELDEditable = existingNode.ELDType == ELDType.ELDs;
                }

                int amountSelected = availableELDsGridView.GetSelectedRows().Length;

                // Example: a maximum of 8 with 5 assigned accepts up to 3 dragged rows.
                if (isELDEditable && amountSelected>0 && amountSelected<=numAvailableELDs)
                {
                    e.Effect = DragDropEffects.Move;
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else if (targetNode != null && (e.KeyState & 2) == 0 && (eldAssignmentTreeList.GetDataRecordByNode(targetNode) as BaseNode) is OutputChannelNode)
            {
                // Reached only over a channel row with the right mouse button up (KeyState bit 2);
                // tree drags carry the dragged TreeListNode.
                TreeListNode draggedNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
                // Dropping onto the node itself or onto its own channel does nothing.
                if (draggedNode != targetNode && targetNode != draggedNode.ParentNode)
                {
                    string macAddress = (eldAssignmentTreeList.GetDataRecordByNode(draggedNode) as ELDNode).MACAddress;
                    OutputChannelNode rcn = eldAssignmentTreeList.GetDataRecordByNode(targetNode) as OutputChannelNode;
                    // Channels of any other type refuse the drop.
                    if (rcn != null && rcn.ELDType != ELDType.ELDs)
                    {
                        e.Effect = DragDropEffects.None;
                    }
                    else if ((e.KeyState & 8) > 0)
                    {
                        // KeyState bit 8 is the Ctrl key: Ctrl copies, and the copy must pass
                        // CanELDBeAddedHere.
                        if (rcn != null && CanELDBeAddedHere(rcn, macAddress))
                        {
                            e.Effect = DragDropEffects.Copy;
                        }
                        else
                        {
                            e.Effect = DragDropEffects.None;
                        }
                    }
                    else if (FindELDNodeForELDMACAddress(macAddress).Count < 2)
                    {
                        // A plain move is allowed while fewer than two nodes hold the address.
                        e.Effect = DragDropEffects.Move;
                    }
                    else
                    {
                        e.Effect = DragDropEffects.None;
                    }
                }
                else
                {
                    e.Effect = DragDropEffects.None;
                }
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        /// <summary>
        /// Only ELD nodes can be dragged, and none when duplicates on failover are prevented; the
        /// source channel is kept for the drop.
        /// </summary>
        private void OnELDAssignmentTreeListBeforeDragNode(object sender, DevExpress.XtraTreeList.BeforeDragNodeEventArgs e)
        {
            ELDNode eldNode = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as ELDNode;
            if (eldNode != null && preventDuplicateELDInFailover == false)
            {
                e.CanDrag = true;
                previousOutputChannelNode = eldNode.OutputChannelNode;
            }
            else
            {
                e.CanDrag = false;
                previousOutputChannelNode = null;
            }
        }

        /// <summary>
        /// Shows image 0 for a move and no image otherwise.
        /// </summary>
        private void OnELDAssignmentTreeCalcNodeDragImageIndex(object sender, DevExpress.XtraTreeList.CalcNodeDragImageIndexEventArgs e)
        {
            if (e.DragArgs.Effect == DragDropEffects.Move)
            {
                e.ImageIndex = 0;
            }
            else
            {
                e.ImageIndex = -1;
            }
        }

        /// <summary>
        /// Carries out the effect that DragOver chose.
        /// </summary>
        private void OnELDAssignmentTreeListDragDrop(object sender, DragEventArgs e)
        {
            // The effect chosen in DragOver decides whether the drop adds from the grid, copies a
            // node or moves a node.
            if (e.Effect == DragDropEffects.None) return;

            Point targetPoint = eldAssignmentTreeList.PointToClient(new Point(e.X, e.Y));
            TreeListNode targetNode = eldAssignmentTreeList.CalcHitInfo(targetPoint).Node;
            OutputChannelNode outputChannelNode = eldAssignmentTreeList.GetDataRecordByNode(targetNode) as OutputChannelNode;

            if (e.Effect == DragDropEffects.Move)
            {
                // Dropping on an ELD row means its channel.
                if (outputChannelNode == null)
                {
                    ELDNode eldNode = eldAssignmentTreeList.GetDataRecordByNode(targetNode) as ELDNode;
                    if (eldNode != null) outputChannelNode = eldNode.OutputChannelNode;
                }

                // Only grid drags carry a list of grid entries; a tree move falls through to the
                // node code below.
                List<UnassignedELDStatus> eldStatuses = e.Data.GetData(typeof(List<UnassignedELDStatus>)) as List<UnassignedELDStatus>;
                if (eldStatuses != null && outputChannelNode != null)
                {
                    foreach (UnassignedELDStatus eldStatus in eldStatuses)
                    {
                        AddELDToTreeList(outputChannelNode, eldStatus.MACAddress, Teltetia.Resource.Resources.IdUnknown);
                        // Removes the entry from the bound list.
                        availableELDs.Remove(eldStatus);

                        targetNode.ExpandAll();

                        // make sure the status of the channel and the amplifier is correct
                        outputChannelNode.UpdateStatus(false);
                    }
                    OnConfigModified();
                    UpdateELDButtonState();
                    // AddELDToTreeList already requested a block for each ELD; one more request is
                    // made here.
                    UpdateAndSendEOLLiveControlBlock(outputChannelNode);
                    if (availableELDs.Count > 0)
                    {
                        // Selects the last remaining row.
                        availableELDsGridView.SelectRow(availableELDs.Count - 1);
                    }
                    return;
                }
            }

            TreeListNode draggedNode = e.Data.GetData(typeof(TreeListNode)) as TreeListNode;
            ELDNode draggedELDNode = eldAssignmentTreeList.GetDataRecordByNode(draggedNode) as ELDNode;
            // Dropping a node on itself does nothing.
            if (draggedNode == targetNode) return;

            if (e.Effect == DragDropEffects.Copy)
            {
                // A copy creates a new node for the same MAC address, so the ELD sits on two
                // channels. Both channels are re-sent.
                ELDNode eldNode = new ELDNode(draggedELDNode.MACAddress, draggedELDNode.Location);
                // The copy goes to the target channel and keeps the dragged node's location.
                eldNode.SetParentOutputChannel(outputChannelNode);
                outputChannelNode.ELDs.Add(eldNode);

                UpdateAssignedELDStatus(eldNode);

                // make sure the status of the channel and the amplifier is correct
                outputChannelNode.UpdateStatus(false);
                // The source channel is refreshed and re-sent, although its ELDs did not change.
                previousOutputChannelNode.UpdateStatus(false);

                UpdateAndSendEOLLiveControlBlock(outputChannelNode);
                UpdateAndSendEOLLiveControlBlock(previousOutputChannelNode);
                previousOutputChannelNode = null;
                OnConfigModified();
                UpdateELDButtonState();
            }
            else if (e.Effect == DragDropEffects.Move)
            {
                // The node itself is moved, and both the old and the new channel are re-sent.
                previousOutputChannelNode.ELDs.Remove(draggedELDNode);
                // The node moves with its location, and its parent is set to the target.
                outputChannelNode.ELDs.Add(draggedELDNode);
                draggedELDNode.SetParentOutputChannel(outputChannelNode);

                UpdateAssignedELDStatus(draggedELDNode);

                targetNode.ExpandAll();

                // make sure the status of the channel and the amplifier is correct
                outputChannelNode.UpdateStatus(false);
                previousOutputChannelNode.UpdateStatus(false);

                UpdateAndSendEOLLiveControlBlock(outputChannelNode);
                UpdateAndSendEOLLiveControlBlock(previousOutputChannelNode);
                OnConfigModified();
                UpdateELDButtonState();
            }
            // Cleared after every drop.
            previousOutputChannelNode = null;
        }

        /// <summary>
        /// Draws text over cells: the status column shows the node's status text, and channel rows
        /// show the type text and hide the location for None and for unusable PLD channels.
        /// </summary>
        private void OnELDAssignmentTreeCustomDrawNodeCell(object sender, DevExpress.XtraTreeList.CustomDrawNodeCellEventArgs e)
        {
            OutputChannelNode outputChannelNode = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as OutputChannelNode;

            if (e.Column == statusTreeColumn)
            {
                if (outputChannelNode != null)
                {
                    // Status text is drawn over the progress bar value.
                    e.CellText = outputChannelNode.Status;
                }
                else
                {
                    BaseNode baseNode = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as BaseNode;
                    if (baseNode != null)
                    {
                        e.CellText = baseNode.Status;
                    }
                }
            }

            if (outputChannelNode != null)
            {
                if (e.Column == eldTreeColumn)
                {
                    e.CellText = GetELDTypeText(outputChannelNode);
                    return;
                }
                else if (e.Column == locationTreeColumn)
                {
                    if (outputChannelNode.ELDType == ELDType.None)
                    {
                        e.CellText = string.Empty;
                        return;
                    }
                    else if (ELDDefaultAndLimits.IsPLD(outputChannelNode.ELDType) && outputChannelNode.IsAvailableInFailoverMode == false)
                    {
                        e.CellText = string.Empty;
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Builds the text shown in the type cell and the popup.
        /// </summary>
        private string GetELDTypeText(OutputChannelNode node)
        {
            switch (node.ELDType)
            {
                case ELDType.ELDs:
                    // Example: a count of 4 shows 4 followed by the ELD label.
                    return string.Format("{0} {1}", node.EldCount, Teltetia.Resource.Resources.IdEld1s);
                case ELDType.PLD1:
                        return Teltetia.Resource.Resources.IdPLD1;
                case ELDType.PLD2:
                        return Teltetia.Resource.Resources.IdPLD2;
                case ELDType.Tone:
                    // Frequency is shown in kHz with one decimal: 1500 Hz shows as 1.5.
                    return string.Format("{0}: {1:f1} {2} at {3:f1} {4}", Teltetia.Resource.Resources.IdTone, node.PLD.CentreFrequency / 1000.0f, Teltetia.Resource.Resources.IdkHz, node.PLD.Level, Teltetia.Resource.Resources.IddB);
                case ELDType.None:
                    return Teltetia.Resource.Resources.IdNone;
                default:
                    // Types not listed show nothing.
                    return "";
            }
        }

        /// <summary>
        /// Supplies cell values for the virtual tree from node fields.
        /// </summary>
        private void OnELDAssignmentTreeListVirtualTreeGetCellValue(object sender, DevExpress.XtraTreeList.VirtualTreeGetCellValueInfo e)
        {
            if (e.Node is BaseNode)
            {
                BaseNode node = e.Node as BaseNode;
                if (e.Column == itemTreeColumn)
                {
                    e.CellData = node.Item;
                    return;
                }
                else if (e.Column == statusTreeColumn)
                {
                    OutputChannelNode channelNode = node as OutputChannelNode;
                    if (channelNode != null && ELDDefaultAndLimits.IsPLD(channelNode.ELDType))
                    {
                        // PLD channels show calibration progress in the bar; all other rows show
                        // 0.
                        e.CellData = channelNode.PldDetectionProgress;
                    }
                    else
                    {
                        e.CellData = 0;
                    }
                    return;
                }
                else if (e.Column == locationTreeColumn)
                {
                    e.CellData = node.Location;
                    return;
                }
                else if (e.Column == eldTreeColumn)
                {
                    // Only channel nodes have a type value; other rows leave the cell empty.
                    OutputChannelNode channelNode = e.Node as OutputChannelNode;
                    if (channelNode != null)
                    {
                        e.CellData = channelNode.ELDType;
                    }
                    return;
                }
            }
        }

        /// <summary>
        /// Supplies children for the virtual tree: amplifier, then chassis nodes, then channels,
        /// then ELDs.
        /// </summary>
        private void OnELDAssignmentTreeListVirtualTreeGetChildNodes(object sender, DevExpress.XtraTreeList.VirtualTreeGetChildNodesInfo e)
        {
            // The amplifier itself is the root because it is the tree's DataSource.
            if (e.Node == networkedAmplifierProcessor)
            {
                e.Children = networkedAmplifierProcessorNodes;
            }
            else if (e.Node is NetworkedAmplifierProcessorNode)
            {
                NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = e.Node as NetworkedAmplifierProcessorNode;
                e.Children = networkedAmplifierProcessorNode.OutputChannels;
            }
            else if (e.Node is OutputChannelNode)
            {
                OutputChannelNode outputChannelNode = e.Node as OutputChannelNode;
                e.Children = outputChannelNode.ELDs;
            }
            else
            {
                // ELD nodes have no children.
                e.Children = null;
            }
        }

        /// <summary>
        /// Stores edited location text and sends the channel's block; every other edit is
        /// cancelled.
        /// </summary>
        private void OnELDAssignmentTreeListVirtualTreeSetValue(object sender, DevExpress.XtraTreeList.VirtualTreeSetCellValueInfo e)
        {
            if (e.Column == locationTreeColumn)
            {
                OutputChannelNode outputChannelNode = e.Node as OutputChannelNode;
                if (outputChannelNode != null)
                {
                    // Channel locations are kept only for types other than ELDs; the ELDs type
                    // keeps locations on its ELD nodes.
                    if (outputChannelNode.ELDType != ELDType.ELDs)
                    {
                        outputChannelNode.Location = e.NewCellData as string;
                        UpdateAndSendEOLLiveControlBlock(outputChannelNode);
                        e.Cancel = false;
                        return;
                    }
                }
                else
                {

                    ELDNode eldNode = e.Node as ELDNode;
                    if (eldNode != null)
                    {
                        eldNode.SetLocation(e.NewCellData as string);
                        UpdateAndSendEOLLiveControlBlock(eldNode.OutputChannelNode);
                        e.Cancel = false;
                        return;
                    }
                }
            }
            // Reached for other columns and for ELDs-type channel rows.
            e.Cancel = true;
        }

        /// <summary>
        /// The row icon comes from the node's state image index; -1 shows none.
        /// </summary>
        private void OnELDAssignmentTreeListGetStateImage(object sender, DevExpress.XtraTreeList.GetStateImageEventArgs e)
        {
            BaseNode node = eldAssignmentTreeList.GetDataRecordByNode(e.Node) as BaseNode;
            if (node != null)
            {
                e.NodeImageIndex = node.StateImageIndex;
            }
            else
            {
                e.NodeImageIndex = -1;
            }
        }

        /// <summary>
        /// Raises ELDConfigModified when a handler is attached.
        /// </summary>
        private void OnConfigModified()
        {
            if (ELDConfigModified != null)
            {
                ELDConfigModified(this, EventArgs.Empty);
            }
        }

        #region IMeteringSink Members

        /// <summary>
        /// Metering is requested for the primary amplifier's device.
        /// </summary>
        public DeviceTypeId GetMeteringTargetDevice()
        {
            return networkedAmplifierProcessor.GetDeviceTypeId();
        }

        /// <summary>
        /// Called when the network is verified. Unlike OnNetworkSecurityVerified, it checks
        /// zoneChanged rather than configDirty.
        /// </summary>
        public void NetworkSecurityVerified()
        {
            bool configSynched = (ConfigServerService.State == ConfigState.Compiled || ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange);
            configSynched = configSynched && zoneChanged == false;
            ShowConfigurationNotMatching(!configSynched);
        }

        /// <summary>
        /// Hides the warning when the network is restricted.
        /// </summary>
        public void NetworkServiceRestricted()
        {
            ShowConfigurationNotMatching(false);
        }

        /// <summary>
        /// Handles metering for the primary chassis.
        /// </summary>
        public void NotifyMeteringDataArrived(List<BaseMeteringData> meterData)
        {
            if (InvokeRequired)
            {
                // Queued on the UI thread before any nodes are touched.
                BeginInvoke(new NotifyMeteringDelegate(NotifyMeteringDataArrived), meterData);
                return;
            }
            
            if (RegisteredForMetering == true)
            {
                foreach (BaseMeteringData meteringData in meterData)
                {
                    SimpleMeteringData simpleMeteringData = meteringData as SimpleMeteringData;

                    // handle metering for availble channels
                    if (simpleMeteringData != null)
                    {
                        if (simpleMeteringData.DataType == MeteringDataTypes.ChannelActive)
                        {
                            for (byte channel = 1; channel <= simpleMeteringData.MeterData.Count; channel++)
                            {
                                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                                {
                                    // Nodes whose processor is in Chassis_2_to_2 mode and has no
                                    // Secondary are skipped. Only the first node accepted is
                                    // updated.
                                    if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.FailoverMode != AmplifierFailoverMode.Chassis ||
                                        networkedAmplifierProcessorNode.NetworkedAmplifierProcessor.Secondary != null)
                                    {
                                        // Stops at the first node accepted, as the failover
                                        // handler does.
                                        foreach (OutputChannelNode outputChannelNode in networkedAmplifierProcessorNode.OutputChannels)
                                        {
                                            // Do not update if eld popup edit is visible - because it calls a new deveice status query in background which 
                                            // in return resets the popup values to its current values
                                            if (outputChannelNode.ChannelNumber == channel && !eldPopUpEdit.ELDSettingsControl.Visible)
                                            {
                                                // no need to update if everything still off line, only process further if we are dealing with ELDs
                                                if (outputChannelNode.UpdateChannelAvailability(simpleMeteringData.GetChannelIsOnline(channel), simpleMeteringData.GetChannelActive(channel), simpleMeteringData.GetChannelInFault(channel), simpleMeteringData.GetChannelIsInstalled(channel), simpleMeteringData.GetPLDStatus(channel))
                                                    && outputChannelNode.ELDType == ELDType.ELDs)
                                                {
                                                    foreach (ELDNode eldNode in outputChannelNode.ELDs)
                                                    {
                                                        UpdateAssignedELDStatus(eldNode);
                                                    }
                                                }
                                                break;
                                            }
                                        }
                                        break;
                                    }
                                }
                            }
                        }

                    }
                        // handle metering for PLD
                    else
                    {

                        if (SupportPLD)
                        {
                            PLDMeteringData pldMeteringMessage = meteringData as PLDMeteringData;
                            if (pldMeteringMessage != null)
                            {
                                // Run through all amplifiers to find the correct output channel to update
                                foreach (NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode in networkedAmplifierProcessorNodes)
                                {
                                    // dont update if not currently active
                                    // also. if the sequence number does not match the most resent send to that channel
                                    if (networkedAmplifierProcessorNode.NetworkedAmplifierProcessor != GetActiveAmplifier())
                                        continue;

                                    // Same filter as the failover sink. Metering from the inactive
                                    // chassis, or with a stale sequence number, never reaches
                                    // HandlePLDMetering.
                                    if (pldMeteringMessage.AutocharacterisationSequenceNumber != GetSequenceNumber(pldMeteringMessage.ChannelNumber))
                                        continue;

                                    // Same entry into the calibration steps as in the failover
                                    // handler.
                                    HandlePLDMetering(networkedAmplifierProcessorNode, pldMeteringMessage);
                                }
                            }
                        }
                    }
                }
            }
        }

        public bool IsMeteringSinkStillShowingMetering()
        {
            // Metering is reported as still shown only while the control is alive and registered.
            return !(this.IsDisposed) && registeredForMetering;
        }

        public byte WorldId
        {
            // Returns 0 before an amplifier with a world is set.
            get { return networkedAmplifierProcessor != null && networkedAmplifierProcessor.World != null? networkedAmplifierProcessor.World.Id : (byte)0; }
        }

        public uint GetMeteringMask()
        {
            // Not used by ELD Controller
            return 0;
        }

        #endregion

        #region Drag over grid view

        /// <summary>
        /// Records a possible drag start: only a plain left press on a data row, not on the row
        /// indicator, with no modifier key held.
        /// </summary>
        private void OnAvailableELDsGridViewMouseDown(object sender, MouseEventArgs e)
        {
            downHitInfo = null;
            GridHitInfo hitInfo = (sender as GridView).CalcHitInfo(new Point(e.X, e.Y));
            // A held modifier key leaves downHitInfo null, so no drag starts.
            if (ModifierKeys != Keys.None) return;

            if (e.Button == MouseButtons.Left && hitInfo.InRow && hitInfo.HitTest != GridHitTest.RowIndicator)
            {
                downHitInfo = hitInfo;
            }
        }

        /// <summary>
        /// Starts a grid drag once the pointer leaves the drag rectangle.
        /// </summary>
        private void OnAvailableELDsGridViewMouseMove(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;

            if (e.Button == MouseButtons.Left && downHitInfo != null)
            {
                Size dragSize = SystemInformation.DragSize;
                // The drag only starts once the pointer leaves the system drag rectangle centred
                // on the press point.
                Rectangle dragRect = new Rectangle(new Point(downHitInfo.HitPoint.X - dragSize.Width / 2, downHitInfo.HitPoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRect.Contains(new Point(e.X, e.Y)))
                {
                    List<UnassignedELDStatus> eldStatuses = GetSelectedELDsFromAvailableGrid();
                    if (eldStatuses.Count > 0)
                    {
                        // The data is a List<UnassignedELDStatus>, the type that DragOver and
                        // DragDrop look for.
                        view.GridControl.DoDragDrop(eldStatuses, DragDropEffects.Move);
                        downHitInfo = null;
                    }
                }
            }
        }

        /// <summary>
        /// The selected grid rows as entries, in selection order.
        /// </summary>
        private List<UnassignedELDStatus> GetSelectedELDsFromAvailableGrid()
        {
            List<UnassignedELDStatus> list = new List<UnassignedELDStatus>();
            foreach (int row in availableELDsGridView.GetSelectedRows())
            {
                list.Add((UnassignedELDStatus)availableELDsGridView.GetRow(row));
            }
            return list;
        }
        #endregion
        #region ILivecontroller

        /// <summary>
        /// Passes the world, device and channel on to the live controller.
        /// </summary>
        public void SetupLiveUserControl(byte worldId, DeviceTypeId id, int channel)
        {
            this.liveController.SetControlDeviceTypeForLiveControl(worldId, id, channel);
        }

        /// <summary>
        /// Gives the live controller the secondary device.
        /// </summary>
        public void SetRedundantLiveControlDevice(DeviceTypeId secondary)
        {
            this.liveController.SetRedundantLiveControlDevice(secondary);
        }

        public void ClearRedundantLiveControlDevices()
        {
            this.liveController.ClearRedundantLiveControlDevices();
        }

        /// <summary>
        /// Builds the live-control block for a 0-based channel index from the node whose device id
        /// matches. Returns null when no node has that id.
        /// </summary>
        public ConfigBlockEOL GetEOLLiveControlConfigBlock(DeviceTypeId devId, int channelIndex)
        {
            // The node is matched by device id byte; channelIndex is 0-based and must be in range.
            NetworkedAmplifierProcessorNode networkedAmplifierProcessorNode = GetActiveAmplifierNode(devId.DeviceId);
            if (networkedAmplifierProcessorNode != null)
            {
                PLD pld = networkedAmplifierProcessorNode.OutputChannels[channelIndex].PLD;
                List<ConfigStructureELDLocation> eldsAssignedToChannel = new List<ConfigStructureELDLocation>();
                foreach (ELDNode eldNode in networkedAmplifierProcessorNode.OutputChannels[channelIndex].ELDs)
                {
                    // Each assigned ELD goes into the block with its MAC and location.
                    ConfigStructureELDLocation eldConfigStructureELDLocation = new ConfigStructureELDLocation(MACAddress.FromString(eldNode.MACAddress), eldNode.Location);
                    eldsAssignedToChannel.Add(eldConfigStructureELDLocation);
                }
                // The block holds the channel number, the PLD settings, the type, the expected
                // count and the assigned ELD list for the given device.
                ConfigBlockEOL eldLiveControl = new ConfigBlockEOL(devId.DeviceType, devId.DeviceId,
                    (byte)networkedAmplifierProcessorNode.OutputChannels[channelIndex].ChannelNumber, pld.CentreFrequency,
                    pld.NominalImpedance, pld.Tolerance, networkedAmplifierProcessorNode.OutputChannels[channelIndex].ELDType,
                    pld.Location, pld.IsConfigured, (byte)(pld.Level), networkedAmplifierProcessorNode.OutputChannels[channelIndex].EldCount,
                    eldsAssignedToChannel, BusinessLayer.Project.IsTeltetiaReleaseVersion);

                return eldLiveControl;
            }
            return null;
        }

        /// <summary>
        /// Replaces one channel's settings with a block received from the device. Its ELD list is
        /// rebuilt, and the expected count is set to the number of ELDs in the block.
        /// </summary>
        public void SetEOLLiveControlConfigBlock(ConfigBlockEOL block)
        {
            // Applies the block to the node whose full device id matches; nothing happens when
            // none does.
            NetworkedAmplifierProcessorNode activeAmplifierNode = null;
            foreach (NetworkedAmplifierProcessorNode node in networkedAmplifierProcessorNodes)
            {
                if (node.NetworkedAmplifierProcessor.GetDeviceTypeId() == block.GetDeviceTypeId())
                {
                    activeAmplifierNode = node;
                    break;
                }
            }
            if (activeAmplifierNode != null)
            {
                // 1-based: channel n updates index n - 1.
                byte channelNumber = block.GetChannelNumber();
                PLD pld = new PLD();
                CopyPLD pldcopy = new CopyPLD();
                // The existing PLD is copied first so that fields the block does not carry keep
                // their values.
                pldcopy.Copy(activeAmplifierNode.OutputChannels[channelNumber - 1].PLD, pld);

                pld.CentreFrequency = block.CentreFrequency;
                pld.IsConfigured = block.Configured;
                pld.Location = block.Location;
                pld.NominalImpedance = block.NominalImpedance;
                pld.Tolerance = block.Tolerance;
                pld.Level = block.Level;

                activeAmplifierNode.OutputChannels[channelNumber - 1].PLD = pld;
                activeAmplifierNode.OutputChannels[channelNumber - 1].ELDType = block.EldType;
                // Old ELD nodes are dropped without going back to the grid.
                activeAmplifierNode.OutputChannels[channelNumber - 1].ELDs.Clear();
                foreach (ConfigStructureELDLocation eldConfig in block.ELDsAssignedToChannel)
                {
                    ELDNode eldNode = new ELDNode(MACAddress.ToString(eldConfig.MACAddress), eldConfig.Location);

                    eldNode.SetParentOutputChannel(activeAmplifierNode.OutputChannels[channelNumber - 1]);
                    activeAmplifierNode.OutputChannels[channelNumber - 1].ELDs.Add(eldNode);
                    // Each new ELD is shown offline first and then refreshed if status is
                    // available.
                    eldNode.UpdateELDStatusAsOffline();
                    UpdateAssignedELDStatus(eldNode);
                }
                // Example: a block with 3 ELDs sets the expected count to 3.
                activeAmplifierNode.OutputChannels[channelNumber - 1].EldCount = (byte)(block.ELDsAssignedToChannel.Count);

                // Expands the tree so the new ELDs can be seen.
                eldAssignmentTreeList.ExpandAll();
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Designer container; Dispose releases it.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.GroupBox unassignedELDsInThisWorldGroupBox;
        /// <summary>
        /// Grid bound to availableELDs in the constructor.
        /// </summary>
        protected DevExpress.XtraGrid.GridControl availableELDsGridControl;
        protected DevExpress.XtraGrid.Views.Grid.GridView availableELDsGridView;
        protected DevExpress.XtraGrid.Columns.GridColumn macAddressGridColumn;
        protected DevExpress.XtraGrid.Columns.GridColumn statusGridColumn;
        protected DevExpress.XtraGrid.Columns.GridColumn detailsGridColumn;
        /// <summary>
        /// Wired to Click, not CheckedChanged.
        /// </summary>
        protected System.Windows.Forms.CheckBox showAllELDsInWorldCheckbox;
        protected System.Windows.Forms.Button shiftRightButton;
        protected System.Windows.Forms.Button specifyManuallyButton;
        protected System.Windows.Forms.Button shiftLeftButton;
        private System.Windows.Forms.GroupBox eldAssignmentGroupBox;
        /// <summary>
        /// Virtual tree; its rows come from the VirtualTree handlers.
        /// </summary>
        protected DevExpress.XtraTreeList.TreeList eldAssignmentTreeList;
        protected DevExpress.XtraTreeList.Columns.TreeListColumn itemTreeColumn;
        protected DevExpress.XtraTreeList.Columns.TreeListColumn eldTreeColumn;
        protected DevExpress.XtraTreeList.Columns.TreeListColumn statusTreeColumn;
        protected DevExpress.XtraTreeList.Columns.TreeListColumn locationTreeColumn;
        protected DevExpress.XtraEditors.Repository.RepositoryItemTextEdit locationEditor;
        /// <summary>
        /// All three calibration buttons share OnClickDetectPLDs, which tells them apart by sender.
        /// </summary>
        private System.Windows.Forms.Button detectAllPLDsButton;
        private DevExpress.XtraEditors.Repository.RepositoryItemProgressBar repositoryItemProgressBar1;
        private DevExpress.XtraEditors.Repository.RepositoryItemTextEdit repositoryItemTextEdit1;
        private System.Windows.Forms.Button stopPLDDetectionButton;
        private System.Windows.Forms.Button detectAllUncalibratedPLDsButton;
        private System.Windows.Forms.Label pldDetectionLabel;
        private System.Windows.Forms.Label configurationNotMatchingLabel;
        /// <summary>
        /// Strip above the tree shown by ConfigNotInSync.
        /// </summary>
        private System.Windows.Forms.Panel configNotInSyncPanel;

        /// <summary>
        /// Disposes the designer components. Service event handlers attached in AttachEventHandlers
        /// are not removed here; ReleaseEventHandlers does that.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer layout: a fixed splitter with the grid and its buttons on the left and the tree
        /// with the calibration buttons on the right. It also wires every event handler used above.
        /// </summary>
        private void InitializeComponent()
        {
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.unassignedELDsInThisWorldGroupBox = new System.Windows.Forms.GroupBox();
            this.specifyManuallyButton = new System.Windows.Forms.Button();
            this.showAllELDsInWorldCheckbox = new System.Windows.Forms.CheckBox();
            this.shiftLeftButton = new System.Windows.Forms.Button();
            this.availableELDsGridControl = new DevExpress.XtraGrid.GridControl();
            this.availableELDsGridView = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.macAddressGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.statusGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.detailsGridColumn = new DevExpress.XtraGrid.Columns.GridColumn();
            this.shiftRightButton = new System.Windows.Forms.Button();
            this.eldAssignmentGroupBox = new System.Windows.Forms.GroupBox();
            this.stopPLDDetectionButton = new System.Windows.Forms.Button();
            this.detectAllUncalibratedPLDsButton = new System.Windows.Forms.Button();
            this.pldDetectionLabel = new System.Windows.Forms.Label();
            this.detectAllPLDsButton = new System.Windows.Forms.Button();
            this.eldAssignmentTreeList = new DevExpress.XtraTreeList.TreeList();
            this.itemTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.eldTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.statusTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.repositoryItemProgressBar1 = new DevExpress.XtraEditors.Repository.RepositoryItemProgressBar();
            this.locationTreeColumn = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.locationEditor = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.repositoryItemTextEdit1 = new DevExpress.XtraEditors.Repository.RepositoryItemTextEdit();
            this.configNotInSyncPanel = new System.Windows.Forms.Panel();
            this.configurationNotMatchingLabel = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.unassignedELDsInThisWorldGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableELDsGridControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableELDsGridView)).BeginInit();
            this.eldAssignmentGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eldAssignmentTreeList)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationEditor)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).BeginInit();
            this.configNotInSyncPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.MinimumSize = new System.Drawing.Size(800, 300);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Panel1.Controls.Add(this.unassignedELDsInThisWorldGroupBox);
            this.splitContainer.Panel2.Controls.Add(this.eldAssignmentGroupBox);
            this.splitContainer.Size = new System.Drawing.Size(1172, 703);
            this.splitContainer.SplitterDistance = 500;
            this.splitContainer.SplitterWidth = 6;
            this.splitContainer.TabIndex = 9;
            // 
            // unassignedELDsInThisWorldGroupBox
            // 
            this.unassignedELDsInThisWorldGroupBox.Controls.Add(this.specifyManuallyButton);
            this.unassignedELDsInThisWorldGroupBox.Controls.Add(this.showAllELDsInWorldCheckbox);
            this.unassignedELDsInThisWorldGroupBox.Controls.Add(this.shiftLeftButton);
            this.unassignedELDsInThisWorldGroupBox.Controls.Add(this.availableELDsGridControl);
            this.unassignedELDsInThisWorldGroupBox.Controls.Add(this.shiftRightButton);
            this.unassignedELDsInThisWorldGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.unassignedELDsInThisWorldGroupBox.Location = new System.Drawing.Point(0, 0);
            this.unassignedELDsInThisWorldGroupBox.Name = "unassignedELDsInThisWorldGroupBox";
            this.unassignedELDsInThisWorldGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.unassignedELDsInThisWorldGroupBox.Size = new System.Drawing.Size(500, 703);
            this.unassignedELDsInThisWorldGroupBox.TabIndex = 5;
            this.unassignedELDsInThisWorldGroupBox.TabStop = false;
            this.unassignedELDsInThisWorldGroupBox.Text = "IdUnassignedELDsInThisWorld";
            // 
            // specifyManuallyButton
            // 
            this.specifyManuallyButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.specifyManuallyButton.Location = new System.Drawing.Point(416, 155);
            this.specifyManuallyButton.Name = "specifyManuallyButton";
            this.specifyManuallyButton.Size = new System.Drawing.Size(73, 24);
            this.specifyManuallyButton.TabIndex = 2;
            this.specifyManuallyButton.Text = "IdNew";
            this.specifyManuallyButton.UseVisualStyleBackColor = true;
            this.specifyManuallyButton.Click += new System.EventHandler(this.OnAddManuallySpecifiedELDButtonClicked);
            // 
            // showAllELDsInWorldCheckbox
            // 
            this.showAllELDsInWorldCheckbox.AutoSize = true;
            this.showAllELDsInWorldCheckbox.Location = new System.Drawing.Point(8, 23);
            this.showAllELDsInWorldCheckbox.Name = "showAllELDsInWorldCheckbox";
            this.showAllELDsInWorldCheckbox.Size = new System.Drawing.Size(136, 17);
            this.showAllELDsInWorldCheckbox.TabIndex = 1;
            this.showAllELDsInWorldCheckbox.Text = "IdShowAllELDsInWorld";
            this.showAllELDsInWorldCheckbox.UseVisualStyleBackColor = true;
            this.showAllELDsInWorldCheckbox.Click += new System.EventHandler(this.OnShowAllELDsInWorldCheckChanged);
            // 
            // shiftLeftButton
            // 
            this.shiftLeftButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.shiftLeftButton.Location = new System.Drawing.Point(416, 125);
            this.shiftLeftButton.Name = "shiftLeftButton";
            this.shiftLeftButton.Size = new System.Drawing.Size(73, 24);
            this.shiftLeftButton.TabIndex = 1;
            this.shiftLeftButton.Text = "IdArrowRemove";
            this.shiftLeftButton.UseVisualStyleBackColor = true;
            this.shiftLeftButton.Click += new System.EventHandler(this.OnRemoveAssignedELDButtonClicked);
            // 
            // availableELDsGridControl
            // 
            this.availableELDsGridControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.availableELDsGridControl.Location = new System.Drawing.Point(8, 46);
            this.availableELDsGridControl.MainView = this.availableELDsGridView;
            this.availableELDsGridControl.Name = "availableELDsGridControl";
            this.availableELDsGridControl.Size = new System.Drawing.Size(399, 649);
            this.availableELDsGridControl.TabIndex = 3;
            this.availableELDsGridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.availableELDsGridView});
            // 
            // availableELDsGridView
            // 
            this.availableELDsGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.macAddressGridColumn,
            this.statusGridColumn,
            this.detailsGridColumn});
            this.availableELDsGridView.GridControl = this.availableELDsGridControl;
            this.availableELDsGridView.Name = "availableELDsGridView";
            this.availableELDsGridView.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.availableELDsGridView.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.availableELDsGridView.OptionsBehavior.FocusLeaveOnTab = true;
            this.availableELDsGridView.OptionsCustomization.AllowColumnMoving = false;
            this.availableELDsGridView.OptionsCustomization.AllowFilter = false;
            this.availableELDsGridView.OptionsCustomization.AllowGroup = false;
            this.availableELDsGridView.OptionsCustomization.AllowQuickHideColumns = false;
            this.availableELDsGridView.OptionsFilter.AllowColumnMRUFilterList = false;
            this.availableELDsGridView.OptionsFilter.AllowFilterEditor = false;
            this.availableELDsGridView.OptionsFilter.AllowMRUFilterList = false;
            this.availableELDsGridView.OptionsMenu.EnableColumnMenu = false;
            this.availableELDsGridView.OptionsSelection.MultiSelect = true;
            this.availableELDsGridView.OptionsView.ShowGroupPanel = false;
            this.availableELDsGridView.OptionsView.ShowIndicator = false;
            this.availableELDsGridView.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnAvailableELDsGridControlCustomDrawCell);
            this.availableELDsGridView.RowStyle += new DevExpress.XtraGrid.Views.Grid.RowStyleEventHandler(this.OnAvailableELDsGridViewSelectionChanged);
            this.availableELDsGridView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnAvailableELDsGridViewMouseDown);
            this.availableELDsGridView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.OnAvailableELDsGridViewMouseMove);
            // 
            // macAddressGridColumn
            // 
            this.macAddressGridColumn.Caption = "IdMACAddress";
            this.macAddressGridColumn.FieldName = "MACAddress";
            this.macAddressGridColumn.Name = "macAddressGridColumn";
            this.macAddressGridColumn.OptionsColumn.AllowEdit = false;
            this.macAddressGridColumn.OptionsColumn.AllowFocus = false;
            this.macAddressGridColumn.OptionsColumn.AllowMove = false;
            this.macAddressGridColumn.OptionsColumn.TabStop = false;
            this.macAddressGridColumn.Visible = true;
            this.macAddressGridColumn.VisibleIndex = 0;
            this.macAddressGridColumn.Width = 80;
            // 
            // statusGridColumn
            // 
            this.statusGridColumn.Caption = "IdStatus";
            this.statusGridColumn.FieldName = "Status";
            this.statusGridColumn.Name = "statusGridColumn";
            this.statusGridColumn.OptionsColumn.AllowEdit = false;
            this.statusGridColumn.OptionsColumn.AllowFocus = false;
            this.statusGridColumn.OptionsColumn.AllowMove = false;
            this.statusGridColumn.OptionsColumn.AllowSize = false;
            this.statusGridColumn.OptionsColumn.FixedWidth = true;
            this.statusGridColumn.OptionsColumn.TabStop = false;
            this.statusGridColumn.Visible = true;
            this.statusGridColumn.VisibleIndex = 1;
            this.statusGridColumn.Width = 80;
            // 
            // detailsGridColumn
            // 
            this.detailsGridColumn.Caption = "IdDetails";
            this.detailsGridColumn.FieldName = "Details";
            this.detailsGridColumn.Name = "detailsGridColumn";
            this.detailsGridColumn.OptionsColumn.AllowEdit = false;
            this.detailsGridColumn.OptionsColumn.AllowFocus = false;
            this.detailsGridColumn.OptionsColumn.AllowMove = false;
            this.detailsGridColumn.OptionsColumn.TabStop = false;
            this.detailsGridColumn.Visible = true;
            this.detailsGridColumn.VisibleIndex = 2;
            this.detailsGridColumn.Width = 157;
            // 
            // shiftRightButton
            // 
            this.shiftRightButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.shiftRightButton.Location = new System.Drawing.Point(416, 95);
            this.shiftRightButton.Name = "shiftRightButton";
            this.shiftRightButton.Size = new System.Drawing.Size(73, 24);
            this.shiftRightButton.TabIndex = 0;
            this.shiftRightButton.Text = "IdArrowAdd";
            this.shiftRightButton.UseVisualStyleBackColor = true;
            this.shiftRightButton.Click += new System.EventHandler(this.OnAssignELDButtonClicked);
            // 
            // eldAssignmentGroupBox
            // 
            this.eldAssignmentGroupBox.Controls.Add(this.stopPLDDetectionButton);
            this.eldAssignmentGroupBox.Controls.Add(this.detectAllUncalibratedPLDsButton);
            this.eldAssignmentGroupBox.Controls.Add(this.pldDetectionLabel);
            this.eldAssignmentGroupBox.Controls.Add(this.detectAllPLDsButton);
            this.eldAssignmentGroupBox.Controls.Add(this.eldAssignmentTreeList);
            this.eldAssignmentGroupBox.Controls.Add(this.configNotInSyncPanel);
            this.eldAssignmentGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.eldAssignmentGroupBox.Location = new System.Drawing.Point(0, 0);
            this.eldAssignmentGroupBox.Name = "eldAssignmentGroupBox";
            this.eldAssignmentGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.eldAssignmentGroupBox.Size = new System.Drawing.Size(666, 703);
            this.eldAssignmentGroupBox.TabIndex = 4;
            this.eldAssignmentGroupBox.TabStop = false;
            this.eldAssignmentGroupBox.Text = "IdELDAssignment";
            // 
            // stopPLDDetectionButton
            // 
            this.stopPLDDetectionButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.stopPLDDetectionButton.Location = new System.Drawing.Point(559, 17);
            this.stopPLDDetectionButton.Name = "stopPLDDetectionButton";
            this.stopPLDDetectionButton.Size = new System.Drawing.Size(100, 23);
            this.stopPLDDetectionButton.TabIndex = 7;
            this.stopPLDDetectionButton.Text = "IdStopCalibration";
            this.stopPLDDetectionButton.UseVisualStyleBackColor = true;
            this.stopPLDDetectionButton.Click += new System.EventHandler(this.OnClickDetectPLDs);
            // 
            // detectAllUncalibratedPLDsButton
            // 
            this.detectAllUncalibratedPLDsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.detectAllUncalibratedPLDsButton.Location = new System.Drawing.Point(347, 17);
            this.detectAllUncalibratedPLDsButton.Name = "detectAllUncalibratedPLDsButton";
            this.detectAllUncalibratedPLDsButton.Size = new System.Drawing.Size(100, 23);
            this.detectAllUncalibratedPLDsButton.TabIndex = 6;
            this.detectAllUncalibratedPLDsButton.Text = "IdCalibrate";
            this.detectAllUncalibratedPLDsButton.UseVisualStyleBackColor = true;
            this.detectAllUncalibratedPLDsButton.Click += new System.EventHandler(this.OnClickDetectPLDs);
            // 
            // pldDetectionLabel
            // 
            this.pldDetectionLabel.AutoSize = true;
            this.pldDetectionLabel.Location = new System.Drawing.Point(5, 23);
            this.pldDetectionLabel.Name = "pldDetectionLabel";
            this.pldDetectionLabel.Size = new System.Drawing.Size(92, 13);
            this.pldDetectionLabel.TabIndex = 5;
            this.pldDetectionLabel.Text = "IdPLD1Calibration";
            // 
            // detectAllPLDsButton
            // 
            this.detectAllPLDsButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.detectAllPLDsButton.Location = new System.Drawing.Point(453, 17);
            this.detectAllPLDsButton.Name = "detectAllPLDsButton";
            this.detectAllPLDsButton.Size = new System.Drawing.Size(100, 23);
            this.detectAllPLDsButton.TabIndex = 4;
            this.detectAllPLDsButton.Text = "IdRecalibrateAll";
            this.detectAllPLDsButton.UseVisualStyleBackColor = true;
            this.detectAllPLDsButton.Click += new System.EventHandler(this.OnClickDetectPLDs);
            // 
            // eldAssignmentTreeList
            // 
            this.eldAssignmentTreeList.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.eldAssignmentTreeList.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.itemTreeColumn,
            this.eldTreeColumn,
            this.statusTreeColumn,
            this.locationTreeColumn});
            this.eldAssignmentTreeList.DragNodesMode = DevExpress.XtraTreeList.TreeListDragNodesMode.Advanced;
            this.eldAssignmentTreeList.Location = new System.Drawing.Point(8, 46);
            this.eldAssignmentTreeList.Name = "eldAssignmentTreeList";
            this.eldAssignmentTreeList.OptionsBehavior.CanCloneNodesOnDrop = true;
            this.eldAssignmentTreeList.OptionsBehavior.DragNodes = true;
            this.eldAssignmentTreeList.OptionsBehavior.EnableFiltering = true;
            this.eldAssignmentTreeList.OptionsLayout.AddNewColumns = false;
            this.eldAssignmentTreeList.OptionsMenu.EnableColumnMenu = false;
            this.eldAssignmentTreeList.OptionsMenu.EnableFooterMenu = false;
            this.eldAssignmentTreeList.OptionsView.ShowIndicator = false;
            this.eldAssignmentTreeList.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.locationEditor,
            this.repositoryItemProgressBar1,
            this.repositoryItemTextEdit1});
            this.eldAssignmentTreeList.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.eldAssignmentTreeList.Size = new System.Drawing.Size(650, 649);
            this.eldAssignmentTreeList.TabIndex = 2;
            this.eldAssignmentTreeList.GetStateImage += new DevExpress.XtraTreeList.GetStateImageEventHandler(this.OnELDAssignmentTreeListGetStateImage);
            this.eldAssignmentTreeList.CustomNodeCellEdit += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnELDAssignmentTreeListCustomNodeCellEdit);
            this.eldAssignmentTreeList.CustomNodeCellEditForEditing += new DevExpress.XtraTreeList.GetCustomNodeCellEditEventHandler(this.OnELDAssignmentTreeListCustomNodeCellEditForEditing);
            this.eldAssignmentTreeList.NodeCellStyle += new DevExpress.XtraTreeList.GetCustomNodeCellStyleEventHandler(this.OnELDAssignmentTreeListNodeCellStyle);
            this.eldAssignmentTreeList.BeforeDragNode += new DevExpress.XtraTreeList.BeforeDragNodeEventHandler(this.OnELDAssignmentTreeListBeforeDragNode);
            this.eldAssignmentTreeList.FocusedNodeChanged += new DevExpress.XtraTreeList.FocusedNodeChangedEventHandler(this.OnELDAssignmentTreeListFocusNodeChanged);
            this.eldAssignmentTreeList.CalcNodeDragImageIndex += new DevExpress.XtraTreeList.CalcNodeDragImageIndexEventHandler(this.OnELDAssignmentTreeCalcNodeDragImageIndex);
            this.eldAssignmentTreeList.CustomDrawNodeCell += new DevExpress.XtraTreeList.CustomDrawNodeCellEventHandler(this.OnELDAssignmentTreeCustomDrawNodeCell);
            this.eldAssignmentTreeList.ShowingEditor += new System.ComponentModel.CancelEventHandler(this.OnELDAssignmentTreeListShowingEditor);
            this.eldAssignmentTreeList.VirtualTreeGetChildNodes += new DevExpress.XtraTreeList.VirtualTreeGetChildNodesEventHandler(this.OnELDAssignmentTreeListVirtualTreeGetChildNodes);
            this.eldAssignmentTreeList.VirtualTreeGetCellValue += new DevExpress.XtraTreeList.VirtualTreeGetCellValueEventHandler(this.OnELDAssignmentTreeListVirtualTreeGetCellValue);
            this.eldAssignmentTreeList.VirtualTreeSetCellValue += new DevExpress.XtraTreeList.VirtualTreeSetCellValueEventHandler(this.OnELDAssignmentTreeListVirtualTreeSetValue);
            this.eldAssignmentTreeList.FilterNode += new DevExpress.XtraTreeList.FilterNodeEventHandler(this.OnELDAssignmentTreeListFilterNode);
            this.eldAssignmentTreeList.DragDrop += new System.Windows.Forms.DragEventHandler(this.OnELDAssignmentTreeListDragDrop);
            this.eldAssignmentTreeList.DragOver += new System.Windows.Forms.DragEventHandler(this.OnELDAssignmentTreeListDragOver);
            // 
            // itemTreeColumn
            // 
            this.itemTreeColumn.Caption = "IdItem";
            this.itemTreeColumn.FieldName = "Item";
            this.itemTreeColumn.Name = "itemTreeColumn";
            this.itemTreeColumn.OptionsColumn.AllowEdit = false;
            this.itemTreeColumn.OptionsColumn.AllowMove = false;
            this.itemTreeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.itemTreeColumn.OptionsColumn.AllowSort = false;
            this.itemTreeColumn.OptionsColumn.ReadOnly = true;
            this.itemTreeColumn.OptionsFilter.AllowFilter = false;
            this.itemTreeColumn.Visible = true;
            this.itemTreeColumn.VisibleIndex = 0;
            this.itemTreeColumn.Width = 270;
            // 
            // eldTreeColumn
            // 
            this.eldTreeColumn.Caption = "IdElds";
            this.eldTreeColumn.FieldName = "ELDType";
            this.eldTreeColumn.Name = "eldTreeColumn";
            this.eldTreeColumn.ShowButtonMode = DevExpress.XtraTreeList.ShowButtonModeEnum.ShowAlways;
            this.eldTreeColumn.OptionsColumn.AllowMove = false;
            this.eldTreeColumn.OptionsColumn.AllowSort = false;
            this.eldTreeColumn.OptionsColumn.FixedWidth = true;
            this.eldTreeColumn.OptionsColumn.ShowInCustomizationForm = false;
            this.eldTreeColumn.OptionsFilter.AllowFilter = false;
            this.eldTreeColumn.Visible = true;
            this.eldTreeColumn.VisibleIndex = 1;
            this.eldTreeColumn.Width = 155;
            // 
            // statusTreeColumn
            // 
            this.statusTreeColumn.Caption = "IdStatus";
            this.statusTreeColumn.ColumnEdit = this.repositoryItemProgressBar1;
            this.statusTreeColumn.FieldName = "Progress";
            this.statusTreeColumn.FilterMode = DevExpress.XtraGrid.ColumnFilterMode.DisplayText;
            this.statusTreeColumn.Name = "statusTreeColumn";
            this.statusTreeColumn.OptionsColumn.AllowEdit = false;
            this.statusTreeColumn.OptionsColumn.AllowMove = false;
            this.statusTreeColumn.OptionsColumn.AllowSort = false;
            this.statusTreeColumn.OptionsColumn.FixedWidth = true;
            this.statusTreeColumn.OptionsColumn.ReadOnly = true;
            this.statusTreeColumn.OptionsFilter.AllowFilter = false;
            this.statusTreeColumn.Visible = true;
            this.statusTreeColumn.VisibleIndex = 2;
            this.statusTreeColumn.Width = 170;
            // 
            // repositoryItemProgressBar1
            // 
            this.repositoryItemProgressBar1.AutoHeight = true;
            this.repositoryItemProgressBar1.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.repositoryItemProgressBar1.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.repositoryItemProgressBar1.Name = "repositoryItemProgressBar1";
            this.repositoryItemProgressBar1.ReadOnly = true;
            this.repositoryItemProgressBar1.ShowTitle = true;
            // 
            // locationTreeColumn
            // 
            this.locationTreeColumn.Caption = "IdLocation";
            this.locationTreeColumn.ColumnEdit = this.locationEditor;
            this.locationTreeColumn.FieldName = "Location";
            this.locationTreeColumn.Name = "locationTreeColumn";
            this.locationTreeColumn.OptionsColumn.AllowMove = false;
            this.locationTreeColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            this.locationTreeColumn.OptionsColumn.AllowSort = false;
            this.locationTreeColumn.OptionsFilter.AllowFilter = false;
            this.locationTreeColumn.Visible = true;
            this.locationTreeColumn.VisibleIndex = 3;
            this.locationTreeColumn.Width = 210;
            // 
            // locationEditor
            // 
            this.locationEditor.AutoHeight = false;
            this.locationEditor.Name = "locationEditor";
            // 
            // repositoryItemTextEdit1
            // 
            this.repositoryItemTextEdit1.AutoHeight = false;
            this.repositoryItemTextEdit1.Name = "repositoryItemTextEdit1";
            // 
            // configNotInSyncPanel
            // 
            this.configNotInSyncPanel.Controls.Add(this.configurationNotMatchingLabel);
            this.configNotInSyncPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.configNotInSyncPanel.Location = new System.Drawing.Point(8, 17);
            this.configNotInSyncPanel.Name = "configNotInSyncPanel";
            this.configNotInSyncPanel.Size = new System.Drawing.Size(650, 27);
            this.configNotInSyncPanel.TabIndex = 9;
            // 
            // configurationNotMatchingLabel
            // 
            this.configurationNotMatchingLabel.AutoSize = true;
            this.configurationNotMatchingLabel.ForeColor = System.Drawing.Color.Red;
            this.configurationNotMatchingLabel.Location = new System.Drawing.Point(-3, 6);
            this.configurationNotMatchingLabel.Name = "configurationNotMatchingLabel";
            this.configurationNotMatchingLabel.Size = new System.Drawing.Size(414, 13);
            this.configurationNotMatchingLabel.TabIndex = 8;
            this.configurationNotMatchingLabel.Text = "IdConfigurationChangesMustBeSentToTheSystemBeforePLDDevicesCanBeCalibrated";
            // 
            // ELDAssignmentControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "ELDAssignmentControl";
            this.Size = new System.Drawing.Size(1172, 703);
            this.Load += new System.EventHandler(this.OnLoad);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.unassignedELDsInThisWorldGroupBox.ResumeLayout(false);
            this.unassignedELDsInThisWorldGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.availableELDsGridControl)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.availableELDsGridView)).EndInit();
            this.eldAssignmentGroupBox.ResumeLayout(false);
            this.eldAssignmentGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.eldAssignmentTreeList)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemProgressBar1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.locationEditor)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryItemTextEdit1)).EndInit();
            this.configNotInSyncPanel.ResumeLayout(false);
            this.configNotInSyncPanel.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
