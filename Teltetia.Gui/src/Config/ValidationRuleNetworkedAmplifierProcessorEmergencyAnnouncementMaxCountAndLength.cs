/*
 * Limits the emergency announcements each primary networked amplifier processor may play: more
 * than 20 distinct announcements, more than 24 distinct audio files, or more than 300 seconds of
 * audio in total each produce an error on that processor. For every program source of the
 * processor whose lowest output channel has an emergency zone, the emergency-zone inputs, IM16
 * inputs and virtual inputs of every LSI are searched for inputs driving that zone. ManualResolver
 * opens the processor's property dialog.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Gui.AudioFiles;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    public static class ValidationRuleNetworkedAmplifierProcessorEmergencyAnnouncementMaxCountAndLength
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            List<AudioFileStatus> audioFileStatuses = new List<AudioFileStatus>(); // List of unique audio files assigned to emergency announcements.
            List<EmergencyMessage> emergencyMessages = new List<EmergencyMessage>();       // List of unique emergency announcements assigned to logical inputs.

            foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in world.GetPrimaryNetworkedAmplifierProcessors())
            {
                // Both lists are declared once and reused for every processor, so clearing them
                // here keeps announcements and files found for an earlier processor out of this
                // processor's counts.
                audioFileStatuses.Clear();
                emergencyMessages.Clear();
                // The total is reset per processor and only filled in after the scan, from the
                // de-duplicated audio file statuses.
                float emergencyMessageTotalLength = 0;

                // Sources come from the manager for this processor only; a source whose lowest
                // output channel has no emergency zone adds nothing.
                foreach (ANCProgramSource source in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(networkedAmplifierProcessor))
                {
                    // Validation done per emergency zone

                    if (source.LowestOutputChannel.EmergencyZone != null)
                    {
                        // Check to see what is being driven to the output channel emergency zone in each HLI/IM16 and 
                        // use the audio files contained in each input emergency message (if defined) for the validation.

                        foreach (LSI hli in world.LSIs)
                        {
                            // Check HLI inputs

                            foreach (DeviceEmergencyZoneInput emergencyZoneInput in hli.EmergencyZoneInputs)
                            {
                                // An input counts only when it targets the same emergency zone as
                                // the source's lowest output channel and has an emergency message;
                                // inputs without a message are skipped.
                                if (emergencyZoneInput.EmergencyZone == source.LowestOutputChannel.EmergencyZone
                                    && emergencyZoneInput.EmergencyMessage != null)
                                {
                                    // A message reached through several inputs, LSIs or sources is
                                    // stored once, so it counts once toward the limit of 20.
                                    if (!emergencyMessages.Contains(emergencyZoneInput.EmergencyMessage))
                                    {
                                        emergencyMessages.Add(emergencyZoneInput.EmergencyMessage);
                                    }

                                    foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in emergencyZoneInput.EmergencyMessage.EmergencyMessageAudioFiles)
                                    {
                                        // A file whose status comes back null is skipped and adds
                                        // neither to the file count nor to the length; a status
                                        // already listed is not added again, so a file shared by
                                        // two messages is measured once.
                                        AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(emergencyMessageAudioFile.AudioFile);
                                        if (audioFileStatus != null && !audioFileStatuses.Contains(audioFileStatus))
                                        {
                                            audioFileStatuses.Add(audioFileStatus);
                                        }
                                    }
                                }
                            }

                            // Check IM16 inputs

                            IM16 im16 = hli.OptionModule as IM16;
                            // The option module is used only when it is an IM16; any other module,
                            // or none, gives null here and its inputs are not checked.
                            if (im16 != null)
                            {
                                foreach (LSIInput im16Input in im16.Inputs)
                                {
                                    // Same matching and de-duplication as for the LSI
                                    // emergency-zone inputs above.
                                    if (im16Input.EmergencyZone == source.LowestOutputChannel.EmergencyZone
                                        && im16Input.EmergencyMessage != null)
                                    {
                                        if (!emergencyMessages.Contains(im16Input.EmergencyMessage))
                                        {
                                            emergencyMessages.Add(im16Input.EmergencyMessage);
                                        }

                                        foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in im16Input.EmergencyMessage.EmergencyMessageAudioFiles)
                                        {
                                            AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(emergencyMessageAudioFile.AudioFile);
                                            if (audioFileStatus != null && !audioFileStatuses.Contains(audioFileStatus))
                                            {
                                                audioFileStatuses.Add(audioFileStatus);
                                            }
                                        }
                                    }
                                }
                            }

                            // Check virtual inputs

                            foreach (LSIInput lsiInput in hli.VirtualInputs)
                            {
                                // Virtual inputs follow the same rule, so one message can be
                                // collected from all three input kinds of the same LSI.
                                if (lsiInput.EmergencyZone == source.LowestOutputChannel.EmergencyZone
                                    && lsiInput.EmergencyMessage != null)
                                {
                                    if (!emergencyMessages.Contains(lsiInput.EmergencyMessage))
                                    {
                                        emergencyMessages.Add(lsiInput.EmergencyMessage);
                                    }

                                    foreach (EmergencyMessageAudioFile emergencyMessageAudioFile in lsiInput.EmergencyMessage.EmergencyMessageAudioFiles)
                                    {
                                        AudioFileStatus audioFileStatus = AudioFileService.GetAudioFileStatus(emergencyMessageAudioFile.AudioFile);
                                        if (audioFileStatus != null && !audioFileStatuses.Contains(audioFileStatus))
                                        {
                                            audioFileStatuses.Add(audioFileStatus);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                // Too many emergency announcements

                if (emergencyMessages.Count > 20)
                {
                    // The check is a strict greater-than: 20 distinct announcements pass and 21
                    // raise this error; the limit is also passed into the resource text.
                    ValidationMessage vm = new ValidationMessage(
                        ValidationMessageType.Error,
                        networkedAmplifierProcessor,
                        string.Format(Resources.IdEmergencyAnnouncementsTooMany, 20),
                        null,
                        ManualResolver);
                    messages.Add(vm);
                }

                // Too many audio files

                if (audioFileStatuses.Count > 24)
                {
                    // As above, 25 or more distinct audio files fail; the three checks are
                    // independent, so one processor can get up to three errors.
                    ValidationMessage vm = new ValidationMessage(
                        ValidationMessageType.Error,
                        networkedAmplifierProcessor,
                        string.Format(Resources.IdTooManyEmergencyAudioFiles, 24),
                        null,
                        ManualResolver);
                    messages.Add(vm);
                }

                // Emergency announcements too long

                foreach (AudioFileStatus audioFileStatus in audioFileStatuses)
                {
                    // Lengths are summed over distinct statuses only; for example files of 120,
                    // 100 and 90 seconds give 310, which exceeds the limit.
                    emergencyMessageTotalLength += audioFileStatus.LengthInSeconds;
                }

                // A total of exactly 300 seconds passes; only a longer total is reported.
                if (emergencyMessageTotalLength > 300f)
                {
                    ValidationMessage vm = new ValidationMessage(
                        ValidationMessageType.Error,
                        networkedAmplifierProcessor,
                        string.Format(Resources.IdEmergencyAnnouncementsTooLong, 300f),
                        null,
                        ManualResolver);
                    messages.Add(vm);
                }
            }
            return messages;
        }

        public static void ManualResolver(ValidationMessage message)
        {
            // The resolver acts only when the message's entity is a networked amplifier processor;
            // for any other entity it does nothing.
            if (message.Entity is NetworkedAmplifierProcessor)
            {
                DialogController.ShowPropertyDialogFor(message.Entity as NetworkedAmplifierProcessor);
            }
        }
    }
}
