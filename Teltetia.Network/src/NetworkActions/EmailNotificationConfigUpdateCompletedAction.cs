/*
 * Tells the device's config server that email notification was updated by sending the UEN code
 * through the base action.
 */
using System.Net;

using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public class EmailNotificationConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        public EmailNotificationConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip) : base(world, ms1, ip, "UEN") { }
    }
}
