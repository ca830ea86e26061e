/*
 * Brings the VA2060 and VA4030 small amplifiers in every world to a fixed input-channel count: two
 * for a VA2060, four for a VA4030. Execute checks only the count, and CreateInputChannel builds
 * each replacement channel with default settings and five inactive EQ filters. A device whose
 * count already matches keeps its channels untouched, whatever they contain.
 */
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.DataLayer.Database
{
    internal class CheckSmallAmpInputChannels : BaseCommand
    {
        #region Private Functions
        /// <summary>
        /// Builds one unsaved input channel owned by hardwareDevice, with the compressor/limiter
        /// off, line level, zero gain trims and no page code; channelNumber is 1-based and also
        /// used as the bundle channel.
        /// </summary>
        static DeviceAudioInputChannel CreateInputChannel(SmallAmplifier hardwareDevice, byte channelNumber)
        {
            DeviceAudioInputChannel inputChannel = new DeviceAudioInputChannel();
            inputChannel.HardwareDevice = hardwareDevice;
            inputChannel.Name = Resources.IdInputChannel;
            inputChannel.CompLimiterAttack = 10.0;
            inputChannel.CompLimiterRatio = 2;
            inputChannel.CompLimiterRelease = 1000.0;
            inputChannel.CompLimiterEnabled = false;
            inputChannel.CompLimiterThreshold = 0.0;
            inputChannel.CompLimiterSoftKnee = false;
            inputChannel.Description = Resources.IdInputChannel;
            inputChannel.ChannelNumber = channelNumber;
            inputChannel.InputChannelType = InputChannelType.User;
            inputChannel.InputGainTrim = 0.0;
            inputChannel.InputLevelType = InputLevelType.Line;
            // Replaces the plain name set above with the resource text, a space and the channel
            // number, so channel 2 gets the resource text followed by " 2"; the description keeps
            // the plain resource text.
            inputChannel.Name = string.Format("{0} {1}", Resources.IdInputChannel, channelNumber);
            inputChannel.FinalLevelTrim = 0d;
            inputChannel.BundleChannel = channelNumber;
            inputChannel.PhantomPower = false;
            inputChannel.PageCode = null;
            inputChannel.PreambleGainTrim = 0;
            // Adds five filter slots numbered 1 to 5, each a second-order low-pass at 1000 with Q
            // 1.414 and no gain, all inactive so they do not change the audio until enabled.
            for (int i = 0; i < 5; i++)
            {
                DeviceBiquadEq biquadEQ = new DeviceBiquadEq();
                biquadEQ.Order = BiquadEqOrders.Second;
                biquadEQ.Type = BiquadEqTypes.LowPass;
                biquadEQ.Frequency = 1000.0;
                biquadEQ.Gain = 0.0;
                biquadEQ.FilterNumber = (byte)(i + 1);
                biquadEQ.IsActive = false;
                biquadEQ.Q = 1.414;

                inputChannel.BiquadEqs.Add(biquadEQ);
            }

            return inputChannel;
        }
        #endregion

        public override void Execute()
        {
            foreach (World world in Universe.Worlds)
            {
                foreach (VA2060 lsi in world.VA2060s)
                {
                    // Any count other than 2, including 0 or 3, drops every existing channel and
                    // its settings, then rebuilds channels 1 and 2 from defaults.
                    if (lsi.InputChannels.Count != 2)
                    {
                        lsi.InputChannels.Clear();
                        for (byte j = 1; j <= 2; j++)
                        {
                            var inputChannel = CreateInputChannel(lsi, j);
                            lsi.InputChannels.Add(inputChannel);
                        }
                    }
                }
                foreach (VA4030 lsi in world.VA4030s)
                {
                    // Same rule for the VA4030 with four channels: a device holding 3 or 5
                    // channels is cleared and rebuilt as channels 1 to 4.
                    if (lsi.InputChannels.Count != 4)
                    {
                        lsi.InputChannels.Clear();
                        for (byte j = 1; j <= 4; j++)
                        {
                            var inputChannel = CreateInputChannel(lsi, j);
                            lsi.InputChannels.Add(inputChannel);
                        }
                    }
                }
            }
        }
    }
}
