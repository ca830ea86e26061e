/*
 * Replaces the impedance monitoring settings of every output channel on every networked amplifier
 * processor in all worlds with default values, discarding whatever was stored before. Execute
 * clears each channel's bands, refills them through DefaultBandData, then resets the channel-level
 * schedule, stimulus and alarm options. When at least one device was visited it marks the universe
 * as changed and tells the config server service. DefaultBandData is public and static, so a
 * single band's defaults can also be built outside this command.
 */
using Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// This adds basic impedance monitoring defaults.
    /// </summary>
    internal class ConvertAmplifierImpedanceMonitoringCommand : BaseCommand
    {
        public override void Execute()
        {
            bool success = false;

            foreach (World world in Universe.Worlds)
            {
                // The success flag is set per device, so a device with no output channels still
                // counts as a change.
                foreach (NetworkedAmplifierProcessor device in world.GetNetworkedAmplifierProcessors())
                {
                    // Every output channel is overwritten, including ones the user already
                    // configured; nothing is merged.
                    foreach (DeviceAudioOutputChannel oc in device.OutputChannels)
                    {
                        //Reset the Impedance Monitoring Data
                        oc.ImpedanceMonitoringData.Bands.Clear();
                        // The band count always comes from DeviceType.VA8600 whatever the actual
                        // device is, while the band defaults use the real device type.
                        for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8600); i++)
                        {
                            // Band indexes run from 0, and DefaultBandData turns index 0 into the
                            // band named with suffix 1.
                            var bandData = DefaultBandData(device, i);
                            oc.ImpedanceMonitoringData.Bands.Add(bandData);
                        }
                        // Monitoring starts disabled while alarms, commissioning and assisted
                        // commissioning are on, so the channel is ready to commission but not yet
                        // monitored.
                        oc.ImpedanceMonitoringData.AveragingLengthInSamples   = ImpedanceMonitoringAveragingLength.Byte4;
                        oc.ImpedanceMonitoringData.BackgroundEffect           = ImpedanceMonitoringBackgroundEffect.Mute;
                        oc.ImpedanceMonitoringData.EnableAlarms               = true;
                        oc.ImpedanceMonitoringData.AdvancedSettings           = false;
                        oc.ImpedanceMonitoringData.EnableMonitoring           = false;
                        oc.ImpedanceMonitoringData.ScheduleEnable             = false;
                        oc.ImpedanceMonitoringData.CommissioningEnable        = true;

                        oc.ImpedanceMonitoringData.ScheduleStartTime          = 0;
                        oc.ImpedanceMonitoringData.ScheduleFinishTime         = 3600;
                        // With the Interval occurrence, a repeat of 0 hours and 15 minutes gives
                        // one run every 15 minutes.
                        oc.ImpedanceMonitoringData.ScheduleOccurrence         = ImpedanceMonitoringOccurence.Interval;
                        oc.ImpedanceMonitoringData.ScheduleRepeatHours        = 0;
                        oc.ImpedanceMonitoringData.ScheduleRepeatMinutes      = 15;
                        // The pink-noise level takes its default from the device's own type id,
                        // unlike the band count above.
                        oc.ImpedanceMonitoringData.SchedulePinkNoiseLevel     = ImpedanceMonitoringDefaultAndLimits.GetDefaultPinkNoiseToneLevel(device.GetDeviceTypeId().DeviceType);
                        oc.ImpedanceMonitoringData.StimulusSource             = ImpedanceMonitoringStimulusSource.PinkNoiseGenerator;
                        oc.ImpedanceMonitoringData.AssistedCommissioning      = true;
                        oc.ImpedanceMonitoringData.SuspendForHighPriorityAudio = true;
                        oc.ImpedanceMonitoringData.ProgramAudioFirst          = false;

                        // Every entry of ScheduleDays is set, whatever the array length, so the
                        // schedule applies on all days.
                        for (int i = 0; i < oc.ImpedanceMonitoringData.ScheduleDays.Length; i++)
                        {
                            oc.ImpedanceMonitoringData.ScheduleDays[i] = true;
                        }
                    }
                    success = true;
                }
            }

            // Nothing is flagged when no networked amplifier processor exists in any world.
            if (success)
            {
                Universe.ConfigChangeMade = true;
                ConfigServerService.ConfigChangeMade();
            }
        }

        /// <summary>
        /// Builds one disabled band for the given device type and zero-based bandIndex; index 2
        /// yields the name from the band resource followed by " 3".
        /// </summary>
        public static ImpedanceMonitoringBandData DefaultBandData(HardwareDevice device, int bandIndex)
        {
            var defaultBandData = new ImpedanceMonitoringBandData();
            defaultBandData.Name = string.Format("{0} {1}", Resources.IdBand, bandIndex + 1);

            //Set each band Centre Frequency
            if (ImpedanceMonitoringDefaultAndLimits.GetDefaultBandWidth(device.DeviceType) != null)
                defaultBandData.BandWidth = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandWidth(device.DeviceType)[bandIndex];

            if (ImpedanceMonitoringDefaultAndLimits.GetDefaultCentreFrequency(device.DeviceType) != null)
                defaultBandData.CentreFrequency = ImpedanceMonitoringDefaultAndLimits.GetDefaultCentreFrequency(device.DeviceType)[bandIndex];

            //All other values are shared between Bands
            defaultBandData.Tolerance                      = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandTolerance(device.DeviceType);
            defaultBandData.NominalImpedance               = 8f;
            defaultBandData.ToneGeneratorLevel             = ImpedanceMonitoringDefaultAndLimits.GetDefaultBandToneLevel(device.DeviceType);
            defaultBandData.Enabled                        = false;
            
            return defaultBandData;
        }
    }
}
