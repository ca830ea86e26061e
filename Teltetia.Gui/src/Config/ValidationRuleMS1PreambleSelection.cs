/*
 * Checks that every MS1 in the universe has a preamble with audio for each paging priority that
 * its world needs preambles at. A first pass over all worlds builds a per-world priority list from
 * page codes, TTS sequences and recorded-announcement schedule events that ask for a preamble. A
 * second pass looks up each MS1's assigned preambles for each priority in its world's list. The
 * map must be fully built before the second pass, because page codes add priorities to the worlds
 * of their zones, not only to their own world.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleMS1PreambleSelection
    {
        #region Public methods
        public static List<ValidationMessage> Validate()
        {
            var result = new List<ValidationMessage>();

            // Find PagingPriority levels used by the Universe
            var prioritiesUsedInTheUniverse = new Dictionary<World, List<byte>>();

            // Add PagingPriority of RAs, Page Codes and TTS Sequences.
            foreach (World world in Project.Universe.Worlds)
            {
                // Every world gets an entry even when it has no priorities, so the lookup in the
                // second pass never misses.
                if (!prioritiesUsedInTheUniverse.ContainsKey(world))
                {
                    prioritiesUsedInTheUniverse.Add(
                        world, new List<byte>());
                }

                foreach (PageCode pageCode in world.PageCodes)
                {
                    // Page codes streamed live to remote worlds are skipped entirely. For the
                    // rest, a recorded announcement adds its priority to the world of each of its
                    // zones, while a live page code adds it only to other worlds its zones belong
                    // to, not to its own world.
                    if (pageCode.PlayPreamble && !pageCode.StreamLiveToRemoteWorlds)
                    {
                        foreach (Zone zone in pageCode.Zones)
                        {
                            if (pageCode.IsRecordedAnnouncement || zone.World != world)
                            {
                                AddPriorityForWorld(prioritiesUsedInTheUniverse, zone.World, pageCode.PagingPriority);
                            }
                        }
                    }
                }

                foreach (var sequence in world.TTSSequences)
                {
                    if (sequence.Preamble)
                    {
                        AddPriorityForWorld(prioritiesUsedInTheUniverse, world, sequence.Priority);
                    }
                }

                foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
                {
                    var recAnn = scheduleEvent as RecordedAnnouncementEvent;
                    // Only schedule events that are recorded announcements with the preamble flag
                    // set count; other event types are ignored.
                    if (recAnn != null && recAnn.PreambleFlag)
                    {
                        AddPriorityForWorld(prioritiesUsedInTheUniverse, world, recAnn.Priority);
                    }
                }
            }

            // Validate Priority selection
            foreach (World world in Project.Universe.Worlds)
            {
                List<byte> priorityList = prioritiesUsedInTheUniverse[world];
                foreach (MS1 ms1 in world.MS1s)
                {
                    // Validate if there is an assigned preamble at each paging priority
                    foreach (byte priority in priorityList)
                    {
                        Preamble preamble = FindPreambleForMessageServerWithPriority(ms1, priority);
                        if (preamble == null || preamble.AudioFile == null)
                        {
                            // Preamble not found
                            var emsg = new ValidationMessage(
                                            ValidationMessageType.Error,
                                            ms1,
                                            Resources.IdErrMS1Preambles,
                                            ManualResolver);
                            result.Add(emsg);
                            // One missing priority is enough: the MS1 gets a single error and its
                            // remaining priorities are not checked.
                            break;
                        }
                    }
                }
            }

            return result;
        }

        /// <summary>
        /// Adds the priority once per world, creating the world's list if the world has no entry
        /// yet.
        /// </summary>
        private static void AddPriorityForWorld(Dictionary<World, List<byte>> prioritiesUsedInTheUniverse, World world, byte pagingPriority)
        {
            if (!prioritiesUsedInTheUniverse.ContainsKey(world))
            {
                prioritiesUsedInTheUniverse.Add(world, new List<byte>());
            }

            List<byte> priorityList = prioritiesUsedInTheUniverse[world];
            if (!priorityList.Contains(pagingPriority))
            {
                priorityList.Add(pagingPriority);
            }
        }

        /// <summary>
        /// Fetches the MS1's assigned preambles anew on each call, once for each pair of MS1 and
        /// priority.
        /// </summary>
        private static Preamble FindPreambleForMessageServerWithPriority(MS1 ms1, byte priority)
        {
            return PreambleManager.FindPreambleByPriority(
                PreambleManager.GetAssignedPreambles(ms1), priority);
        }

        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity as MS1);
        }
        #endregion
    }
}
