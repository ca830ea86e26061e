/*
 * Copies a VA4030 amplifier: the small-amplifier copy runs first, then the per-channel ground
 * fault alarm setting is carried over.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVA4030 : CopySmallAmplifier<VA4030>
    {
        public CopyVA4030(VA4030 source)
            : base(source, Managers.Manager.VA4030)
        {
        }

        protected override void CopyData(VA4030 target)
        {
            base.CopyData(target);

            // The loop runs from 1 up to and including the count read from the source; a count of
            // 4 copies channels 1 to 4.
            for (int channel = 1; channel <= Source.GetGroundFaultSupportedChannelCount(); channel++)
            {
                target.SetChannelGroundFaultTriggersAlarm(channel, Source.GetChannelGroundFaultTriggersAlarm(channel));
            }
        }
    }
}
