/*
 * Specialises the base notify action for one device and address, fixing its code argument to
 * "UAF".
 */
using System.Net;
using Teltetia.Devices;

namespace Teltetia.Network.NetworkActions
{
    public class AudioFilesUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        public AudioFilesUpdateCompletedAction(byte world, DeviceTypeId mb1, IPAddress ip)
            : base(world, mb1, ip, "UAF")
        {
        }
    }
}
