/*
 * Adds the fields of small amplifiers on top of the networked processor copy: the base data runs
 * first, then the alarm flags and input channels are copied.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopySmallAmplifier<T> : CopyNetworkedAmplifierProcessor<T> where T : SmallAmplifier
    {
        private CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;

        /// <summary>
        /// Protected, so only model-specific subclasses can create it.
        /// </summary>
        protected CopySmallAmplifier(T source, Managers.IDeviceManager<T> deviceManager)
            : base(source, deviceManager)
        {
            copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
        }

        protected override void CopyData(T target)
        {
            // Runs first so the base copy, including the outputs and any secondary, is complete
            // before the extra fields are added.
            base.CopyData(target);

            target.IsAnEVariant = Source.IsAnEVariant;
            // The base already copies this value, so assigning it again here gives the same
            // result.
            target.SecondaryNetworkFaultTriggersAlarm = Source.SecondaryNetworkFaultTriggersAlarm;
            target.Aux1PowerFaultTriggersAlarm = Source.Aux1PowerFaultTriggersAlarm;
            target.Aux2PowerFaultTriggersAlarm = Source.Aux2PowerFaultTriggersAlarm;
            target.PsuFaultTriggersAlarm = Source.PsuFaultTriggersAlarm;

            // Ties the copied input channels to the target device, as the base does for outputs.
            copyDeviceAudioInputChannel.Copy(Source.InputChannels, target.InputChannels, target);
        }
    }
}
