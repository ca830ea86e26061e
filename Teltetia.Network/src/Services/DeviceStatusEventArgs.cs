using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;

namespace Teltetia.Network.Services {
	/// <summary>
	/// Status snapshot for one device. Unlike the other event args it does not derive from
	/// EventArgs, so it cannot be the payload of a standard EventHandler&lt;T&gt; without changing
	/// the base type.
	/// </summary>
	public class DeviceStatusEventArgs {
		private byte _world;
		private DeviceTypeId _deviceTypeId;
		private ConfigId _configId;
		private FirmwareVersion _firmwareVersion;
		private bool _isOnline;
		private bool _deviceConfigMatchesLocalConfig;
		/// <summary>
		/// Raw flag set; every bool property below reads one bit of it, so they all change together
		/// if this value is replaced.
		/// </summary>
		private OperatingModes _opMode;

		/// <summary>
		/// All values are fixed at construction because every setter is private; a later status
		/// needs a new instance.
		/// </summary>
		public DeviceStatusEventArgs( byte world, DeviceTypeId device, ConfigId configId, FirmwareVersion firmwareVersion, bool isOnline, bool deviceConfigMatchesLocalConfig, OperatingModes opMode ) {
			World = world;
			Device = device;
			ConfigId = configId;
			FirmwareVersion = firmwareVersion;
			IsOnline = isOnline;
			DeviceConfigMatchesLocalConfig = deviceConfigMatchesLocalConfig;
			OpMode = opMode;
		}

		public byte World {
			get { return _world; }
			private set { _world = value; }
		}

		public DeviceTypeId Device {
			get { return _deviceTypeId; }
			private set { _deviceTypeId = value; }
		}

		public ConfigId ConfigId {
			get { return _configId; }
			private set { _configId = value; }
		}

		public FirmwareVersion FirmwareVersion {
			get { return _firmwareVersion; }
			private set { _firmwareVersion = value; }
		}

		public bool IsOnline {
			get { return _isOnline; }
			private set { _isOnline = value; }
		}

		/// <summary>
		/// Set by the caller when the event is built; this class does not compare the configuration
		/// itself.
		/// </summary>
		public bool DeviceConfigMatchesLocalConfig {
			get { return _deviceConfigMatchesLocalConfig; }
			private set { _deviceConfigMatchesLocalConfig = value; }
		}

		/// <summary>
		/// Holds only the flags that came in with the status; properties such as ConfigIsValid just
		/// test bits here, so two properties can both be true at once.
		/// </summary>
		public OperatingModes OpMode {
			get { return _opMode; }
			private set { _opMode = value; }
		}

		// Does device think config is ok or not
		public bool ConfigIsValid { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.Configured ); } }

		// Whether the device live config differs from the saved config.
		public bool DeviceLiveControlDiffersFromConfig { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.LiveControlDirty ); } }

		// Whether the device is disabled.
		public bool DeviceIsDisabled { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.Disabled ); } }

		// Whether the device is an emergency troublePoint
		public bool IsEmergencyDevice { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.EmergencyDevice ); } }

		// Whether the device is an "e" variant
		public bool IsAnEVariant { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.IsAnEVariant ); } }

		// Whether the device is a new variant
		public bool IsNewHardware { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.IsNewHardware ); } }

		// Whether the device is a TTS 2
		public bool IsTTS2Device { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.IsTTS2Device ); } }

		// Whether the device is configuring
		public bool DeviceIsConfiguring { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.Configuring ); } }

		// Whether the device is updating its firmware
		public bool DeviceIsUpdatingFirmware { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.CodeUpdating ); } }

		// Whether the device is waiting for firmware update
		public bool DeviceIsWaitingForFirmwareUpdate { get { return OperatingMode.IsOperatingModeBitSet( OpMode, OperatingModes.WaitingForFirmwareUpdate ); } }
	}
}
