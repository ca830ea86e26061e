/*
 * Copies a CobraNet transmitter of a non-Teltetia CobraNet device. The target is bound to the
 * supplied device, and a fresh assignment is built from the transmitter type.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCobraNetTransmitter : CopyNonTeltetiaCobraNetDeviceEntity<CobraNetTransmitter>
    {
        public override void Copy(CobraNetTransmitter source, CobraNetTransmitter target, NonTeltetiaCobraNetDevice device = null)
        {
            target.Device = device;
            target.Id = source.Id;
            target.Enabled = source.Enabled;
            target.Type = source.Type;
            target.ChannelCount = source.ChannelCount;
            // The transmitter-type overload is chosen here. It picks the assignment class from
            // Type, not from the runtime class of the source assignment.
            target.Assignment = CopyCobraNetTransmitterReceiverAssignment.CreateCopy(source.Type, source.Assignment);
        }
    }
}
