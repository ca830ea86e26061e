/*
 * Holds an amplifier input channel's settings for the GUI, adding phantom power, an input gain
 * trim and a trim control handle to the shared channel settings. CopyTo writes these values into
 * an existing device input channel. ConvertFrom builds a new GUI channel from a device input
 * channel. Both methods map the same fields, including compressor/limiter values, final trim and
 * each biquad EQ band. The trim control handle is not mapped in either direction.
 */
using System;
using System.Linq;
using Teltetia.Devices.DspStructures;
using Teltetia.Core;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class AmplifierInputChannel : AmplifierChannelBase
    {
        public bool PhantomPower
        {
            get
            {
                return phantomPower;
            }
            set
            {
                phantomPower = value;
            }
        }

        public ControlHandle InputTrimControlHandle
        {
            get
            {
                return inputTrimControlHandle;
            }
            set
            {
                inputTrimControlHandle = value;
            }
        }

        public double InputGainTrim
        {
            get
            {
                return inputGainTrim;
            }
            set
            {
                inputGainTrim = value;
            }
        }

        /// <summary>
        /// Carried both ways by CopyTo and ConvertFrom.
        /// </summary>
        private double inputGainTrim;

        /// <summary>
        /// Not set by CopyTo or ConvertFrom, so a channel built by ConvertFrom holds null here
        /// until a caller assigns it.
        /// </summary>
        private ControlHandle inputTrimControlHandle;

        private bool phantomPower;
    
        /// <summary>
        /// Perform a copy from the GUI Amplifier Channel to a device audio input channel
        /// </summary>
        public static void CopyTo(AmplifierInputChannel sourceChannel,
            DeviceAudioInputChannel destinationChannel)
        {
            // The GUI ChannelId and the device ChannelNumber name the same value.
            destinationChannel.ChannelNumber = sourceChannel.ChannelId;

            destinationChannel.Name = sourceChannel.Name;
            destinationChannel.Description = sourceChannel.Description;

            destinationChannel.CompLimiterAttack = sourceChannel.CompLimitAttack;
            destinationChannel.CompLimiterEnabled = sourceChannel.CompLimitEnabled;
            destinationChannel.CompLimiterRatio = sourceChannel.CompLimitRatio;
            destinationChannel.CompLimiterRelease = sourceChannel.CompLimitRelease;
            destinationChannel.CompLimiterThreshold = sourceChannel.CompLimitThreshold;
            destinationChannel.CompLimiterSoftKnee = sourceChannel.CompLimitSoftKnee;
            destinationChannel.FinalLevelTrim = sourceChannel.FinalTrim;
            destinationChannel.InputGainTrim = sourceChannel.InputGainTrim;
            destinationChannel.PhantomPower = sourceChannel.PhantomPower;
            
            // The destination's band count bounds the loop, and its existing band objects are
            // changed in place, not replaced. The source needs at least that many bands: with 4
            // destination bands, a 6-band source has only its first 4 copied, and a 3-band source
            // throws at index 3.
            for (int eqIndex = 0; eqIndex < destinationChannel.BiquadEqs.Count; eqIndex++)
            {
                destinationChannel.BiquadEqs[eqIndex].Frequency = sourceChannel.BiquadEqs[eqIndex].Frequency;
                destinationChannel.BiquadEqs[eqIndex].Gain = sourceChannel.BiquadEqs[eqIndex].Gain;
                destinationChannel.BiquadEqs[eqIndex].IsActive = sourceChannel.BiquadEqs[eqIndex].IsActive;
                destinationChannel.BiquadEqs[eqIndex].Order = sourceChannel.BiquadEqs[eqIndex].Order;
                destinationChannel.BiquadEqs[eqIndex].Q = sourceChannel.BiquadEqs[eqIndex].Q;
                destinationChannel.BiquadEqs[eqIndex].Type = sourceChannel.BiquadEqs[eqIndex].Type;
            }
        }

        public static AmplifierInputChannel ConvertFrom(
            DeviceAudioInputChannel deviceAudioInputChannel)
        {
            // A fresh instance, so the result shares no channel object with the device channel.
            AmplifierInputChannel channel = new AmplifierInputChannel();

            channel.ChannelId = deviceAudioInputChannel.ChannelNumber;

            channel.Name = deviceAudioInputChannel.Name;
            channel.Description = deviceAudioInputChannel.Description;

            channel.CompLimitAttack = deviceAudioInputChannel.CompLimiterAttack;
            channel.CompLimitEnabled = deviceAudioInputChannel.CompLimiterEnabled;
            channel.CompLimitRatio = deviceAudioInputChannel.CompLimiterRatio;
            channel.CompLimitRelease = deviceAudioInputChannel.CompLimiterRelease;
            channel.CompLimitThreshold = deviceAudioInputChannel.CompLimiterThreshold;
            channel.CompLimitSoftKnee = deviceAudioInputChannel.CompLimiterSoftKnee;
            channel.FinalTrim = deviceAudioInputChannel.FinalLevelTrim;
            // The backing fields are set directly here. This is the same as using the properties,
            // because their setters only assign.
            channel.inputGainTrim = deviceAudioInputChannel.InputGainTrim;
            channel.phantomPower = deviceAudioInputChannel.PhantomPower;

            // Create the Biquad EQ settings on the amp channel
            channel.BiquadEqs = new BiquadEq[deviceAudioInputChannel.BiquadEqs.Count];
            // The array is sized to the device's band count, so both sides end with the same
            // number of bands. Each slot gets a new BiquadEq rather than a reference to the
            // device's band object, so later edits in the GUI do not touch the device channel.
            for (int eqIndex = 0; eqIndex < deviceAudioInputChannel.BiquadEqs.Count; eqIndex++)
            {
                channel.BiquadEqs[eqIndex] = new BiquadEq();
                channel.BiquadEqs[eqIndex].Frequency = deviceAudioInputChannel.BiquadEqs[eqIndex].Frequency;
                channel.BiquadEqs[eqIndex].Gain = deviceAudioInputChannel.BiquadEqs[eqIndex].Gain;
                channel.BiquadEqs[eqIndex].IsActive = deviceAudioInputChannel.BiquadEqs[eqIndex].IsActive;
                channel.BiquadEqs[eqIndex].Order = deviceAudioInputChannel.BiquadEqs[eqIndex].Order;
                channel.BiquadEqs[eqIndex].Q = deviceAudioInputChannel.BiquadEqs[eqIndex].Q;
                channel.BiquadEqs[eqIndex].Type = deviceAudioInputChannel.BiquadEqs[eqIndex].Type;
            }

            // The returned channel has every mapped field filled, but InputTrimControlHandle is
            // still unset.
            return channel;
        }
    }

}
