/*
 * Read-only event data pairing a world byte with a device type; the constructor sets both, and the
 * properties have no setters.
 */
using System;
using Teltetia.Devices;

namespace Teltetia.Network.Services {
	public class InterworldConnectionEventArg : EventArgs {
		private byte _world;
		private DeviceTypeId _ms1;

		public InterworldConnectionEventArg( byte world, DeviceTypeId ms1 ) {
			_world = world;
			_ms1 = ms1;
		}

		public byte World {
			get { return _world; }
		}

		public DeviceTypeId MS1 {
			get { return _ms1; }
		}
	}
}
