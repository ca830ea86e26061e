using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source small amplifier to a target small amplifier
    /// </summary>
    public class PasteSmallAmplifier<T> : PasteNetworkAudioProcessor<T> where T : SmallAmplifier
    {

        // Attributes
        private readonly CopyDeviceAudioInputChannel copyDeviceAudioInputChannel;
        /// <summary>
        /// Re-links pasted input channels to objects in the target's world after the copy.
        /// </summary>
        private readonly InputChannelResolver inputChannelResolver;

        /// <summary>
        /// PasteSmallAmplifier constructor
        /// </summary>
        /// <param name="deviceManager">device manager</param>
        public PasteSmallAmplifier(IDeviceManager<T> deviceManager)
            : base(deviceManager)
        {
            this.copyDeviceAudioInputChannel = new CopyDeviceAudioInputChannel();
            this.inputChannelResolver = new InputChannelResolver();
        }

        /// <summary>
        /// Paste the configuration settings.
        /// </summary>
        /// <param name="source">source amplifier</param>
        /// <param name="target">target amplifier</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(T source, T target, bool isPasteSpecial)
        {
            // Runs failover and output-channel configuration first, so the small-amplifier fields
            // below land on a target whose secondary may already have been created.
            base.PasteConfigurationSettings(source, target, isPasteSpecial);

            // Paste Special keeps the target's hardware variant; only a full paste changes it,
            // which then decides the aux rail branch below.
            if (!isPasteSpecial)
            {
                // if full paste, copy everything
                target.IsAnEVariant = source.IsAnEVariant;
            }

            target.SecondaryNetworkFaultTriggersAlarm = source.SecondaryNetworkFaultTriggersAlarm;
            target.PsuFaultTriggersAlarm = source.PsuFaultTriggersAlarm;

            // if the source and the target are E versions, they support aux power rails
            if ((source.IsAnEVariant && target.IsAnEVariant) ||
                target.DeviceType == Devices.DeviceType.VA8150CV ||
                target.DeviceType == Devices.DeviceType.VA4300CV)
            {
                // Aux rail alarms only exist on E variants and the two listed models; other
                // targets keep their own values.
                target.Aux1PowerFaultTriggersAlarm = source.Aux1PowerFaultTriggersAlarm;
                target.Aux2PowerFaultTriggersAlarm = source.Aux2PowerFaultTriggersAlarm;
            }

            // Ground fault channels are 1-based and the count comes from the source, so the target
            // must support at least as many channels.
            for (int i = 1; i <= source.GetGroundFaultSupportedChannelCount(); i++)
            {
                target.SetChannelGroundFaultTriggersAlarm(i, source.GetChannelGroundFaultTriggersAlarm(i));
            }
        }

        /// <summary>
        /// Paste the Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source amplifier</param>
        /// <param name="target">target amplifier</param>
        protected override void PasteAudioAndLiveControlSettings(T source, T target)
        {
            // Output channels are copied by the base before the optional input channels.
            base.PasteAudioAndLiveControlSettings(source, target);

            // copy the input channels if they exist
            if (source.IsAnEVariant && target.IsAnEVariant)
            {
                // Input channels exist only when both ends are E variants; otherwise the target's
                // input channels are left untouched.
                this.copyDeviceAudioInputChannel.Copy(source.InputChannels, target.InputChannels, null);
                this.inputChannelResolver.Resolve(target.InputChannels, target);
            }
        }
    }
}
