/*
 * Builds new device component objects preset with starting values for a given hardware device and
 * channel number. Each method creates a fresh object on every call, links it to the device, and
 * names it by joining a resource label, a space and the channel number. The audio channel builders
 * also fill their equaliser lists with inactive second-order parametric bands numbered from 1, and
 * the output channel builder attaches two crossover objects. The class has no access modifier, so
 * only code in this assembly can use it.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer
{
    static class Default
    {
        /// <summary>
        /// Digital control input preset to the TTL logic level and active-high; the channel number
        /// is a ushort here, unlike the byte used by the output and audio builders.
        /// </summary>
        public static DigitalControlInput DigitalControlInput(HardwareDevice device, ushort channelNumber)
        {
            DigitalControlInput cInput = new DigitalControlInput();
            cInput.HardwareDevice = device;
            cInput.ChannelNumber = channelNumber;
            // Name and Description use the same format, so channel 3 gives the resource label, a
            // space, then 3.
            cInput.Name = string.Format("{0} {1}", Resources.IdControlInput, channelNumber);
            cInput.Description = string.Format("{0} {1}", Resources.IdControlInput, channelNumber);
            cInput.LogicLevel = DigitalControlInputThresholdLevels.TTL;
            cInput.ActiveState = DigitalControlInputActiveLogicStates.High;
            return cInput;
        }
        /// <summary>
        /// Control input set to ADC mode over a 0 to 255 range.
        /// </summary>
        public static DeviceControlInput ControlInput(HardwareDevice device, ushort channelNumber)
        {
            DeviceControlInput cInput = new DeviceControlInput();
            cInput.HardwareDevice = device;
            cInput.ChannelNumber = channelNumber;
            cInput.Name = string.Format("{0} {1}", Resources.IdControlInput, channelNumber);
            cInput.Description = string.Format("{0} {1}", Resources.IdControlInput, channelNumber);
            cInput.StepSize = 0;
            cInput.InputActionType = ControlInputModes.ADC;
            cInput.RangeMin = 0;
            cInput.RangeMax = 255;
            // Both thresholds lie inside the 0 to 255 range set above, with ThresholdLow below
            // ThresholdHigh.
            cInput.ThresholdLow = 76;
            cInput.ThresholdHigh = 178;
            return cInput;
        }
        /// <summary>
        /// Digital control output preset to the static-high action; PulseTime is given 500
        /// alongside it.
        /// </summary>
        public static DeviceControlOutput ControlOutput(HardwareDevice device, byte channelNumber)
        {
            DeviceControlOutput output = new DeviceControlOutput();
            output.HardwareDevice = device;
            output.ChannelNumber = channelNumber;
            output.Name = string.Format("{0} {1}", Resources.IdControlOutput, channelNumber);
            output.Description = string.Format("{0} {1}", Resources.IdControlOutput, channelNumber);
            output.OutputType = ControlOutputType.Digital;
            output.OutputActionType = ControlOutputActionType.StaticHigh;
            output.PulseTime = 500;
            return output;
        }
        /// <summary>
        /// Audio input channel with the compressor/limiter off, phantom power off, no page code and
        /// a mic/line input level; the caller supplies the gain trim, the only setting not fixed
        /// here.
        /// </summary>
        public static DeviceAudioInputChannel InputChannel(HardwareDevice device, byte channelNumber, double inputGainTrim)
        {
            DeviceAudioInputChannel inputChannel = new DeviceAudioInputChannel();
            inputChannel.HardwareDevice = device;
            inputChannel.Name = Resources.IdInputChannel;
            inputChannel.CompLimiterAttack = 10;
            inputChannel.CompLimiterRatio = 2;
            inputChannel.CompLimiterRelease = 1000;
            inputChannel.CompLimiterEnabled = false;
            inputChannel.CompLimiterThreshold = 0;
            inputChannel.CompLimiterSoftKnee = false;
            inputChannel.Description = Resources.IdInputChannel;
            inputChannel.ChannelNumber = channelNumber;
            inputChannel.InputChannelType = InputChannelType.User;
            inputChannel.InputGainTrim = inputGainTrim;
            inputChannel.InputLevelType = InputLevelType.MicLine;
            // Replaces the plain label assigned to Name earlier, so the channel ends up named with
            // its number while Description keeps the plain label.
            inputChannel.Name = string.Format("{0} {1}", Resources.IdInputChannel, channelNumber);
            inputChannel.FinalLevelTrim = 0;
            // BundleChannel takes the same value as the channel number.
            inputChannel.BundleChannel = channelNumber;
            inputChannel.PhantomPower = false;
            inputChannel.PageCode = null;
            inputChannel.PreambleGainTrim = 0;

            // Appends five bands to BiquadEqs; x runs 0 to 4, so FilterNumber runs 1 to 5.
            for (int x = 0; x < 5; x++)
            {
                // Add 5 biquad EQ's
                DeviceBiquadEq biquadEq = new DeviceBiquadEq();
                biquadEq.Order = BiquadEqOrders.Second;
                biquadEq.Type = BiquadEqTypes.Parametric;
                biquadEq.Frequency = 1000;
                biquadEq.Gain = 0;
                biquadEq.FilterNumber = (byte)(x + 1);
                biquadEq.IsActive = false;
                biquadEq.Q = 1.414;
                inputChannel.BiquadEqs.Add(biquadEq);
            }

            return inputChannel;
        }
        /// <summary>
        /// Audio output channel preset as a smart output with the compressor/limiter, delays,
        /// output limiter and crossovers off, but with the ducker on at a depth of -30.
        /// </summary>
        public static DeviceAudioOutputChannel OutputChannel(HardwareDevice device, byte channelNumber)
        {
            DeviceAudioOutputChannel outputChannel = new DeviceAudioOutputChannel();
            outputChannel.HardwareDevice = device;
            outputChannel.ChannelNumber = channelNumber;
            outputChannel.Name = string.Format("{0} {1}", Resources.IdOutputChannel, channelNumber);
            outputChannel.Description = Resources.IdOutputChannel;
            outputChannel.CompLimiterAttack = 10;
            outputChannel.CompLimiterRatio = 2;
            outputChannel.CompLimiterRelease = 1000;
            outputChannel.CompLimiterEnabled = false;
            outputChannel.CompLimiterThreshold = 0;
            outputChannel.PreDelay = 0;
            outputChannel.OutputType = OutputChannelTypeValue.Smart;
            outputChannel.FinalLevelTrim = 0;
            outputChannel.Zone = null;
            outputChannel.PostDynamicsLevelTrim = 0;
            outputChannel.CompLimiterSoftKnee = false;

            // Default Delay (Pre)
            outputChannel.PreDelayEnabled = false;

            // Default Ducker
            outputChannel.DuckerAttack = 10;
            outputChannel.DuckerRelease = 1000;
            outputChannel.DuckerThreshold = 0;
            outputChannel.DuckerDepth = -30;
            outputChannel.DuckerHoldTime = 0;
            outputChannel.DuckerEnabled = true;

            // Default Limiter
            outputChannel.OutputLimiterEnabled = false;

            // Default Cross Over
            outputChannel.TieCrossOverPair = false;

            // Default Delay (Post)
            outputChannel.PostDelay = 0;
            outputChannel.PostDelayEnabled = false;

            // Default Output Hardware Settings
            outputChannel.OutputSensitivity = OutputSensitivityType.Unity;
            // Power level starts at the Invalid value rather than at a real level.
            outputChannel.PowerLevel = AmplifierPowerLevels.Invalid;

            // Failover channel, emergency zone and zone all start unset.
            outputChannel.FailoverChannel = null;
            outputChannel.EmergencyZone = null;
            outputChannel.PostDelayUnit = DelayTableUnit.Metres;
            outputChannel.EldCount = 0;
            outputChannel.ELDType = ELDType.ELDs;
            outputChannel.Impedance = AmplifierImpedances.EightOhms;
            outputChannel.PerformANC = false;
            outputChannel.Gain = 0;
            // Marked as a plain channel, with cluster element LF and a page-active relay priority
            // of 0.
            outputChannel.OutputChannelType = AudioOutputChannelTypes.Channel;
            outputChannel.ClusterElement = ClusterElements.LF;
            outputChannel.PageActiveRelayPriority = 0;
            // Two separate crossover objects: the low one has subtype 0 and Id 0, the high one
            // subtype 1 and Id 1, and both start disabled as LinkwitzRiley4 at a frequency of
            // 1000.
            outputChannel.CrossOverLow = new DeviceCrossover();
            outputChannel.CrossOverLow.CrossoverType = CrossoverEqTypes.LinkwitzRiley4;
            outputChannel.CrossOverLow.CrossoverFrequency = 1000;
            outputChannel.CrossOverLow.CrossoverSubType = (byte)0;
            outputChannel.CrossOverLow.CrossoverEnabled = false;
            outputChannel.CrossOverLow.CrossoverPhaseReverse = false;
            outputChannel.CrossOverLow.Id = 0;
            outputChannel.CrossOverHigh = new DeviceCrossover();
            outputChannel.CrossOverHigh.CrossoverType = CrossoverEqTypes.LinkwitzRiley4;
            outputChannel.CrossOverHigh.CrossoverFrequency = 1000;
            outputChannel.CrossOverHigh.CrossoverSubType = (byte)1;
            outputChannel.CrossOverHigh.CrossoverEnabled = false;
            outputChannel.CrossOverHigh.CrossoverPhaseReverse = false;
            outputChannel.CrossOverHigh.Id = 1;

            // Default Room EQ's
            for (int x = 0; x < 5; x ++)
            {
                // Add 5 biquad EQ's
                DeviceBiquadEq biquadEq = new DeviceBiquadEq();
                biquadEq.Order = BiquadEqOrders.Second;
                biquadEq.Type = BiquadEqTypes.Parametric;
                biquadEq.Frequency = 1000;
                biquadEq.Gain = 0;
                biquadEq.FilterNumber = (byte)(x + 1);
                biquadEq.IsActive = false;
                biquadEq.Q = 1.414;
                outputChannel.RoomEqs.Add(biquadEq);
            }

            // Default Speaker EQ's
            for (int x = 0; x < 8; x++)
            {
                // Add 8 biquad EQ's
                DeviceBiquadEq biquadEq = new DeviceBiquadEq();
                biquadEq.Order = BiquadEqOrders.Second;
                biquadEq.Type = BiquadEqTypes.Parametric;
                biquadEq.Frequency = 1000;
                biquadEq.Gain = 0;
                biquadEq.FilterNumber = (byte)(x + 1);
                biquadEq.IsActive = false;
                biquadEq.Q = 1.414;
                outputChannel.SpeakerEqs.Add(biquadEq);
            }

            return outputChannel;
        }
    }
}
