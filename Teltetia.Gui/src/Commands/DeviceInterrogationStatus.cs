/*
 * Holds one queued interrogation request: the world id, the device and its type id, and the length
 * and CRC32 of the device's root configuration block. DeviceConfigurationInterrogationCommand
 * pushes one per queried device and passes these values to the action it starts.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
	public class DeviceInterrogationStatus
	{
		private byte world;
		public byte World
		{
			get { return this.world; }
			set { this.world = value; }
		}

		private HardwareDevice device;
		public HardwareDevice Device
		{
			get { return this.device; }
			set { this.device = value; }
		}

		private DeviceTypeId deviceTypeId;
		public DeviceTypeId DeviceTypeId
		{
			get { return this.deviceTypeId; }
			set { this.deviceTypeId = value; }
		}

		private uint rcbLength;
		public uint RcbLength
		{
			get { return this.rcbLength; }
			set { this.rcbLength = value; }
		}

		private uint crc32;
		public uint Crc32
		{
			get { return this.crc32; }
			set { this.crc32 = value; }
		}

		public DeviceInterrogationStatus(byte world, HardwareDevice device, DeviceTypeId deviceTypeId, uint rcbLength, uint crc32)
		{
			this.world = world;
			this.device = device;
			this.deviceTypeId = deviceTypeId;
			this.rcbLength = rcbLength;
			this.crc32 = crc32;
		}

		}
}
