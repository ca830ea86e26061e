/*
 * Tells a device's config server that a TTS sequence list update has finished, by passing "UTTS"
 * as the command to the base notification action.
 */
using System;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public class TTSSequenceListUpdateCompletedAction : MS1NotifyConfigServerOfUpdateAction
    {
        public TTSSequenceListUpdateCompletedAction(Byte world, DeviceTypeId mb1, IPAddress ip)
            : base(world, mb1, ip, "UTTS")
        {
        }
    }
}
