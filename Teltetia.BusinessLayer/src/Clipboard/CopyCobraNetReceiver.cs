/*
 * Copies a CobraNet receiver of a non-Teltetia CobraNet device. The target is attached to the
 * supplied device, and its assignment is rebuilt from the receiver type.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCobraNetReceiver : CopyNonTeltetiaCobraNetDeviceEntity<CobraNetReceiver>
    {
        public override void Copy(CobraNetReceiver source, CobraNetReceiver target, NonTeltetiaCobraNetDevice device = null)
        {
            // The device defaults to null, so a copy made without one is left detached from any
            // device.
            target.Device = device;
            target.Id = source.Id;
            target.Enabled = source.Enabled;
            target.Type = source.Type;
            target.ChannelCount = source.ChannelCount;
            target.Assignment = CopyCobraNetTransmitterReceiverAssignment.CreateCopy(source.Type, source.Assignment);
        }
    }
}
