using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.NetworkActions;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Main
{
    /// <summary>
    /// DeviceDiscoveryWindow is used to display the discovered network devices
    /// </summary>
    public partial class DiscoveredDevicesWindow : BasePopupDialog
    {
        private readonly object discoveredDevicesWindowLock = new object();

        private BindingList<TreeNodeData> dataSource;
        private int nodeDataId; // maintains uniqueness amongst node data items.
        private bool eventHandlersAttached;

        /// <summary>
        /// Ctor
        /// </summary>
        public DiscoveredDevicesWindow()
        {
            InitializeComponent();

            lock (discoveredDevicesWindowLock)
            {
                LayoutForm();
                AttachEventHandlers();
            }
        }


        /// <summary>
        /// Arranges all constituent controls on the form
        /// </summary>
        private void LayoutForm()
        {
            // The data source is bound before the summary and button updates below read
            // dataSource.
            BindDataSource(new BindingList<TreeNodeData>());

            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, @"Discover Devices");

            // The progress and selected firmware columns are hidden because this window only shows
            // devices.
            treeListControl.ProgressColumn.Visible = false;
            treeListControl.SelectedFirmwareVersionColumn.Visible = false;

            treeListControl.TreeList.SelectImageList = ImageService.ImageList16x16;
            treeListControl.TreeList.OptionsSelection.MultiSelect = true;
            treeListControl.TreeList.OptionsBehavior.KeepSelectedOnClick = false;

            treeListControl.FirmwareVersionColumn.Width = 100;

            UpdateSummaryString();
            UpdateButtonState();
        }


        /// <summary>
        /// Attaches event handlers to this instance.  Called from the ctor.
        /// </summary>
        private void AttachEventHandlers()
        {
            if (!eventHandlersAttached)
            {
                // The flag guards against attaching the handlers twice, which would run each
                // handler twice per event.
                eventHandlersAttached = true;

                // Protect against double attaching event handlers
                treeListControl.TreeList.SelectionChanged += OnTreeListSelectionChanged;
                treeListControl.TreeList.MouseDoubleClick += OnTreeListMouseDoubleClick;

                NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
                NetworkService.NetworkRestricted += OnNetworkRestricted;

                DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;

                Project.ProjectOpened += OnProjectOpened;
                Project.ProjectClosed += OnProjectClosed;

                ObserverService.CoreEntityAdded += OnEntityAdded;
                ObserverService.CoreEntityDeleted += OnEntityDeleted;
                ObserverService.CoreEntityUpdated += OnEntityUpdated;

                ObserverService.CoreEntityIdChanged += OnEntityIdChanged;
                ObserverService.WorldIdChanged += OnWorldIdChanged;
            }
        }


        /// <summary>
        /// Removes event handlers from this instance.
        /// </summary>
        private void RemoveEventHandlers()
        {
            treeListControl.TreeList.SelectionChanged -= OnTreeListSelectionChanged;

            NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;
            NetworkService.NetworkRestricted -= OnNetworkRestricted;

            DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;

            Project.ProjectOpened -= OnProjectOpened;
            Project.ProjectClosed -= OnProjectClosed;

            ObserverService.CoreEntityAdded -= OnEntityAdded;
            ObserverService.CoreEntityDeleted -= OnEntityDeleted;
            ObserverService.CoreEntityUpdated -= OnEntityUpdated;

            ObserverService.CoreEntityIdChanged -= OnEntityIdChanged;
            ObserverService.WorldIdChanged -= OnWorldIdChanged;
        }


        /// <summary>
        /// Mono destroys a closed dialog's handle, so calls for it are then posted through the main window.
        /// </summary>
        private new IAsyncResult BeginInvoke(Delegate method, params object[] args)
        {
            return IsHandleCreated ? base.BeginInvoke(method, args) : MainWindowView.MainWindow.BeginInvoke(method, args);
        }

        /// <summary>
        /// Called when Network security is restricted
        /// </summary>
        private void OnNetworkRestricted(object sender, EventArgs e)
        {
            // Network events can arrive off the UI thread, so they are re-posted to it before any
            // control is touched.
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkRestricted), sender, e);
                return;
            }

            lock (discoveredDevicesWindowLock)
            {
                rediscoverDevicesButton.Enabled = false;
                UpdateSummaryString();
            }
        }


        /// <summary>
        /// Called when Network security is verified
        /// </summary>
        private void OnNetworkSecurityVerified(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new EventHandler(OnNetworkSecurityVerified), sender, e);
                return;
            }

            lock (discoveredDevicesWindowLock)
            {
                rediscoverDevicesButton.Enabled = true;
                UpdateSummaryString();
            }
        }


        /// <summary>
        /// Called when device status is updated
        /// </summary>
        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke(new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), e);
                return;
            }

            // A discovered device is only listed when the main tree can show its type, the project
            // does not already hold it, it has a device ID above zero and it reported itself
            // online. Any other status update is ignored and leaves an existing row as it is.
            if (MainWindowView.IsDeviceTypeShownInMainWindowTree(e.Device)
                && !IsDeviceActuallyInMainWindowTree(e.World, e.Device)
                && e.Device.DeviceId > 0
                && e.IsOnline)
            {
                lock (discoveredDevicesWindowLock)
                {
                    SetConfigStatusAndFirmwareVersion(e);
                    UpdateButtonState();
                    UpdateSummaryString();
                }
            }
        }


        /// <summary>
        /// Sets the Config and Firmware version in each the subitem for each device
        /// </summary>
        private void SetConfigStatusAndFirmwareVersion(DeviceStatusEventArgs e)
        {
            World world = Project.Universe.GetWorldById(e.World);

            if (world == null)
            {
                return;
            }

            int imageIndex = ImageService.GetImageIndex(@"world.ico");

            WorldTreeNodeData worldNode = FindWorldNode(e.World);
            if (worldNode == null)
            {
                // World rows are root rows, which is why the parent ID is -1. A world row is
                // created the first time a device from that world is seen.
                worldNode = AddWorldNodeData(world, imageIndex, -1);
            }

            HardwareDeviceTreeNodeData deviceNode = FindDeviceNode(e.World, e.Device);
            if (deviceNode == null)
            {
                deviceNode = AddDeviceNodeData(worldNode.ID, e.Device, world, e.IsAnEVariant, e.IsEmergencyDevice, e.IsNewHardware, e.IsTTS2Device);
                // The tree is expanded after every new device, so the world row containing it is
                // opened straight away.
                ExpandAllNodes(); // first device devices result in an expanded world for every subsequent calls to updateNode
                CheckWhetherDeviceHasAnIPAddressAndIfSoRequestIt(e);
            }
            else
            {
                // An existing row is refreshed in place, because the variant and hardware flags
                // can change between status reports.
                string deviceTypeText = GenerateHardwareDeviceTypeString(e.Device.DeviceType, e.IsAnEVariant, e.IsEmergencyDevice, e.IsNewHardware, e.IsTTS2Device);
                string deviceName = GenerateHardwareDeviceName(deviceTypeText);
                deviceNode.UpdateHardwareDeviceInformation(deviceName, deviceTypeText, e.IsAnEVariant, e.IsNewHardware, e.IsEmergencyDevice, e.IsTTS2Device);
            }

            // The order of these checks matters. A disabled device is reported as not included
            // even when its config matches. A matching config counts as configured only when the
            // ID equals the current version and the device contents match the local config. A null
            // current version is treated as "device is newer", so the older branch is reached only
            // when a current version exists.
            if (e.ConfigIsValid)
            {
                // Config is valid.
                if (e.DeviceIsDisabled)
                {
                    // Device is in the config, but disabled.
                    deviceNode.ConfigStatusText = Resources.IdDeviceNotIncludedInConfiguration;
                }
                else if (e.ConfigId.IsEqualTo(ConfigServerService.CurrentConfigVersion)
                    && e.DeviceConfigMatchesLocalConfig)
                {
                    // Device is configured
                    deviceNode.ConfigStatusText = Resources.IdDeviceConfigured;
                }
                else if ((ConfigServerService.CurrentConfigVersion == null) || e.ConfigId.HasANewerCompileTime(ConfigServerService.CurrentConfigVersion))
                {
                    // Device has a newer config
                    deviceNode.ConfigStatusText = Resources.IdDeviceConfigurationIsNewer;
                }
                else
                {
                    // Device is configured, but the config is older and the device items don't match
                    deviceNode.ConfigStatusText = Resources.IdDeviceConfigurationIsOlder;
                }
            }
            else if (e.DeviceIsConfiguring)
            {
                // Device is configuring.
                deviceNode.ConfigStatusText = Resources.IdDeviceIsConfiguring;
            }
            else if (e.ConfigId == null)
            {
                // An e.ConfigIsValid response was never received for this device.  We don't know what state
                // it is in.  Presumably it is not a config device.
                deviceNode.ConfigStatusText = Resources.IdUnknown;
            }
            else if (e.ConfigId.IsBlank())
            {
                deviceNode.ConfigStatusText = Resources.IdDeviceIsUnconfigured;
            }
            else
            {
                // Device returned an invalid config, but it also indicated an error
                deviceNode.ConfigStatusText = Resources.IdDeviceConfigurationIncomplete;
            }

            // Without firmware version data the column shows unknown rather than staying empty.
            if (e.FirmwareVersion == null)
            {
                deviceNode.FirmwareVersionText = Resources.IdUnknown;
            }
            else
            {
                DeviceFirmwareMapping mapping = FirmwareService.FindFirmwareMapping(e.Device.DeviceType, e.FirmwareVersion.Bootloader, e.FirmwareVersion.Firmware, e.FirmwareVersion.CobraNetBootloader, e.FirmwareVersion.CobraNetDSPA, e.FirmwareVersion.CobraNetDSPB);

                // When no display mapping exists for this combination of component versions, the
                // raw version text is shown instead.
                if (mapping != null)
                {
                    deviceNode.FirmwareVersionText = mapping.DisplayVersion;
                }
                else
                {
                    deviceNode.FirmwareVersionText = e.FirmwareVersion.ToString();
                }
            }
        }


        /// <summary>
        /// Check to see whether the specified device has an IP address.
        /// If so, request it.
        /// </summary>
        private void CheckWhetherDeviceHasAnIPAddressAndIfSoRequestIt(DeviceStatusEventArgs e)
        {
            // Only MS1 and TTS1 devices get an IP address request. All other types keep whatever
            // address their row already has.
            if (e.Device.DeviceType == DeviceType.MS1)
            {
                var ms1Action = new MS1RequestIPUsingCobraNetAction(e.World, e.Device);
                ms1Action.ProgressChanged += OnRequestMS1IPAddressChanged;
                ms1Action.ExecuteAsync();
            }
            else if (e.Device.DeviceType == DeviceType.TTS1)
            {
                var ms1Action = new RequestDeviceIPAddressViaCobraNetAction(e.World, e.Device);
                ms1Action.ProgressChanged += OnRequestTTS1IPAddressChanged;
                ms1Action.ExecuteAsync();
            }
        }


        /// <summary>
        /// Called when a device's IP address is updated
        /// </summary>
        private void OnRequestTTS1IPAddressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // Only a successful completion is marshalled to the UI thread. Intermediate progress
            // reports are dropped on the calling thread.
            if (NetworkAction.IsActionFinished(status) && NetworkAction.WasActionSuccessful(status))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressChangedHandler(OnRequestTTS1IPAddressChanged), sender, status, percentComplete, text);
                    return;
                }

                // The sender is expected to be the action created in
                // CheckWhetherDeviceHasAnIPAddressAndIfSoRequestIt, which is the only place this
                // handler is attached.
                var action = sender as RequestDeviceIPAddressViaCobraNetAction;

                // Now that it's updated, we have an IP address for this device
                HardwareDeviceTreeNodeData deviceNode = FindDeviceNode(action.World, action.Device);
                // The row may already be gone by the time the address arrives, for example after a
                // reset or after the device was included, so a missing node is skipped.
                if (deviceNode != null)
                {
                    deviceNode.SetIPAddress(new System.Net.IPAddress(action.ControlIPAddress));
                }
            }
        }


        /// <summary>
        /// Called when a MS1's IP address is updated
        /// </summary>
        private void OnRequestMS1IPAddressChanged(object sender, NetworkActionStatus status, int percentComplete, string text)
        {
            // As with the TTS1 handler, only a finished and successful request updates the row.
            if (NetworkAction.IsActionFinished(status) && NetworkAction.WasActionSuccessful(status))
            {
                if (InvokeRequired)
                {
                    BeginInvoke(new ProgressChangedHandler(OnRequestMS1IPAddressChanged), sender, status, percentComplete, text);
                    return;
                }

                var action = sender as MS1RequestIPUsingCobraNetAction;

                // Now that it's updated, we have an IP address for this device
                HardwareDeviceTreeNodeData deviceNode = FindDeviceNode(action.World, action.MS1);
                if (deviceNode != null)
                {
                    deviceNode.SetIPAddress(new System.Net.IPAddress(action.ControlIPAddress));
                }
            }
        }


        /// <summary>
        /// These two are handled because of the possible descrepency in the discovered and sequence lists
        /// </summary>
        private void OnProjectOpened(object sender, EventArgs e)
        {
            ResetDiscoveredDevicesWindow();
        }


        /// <summary>
        /// Called when a project is closed
        /// </summary>
        private void OnProjectClosed(object sender, EventArgs e)
        {
            ResetDiscoveredDevicesWindow();
        }


        /// <summary>
        /// Resets the tree
        /// </summary>
        private void ResetDiscoveredDevicesWindow()
        {
            lock (discoveredDevicesWindowLock)
            {
                dataSource.Clear();

                // This is safe only because dataSource was cleared just above; otherwise reused
                // IDs would collide with existing rows.
                nodeDataId = 0;

                UpdateSummaryString();
            }
        }


        /// <summary>
        /// Called when updated
        /// </summary>
        private void OnEntityUpdated(object sender, UniverseEntityEventArgs e)
        {
            lock (discoveredDevicesWindowLock)
            {
                UpdateDiscoveredDevicesTree();
                UpdateSummaryString();
                UpdateButtonState();

                // A world rename updates its row text after the device rows are pruned.
                World world = e.UniverseEntity as World;
                if (world != null)
                {
                    UpdateWorldInTree(world);
                }
            }
        }


        /// <summary>
        /// Called when an entity is deleted from the project
        /// </summary>
        private void OnEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            // If it's a device, mark the device as offline so that we stop sending it config data
            if (e.UniverseEntity is HardwareDevice)
            {
                var device = e.UniverseEntity as HardwareDevice;
                World world = device.World;
                if (world != null)
                {
                    // The device key is looked up through its world. A device with no world is not
                    // marked offline.
                    DeviceService.MarkDeviceAsOffline(world.Id, device.GetDeviceTypeId());
                }
            }
        }


        /// <summary>
        /// Removes device when added to project
        /// </summary>
        private void OnEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            if (e.UniverseEntity is HardwareDevice)
            {
                lock (discoveredDevicesWindowLock)
                {
                    var device = e.UniverseEntity as HardwareDevice;
                    TreeNodeData deviceNode = FindDeviceNode(device.World.Id, device.GetDeviceTypeId());
                    // The row is removed only when it was listed. The summary and buttons are
                    // refreshed either way.
                    if (deviceNode != null)
                    {
                        dataSource.Remove(deviceNode);

                        PruneWorlds();
                    }

                    UpdateSummaryString();
                    UpdateButtonState();
                }
            }
        }


        /// <summary>
        /// Called when an entity ID is changed
        /// </summary>
        private void OnEntityIdChanged(object sender, IdChangedEventArgs e)
        {
            if (e.IdEntity is HardwareDevice)
            {
                var device = e.IdEntity as HardwareDevice;
                lock (discoveredDevicesWindowLock)
                {
                    TreeNodeData deviceNode = FindDeviceNode(device.World.Id, device.GetDeviceTypeId());
                    if (deviceNode != null)
                    {
                        dataSource.Remove(deviceNode);

                        PruneWorlds();
                    }

                    UpdateSummaryString();
                    UpdateButtonState();
                }

                World world = device.World;
                if (world != null)
                {
                    // The device is marked offline under its old ID, because status under that ID
                    // will no longer match a project device.
                    DeviceService.MarkDeviceAsOffline(world.Id, new DeviceTypeId(device.DeviceType, e.OldId));
                }
            }
        }


        /// <summary>
        /// Called when a world ID changes
        /// </summary>
        private void OnWorldIdChanged(object sender, WorldIdChangedEventArgs e)
        {
            lock (discoveredDevicesWindowLock)
            {
                WorldTreeNodeData worldNode = FindWorldNode(e.World.Id);
                if (worldNode != null)
                {
                    worldNode.UpdateIdText();
                }
            }
        }


        /// <summary>
        /// Called when the select all button is clicked
        /// </summary>
        private void OnSelectAllClicked(object sender, EventArgs e)
        {
            treeListControl.TreeList.Selection.Clear();
            treeListControl.TreeList.NodesIterator.DoOperation(SelectAllNodesOperation);
            // The root world nodes are added as well as every node the iterator visits. Include
            // ignores world rows because they are not HardwareDeviceTreeNodeData.
            treeListControl.TreeList.Selection.Add(treeListControl.TreeList.Nodes);

            UpdateButtonState();
        }


        /// <summary>
        /// Selects all nodes in the selected iterator
        /// </summary>
        private void SelectAllNodesOperation(TreeListNode node)
        {
            treeListControl.TreeList.Selection.Add(node);
        }


        /// <summary>
        /// Called when the deselect all button is clicked
        /// </summary>
        private void OnDeselectAllClicked(object sender, EventArgs e)
        {
            treeListControl.TreeList.Selection.Clear();

            UpdateButtonState();
        }

        /// <summary>
        /// Called when the import devices button is clicked
        /// </summary>
        private void OnIncludeDevicesButtonClicked(object sender, EventArgs e)
        {
            // The devices are built under the lock first and included afterwards. Including a
            // device raises CoreEntityAdded, which removes its row from dataSource, so the
            // selection is never enumerated while rows are being removed.
            var deviceList = new List<HardwareDevice>();

            lock (discoveredDevicesWindowLock)
            {
                foreach (TreeListNode node in treeListControl.TreeList.Selection)
                {
                    var nodeData = treeListControl.TreeList.GetDataRecordByNode(node) as HardwareDeviceTreeNodeData;
                    if (nodeData != null)
                    {
                        HardwareDevice device = CreateDeviceForInclusionInProject(nodeData);
                        deviceList.Add(device);
                    }
                }
            }

            foreach (HardwareDevice device in deviceList)
            {
                IncludeDeviceInProject(device);
            }
        }

        /// <summary>
        /// Called when a node is double clicked
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="T:System.Windows.Forms.MouseEventArgs" /> instance containing the event data.</param>
        private void OnTreeListMouseDoubleClick(object sender, MouseEventArgs e)
        {
            // A double click includes only the focused row, and only when that row is a device.
            var nodeData = treeListControl.TreeList.GetDataRecordByNode(treeListControl.TreeList.FocusedNode) as HardwareDeviceTreeNodeData;
            if (nodeData != null)
            {
                IncludeDeviceInProject(CreateDeviceForInclusionInProject(nodeData));
            }
        }


        /// <summary>
        /// Called when the rediscover discovered devices button is clicked
        /// </summary>
        private void OnRediscoverDevicesButtonClicked(object sender, EventArgs e)
        {
            lock (discoveredDevicesWindowLock)
            {
                // The tree is emptied before rediscovery so that rows are rebuilt from fresh
                // status replies.
                ResetDiscoveredDevicesWindow();

                CommandCacheService.RediscoverAllDevices.Execute();
            }
        }


        /// <summary>
        /// Updates the selection state of the import and deselect button
        /// Called when a selection change occurs.
        /// </summary>
        private void UpdateButtonState()
        {
            // Callers on other threads are re-posted to the UI thread, so the button state is
            // always set there.
            if (InvokeRequired)
            {
                BeginInvoke(new MethodInvoker(UpdateButtonState));
                return;
            }

            // Deselect and include both depend on having any selection at all, including world
            // rows.
            if (treeListControl.TreeList.Selection.Count == 0)
            {
                deselectAllButton.Enabled = false;
                importButton.Enabled = false;
            }
            else
            {
                deselectAllButton.Enabled = true;
                importButton.Enabled = true;
            }

            if (dataSource.Count == 0)
            {
                selectAllButton.Enabled = false;
            }
            else
            {
                selectAllButton.Enabled = true;
            }

            // Selecting configured devices only needs rows to exist, so it follows the select-all
            // button.
            selectConfiguredDevices.Enabled = selectAllButton.Enabled;
        }


        /// <summary>
        /// Called when the select configured devices button is clicked
        /// </summary>
        private void OnSelectConfiguredDevicesClicked(object sender, EventArgs e)
        {
            lock (discoveredDevicesWindowLock)
            {
                treeListControl.TreeList.Selection.Clear();
                foreach (TreeListNode worldNode in treeListControl.TreeList.Nodes)
                {
                    // Only two levels are walked, worlds and then their devices, which matches how
                    // nodes are built in AddWorldNodeData and AddDeviceNodeData.
                    foreach (TreeListNode deviceNode in worldNode.Nodes)
                    {
                        var node = (TreeNodeData) treeListControl.TreeList.GetDataRecordByNode(deviceNode);
                        // Selection here compares the localised status text, not a state value.
                        // Configured, newer, older and configuring devices get selected, while
                        // unconfigured, unknown, incomplete and disabled ones do not. Any new
                        // status text must be added here or it will be selected.
                        if ((node.ConfigStatusText != Resources.IdDeviceIsUnconfigured)
                            && (node.ConfigStatusText != Resources.IdUnknown)
                            && (node.ConfigStatusText != Resources.IdDeviceConfigurationIncomplete)
                            && (node.ConfigStatusText != Resources.IdDeviceNotIncludedInConfiguration))
                        {
                            treeListControl.TreeList.Selection.Add(deviceNode);
                        }
                    }
                }
            }
        }


        /// <summary>
        /// Removes devices from the discovered devices that are already in the world
        /// </summary>
        private void UpdateDiscoveredDevicesTree()
        {
            // The loop walks backwards so that RemoveAt does not shift the indexes still to be
            // visited.
            for (int i = dataSource.Count - 1; i >= 0; --i)
            {
                var deviceNode = dataSource[i] as DeviceTreeNodeData;
                if ((deviceNode != null) && IsDeviceActuallyInMainWindowTree(deviceNode.WorldId, deviceNode.DeviceTypeId))
                {
                    dataSource.RemoveAt(i);
                }
            }

            PruneWorlds();
        }


        /// <summary>
        /// Remove empty worlds from the discovered devices window
        /// </summary>
        private void PruneWorlds()
        {
            // This walks backwards over root nodes for the same reason. Worlds left with no
            // devices are removed from the tree.
            for (int i = treeListControl.TreeList.Nodes.Count - 1; i >= 0; --i)
            {
                if (treeListControl.TreeList.Nodes[i].Nodes.Count == 0)
                {
                    treeListControl.TreeList.Nodes.RemoveAt(i);
                }
            }
        }


        /// <summary>
        /// Checks the specified device type and ID to see if it is actually in the main window tree
        /// </summary>
        /// <param name="worldId">The ID of the world node.</param>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        private static bool IsDeviceActuallyInMainWindowTree(byte worldId, DeviceTypeId device)
        {
            foreach (World world in Project.Universe.Worlds)
            {
                if (world.Id == worldId)
                {
                    // Only the first world with a matching ID is checked. If no world matches, the
                    // device counts as not being in the project.
                    return world.FindHardwareDeviceFromDeviceTypeId(device) != null;
                }
            }

            return false;
        }


        /// <summary>
        /// Updates the summary string
        /// Countes the occurences of worlds and devices in the tree
        /// </summary>
        private void UpdateSummaryString()
        {
            int worldCount = 0;
            int deviceCount = 0;

            // Every non-world row counts as a device. For example, 2 world rows and 5 device rows
            // give "2 worlds, 5 devices".
            foreach (TreeNodeData rootItem in dataSource)
            {
                if (rootItem is WorldTreeNodeData)
                {
                    worldCount++;
                }
                else
                {
                    deviceCount++;
                }
            }

            if (NetworkService.Online)
            {
                // While online but unverified, an empty list reads as "no devices"; once verified,
                // an empty list reads as still discovering.
                if (!NetworkService.IsSecurityVerified)
                {
                    if ((worldCount > 0) || deviceCount > 0)
                    {
                        SummaryString = GetWorldDeviceSummaryString(worldCount, deviceCount);
                    }
                    else
                    {
                        SummaryString = Resources.IdNoDiscoveredDevices;
                    }

                    // Don't disable the rediscover button, let the user click it.
                }
                else
                {
                    if ((worldCount > 0) || deviceCount > 0)
                    {
                        SummaryString = GetWorldDeviceSummaryString(worldCount, deviceCount);
                    }
                    else
                    {
                        SummaryString = Resources.IdDiscovering + @"...";
                    }

                    // Don't disable the rediscover button, let the user click it.
                }
            }
            else
            {
                // While offline, rows already found are still summarised rather than cleared.
                SummaryString = (worldCount > 0) || (deviceCount > 0) ? GetWorldDeviceSummaryString(worldCount, deviceCount) : Resources.IdNoDiscoveredDevices;
            }

            // Listeners are notified even when the text has not changed.
            OnSummaryStringUpdated();
        }


        /// <summary>
        /// Get the summary string for the specified number of world and device.
        /// </summary>
        private static string GetWorldDeviceSummaryString(int worldCount, int deviceCount)
        {
            // Only counts above 1 use the plural, so 0 and 1 both take the singular word. Two
            // worlds and one device read "Discovered 2 Worlds, 1 Device" in the localised words.
            string worldString = (worldCount > 1) ? Resources.IdWorlds : Resources.IdWorld;
            string deviceString = (deviceCount > 1) ? Resources.IdDevices : Resources.IdDevice;

            return string.Format(@"{0} {1} {2}, {3} {4}", Resources.IdDiscovered, worldCount, worldString, deviceCount, deviceString);
        }


        /// <summary>
        /// Adds a device (eg. ECCT, ECMS) node in the Discovered Devices Window.
        /// </summary>
        /// <param name="parentId">The ID of the world node which the device node will be added to.</param>
        /// <param name="device">The information of the device.</param>
        /// <param name="world">The data of the world node which the device node will be added to.</param>
        /// <param name="isAnEVariant">If device is an E Variant.</param>
        /// <param name="isEmergencyDevice">If device is an PA device with Emergency capabilities or one of the PA device with the emergency prefix</param>
        /// <param name="isNewHardware">If the device is equipped with new hardware, such as add-on card and much smaller MS1 module</param>
        private HardwareDeviceTreeNodeData AddDeviceNodeData(int parentId, DeviceTypeId device, World world, bool isAnEVariant, bool isEmergencyDevice, bool isNewHardware, bool isTTS2)
        {
            lock (discoveredDevicesWindowLock)
            {
                string deviceTypeText = GenerateHardwareDeviceTypeString(device.DeviceType, isAnEVariant, isEmergencyDevice, isNewHardware, isTTS2);
                string deviceName = GenerateHardwareDeviceName(deviceTypeText);
                var node = new HardwareDeviceTreeNodeData(world, device);
                node.UpdateHardwareDeviceInformation(deviceName, deviceTypeText, isAnEVariant, isNewHardware, isEmergencyDevice, isTTS2);
                // The counter is pre-incremented, so the first row gets ID 1 and IDs stay unique
                // until a reset sets the counter back to 0. For example, a world gets 1, its first
                // device 2, and the next world 3.
                node.ID = ++nodeDataId;
                node.ParentID = parentId;
                node.ImageIndex = ImageService.GetImageIndex(device.DeviceType);
                dataSource.Add(node);

                return node;
            }
        }


        /// <summary>
        /// Adds a World node in the Discovered Device Window
        /// </summary>
        /// <param name="world"></param>
        private WorldTreeNodeData AddWorldNodeData(World world, int imageIndex, int parentId)
        {
            lock (discoveredDevicesWindowLock)
            {
                var node = new WorldTreeNodeData(world);
                node.ImageIndex = imageIndex;
                node.ParentID = parentId;
                node.ID = ++nodeDataId;
                dataSource.Add(node);

                return node;
            }
        }


        /// <summary>
        /// Gets the string to deterine the device type of the hardware device
        /// </summary>
        /// <param name="deviceType">Type of device</param>
        /// <param name="isAnEVariant">If device is an E Variant(ex. ECCT. ECT)</param>
        /// <param name="isEmergencyDevice">If device is an PA device with Emergency capabilities or one of the PA device with the emergency prefix</param>
        /// <param name="isNewHardware">If device belongs to new hardware</param>
        /// <returns>String containing device type</returns>
        private string GenerateHardwareDeviceTypeString(DeviceType deviceType, bool isAnEVariant, bool isEmergencyDevice, bool isNewHardware, bool isTTS2)
        {
            return ResourceService.LocaliseDeviceType(deviceType, isEmergencyDevice, isAnEVariant, isNewHardware, isTTS2);
        }


        /// <summary>
        /// Formats a valid device name in a standardised manner
        /// </summary>
        /// <returns>Device name starting with 'Discovered'</returns>
        private string GenerateHardwareDeviceName(string deviceTypeText)
        {
            // For example, a type text of "ECMS" gives "Discovered ECMS" in the localised word.
            return string.Format(@"{0} {1}", Resources.IdDiscovered, deviceTypeText);
        }


        /// <summary>
        /// Creates an instance of the device based on the data of the selected nodes for discovery to add to the tree in Main window.
        /// </summary>
        /// <param name="deviceNodeData">Data of the selected device node</param>
        /// <returns>Device information</returns>
        private static HardwareDevice CreateDeviceForInclusionInProject(HardwareDeviceTreeNodeData deviceNodeData)
        {
            HardwareDevice hardwareDevice = DeviceFactory.CreateDevice(deviceNodeData.Device, deviceNodeData.IsEVariant, deviceNodeData.IsEmergencyDevice, deviceNodeData.IsNewHardware, deviceNodeData.IsTTS2Device);
            var ms1 = hardwareDevice as MS1;
            if (ms1 != null)
            {
                // The discovered IP address is carried into the new device, as the MS1 control
                // address or the TTS1 primary address.
                ms1.ControlIPAddress = deviceNodeData.IPAddress;
            }
            else
            {
                var tts1 = hardwareDevice as TTS1;
                if (tts1 != null)
                {
                    tts1.PrimaryIPAddress = deviceNodeData.IPAddress;
                }
            }

            hardwareDevice.World = deviceNodeData.World;
            // The name becomes the row text, such as "Discovered" followed by the localised type.
            hardwareDevice.Name = deviceNodeData.ItemText;

            return hardwareDevice;
        }


        /// <summary>
        /// Includes the specified device in the project
        /// </summary>
        private static void IncludeDeviceInProject(HardwareDevice hardwareDevice)
        {
            // The world is looked up by ID in the project. If it is absent, the device's own World
            // object is added, provided the world limit allows it; otherwise the device is
            // silently skipped.
            World world = Project.Universe.GetWorldById(hardwareDevice.World.Id);
            if (world == null)
            {
                // World doesn't exist but we have space to create it
                if (Manager.World.CanAdd(hardwareDevice.World) == WorldManager.WorldLimit.None)
                {
                    Manager.World.AddExistingWorldToUniverse(hardwareDevice.World);
                    world = hardwareDevice.World;
                }
                else
                {
                    return;
                }
            }

            // Check to see, if all conditions are satisfied to move forward
            if (DeviceFactory.CanAdd(world, hardwareDevice))
            {
                if (DeviceFactory.AddDeviceToWorld(world, hardwareDevice))
                {

                    switch (hardwareDevice.DeviceType)
                    {
                        case DeviceType.MS1:
                        {
                            var ms1 = hardwareDevice as MS1;
                            if (ms1 != null)
                            {
                                var prompt = new AddMS1VoIPPromptCommand(ms1);
                                prompt.Execute();
                            }
                            break;
                        }
                        case DeviceType.VoIP1:
                        case DeviceType.POTS1:
                        {
                            var telcodevice = hardwareDevice as TelcoDevice;
                            if (telcodevice != null)
                            {
                                var prompt = new AddTelcoDeviceVoicePromptsCommand(telcodevice);
                                prompt.Execute();
                            }
                            break;
                        }
                    }
                }
            }
            else
            {
                // When the add is refused, a warning is shown only for an LSI in a world that
                // already holds 5 LSIs. Every other refusal gives no message.
                if (hardwareDevice.DeviceType == DeviceType.LSI && world.LSIs.Count == 5)
                {
                    MessageService.ShowWarning(Resources.IdSupportForLargeEmergencySystemsMustBeExplicitlyEnabled);
                }
            }
        }


        /// <summary>
        /// Finds the world node with the specified ID
        /// </summary>
        private WorldTreeNodeData FindWorldNode(byte worldId)
        {
            lock (discoveredDevicesWindowLock)
            {
                foreach (TreeNodeData node in dataSource)
                {
                    var world = node as WorldTreeNodeData;
                    if (world != null)
                    {
                        if (world.World.Id == worldId)
                        {
                            return world;
                        }
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Finds the device node witht the specified IDs
        /// </summary>
        private HardwareDeviceTreeNodeData FindDeviceNode(byte worldId, DeviceTypeId deviceTypeId)
        {
            foreach (TreeNodeData node in dataSource)
            {
                var deviceNode = node as HardwareDeviceTreeNodeData;
                if (deviceNode != null)
                {
                    // A row matches only when both the world ID and the device type and ID are
                    // equal.
                    if (deviceNode.World.Id == worldId && deviceNode.Device == deviceTypeId)
                    {
                        return deviceNode;
                    }
                }
            }

            return null;
        }


        /// <summary>
        /// Called when the selection changes
        /// </summary>
        private void OnTreeListSelectionChanged(object sender, EventArgs e)
        {
            UpdateButtonState();
        }


        /// <summary>
        /// Updates the world in the tree
        /// </summary>
        private void UpdateWorldInTree(World world)
        {
            WorldTreeNodeData worldNode = FindWorldNode(world.Id);
            if (worldNode != null)
            {
                worldNode.ItemText = world.Name;
            }
        }


        /// <summary>
        /// Expand all node operation
        /// </summary>
        public void ExpandAllNodes()
        {
            treeListControl.TreeList.ExpandAll();
        }


        /// <summary>
        /// Binds device list to data source
        /// </summary>
        public void BindDataSource(BindingList<TreeNodeData> dataSource)
        {
            // The field and the tree must share the same list, because rows are added and removed
            // through dataSource alone.
            this.dataSource = dataSource;
            treeListControl.TreeList.DataSource = dataSource;
        }
    }
}
