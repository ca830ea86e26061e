/*
 * Copies a VA8150CV amplifier. The small amplifier base copies the common settings first, then the
 * ground fault alarm flag of each supported channel is copied one channel at a time.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVA8150CV : CopySmallAmplifier<VA8150CV>
    {
        public CopyVA8150CV(VA8150CV source)
            : base(source, Manager.VA8150CV)
        {
        }

        /// <summary>
        /// Copies the data of the source to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void CopyData(VA8150CV target)
        {
            base.CopyData(target);

            // Channels are numbered from 1, so a source count of 8 copies channels 1 through 8.
            // The count comes from the source, not the target.
            for (int i = 1; i <= this.Source.GetGroundFaultSupportedChannelCount(); ++i)
            {
                target.SetChannelGroundFaultTriggersAlarm(i, this.Source.GetChannelGroundFaultTriggersAlarm(i));
            }
        }
    }
}
