/*
 * Raises warnings for primary networked amplifier processors in two passes. The first pass looks
 * for ELDs with an empty location or one equal to the Unknown resource text (ignoring case), and
 * for PLDs with an empty location on channels whose ELD type is neither PLD1 nor None. The second
 * pass compares, over PLD1 channels only, the configured ELD count with the ELDs actually
 * assigned. Every warning points at the amplifier, and the shared resolver opens its property
 * dialog.
 */
using System.Collections.Generic;
using Teltetia.Resource;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningELDAssignmentAndLocation
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            List<NetworkedAmplifierProcessor> amps = world.GetPrimaryNetworkedAmplifierProcessors();

            foreach (NetworkedAmplifierProcessor amp in amps)
            {
                // Once a channel gives a location warning, the rest of this amplifier's channels
                // are skipped, so location warnings come from at most one channel per amplifier.
                bool haveLocationErrors = false;

                foreach (DeviceAudioOutputChannel channel in amp.OutputChannels)
                {
                    foreach (ELD eld in channel.ELDs)
                    {
                        if (string.IsNullOrEmpty(eld.Location) || eld.Location.Equals(Resources.IdUnknown, System.StringComparison.OrdinalIgnoreCase))
                        {
                            haveLocationErrors = true;
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp, 
                                Resources.IdELDUnfilledOrUnknownLocation, ManualResolver);
                            messages.Add(message);
                            // One bad ELD is enough for this channel. Its PLD is still checked
                            // below, so one channel can give both an ELD and a PLD warning.
                            break;
                        }
                    }
                    if (channel.ELDType != ELDType.PLD1 && channel.ELDType != ELDType.None &&
                         channel.Pld != null)
                    {
                        if (string.IsNullOrEmpty(channel.Pld.Location))
                        {
                            haveLocationErrors = true;
                            ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                                Resources.IdPLDUnfilledOrUnknownLocation, ManualResolver);
                            messages.Add(message);
                            // Leaves the channel loop directly; the haveLocationErrors check below
                            // handles the case where only the ELD check fired.
                            break;
                        }
                    }

                    if (haveLocationErrors)
                    {
                        break;
                    }
                }
            }

            int eldCount = 0;
            int eldCountActual = 0;

            foreach (NetworkedAmplifierProcessor amp in amps)
            {
                // Reset for each amplifier; the counters are declared outside the loop but carry
                // nothing across amplifiers.
                eldCount = 0;
                eldCountActual = 0;
                foreach (DeviceAudioOutputChannel channel in amp.OutputChannels)
                {
                    if (channel.ELDType == ELDType.PLD1)
                    {
                        eldCount += channel.EldCount;
                        eldCountActual += channel.ELDs.Count;
                    }
                }

                // For example, PLD1 channels with EldCount 4 and 2 but 3 and 2 assigned ELDs give
                // 5 actual against 6 expected. The format receives the actual count first, then
                // the expected one.
                if (eldCountActual != eldCount)
                {
                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, amp,
                        string.Format(Resources.IdELDExpectedQtyNotAchieved, eldCountActual, eldCount), ManualResolver);
                    messages.Add(message);
                }
            }

            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            if (message.Entity is NetworkedAmplifierProcessor)
            {
                DialogController.ShowPropertyDialogFor(message.Entity as NetworkedAmplifierProcessor);
            }
        }
    }
}
