/*
 * Reports telco lines whose call actions lead to paging priorities that have no preamble with an
 * audio file. For each line of a device, FindPagingPrioritiesRequiringPreambles gathers the
 * distinct priorities that need a preamble. Validate then looks up each priority in the line's
 * sorted preamble list through PreambleManager and adds an error for every priority that has no
 * preamble or no audio. ManualResolver opens the property dialog of the hardware device stored on
 * the message.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleTelcoDevicePreambleSelection
    {
        /// <summary>
        /// Adds at most one error per distinct required priority per line. A device with no lines,
        /// or with only disabled lines, gives an empty list.
        /// </summary>
        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (TelcoLine line in device.Lines)
            {
                List<byte> requiredPreamblePriorities = FindPagingPrioritiesRequiringPreambles(line);
                // The preambles are fetched once per line and reused for every priority lookup on
                // that line.
                SortedPreambleList preambles = PreambleManager.GetTelcoLinePreambles(line);

                foreach (byte requiredPreamblePriority in requiredPreamblePriorities)
                {
                    Preamble preamble = PreambleManager.FindPreambleByPriority(preambles, requiredPreamblePriority);

                    // A preamble that exists but has no AudioFile counts as missing, so both cases
                    // produce the same message.
                    if (preamble == null || preamble.AudioFile == null)
                    {
                        // an error has been found where there isn't a matching preamble for the the required paging priority on a 
                        // page code or an emergency page code that play the preamble

                        string message = string.Format(Resources.IdTelcoLineMustHaveaAPreambleSetForPriorityUsed, line.LineNumber, requiredPreamblePriority);
                        // The message is attached to line.HardwareDevice rather than to the line,
                        // so the resolver opens the device dialog and the text carries the line
                        // number.
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, line.HardwareDevice, message, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Returns an empty list for a disabled line, or for one whose call actions have no control
        /// input. The list holds no duplicates because every add is guarded by Contains. Example: a
        /// user-supplied page code action in a world whose live page codes use priorities 10 and
        /// 20, plus a fixed emergency page code at 220 with PlayPreamble set, gives [10, 20, 220].
        /// </summary>
        public static List<byte> FindPagingPrioritiesRequiringPreambles(TelcoLine line)
        {
            List<byte> requiredPreamblePriorities = new List<byte>();

            if (line.Enabled)
            {
                // These flags make sure each world-wide priority list is merged at most once per
                // line, however many user-supplied actions the line has.
                bool normalVoicePromptEnabled = false;
                bool emergencyVoicePromptEnabled = false;

                foreach (CallAction callAction in line.CallActions)
                {
                    if (callAction.ControlInput != null)
                    {
                        // Both the page code check and the emergency page code check below run for
                        // every action with a control input, so one action can add to both.
                        PageCodeLogicEvent pageCodeLogicEvent = callAction.ControlInput.GetLogicEvent<PageCodeLogicEvent>();
                        if (pageCodeLogicEvent != null)
                        {
                            // check if the logic event is a 'Normal Voice Prompt' assignment
                            if (LogicEventManager.IsUserSuppliedPagingEvent(pageCodeLogicEvent))
                            {
                                // check for any page codes that are used with 'Normal Voice Prompt' for this pust
                                if (normalVoicePromptEnabled == false)
                                {
                                    // A user-supplied paging event has no single fixed page code,
                                    // so all of the world's live page code priorities are added.
                                    List<byte> emergencyPagingPriorities = WorldManager.GetWorldLivePageCodePriorityList(line.HardwareDevice.World);
                                    foreach (byte emergencyPagingPriority in emergencyPagingPriorities)
                                    {
                                        if (!requiredPreamblePriorities.Contains(emergencyPagingPriority))
                                        {
                                            requiredPreamblePriorities.Add(emergencyPagingPriority);
                                        }
                                    }
                                    normalVoicePromptEnabled = true;
                                }
                            }
                            else
                            {
                                PageCode pageCode = pageCodeLogicEvent.PageCode;
                                // A fixed page code needs a preamble only if it is not a recorded
                                // announcement and has PlayPreamble set; a null page code adds
                                // nothing.
                                if (pageCode != null && pageCode.IsRecordedAnnouncement == false && pageCode.PlayPreamble && !requiredPreamblePriorities.Contains(pageCode.PagingPriority))
                                {
                                    requiredPreamblePriorities.Add(pageCode.PagingPriority);
                                }
                            }
                        }

                        EmergencyPageCodeLogicEvent emergencyPageCodeLogicEvent = callAction.ControlInput.GetLogicEvent<EmergencyPageCodeLogicEvent>();
                        if (emergencyPageCodeLogicEvent != null)
                        {
                            // check if the logic event is a 'Normal Voice Prompt' assignment
                            if (LogicEventManager.IsUserSuppliedPagingEvent(emergencyPageCodeLogicEvent))
                            {
                                // check for any page codes that are used with 'Normal Voice Prompt' for this pust
                                if (emergencyVoicePromptEnabled == false)
                                {
                                    // Same as the page code case, but using the world's emergency
                                    // page code priority list.
                                    List<byte> emergencyPagingPriorities = WorldManager.GetWorldEmergencyPageCodePriorityList(line.HardwareDevice.World);
                                    foreach (byte emergencyPagingPriority in emergencyPagingPriorities)
                                    {
                                        if (!requiredPreamblePriorities.Contains(emergencyPagingPriority))
                                        {
                                            requiredPreamblePriorities.Add(emergencyPagingPriority);
                                        }
                                    }
                                    emergencyVoicePromptEnabled = true;
                                }
                            }
                            else
                            {
                                EmergencyPageCode emergencyPageCode = emergencyPageCodeLogicEvent.EmergencyPageCode;
                                if (emergencyPageCode != null)
                                {
                                    // Fixed emergency page codes are not filtered on recorded
                                    // announcement; PlayPreamble alone decides.
                                    if (emergencyPageCode.PlayPreamble && !requiredPreamblePriorities.Contains(emergencyPageCode.PagingPriority))
                                    {
                                        requiredPreamblePriorities.Add(emergencyPageCode.PagingPriority);
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return requiredPreamblePriorities;
        }

        /// <summary>
        /// Opens the property dialog of the entity on the message, which is the hardware device set
        /// in Validate.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
