/*
 * Warns about each primary networked amplifier processor that has ELD fault failover switched on
 * but no qualifying channel with an ELD or PLD. The wording depends on the device type's PLD
 * support, and the resolver opens the amplifier's property dialog.
 */
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningELDFaultTriggersFailoverRequiresELDsToBeAssigned
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            List<NetworkedAmplifierProcessor> amps = world.GetPrimaryNetworkedAmplifierProcessors();
            foreach (NetworkedAmplifierProcessor amp in amps)
            {
                if (amp.ELDFaultTriggersFailover)
                {
                    bool haveAnELDForFailover = false;
                    foreach (DeviceAudioOutputChannel channel in amp.OutputChannels)
                    {
                        // A channel qualifies when it is a primary channel of this amplifier; in
                        // Chassis failover mode every channel qualifies.
                        if (NetworkedAmplifierProcessorManager.IsPrimaryChannel(amp, channel) || amp.FailoverMode == AmplifierFailoverMode.Chassis)
                        {
                            // A qualifying channel counts as covered if its ELD count is positive
                            // or its ELD type is a PLD type, and the first covered channel ends
                            // the search.
                            if (channel.EldCount > 0)
                            {
                                haveAnELDForFailover = true;
                                break;
                            }
                            else if (ELDDefaultAndLimits.IsPLD(channel.ELDType))
                            {
                                haveAnELDForFailover = true;
                                break;
                            }
                        }
                    }

                    // Also true when the amplifier has no output channels or none of them
                    // qualifies.
                    if (!haveAnELDForFailover)
                    {
                        // There are three texts. PLD2-capable devices get the ELD1s/PLD2s wording,
                        // other PLD-capable devices the ELD1s/PLD1s wording, and devices without
                        // PLD support the ELD1s-only wording. For example, a type where
                        // SupportsPLDs is true but SupportsPLD2 is false gets the PLD1 text.
                        if (ELDDefaultAndLimits.SupportsPLDs(amp.DeviceType))
                        {
                            if (ELDDefaultAndLimits.SupportsPLD2(amp.DeviceType))
                            {
                                ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                                    Resources.IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD2sHaveBeenAssignedToThisDevice, null, ManualResolver);
                                messages.Add(message);
                            }
                            else
                            {
                                ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                                    Resources.IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD1sHaveBeenAssignedToThisDevice, null, ManualResolver);
                                messages.Add(message);
                            }
                        }
                        else
                        {
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                                    Resources.IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sHaveBeenAssignedToThisDevice, null, ManualResolver);
                            messages.Add(message);
                        }
                    }
                }
            }
            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as NetworkedAmplifierProcessor);
        }
    }
}
