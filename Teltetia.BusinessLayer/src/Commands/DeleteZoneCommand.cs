/*
 * Deletes a zone from its world and removes references to it across the project. It clears the
 * zone from page codes in every world, from amplifier and VO4 output channels (turning off ANC
 * there), from logic input and output events, from WR1s and from nurse call rules. It then raises
 * the entity-deleted and zone-deleted notifications, plus a deletion notice for each background
 * source of the zone. Nothing happens if the zone is not in the world's list.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class DeleteZoneCommand : WorldBaseCommand
    {
        private Zone zone;

        public DeleteZoneCommand(World world, Zone zone)
            : base(world)
        {
            this.zone = zone;
        }

        public Zone Zone { get { return this.zone; } }

        public override void Execute()
        {
            // Removal doubles as a guard: if the zone was already gone, no references are touched
            // and no events are raised.
            if (this.World.Zones.Remove(this.zone))
            {
                // References are cleared before any deletion notification is raised, so listeners
                // see a state with no dangling links to the zone.
                this.RemoveReferences();
                OnEntityDeleted(this, this.zone);

                ObserverService.OnZoneDeleted(this, this.zone);

                foreach (ZoneBackgroundSourceEntity backgroundChannel in this.zone.BackgroundChannels)
                    ObserverService.OnZoneBackgroundSourceEntityDeleted(this, backgroundChannel);
                // Background channels are cleared only after RemoveReferences has run.
                // RemoveControlInputOutputReferences reads them to find zone-state events that
                // point at those inputs.
                this.zone.BackgroundChannels.Clear();
            }
        }

        private void RemoveReferences()
        {
            // Passing true also scans page codes in the zone's own world, not just interworld
            // ones.
            RemoveZoneReferencesFromPageCodesInUniverse(this, this.zone, true);
            RemoveOutputChannelReferences();
            RemoveControlInputOutputReferences();
            RemoveWR1ZoneReferences();
            RemoveNurseCallReferences();
        }

        private void RemoveWR1ZoneReferences()
        {
            foreach (WR1 wr1 in this.World.WR1s)
            {
                if (wr1.Zone == this.zone)
                    wr1.Zone = null;
            }
        }

        private void RemoveNurseCallReferences()
        {
            foreach (TTS1 tts1Service in this.World.TTS1s)
            {
                foreach (NurseCallGroup nurseCallGroup in tts1Service.NurseCallGroups)
                {
                    foreach (NurseCallRule rule in nurseCallGroup.Rules)
                        rule.Zones.Remove(this.zone);
                }
            }
        }

        /// <summary>
        /// Walks page codes in every world of the universe. When considerLocalWorld is false, it
        /// skips the zone's own world. Each page code that referred to the zone raises one update
        /// notification.
        /// </summary>
        private static void RemoveZoneReferencesFromPageCodesInUniverse(object sender, Zone zone, bool considerLocalWorld)
        {
            foreach (World world in Project.Universe.Worlds)
            {
                if (considerLocalWorld || zone.World != world)
                {
                    foreach (PageCode pageCode in world.PageCodes)
                    {
                        // Scans backwards, removes the zone and stops at the first match, so each
                        // page code raises at most one update. For example, a zone listed in page
                        // codes P1 and P3 produces two updates.
                        for (int i = pageCode.Zones.Count - 1; i >= 0; i--)                        
                        {
                            if (pageCode.Zones[i] == zone)
                            {
                                pageCode.Zones.Remove(zone);
                                OnEntityUpdated(sender, pageCode, true);
                                break;
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Lets other classes in the assembly clear a zone only from page codes outside its own
        /// world.
        /// </summary>
        internal static void RemoveZoneReferencesFromInterworldPageCodesInUniverse(object sender, Zone zone)
        {
            // False = do not consider page codes in the zone's world.
            RemoveZoneReferencesFromPageCodesInUniverse(sender, zone, false);
        }

        private void RemoveOutputChannelReferences()
        {
            foreach (NetworkedAmplifierProcessor networkedAmplifierProcessor in this.World.GetNetworkedAmplifierProcessors())
            {
                this.RemoveOutputChannelReferences(networkedAmplifierProcessor.OutputChannels);
            }

            foreach (VO4 vo4 in this.World.VO4s)
            {
                this.RemoveOutputChannelReferences(vo4.OutputChannels);
            }
        }

        /// <summary>
        /// For each channel feeding the deleted zone, the zone link is dropped and ANC is switched
        /// off. Any ANC found for that channel also has its amplifier channel cleared.
        /// </summary>
        private void RemoveOutputChannelReferences(SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach (DeviceAudioOutputChannel outputChannel in outputChannels)
            {
                if (outputChannel.Zone == this.zone)
                {
                    outputChannel.Zone = null;
                    if (outputChannel.PerformANC)
                        outputChannel.PerformANC = false;
                    // The ANC lookup happens after the zone is cleared, and it is keyed only on
                    // the output channel.
                    ANC anc = Managers.ANC1Manager.FindByOutputChannel(this.World, outputChannel);
                    if (anc != null)
                    {
                        Managers.Manager.ANC1.ClearAmplifierChannel(anc);
                    }                        
                }
            }
        }

        /// <summary>
        /// Clears the zone from zone-state and user-input logic input events. Zone-state events
        /// also lose their background source if it is one of this zone's background inputs.
        /// Paging-activity and page-code logic output events that point at the zone are set to
        /// null.
        /// </summary>
        private void RemoveControlInputOutputReferences()
        {
            foreach (ZoneStateLogicEvent zeroStateEvent in Managers.LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ZoneStateLogicEvent>(this.World, Devices.LogicInputEventType.ZoneState))
            {
                if (zeroStateEvent.Zones.Contains(this.zone))
                    zeroStateEvent.Zones.Remove(this.zone);
                // Runs for every zone-state event, whether or not the event listed the zone,
                // because the background source may refer to this zone's channels on its own.
                foreach (ZoneBackgroundSourceEntity backgroundSourceEntity in this.zone.BackgroundChannels)
                {
                    if (zeroStateEvent.BackgroundSource == backgroundSourceEntity.AudioInputChannel)
                        zeroStateEvent.BackgroundSource = null;
                }
            }

            foreach (UserInputLogicEvent userInputEvent in Managers.LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<UserInputLogicEvent>(this.World, Devices.LogicInputEventType.UserInput))
            {
                if (userInputEvent.Zones.Contains(this.zone))
                    userInputEvent.Zones.Remove(this.zone);
            }

            foreach (PagingActivityLogicEvent pagingActivityLogicOutputEvent in Managers.LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<PagingActivityLogicEvent>(this.World, Devices.LogicOutputEventType.PagingActivity))
            {
                if (pagingActivityLogicOutputEvent != null && pagingActivityLogicOutputEvent.Zone == this.zone)
                    pagingActivityLogicOutputEvent.Zone = null;
            }

            foreach (PageCodeZoneLogicEvent pageCodeZoneLogicOutputEvent in Managers.LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<PageCodeZoneLogicEvent>(this.World, Devices.LogicOutputEventType.PageCode))
            {
                if (pageCodeZoneLogicOutputEvent != null && pageCodeZoneLogicOutputEvent.Zone == this.zone)
                    pageCodeZoneLogicOutputEvent.Zone = null;
            }
        }
    }
}
