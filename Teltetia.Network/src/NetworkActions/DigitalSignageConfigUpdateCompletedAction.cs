/*
 * Notifies the config server of an MS1 digital signage update by passing the command string "UDS"
 * to the base notify action.
 */
using Teltetia.Devices;
using System.Net;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
	public class DigitalSignageConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
	{
		public DigitalSignageConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
			: base(world, ms1, ip, "UDS")
		{
		}
	}
}
