/*
 * Carries the details of a discovered device to event handlers: a world byte, the device type, the
 * MAC address bytes, the config id, the firmware version and the operating modes. The constructor
 * fills all of them.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Services {
	public class DeviceDiscoveredEventArgs : EventArgs {
		private byte _world;
		private DeviceTypeId _device;
		private ConfigId _configId;
		private FirmwareVersion _firmwareVersion;
		private byte[] _macAddress;
		private OperatingModes _opMode;

		/// <summary>
		/// Each argument is stored through its property with no checks, so null values pass through
		/// unchanged.
		/// </summary>
		public DeviceDiscoveredEventArgs( byte world, DeviceTypeId device, byte[] macAddress, ConfigId configId, FirmwareVersion firmwareVersion, OperatingModes opMode ) {
			World = world;
			Device = device;
			MACAddress = macAddress;
			ConfigId = configId;
			FirmwareVersion = firmwareVersion;
			OpMode = opMode;
		}

		public FirmwareVersion FirmwareVersion {
			get { return _firmwareVersion; }
			private set { _firmwareVersion = value; }
		}

		public ConfigId ConfigId {
			get { return _configId; }
			private set { _configId = value; }
		}

		/// <summary>
		/// MACAddress and OpMode have public setters, so a handler can replace them after
		/// construction; the other four are set only by the constructor.
		/// </summary>
		public byte[] MACAddress {
			get { return _macAddress; }
			set { _macAddress = value; }
		}

		public DeviceTypeId Device {
			get { return _device; }
			private set { _device = value; }
		}

		public byte World {
			get { return _world; }
			private set { _world = value; }
		}

		public OperatingModes OpMode {
			get { return _opMode; }
			set { _opMode = value; }
		}
	}
}
