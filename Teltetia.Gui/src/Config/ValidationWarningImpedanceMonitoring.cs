/*
 * Warns about networked amplifier processors in a world that have no Primary and trigger failover
 * on impedance monitoring faults, but have impedance monitoring off on every primary channel.
 * Validate gathers the world's VA8600, VA8150CV and VA4300CV devices into one list, scans the
 * primary channels of each qualifying device, and adds at most one warning per device.
 * ManualResolver opens that device's dialog.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public class ValidationWarningImpedanceMonitoring
    {
        /// <summary>
        /// Validates that amplifiers whose impedance monitoring faults trigger failover have impedance monitoring enabled on at least one primary channel.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            List<NetworkedAmplifierProcessor> allNetworkedAmplifierProcessors = new List<NetworkedAmplifierProcessor>();
            allNetworkedAmplifierProcessors.AddRange(world.VA8600s);
            allNetworkedAmplifierProcessors.AddRange(world.VA8150CVs);
            allNetworkedAmplifierProcessors.AddRange(world.VA4300CVs);
           
            // check all output devices in the world
            foreach (NetworkedAmplifierProcessor outputDevice in allNetworkedAmplifierProcessors)
            {
                // Only devices with no Primary and with ImpedanceMonitoringFaultTriggersFailover
                // set are checked; all others are skipped.
                if (outputDevice.Primary == null && outputDevice.ImpedanceMonitoringFaultTriggersFailover == true)
                {
                    bool impedanceMonitoringEnabled = false;
                    foreach (DeviceAudioOutputChannel outputChannel in outputDevice.OutputChannels)
                    {
                        // Channels that NetworkedAmplifierProcessorManager.IsPrimaryChannel
                        // rejects are ignored, even if monitoring is enabled on them.
                        if (NetworkedAmplifierProcessorManager.IsPrimaryChannel(outputDevice, outputChannel))
                        {
                            if (outputChannel.ImpedanceMonitoringData.EnableMonitoring ==  true)
                            {
                                impedanceMonitoringEnabled = true;
                                // One monitored primary channel is enough, so the scan stops
                                // early.
                                break;
                            }
                        }
                    }
                    if (!impedanceMonitoringEnabled)
                    {
                        validationMessages.Add(new ValidationMessage(ValidationMessageType.Warning, outputDevice, string.Format(Resources.IdValidationWarningImpedanceMonitoringFaultTriggersFailoverNeedsMonitoringEnabledOnChannel), ManualResolver));
                    }
                }
            }
            return validationMessages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
