/*
 * Copies a VA4300CV amplifier. The small amplifier base copies the common settings first, then the
 * ground fault alarm flag of each supported channel is copied one channel at a time.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVA4300CV : CopySmallAmplifier<VA4300CV>
    {
        public CopyVA4300CV(VA4300CV source)
            : base(source, Manager.VA4300CV)
        {
        }

        /// <summary>
        /// Copies the data of the source to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void CopyData(VA4300CV target)
        {
            base.CopyData(target);

            // Channels are numbered from 1, so a source count of 4 copies channels 1, 2, 3 and 4.
            // The count comes from the source, not the target.
            for (int i = 1; i <= this.Source.GetGroundFaultSupportedChannelCount(); ++i)
            {
                target.SetChannelGroundFaultTriggersAlarm(i, this.Source.GetChannelGroundFaultTriggersAlarm(i));
            }
        }
    }
}
