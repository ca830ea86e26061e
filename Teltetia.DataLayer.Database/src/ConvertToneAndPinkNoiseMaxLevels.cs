/*
 * Clamps stored impedance monitoring and pilot tone levels on every output channel of each
 * networked amplifier processor to the limits defined for that device's type. Tone generator and
 * pink noise levels only get an upper bound, while the pilot tone is held between a minimum and a
 * maximum, and only on channels whose ELD type is Tone. Values already in range are left
 * unchanged, and no config change is signalled.
 */
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Command class used to set the values of the Impedance monitoring objects to their maximum value if they exceed it during the upgrade
    /// </summary>
    internal class ConvertToneAndPinkNoiseMaxLevels : BaseCommand
    {
        /// <summary>
        /// Execute 
        /// </summary>
        public override void Execute()
        {
            foreach (World world in Universe.Worlds)
            {
                var devices = world.GetNetworkedAmplifierProcessors();
                foreach (var device in devices)
                {
                    foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                    {
                        foreach (var band in oc.ImpedanceMonitoringData.Bands)
                        {
                            // Each band is compared with the maximum for this device type; a band
                            // above it is lowered to exactly that maximum, a lower band keeps its
                            // value.
                            if (band.ToneGeneratorLevel > ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(device.DeviceType))
                            {
                                band.ToneGeneratorLevel = ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(device.DeviceType);
                            }
                        }

                        if (oc.ImpedanceMonitoringData.SchedulePinkNoiseLevel > ImpedanceMonitoringDefaultAndLimits.GetMaxPinkNoiseLevel(device.DeviceType))
                        {
                            oc.ImpedanceMonitoringData.SchedulePinkNoiseLevel = ImpedanceMonitoringDefaultAndLimits.GetMaxPinkNoiseLevel(device.DeviceType);
                        }

                        // Pilot tone limits are applied only when the channel uses tone-based ELD;
                        // channels of other ELD types keep their stored level even if it is out of
                        // range.
                        if (oc.ELDType == ELDType.Tone)
                        {
                            // assure the ELD pilot tone is within the min and max level
                            if (oc.Pld.Level > ELDDefaultAndLimits.GetPilotToneMaxLevel(device.DeviceType))
                            {
                                oc.Pld.Level = ELDDefaultAndLimits.GetPilotToneMaxLevel(device.DeviceType);
                            }

                            // The minimum is checked after the maximum, so if a type's minimum
                            // were above its maximum the level would end at the minimum.
                            if (oc.Pld.Level < ELDDefaultAndLimits.GetPilotToneMinLevel(device.DeviceType))
                            {
                                oc.Pld.Level = ELDDefaultAndLimits.GetPilotToneMinLevel(device.DeviceType);
                            }
                        }
                    }
                }
            }
        }
    }
}
