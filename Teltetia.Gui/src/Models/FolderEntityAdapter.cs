/*
 * Represents a folder node in the main tree that groups hardware device adapters and nested
 * folders and sums up their health in four flags: any alarm, any bad alarm, any device offline and
 * any device disabled. Events arrive in ConsumeEvent, which either adjusts the flags directly or
 * rebuilds them with PollDevices, then repaints the Item column through ColorItemColumnCells.
 * PollDevices walks this folder's devices, then the Inputs and Outputs folders of any LSI adapters
 * among them, then the nested folders. The folder type, fixed at construction, selects the
 * caption, command list and icon. Clear, RemoveAdapter and Move change membership without
 * recomputing the flags.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using Teltetia.Gui.Models.Adapters;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Models
{
    public class FolderEntityAdapter : MainTreeEntityAdapter
    {

        private FolderType
            folderType;

        /// <summary>
        /// Nothing in this class adds to this list; callers fill it through the SubFolders getter,
        /// which returns this same list instance.
        /// </summary>
        private readonly List<FolderEntityAdapter> subFolders;

        public List<FolderEntityAdapter> SubFolders
        {
            get { return subFolders; }
        }

        /// <summary>
        /// Has a public setter, so callers can swap in another list. The constructor starts it
        /// empty.
        /// </summary>
        public List<HardwareEntityAdapter> Devices
        {
            set;
            get;
        }

        /// <summary>
        /// These flags are written by PollDevices, DeriveCurrentAlarmState and
        /// UpdateDevicesSummaryStatus and read by ColorItemColumnCells. Parent folders also read
        /// the private fields of child instances directly while polling.
        /// </summary>
        private bool atLeastOneDeviceNotInConfiguration = false;
        public bool AtLeastOneDeviceNotInConfiguration { get { return atLeastOneDeviceNotInConfiguration; } }
        private bool atLeastOneDeviceOffline = false;
        public bool AtLeastOneDeviceOffline { get { return atLeastOneDeviceOffline; } }

        private bool badAlarmPresent = false;
        public bool BadAlarmPresent { get { return badAlarmPresent; } }
        private bool alarmPresent = false;
        public bool AlarmPresent { get { return alarmPresent; } }

        public FolderType FolderType
        {
            get { return folderType; }
        }

        /// <summary>
        /// Chosen once in the constructor from the folder type and never changed afterwards.
        /// </summary>
        private int imageIndex;
        public override int ImageIndex
        {
            get 
            {
                return imageIndex; 
            }
        }

        public override string HexId
        {
            get
            {
                // Folders have no device id, so the Id column stays blank.
                return string.Empty;
            }
        }

        public override string Item
        {
            get
            {
                // Input and output folders share a caption with their emergency counterparts. Any
                // other type falls back to the enum member name.
                switch (folderType)
                {
                    case FolderType.Inputs:
                    case FolderType.EmergencyInputs:
                            return Resources.IdAudioInputs;
                    case FolderType.Outputs:
                    case FolderType.EmergencyOutputs:
                            return Resources.IdAudioOutputs;
                    case FolderType.Controllers:
                        return Resources.IdControllers;
                    case FolderType.Processors:
                        return Resources.IdProcessors;
                    case FolderType.EmergencySystem:
                        return Resources.IdEmergencySystem;
                    case FolderType.NonEmergencySystem:
                        return Resources.IdNonEmergencySystem;
                    default:
                        return folderType.ToString();
                }
            }
        }

        public override EntityCommandList CommandList
        {
            get
            {
                // A folder type without a case here, NonEmergencySystem among them, leaves the
                // inherited commandList unchanged, so the list assigned earlier is returned.
                switch (folderType)
                {
                    case FolderType.Inputs:
                        commandList = CommandLists.inputFolderCommandList;
                        break;
                    case FolderType.Outputs:
                        commandList = CommandLists.ouputFolderCommandList;
                        break;
                    case FolderType.Controllers:
                        commandList = CommandLists.controllerFolderCommandList;
                        break;
                    case FolderType.Processors:
                        commandList = CommandLists.processorFolderCommandList;
                        break;
                    case FolderType.EmergencySystem:
                        commandList = CommandLists.EmergencyFolderCommandList;
                        break;
                    case FolderType.EmergencyInputs:
                        commandList = CommandLists.EmergencyInputFolderCommandList;
                        break;
                    case FolderType.EmergencyOutputs:
                        commandList = CommandLists.EmergencyOuputFolderCommandList;
                        break;
                }
                return commandList;
            }
        }

        public FolderEntityAdapter(UniverseEntity entity, FolderType folderType)
            : base(entity)
        {
            // folderType is stored before the calls below because the CommandList getter and the
            // image switch both depend on it.
            this.Expanded = true;
            this.folderType = folderType;
            AssignCommandList();
            Devices = new List<HardwareEntityAdapter>();
            // All flags are still false at this point, so the Item cell starts green if the
            // network is online and security is verified; otherwise no color is set.
            ColorItemColumnCells();

            switch (folderType)
            {
                case FolderType.EmergencySystem:
                case FolderType.EmergencyInputs:
                case FolderType.EmergencyOutputs:
                    imageIndex = ImageService.GetImageIndex("emergencyFolder_16.bmp");
                    break;
                case FolderType.NonEmergencySystem:
                default:
                    imageIndex = ImageService.GetFolderImageIndex();
                    break;
            }
            subFolders = new List<FolderEntityAdapter>();
        }

        /// <summary>
        /// Empties the device lists of the whole folder tree, depth first, before dropping the
        /// subfolders. The summary flags and colors keep their last values until the next poll.
        /// </summary>
        internal void Clear()
        {
            Devices.Clear();
            foreach (FolderEntityAdapter folder in subFolders)
            {
                folder.Clear();
            }
            subFolders.Clear();
        }
        
        /// <summary>
        /// Removes the adapter from this folder and from every nested folder at any depth, so the
        /// caller need not know where it sits. Remove drops only one occurrence per list, and the
        /// flags are not recomputed.
        /// </summary>
        internal void RemoveAdapter(HardwareEntityAdapter hea)
        {
            if (Devices.Contains(hea))
            {
                Devices.Remove(hea);
            }

            foreach (FolderEntityAdapter folder in subFolders)
            {
                folder.RemoveAdapter(hea);
            }
        }

        public override void ConsumeEvent(EventType type, object e)
        {
            switch(type)
            {
                case EventType.AlarmUpdate:
                    {
                        AlarmEventArgs args = e as AlarmEventArgs;
                        // The alarm is applied directly only when the reporting device is in this
                        // folder's own Devices list. A device in a nested folder, in an LSI's
                        // Inputs or Outputs folder, or one already removed falls through to a full
                        // poll instead.
                        if (DeviceStillExists(new DeviceTypeId(args.Device.DeviceType, args.Device.DeviceId)))
                        {
                            DeriveCurrentAlarmState(args.State);
                        }
                        else
                        {
                            PollDevices();
                        }
                        break;
                    }
                case EventType.DeviceStatusUpdate:
                    {
                        // UpdateDevicesSummaryStatus may set flags directly or rebuild them with a
                        // poll.
                        UpdateDevicesSummaryStatus(e as DeviceStatusEventArgs);
                        break;
                    }
                // An added, deleted or updated core entity can change membership or state, so all
                // flags are rebuilt.
                case EventType.CoreEntityAdded:
                case EventType.CoreEntityDeleted:
                case EventType.CoreEntityUpdated:
                    {
                        PollDevices();
                        break;
                    }
                case EventType.NetworkSecurityVerified:
                    {
                        // ColorItemColumnCells below always sets a color when the network is
                        // online and security is verified, so this yellow stays only when one of
                        // those two is false.
                        ColumnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
                        break;
                    }
            }
            // Runs after every event, including types not handled above, so the Item cell matches
            // the current flags.
            ColorItemColumnCells();
        }

        /// <summary>
        /// Recomputes all flags from scratch. Nested folders are only searched while no direct
        /// bad alarm has been found, so once a bad alarm turns up the offline and not-in-configuration
        /// flags from deeper levels can be missed.
        /// </summary>
        public void PollDevices()
        {
            // alarmCount is only compared with zero at the end, so it works as an any-alarm flag.
            // The flags are reset here so that a device that has recovered no longer keeps the
            // folder red or yellow.
            int alarmCount = 0;
            bool badDevice = false;
            alarmPresent = false;
            badAlarmPresent = false;
            atLeastOneDeviceOffline = false;
            atLeastOneDeviceNotInConfiguration = false;

            // Example: device A is ALARM_GOOD and online, device B is ALARM_BAD and offline. That
            // gives alarmCount 1, badDevice true and atLeastOneDeviceOffline true; the nested
            // searches below are skipped and the folder ends with both alarm flags set. A disabled
            // adapter counts as not in the configuration.
            foreach (HardwareEntityAdapter deviceEntityAdapter in Devices)
            {
                if (deviceEntityAdapter.CurrentAlarmState != AlarmStates.ALARM_GOOD)
                {
                    alarmCount++;
                    if (deviceEntityAdapter.CurrentAlarmState == AlarmStates.ALARM_BAD)
                    {
                        badDevice = true;
                    }
                }
                if (deviceEntityAdapter.Disabled)
                {
                    atLeastOneDeviceNotInConfiguration = true;
                }
                if (!deviceEntityAdapter.Online)
                {
                    atLeastOneDeviceOffline = true;
                }
            }
            // if no bad alarms are present, keep seeking for bad alarms.  Break out as soon as we find one.
            if (!badDevice)
            {
                foreach (HardwareEntityAdapter deviceEntityAdapter in Devices)
                {
                    // Only LSI adapters carry their own Inputs and Outputs folders. Polling them
                    // here also refreshes those folders' own flags before they are read.
                    LSIEntityAdapter lsiea = deviceEntityAdapter as LSIEntityAdapter;
                    if (lsiea != null)
                    {
                        lsiea.InputsFolder.PollDevices();
                        // A child folder with any alarm adds exactly one to alarmCount, however
                        // many of its devices are alarmed.
                        if (lsiea.InputsFolder.alarmPresent)
                        {
                            alarmCount++;
                            if (lsiea.InputsFolder.badAlarmPresent)
                            {
                                badDevice = true;
                            }
                        }
                        if (lsiea.InputsFolder.atLeastOneDeviceNotInConfiguration)
                        {
                            atLeastOneDeviceNotInConfiguration = true;
                        }
                        if (lsiea.InputsFolder.atLeastOneDeviceOffline)
                        {
                            atLeastOneDeviceOffline = true;
                        }

                        // Outputs are skipped once a bad alarm is found, including when it
                        // came from an earlier LSI.
                        if (!badDevice)
                        {
                            lsiea.OutputsFolder.PollDevices();
                            if (lsiea.OutputsFolder.alarmPresent)
                            {
                                alarmCount++;
                                if (lsiea.OutputsFolder.badAlarmPresent)
                                {
                                    badDevice = true;
                                }
                            }
                            if (lsiea.OutputsFolder.atLeastOneDeviceNotInConfiguration)
                            {
                                atLeastOneDeviceNotInConfiguration = true;
                            }
                            if (lsiea.OutputsFolder.atLeastOneDeviceOffline)
                            {
                                atLeastOneDeviceOffline = true;
                            }
                        }
                    }
                }

                if (!badDevice)
                {
                    // Each nested folder polls recursively, refreshing its own subtree before its
                    // flags are read here. The loop runs on after one subfolder reports a bad
                    // alarm, so later subfolders are still polled.
                    foreach (FolderEntityAdapter subFolder in subFolders)
                    {
                        subFolder.PollDevices();
                        if (subFolder.alarmPresent)
                        {
                            alarmCount++;
                            if (subFolder.badAlarmPresent)
                            {
                                badDevice = true;
                            }
                        }
                        if (subFolder.atLeastOneDeviceNotInConfiguration)
                        {
                            atLeastOneDeviceNotInConfiguration = true;
                        }
                        if (subFolder.atLeastOneDeviceOffline)
                        {
                            atLeastOneDeviceOffline = true;
                        }
                    }
                }
            }
            // The flags are only ever set to true here; the reset at the top is what clears them.
            if (alarmCount > 0)
            {
                this.alarmPresent = true;
            }
            if (badDevice)
            {
                this.badAlarmPresent = true;
            }
        }

        /// <summary>
        /// Looks only at direct subfolders, not deeper levels, and returns the first one with a
        /// matching type, or null when none matches.
        /// </summary>
        public FolderEntityAdapter Find(FolderType folderType)
        {
            foreach(FolderEntityAdapter folder in subFolders)
            {
                if(folder.FolderType == folderType)
                {
                    return folder;
                }
            }
            return null;
        }

        public void Move(HardwareEntityAdapter hardwareEntityAdapter, FolderEntityAdapter destinationFolderEntityAdapter)
        {
            // Moving to the same folder does nothing. Otherwise the adapter is removed here (which
            // has no effect if it is absent), added to the destination unless already there, and
            // re-parented to the destination's ID. Neither folder's flags are recomputed.
            if (this != destinationFolderEntityAdapter)
            {
                Devices.Remove(hardwareEntityAdapter);
                if (false == destinationFolderEntityAdapter.Devices.Contains(hardwareEntityAdapter))
                {
                    destinationFolderEntityAdapter.Devices.Add(hardwareEntityAdapter);
                }
                hardwareEntityAdapter.ParentID = destinationFolderEntityAdapter.ID;
            }
        }

        public void Move(FolderEntityAdapter destinationFolderEntityAdapter)
        {
            if (this != destinationFolderEntityAdapter)
            {
                // Iterates from the end because each Move removes an item from Devices. Going
                // forward over [A, B, C] would move A, shift B to index 0, then move C at index 1
                // and leave B behind. Only devices move; subfolders stay here.
                for (int i = Devices.Count - 1; i >= 0; i--)
                {
                    Move(Devices[i], destinationFolderEntityAdapter);
                }
            }
        }

        private bool DeviceStillExists(DeviceTypeId deviceTypeId)
        {
            bool exists = false;

            // Checks only this folder's direct devices, matching by the type-and-id pair, and
            // stops at the first match.
            foreach( HardwareEntityAdapter device in Devices) 
            {
                if ((device.UniverseEntity as HardwareDevice).GetDeviceTypeId() == deviceTypeId)
                {
                    exists = true;
                    break;
                }
            }
            return exists;
        }

        private void DeriveCurrentAlarmState(AlarmStates deviceState)
        {
            // A bad alarm is the worst state, so both flags can be set without looking at any
            // other device. Any other state might clear the folder's last alarm, and only a full
            // poll can tell that.
            if (deviceState == AlarmStates.ALARM_BAD)
            {
                badAlarmPresent = true;
                alarmPresent = true;
            }
            else
            {
                PollDevices();
            }
        }

        private void UpdateDevicesSummaryStatus(Network.Services.DeviceStatusEventArgs args)
        {
            // A device counts as not in the configuration when it is disabled while its config is
            // valid and has an id. The null test casts ConfigId to object so it is a reference
            // comparison that no == overload on its type can change.
            if (args.ConfigIsValid && args.DeviceIsDisabled && (object)args.ConfigId != null)
            {
                atLeastOneDeviceNotInConfiguration = true;
            }
            // When the device is both offline and not in the configuration, both flags have just
            // been set and the method returns without polling. In every other case PollDevices
            // resets and rebuilds all flags from the adapters, which replaces the values set here.
            if (!(args.IsOnline))
            {
                atLeastOneDeviceOffline = true;
            }

            // Calling poll devices below for all devices may give us a performance hit.  
            if(!(args.IsOnline) && args.ConfigIsValid && args.DeviceIsDisabled && (object)args.ConfigId != null)
            {
                // We already know the worst case is present (a device is both offline and not in config)
                // so no need to do any more work here
                return;
            }
            else
            {
                // Poll to see if the information of offline/not in config has changed
                PollDevices();
            }
        }

        private void ColorItemColumnCells()
        {
            // Without an online network and verified security the existing colors are left
            // untouched. Otherwise the order is red for a bad alarm, then yellow for any other
            // alarm, a disabled device or an offline device, and green for none of these; the last
            // test is always true when it is reached.
            if (NetworkService.Online && NetworkService.IsSecurityVerified)
            {
                if (alarmPresent)
                {
                    if (badAlarmPresent)
                    {
                        columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.RedColor);
                    }
                    else
                    {
                        columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
                    }
                }
                else if (atLeastOneDeviceNotInConfiguration)
                {
                    columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
                }
                else if (atLeastOneDeviceOffline)
                {
                    columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.YellowColor);
                }
                else if (!atLeastOneDeviceOffline)
                {
                    columnColors.Set(DefaultTreeDisplayStrings.ItemColumn, TrafficLightColors.GreenColor);
                }
            }
        }
    }
}
