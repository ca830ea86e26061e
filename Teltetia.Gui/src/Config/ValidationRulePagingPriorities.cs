/*
 * Checks a universe's configuration for preamble count limits and paging-priority ranges, and
 * returns every problem found as an error ValidationMessage. Validate looks first at the universe
 * and then at each world. It tests zones, page codes, emergency page codes, scheduled
 * recorded-announcement and user-audio-input events, TTS sequences and nurse call rules against
 * the universe's EmergencyPriorityThreshold. That threshold splits priorities into a regular band
 * below it and an emergency band at or above it. GetFormattedPriorityMessage builds the shared
 * text for regular-band violations, and ManualResolver is attached to each message so the user can
 * open the offending entity's property dialog.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRulePagingPriorities
    {
        /// <summary>
        /// Collects every error instead of stopping at the first, so one pass reports all offending
        /// objects; an empty list means no rule failed. Example: with a threshold of 200, a page
        /// code at priority 200 and an emergency page code at 150 each add one error.
        /// </summary>
        public static List<ValidationMessage> Validate(Universe universe)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // Reused for every message below; each assignment replaces the previous text before it
            // is used.
            string errorMessage = string.Empty;

            // Only the count is compared, and a count equal to PreambleManager.SystemLimit passes.
            if (universe.Preambles.Count > PreambleManager.SystemLimit)
            {
                errorMessage = string.Format(Resources.IdXPreamebleLimitExceeded, Resources.IdUniverse, PreambleManager.SystemLimit);
                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, universe, errorMessage, null, ManualResolver);
                validationMessages.Add(validationMessage);
            }

            // enforce paging priority range rules
            foreach (World world in universe.Worlds)
            {
                // The same limit is applied per world, so a universe under its limit can still
                // report a world that exceeds it.
                if (world.Preambles.Count > PreambleManager.SystemLimit)
                {
                    errorMessage = string.Format(Resources.IdXPreamebleLimitExceeded, Resources.IdWorld, PreambleManager.SystemLimit);
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, errorMessage, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }

                foreach (Zone zone in world.Zones)
                {
                    // Page inhibit thresholds must sit strictly below the emergency threshold. The
                    // message shows the allowed range as 1 to threshold minus one, for example 1
                    // to 199 for a threshold of 200.
                    if (zone.PageInhibitPriorityThreshold >= universe.EmergencyPriorityThreshold)
                    {
                        errorMessage = string.Format(Resources.IdPageInhibitPriorityThresholdIsOutsideTheRange, zone.PageInhibitPriorityThreshold, 1, universe.EmergencyPriorityThreshold - 1);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, zone, errorMessage, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }

                foreach (PageCode pageCode in world.PageCodes)
                {
                    // Regular page codes fail as soon as they reach the emergency band; a priority
                    // equal to the threshold is already out of range.
                    if (pageCode.PagingPriority >= universe.EmergencyPriorityThreshold)
                    {
                        errorMessage = GetFormattedPriorityMessage(pageCode.PagingPriority, 1, universe.EmergencyPriorityThreshold - 1);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, pageCode, errorMessage, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }

                foreach (EmergencyPageCode emergencyPageCode in world.EmergencyPageCodes)
                {
                    // The test is inverted for emergency page codes: they must be at or above the
                    // threshold, and the message shows the range as the threshold up to 255.
                    if (emergencyPageCode.PagingPriority < universe.EmergencyPriorityThreshold)
                    {
                        errorMessage = string.Format(Resources.IdPagingPriorityIsOutsideTheEmergencyPagingPriorityRange, emergencyPageCode.PagingPriority, universe.EmergencyPriorityThreshold, 255);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, emergencyPageCode, errorMessage, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }

                foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
                {
                    // Only two event kinds are checked here. The as-casts try
                    // RecordedAnnouncementEvent first and then UserAudioInputEvent, and any other
                    // schedule event is skipped without a message.
                    RecordedAnnouncementEvent recordedAnnouncementEvent = scheduleEvent as RecordedAnnouncementEvent;
                    if (recordedAnnouncementEvent != null)
                    {
                        if (recordedAnnouncementEvent.Priority >= universe.EmergencyPriorityThreshold)
                        {
                            errorMessage = GetFormattedPriorityMessage(recordedAnnouncementEvent.Priority, 1, universe.EmergencyPriorityThreshold - 1);
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, recordedAnnouncementEvent, errorMessage, null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                    else
                    {
                        UserAudioInputEvent defaultInputEvent = scheduleEvent as UserAudioInputEvent;
                        if (defaultInputEvent != null)
                        {
                            if (defaultInputEvent.Priority >= universe.EmergencyPriorityThreshold)
                            {
                                errorMessage = GetFormattedPriorityMessage(defaultInputEvent.Priority, 1, universe.EmergencyPriorityThreshold - 1);
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, defaultInputEvent, errorMessage, null, ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }
                }

                foreach (TTSSequence ttsSequence in world.TTSSequences)
                {
                    // TTS sequences follow the same regular-band rule as page codes.
                    if (ttsSequence.Priority >= universe.EmergencyPriorityThreshold)
                    {
                        errorMessage = GetFormattedPriorityMessage(ttsSequence.Priority, 1, universe.EmergencyPriorityThreshold - 1);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ttsSequence, errorMessage, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }

                foreach (TTS1 tts1 in world.TTS1s)
                {
                    // Nurse call rules are reached through each TTS1's nurse call groups, three
                    // loops deep.
                    foreach (NurseCallGroup nurseCallGroup in tts1.NurseCallGroups)
                    {
                        foreach (NurseCallRule nurseCallRule in nurseCallGroup.Rules)
                        {
                            if (nurseCallRule.PagingPriority >= universe.EmergencyPriorityThreshold)
                            {
                                errorMessage = GetFormattedPriorityMessage(nurseCallRule.PagingPriority, 1, universe.EmergencyPriorityThreshold - 1);
                                // The rule name is put in front of the text because the message is
                                // attached to the owning TTS1, not to the rule. The dialog that
                                // opens is therefore the TTS1's, and the text must say which rule
                                // to change.
                                errorMessage = string.Format("{0} '{1}' {2}", Resources.IdNurseCallRule, nurseCallRule.Name, errorMessage);
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, tts1, errorMessage, null, ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Formats the regular-range message from the offending priority and the inclusive minimum
        /// and maximum; every caller in this class passes 1 and the threshold minus one.
        /// </summary>
        public static string GetFormattedPriorityMessage(byte priority, byte minimumPriority, int maximumPriority)
        {
            return string.Format(Resources.IdPagingPriorityIsOutsideTheRegularPagingPriorityRange, priority, minimumPriority, maximumPriority);
        }

        /// <summary>
        /// Given as the resolver for every message from Validate. It opens the property dialog of
        /// the entity stored on the message, which is the universe, world, zone, page code, event,
        /// TTS sequence or TTS1 recorded when the message was made.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
