/*
 * Passes the fixed code "UVP" with the device and IP to MS1NotifyConfigServerOfUpdateAction; it
 * adds no behaviour of its own.
 */
using System.Net;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public class VoIPConfigUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        public VoIPConfigUpdateCompletedAction(byte world, DeviceTypeId ms1, IPAddress ip)
            : base(world, ms1, ip, "UVP")
        {
        }
    }
}
