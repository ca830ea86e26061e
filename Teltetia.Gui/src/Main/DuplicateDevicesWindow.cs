/*
 * Shows, in a popup dialog, the devices found sharing a world and device type with another device,
 * as a three-level tree: world nodes at the root, each original device under its world, and each
 * duplicate under its original. Discovery, device-status, project, network and observer events
 * arrive through handlers that re-post themselves to the dialog's thread with BeginInvoke when
 * needed. They then change a BindingList that is bound to the tree control, holding
 * deviceListLock. Node ids come from a counter that restarts whenever the list is cleared. The
 * constructor subscribes the handlers and Dispose removes the same ten subscriptions.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Resource;
using DeviceService = Teltetia.Network.Services.DeviceService;

namespace Teltetia.Gui.Main
{
    /// <summary>
    /// The dialog keeps no per-device state beyond the bound list: each node stores its own world
    /// id, device type, MAC address and display texts, and all lookups are linear scans of that
    /// list.
    /// </summary>
    public class DuplicateDevicesWindow : BasePopupDialog
    {
        #region Private Data

        /// <summary>
        /// Guards dataSource and nodeDataId; it is taken on the UI thread by the handlers and
        /// nested again by FindWorldNode, which is allowed because C# monitors are re-entrant for
        /// the owning thread.
        /// </summary>
        private readonly object deviceListLock = new object();

        private IContainer components;
        private Teltetia.Gui.Controls.FirmwareTreeListControl treeListControl;
        private System.Windows.Forms.Button rediscoverDevicesButton;
        private System.Windows.Forms.Panel panel1;
        /// <summary>
        /// The list bound to the tree control; every node is added here, and the control builds its
        /// hierarchy from each node's ID and ParentID.
        /// </summary>
        private BindingList<TreeNodeData> dataSource;

        /// <summary>
        /// Last node id handed out; ids are pre-incremented, so the first node after a reset gets
        /// 1, while root world nodes use -1 as their parent.
        /// </summary>
        private int nodeDataId;

        #endregion Private Data

        #region Constructor

        /// <summary>
        ///   DuplicateDevicesWindow Constructor
        /// </summary>
        public DuplicateDevicesWindow()
        {
            // Must run first, because LayoutForm and the handlers use treeListControl,
            // rediscoverDevicesButton and helpProvider, which it creates.
            InitializeComponent();

            lock (deviceListLock)
            {
                // Binding the empty list here, before any handler is attached, means no event can
                // reach a handler while dataSource is still null.
                LayoutForm();

                AttachEventHandlers();
            }
        }

        #endregion Constructor

        #region Private Methods

        /// <summary>
        ///   Prepare the form for display.
        /// </summary>
        private void LayoutForm()
        {
            // Replaces the help keyword and navigator set in InitializeComponent.
            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, "Duplicate Devices");

            // Binding comes before UpdateSummaryString because the duplicate count is read from
            // the tree control's nodes, not from the list.
            BindDataSource(new BindingList<TreeNodeData>());

            UpdateSummaryString();

            // Image indexes stored on nodes by AddDeviceNode and AddWorldNodeData refer to this
            // 16x16 list.
            treeListControl.TreeList.SelectImageList = ImageService.ImageList16x16;
            treeListControl.ItemColumn.Caption = Resources.IdMACAddress;
            // The progress and selected-firmware columns of the shared tree control have no
            // meaning here, so only the item, firmware and config columns show.
            treeListControl.ProgressColumn.Visible = false;
            treeListControl.SelectedFirmwareVersionColumn.Visible = false;
        }

        /// <summary>
        ///   Attach to events.
        /// </summary>
        private void AttachEventHandlers()
        {
            // Every subscription here has a matching removal in Dispose; add and remove handlers
            // in both places together.
            NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
            NetworkService.NetworkRestricted += OnNetworkRestricted;

            DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;

            Project.ProjectOpened += OnProjectOpened;
            Project.ProjectClosed += OnProjectClosed;

            DiscoveryService.DuplicateDeviceDetected += OnDuplicateDevicesDiscovered;
            DiscoveryService.DeviceReplacementDetected += OnDeviceReplacementDetected;
            DiscoveryService.RediscoveringUniverse += OnRediscoveringUniverse;

            ObserverService.CoreEntityUpdated += OnEntityUpdated;
            ObserverService.CoreEntityAdded += OnEntityAdded;
        }

        /// <summary>
        ///   Add new device node to Tree control.
        /// </summary>
        /// <param name="macAddress">MAC address of device.</param>
        /// <param name="worldId">World Id</param>
        /// <param name="deviceTypeId">Device Type</param>
        /// <param name="isEmergencyDevice">True if device has an emergency Device Mode</param>
        /// <param name="isAnEVariant">True if device is an E-variant</param>
        /// <param name="isNewHardware">True if device is new hardware</param>
        /// <param name="parentId">Tree node parent Id.</param>
        /// <param name="isTTS2">True if a TTS device 2nd Gen.</param>
        private DeviceTreeNodeData AddDeviceNode(
            byte[] macAddress,
            byte worldId,
            DeviceTypeId deviceTypeId,
            bool isEmergencyDevice,
            bool isAnEVariant,
            bool isNewHardware,
            int parentId,
            bool isTTS2)
        {
            // Builds a device node, gives it the next id under parentId, fills its firmware text
            // and appends it to dataSource; callers hold deviceListLock and set ConfigStatusText
            // themselves.
            var imageIndex = ImageService.GetImageIndex(deviceTypeId.DeviceType);
            var macString = Network.NetworkInterface.MACAddress.ToString(macAddress);
            var deviceString = ResourceService.LocaliseDeviceType(
                deviceTypeId.DeviceType,
                isEmergencyDevice,
                isAnEVariant,
                isNewHardware,
                isTTS2);
            var deviceIdString = deviceTypeId.DeviceIdToHexString();

            // ID is taken from the shared counter at this point, so list order and id order always
            // agree.
            var deviceNode = new DeviceTreeNodeData(macString, deviceIdString, deviceString, macAddress, worldId, deviceTypeId)
                {
                    ParentID = parentId,
                    ID = ++nodeDataId,
                    ImageIndex = imageIndex
                };

            // Firmware text is chosen in three steps: no known version gives the unknown text, a
            // version with a firmware mapping gives the mapping's text, and otherwise the raw
            // bootloader/firmware/CobraNet versions are shown.
            var deviceFirmwareVersion = DeviceService.GetDeviceFirmwareVersion(worldId, deviceTypeId);

            if (deviceFirmwareVersion == null)
            {
                deviceNode.FirmwareVersionText = Resources.IdUnknown;
            }
            else
            {
                var deviceFirmwareMapping =
                    FirmwareService.FindFirmwareMapping(deviceTypeId.DeviceType,
                                                        deviceFirmwareVersion.Bootloader,
                                                        deviceFirmwareVersion.Firmware,
                                                        deviceFirmwareVersion.CobraNetBootloader,
                                                        deviceFirmwareVersion.CobraNetDSPA,
                                                        deviceFirmwareVersion.CobraNetDSPB);

                // if there's a firmware mapping then show its version.
                if (deviceFirmwareMapping != null)
                {
                    deviceNode.FirmwareVersionText = deviceFirmwareMapping.ToString();
                }
                else
                {
                    // no mapping found; fall back and show raw versions.
                    deviceNode.FirmwareVersionText = deviceFirmwareVersion.ToString();
                }
            }

            // Appending to the bound list updates the tree control, which places the node under
            // the node whose ID equals parentId.
            dataSource.Add(deviceNode);

            return deviceNode;
        }

        /// <summary>
        ///   Add new original device node to Tree control.
        /// </summary>
        /// <param name="worldId">World Id</param>
        /// <param name="device">Device information</param>
        /// <param name="macAddress">MAC address of device.</param>
        /// <param name="isEmergencyDevice">True if device has an emergency Device Mode</param>
        /// <param name="isAnEVariant">True if device is an E-variant</param>
        /// <param name="isNewHardware">True if device is new hardware</param>
        /// <param name="parentId">Tree node parent Id.</param>
        /// <param name="isTTS2">True if a TTS device 2nd Gen.</param>
        private DeviceTreeNodeData AddOriginalDeviceNode(byte worldId,
                                                         DeviceTypeId device,
                                                         byte[] macAddress,
                                                         bool isEmergencyDevice,
                                                         bool isAnEVariant,
                                                         bool isNewHardware,
                                                         int parentId,
                                                         bool isTTS2)
        {
            // The original device's config state is read from DeviceService by world and device
            // type, which describes the device the network knows under that identity.
            var deviceNode = AddDeviceNode(macAddress, worldId, device, isEmergencyDevice, isAnEVariant, isNewHardware, parentId, isTTS2);

            // Config id, validity, local match and disabled state are gathered and reduced to one
            // status text by WorkoutConfigState.
            var configid = DeviceService.GetDeviceConfigId(worldId, device);
            var configIsValid = DeviceService.DoesDeviceThinkConfigIsValid(worldId, device);
            var deviceConfigMatchesLocalConfig = DeviceService.DoesDevicesConfigMatchLocalConfig(worldId, device);
            var deviceIsDisabled = DeviceService.IsDeviceDisabled(worldId, device);

            deviceNode.ConfigStatusText = WorkoutConfigState(configid, configIsValid, deviceConfigMatchesLocalConfig, deviceIsDisabled);

            return deviceNode;
        }

        /// <summary>
        ///   Add new duplicate device node to Tree control.
        /// </summary>
        /// <param name="originalNode">The original node that the node is a duplicate of.</param>
        /// <param name="duplicateMACAddress">MAC address of device.</param>
        /// <param name="duplicateConfigID">Configuration id reported by the duplicate device.</param>
        /// <param name="isEmergencyDevice">True if device is also an emergency device.</param>
        /// <param name="configIsValid">True if the config is valid.</param>
        /// <param name="deviceIsDisabled">IsDeviceDisabled.</param>
        /// <param name="isAnEVariant">True if device is an E-variant</param>
        /// <param name="isNewHardware">True if device is new hardware</param>
        /// <param name="isTTS2">True if device is a TTS</param>
        private DeviceTreeNodeData AddDuplicateDeviceNode(
            DeviceTreeNodeData originalNode,
            byte[] duplicateMACAddress,
            Teltetia.Network.Config.ConfigId duplicateConfigID,
            bool isEmergencyDevice,
            bool configIsValid,
            bool deviceIsDisabled,
            bool isAnEVariant,
            bool isNewHardware,
            bool isTTS2)
        {
            // The duplicate shares the original's world id and device type and is parented to the
            // original's node id, so it shows one level below it.
            var deviceNode = AddDeviceNode(
                duplicateMACAddress,
                originalNode.WorldId,
                originalNode.DeviceTypeId,
                isEmergencyDevice,
                isAnEVariant,
                isNewHardware,
                originalNode.ID,
                isTTS2);

            // The match is judged from the duplicate's own reported config id rather than from
            // DeviceService, whose queries are keyed only by world and device type, which both
            // devices share; it is true only when that id equals the current config version and a
            // complete config exists for the device.
            var deviceConfigMatchesLocalConfig = false;
            if (duplicateConfigID != null && duplicateConfigID.Equals(ConfigServerService.CurrentConfigVersion) && ConfigServerService.IsCompleteConfigPresentForDevice(originalNode.WorldId, originalNode.DeviceTypeId))
            {
                deviceConfigMatchesLocalConfig = true;
            }

            // The same status rules as for the original apply, but with the flags decoded from the
            // duplicate's own operating mode.
            deviceNode.ConfigStatusText = WorkoutConfigState(duplicateConfigID, configIsValid, deviceConfigMatchesLocalConfig, deviceIsDisabled);

            return deviceNode;
        }

        /// <summary>
        ///   Add world data node to Tree control.
        /// </summary>
        /// <param name="world">[Core]World to add.</param>
        /// <param name="imageIndex">The world type image.</param>
        /// <param name="parentId">Id of parent node.</param>
        private WorldTreeNodeData AddWorldNodeData(World world, int imageIndex, int parentId)
        {
            // World nodes carry the World object itself, so FindWorldNode and UpdateWorldInTree
            // can match on World.Id and rename the node later.
            var worldNode = new WorldTreeNodeData(world)
                                {
                                    ImageIndex = imageIndex,
                                    ID = ++nodeDataId,
                                    ParentID = parentId
                                };

            dataSource.Add(worldNode);

            return worldNode;
        }

        /// <summary>
        /// Method to workout configuration status
        /// </summary>
        /// <param name="configId">the config id</param>
        /// <param name="configIsValid">if config is valid</param>
        /// <param name="deviceConfigMatchesLocalConfig">device Config Matches Local Config</param>
        /// <param name="deviceIsDisabled">if Device Is Disabled</param>
        /// <returns>The localised configuration status text.</returns>
        private static string WorkoutConfigState(Network.Config.ConfigId configId, bool configIsValid, bool deviceConfigMatchesLocalConfig, bool deviceIsDisabled)
        {
            // Picks a status text in a fixed order. With a valid config, disabled wins first, then
            // an exact match with the current version plus a local match gives configured, then a
            // missing current version or a newer compile time gives newer, else older. Without a
            // valid config, a null id gives unknown, a blank id gives unconfigured, else
            // incomplete. Example: valid, not disabled, id equal to current but local config not
            // matching, current newer than the id, gives older.
            if (configIsValid)
            {
                // A disabled device reports "not included" even when its config is otherwise
                // current.
                if (deviceIsDisabled)
                {
                    return Resources.IdDeviceNotIncludedInConfiguration;
                }

                if (configId.IsEqualTo(ConfigServerService.CurrentConfigVersion) && deviceConfigMatchesLocalConfig)
                {
                    return Resources.IdDeviceConfigured;
                }

                // When no current config version is known, any valid device config counts as
                // newer.
                if (ConfigServerService.CurrentConfigVersion == null || configId.HasANewerCompileTime(ConfigServerService.CurrentConfigVersion))
                {
                    return Resources.IdDeviceConfigurationIsNewer;
                }

                return Resources.IdDeviceConfigurationIsOlder;
            }

            // The null, blank and incomplete checks are reached only when the device does not
            // consider its config valid.
            if (configId == null)
            {
                return Resources.IdUnknown;
            }

            if (configId.IsBlank())
            {
                return Resources.IdDeviceIsUnconfigured;
            }

            return Resources.IdDeviceConfigurationIncomplete;
        }

        /// <summary>
        ///   Find node that represents world.
        /// </summary>
        /// <param name="worldId">World Id</param>
        private WorldTreeNodeData FindWorldNode(byte worldId)
        {
            // Returns the first world node whose World.Id equals worldId, or null; it takes the
            // lock itself, so it can be called with or without the lock already held.
            lock (deviceListLock)
            {
                foreach (var treeNodeData in dataSource)
                {
                    var node = treeNodeData as WorldTreeNodeData;
                    if (node != null)
                    {
                        if (node.World.Id == worldId)
                        {
                            return node;
                        }
                    }
                }

                return null;
            }
        }

        /// <summary>
        /// Updates the name of a World in the Tree control.
        /// </summary>
        /// <param name="world">The world.</param>
        private void UpdateWorldInTree(World world)
        {
            // Only renames a node that already exists; worlds without duplicates have no node and
            // are ignored.
            var node = FindWorldNode(world.Id);
            if (node != null)
            {
                node.ItemText = world.Name;
            }
        }

        /// <summary>
        ///   Find node that represents a device.
        /// </summary>
        /// <param name="worldId">World Id</param>
        /// <param name="deviceTypeId">Device</param>
        private DeviceTreeNodeData FindDeviceNode(byte worldId, DeviceTypeId deviceTypeId)
        {
            // Returns the first device node with this world id and device type. Duplicates carry
            // the same pair, but each original is appended before any of its duplicates, so the
            // first match is the original. Callers hold deviceListLock; this method does not take
            // it.
            foreach (var treeNodeData in dataSource)
            {
                var deviceNode = treeNodeData as DeviceTreeNodeData;
                if (deviceNode != null)
                {
                    if (deviceNode.WorldId == worldId &&
                        deviceNode.DeviceTypeId == deviceTypeId)
                    {
                        return deviceNode;
                    }
                }
            }

            return null;
        }

        /// <summary>
        ///   Find node that represents a duplicat device.
        /// </summary>
        /// <param name="originalDeviceNode">Original device.</param>
        /// <param name="macAddress">MAC addrss of duplicate device.</param>
        private DeviceTreeNodeData FindDuplicateDeviceNode(DeviceTreeNodeData originalDeviceNode, byte[] macAddress)
        {
            // Searches every device node in the list, not only the original's children, for one
            // with the given MAC address, skipping the original by reference; returns null when no
            // original is given or nothing matches.
            if (originalDeviceNode != null)
            {
                foreach (var treeNodeData in dataSource)
                {
                    // exclude original device from search.
                    if (!ReferenceEquals(treeNodeData, originalDeviceNode))
                    {
                        var deviceNode = treeNodeData as DeviceTreeNodeData;
                        if (deviceNode != null)
                        {
                            // MAC addresses are byte arrays, so they are compared with the MAC
                            // helper rather than by reference.
                            if (Network.NetworkInterface.MACAddress.IsTheSameMACAddress(deviceNode.MACAddress, macAddress))
                            {
                                return deviceNode;
                            }
                        }
                    }
                }
            }

            return null;
        }

        /// <summary>
        /// Handle the devices re-discovery starting. We clear the window ready for the new info arriving.
        /// </summary>
        /// <param name="sender">The event sender.</param>
        /// <param name="e">The event args.</param>
        private void OnRediscoveringUniverse(object sender, EventArgs e)
        {
            // Events may arrive off the UI thread; the handler re-posts itself with the same
            // arguments and does the work on the second call.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnRediscoveringUniverse), new object[] { sender, e });
            }
            else
            {
                // Clearing when rediscovery starts makes the list rebuild only from detections
                // reported after it.
                ResetDuplicateDevicesWindow();
            }
        }

        /// <summary>
        ///   New duplicate devices detected.
        /// </summary>
        private void OnDuplicateDevicesDiscovered(DuplicateDeviceEventArgs e)
        {
            // Adds, when missing, a world node, then the original device node, then the duplicate
            // node, so the tree always has a parent before a child is added.
            if (InvokeRequired)
            {
                BeginInvoke(new DuplicateDeviceDetectedHandler(OnDuplicateDevicesDiscovered), new object[] { e });
            }
            else
            {
                // Only device types shown in the main window tree are listed, and a zero DeviceId
                // is taken as no valid response and ignored.
                if (MainWindowView.IsDeviceTypeShownInMainWindowTree(e.Device))
                {
                    if (e.Device.DeviceId > 0) // if we have received a valid response
                    {
                        lock (deviceListLock)
                        {
                            var world = Project.Universe.GetWorldById(e.World);
                            var worldNode = FindWorldNode(e.World);
                            if (worldNode == null)
                            {
                                // A missing world node is created at the root, with parent -1.
                                var imageIndex = ImageService.GetImageIndex("world.ico");
                                worldNode = AddWorldNodeData(world, imageIndex, -1);
                            }

                            var originalDeviceNode = FindDeviceNode(e.World, e.Device);
                            if (originalDeviceNode == null)
                            {
                                // The original's flags come from DeviceService, which holds what
                                // is known for this world and device type.
                                var deviceIsAnEmergencyDevice =
                                    DeviceService.IsDeviceAnEmergencyDevice(e.World, e.Device);
                                var deviceIsAnEVariant = DeviceService.IsDeviceAnEVariant(e.World, e.Device);
                                var deviceIsNewHardware = DeviceService.IsDeviceNewHardware(e.World, e.Device);
                                var deviceIsTTS2 = DeviceService.IsTTS2Device(e.World, e.Device);

                                originalDeviceNode = AddOriginalDeviceNode(
                                    e.World, e.Device, e.OriginalMACAddress,
                                    deviceIsAnEmergencyDevice, deviceIsAnEVariant, deviceIsNewHardware,
                                    worldNode.ID, deviceIsTTS2);
                            }

                            // Repeated detections of the same duplicate MAC find the existing
                            // node, so each duplicate appears once.
                            var duplicateDeviceNode = FindDuplicateDeviceNode(originalDeviceNode,
                                                                              e.DuplicateMACAddress);
                            if (duplicateDeviceNode == null)
                            {
                                // The duplicate's flags are decoded from the operating-mode bits
                                // sent with the event, because DeviceService only holds data per
                                // world and device type, which the duplicate shares with the
                                // original.
                                var deviceIsEmergencyDevice =
                                    OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode,
                                                                        OperatingModes.EmergencyDevice);
                                var configIsValid = OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode, OperatingModes.Configured);
                                var deviceIsDisabled = OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode, OperatingModes.Disabled);
                                var deviceIsAnEVariant = OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode, OperatingModes.IsAnEVariant);
                                var deviceIsNewHardware = OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode, OperatingModes.IsNewHardware);

                                var deviceIsTTS2 = OperatingMode.IsOperatingModeBitSet(e.DuplicateOpMode, OperatingModes.IsTTS2Device);

                                AddDuplicateDeviceNode(originalDeviceNode, e.DuplicateMACAddress,
                                                       e.DuplicateConfigId,
                                                       deviceIsEmergencyDevice, configIsValid, deviceIsDisabled,
                                                       deviceIsAnEVariant, deviceIsNewHardware, deviceIsTTS2);

                                // The summary changes only when a duplicate node was added;
                                // expanding runs on every detection so new nodes are visible.
                                UpdateSummaryString();
                            }
                            ExpandAllNodes();
                        }
                    }
                }
            }
        }

        /// <summary>
        ///   New device replacement detected.
        /// </summary>
        private void OnDeviceReplacementDetected(byte world, DeviceTypeId device)
        {
            // A replacement for a listed device type with a valid id clears the whole list;
            // entries come back only through later duplicate detections.
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceEventHandler(OnDeviceReplacementDetected), new object[] { world, device });
            }
            else
            {
                if (MainWindowView.IsDeviceTypeShownInMainWindowTree(device))
                {
                    if (device.DeviceId > 0) // if we have received a valid response
                    {
                        ResetDuplicateDevicesWindow();
                    }
                }
            }
        }

        /// <summary>
        /// Event handler. Called when device status details of a device has been received and processed.
        /// </summary>
        /// <param name="e">An instance of <see cref="DeviceStatusEventArgs" /> .</param>
        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Refreshes the config and firmware text of an existing node, skipping GUI devices and
            // zero device ids; it never adds nodes.
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), new object[] { e });
            }
            else
            {
                if (!Devices.Devices.DeviceIsAGUI(e.Device))
                {
                    if (e.Device.DeviceId > 0) // if we have received a valid response
                    {
                        lock (deviceListLock)
                        {
                            // FindDeviceNode returns the original for this world and device type,
                            // so only original nodes are refreshed here; duplicate nodes keep the
                            // text they were given when added.
                            var deviceNode = FindDeviceNode(e.World, e.Device);
                            if (deviceNode != null)
                            {
                                var configid = DeviceService.GetDeviceConfigId(e.World, e.Device);
                                var configIsValid = DeviceService.DoesDeviceThinkConfigIsValid(e.World, e.Device);
                                var deviceConfigMatchesLocalConfig = DeviceService.DoesDevicesConfigMatchLocalConfig(e.World, e.Device);
                                var deviceIsDisabled = DeviceService.IsDeviceDisabled(e.World, e.Device);

                                deviceNode.ConfigStatusText = WorkoutConfigState(configid, configIsValid, deviceConfigMatchesLocalConfig, deviceIsDisabled);

                                // Uses the firmware version carried by the event rather than
                                // DeviceService, with the same unknown, mapping and raw-version
                                // fallbacks as AddDeviceNode.
                                if (e.FirmwareVersion == null)
                                {
                                    deviceNode.FirmwareVersionText = Resources.IdUnknown;
                                }
                                else
                                {
                                    var deviceFirmwareMapping =
                                        FirmwareService.FindFirmwareMapping(e.Device.DeviceType,
                                                                            e.FirmwareVersion.Bootloader,
                                                                            e.FirmwareVersion.Firmware,
                                                                            e.FirmwareVersion.CobraNetBootloader,
                                                                            e.FirmwareVersion.CobraNetDSPA,
                                                                            e.FirmwareVersion.CobraNetDSPB);

                                    // if there's a firmware mapping then show its version.
                                    if (deviceFirmwareMapping != null)
                                    {
                                        deviceNode.FirmwareVersionText = deviceFirmwareMapping.ToString();
                                    }
                                    else
                                    {
                                        // no mapping found; fall back and show raw versions.
                                        deviceNode.FirmwareVersionText = e.FirmwareVersion.ToString();
                                    }
                                }

                                UpdateSummaryString();
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mono destroys a closed dialog's handle, so calls for it are then posted through the main window.
        /// </summary>
        private new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            // The handlers call this method, which hides Control.BeginInvoke, so a post made after
            // the handle is gone still reaches the UI thread through the main window.
            return IsHandleCreated ? base.BeginInvoke(method, args) : MainWindowView.MainWindow.BeginInvoke(method, args);
        }

        /// <summary>
        ///   Clear duplicate devices when a new project is opened.
        /// </summary>
        private void OnProjectOpened(object sender, EventArgs e)
        {
            // Opening or closing a project clears the list, since its worlds and devices belong to
            // the previous project.
            ResetDuplicateDevicesWindow();
        }

        /// <summary>
        ///   Clear duplicate devices when the project is closed.
        /// </summary>
        private void OnProjectClosed(object sender, EventArgs e)
        {
            ResetDuplicateDevicesWindow();
        }

        /// <summary>
        ///   Disable rediscovery when the network is restricted.
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            // Rediscovery is unavailable while the network is restricted;
            // OnNetworkSecurityVerified turns it back on.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkRestricted), new object[] { sender, e });
            }
            else
            {
                lock (deviceListLock)
                {
                    rediscoverDevicesButton.Enabled = false;
                    UpdateSummaryString();
                }
            }
        }

        /// <summary>
        ///   Enable rediscovery when network security is verified.
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerified), new object[] { sender, e });
            }
            else
            {
                lock (deviceListLock)
                {
                    rediscoverDevicesButton.Enabled = true;
                    UpdateSummaryString();
                }
            }
        }

        /// <summary>
        ///   Send rediscover devices command to Services.
        /// </summary>
        private void OnRediscoverDevicesButtonClicked(object sender, EventArgs e)
        {
            // The list is cleared before the rediscovery request, so the results of the new
            // discovery fill an empty tree.
            lock (deviceListLock)
            {
                ResetDuplicateDevicesWindow();
                DeviceService.RediscoverUniverse();
            }
        }

        /// <summary>
        ///   Handle a new World being Added
        /// </summary>
        private void OnEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            // Added and updated worlds are handled the same way: only an existing world node's
            // text changes, and no node is created here.
            var world = e.UniverseEntity as World;
            if (world != null)
            {
                UpdateWorldInTree(world);
            }
        }

        /// <summary>
        /// Handle a World being Updated, repaint the list with revised names.
        /// </summary>
        private void OnEntityUpdated(object sender, UniverseEntityEventArgs e)
        {
            var world = e.UniverseEntity as World;
            if (world != null)
            {
                UpdateWorldInTree(world);
            }
        }

        /// <summary>
        /// Empties the bound list and restarts ids so the next node gets 1, then refreshes the
        /// summary; the lock makes the clear and the reset one step for other lock holders.
        /// </summary>
        private void ResetDuplicateDevicesWindow()
        {
            lock (deviceListLock)
            {
                dataSource.Clear();
                nodeDataId = 0;

                UpdateSummaryString();
            }
        }

        /// <summary>
        /// Set the Summary str
        /// </summary>
        private void UpdateSummaryString()
        {
            // The text depends on the count: 0 gives the "no duplicates" text, 1 the singular
            // text, more the plural. Example: a count of 3 gives "3 " followed by the plural text.
            var numberOfNodes = CountNumberOfDuplicates();

            if (numberOfNodes == 0)
                SummaryString = Resources.IdNoDuplicateDevices;
            else if (numberOfNodes > 1)
                SummaryString = String.Format("{0} {1}", numberOfNodes, Resources.IdDuplicateDevicesDetected);
            else
                SummaryString = String.Format("{0} {1}", numberOfNodes, Resources.IdDuplicateDeviceDetected);

            // Lets listeners know the summary string changed, after SummaryString has been set.
            OnSummaryStringUpdated();
        }

        private int CountNumberOfDuplicates()
        {
            // Counts the direct children of each root node in the tree control. Example: one world
            // with two device nodes and another with one gives 3; deeper nodes are not counted.
            var numberOfNodes = 0;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in treeListControl.TreeList.Nodes)
            {
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode childNode in node.Nodes)
                {
                    numberOfNodes++;
                }
            }
            return numberOfNodes;
        }

        #endregion Private Methods

        #region Public Methods

        /// <summary>
        ///   Expand all nodes in Tree control.
        /// </summary>
        public void ExpandAllNodes()
        {
            // Called after each detection so children added under collapsed nodes show at once.
            treeListControl.TreeList.ExpandAll();
        }

        /// <summary>
        /// Bind the tree control to the given data source.
        /// </summary>
        /// <param name="dataSource">The data source.</param>
        public void BindDataSource(BindingList<TreeNodeData> dataSource)
        {
            // Swaps both the field and the control's binding; later adds, finds and resets all act
            // on the new list.
            this.dataSource = dataSource;
            treeListControl.TreeList.DataSource = dataSource;
        }

        /// <summary>
        ///   Clean up any resources being used
        /// </summary>
        /// <param name = "disposing">If disposing equals <see langword = "true" />, managed and unmanaged resources are disposed of, if <see
        ///    langword = "false" /> only unmanaged resources are disposed of.</param>
        protected override void Dispose(bool disposing)
        {
            // The handlers are removed because the service events keep references to this dialog
            // through them and would go on calling it after it is disposed.
            if (disposing)
            {
                NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;
                NetworkService.NetworkRestricted -= OnNetworkRestricted;
                DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
                Project.ProjectOpened -= OnProjectOpened;
                Project.ProjectClosed -= OnProjectClosed;
                DiscoveryService.DuplicateDeviceDetected -= OnDuplicateDevicesDiscovered;
                DiscoveryService.DeviceReplacementDetected -= OnDeviceReplacementDetected;
                DiscoveryService.RediscoveringUniverse -= OnRediscoveringUniverse;
                ObserverService.CoreEntityUpdated -= OnEntityUpdated;
                ObserverService.CoreEntityAdded -= OnEntityAdded;

                if (components != null)
                {
                    components.Dispose();
                }
            }

            // The base dialog disposes its own resources after the handlers and components are
            // released.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        ///   Required method for Designer support - do not modify the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.rediscoverDevicesButton = new System.Windows.Forms.Button();
            this.treeListControl = new Teltetia.Gui.Controls.FirmwareTreeListControl();
            this.panel1 = new System.Windows.Forms.Panel();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // rediscoverDevicesButton
            // 
            this.rediscoverDevicesButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.rediscoverDevicesButton.Enabled = false;
            this.rediscoverDevicesButton.Location = new System.Drawing.Point(866, 7);
            this.rediscoverDevicesButton.Name = "rediscoverDevicesButton";
            this.rediscoverDevicesButton.Size = new System.Drawing.Size(117, 23);
            this.rediscoverDevicesButton.TabIndex = 8;
            this.rediscoverDevicesButton.Text = "IdRediscoverDevices";
            this.rediscoverDevicesButton.UseVisualStyleBackColor = true;
            this.rediscoverDevicesButton.Click += new System.EventHandler(this.OnRediscoverDevicesButtonClicked);
            // 
            // treeListControl
            // 
            this.treeListControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.treeListControl.ItemColumnVisible = true;
            this.treeListControl.Location = new System.Drawing.Point(4, 4);
            this.treeListControl.Name = "treeListControl";
            this.treeListControl.Size = new System.Drawing.Size(986, 426);
            this.treeListControl.TabIndex = 9;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.rediscoverDevicesButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.panel1.Location = new System.Drawing.Point(4, 430);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(986, 33);
            this.panel1.TabIndex = 10;
            // 
            // DuplicateDevicesWindow
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(994, 467);
            this.Controls.Add(this.treeListControl);
            this.Controls.Add(this.panel1);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "DuplicateDevicesWindow";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdDuplicateDevices";
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion Windows Form Designer generated code

        #endregion Public Methods
    }
}
