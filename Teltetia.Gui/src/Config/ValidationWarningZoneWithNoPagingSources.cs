/*
 * Warns about each zone in the world that no paging source uses. A zone counts as used if it
 * appears in a page code, a TTS sequence, a nurse call rule, a user input logic event or a
 * scheduled event. The checks run in that order and stop at the first one that finds it. Page
 * codes are searched in every world of the project's universe, the other sources only in the
 * zone's own world. All matches compare Zone references with ==.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationWarningZoneWithNoPagingSources
    {
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();

            foreach (Zone zone in world.Zones)
            {
                // Check if zone is used in a PageCode
                if (!ValidateZoneUsedInPageCodes(zone))
                {
                    // Check if zone is used in a TTS Sequence
                    if (!ValidateZoneUsedInTTSSequences(zone))
                    {
                        // Check if zone is used in a Nurse Call Rule
                        if (!ValidateZoneUsedInNurseCallRules(zone))
                        {
                            // Check if zone is used in an User Input Logic Event
                            if (!ValidateZoneUsedInUserInputLogicEvents(zone))
                            {
                                // Check if the zone is used in a Scheduled Events
                                if (!ValidateZoneUsedInScheduledEvents(zone))
                                {
                                    // If it is not used at all, add a message
                                    ValidationMessage message = new ValidationMessage(ValidationMessageType.Warning, zone, Resources.IdZoneHasNoAssignedPagingSources, null, ManualResolver);
                                    messages.Add(message);
                                }
                            }
                        }
                    }
                }
            }

            return messages;
        }

        /// <summary>
        /// Considers only user audio input and recorded announcement events, each through its zone
        /// list; other event types never count. An event whose type value names one kind but whose
        /// object is not that class is skipped by the null check after the as-cast.
        /// </summary>
        private static bool ValidateZoneUsedInScheduledEvents(Zone zone)
        {
            foreach (ScheduleEvent sEvent in zone.World.ScheduleEvents)
            {
                if (sEvent.EventType == Devices.ScheduleEventType.UserAudioInput)
                {
                    UserAudioInputEvent uaEvent = sEvent as UserAudioInputEvent;
                    if (uaEvent != null)
                    {
                        foreach (UserAudioInputEventZone evtZone in uaEvent.ZoneList)
                        {
                            if (evtZone.Zone == zone)
                            {
                                return true;
                            }
                        }
                    }
                }
                else if (sEvent.EventType == Devices.ScheduleEventType.RecordedAnnouncement)
                {
                    RecordedAnnouncementEvent raEvent = sEvent as RecordedAnnouncementEvent;
                    if (raEvent  != null)
                    {
                        foreach (RecordedAnnouncementEventZone evtZone in raEvent .ZoneList)
                        {
                            if (evtZone.Zone == zone)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        private static bool ValidateZoneUsedInUserInputLogicEvents(Zone zone)
        {
            // Asks LogicEventManager for events of the user input type in the zone's world; a zone
            // listed in any such event's Zones makes it used.
            IEnumerable<UserInputLogicEvent> uiles = LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<UserInputLogicEvent>(zone.World, LogicInputEventType.UserInput);

            foreach (UserInputLogicEvent uile in uiles)
            {
                foreach (Zone z in uile.Zones)
                {
                    if (z == zone)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Walks every TTS1 in the zone's world, its nurse call groups and their rules. Only rules
        /// with no page code have their zone lists searched, so a zone named only in rules that
        /// carry a page code is not found here.
        /// </summary>
        private static bool ValidateZoneUsedInNurseCallRules(Zone zone)
        {
            foreach (TTS1 tts1 in zone.World.TTS1s)
            {
                foreach (NurseCallGroup group in tts1.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in group.Rules)
                    {
                        if (rule.PageCode == null)
                        {
                            foreach (Zone z in rule.Zones)
                            {
                                if (z == zone)
                                {
                                    return true;
                                }
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Each TTS sequence holds TTSSequenceZone entries, and the wrapped Zone is what gets
        /// compared.
        /// </summary>
        private static bool ValidateZoneUsedInTTSSequences(Zone zone)
        {
            foreach (TTSSequence ttsSeq in zone.World.TTSSequences)
            {
                foreach (TTSSequenceZone z in ttsSeq.Zones)
                {
                    if (z.Zone == zone)
                    {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// This check ignores zone.World and searches the page codes of every world in the
        /// project's universe, so a page code in another world also marks the zone as used.
        /// </summary>
        private static bool ValidateZoneUsedInPageCodes(Zone zone)
        {
            foreach (World world in Teltetia.BusinessLayer.Project.Universe.Worlds)
            {
                foreach (PageCode pageCode in world.PageCodes)
                {
                    foreach (Zone z in pageCode.Zones)
                    {
                        if (z == zone)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// The as-cast gives null when the entity is not a Zone.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as Zone);
        }
    }
}
