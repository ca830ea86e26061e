/*
 * Copies a non-Teltetia CobraNet device's name, description, type and channel counts onto a target
 * device. It then hands the transmitter and receiver lists to their own copiers, passing the
 * target device as a third argument.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNonTeltetiaCobraNetDevice : Clipboard.CopyBaseEntity<NonTeltetiaCobraNetDevice>
    {
        /// <summary>
        /// Both helper copiers are created once per instance and reused for every Copy call.
        /// </summary>
        CopyCobraNetTransmitter copyCobraNetTransmitter;
        CopyCobraNetReceiver copyCobraNetReceiver;

        public CopyNonTeltetiaCobraNetDevice()
        {
            copyCobraNetTransmitter = new CopyCobraNetTransmitter();
            copyCobraNetReceiver = new CopyCobraNetReceiver();
        }

        public override void Copy(NonTeltetiaCobraNetDevice source, NonTeltetiaCobraNetDevice target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.Type = source.Type;
            target.TransmitChannelCount = source.TransmitChannelCount;
            target.ReceiveChannelCount = source.ReceiveChannelCount;
            copyCobraNetTransmitter.Copy(source.Transmitters, target.Transmitters, target);
            copyCobraNetReceiver.Copy(source.Receivers, target.Receivers, target);
        }
    }
}
