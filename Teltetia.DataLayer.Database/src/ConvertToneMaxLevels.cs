/*
 * Caps the tone generator level of every impedance monitoring band on every output channel of each
 * networked amplifier processor, in all worlds, at the maximum allowed for that device's type. The
 * config-changed flag is not set here.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;

namespace Teltetia.DataLayer.Database
{
    internal class ConvertToneMaxLevels : BaseCommand
    {
        public override void Execute()
        {
            // Iterate through all the loaded worlds looking for any VO4e channels whether in Stand-Alone mode or not
            foreach (World world in Universe.Worlds)
            {
                List<NetworkedAmplifierProcessor> netAmps = world.GetNetworkedAmplifierProcessors();

                foreach (NetworkedAmplifierProcessor netAmp in netAmps)
                {
                    foreach (DeviceAudioOutputChannel outputChannel in netAmp.OutputChannels)
                    {
                        foreach (ImpedanceMonitoringBandData impedanceData in outputChannel.ImpedanceMonitoringData.Bands)
                        {
                            // The maximum depends on the device type, so the same level may be
                            // kept on one amplifier and lowered on another. A level equal to the
                            // maximum is left as is, and only values above it are replaced by the
                            // cap.
                            if (impedanceData.ToneGeneratorLevel > ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(netAmp.DeviceType))
                            {
                                impedanceData.ToneGeneratorLevel = ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(netAmp.DeviceType);
                            }
                        }
                    }
                }
            }
        }
    }
}
