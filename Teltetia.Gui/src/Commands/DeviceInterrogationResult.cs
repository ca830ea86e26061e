/*
 * Holds one device's interrogation outcome: the device, whether it needs an audio drop, and how it
 * responded. DeviceConfigurationInterrogationCommand adds one per device and counts the ones
 * needing a drop.
 */
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
	public class DeviceInterrogationResult
	{
		private HardwareDevice device;
		public HardwareDevice Device
		{
			get { return this.device; }
			set { this.device = value; }
		}

		private bool requiresAudioDrop;
		public bool RequiresAudioDrop
		{
			get { return this.requiresAudioDrop; }
			set { this.requiresAudioDrop = value; }
		}

		private DeviceResponseStatus status;
		public DeviceResponseStatus Status
		{
			get { return this.status; }
			set { this.status = value; }
		}

		public DeviceInterrogationResult(HardwareDevice device, bool requiresAudioDrop, DeviceResponseStatus status)
		{
			this.device = device;
			this.requiresAudioDrop = requiresAudioDrop;
			this.status = status;
		}
	}
}
