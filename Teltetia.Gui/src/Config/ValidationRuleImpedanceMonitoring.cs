/*
 * Checks the impedance monitoring settings on amplifier output channels and reports each problem
 * as text. The World overload walks three amplifier collections and skips any amplifier whose
 * Primary is set. It passes each remaining amplifier's output channels, with its DeviceType, to
 * the channel overload. That overload applies rules per channel: monitoring needs a zone, ELD
 * conflicts are checked, the VA8600 has a 1–2 kHz band rule, and tone and pink-noise levels are
 * capped by device type. Each returned string becomes its own Error message, whose resolver opens
 * the amplifier's property dialog.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Tool to validate impedance monitoring settings.
    /// </summary>
    public static class ValidationRuleImpedanceMonitoring
    {      
        /// <summary>
        /// Validates the world's amplifiers for impedance monitoring configuration. Checks only amplifier that have no assigned primaries.
        /// </summary>
        /// <param name="world"></param>
        /// <returns>List of validation messages about invalid impedance monitoring configuration.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Collects messages for all three amplifier families; an empty list means no problem
            // was found on any checked amplifier.
            List<ValidationMessage> result = new List<ValidationMessage>();
            // The three loops share one shape and differ only in the collection and the DeviceType
            // passed on. The DeviceType selects the VA8600-only band rule and the per-type tone
            // and pink-noise limits.
            foreach (VA8600 amplifier in world.VA8600s)
            {
                if (amplifier.Primary == null) // Check amplifier with no assigned primaries.
                {
                    // ToList builds a List so the channel overload can index the channels.
                    List<String> messages = Validate(DeviceType.VA8600, amplifier.OutputChannels.ToList());                    
                    foreach (string message in  messages)
                    {
                        // One message is added per returned string, so a single amplifier can
                        // appear several times in the result.
                        result.Add(new ValidationMessage(ValidationMessageType.Error,
                                                        amplifier,
                                                        message,
                                                        new ValidationManualResolver(ManualResolver)));
                    }

                }
            }

            foreach (VA8150CV amplifier in world.VA8150CVs)
            {
                if (amplifier.Primary == null) // Check amplifier with no assigned primaries.
                {
                    List<String> messages = Validate(DeviceType.VA8150CV, amplifier.OutputChannels.ToList());
                    foreach (string message in messages)
                    {
                        result.Add(new ValidationMessage(ValidationMessageType.Error,
                                                        amplifier,
                                                        message,
                                                        new ValidationManualResolver(ManualResolver)));
                    }
                }
            }

            foreach (VA4300CV amplifier in world.VA4300CVs)
            {
                if (amplifier.Primary == null) // Check amplifier with no assigned primaries.
                {
                    List<String> messages = Validate(DeviceType.VA4300CV, amplifier.OutputChannels.ToList());
                    foreach (string message in messages)
                    {
                        result.Add(new ValidationMessage(ValidationMessageType.Error,
                                                        amplifier,
                                                        message,
                                                        new ValidationManualResolver(ManualResolver)));
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Validates a networked amplifier processor device for impedance monitoring configuration.
        /// </summary>
        /// <param name="deviceType"></param>
        /// <param name="outputChannels"></param>
        /// <returns></returns>
        public static List<string> Validate(DeviceType deviceType, List<DeviceAudioOutputChannel> outputChannels)
        {
            // Each channel is checked on its own and can add several messages. A channel's
            // messages appear in rule order before those of the next channel.
            List<string> result = new List<string>();

            for (int i = 0; i < outputChannels.Count && i < outputChannels.Count; ++i)
            {
                // Monitoring is enabled but the channel has neither a Zone nor an EmergencyZone;
                // the message is formatted with the channel name.
                if (outputChannels[i].Zone==null && outputChannels[i].EmergencyZone == null && outputChannels[i].ImpedanceMonitoringData.EnableMonitoring)
                {
                    String message = string.Format(Resources.IdValidationZoneMustBeAssignedToOutputChannelForImpedanceMonitoring, outputChannels[i].Name);
                    result.Add(message);
                }
                
                
                // An ELD count above zero gates the two ELD rules that follow; channels without an
                // ELD skip straight to the device and level checks.
                bool hasAnEldsAllocated = outputChannels[i].EldCount > 0;
                if (hasAnEldsAllocated)
                {
                    // With an ELD on the channel and monitoring on, pink noise is reported as an
                    // error, whatever its level.
                    if (outputChannels[i].ImpedanceMonitoringData.EnableMonitoring && outputChannels[i].ImpedanceMonitoringData.StimulusSource == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator)
                    {
                        String message = string.Format(Resources.IdPinkNoiseCanNotBeUsedWithAndELDAssignedOnChannel,outputChannels[i].Name);
                        result.Add(message);
                    }

                    // With the tone generator, every band whose centre is above 15000 Hz is
                    // reported, numbered from 1. For example, index 2 at 16000 Hz gives "band 3",
                    // while exactly 15000 Hz passes.
                    if (    outputChannels[i].ImpedanceMonitoringData.EnableMonitoring & hasAnEldsAllocated
                            &&outputChannels[i].ImpedanceMonitoringData.StimulusSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
                    {
                        // Tones only uses 15kHz.
                        for (int j = 0; j < outputChannels[i].ImpedanceMonitoringData.Bands.Count; ++j)
                        {
                            ImpedanceMonitoringBandData band = outputChannels[i].ImpedanceMonitoringData.Bands[j];
                           

                            if (band.CentreFrequency > 15000)
                            {
                                String message = String.Format(Resources.IdCentreFrequencyOnBandInChannelIsGreaterThan15kHzAndWillInterfereWithTheELD, j + 1, outputChannels[i].Name);
                                result.Add(message);
                            }
                        }
                    }
                }
 
                // On the VA8600 only, any monitored band whose span reaches into the 1 kHz to 2
                // kHz range is reported. This applies whatever the stimulus source or ELD state.
                if (deviceType == DeviceType.VA8600)
                {
                    if (outputChannels[i].ImpedanceMonitoringData.EnableMonitoring)
                    {
                        for (int j = 0; j < outputChannels[i].ImpedanceMonitoringData.Bands.Count; ++j)
                        {
                            ImpedanceMonitoringBandData band = outputChannels[i].ImpedanceMonitoringData.Bands[j];
                            uint lowerFrequency = band.CentreFrequency - (band.BandWidth / 2);
                            // The band's span is centre ± half the bandwidth, and it overlaps when
                            // the upper edge is above 1000 and the lower edge below 2000. Example:
                            // centre 1500, width 400 gives 1300–1700 and is flagged. Centre 800,
                            // width 400 gives an upper edge of exactly 1000 and passes.
                            if ((band.CentreFrequency + (band.BandWidth / 2)) > 1000.0f && lowerFrequency < 2000.0f)
                            {
                                String message = String.Format(Resources.IdValidationErrorBandFrequenciesInChannelIsBetween1kHzto2kHz, j + 1, outputChannels[i].Name);
                                result.Add(message);
                            }
                        }
                    }
                }

                // The level limits apply whenever monitoring is on, whether or not an ELD is
                // present.
                if(outputChannels[i].ImpedanceMonitoringData.EnableMonitoring)
                {
                    if (outputChannels[i].ImpedanceMonitoringData.StimulusSource == ImpedanceMonitoringStimulusSource.ToneGenerator)
                    {
                        // The limit is looked up once per channel for the device type. Each band's
                        // tone level must not exceed it; a level equal to the limit passes. The
                        // message carries the 1-based band number, the channel name and the limit.
                        float maxToneLevel = ImpedanceMonitoringDefaultAndLimits.GetMaxToneLevel(deviceType);
                        for (int j = 0; j < outputChannels[i].ImpedanceMonitoringData.Bands.Count; ++j)
                        {
                            ImpedanceMonitoringBandData band = outputChannels[i].ImpedanceMonitoringData.Bands[j];
                            if (band.ToneGeneratorLevel > maxToneLevel)
                            {
                                String message = String.Format(Resources.IdValidationErrorImpedanceMonitoringToneLevelToHigh, j + 1, outputChannels[i].Name, maxToneLevel);
                                result.Add(message);
                            }
                        }
                    }

                    if (outputChannels[i].ImpedanceMonitoringData.StimulusSource == ImpedanceMonitoringStimulusSource.PinkNoiseGenerator)
                    {
                        // Pink noise is checked once per channel against SchedulePinkNoiseLevel,
                        // not per band.
                        float maxPinkNoiseLevel = ImpedanceMonitoringDefaultAndLimits.GetMaxPinkNoiseLevel(deviceType);
                        if (outputChannels[i].ImpedanceMonitoringData.SchedulePinkNoiseLevel > maxPinkNoiseLevel)
                        {
                            String message = string.Format(Resources.IdValidationErrorImpedanceMonitoringPinkNoiseLevelToHigh, outputChannels[i].Name, maxPinkNoiseLevel);
                            result.Add(message);
                        }
                    }
                }
            }            
            // Empty when every channel passes or when outputChannels is empty.
            return result;
        }

        /// <summary>
        /// Every message built by the World overload uses this resolver. It casts the message
        /// entity with as to HardwareDevice and opens the property dialog for it.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            Gui.Dialogs.DialogController.ShowPropertyDialogFor(message.Entity as HardwareDevice);
        }
    }
}
