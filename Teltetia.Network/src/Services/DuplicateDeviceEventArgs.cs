/*
 * Holds the data for a duplicate-device event: a world byte and device type, an original and a
 * duplicate MAC address, and a config id, firmware version and operating modes that belong to the
 * duplicate. The constructor sets everything once, and handlers read it back through properties.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Services {
	public class DuplicateDeviceEventArgs : EventArgs {
		private byte _world;
		private DeviceTypeId _device;
		private byte[] _originalMACAddress;
		private byte[] _duplicateMACAddress;
		private ConfigId _duplicateConfigId;
		private FirmwareVersion _duplicateFirmwareVersion;
		private OperatingModes _duplicateOpMode;

		/// <summary>
		/// The configId, firmwareVersion and opMode arguments go only into the Duplicate-prefixed
		/// properties; no config, firmware or mode values are kept for the original address.
		/// </summary>
		public DuplicateDeviceEventArgs( byte world, DeviceTypeId device, byte[] originalMACAddress, byte[] duplicateMACAddress, ConfigId configId, FirmwareVersion firmwareVersion, OperatingModes opMode ) {
			World = world;
			Device = device;
			OriginalMACAddress = originalMACAddress;
			DuplicateMACAddress = duplicateMACAddress;
			DuplicateConfigId = configId;
			DuplicateFirmwareVersion = firmwareVersion;
			DuplicateOpMode = opMode;
		}

		/// <summary>
		/// DuplicateOpMode and DuplicateMACAddress have public setters, so handlers can change them
		/// after construction; the other five properties are private-set and fixed here.
		/// </summary>
		public OperatingModes DuplicateOpMode {
			get { return _duplicateOpMode; }
			set { _duplicateOpMode = value; }
		}

		public byte[] OriginalMACAddress {
			get { return _originalMACAddress; }
			private set { _originalMACAddress = value; }
		}

		public FirmwareVersion DuplicateFirmwareVersion {
			get { return _duplicateFirmwareVersion; }
			private set { _duplicateFirmwareVersion = value; }
		}

		public ConfigId DuplicateConfigId {
			get { return _duplicateConfigId; }
			private set { _duplicateConfigId = value; }
		}

		public byte[] DuplicateMACAddress {
			get { return _duplicateMACAddress; }
			set { _duplicateMACAddress = value; }
		}

		public DeviceTypeId Device {
			get { return _device; }
			private set { _device = value; }
		}

		public byte World {
			get { return _world; }
			private set { _world = value; }
		}
	}
}
