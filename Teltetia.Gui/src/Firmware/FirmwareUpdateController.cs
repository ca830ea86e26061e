/*
 * Drives a firmware update dialog through a view interface. It builds a flat tree of universe,
 * world, device-type folder and device nodes, keeps each device's current version and chosen
 * firmware current from status events, and then pushes the chosen firmware to the devices. Nodes
 * link to their parents by integer ID and ParentID, and choices are compared against three shared
 * sentinel objects. Sending runs one world at a time from a queue, with at most a configured
 * number of downloads in flight, and a world's MS1 devices start only after its other devices have
 * started and reached 100 percent. Download and restart callbacks are moved onto the view's
 * thread, and a lock guards the lists of running downloads and restart monitors.
 */
namespace Teltetia.Gui.Firmware
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;
    using System.Net;
    using System.Windows.Forms;

    using Teltetia.BusinessLayer;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Models;
    using Teltetia.Gui.Services;
    using Teltetia.Gui.Services.Firmware;
    using Teltetia.Network;
    using Teltetia.Network.FTP;
    using Teltetia.Network.Firmware;
    using Teltetia.Network.NetworkActions;
    using Teltetia.Network.NetworkInterface;
    using Teltetia.Network.Services;
    using Teltetia.Network.Services.Device;
    using Teltetia.Network.Services.ELDStatus;
    using Teltetia.Network.Settings;

    using Resources = Teltetia.Resource.Resources;

    /// <summary>
    /// Controls the behaviour of an object that implements the <see cref="IFirmareUpdateView"/> interface.
    /// </summary>
    public class FirmwareUpdateController
    {
        /// <summary>
        /// Device ID text shown on ELD nodes. These nodes are created from MAC addresses instead of
        /// hardware device objects; see the MAC-based AddDeviceNodeData overload.
        /// </summary>
        private const string eldId = "01";

        /// <summary>
        /// Read once from network settings when the type is first used.
        /// SendFirmwareToCurrentWorldDevices stops starting new downloads once
        /// currentlyRunningFirmwareDownloads reaches this count, so later settings changes do not
        /// affect a running dialog.
        /// </summary>
        private static readonly int maximumNumberOfSimultaneousDownloads = NetworkSettingsProvider.Settings.MaximumSimultaneousFirmwareTransfers;
        /// <summary>
        /// Restart-monitor timeouts in milliseconds, passed to PCBasedDeviceRestartAction as the
        /// offline wait and then the online wait; 900000 ms is 15 × 60 × 1000. MS1 and TTS1 hold
        /// equal values in separate fields, so either type can change without touching the other.
        /// </summary>
        private static readonly int ms1OnlineWaitTimeout = 900000; //15 minutes
        private static readonly int ms1OfflineWaitTimeout = 300000; //5 minutes
        private static readonly int tts1OnlineWaitTimeout = 900000; //15 minutes
        private static readonly int tts1OfflineWaitTimeout = 300000; //5 minutes
        
        /// <summary>
        /// Cutoff compared with the date read from a chosen file's primary image version in
        /// DeviceSupportsBeingDowngraded. Only devices in testing mode are held to it.
        /// </summary>
        private static readonly DateTime flashPartUpdateDate = new DateTime(2014, 6, 24);

        private readonly IFirmareUpdateView view;
        private readonly FirmwareUpdateModel firmwareUpdateModel;
        /// <summary>
        /// Latest firmware file per device type, filled once by GetLatestFirmwareVersions. A type
        /// with no file has no key, so every reader checks ContainsKey first.
        /// </summary>
        private readonly Dictionary<DeviceType, FirmwareFile> latestFirmwareVersions;

        /// <summary>
        /// Downloaders that have started and not yet reported a finish. Its count is the throttle
        /// in SendFirmwareToCurrentWorldDevices. Together with pcRestartActions, it decides when a
        /// restart completion ends the whole update.
        /// </summary>
        private readonly List<IFirmwareDownloader> currentlyRunningFirmwareDownloads;
        /// <summary>
        /// Sentinel choices shared by all nodes and compared by reference. noSelectedData means
        /// nothing will be sent, noUpdateRequiredSelectedData marks a device already on its latest
        /// file, and updateToLatestSelectedData is offered only on universe and world nodes, where
        /// it is expanded into each device's own latest file. GetDevicesToUpdate skips the first
        /// two.
        /// </summary>
        private readonly SelectedFirmwareData noUpdateRequiredSelectedData;
        private readonly SelectedFirmwareData noSelectedData;
        private readonly SelectedFirmwareData updateToLatestSelectedData;

        /// <summary>
        /// Next tree node ID. LoadUniverse resets it to 0 and each node post-increments it, so IDs
        /// follow add order: universe 0, first world 1, that world's first folder 2, and that
        /// folder's devices 3, 4 and so on.
        /// </summary>
        private int nodeDataId;
        /// <summary>
        /// Per-world lookups from device identity to tree node, rebuilt in SendFirmware for each
        /// dequeued world: hardware devices by DeviceTypeId and MAC-only devices by MAC string. The
        /// values are the same node objects held in currentWorldDevices.
        /// </summary>
        private readonly Dictionary<DeviceTypeId, FirmwareTreeNodeData> deviceDownloadProgesses;
        private readonly Dictionary<string, FirmwareTreeNodeData> idSwitchLessDeviceDownloadProgress;
        /// <summary>
        /// Maps each world to its devices that have a real firmware choice; BuildWorldDeviceList
        /// rebuilds it. StartDownload queues its keys into worldQueue. The list of the world being
        /// sent is the same object as currentWorldDevices.
        /// </summary>
        private readonly Dictionary<World, List<FirmwareTreeNodeData>> worldDevicesToUpdate = new Dictionary<World, List<FirmwareTreeNodeData>>();
        /// <summary>
        /// Worlds still waiting to be sent. CancelAllPendingUpdates drains it to cancel everything
        /// that has not yet started.
        /// </summary>
        private readonly Queue<World> worldQueue;
        /// <summary>
        /// Devices of the world being sent now. Finished devices are removed from it, so an empty
        /// list means that world is done.
        /// </summary>
        private List<FirmwareTreeNodeData> currentWorldDevices;

        /// <summary>
        /// Set by the cancel button. SendFirmware checks it only once the current world's list is
        /// empty, so downloads already running in that world go on to the end.
        /// </summary>
        private bool cancelRequested;
        /// <summary>
        /// Sum of device counts over all queued worlds, used as the divisor for overall progress.
        /// Cancelled worlds stay counted.
        /// </summary>
        private int totalDevicesToUpdateCount;
        /// <summary>
        /// Restart monitors for MS1 and TTS1 devices whose files were sent. The update counts as
        /// finished only when this list is empty.
        /// </summary>
        private readonly List<PCBasedDeviceRestartAction> pcRestartActions;
        /// <summary>
        /// Last mode passed to the view. OnViewCloseRequested reads it to refuse closing during a
        /// download or while waiting for restarts.
        /// </summary>
        private FirmwareViewMode viewMode;

        /// <summary>
        /// Guards currentlyRunningFirmwareDownloads, currentWorldDevices and pcRestartActions where
        /// downloads are started, where their completion is recorded and where restart monitors
        /// end.
        /// </summary>
        private readonly object firmwareDownloadLock = new object();
        /// <summary>
        /// When set, firmware entries and current versions show the mapping's verbose text instead
        /// of its display version.
        /// </summary>
        private readonly bool showVerboseFirmwareVersion;

        /// <summary>
        /// Package descriptions that must all exist in the firmware package repository before a
        /// TTS1 update is allowed. CheckRequiredTTSPackagesExist matches them ignoring case.
        /// </summary>
        private readonly List<string> ttsPackageListDescriptions = new List<string> {
            "Nuance 502_503",
            "TTS 1.4",
            "TTS.Package.Release_DotNet45",
            "TTS.Package.Release_1_5_Pre",
            "TTS.Package.Release_1_5_Post",
            "TTS.Package.Release_1_7_Post"
        };

        /// <summary>
        /// Set when any download reports an unsuccessful finish. StartDownload resets it, and
        /// FirmwareUpdateComplete reads it to show the retry warning.
        /// </summary>
        private bool firmwareUpdateFailed;

        /// <summary>
        /// Connection checker for TTS1 devices in the pending update. CheckTTSTCPIPOnline stops and
        /// refills it, and it is stopped again when the dialog closes.
        /// </summary>
        private TTSFtpConnectionChecker tts1TcpIpCheck;

        /// <summary>
        /// Initializes a new instance of the FirmwareUpdateController class.
        /// </summary>
        public FirmwareUpdateController(IFirmareUpdateView view)
        {
            this.view = view;
            this.latestFirmwareVersions = new Dictionary<DeviceType, FirmwareFile>();
            this.noSelectedData = new SelectedFirmwareData(Resources.IdNone);
            this.noUpdateRequiredSelectedData = new SelectedFirmwareData(Resources.IdNoUpdateRequired);
            this.updateToLatestSelectedData = new SelectedFirmwareData(Resources.IdLatestFirmware);
            this.firmwareUpdateModel = new FirmwareUpdateModel();
            this.idSwitchLessDeviceDownloadProgress = new Dictionary<string, FirmwareTreeNodeData>();
            this.deviceDownloadProgesses = new Dictionary<DeviceTypeId, FirmwareTreeNodeData>();
            this.currentlyRunningFirmwareDownloads = new List<IFirmwareDownloader>();
            this.worldDevicesToUpdate = new Dictionary<World, List<FirmwareTreeNodeData>>();
            this.worldQueue = new Queue<World>();
            this.currentWorldDevices = new List<FirmwareTreeNodeData>();
            this.pcRestartActions = new List<PCBasedDeviceRestartAction>();
            this.tts1TcpIpCheck = new TTSFtpConnectionChecker();
            
            // Read before Activate, because Activate builds the firmware choice lists and node
            // texts, and both depend on this flag.
            this.showVerboseFirmwareVersion = SettingsService.ApplicationSettings.Environment.ShowFirmwareDialogVerboseOptions;

            // Runs last, so every collection and sentinel used while building the tree already
            // exists.
            Activate();
        }
        
        /// <summary>
        /// Gets the model being controlled by this controller.
        /// </summary>
        public FirmwareUpdateModel Model
        {
            get { return this.firmwareUpdateModel; }
        }

        private void Activate()
        {
            // Latest versions must be known first, because AddDeviceNodeData reads
            // latestFirmwareVersions to give each node its latest file and an initial choice.
            GetLatestFirmwareVersions();

            // Configure receives an empty list and the verbose flag before LoadUniverse clears and
            // fills FirmwareUpdateTreeDataSource.
            this.firmwareUpdateModel.Configure(new BindingList<FirmwareTreeNodeData>(), showVerboseFirmwareVersion);

            LoadUniverse();

            SetViewMode(FirmwareViewMode.SelectFirmware);

            // Handlers are attached only after the tree exists. Status events for devices that are
            // not in the tree find no node and are ignored.
            AttachEventHandlers();
        }

        private void Deactivate()
        {
            // The DeviceService and ELDStatusService events are static, so without this removal
            // their delegates would keep calling this controller after the dialog closes.
            // AbortRestartActions then calls EndWait on any monitors still running.
            RemoveEventHandlers();
            AbortRestartActions();
        }

        private void SetViewMode(FirmwareViewMode mode)
        {
            this.viewMode = mode;
            // The stored mode and the view's mode change together, so close handling matches what
            // the view shows.
            this.view.ChangeView(mode);
        }

        /// <summary>
        /// Resets the devices' selected firmware to their latest available versions.
        /// </summary>
        private void ResetFirmwareSelections()
        {
            // Only device nodes with a known version and a latest file for their type are changed;
            // all others keep their choice. A newer latest file is chosen through
            // AssignFirmwareSelection, so the downgrade rules still apply. Otherwise the node gets
            // the no-update-required sentinel.
            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.IsDeviceNode)
                {
                    if (nodeData.FirmwareVersion != null && this.latestFirmwareVersions.ContainsKey(nodeData.DeviceType))
                    {
                        FirmwareFile latestFirmwareForDeviceType = this.latestFirmwareVersions[nodeData.DeviceType];
                        nodeData.NewFirmwareIsAvailable = latestFirmwareForDeviceType.IsNewerThan(nodeData.FirmwareVersion);

                        if (nodeData.NewFirmwareIsAvailable)
                        {
                            // The mapping found here may be null and is passed on as it is.
                            // UpdateNodeDataStatus, by contrast, selects the latest file only when
                            // a mapping exists.
                            DeviceFirmwareMapping mapping = FirmwareService.FindFirmwareMapping(
                                nodeData.DeviceType,
                                latestFirmwareForDeviceType.BootloaderVersion,
                                latestFirmwareForDeviceType.PrimaryImageVersion,
                                latestFirmwareForDeviceType.CobraNetBootloaderCRC32,
                                latestFirmwareForDeviceType.CobraNetDSPACRC32,
                                latestFirmwareForDeviceType.CobraNetDSPBCRC32);

                            var selectedData = new SelectedFirmwareData(latestFirmwareForDeviceType, mapping, this.showVerboseFirmwareVersion);
                            AssignFirmwareSelection(nodeData, selectedData);
                        }
                        else
                        {
                            nodeData.SelectedFirmwareData = this.noUpdateRequiredSelectedData;
                        }
                    }
                }
            }
        }

        private void AttachEventHandlers()
        {
            // Each subscription here has a matching removal in RemoveEventHandlers. Adding one
            // without the other would leave a static event holding this controller.
            DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;
            ELDStatusService.ELDStateUpdated += OnELDStateUpdated;
            DeviceService.IdSwitchLessDeviceStatusUpdated += this.OnIdSwitchLessDeviceStatusUpdated;
            this.view.ViewNodeChanged += OnNodeChanged;
            this.view.ViewSendFirmware += OnViewSendFirmware;
            this.view.ViewSelectFirmware += OnViewSelectFirmare;
            this.view.ViewCancelRequested += OnViewCancelRequested;
            this.view.ViewSelectedFirmwareChanged += OnViewSelectedFirmwareChanged;
            this.view.ViewCloseRequested += OnViewCloseRequested;
        }

        private void RemoveEventHandlers()
        {
            DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
            ELDStatusService.ELDStateUpdated -= OnELDStateUpdated;
            DeviceService.IdSwitchLessDeviceStatusUpdated -= this.OnIdSwitchLessDeviceStatusUpdated;
            this.view.ViewNodeChanged -= OnNodeChanged;
            this.view.ViewSendFirmware -= OnViewSendFirmware;
            this.view.ViewSelectFirmware -= OnViewSelectFirmare;
            this.view.ViewCancelRequested -= OnViewCancelRequested;
            this.view.ViewSelectedFirmwareChanged -= OnViewSelectedFirmwareChanged;
            this.view.ViewCloseRequested -= OnViewCloseRequested;
        }

        private List<FirmwareTreeNodeData> GetDevicesToUpdate()
        {
            // Collects device nodes with a real firmware file chosen. Null choices, the two
            // sentinels (compared by reference) and entries without a file are skipped. The result
            // follows tree order.
            var devicesToUpdate = new List<FirmwareTreeNodeData>();

            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.IsDeviceNode)
                {
                    if (nodeData.SelectedFirmwareData != null &&
                        !ReferenceEquals(nodeData.SelectedFirmwareData, this.noUpdateRequiredSelectedData) &&
                        !ReferenceEquals(nodeData.SelectedFirmwareData, this.noSelectedData) &&
                        nodeData.SelectedFirmwareData.FirmwareFile != null)
                    {
                        devicesToUpdate.Add(nodeData);
                    }
                }
            }

            return devicesToUpdate;
        }
        
        private FirmwareTreeNodeData GetNodeData(byte[] macAddress, byte worldId)
        {
            // Returns the first node in the given world whose MAC matches byte for byte. Nodes
            // whose MACAddress is null never match, and a null macAddress returns null.
            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                // This compares the byte arrays by content, byte by byte.
                if (nodeData.MACAddress != null && nodeData.World.Id == worldId &&
                    macAddress != null && nodeData.MACAddress.SequenceEqual(macAddress))
                {
                    return nodeData;
                }
            }

            return null;
        }

        private FirmwareTreeNodeData GetNodeData(DeviceTypeId deviceTypeId, byte worldId)
        {
            // Finds a hardware-device node by world and DeviceTypeId. Nodes without a
            // HardwareDevice are skipped, and null is returned when nothing matches.
            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.HardwareDevice != null && nodeData.World.Id == worldId &&
                    nodeData.HardwareDevice.GetDeviceTypeId() == deviceTypeId)
                {
                    return nodeData;
                }
            }

            return null;
        }

        private FirmwareTreeNodeData GetELDNodeData(byte worldId, byte[] macAddress)
        {
            // Works like the MAC overload of GetNodeData but accepts only ELD nodes. It compares
            // the lengths first and then each byte. The first match wins, and null is returned
            // when nothing matches or macAddress is null.
            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.DeviceType == DeviceType.ELD && nodeData.World.Id == worldId &&
                    macAddress != null && nodeData.MACAddress != null && macAddress.Length == nodeData.MACAddress.Length)
                {
                    bool found = true;
                    for (int i = 0; i < macAddress.Length; i++)
                    {
                        if (macAddress[i] != nodeData.MACAddress[i])
                        {
                            found = false;
                            break;
                        }
                    }

                    if (found)
                    {
                        return nodeData;
                    }
                }
            }

            return null;
        }

        private void AssignFirmwareSelection(FirmwareTreeNodeData nodeData, SelectedFirmwareData selectedFirmwareData)
        {
            // Silent counterpart of ValidateNewFirmwareSelection, used for automatic choices. A
            // device with an unknown version gets noSelectedData, and a downgrade is kept only
            // when DeviceSupportsBeingDowngraded allows it. Any other choice is taken as given,
            // and no message is shown.
            if (nodeData.FirmwareVersion != null)
            {
                if (IsDeviceBeingDowngraded(nodeData.FirmwareVersion, selectedFirmwareData))
                {
                    if (DeviceSupportsBeingDowngraded(nodeData, selectedFirmwareData))
                    {
                        nodeData.SelectedFirmwareData = selectedFirmwareData;
                    }
                    else
                    {
                        nodeData.SelectedFirmwareData = this.noSelectedData;
                    }
                }
                else
                {
                    nodeData.SelectedFirmwareData = selectedFirmwareData;
                }
            }
            else
            {
                nodeData.SelectedFirmwareData = this.noSelectedData;
            }
        }

        private void SetSelectedFirmwareForNode(FirmwareTreeNodeData nodeData, SelectedFirmwareData selectedFirmwareData, int parentId)
        {
            // Applies a choice made on one node to that node or to all devices under it. The first
            // call passes the chosen node's own ID as parentId. A device's ParentID is its
            // folder's ID, so a device chosen directly falls to the outer else and is validated,
            // possibly with a message. Recursion from a folder passes the device's ParentID, so
            // devices reached that way take the inner branch, where the latest sentinel is
            // expanded.
            if (nodeData.IsDeviceNode)
            {
                if (nodeData.ParentID == parentId)
                {
                    // Example: choosing the latest sentinel on world node 1 walks that world's
                    // folders (ParentID 1) and then their devices. Each device then looks for the
                    // entry in its own list that holds its LatestFirmwareFile.
                    if (selectedFirmwareData == this.updateToLatestSelectedData)
                    {
                        // The user requested the latest firmware. Match the networked device's series firmware
                        // with the latest firmware in the firmware update folder.
                        for (int i = 0; i < nodeData.AvailableFirmwareList.Count; i++)
                        {
                            // Only an entry holding the very same FirmwareFile object matches. If
                            // none does, for example because the latest file had no mapping and
                            // was left out of the list, the device keeps its previous choice.
                            if (ReferenceEquals(nodeData.AvailableFirmwareList[i].FirmwareFile, nodeData.LatestFirmwareFile))
                            {
                                AssignFirmwareSelection(nodeData, nodeData.AvailableFirmwareList[i]);
                            }
                        }
                    }
                    else
                    {
                        ValidateNewFirmwareSelection(nodeData, selectedFirmwareData);
                    }
                }
                else
                {
                    // If the node's immediate parent is not the selected node, test all nodes from this point forward
                    // for compatible firmware.
                    ValidateNewFirmwareSelection(nodeData, selectedFirmwareData);
                }
            }
            else
            {
                // When the parent node is selected (a device series, world, or the universe), set the selected firmware
                // file for all child 'device nodes,' stemming from the selected node.
                foreach (FirmwareTreeNodeData currentNodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
                {
                    if (currentNodeData.ParentID == parentId)
                    {
                        if (currentNodeData.IsDeviceNode)
                        {
                            SetSelectedFirmwareForNode(currentNodeData, selectedFirmwareData, currentNodeData.ParentID);
                        }
                        else
                        {
                            SetSelectedFirmwareForNode(currentNodeData, selectedFirmwareData, currentNodeData.ID);
                        }
                    }
                }
            }
        }

        private void ValidateNewFirmwareSelection(FirmwareTreeNodeData nodeData, SelectedFirmwareData selectedFirmwareData)
        {
            // Handles a user choice for one device. Choosing none always applies, and with an
            // unknown current version any choice applies unchecked. Otherwise, a downgrade the
            // device cannot take is refused with a message naming the device type, and the node is
            // set to none.
            if (!ReferenceEquals(selectedFirmwareData, this.noSelectedData))
            {
                if (nodeData.FirmwareVersion != null)
                {
                    if (IsDeviceBeingDowngraded(nodeData.FirmwareVersion, selectedFirmwareData) &&
                        !DeviceSupportsBeingDowngraded(nodeData, selectedFirmwareData))
                    {
                        // Display dialog explaining why the firmware file can't be selected
                        string deviceString;
                        // MAC-only devices such as ELDs have no HardwareDevice, so their type name
                        // comes from the node's DeviceType.
                        if (nodeData.HardwareDevice != null)
                        {
                            deviceString = string.Format(Resources.IdFirmwareCannotBeDowngraded, Teltetia.Devices.Devices.GetDeviceString(nodeData.HardwareDevice.DeviceType));
                        }
                        else
                        {
                            deviceString = string.Format(Resources.IdFirmwareCannotBeDowngraded, Teltetia.Devices.Devices.GetDeviceString(nodeData.DeviceType));
                        }
                        this.view.ShowInformation(deviceString, Resources.IdUpdateFirmware);

                        nodeData.SelectedFirmwareData = this.noSelectedData;
                    }
                    else
                    {
                        nodeData.SelectedFirmwareData = selectedFirmwareData;
                    }
                }
                else
                {
                    nodeData.SelectedFirmwareData = selectedFirmwareData;
                }
            }
            else
            {
                nodeData.SelectedFirmwareData = selectedFirmwareData;
            }
        }

        private static bool DeviceSupportsBeingDowngraded(FirmwareTreeNodeData nodeData, SelectedFirmwareData selectedFirmwareData)
        {
            // TTS1 devices never accept a downgrade. Other devices accept one unless their last
            // known operating mode has the Testing bit set. In testing mode, the chosen file's
            // primary image version, read as a date, must be on or after flashPartUpdateDate.
            // Hardware devices are looked up by DeviceTypeId and MAC-only devices by MAC.
            bool isInTestMode;
            if (nodeData.HardwareDevice != null)
            {
                if (nodeData.HardwareDevice.DeviceType == DeviceType.TTS1)
                {
                    return false;
                }

                var opMode = DeviceService.GetDevicesLastKnownOpMode(nodeData.World.Id, nodeData.HardwareDevice.GetDeviceTypeId());
                isInTestMode = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.Testing);
            }
            else
            {
                var opMode = DeviceService.GetDevicesLastKnownOpMode(nodeData.WorldId, nodeData.MACAddress);
                isInTestMode = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.Testing);
            }

            // The short-circuit keeps the date conversion from running for devices that are not in
            // testing mode.
            return !isInTestMode || FirmwareVersion.ConvertVersionStringToDateTime(selectedFirmwareData.FirmwareFile.PrimaryImageVersion) >= flashPartUpdateDate;
        }

        /// <summary>
        /// Populates all devices that will be updated into a HashMap that maps Worlds to a list of devices for update
        /// </summary>
        private void BuildWorldDeviceList()
        {
            // Rebuilt from scratch on each call. Devices whose choice was reset to none since the
            // last call drop out, and a world left with no devices to send gets no entry.
            this.worldDevicesToUpdate.Clear();
            foreach (var node in GetDevicesToUpdate())
            {
                World world = node.World;
                if(!this.worldDevicesToUpdate.ContainsKey(world))
                {
                    this.worldDevicesToUpdate.Add(world, new List<FirmwareTreeNodeData>());
                }

                this.worldDevicesToUpdate[world].Add(node);
            }
        }

        private void OnIdSwitchLessDeviceStatusUpdated(IdSwitchLessDeviceStatusEventArgs e)
        {
            // Status update for MAC-identified devices. The selection is not reset here, so a
            // user's choice survives the refresh, and no waiting state is passed for these
            // devices.
            var nodeData = GetNodeData(e.MACAddress, e.World);
            if (nodeData != null)
            {
                UpdateNodeDataStatus(nodeData, e.FirmwareVersion, e.DeviceIsUpdatingFirmware, false, false);
            }
        }

        /// <summary>
        /// Checks to see if the owning world of any devices to update are in emergency mode
        /// If a world is in emergency mode, remove it and its devices from update process
        /// </summary>
        private void CheckWorldEmergencyState()
        {
            // Worlds are gathered first and removed afterwards, because removing from a Dictionary
            // while enumerating it throws InvalidOperationException. Each removed world gets its
            // own message.
            var worlds = new List<World>();
            foreach (var worldToDevices in this.worldDevicesToUpdate)
            {
                if (EmergencyService.IsWorldInEmergency(worldToDevices.Key.Id))
                {
                    worlds.Add(worldToDevices.Key);
                }
            }

            foreach (var world in worlds)
            {
                view.ShowInformation(string.Format(Resources.IdSystemInEmergencyFirmwareDownloadWindowWarning, world), Resources.IdUpdateFirmware);
                this.worldDevicesToUpdate.Remove(world);
            }
        }

        /// <summary>
        /// Check the tts service of a TTS1 to be updated
        /// </summary>
        private void CheckTTSTCPIPOnline()
        {
            // Any running check is stopped before the TTS1 devices in the remaining worlds are
            // added and a new check starts. OnViewSendFirmware calls this after emergency worlds
            // are removed, so their devices are not added.
            this.tts1TcpIpCheck.Quit();

            foreach (var node in this.worldDevicesToUpdate)
            {
                foreach (var device in node.Value)
                {
                    if (device.DeviceType == DeviceType.TTS1)
                    {
                        this.tts1TcpIpCheck.AddTTS1(device.HardwareDevice as TTS1);
                    }
                }
            }

            this.tts1TcpIpCheck.Start();
        }

        /// <summary>
        /// For each world device update pool contains MS1, show confirmation just one time
        /// </summary>
        private void ConfirmMS1FirmwareUpdate()
        {
            // The flag limits the question to one showing, however many worlds contain MS1
            // devices. Declining resets every MS1 node in the whole tree to none.
            // BuildWorldDeviceList must run afterwards for that to take them off the send list.
            bool showSP1Confirm = true;

            foreach (var world in this.worldDevicesToUpdate)
            {
                if (FirmwareUpdateContainsDeviceType(world.Value, DeviceType.MS1))
                {
                    if (showSP1Confirm)
                    {
                        bool confirmDownload = this.view.AskQuestion(Resources.IdMs1FirmwareUpdateWarning, Resources.IdMS1FirmwareUpdateWarningTitle);
                        showSP1Confirm = false;
                        if (!confirmDownload)
                        {
                            ResetSelectedFirmware(DeviceType.MS1);
                        }
                    }
                }
            }
        }

        private bool IsDeviceBeingDowngraded(FirmwareVersion deviceFirmwareVersion, SelectedFirmwareData selectedFirmwareData)
        {
            // Decides by comparing files only. A newer file returns false at the first test. A
            // file that is not newer but holds the same host firmware as the device also returns
            // false. Any other file that is not newer counts as a downgrade.
            if (selectedFirmwareData.FirmwareFile == null ||
                selectedFirmwareData.FirmwareFile.IsNewerThan(deviceFirmwareVersion))
            {
                // If there is no new firmware file or it is newer, we are not downgrading.
                return false;
            }

            if (selectedFirmwareData.FirmwareFile.ContainsTheSameHostFirmware(deviceFirmwareVersion))
            {
                // The firmware embedded host firmware matches the new firmware.  So we are not downgrading.
                return false;
            }

            // The firmware version we are upgrading to does not match the device firmware version.
            return true;
        }

        private bool CheckDeviceDowngradeAllowed()
        {
            // Asks once, at the first downgrading device found, and that answer covers every
            // device in every world. With no downgrade, or only devices of unknown version, it
            // returns true without asking.
            foreach (var world in this.worldDevicesToUpdate)
            {
                foreach (var device in world.Value)
                {
                    if (device.FirmwareVersion != null && IsDeviceBeingDowngraded(device.FirmwareVersion, device.SelectedFirmwareData))
                    {
                        return this.view.AskQuestion(Resources.IdConfirmFirmwareDowngrade, Resources.IdUpdateFirmware);
                    }
                }
            }

            return true;
        }

        private void ResetSelectedFirmware(DeviceType deviceType)
        {
            // Applies to the whole tree, not just to the worlds in the current send list.
            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.IsDeviceNode && nodeData.DeviceType == deviceType)
                {
                    nodeData.SelectedFirmwareData = this.noSelectedData;
                }
            }
        }

        /// <summary>
        /// For each world device update pool contains TTS1, show confirmation just one time
        /// </summary>
        private void ConfirmTTS1FirmwareUpdate()
        {
            // Unlike ConfirmMS1FirmwareUpdate, this first checks whether any world has a TTS1 and
            // then acts once. If a required package is missing, all TTS1 choices are cancelled
            // with an information message only, and the question is skipped.
            bool showTTS1Confirm = false;

            foreach (var world in this.worldDevicesToUpdate)
            {
                if (FirmwareUpdateContainsDeviceType(world.Value, DeviceType.TTS1))
                {
                    showTTS1Confirm = true;
                    break;
                }
            }

            if (showTTS1Confirm)
            {
                if (!CheckRequiredTTSPackagesExist())
                {
                    this.view.ShowInformation(Resources.IdRequiredTTSPackagesAreMissing, Resources.IdUpdateFirmware);

                    ResetSelectedFirmware(DeviceType.TTS1);

                    return;
                }

                // Declining the warning resets the TTS1 choices. The rebuild in OnViewSendFirmware
                // then removes them from the send.
                if (!this.view.AskQuestionWithWarning(Resources.IdTTS1FirmwareUpdateWarning, Resources.IdTTS1FirmwareUpdateWarningTitle))
                {
                    ResetSelectedFirmware(DeviceType.TTS1);
                }
            }
        }

        private static bool FirmwareUpdateContainsDeviceType(List<FirmwareTreeNodeData> devicesToUpdate, DeviceType deviceTypeMatch)
        {
            // Linear scan that returns true as soon as one node of the type is found; an empty
            // list gives false.
            foreach (var device in devicesToUpdate)
            {
                if (device.DeviceType == deviceTypeMatch)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Populates the latestFirmwareVersions Dictionary, a dictionary of device types and firmware file objects.
        /// The firmware file objects are the latest versions of the firmware for that device type.
        /// </summary>
        private void GetLatestFirmwareVersions()
        {
            // Every DeviceType value is queried, and types with no file are left out. Add would
            // throw for a type already present; Activate is the only caller, and it runs on a new
            // dictionary.
            foreach (DeviceType deviceType in Enum.GetValues(typeof(DeviceType)))
            {
                FirmwareFile firmwareFile = FirmwareService.GetLatestVersionOfFirmwareForDeviceType(deviceType);
                if (firmwareFile != null)
                {
                    this.latestFirmwareVersions.Add(deviceType, firmwareFile);
                }
            }
        }

        /// <summary>
        /// Loads all data that will be displayed and edited in the firmware update tree view, starting with the Universe
        /// and loading in all worlds, device folders, and devices
        /// </summary>
        private void LoadUniverse()
        {
            // Resetting the counter and clearing the list first makes IDs start at 0, so the
            // universe node added next sits at index 0 with ID 0.
            this.nodeDataId = 0;
            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Clear();
            
            var universeImageIndex = ImageService.GetImageIndex("universe.ico");
            // The universe node gets ParentID -1, so a scan for the children of a real node never
            // returns it.
            var universeNodeDataId = AddUniverseNodeData(Project.Universe, universeImageIndex);
            
            var worldImageIndex = ImageService.GetImageIndex("world.ico");

            foreach (World world in Project.Universe.Worlds)
            {
                var worldNodeDataId = AddWorldNodeData(world, worldImageIndex, universeNodeDataId);
                LoadWorld(world, worldNodeDataId);
            }

            this.view.BindDataSource(this.firmwareUpdateModel);
            this.view.ExpandAllNodes();
            // Index 0 is the universe node. Its list holds only the none and latest sentinels, so
            // the view starts with those choices.
            this.view.PopulateAvailableFirmwareVersions(this.firmwareUpdateModel.FirmwareUpdateTreeDataSource[0].AvailableFirmwareList); // Use Universe firmware versions
        }

        /// <summary>
        /// Loads a world's data for the firmware update tree view, loading in all device folders and devices in those folders.
        /// </summary>
        private void LoadWorld(World world, int parentNodeId)
        {
            // Adds one folder for each device type with at least one device in the world, in the
            // fixed order below; nodes enter the data source in that order. All devices in a
            // folder share the list object built by GetAvailableFirmwareList, so a folder and its
            // devices offer the same choices.
            var folderImageIndex = ImageService.GetImageIndex("folder.ico");
            // Placeholder value; each branch assigns its own folder ID before using it.
            int folderNodeDataId = 0;

            if (world.DS4s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.DS4);

                folderNodeDataId = AddFolderNodeData(Resources.IdDS4s, DeviceType.DS4, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);

                foreach (DS4 ds4 in world.DS4s)
                {
                    AddDeviceNodeData(folderNodeDataId, ds4, availableFirmwareList);
                }
            }

            if (world.DS10s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.DS10);

                folderNodeDataId = AddFolderNodeData(Resources.IdDS10s, DeviceType.DS10, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);

                foreach (DS10 ds10 in world.DS10s)
                {
                    AddDeviceNodeData(folderNodeDataId, ds10, availableFirmwareList);
                }
            }

            if (world.WS4s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.WS4);

                folderNodeDataId = AddFolderNodeData(Resources.IdWS4s, DeviceType.WS4, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (WS4 ws4 in world.WS4s)
                {
                    AddDeviceNodeData(folderNodeDataId, ws4, availableFirmwareList);
                }
            }

            if (world.WS10s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.WS10);

                folderNodeDataId = AddFolderNodeData(Resources.IdWS10s, DeviceType.WS10, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (WS10 ws10 in world.WS10s)
                {
                    AddDeviceNodeData(folderNodeDataId, ws10, availableFirmwareList);
                }
            }

            if (world.VI6s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VI6);

                folderNodeDataId = AddFolderNodeData(Resources.IdVI6s, DeviceType.VI6, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VI6 vi6 in world.VI6s)
                {
                    AddDeviceNodeData(folderNodeDataId, vi6, availableFirmwareList);
                }
            }

            if (world.VI8s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VI8);

                folderNodeDataId = AddFolderNodeData(Resources.IdVI8s, DeviceType.VI8, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (var vi8 in world.VI8s)
                {
                    AddDeviceNodeData(folderNodeDataId, vi8, availableFirmwareList);
                }
            }

            if (world.VO4s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VO4);

                folderNodeDataId = AddFolderNodeData(Resources.IdO4s, DeviceType.VO4, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VO4 vo4 in world.VO4s)
                {
                    AddDeviceNodeData(folderNodeDataId, vo4, availableFirmwareList);
                }
            }

            if (world.VO4es.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VO4e);

                folderNodeDataId = AddFolderNodeData(Resources.IdVO4es, DeviceType.VO4e, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VO4e vo4e in world.VO4es)
                {
                    AddDeviceNodeData(folderNodeDataId, vo4e, availableFirmwareList);
                }
            }

            if (world.VA2060s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VA2060);

                folderNodeDataId = AddFolderNodeData(Resources.IdVA2060s, DeviceType.VA2060, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VA2060 va2060 in world.VA2060s)
                {
                    AddDeviceNodeData(folderNodeDataId, va2060, availableFirmwareList);
                }
            }

            if (world.VA4030s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VA4030);

                folderNodeDataId = AddFolderNodeData(Resources.IdVA4030s, DeviceType.VA4030, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VA4030 va4030 in world.VA4030s)
                {
                    AddDeviceNodeData(folderNodeDataId, va4030, availableFirmwareList);
                }
            }

            if (world.VA8600s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VA8600);

                folderNodeDataId = AddFolderNodeData(Resources.IdVA8600s, DeviceType.VA8600, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VA8600 va8600 in world.VA8600s)
                {
                    AddDeviceNodeData(folderNodeDataId, va8600, availableFirmwareList);
                }
            }

            if (world.VA8150CVs.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VA8150CV);
                folderNodeDataId = AddFolderNodeData(Resources.IdVA8150CVs, DeviceType.VA8150CV, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VA8150CV va8150CV in world.VA8150CVs)
                {
                    AddDeviceNodeData(folderNodeDataId, va8150CV, availableFirmwareList);
                }
            }

            if (world.VA4300CVs.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VA4300CV);
                folderNodeDataId = AddFolderNodeData(Resources.IdVA4300CVs, DeviceType.VA4300CV, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VA4300CV va4300CV in world.VA4300CVs)
                {
                    AddDeviceNodeData(folderNodeDataId, va4300CV, availableFirmwareList);
                }
            }

            if (world.LSIs.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.LSI);

                folderNodeDataId = AddFolderNodeData(Resources.IdLSIs, DeviceType.LSI, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (LSI lsi in world.LSIs)
                {
                    AddDeviceNodeData(folderNodeDataId, lsi, availableFirmwareList);
                }
            }

            if (world.WR1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.WR1);

                folderNodeDataId = AddFolderNodeData(Resources.IdWR1s, DeviceType.WR1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (WR1 wr1 in world.WR1s)
                {
                    AddDeviceNodeData(folderNodeDataId, wr1, availableFirmwareList);
                }
            }

            if (world.ANCs.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.ANC);

                folderNodeDataId = AddFolderNodeData(Resources.IdANCs, DeviceType.ANC, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (ANC anc in world.ANCs)
                {
                    AddDeviceNodeData(folderNodeDataId, anc, availableFirmwareList);
                }
            }

            if (world.GPIO1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.GPIO1);

                folderNodeDataId = AddFolderNodeData(Resources.IdGPIO1s, DeviceType.GPIO1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (GPIO1 gpio1 in world.GPIO1s)
                {
                    AddDeviceNodeData(folderNodeDataId, gpio1, availableFirmwareList);
                }
            }

            // ELDs are not read from the world's collections. They come from DeviceService as MAC
            // addresses, and each becomes a MAC-only device node with eldId as its ID text.
            var listOfELDs = DeviceService.GetListOfELDsFromWorld(world.Id);
            if (listOfELDs.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.ELD);

                folderNodeDataId = AddFolderNodeData(Resources.IdEld1s, DeviceType.ELD, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);

                foreach (var macAddress in listOfELDs)
                {
                    AddDeviceNodeData(folderNodeDataId, eldId, DeviceType.ELD, macAddress, world, availableFirmwareList);
                }
            }

            if (world.POTS1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.POTS1);

                folderNodeDataId = AddFolderNodeData(Resources.IdPOTS1s, DeviceType.POTS1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (POTS1 pots1 in world.POTS1s)
                {
                    AddDeviceNodeData(folderNodeDataId, pots1, availableFirmwareList);
                }
            }

            if (world.VoIP1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.VoIP1);

                folderNodeDataId = AddFolderNodeData(Resources.IdVoIP1s, DeviceType.VoIP1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (VoIP1 voip1 in world.VoIP1s)
                {
                    AddDeviceNodeData(folderNodeDataId, voip1, availableFirmwareList);
                }
            }

            if (world.TTS1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.TTS1);

                folderNodeDataId = AddFolderNodeData(Resources.IdTTSs, DeviceType.TTS1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (TTS1 tts1 in world.TTS1s)
                {
                    AddDeviceNodeData(folderNodeDataId, tts1, availableFirmwareList);
                }
            }

            // MS1 folders come last, so MS1 nodes also come last in the send list for a world.
            // Their downloads are held back in any case until the world's other devices finish.
            if (world.MS1s.Count > 0)
            {
                List<SelectedFirmwareData> availableFirmwareList = GetAvailableFirmwareList(DeviceType.MS1);

                folderNodeDataId = AddFolderNodeData(Resources.IdMS1s, DeviceType.MS1, folderImageIndex,
                    parentNodeId, world, availableFirmwareList);
                foreach (MS1 ms1 in world.MS1s)
                {
                    AddDeviceNodeData(folderNodeDataId, ms1, availableFirmwareList);
                }
            }
        }

        private void SetCurrentFirmwareVersionForDeviceNode(FirmwareTreeNodeData deviceNode, FirmwareVersion deviceFirmwareVersion, bool isCodeUpdating, bool isWaitingForCodeUpdate)
        {
            // Status is chosen in priority order: updating, then waiting, then known version, then
            // unknown. Updating and waiting show yellow whatever the version. A known version
            // shows the mapping's text when there is one, otherwise the raw version string, and is
            // green only when IsLatestFirmware holds. No version shows unknown in red.
            if (isCodeUpdating)
            {
                deviceNode.FirmwareVersionText = Resources.IdDeviceIsUpdatingFirmware;
                deviceNode.FirmwareVersionBackColor = TrafficLightColors.YellowColor;
            }
            else if (isWaitingForCodeUpdate)
            {
                deviceNode.FirmwareVersionText = Resources.IdDeviceIsWaitingForFirmwareUpdate;
                deviceNode.FirmwareVersionBackColor = TrafficLightColors.YellowColor;
            }
            else if (deviceFirmwareVersion != null)
            {
                if (deviceNode.Mapping != null)
                {
                    if (this.showVerboseFirmwareVersion)
                    {
                        deviceNode.FirmwareVersionText = deviceNode.Mapping.ToVerboseString();
                    }
                    else
                    {
                        deviceNode.FirmwareVersionText = deviceNode.Mapping.DisplayVersion;
                    }
                }
                else
                {
                    // Unknown firmware version
                    deviceNode.FirmwareVersionText = deviceFirmwareVersion.ToString();
                }

                if (deviceNode.IsLatestFirmware)
                {
                    deviceNode.FirmwareVersionBackColor = TrafficLightColors.GreenColor;
                }
                else
                {
                    deviceNode.FirmwareVersionBackColor = TrafficLightColors.YellowColor;
                }
            }
            else
            {
                deviceNode.FirmwareVersionText = Resources.IdUnknown;
                deviceNode.FirmwareVersionBackColor = TrafficLightColors.RedColor;
            }
        }

        private int AddUniverseNodeData(Universe universe, int imageIndex)
        {
            // Universe and world nodes offer only the none and latest sentinels.
            // SetSelectedFirmwareForNode spreads a choice made here to the devices below.
            var availableFirmwareVersions = new List<SelectedFirmwareData>();
            availableFirmwareVersions.Add(this.noSelectedData);
            availableFirmwareVersions.Add(this.updateToLatestSelectedData);

            var nodeData = new FirmwareTreeNodeData(universe.Name, string.Empty, availableFirmwareVersions);
            nodeData.ImageIndex = imageIndex;
            nodeData.ParentID = -1;
            nodeData.ID = this.nodeDataId++;
            
            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Add(nodeData);
            
            return nodeData.ID;
        }

        private int AddWorldNodeData(World world, int imageIndex, int parentId)
        {
            var availableFirmwareVersions = new List<SelectedFirmwareData>();
            availableFirmwareVersions.Add(this.noSelectedData);
            availableFirmwareVersions.Add(this.updateToLatestSelectedData);

            // The world's numeric ID is passed as the node's second text, and ParentID links the
            // node to the universe node.
            var nodeData = new FirmwareTreeNodeData(world.Name, world.Id.ToString(), availableFirmwareVersions);
            nodeData.ImageIndex = imageIndex;
            nodeData.ParentID = parentId;
            nodeData.ID = this.nodeDataId++;

            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Add(nodeData);
            
            return nodeData.ID;
        }

        private int AddFolderNodeData(string text, DeviceType deviceType, int imageIndex, int parentId, World world, List<SelectedFirmwareData> availableFirmwareList)
        {
            // Folder nodes carry the device type and world, as well as the firmware list their
            // devices share.
            var nodeData = new FirmwareTreeNodeData(text, string.Empty, deviceType, world, availableFirmwareList);
            nodeData.ImageIndex = imageIndex;
            nodeData.ParentID = parentId;
            nodeData.ID = this.nodeDataId++;
            
            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Add(nodeData);

            return nodeData.ID;
        }
        
        private void AddDeviceNodeData(int parentId, string deviceIdText, DeviceType deviceType, byte[] macAddress, World world, List<SelectedFirmwareData> availableFirmwareList)
        {
            // Builds a device node for a device known only by MAC and world. Both the firmware
            // version and the operating mode are looked up by MAC. The latest file is null when
            // none exists for the type.
            var firmwareVersion = DeviceService.GetDeviceFirmwareVersion(world.Id, macAddress);

            FirmwareFile latestFirmwareFile;
            if (this.latestFirmwareVersions.ContainsKey(deviceType))
            {
                latestFirmwareFile = this.latestFirmwareVersions[deviceType];
            }
            else
            {
                latestFirmwareFile = null;
            }

            var nodeData = new FirmwareTreeNodeData(MACAddress.ToString(macAddress), deviceIdText, deviceType, macAddress, noSelectedData, firmwareVersion, latestFirmwareFile, world, availableFirmwareList);
            
            nodeData.FirmwareVersionBackColor = TrafficLightColors.NeutralColor;
            nodeData.ID = this.nodeDataId++;
            nodeData.ParentID = parentId;
            nodeData.ImageIndex = ImageService.GetImageIndex(deviceType);
            
            // The node is added to the data source before UpdateNodeDataStatus runs. That call
            // sets its mapping, its initial choice (resetSelectedFirmware is true) and its version
            // text and colour.
            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Add(nodeData);

            // The operating mode bits decide whether the node first shows as updating or as
            // waiting for an update.
            var opMode = DeviceService.GetDevicesLastKnownOpMode(world.Id, macAddress);
            bool isCodeUpdating = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.CodeUpdating);
            bool isWaitingForCodeUpdate = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.WaitingForFirmwareUpdate);
            UpdateNodeDataStatus(nodeData, firmwareVersion, isCodeUpdating, true, isWaitingForCodeUpdate);
        }

        private void AddDeviceNodeData(int parentId, HardwareDevice device, List<SelectedFirmwareData> availableFirmwareList)
        {
            // Same steps as the MAC overload, but the version and operating mode are looked up by
            // the device's DeviceTypeId.
            var deviceId = device.GetDeviceTypeId();
            var firmwareVersion = DeviceService.GetDeviceFirmwareVersion(device.World.Id, deviceId);
            
            FirmwareFile latestFirmwareFile = null;
            if (this.latestFirmwareVersions.ContainsKey(device.DeviceType))
            {
                latestFirmwareFile = this.latestFirmwareVersions[device.DeviceType];
            }

            var nodeData = new FirmwareTreeNodeData(device.Name, device, this.noSelectedData, firmwareVersion, latestFirmwareFile, availableFirmwareList);
            
            nodeData.FirmwareVersionBackColor = TrafficLightColors.NeutralColor;
            nodeData.ID = nodeDataId++;
            nodeData.ParentID = parentId;
            nodeData.ImageIndex = ImageService.GetImageIndex(device.DeviceType);
            
            this.firmwareUpdateModel.FirmwareUpdateTreeDataSource.Add(nodeData);

            var opMode = DeviceService.GetDevicesLastKnownOpMode(device.World.Id, deviceId);
            bool isCodeUpdating = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.CodeUpdating);
            bool isWaitingForCodeUpdate = OperatingMode.IsOperatingModeBitSet(opMode, OperatingModes.WaitingForFirmwareUpdate);
            UpdateNodeDataStatus(nodeData, firmwareVersion, isCodeUpdating, true, isWaitingForCodeUpdate);
        }

        private List<SelectedFirmwareData> GetAvailableFirmwareList(DeviceType deviceType)
        {
            // Builds the choices for one device type: the none sentinel first, then every known
            // file of that type that has a firmware mapping. Files without a mapping are left out,
            // so the list always holds at least the none entry.
            var availableFirmwareList = new List<SelectedFirmwareData>();
            var firmwares = FirmwareService.GetAllVersionsOfFirmwareForDeviceType(deviceType);

            // Add the default data that will always be available in the available firmware list
            availableFirmwareList.Add(this.noSelectedData);

            foreach (var firmware in firmwares)
            {
                var mapping = FirmwareService.FindFirmwareMapping(
                    deviceType,
                    firmware.BootloaderVersion,
                    firmware.PrimaryImageVersion,
                    firmware.CobraNetBootloaderCRC32,
                    firmware.CobraNetDSPACRC32,
                    firmware.CobraNetDSPBCRC32);

                if (mapping != null)
                {
                    var selectedData = new SelectedFirmwareData(firmware, mapping, this.showVerboseFirmwareVersion);
                    availableFirmwareList.Add(selectedData);
                }
            }

            return availableFirmwareList;
        }

        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Refreshes one hardware-device node. resetSelectedFirmware is false, so the user's
            // choice is kept, and the event's updating and waiting flags drive the status text.
            var nodeData = GetNodeData(e.Device, e.World);
            if (nodeData != null)
            {
                UpdateNodeDataStatus(nodeData, e.FirmwareVersion, e.DeviceIsUpdatingFirmware, false, e.DeviceIsWaitingForFirmwareUpdate);
            }
        }

        private void OnELDStateUpdated(ELDStatusUpdatedEventArgs e)
        {
            // When an ELD comes online with no recorded version, a version is rebuilt from the
            // mapping's FirmwareVersion string if there is one, and the choice is recomputed. When
            // it goes offline, the version is cleared so the node shows unknown.
            var nodeData = GetELDNodeData(e.World, e.MACAddress);
            if (nodeData != null)
            {
                if (e.Online)
                {
                    var firmwareVersion = nodeData.FirmwareVersion;
                    
                    if (firmwareVersion == null && nodeData.Mapping != null && nodeData.Mapping.FirmwareVersion != null && nodeData.Mapping.FirmwareVersion.Length > 0)
                    {
                        // An empty mapping version string is skipped, so no version is built from
                        // it.
                        firmwareVersion = new FirmwareVersion(nodeData.Mapping.FirmwareVersion);
                    }
                    
                    UpdateNodeDataStatus(nodeData, firmwareVersion, false, true, false);
                }
                else
                {
                    UpdateNodeDataStatus(nodeData, null, false, false, false);
                }
            }
        }

        private void OnViewSelectedFirmwareChanged(object sender, SelectedFirmwareDataEventArgs e)
        {
            SetSelectedFirmwareForNode(e.NodeData, e.SelectedFirmwareData, e.NodeData.ID);
        }

        private void OnViewCloseRequested(object sender, CancelEventArgs e)
        {
            // Closing is refused during downloads and restart waits. Otherwise the TTS1 check is
            // stopped and the controller detaches, so no further events reach it.
            if (this.viewMode == FirmwareViewMode.DownloadFirmware || this.viewMode == FirmwareViewMode.WaitingForRestart)
            {
                e.Cancel = true;
                this.view.ShowInformation(Resources.IdPleaseWaitForFirmwareUpdateToComplete, Resources.IdUpdateFirmware);
            }

            if (!e.Cancel)
            {
                this.tts1TcpIpCheck.Quit();
                Deactivate();
            }
        }

        private void OnViewCancelRequested(object sender, EventArgs e)
        {
            this.cancelRequested = true;
            // The button is disabled to stop repeat presses. Only queued worlds are cancelled
            // here; the world in progress finishes before SendFirmware sees the flag.
            this.view.CancelButtonEnabled = false;
            CancelAllPendingUpdates();
        }

        private void OnViewSelectFirmare(object sender, EventArgs e)
        {
            // Before the view returns to selection, every device's choice is recomputed against
            // the latest files. This replaces the choices and cancelled states left by the last
            // send.
            ResetFirmwareSelections();
            SetViewMode(FirmwareViewMode.SelectFirmware);
        }

        private void OnViewSendFirmware(object sender, EventArgs e)
        {
            // Emergency worlds are dropped before the TTS1 check and the MS1 and TTS1 questions,
            // so those cover only worlds that can be updated. The list is rebuilt after the
            // questions because declining resets choices to none. The downgrade question comes
            // last, after those resets.
            BuildWorldDeviceList();
            CheckWorldEmergencyState();
            CheckTTSTCPIPOnline();

            if (this.worldDevicesToUpdate.Count > 0)
            {
                ConfirmMS1FirmwareUpdate();
                ConfirmTTS1FirmwareUpdate();

                BuildWorldDeviceList();

                if (CheckDeviceDowngradeAllowed())
                {
                    // After the rebuild there may be nothing left to send if every remaining
                    // choice was declined.
                    if (this.worldDevicesToUpdate.Count > 0)
                    {
                        StartDownload();
                    }
                    else
                    {
                        this.view.ShowInformation(Resources.IdNoFirmwareUpdatePerformed, Resources.IdUpdateFirmware);
                    }
                }
            }
            else
            {
                this.view.ShowInformation(Resources.IdNoUpdateRequired, Resources.IdUpdateFirmware);
            }
        }

        private void OnNodeChanged(object sender, FirmwareNodeChangedEventArgs e)
        {
            // Each node carries its own choice list, so the selector is refilled whenever the tree
            // selection moves.
            this.view.PopulateAvailableFirmwareVersions(e.NewNodeData.AvailableFirmwareList);
        }
        
        #region Firmware Download Implementation

        private void StartDownload()
        {
            // Clears per-run state. Every node first gets the no-update text, and only the nodes
            // being sent are then marked pending at 0 percent. The total becomes the divisor for
            // overall progress, and worlds are queued in the dictionary's enumeration order.
            this.currentWorldDevices.Clear();
            worldQueue.Clear();
            this.pcRestartActions.Clear();
            this.cancelRequested = false;
            this.totalDevicesToUpdateCount = 0;
            this.firmwareUpdateFailed = false;

            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                nodeData.ProgressText = Resources.IdNoFirmwareUpdatePerformed;
            }

            foreach (var worldToDevices in this.worldDevicesToUpdate)
            {
                this.worldQueue.Enqueue(worldToDevices.Key);
                this.totalDevicesToUpdateCount += worldToDevices.Value.Count;

                foreach (var nodeData in worldToDevices.Value)
                {
                    nodeData.Progress = 0;
                    nodeData.ProgressText = Resources.IdFirmwareUpdatePending;
                    nodeData.Pending = true;
                }
            }

            // The view enters download mode before the first downloads start, so close requests
            // are refused from this point.
            SetViewMode(FirmwareViewMode.DownloadFirmware);
            SendFirmware();
        }

        private void SendFirmware()
        {
            // Moves to the next world only when the current world's list is empty; otherwise it
            // only tops up the running downloads in the same world. An empty list with cancel
            // requested ends the whole update instead.
            if (this.currentWorldDevices.Count == 0)
            {
                if (this.cancelRequested)
                {
                    FirmwareUpdateComplete();
                    return;
                }

                // Read before dequeuing. With two worlds queued, the button is enabled for the
                // first and disabled for the last, since cancel affects only worlds still in the
                // queue.
                this.view.CancelButtonEnabled = this.worldQueue.Count > 1;

                if (this.worldQueue.Count > 0)
                {
                    World world = this.worldQueue.Dequeue();
                    // The stored list itself is assigned, not a copy, so removing nodes from
                    // currentWorldDevices also shrinks this world's entry in worldDevicesToUpdate.
                    this.currentWorldDevices = this.worldDevicesToUpdate[world];
                    // Both lookups are rebuilt for each world. Add throws if two nodes in this
                    // world share a DeviceTypeId or MAC string.
                    this.deviceDownloadProgesses.Clear();
                    this.idSwitchLessDeviceDownloadProgress.Clear();
                    foreach (var nodeData in this.currentWorldDevices)
                    {
                        if (nodeData.HardwareDevice != null)
                        {
                            this.deviceDownloadProgesses.Add(nodeData.HardwareDevice.GetDeviceTypeId(), nodeData);
                        }
                        else
                        {
                            this.idSwitchLessDeviceDownloadProgress.Add(MACAddress.ToString(nodeData.MACAddress), nodeData);
                        }
                    }
                }
            }

            // Also called when no world was dequeued; with an empty list it starts nothing.
            SendFirmwareToCurrentWorldDevices();
        }

        private void CancelAllPendingUpdates()
        {
            // Each world still queued is removed, and its nodes are marked cancelled with their
            // choice set to none. A later send skips them unless the user chooses again.
            while (this.worldQueue.Count > 0)
            {
                World world = this.worldQueue.Dequeue();

                foreach (var nodeData in this.worldDevicesToUpdate[world])
                {
                    nodeData.Pending = false;
                    nodeData.ProgressText = Resources.IdUpdateFirmwareCancelled;
                    nodeData.SelectedFirmwareData = this.noSelectedData;
                }
            }
        }

        private void AbortRestartActions()
        {
            // Ends every pending restart wait. The list itself is left for the caller to clear.
            for (int i = 0; i < this.pcRestartActions.Count; i++)
            {
                this.pcRestartActions[i].EndWait();
            }
        }

        private void FirmwareUpdateComplete()
        {
            // Stops any remaining restart monitors and clears the per-run lists. Started and
            // Pending are reset on every node because SendFirmwareToCurrentWorldDevices starts
            // only nodes whose Started flag is false; without the reset, a later send would skip
            // them.
            AbortRestartActions();

            this.pcRestartActions.Clear();
            this.worldDevicesToUpdate.Clear();
            this.currentWorldDevices.Clear();
            this.deviceDownloadProgesses.Clear();
            this.currentlyRunningFirmwareDownloads.Clear();

            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                nodeData.Started = false;
                nodeData.Pending = false;
            }

            // Overall progress is set to 100 even when the run ended early through cancel.
            this.view.UpdateOverallProgress(100);
            SetViewMode(FirmwareViewMode.SelectMoreFirmware);
            if (this.firmwareUpdateFailed)
            {
                this.view.ShowWarning(Resources.IdFirmwareUpdateFailedRetryWarning, Resources.IdFirmwareUpdateFailed);
            }
        }

        private void UpdateNodeDataStatus(FirmwareTreeNodeData nodeData, FirmwareVersion firmwareVersion, bool isUpdatingFirmware, bool resetSelectedFirmware, bool isWaitingForFirmwareUpdate)
        {
            // Shared refresh for a node. It stores the reported version, finds the mapping and
            // recomputes whether a newer file exists. When resetSelectedFirmware is true, it also
            // chooses the latest file or the no-update sentinel. Status events pass false so user
            // choices survive; node creation and ELD online events pass true.
            nodeData.FirmwareVersion = firmwareVersion;

            if (firmwareVersion != null)
            {
                var mapping = FirmwareService.FindFirmwareMapping(
                    nodeData.DeviceType,
                    firmwareVersion.Bootloader,
                    firmwareVersion.Firmware,
                    firmwareVersion.CobraNetBootloader,
                    firmwareVersion.CobraNetDSPA,
                    firmwareVersion.CobraNetDSPB);

                nodeData.Mapping = mapping;

                // A newer file requires a latest file, the device not already being on it, and
                // IsNewerThan agreeing. A device reporting an older build with a known latest file
                // gives true, and that file is then preselected below.
                nodeData.NewFirmwareIsAvailable = (nodeData.LatestFirmwareFile != null && !nodeData.IsLatestFirmware && nodeData.LatestFirmwareFile.IsNewerThan(firmwareVersion));

                if (resetSelectedFirmware)
                {
                    if (nodeData.NewFirmwareIsAvailable)
                    {
                        mapping = FirmwareService.FindFirmwareMapping(
                            nodeData.DeviceType,
                            nodeData.LatestFirmwareFile.BootloaderVersion,
                            nodeData.LatestFirmwareFile.PrimaryImageVersion,
                            nodeData.LatestFirmwareFile.CobraNetBootloaderCRC32,
                            nodeData.LatestFirmwareFile.CobraNetDSPACRC32,
                            nodeData.LatestFirmwareFile.CobraNetDSPBCRC32);
                        // Without a mapping for the latest file no choice is made, and the node
                        // keeps its current choice, which is noSelectedData for a new node.
                        if (mapping != null)
                        {
                            var selectedData = new SelectedFirmwareData(nodeData.LatestFirmwareFile, mapping, this.showVerboseFirmwareVersion);
                            AssignFirmwareSelection(nodeData, selectedData);
                        }
                    }
                    else if (nodeData.IsLatestFirmware)
                    {
                        // The device's is updated. 
                        nodeData.SelectedFirmwareData = this.noUpdateRequiredSelectedData;
                    }
                }
            }
            else if (resetSelectedFirmware)
            {
                if (nodeData.LatestFirmwareFile != null)
                {
                    DeviceFirmwareMapping mapping = FirmwareService.FindFirmwareMapping(
                        nodeData.DeviceType,
                        nodeData.LatestFirmwareFile.BootloaderVersion,
                        nodeData.LatestFirmwareFile.PrimaryImageVersion,
                        nodeData.LatestFirmwareFile.CobraNetBootloaderCRC32,
                        nodeData.LatestFirmwareFile.CobraNetDSPACRC32,
                        nodeData.LatestFirmwareFile.CobraNetDSPBCRC32);
                    if (mapping != null)
                    {
                        var selectedData = new SelectedFirmwareData(nodeData.LatestFirmwareFile, mapping, this.showVerboseFirmwareVersion);
                        AssignFirmwareSelection(nodeData, selectedData);
                    }
                }
            }

            // Runs last, so the text and colour reflect the mapping and flags set above.
            SetCurrentFirmwareVersionForDeviceNode(nodeData, firmwareVersion, isUpdatingFirmware, isWaitingForFirmwareUpdate);
        }

        private void SendFirmwareToCurrentWorldDevices()
        {
            // Starts as many downloads for the current world as the limit allows. The lock stops
            // completion handling from changing the running list and the world list while they are
            // scanned.
            lock (this.firmwareDownloadLock)
            {
                // First pass: true only when every remaining non-MS1 device in the world has
                // started and reports 100 percent. Finished nodes are removed from
                // currentWorldDevices, so this usually means only MS1 devices are left. Example:
                // in a world with two DS4s and one MS1, the DS4s start first, and the MS1 starts
                // on a later call once no DS4 is left unfinished.
                bool bootloaderDownloadsCompleted = true;

                foreach (var nodeData in this.currentWorldDevices)
                {
                    FirmwareTreeNodeData managementData = null;
                    if (nodeData.HardwareDevice != null)
                    {
                        // The lookup returns the same node object that SendFirmware stored for
                        // this world.
                        managementData = deviceDownloadProgesses[nodeData.HardwareDevice.GetDeviceTypeId()];
                    }
                    else
                    {
                        managementData = idSwitchLessDeviceDownloadProgress[MACAddress.ToString(nodeData.MACAddress)];
                    }

                    if ((nodeData.HardwareDevice == null || nodeData.HardwareDevice.DeviceType != DeviceType.MS1) && (!managementData.Started || managementData.Progress != 100))
                    {
                        bootloaderDownloadsCompleted = false;
                        break;
                    }
                }

                foreach (var nodeData in this.currentWorldDevices)
                {
                    // Checked before each node, so no new downloader starts once the running
                    // count, including those started earlier, reaches
                    // maximumNumberOfSimultaneousDownloads.
                    if (this.currentlyRunningFirmwareDownloads.Count >= maximumNumberOfSimultaneousDownloads)
                    {
                        break;
                    }

                    FirmwareTreeNodeData managementData = null;
                    if (nodeData.HardwareDevice != null)
                    {
                        managementData = deviceDownloadProgesses[nodeData.HardwareDevice.GetDeviceTypeId()];
                    }
                    else
                    {
                        managementData = idSwitchLessDeviceDownloadProgress[MACAddress.ToString(nodeData.MACAddress)];
                    }

                    if (managementData.DeviceType != DeviceType.MS1 || bootloaderDownloadsCompleted)
                    {
                        if (!managementData.Started)
                        {
                            // Started is set before the downloader is created, so a later call
                            // within the same run skips this node.
                            managementData.Started = true;
                            managementData.Pending = false;
                            managementData.ProgressText = null;

                            if (nodeData.SelectedFirmwareData.FirmwareFile != null)
                            {
                                if (nodeData.SelectedFirmwareData.FirmwareFile.FirmwareFileType == FirmwareFileTypes.EmbeddedDevice)
                                {
                                    // Only the main image is forced by default, and both
                                    // bootloader and main when the model's AlwaysUpdateBootloader
                                    // is set. shouldUpdateCobraNet is on only when the model's
                                    // AlwaysUpdateCobraNet is set and Devices.IsCobraNetDevice
                                    // accepts the type.
                                    var firmwareUpdateType = EmbeddedHostFirmwareUpdateTypes.ForceMainOnly;
                                    bool shouldUpdateCobraNet = this.firmwareUpdateModel.AlwaysUpdateCobraNet && Devices.IsCobraNetDevice(nodeData.DeviceType);
                                    if (this.firmwareUpdateModel.AlwaysUpdateBootloader)
                                    {
                                        firmwareUpdateType = EmbeddedHostFirmwareUpdateTypes.ForceBootloaderAndMain;
                                    }

                                    if (nodeData.HardwareDevice != null)
                                    {
                                        var deviceTypeId = nodeData.HardwareDevice.GetDeviceTypeId();
                                        var firmwareDownloader = new CombinedEmbeddedAndCobraNetFirmwareDownloader(
                                            nodeData.SelectedFirmwareData.FirmwareFile.Filename, nodeData.World.Id, deviceTypeId,
                                            Devices.DeviceCanAlwaysUpdateBootloader(deviceTypeId), firmwareUpdateType, shouldUpdateCobraNet);
                                        this.currentlyRunningFirmwareDownloads.Add(firmwareDownloader);
                                        // The handler is attached before ExecuteAsync, so no
                                        // progress report from the run is missed.
                                        firmwareDownloader.ProgressChanged += OnFirmwareDownloadProgressChanged;
                                        firmwareDownloader.ExecuteAsync();
                                    }
                                    else
                                    {
                                        // MAC-only devices are addressed by type and MAC instead
                                        // of a DeviceTypeId. The progress handler later finds
                                        // their node through MACAddressForIdSwitchLessDevices.
                                        var firmwareDownloader = new CombinedEmbeddedAndCobraNetFirmwareDownloader(
                                            nodeData.SelectedFirmwareData.FirmwareFile.Filename, nodeData.World.Id, nodeData.DeviceType,
                                            nodeData.MACAddress, Devices.DeviceCanAlwaysUpdateBootloader(nodeData.DeviceType), firmwareUpdateType, shouldUpdateCobraNet);
                                        this.currentlyRunningFirmwareDownloads.Add(firmwareDownloader);
                                        firmwareDownloader.ProgressChanged += OnFirmwareDownloadProgressChanged;
                                        firmwareDownloader.ExecuteAsync();
                                    }
                                }
                                else if (nodeData.SelectedFirmwareData.FirmwareFile.FirmwareFileType == FirmwareFileTypes.PCBasedDevice)
                                {
                                    // PC-based files go over FTP to an MS1's control address or a
                                    // TTS1's primary address. Only a TTS1 gets an
                                    // installed-packages query, and any other device type throws.
                                    QueryInstalledPackagesAction queryInstalledPackagesAction = null;
                                    var deviceTypeId = nodeData.HardwareDevice.GetDeviceTypeId();

                                    bool supportsSsl = DeviceService.SupportsSsl(nodeData.World.Id, deviceTypeId);
                                    IPAddress ttsTcpipAddress = null;
                                    MS1 ms1 = nodeData.HardwareDevice as MS1;
                                    if (ms1 != null)
                                    {
                                        ttsTcpipAddress = ms1.ControlIPAddress;
                                        queryInstalledPackagesAction = null;
                                    }
                                    else
                                    {
                                        TTS1 tts1 = nodeData.HardwareDevice as TTS1;
                                        if (tts1 != null)
                                        {
                                            ttsTcpipAddress = tts1.PrimaryIPAddress;
                                            queryInstalledPackagesAction = new TTS1QueryInstalledPackagesAction(tts1.World.Id, deviceTypeId, ttsTcpipAddress);
                                        }
                                        else
                                        {
                                            throw new NotImplementedException("Unknown PC based device?");
                                        }
                                    }                                    
                                    
                                    string ttsUsername;
                                    string ttsPassword;
                                    int port;

                                    // Username, password and port come from FTPConnection,
                                    // according to whether the device supports SSL.
                                    FTPConnection.GetCredentials(supportsSsl, out ttsUsername, out ttsPassword, out port);

                                    var fileDownloader = new PCFirmwareDownloader(
                                        nodeData.SelectedFirmwareData.FirmwareFile.Filename, 
                                        nodeData.World.Id, 
                                        deviceTypeId, 
                                        ttsTcpipAddress, 
                                        port, 
                                        ttsUsername, 
                                        ttsPassword,
                                        supportsSsl,
                                        nodeData.DeviceType == DeviceType.TTS1 ? true : false
                                        );
                                    // The file transfer is wrapped together with the packages
                                    // known for this device type and the optional query. The
                                    // wrapper is what gets tracked and throttled.
                                    var firmwarePackageDownloader = new PCFirmwareAndPackageDownloader(queryInstalledPackagesAction, FirmwarePackageService.GetAvailableFirmwarePackagesForDeviceType(deviceTypeId.DeviceType), fileDownloader);
                                    this.currentlyRunningFirmwareDownloads.Add(firmwarePackageDownloader);
                                    firmwarePackageDownloader.ProgressChanged += OnFirmwareDownloadProgressChanged;
                                    firmwarePackageDownloader.ExecuteAsync();
                                }
                            }
                        }
                    }
                }
            }
        }

        private int GetOverallProgress()
        {
            // Sums Progress over started device nodes; nodes not yet started count as 0. The
            // caller divides the sum by totalDevicesToUpdateCount.
            int overallProgress = 0;

            foreach (var nodeData in this.firmwareUpdateModel.FirmwareUpdateTreeDataSource)
            {
                if (nodeData.IsDeviceNode && nodeData.Started)
                {
                    overallProgress += nodeData.Progress;
                }
            }

            return overallProgress;
        }

        private void OnFirmwareDownloadProgressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Downloaders can report from other threads, so the call is re-posted to the view's
            // thread with the same arguments, and the rest runs there.
            if (this.view.InvokeRequired)
            {
                this.view.BeginInvoke(new ProgressChangedHandler(OnFirmwareDownloadProgressChanged), sender, status, percentComplete, text);
                return;
            }

            var firmwareDownloader = (IFirmwareDownloader) sender;
            
            FirmwareTreeNodeData nodeData = null;
            // MAC-only downloads are matched by MAC and world, and all others by device and world.
            var combinedDownloader = firmwareDownloader.NetworkAction as CombinedEmbeddedAndCobraNetFirmwareDownloader;
            if (combinedDownloader != null && combinedDownloader.MACAddressForIdSwitchLessDevices != null)
            {
                nodeData = GetNodeData(combinedDownloader.MACAddressForIdSwitchLessDevices, combinedDownloader.World);
            }
            else
            {
                nodeData = GetNodeData(firmwareDownloader.Device, firmwareDownloader.World);                
            }
            
            if (NetworkAction.IsActionFinished(status))
            {
                if (!NetworkAction.WasActionSuccessful(status))
                {
                    // A failed device is set to 100 percent so overall progress can still reach
                    // 100 and end the run. The failure flag triggers the warning at the end.
                    percentComplete = 100;
                    nodeData.Progress = percentComplete;
                    nodeData.ProgressText = Resources.IdFirmwareUpdateFailed;
                    this.firmwareUpdateFailed = true;
                }
                else
                {
                    nodeData.Progress = percentComplete;
                    // An MS1 or TTS1 is followed by a monitor that waits, within the timeouts, for
                    // the device to go offline and come back online. The node shows the applying
                    // text until that monitor completes.
                    if (nodeData.DeviceType == DeviceType.MS1)
                    {
                        nodeData.ProgressText = Resources.IdApplyingFirmwareUpdate;
                        // PC based devices require a restart after being upgraded - monitor them going offline and back online
                        var pcRestartAction = new PCBasedDeviceRestartAction(nodeData.HardwareDevice.GetDeviceTypeId(), nodeData.HardwareDevice.World.Id, ms1OfflineWaitTimeout, ms1OnlineWaitTimeout);
                        this.pcRestartActions.Add(pcRestartAction);
                        pcRestartAction.Completed += OnPCRestartActionCompleted;
                        pcRestartAction.WaitAsync();
                    }
                    else if (nodeData.DeviceType == DeviceType.TTS1)
                    {
                        nodeData.ProgressText = Resources.IdApplyingFirmwareUpdate;
                        // PC based devices require a restart after being upgraded - monitor them going offline and back online
                        var pcRestartAction = new PCBasedDeviceRestartAction(nodeData.HardwareDevice.GetDeviceTypeId(), nodeData.HardwareDevice.World.Id, tts1OfflineWaitTimeout, tts1OnlineWaitTimeout);
                        this.pcRestartActions.Add(pcRestartAction);
                        pcRestartAction.Completed += OnPCRestartActionCompleted;
                        pcRestartAction.WaitAsync();
                    }
                    else
                    {
                        nodeData.ProgressText = Resources.IdFirmwareUpdateComplete;
                    }

                    if (nodeData.Mapping != null)
                    {
                        nodeData.FirmwareVersionText = nodeData.Mapping.ToString();
                    }
                }
                
                lock (this.firmwareDownloadLock)
                {
                    // Removing the downloader frees a slot for the throttle, and removing the node
                    // lets an empty list mark the world as done.
                    this.currentlyRunningFirmwareDownloads.Remove(firmwareDownloader);
                    this.currentWorldDevices.Remove(nodeData);
                }                
            }
            else
            {
                // While a download runs, the node shows the updating state and its latest
                // percentage.
                SetCurrentFirmwareVersionForDeviceNode(nodeData, null, true, false);
                nodeData.Progress = percentComplete;
            }

            // Integer division: three devices at 100, 100 and 40 give 240 / 3 = 80. The result
            // reaches 100 only when every counted device has started and reports 100, which cannot
            // happen while cancelled worlds are still counted.
            var overallProgress = GetOverallProgress() / this.totalDevicesToUpdateCount;
            this.view.UpdateOverallProgress(overallProgress);

            if (NetworkAction.IsActionFinished(status))
            {
                // At 100 with MS1 or TTS1 monitors still waiting, the dialog enters restart mode
                // and OnPCRestartActionCompleted ends the run. Below 100, SendFirmware runs after
                // every finished download: it tops up downloads in the same world and moves on
                // only once the current list is empty.
                if (overallProgress == 100)
                {
                    if (this.pcRestartActions.Count > 0)
                    {
                        SetViewMode(FirmwareViewMode.WaitingForRestart); 
                    }
                    else
                    {
                        FirmwareUpdateComplete();
                    }
                }
                else
                {
                    // The current world is finished so send firmware to the next world
                    SendFirmware();
                }
            }
        }

        private void OnPCRestartActionCompleted(object sender, EventArgs e)
        {
            // Same move to the view's thread as in the progress handler.
            if (this.view.InvokeRequired)
            {
                this.view.BeginInvoke(new EventHandler(OnPCRestartActionCompleted), sender, e);
                return;
            }

            // Determine if the PC based device went offline and back online
            PCBasedDeviceRestartAction action = (PCBasedDeviceRestartAction) sender;
            // Monitors exist only for hardware devices, so the node is found by DeviceTypeId and
            // world.
            var nodeData = GetNodeData(action.DeviceTypeId, action.WorldId);

            // A timeout in either direction shows the device as failed in its progress text.
            if (action.TimedOutGoingOffline || action.TimedOutGoingOnline)
            {
                nodeData.ProgressText = Resources.IdFirmwareUpdateFailed;
            }
            else
            {
                nodeData.ProgressText = Resources.IdFirmwareUpdateComplete;
            }

            lock (this.firmwareDownloadLock)
            {
                this.pcRestartActions.Remove(action);

                // The run ends here only when no download is still running and this was the last
                // monitor. Otherwise a later progress callback or a later monitor ends it.
                if (this.currentlyRunningFirmwareDownloads.Count == 0 && this.pcRestartActions.Count == 0)
                {
                    FirmwareUpdateComplete();
                }
            }
        }

        private bool CheckRequiredTTSPackagesExist()
        {
            // The repository is parsed before the TTS1 packages are read from it.
            FirmwarePackageService.ParseFirmwarePackageRepository();

            var ttsPackages = FirmwarePackageService.GetAvailableFirmwarePackagesForDeviceType(DeviceType.TTS1);

            int matches = 0;

            // The break makes each required description count at most once, so duplicates in the
            // repository cannot make up for a missing one; every description must be found.
            foreach (var packageDescription in this.ttsPackageListDescriptions)
            {
                foreach (var package in ttsPackages)
                {
                    if (package.Description.Equals(packageDescription, StringComparison.OrdinalIgnoreCase))
                    {
                        ++matches;
                        break;
                    }
                }
            }

            return matches == this.ttsPackageListDescriptions.Count;
        }

        #endregion

    }
}
