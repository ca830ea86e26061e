/*
 * Makes a copy of an ANC device: the plain settings are assigned across one by one, and any
 * networked amplifier processor it feeds from is deep-copied too. The source channel is then
 * re-pointed at the matching output channel of that new processor copy. The processor must be
 * assigned before the channel, because the channel is looked up inside the copied processor.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyANC : CopyHardwareDevice<ANC>
    {
        public CopyANC(ANC source)
            : base(source, Managers.Manager.ANC1)
        {
        }

        /// <summary>
        /// Fills an existing target from the source device. The scalar fields have no order
        /// dependency between them. Only the processor branch below depends on order.
        /// </summary>
        protected override void CopyData(ANC target)
        {
            target.SourceType = Source.SourceType;
            target.Bypass = Source.Bypass;
            target.EnableMicrophone1 = Source.EnableMicrophone1;
            target.EnableMicrophone2 = Source.EnableMicrophone2;
            target.PhantomPower1 = Source.PhantomPower1;
            target.PhantomPower2 = Source.PhantomPower2;
            target.Microphone1Gain = Source.Microphone1Gain;
            target.Microphone2Gain = Source.Microphone2Gain;
            target.NoiseThreshold = Source.NoiseThreshold;
            target.RT60InMilliseconds = Source.RT60InMilliseconds;
            target.MinimumCompensation = Source.MinimumCompensation;
            target.MaximumCompensation = Source.MaximumCompensation;
            target.NoiseFloor = Source.NoiseFloor;
            target.MaximumRampInRate = Source.MaximumRampInRate;
            target.MaximumRampOutRate = Source.MaximumRampOutRate;
            target.RampInGainTau = Source.RampInGainTau;
            target.RampOutGainTau = Source.RampOutGainTau;
            target.Ratio = Source.Ratio;
            target.NoiseWeighting = Source.NoiseWeighting;

            // With no processor on the source, neither NetworkedAmplifierProcessor nor
            // SourceChannel is written, so the target keeps its prior values. The same holds for a
            // processor type not matched by any branch below. Each branch below uses the copier
            // for its exact type, so that type-specific settings are carried over as well.
            if (Source.NetworkedAmplifierProcessor != null)
            {
                if (Source.NetworkedAmplifierProcessor is VA2060)
                {
                    var copyOfVA2060 = new CopyVA2060((VA2060)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VA2060)copyOfVA2060.Copy();                   
                    // ChannelNumber counts from 1 and OutputChannels is indexed from 0, so channel
                    // 3 maps to index 2. This binds the target to a channel of its own copied
                    // processor instead of the source's. It requires a non-null SourceChannel
                    // whose number lies within the copy's output channel count.
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];                  
                }
                else if (Source.NetworkedAmplifierProcessor is VA4030)
                {
                    var copyOfVA4030 = new CopyVA4030((VA4030)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VA4030)copyOfVA4030.Copy();                    
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];
                }
                else if (Source.NetworkedAmplifierProcessor is VA8600)
                {
                    var copyOfVA8600 = new CopyVA8600((VA8600)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VA8600)copyOfVA8600.Copy();
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];
                }
                else if (Source.NetworkedAmplifierProcessor is VA8150CV)
                {
                    var copyOfVA8150CV = new CopyVA8150CV((VA8150CV)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VA8150CV)copyOfVA8150CV.Copy();
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];
                }
                else if (Source.NetworkedAmplifierProcessor is VA4300CV)
                {
                    var copyOfVA4300CV = new CopyVA4300CV((VA4300CV)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VA4300CV)copyOfVA4300CV.Copy();
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];
                }
                else if (Source.NetworkedAmplifierProcessor is VO4e)
                {
                    var copyofVO4e = new CopyVO4e((VO4e)Source.NetworkedAmplifierProcessor);
                    target.NetworkedAmplifierProcessor = (NetworkedAmplifierProcessor)(VO4e)copyofVO4e.Copy();
                    target.SourceChannel = target.NetworkedAmplifierProcessor.OutputChannels[Source.SourceChannel.ChannelNumber - 1];
                }
            }
        }
    }
}
