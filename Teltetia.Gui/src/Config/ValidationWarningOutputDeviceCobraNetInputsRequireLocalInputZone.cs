/*
 * Warns when an output channel takes local CobraNet input but is assigned to a zone without
 * LocalInput set. Validate first scans every networked amplifier processor in the world, skipping
 * failover channels, and then every VO4. Each offending channel gives one warning, attached to the
 * owning device, so ManualResolver opens that device's dialog.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningOutputDeviceCobraNetInputsRequireLocalInputZone
    {
        /// <summary>
        /// Validates VA8600 and VO4 device output channels and averts to potential configuration that might've inadvertently resulted in a warning such does not have the ability to identify locally based on configuration.
        /// </summary>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // check all output devices in the world
            foreach (NetworkedAmplifierProcessor outputDevice in world.GetNetworkedAmplifierProcessors())
            {
                foreach (DeviceAudioOutputChannel outputChannel in outputDevice.OutputChannels)
                {
                    // Channels without a zone are not checked. IsFailoverChannel is given
                    // ChannelNumber minus one, so channel 1 is checked as index 0.
                    if (outputChannel.LocalCobraNetInputEnabled && outputChannel.Zone != null && !NetworkedAmplifierProcessorManager.IsFailoverChannel(outputDevice, outputChannel.ChannelNumber - 1))
                    {
                        if (!outputChannel.Zone.LocalInput)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Warning, outputDevice, string.Format(Resources.IdOutputChannelCobraNetEnabledWithInvalidZone, outputChannel.ChannelNumber), null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                }
            }

            // check all VO4 devices
            foreach (VO4 outputDevice in world.VO4s)
            {
                foreach (DeviceAudioOutputChannel outputChannel in outputDevice.OutputChannels)
                {
                    // VO4 channels have no failover exclusion; only the CobraNet and zone
                    // conditions apply.
                    if (outputChannel.LocalCobraNetInputEnabled && outputChannel.Zone != null)
                    {
                        if (!outputChannel.Zone.LocalInput)
                        {
                            // The channel number goes into the text because the message is
                            // attached to the device, not to the channel.
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Warning, outputDevice, string.Format(Resources.IdOutputChannelCobraNetEnabledWithInvalidZone, outputChannel.ChannelNumber), null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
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
