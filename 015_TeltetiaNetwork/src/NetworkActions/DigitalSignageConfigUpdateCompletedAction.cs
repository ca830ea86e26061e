using Teltetia.Devices;
using System.Net;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Clients;
using Teltetia.Network.Protocols.MS1NotifyConfigServerOfUpdateProtocol;

namespace Teltetia.Network.NetworkActions
{
	/// <summary>
	/// Notifies the config server of a digital signage update, using the "UDS" code.
	/// </summary>
	public class DigitalSignageConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
	{
		public DigitalSignageConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
			: base(world, ms1, ip, "UDS")
		{
		}
	}
}
