/*
 * Carries a read-only snapshot of one device's reported status: world, type, firmware version,
 * online flag, operating mode and MAC address. Values are fixed by the constructor through private
 * setters, and three convenience flags are derived from OpMode on each read.
 */
using System;
using Teltetia.Network.Firmware;
using Teltetia.Network.NetworkInterface;
using Teltetia.Devices;

namespace Teltetia.Network.Services.Device
{
    public class IdSwitchLessDeviceStatusEventArgs
    {
        byte _world;
        DeviceType _deviceType;
        FirmwareVersion _firmwareVersion;
        bool _isOnline;
        OperatingModes _opMode;
        byte[] _macAddress;

        public IdSwitchLessDeviceStatusEventArgs(byte world, DeviceType deviceType, FirmwareVersion firmwareVersion, bool isOnline, OperatingModes opMode, byte[] macAddress)
        {
            World = world;
            DeviceType = deviceType;
            FirmwareVersion = firmwareVersion;
            IsOnline = isOnline;
            OpMode = opMode;
            // The MAC array is stored as passed, so a caller that changes the array later changes
            // what this object reports.
            MACAddress = macAddress;
        }

        public byte World
        {
            get { return _world; }
            private set { _world = value; }
        }

        public DeviceType DeviceType
        {
            get { return _deviceType; }
            private set { _deviceType = value; }
        }

        public FirmwareVersion FirmwareVersion
        {
            get { return _firmwareVersion; }
            private set { _firmwareVersion = value; }
        }

        public bool IsOnline
        {
            get { return _isOnline; }
            private set { _isOnline = value; }
        }

        public OperatingModes OpMode
        {
            get { return _opMode; }
            private set { _opMode = value; }
        }

        public Byte[] MACAddress
        {
            get { return _macAddress; }
            private set { _macAddress = value; }
        }

        public bool DeviceIsDisabled
        {
            // These three flags each ask OperatingMode.IsOperatingModeBitSet about one
            // OperatingModes value within OpMode; they are recomputed on every read, not stored.
            get { return OperatingMode.IsOperatingModeBitSet(OpMode, OperatingModes.Disabled); }
        }

        public bool IsEmergencyDevice
        {
            get { return OperatingMode.IsOperatingModeBitSet(OpMode, OperatingModes.EmergencyDevice); }
        }

        public bool DeviceIsUpdatingFirmware
        {
            get { return OperatingMode.IsOperatingModeBitSet(OpMode, OperatingModes.CodeUpdating); }
        }
    }
}
