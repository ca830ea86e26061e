/*
 * Notifies the device's config server of a VTP user list update with the UEU code.
 */
using System.Net;

using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public class VTPUserListUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        public VTPUserListUpdateCompletedAction(byte world, DeviceTypeId mb1, IPAddress ip) : base(world, mb1, ip, "UEU") { }
    }
}
