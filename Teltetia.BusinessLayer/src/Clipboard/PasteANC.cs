/*
 * Copies one ANC's settings onto another during a clipboard paste; the constructor gives the base
 * class the configuration and audio/live-control contexts, and one override handles each. The
 * configuration step copies the source type, then links the target to the amplifier processor in
 * the target's own world that has the source processor's device type, and to the output channel
 * with the same number. The link is dropped again if that channel is reported as already assigned.
 * The audio step copies the ANC's tuning values and then, when both sides are linked, the audio of
 * the linked output channel.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source ANC to a target ANC
    /// </summary>
    public class PasteANC : PasteHardwareDevice<Core.ANC>
    {

        // Attributes
        private CopyDeviceAudioOutputChannel copyDeviceAudioOutputChannel;

        /// <summary>
        /// PasteANC constructor
        /// </summary>
        public PasteANC()
            : base(Manager.ANC1, PasteContexts.ConfigurationSettings | PasteContexts.AudioAndLiveControl)
        {
            // One channel copier is created per paste instance and reused for every audio paste it
            // performs.
            this.copyDeviceAudioOutputChannel = new CopyDeviceAudioOutputChannel();
        }

        /// <summary>
        /// Paste the configuration settings.
        /// </summary>
        /// <param name="source">source ANC</param>
        /// <param name="target">target ANC</param>
        /// <param name="isPasteSpecial">Flag indicating that paste is a Paste Special</param>
        protected override void PasteConfigurationSettings(Core.ANC source, Core.ANC target, bool isPasteSpecial)
        {
            target.SourceType = source.SourceType;

            if (source.NetworkedAmplifierProcessor != null)
            {
                // The lookup runs in the target's world, not the source's, so a paste into another
                // world links to that world's processor of the same device type; a null result
                // skips the channel step below.
                target.NetworkedAmplifierProcessor = target.World.FindNetworkedAmplifierProcessorByDeviceTypeId(source.NetworkedAmplifierProcessor.GetDeviceTypeId());
                if (target.NetworkedAmplifierProcessor != null)
                {
                    // Channel numbers are 1-based and the list is 0-based, so source channel 3
                    // maps to OutputChannels[2]; a source with a processor is expected to have a
                    // source channel set.
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[source.SourceChannel.ChannelNumber - 1];
                    // The target is passed along with the channel; if the manager reports the
                    // channel as assigned, both links are cleared so the target is left with
                    // neither processor nor channel.
                    if (ANC1Manager.IsOutputChannelAssigned(target.World, target.SourceChannel, target))
                    {
                        target.NetworkedAmplifierProcessor = null;
                        target.SourceChannel = null;
                    }
                }
            }
        }

        /// <summary>
        /// Paste the Audio and Live Control settings.
        /// </summary>
        /// <param name="source">source ANC</param>
        /// <param name="target">target ANC</param>
        protected override void PasteAudioAndLiveControlSettings(Core.ANC source, Core.ANC target)
        {
            // These values are copied as they stand, with no range checks in this method.
            target.Bypass = source.Bypass;
            target.EnableMicrophone1 = source.EnableMicrophone1;
            target.EnableMicrophone2 = source.EnableMicrophone2;
            target.PhantomPower1 = source.PhantomPower1;
            target.PhantomPower2 = source.PhantomPower2;
            target.Microphone1Gain = source.Microphone1Gain;
            target.Microphone2Gain = source.Microphone2Gain;
            target.NoiseThreshold = source.NoiseThreshold;
            target.RT60InMilliseconds = source.RT60InMilliseconds;
            target.MinimumCompensation = source.MinimumCompensation;
            target.MaximumCompensation = source.MaximumCompensation;
            target.NoiseFloor = source.NoiseFloor;
            target.MaximumRampInRate = source.MaximumRampInRate;
            target.MaximumRampOutRate = source.MaximumRampOutRate;
            target.RampInGainTau = source.RampInGainTau;
            target.RampOutGainTau = source.RampOutGainTau;
            target.Ratio = source.Ratio;
            target.NoiseWeighting = source.NoiseWeighting;

            // The target's channel can be null here, for example when the configuration step
            // cleared the link, so the channel audio is skipped unless both sides are linked.
            if ((source.SourceChannel != null) && (target.SourceChannel != null))
            {
                // The third argument is the multiway flag, which is always true here; the network
                // processor paste instead computes it from both channels' output types.
                copyDeviceAudioOutputChannel.CopyAudio(source.SourceChannel, target.SourceChannel, true);
            }
        }
    }
}
