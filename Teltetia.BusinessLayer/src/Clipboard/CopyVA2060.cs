/*
 * Copies a VA2060 amplifier: the small-amplifier copy runs first, then the per-channel ground
 * fault alarm setting is carried over.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVA2060 : CopySmallAmplifier<VA2060>
    {
        public CopyVA2060(VA2060 source)
            : base(source, Managers.Manager.VA2060)
        {

        }

        protected override void CopyData(VA2060 target)
        {
            base.CopyData(target);

            // Channels are numbered from 1 up to and including the supported count; a count of 2
            // copies channels 1 and 2. The count is read from the source.
            for (int channel = 1; channel <= Source.GetGroundFaultSupportedChannelCount(); channel++)
            {
                target.SetChannelGroundFaultTriggersAlarm(channel, Source.GetChannelGroundFaultTriggersAlarm(channel));
            }
        }
    }
}
