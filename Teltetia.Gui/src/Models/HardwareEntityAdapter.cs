/*
 * Turns a HardwareDevice into a tree node whose Status, ConfigStatus, ConfigId and FirmwareVersion
 * texts and per-column colours follow device, alarm and configuration-server state. The
 * constructor and several events pull state from DeviceService and AlarmService through
 * LoadDeviceStatus or UpdateStateOnChange, while DeviceStatusUpdate events push ready-made values;
 * all three paths end in UpdateStateOfEntityBasedOnDeviceState. That method sets the texts first
 * and the colours last, because the config colour reads the ConfigStatus text just written. The
 * cached online and disabled flags and currentAlarmState are shared with SetItemColumnAppearance,
 * so an alarm event can recolour the item column without a full refresh. The menu getters add
 * preamble paste-special entries per telco line and a Move submenu that raises MoveHardware.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Clipboard;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Network.Services;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;
using Teltetia.Devices;
using Teltetia.Gui.Menu;
using Teltetia.BusinessLayer.Managers;
using System.Drawing;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// 20/08/2014: We have decided to go with the word Adapter as opposed to 
    /// ViewModel to ensure we are not confusing ourselves with the workspace ViewModels
    /// but this type is really quite ViewModel like.
    /// </summary>
    public abstract class HardwareEntityAdapter: MainTreeEntityAdapter
    {
        /// <summary>
        /// Cached from the last state update and read by SetItemColumnAppearance when the alarm is
        /// good, so they must be written before that method runs.
        /// </summary>
        private  bool online = false;
        private  bool disabled = false;

        // Provides access only to Hardware Devices.  The Universe Entity is used to provide access to Inputs and Outputs
        private HardwareDevice device;
        /// <summary>
        /// Set once in the constructor from the same entity passed to the base class; the overrides
        /// below cast UniverseEntity instead of reading this field.
        /// </summary>
        public HardwareDevice Device 
        {
            get { return device; }
        }

        // indicates hardware device online status; false means that the device is offline
        public bool Online { get { return online; } }

        // indicates hardware device disabled status; true means that the device has been disabled in the configuration wizard
        public bool Disabled { get { return disabled; } }

        #region Abstract View Bindable Overrides Interface (To Be overridden by derived classes)
        /// <summary>
        /// Assumes UniverseEntity is a HardwareDevice; the as-cast gives null for any other entity,
        /// and the member access on it then throws.
        /// </summary>
        public override int ImageIndex
        {
            get
            {
                return ImageService.GetImageIndex((UniverseEntity as HardwareDevice).DeviceType); 
            }
        }
        public override string Description              // short description of the associated Universe Entity
        {
            get
            {
                return (UniverseEntity as HardwareDevice).Description;
            }
        }
        /// <summary>
        /// Unlike ImageIndex and Description, this tolerates a null UniverseEntity and returns
        /// null. The context menu reads World without a null check.
        /// </summary>
        public override World World
        {
            get
            {
                World world = null;
                if (UniverseEntity != null)
                {
                    world = (UniverseEntity as HardwareDevice).World;
                }
                return world;
            }
        }
        #endregion


        /// <summary>
        /// Loads status straight away so the node has texts and colours on first display; when the
        /// network is offline or security is unverified, LoadDeviceStatus does nothing and this
        /// class sets no texts yet.
        /// </summary>
        public HardwareEntityAdapter(HardwareDevice entity)
            : base(entity)
        {
            Expanded = false;
            this.device = entity;
            LoadDeviceStatus();
        }

        /// <summary>
        /// Pulls every flag from DeviceService by world id and device type id, asking the service
        /// whether live control differs. The alarm summary is fetched after the colours are drawn,
        /// so the item column keeps the previous alarm colour until the next
        /// SetItemColumnAppearance call.
        /// </summary>
        public void UpdateStateOnChange()
        {
            // Does nothing unless the network service is online and security verified, so the node
            // keeps its previous texts and colours.
            if (NetworkService.Online == true && NetworkService.IsSecurityVerified)
            {
                HardwareDevice hwDevice = UniverseEntity as HardwareDevice;
                // An entity that is not a HardwareDevice is skipped without any update.
                if (hwDevice != null)
                {
                    UpdateStateOfEntityBasedOnDeviceState(
                            DeviceService.GetDeviceConfigId(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.GetDeviceFirmwareVersion(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.IsDeviceOnline(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.DoesDevicesConfigMatchLocalConfig(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.DoesDeviceThinkConfigIsValid(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.IsDeviceDisabled(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.IsDeviceConfiguring(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.IsDeviceFirmwareUpdating(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.DoesDevicesLiveControlDifferFromConfig(hwDevice.World.Id, hwDevice.GetDeviceTypeId()),
                            DeviceService.IsDeviceWaitingForFirmwareUpdate(hwDevice.World.Id, hwDevice.GetDeviceTypeId()));

                    // Stored only; unlike the AlarmUpdate event, no recolour follows here.
                    currentAlarmState = AlarmService.GetCurrentAlarmSummaryStateForDevice(hwDevice.World.Id, hwDevice.GetDeviceTypeId());
                }
            }
        }


        /// <summary>
        /// 20/08/2014 - Entities listening to events pertaining to the MainTreeViewModel under the 
        /// mind blowing assumption that the MainTreeViewModel will always be HMI's viewmodel...
        /// When the application architecture is refactored, the adapters will need to listen 
        /// to interested events, and a refactoring exercise may be called for how the behaviors
        /// are implemented (i.e. use observables)
        /// </summary>
        public override void ConsumeEvent(EventType type, object e)
        {
            // Alarm updates only recolour the item column; device status updates carry every value
            // in their args, so no service calls are made; entity, id and security events reload
            // everything from the services.
            switch (type)
            {
                case EventType.AlarmUpdate:
                    // The payload must be AlarmEventArgs; any other type makes the as-cast null
                    // and the State access throws.
                    currentAlarmState = (e as AlarmEventArgs).State;
                    SetItemColumnAppearance();
                    break;
                case EventType.DeviceStatusUpdate:

                    // A direct cast, so a payload of another type throws InvalidCastException
                    // here.
                    DeviceStatusEventArgs args = (DeviceStatusEventArgs)e;
                    // This path does not check NetworkService, so pushed updates apply even while
                    // the service reports offline or unverified.
                    if (UniverseEntity != null) 
                    {
                        UpdateStateOfEntityBasedOnDeviceState(
                            args.ConfigId,
                            args.FirmwareVersion,
                            args.IsOnline,
                            args.DeviceConfigMatchesLocalConfig,
                            args.ConfigIsValid,
                            args.DeviceIsDisabled,
                            args.DeviceIsConfiguring,
                            args.DeviceIsUpdatingFirmware,
                            args.DeviceLiveControlDiffersFromConfig,
                            args.DeviceIsWaitingForFirmwareUpdate);
                    }
                    break;
                case EventType.CoreEntityUpdated:
                case EventType.EntityIdChanged:
                case EventType.NetworkSecurityVerified:
                    // Reloads through LoadDeviceStatus, which also refreshes the alarm summary
                    // before the colours are drawn.
                    LoadDeviceStatus();
                    break;
                case EventType.ConfigServiceStateChanged:

                    // this event requires a lot of calls into the DeviceService 
                    UpdateStateOnChange();
                    break;
                // Ignored, as is any event type not listed.
                case EventType.TimeInWorldUpdated:
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Fetches the alarm summary first, so the item colour drawn at the end of the update
        /// reflects it. It passes a fixed false for live-control difference, so the status column
        /// shows the plain online colour until a DeviceStatusUpdate event or UpdateStateOnChange
        /// reports otherwise.
        /// </summary>
        private void LoadDeviceStatus()
        {
            if (NetworkService.Online == true && NetworkService.IsSecurityVerified)
            {
                HardwareDevice hwDevice = UniverseEntity as HardwareDevice;
                // Assumes UniverseEntity is a HardwareDevice with a World; both ids are read once
                // and reused for every service call.
                var worldId = hwDevice.World.Id;
                var deviceTypeId = hwDevice.GetDeviceTypeId();

                currentAlarmState = AlarmService.GetCurrentAlarmSummaryStateForDevice(worldId, deviceTypeId);

                UpdateStateOfEntityBasedOnDeviceState(
                    DeviceService.GetDeviceConfigId(worldId, deviceTypeId),
                    DeviceService.GetDeviceFirmwareVersion(worldId, deviceTypeId),
                    DeviceService.IsDeviceOnline(worldId, deviceTypeId),
                    DeviceService.DoesDevicesConfigMatchLocalConfig(worldId, deviceTypeId),
                    DeviceService.DoesDeviceThinkConfigIsValid(worldId, deviceTypeId),
                    DeviceService.IsDeviceDisabled(worldId, deviceTypeId),
                    DeviceService.IsDeviceConfiguring(worldId, deviceTypeId),
                    DeviceService.IsDeviceFirmwareUpdating(worldId, deviceTypeId),
                    false,
                    DeviceService.IsDeviceWaitingForFirmwareUpdate(worldId, deviceTypeId));

            }
        }
        /// <summary>
        /// Writes state in a fixed order: cached flags, Status, ConfigStatus, FirmwareVersion,
        /// ConfigId, then the four column colours. The firmwareState local starts Unknown and only
        /// a found firmware mapping changes it, so an unreported or unmatched version paints the
        /// firmware column red.
        /// </summary>
        private void UpdateStateOfEntityBasedOnDeviceState(
            ConfigId configId,
            FirmwareVersion firmwareVersion,
            bool isOnline, bool deviceConfigMatchesLocalConfig,
            bool configIsValid,
            bool deviceIsDisabled,
            bool deviceIsConfiguring,
            bool deviceIsUpdatingFirmware,
            bool liveControlDiffers,
            bool deviceIsWaitingForFirmwareUpdate)
        {
            // Must be cached before SetItemColumnAppearance runs at the end, which reads these
            // fields rather than the parameters.
            online = isOnline;
            disabled = deviceIsDisabled;
            FirmwareState firmwareState = FirmwareState.Unknown;

            // Status depends only on the online flag; whether live control differs shows only as
            // the status column colour.
            Status = online ? DefaultTreeDisplayStrings.Online : DefaultTreeDisplayStrings.Offline;
            // ConfigStatus branches are checked in priority order: configuring beats everything,
            // then a null id (nothing reported), a blank id, a disabled device, and only then a
            // version comparison. For example, a disabled device with a blank id shows
            // unconfigured, not not-included.
            if (deviceIsConfiguring)
            {
                ConfigStatus = DefaultTreeDisplayStrings.DeviceIsConfiguring;
            }
            else if (configId == null)
            {
                ConfigStatus = DefaultTreeDisplayStrings.Unknown;
            }
            else if (configId.IsBlank())
            {
                ConfigStatus = DefaultTreeDisplayStrings.DeviceIsUnconfigured;
            }
            else if (deviceIsDisabled)
            {
                ConfigStatus = DefaultTreeDisplayStrings.DeviceNotIncludedInConfiguration;
            }
            else if (ConfigServerService.CurrentConfigVersion != null)
            {
                // A configuration changed since the last compile marks the device as older without
                // comparing compile times.
                if (ConfigServerService.State == ConfigState.NeedsCompileForConfigChange)
                {
                    ConfigStatus = DefaultTreeDisplayStrings.DeviceConfigurationIsOlder;
                }
                else if (configId.HasANewerCompileTime(ConfigServerService.CurrentConfigVersion))
                {
                    // Reached only when the server is not waiting for a recompile; an id compiled
                    // later than the server's current version reads as newer.
                    ConfigStatus = DefaultTreeDisplayStrings.DeviceConfigurationIsNewer;
                }
                else if (configId.ToString().Equals(ConfigServerService.CurrentConfigVersion.ToString()))
                {
                    // Identical string forms count as configured; any remaining id that is neither
                    // newer nor identical falls to older.
                    ConfigStatus = DefaultTreeDisplayStrings.DeviceConfigured;
                }
                else
                {
                    ConfigStatus = DefaultTreeDisplayStrings.DeviceConfigurationIsOlder;
                }
            }
            else    // ConfigServerService.CurrentConfigVersion == null
            {
                // With no current version on the config server, any non-blank id on an enabled,
                // non-configuring device is treated as newer.
                ConfigStatus = DefaultTreeDisplayStrings.DeviceConfigurationIsNewer;
            }

            // Firmware text priority: updating, then waiting, then unknown when nothing was
            // reported, else a string built from the reported version parts.
            if (deviceIsUpdatingFirmware)
            {
                FirmwareVersion = DefaultTreeDisplayStrings.DeviceIsUpdatingFirmware;
            }
            else if (deviceIsWaitingForFirmwareUpdate)
            {
                FirmwareVersion = DefaultTreeDisplayStrings.DeviceIsWaitingForFirmwareUpdate;
            }
            else if (firmwareVersion == null)
            {
                // The property is compared before assignment so it is only written on change; the
                // firmware and config id texts below follow the same pattern.
                if (FirmwareVersion != DefaultTreeDisplayStrings.Unknown)
                {
                    FirmwareVersion = DefaultTreeDisplayStrings.Unknown;
                }
            }
            else
            {
                // A non-HardwareDevice entity leaves FirmwareVersion as it was and firmwareState
                // Unknown.
                HardwareDevice hwDevice = UniverseEntity as HardwareDevice;
                if(hwDevice != null)
                {
                    uint guiVersionNumber = AssemblyInfoService.VersionNumber;
                    // Fallback text when no mapping is found. For firmware 1.2 and bootloader 3.0
                    // it becomes "3.0 | 1.2 (X)", X being the IdUnknown resource text; with an
                    // empty bootloader it is "1.2 (X)".
                    string displayVersion = string.Format("{0} ({1})", firmwareVersion.Firmware, Resources.IdUnknown);
                    if(!string.IsNullOrEmpty(firmwareVersion.Bootloader))
                    {
                        displayVersion =  string.Format("{0} | {1} ({2})", 
                            firmwareVersion.Bootloader, firmwareVersion.Firmware, Resources.IdUnknown);
                    }
                    // The mapping is looked up from the device type and every reported version
                    // part; a null result keeps the fallback text and leaves firmwareState
                    // Unknown.
                    DeviceFirmwareMapping mapping = FirmwareService.FindFirmwareMapping(hwDevice.DeviceType, firmwareVersion.Bootloader,
                        firmwareVersion.Firmware, firmwareVersion.CobraNetBootloader, firmwareVersion.CobraNetDSPA, firmwareVersion.CobraNetDSPB);
                    if (mapping != null)
                    {
                        displayVersion = mapping.DisplayVersion;
                        // Current only when the mapping's GuiVersion equals this GUI's
                        // AssemblyInfoService.VersionNumber exactly; any other value, higher or
                        // lower, counts as Older.
                        if (mapping.GuiVersion == guiVersionNumber)
                        {
                            firmwareState = FirmwareState.Current;
                        }
                        else 
                        {
                            firmwareState = FirmwareState.Older;
                            // Older is raised to CobraNetOutOfDate for types passing
                            // IsCobraNetDevice whose mapping lacks that data, which turns the
                            // firmware column red instead of yellow.
                            if (Teltetia.Devices.Devices.IsCobraNetDevice(hwDevice.DeviceType) && !mapping.HasCobranetData())
                            {
                                firmwareState = FirmwareState.CobraNetOutOfDate;
                            }
                        }
                    }
               
                    // Replaces both the previous text and any fallback with the mapping's display
                    // version when one was found.
                    if (FirmwareVersion != displayVersion)
                    {
                        FirmwareVersion = displayVersion;
                    }
                }
            }
            // ConfigId follows the same priority as ConfigStatus except that a disabled device
            // still shows its id string.
            if (deviceIsConfiguring)
            {
                ConfigId = DefaultTreeDisplayStrings.DeviceIsConfiguring;
            }
            else if (configId == null)
            {
                if (ConfigId != DefaultTreeDisplayStrings.Unknown)
                {
                    ConfigId = DefaultTreeDisplayStrings.Unknown;
                }
            }
            else if (configId.IsBlank() && ConfigId != DefaultTreeDisplayStrings.DeviceIsUnconfigured)
            {
                ConfigId = DefaultTreeDisplayStrings.DeviceIsUnconfigured;
            }
            else if (!configId.IsBlank() && !deviceIsConfiguring && ConfigId != configId.ToString())
            {
                // Don't display configId if the config tool is open....
                ConfigId = configId.ToString();
            }
            // Colours are drawn only after all texts are set, because the config colour compares
            // against the ConfigStatus written above.
            SetConfigStatusColumnAppearance(deviceConfigMatchesLocalConfig, configIsValid, deviceIsConfiguring, deviceIsDisabled);
            SetStatusColumnAppearance(isOnline, liveControlDiffers);
            SetItemColumnAppearance();
            SetFirmwareColumnAppearance(firmwareState);
        }

        /// <summary>
        /// Green for Current, yellow for Older, red for CobraNetOutOfDate and for Unknown, which
        /// includes the no-mapping and no-version cases.
        /// </summary>
        private void SetFirmwareColumnAppearance(FirmwareState firmwareState)
        {
            switch (firmwareState)
            {
                case FirmwareState.Current:
                    columnColors.Set(DefaultTreeDisplayStrings.FirmwareVersionColumn, TrafficLightColors.GreenColor);
                    break;
                case FirmwareState.Older:
                    columnColors.Set(DefaultTreeDisplayStrings.FirmwareVersionColumn, TrafficLightColors.YellowColor);
                    break;
                case FirmwareState.CobraNetOutOfDate:
                    columnColors.Set(DefaultTreeDisplayStrings.FirmwareVersionColumn, TrafficLightColors.RedColor);
                    break;
                case FirmwareState.Unknown:
                default:
                    columnColors.Set(DefaultTreeDisplayStrings.FirmwareVersionColumn, TrafficLightColors.RedColor);
                    break;
            }
        }
        /// <summary>
        /// Starts from the column's current colour and keeps it when the alarm state matches none
        /// of the listed values. Bad is red; unknown, device-offline and device-disabled alarms are
        /// yellow; a good alarm is green only for an online, enabled device. For example,
        /// ALARM_GOOD on an online but disabled device gives yellow.
        /// </summary>
        private void SetItemColumnAppearance()
        {
            System.Drawing.Color itemColumnColor = columnColors.Get(DefaultTreeDisplayStrings.ItemColumn);

            if (currentAlarmState == AlarmStates.ALARM_BAD)
            {
                itemColumnColor = TrafficLightColors.RedColor;
            }
            else if (currentAlarmState == AlarmStates.ALARM_UNKNOWN ||
                        currentAlarmState == AlarmStates.ALARM_DEVICE_OFFLINE || currentAlarmState == AlarmStates.ALARM_DEVICE_DISABLED)
            {
                itemColumnColor = TrafficLightColors.YellowColor;
            }
            else if (currentAlarmState == AlarmStates.ALARM_GOOD)
            {

                // Uses the cached flags, so this method is only accurate after
                // UpdateStateOfEntityBasedOnDeviceState has stored them.
                if (online == true)
                {
                    if (disabled == false)
                    {
                        itemColumnColor = TrafficLightColors.GreenColor;
                    }
                    else if (disabled == true)
                    {
                        itemColumnColor = TrafficLightColors.YellowColor;
                    }
                }
                else if (online == false)
                {
                    itemColumnColor = TrafficLightColors.YellowColor;
                }
            }
            columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, itemColumnColor);
        }

        /// <summary>
        /// Online devices get the live-control colour when live control differs from the
        /// configuration and the online colour otherwise; offline devices get the offline colour.
        /// The inequality checks only skip reassigning an equal value, since the colour is written
        /// back in every case.
        /// </summary>
        private void SetStatusColumnAppearance(bool deviceOnline, bool liveControlDiffers)
        {
            System.Drawing.Color statusColumnColor = columnColors.Get(DefaultTreeDisplayStrings.StatusColumn);
            
            if ( deviceOnline )
            {
                if (liveControlDiffers &&
                    statusColumnColor != DefaultTreeColor.OnlineWithLiveControlChangesColor )
                {
                    statusColumnColor = DefaultTreeColor.OnlineWithLiveControlChangesColor;
                }
                else if(!liveControlDiffers &&
                        statusColumnColor != DefaultTreeColor.OnlineColor)
                {
                    statusColumnColor = DefaultTreeColor.OnlineColor;
                }
            }
            else if (!deviceOnline && statusColumnColor != DefaultTreeColor.OfflineColor)
            {
                statusColumnColor = DefaultTreeColor.OfflineColor;

            }
            columnColors.Set(DefaultTreeDisplayStrings.StatusColumn, statusColumnColor);
        }

        /// <summary>
        /// A disabled device is red whatever its validity, and an invalid config is red. A valid
        /// config is green only when ConfigStatus is the configured text and yellow for
        /// not-included, newer or older. Other texts with a valid config, such as configuring,
        /// unknown or unconfigured, keep the previous colour. The ConfigId column always gets the
        /// same colour as ConfigStatus.
        /// </summary>
        private void SetConfigStatusColumnAppearance(bool deviceConfigMatchesLocalConfig, bool configIsValid, bool deviceIsConfiguring, bool deviceDisabled)
        {
            System.Drawing.Color colorToSet = columnColors.Get(DefaultTreeDisplayStrings.ConfigStatusColumn);
            
            if ( deviceDisabled )
            {
                colorToSet = TrafficLightColors.RedColor;
            }
            else if(configIsValid)
            {
                if (this.ConfigStatus == DefaultTreeDisplayStrings.DeviceConfigured )
                {
                    colorToSet = TrafficLightColors.GreenColor;
                }
                else if (this.ConfigStatus == DefaultTreeDisplayStrings.DeviceNotIncludedInConfiguration
                    || this.ConfigStatus == DefaultTreeDisplayStrings.DeviceConfigurationIsNewer
                    || this.ConfigStatus == DefaultTreeDisplayStrings.DeviceConfigurationIsOlder)
                {
                    colorToSet = TrafficLightColors.YellowColor;
                }
            }
            else if(!configIsValid)
            {
                colorToSet = TrafficLightColors.RedColor;
            }
            columnColors.Set(DefaultTreeDisplayStrings.ConfigStatusColumn, colorToSet);
            columnColors.Set(DefaultTreeDisplayStrings.ConfigIdColumn, colorToSet);
        }


        #region ContextMenuStrip

        /// <summary>
        /// Finds the paste-special entry among the top-level items by its resource text, then the
        /// preambles entry among its direct children. It returns null if either is absent, and the
        /// caller then skips all preamble changes.
        /// </summary>
        private ToolStripDropDownItem GetPreambleMenuStrip(ContextMenuStrip menu)
        {
            foreach (ToolStripItem item in menu.Items)
            {
                if (item.Text == Resources.IdPasteSpecial)
                {
                    ToolStripDropDownItem pasteItem = item as ToolStripDropDownItem;
                    if (pasteItem != null)
                    {
                        foreach (ToolStripDropDownItem subItem in pasteItem.DropDownItems)
                        {
                            if (subItem.Text == Resources.IdPreambles)
                            {
                                return subItem;
                            }
                        }
                    }
                }
            }
            return null;
        }

        public override ContextMenuStrip ContextMenuStrip
        {
            get
            {
                // Two independent additions to the base menu: preamble paste-special entries
                // chosen by which side of the copy is a telco device, and a Move submenu for
                // emergency-capable devices in a world with more than one LSI.
                ContextMenuStrip menu = base.ContextMenuStrip;
                // if we are a teldevice, we want to make all lines available for copying, and also allow only certain lines on paste
                // if we have a teldevice in the clipboard, only allow paste special from line 1, and line 2
                ToolStripDropDownItem preambleMenu = GetPreambleMenuStrip(menu);
                if (preambleMenu != null)
                {
                    // if we are a telcodevice
                    if (TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(this.Device) == true)
                    {
                        // if the item in our clipboard is a hardwaredevice, and not a telco device
                        if (ClipboardManager.Copy is HardwareDevice && TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(ClipboardManager.Copy as HardwareDevice) == false)
                        {
                            // we want to make line numbers available.
                            ToolStripService.RemoveClickEventHandler(preambleMenu);
                            TelcoDevice device = this.Device as TelcoDevice;
                            for (int i = 0; i < device.Lines.Count; i++)
                            {
                                ToolStripMenuItem menuItem = ToolStripService.BuildToolStripItem(
                                    new PasteSpecialCommand(Resources.IdToLine + " " + device.Lines[i].LineNumber.ToString(), BusinessLayer.Clipboard.PasteContexts.Preambles, device.Lines[i].LineNumber), null);
                                preambleMenu.DropDownItems.Add(menuItem);
                            }
                            ToolStripMenuItem toAll = ToolStripService.BuildToolStripItem(new PasteSpecialCommand(Resources.IdToAllEnabledLines, BusinessLayer.Clipboard.PasteContexts.Preambles), null);
                            preambleMenu.DropDownItems.Add(toAll);
                        }
                    }
                    else
                    {
                        // we are a hardware device
                        // if the item in our clipboard is a telcodevice
                        if (ClipboardManager.Copy is TelcoDevice)
                        {
                            // we only want to make general line 1 to line 1 and line 2 to line 2 available
                            ToolStripService.RemoveClickEventHandler(preambleMenu);
                            // Non-telco target with a telco device in the clipboard: one "from
                            // line N" entry per line of the copied device, with no all-lines
                            // entry.
                            TelcoDevice device = ClipboardManager.Copy as TelcoDevice;
                            for (int i = 0; i < device.Lines.Count; i++)
                            {
                                ToolStripMenuItem menuItem = ToolStripService.BuildToolStripItem(
                                    new PasteSpecialCommand(Resources.IdFromLine + " " + device.Lines[i].LineNumber.ToString(), BusinessLayer.Clipboard.PasteContexts.Preambles, device.Lines[i].LineNumber), null);
                                preambleMenu.DropDownItems.Add(menuItem);
                            }
                        }
                    }
                }
                // if there is more than one lsi, and we can move.
                if (World.LSIs.Count > 1 && Device.SupportsEmergency())
                {
                    NetworkedAmplifierProcessor device = Device as NetworkedAmplifierProcessor;
                    // One2One failover devices with a primary but no secondary return before any
                    // Move entry is added, so the menu keeps only the preamble changes.
                    if (device != null && device.FailoverMode == AmplifierFailoverMode.One2One && device.Primary != null && device.Secondary == null)
                    {
                        return menu; // this is the four wire answer backs, we want to get back out here.
                    }
                    // Adds a separator and a Move entry for every other device that reaches this
                    // point, even if no LSI target or non-emergency target is added below.
                    menu.Items.Add(new ToolStripSeparator());
                    ToolStripMenuItem move = new ToolStripMenuItem(Resources.IdMove);
                    menu.Items.Add(move);
                    // Becomes true when the device is already assigned to at least one listed LSI
                    // and is not a WS4 or WS10; only then is the non-emergency target offered.
                    bool wasEmergency = false;
                    foreach (LSI lsi in World.LSIs)
                    {
                        if (World.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(Device, lsi) == false)
                        {
                            // Each LSI the device is not assigned to becomes a target. The LSI
                            // travels in Tag and is read back by OnMoveToLSIToolStripClick.
                            ToolStripItem submenu = move.DropDownItems.Add(lsi.Name);
                            submenu.Click += new EventHandler(OnMoveToLSIToolStripClick);
                            submenu.Tag = lsi;
                        }
                        else if (Device.DeviceType != DeviceType.WS4 && Device.DeviceType != DeviceType.WS10)
                        {
                            // we wouldn't want a WS4 or WS10 in NonEmergency.
                            wasEmergency = true;
                        }
                    }
                    if (wasEmergency)
                    {
                        ToolStripItem submenu = move.DropDownItems.Add(Resources.IdNonEmergencySystem);
                        submenu.Click += new EventHandler(OnMoveNonEmergencyToolStripClick);
                    }
                }


                return menu;
            }
        }
        #endregion

        #region Override
        
        /// <summary>
        /// Adjusts the base list's preambles entry with the same telco rules as the context menu,
        /// but only when it is a ToolStripMenuItemEx, and it stops after the first item with the
        /// preambles text.
        /// </summary>
        public override List<ToolStripItem> PasteSpecialToolStripMenuItems
        {
            get
            {
                List<ToolStripItem> items = base.PasteSpecialToolStripMenuItems;
                foreach (ToolStripItem item in items)
                {
                    if (item.Text == Resources.IdPreambles)
                    {
                        ToolStripMenuItemEx proposedPreambles = item as ToolStripMenuItemEx;
                        if (proposedPreambles != null)
                        {
                            // In the telco branch, the all-lines entry uses the IdAllEnabledLines
                            // resource rather than the IdToAllEnabledLines resource used by the
                            // context menu.
                            if (TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(Device) == true)
                            {
                                TelcoDevice device = Device as TelcoDevice;
                                HardwareDevice hw = ClipboardManager.Copy as HardwareDevice;
                                if (hw != null && TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(hw) == false)
                                {
                                    ToolStripService.RemoveClickEventHandler(proposedPreambles);
                                    if (device != null)
                                    {
                                        for (int i = 0; i < device.Lines.Count; i++)
                                        {
                                            ToolStripMenuItem menuItem = ToolStripService.BuildToolStripItem(
                                                new PasteSpecialCommand(Resources.IdToLine + " " + device.Lines[i].LineNumber.ToString(), BusinessLayer.Clipboard.PasteContexts.Preambles, device.Lines[i].LineNumber), null);
                                            proposedPreambles.DropDownItems.Add(menuItem);
                                        }
                                        ToolStripMenuItem toAll = ToolStripService.BuildToolStripItem(new PasteSpecialCommand(Resources.IdAllEnabledLines, BusinessLayer.Clipboard.PasteContexts.Preambles), null);
                                        proposedPreambles.DropDownItems.Add(toAll);
                                    }
                                }
                            }
                            else
                            {
                                // Unlike the context menu, this branch adds the from-line entries
                                // without calling RemoveClickEventHandler first, and it does so
                                // for any non-telco target device.
                                TelcoDevice device = ClipboardManager.Copy as TelcoDevice;
                                if (device != null)
                                {
                                    for (int i = 0; i < device.Lines.Count; i++)
                                    {
                                        ToolStripMenuItem menuItem = ToolStripService.BuildToolStripItem(
                                            new PasteSpecialCommand(Resources.IdFromLine + " " + device.Lines[i].LineNumber.ToString(), BusinessLayer.Clipboard.PasteContexts.Preambles, device.Lines[i].LineNumber), null);
                                        proposedPreambles.DropDownItems.Add(menuItem);
                                    }
                                }
                            }
                        }
                        break;
                    }
                }
                return items;
            }
        }
        #endregion

        #region ResetInitialize

        /// <summary>
        /// Matches the command by its resource name and stops at the first match, so only one such
        /// command is updated per call.
        /// </summary>
        protected void UpdateResetInitializeMenuItem(EntityCommandList list)
        {
            for (int i = 0; i < list.ContextMenuCommands.Count; i++)
            {
                if (list.ContextMenuCommands[i] != null && list.ContextMenuCommands[i].Name == Teltetia.Resource.Resources.IdResetInitalise)
                {
                    // Visible only while Ctrl is held when this runs; the bitwise test means Ctrl
                    // held with other modifiers, such as Ctrl+Shift, still shows it.
                    list.ContextMenuCommands[i].Visible = (System.Windows.Forms.Control.ModifierKeys & System.Windows.Forms.Keys.Control) == System.Windows.Forms.Keys.Control;
                    return;
                }
            }
        }
        #endregion
        #region MoveCommand

        /// <summary>
        /// Raised by the Move submenu clicks. MoveEventArg carries this adapter and the target LSI,
        /// or null for the non-emergency system.
        /// </summary>
        public event EventHandler<MoveEventArg> MoveHardware;
        /// <summary>
        /// Raises nothing when there are no subscribers or when the clicked item's Tag is not an
        /// LSI.
        /// </summary>
        private void OnMoveToLSIToolStripClick(object sender, EventArgs e)
        {
            if (MoveHardware != null)
            {
                ToolStripItem item = sender as ToolStripItem;
                if (item != null)
                {
                    LSI lsi = item.Tag as LSI;
                    if (lsi != null)
                    {
                        MoveHardware(this, new MoveEventArg(this, lsi));
                    }
                }
            }
        }
        private void OnMoveNonEmergencyToolStripClick(object sender, EventArgs e)
        {
            if (MoveHardware != null)
            {
                MoveHardware(this, new MoveEventArg(this, null));
            }
        }
        #endregion
    } 
}
