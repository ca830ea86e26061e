/*
 * Holds the state of one firmware tree row: the device it stands for (if any), the firmware
 * choices for it, the user's selection and flags for the update run. The constructors fill
 * different subsets of fields, so the hardware device, MAC address, world or version may be null,
 * and readers must expect that. Only FirmwareVersionBackColor and SelectedFirmwareData raise
 * change notifications through the base class. Started, Pending, NewFirmwareIsAvailable,
 * FirmwareVersion and Mapping change silently, so a bound view does not refresh on them.
 */
using System.Collections.Generic;
using System.Drawing;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Firmware;
using Teltetia.Gui.Services.Firmware;
using Teltetia.Network.Firmware;

namespace Teltetia.Gui.Models
{
    public class FirmwareTreeNodeData : DeviceTreeNodeData
    {
        private readonly HardwareDevice hardwareDevice;
        private readonly List<SelectedFirmwareData> availableFirmwareList;
        private readonly World world;
        private readonly DeviceType deviceType;
        private readonly FirmwareFile latestFirmwareFile;
        private Color firmwareVersionBackColor;
        private DeviceFirmwareMapping mapping;
        private bool started;
        private bool pending;
        private bool newFirmwareIsAvailable;
        private SelectedFirmwareData selectedFirmwareData;
        private FirmwareVersion firmwareVersion;

        /// <summary>
        /// Builds a row with no device, MAC address, world or version, so both IsDeviceNode and
        /// IsLatestFirmware are false for it.
        /// </summary>
        public FirmwareTreeNodeData(string itemText, string deviceIdText, List<SelectedFirmwareData> availableFirmwareList)
            : base(itemText, deviceIdText)
        {
            this.availableFirmwareList = availableFirmwareList;
        }

        /// <summary>
        /// Also records a device type and a world, but still has no device or MAC address, so
        /// IsDeviceNode stays false.
        /// </summary>
        public FirmwareTreeNodeData(string itemText, string deviceIdText, DeviceType deviceType, World world,
            List<SelectedFirmwareData> availableFirmwareList)
            : base(itemText, deviceIdText)
        {
            this.availableFirmwareList = availableFirmwareList;
            this.deviceType = deviceType;
            this.world = world;
        }

        /// <summary>
        /// Reads the ID text, device type and world from hardwareDevice, so that argument must not
        /// be null. The MAC address stays null, and IsDeviceNode is true because of hardwareDevice.
        /// </summary>
        public FirmwareTreeNodeData(string itemText, HardwareDevice hardwareDevice, SelectedFirmwareData selectedFirmwareData, FirmwareVersion currentFirmwareVersion, FirmwareFile latestFirmwareFile, 
            List<SelectedFirmwareData> availableFirmwareList)
            : base(itemText, hardwareDevice.GetDeviceTypeId().DeviceIdToHexString())
        {
            this.hardwareDevice = hardwareDevice;
            this.selectedFirmwareData = selectedFirmwareData;
            firmwareVersion = currentFirmwareVersion;
            this.latestFirmwareFile = latestFirmwareFile;
            this.availableFirmwareList = availableFirmwareList;
            deviceType = hardwareDevice.DeviceType;
            world = hardwareDevice.World;
        }

        /// <summary>
        /// Describes a device known only by MAC address. The base receives an empty type text and
        /// DeviceTypeId.Empty. world must not be null, because its Id is read in the base call. A
        /// non-null macAddress makes IsDeviceNode true.
        /// </summary>
        public FirmwareTreeNodeData(string itemText, string deviceIdText, DeviceType deviceType, byte[] macAddress, SelectedFirmwareData selectedFirmwareData,
            FirmwareVersion currentFirmwareVersion, FirmwareFile latestFirmwareFile, World world, List<SelectedFirmwareData> availableFirmwareList)
            : base(itemText, deviceIdText, string.Empty, macAddress, world.Id, DeviceTypeId.Empty)
        {
            this.deviceType = deviceType;
            this.selectedFirmwareData = selectedFirmwareData;
            firmwareVersion = currentFirmwareVersion;
            this.latestFirmwareFile = latestFirmwareFile;
            this.world = world;
            this.availableFirmwareList = availableFirmwareList;
        }

        public World World
        {
            get { return world; }
        }

        public FirmwareFile LatestFirmwareFile
        {
            get { return latestFirmwareFile; }
        }

        /// <summary>
        /// Gets the device type of the node (as large amplifiers don't have a specific device type they need to be amalgamated).
        /// </summary>
        public DeviceType DeviceType
        {
            get { return deviceType; }
        }

        /// <summary>
        /// Gets the hardware device
        /// </summary>
        public HardwareDevice HardwareDevice
        {
            get { return hardwareDevice; }
        }

        public bool IsDeviceNode
        {
            // A row counts as a device when it was built from a hardware device or was given a MAC
            // address.
            get { return hardwareDevice != null || MACAddress != null; }
        }

        /// <summary>
        /// Determines whether the node is the latest firmware by comparing the device firmware version with the firmware file.
        /// </summary>
        public bool IsLatestFirmware
        {
            get
            {
                // False when either the current version or the latest file is missing. Otherwise
                // the host firmware must match. The CobraNet part must also match, but only when
                // the file carries CobraNet firmware; a file without it passes on the host check
                // alone.
                return firmwareVersion != null && latestFirmwareFile != null && latestFirmwareFile.ContainsTheSameHostFirmware(firmwareVersion)
                       && (!latestFirmwareFile.ContainsCobraNetFirmware() || (latestFirmwareFile.ContainsTheSameCobraNetFirmware(firmwareVersion)));
            }
        }

        public List<SelectedFirmwareData> AvailableFirmwareList
        {
            get { return availableFirmwareList; }
        }

        public bool NewFirmwareIsAvailable
        {
            get { return newFirmwareIsAvailable; }
            set { newFirmwareIsAvailable = value; }
        }

        public bool Started
        {
            get { return started; }
            set { started = value; }
        }

        public bool Pending
        {
            get { return pending; }
            set { pending = value; }
        }

        public Color FirmwareVersionBackColor
        {
            get { return firmwareVersionBackColor; }
            set
            {
                // Skips the notification when the colour is unchanged, so repeated assignments of
                // the same colour raise no PropertyChanged events.
                if (firmwareVersionBackColor != value)
                {
                    firmwareVersionBackColor = value;
                    NotifyPropertyChanged("FirmwareVersionBackColor");
                }
            }
        }

        public SelectedFirmwareData SelectedFirmwareData
        {
            get { return selectedFirmwareData; }
            set
            {
                // Only a value that differs raises PropertyChanged for this property.
                if (selectedFirmwareData != value)
                {
                    selectedFirmwareData = value;
                    NotifyPropertyChanged("SelectedFirmwareData");
                }
            }
        }

        public FirmwareVersion FirmwareVersion
        {
            get { return firmwareVersion; }
            // Raises no notification, even though IsLatestFirmware depends on this value, so views
            // must re-read that property themselves.
            set { firmwareVersion = value; }
        }

        public DeviceFirmwareMapping Mapping
        {
            get { return mapping; }
            set { mapping = value; }
        }
    }
}
