using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Framework.Xml;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Manages VI6 audio input units: creating them with default channels and removing every
    /// reference to their channels when they change or are deleted.
    /// </summary>
    public class VI6Manager : DeviceManager<VI6>
    {
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVI6s;
            }
        }

        public override bool CanAdd(World world)
        {
            return world.VI6s.Count < SystemLimits.MaxVI6s;
        }

        protected override void AddDeviceToWorld(World world, VI6 vi6)
        {
            world.VI6s.Add(vi6);

            BaseManager.OnEntityAdded(this, vi6);
        }

        public override VI6 Create()
        {
            VI6 vi6 = new VI6();
            vi6.Name = string.Format("{0}", Resources.IdVI6);
            vi6.Description = Resources.IdVI6;

            for (int j = 1; j <= 6; j++)
            {
                double audioDelay = 0;
                if (j == 5 || j == 6)
                {
                    // Channels 5 and 6 get a 49 ms audio delay by default; channels 1 to 4 get
                    // none.
                    audioDelay = 49;    // ms
                }

                DeviceAudioInputChannel inputChannel = Default.InputChannel(vi6, (byte)j, audioDelay);
                vi6.InputChannels.Add(inputChannel);
            }

            for (int j = 1; j <= 4; j++)
            {
                DeviceControlOutput deviceControlOutput = Default.ControlOutput(vi6, (byte)j);
                vi6.ControlOutputs.Add(deviceControlOutput);
            }

            for (int j = 1; j <= 4; j++)
            {
                DeviceControlInput deviceControlInput = Default.ControlInput(vi6, (ushort)j);
                vi6.ControlInputs.Add(deviceControlInput);
            }

            return vi6;
        }

        public override VI6 CreateAndAssignId(World world)
        {
            // NOTE: Create() will add the world as a parent to the new VI6 thus some methods
            // which utilized IParent.GetParent() will take the wrong world into consideration. 
            // We need to create and set the world first prior invoking the Create() method.
            VI6 vi6 = Create();
            vi6.World = world;

            IdManager.AssignNextAvailableId(vi6);
            vi6.Name = string.Format("{0} ({1})", Resources.IdVI6, vi6.Id);

            return vi6;
        }

        /// <summary>
        /// Clears references that no longer fit each channel's type: zone background entries and
        /// zone-state sources that point at microphone channels are kept, user-input events that
        /// point at background channels are kept, and everything else is dropped.
        /// </summary>
        public void Update(VI6 vi6)
        {
            // Iterate on all zones to delete all references of these aux connectors
            foreach (Zone zone in vi6.World.Zones)
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                for (int bgChannelIndex = zone.BackgroundChannels.Count - 1; bgChannelIndex >= 0; bgChannelIndex--)
                {
                    ZoneBackgroundSourceEntity backgroundChannel = zone.BackgroundChannels[bgChannelIndex];

                    foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                    {
                        if (backgroundChannel.AudioInputChannel == auxChannel && auxChannel.InputChannelType != InputChannelType.Paging)
                        {
                            // Remove target reference
                            zone.BackgroundChannels.Remove(backgroundChannel);

                            // Observers are notified for each removed entry, after it has left the
                            // list.
                            ObserverService.OnZoneBackgroundSourceEntityDeleted(this, backgroundChannel);
                            break;
                        }
                    }
                }
            }

            // Remove reference in User Input Events
            foreach (UserInputLogicEvent userInputEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<UserInputLogicEvent>(vi6.World, LogicInputEventType.UserInput))
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                {
                    if (auxChannel.InputChannelType != InputChannelType.Background && userInputEvent.InputChannel == auxChannel)
                    {
                        userInputEvent.InputChannel = null;
                        break;
                    }
                }
            }

            // Remove reference in Zone State Events
            foreach (ZoneStateLogicEvent zoneStateEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ZoneStateLogicEvent>(vi6.World, LogicInputEventType.ZoneState))
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                {
                    if (zoneStateEvent.BackgroundSource == auxChannel && auxChannel.InputChannelType != InputChannelType.Paging)
                    {
                        zoneStateEvent.BackgroundSource = null;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Reference clean-up runs only if the VI6 was in the world list. Unlike Update, it drops
        /// every reference to the unit's channels, whatever their type.
        /// </summary>
        public override bool Delete(VI6 vi6)
        {
            if (vi6.World.VI6s.Remove(vi6))
            {
                // Delete all references to the auxiliary channels (background sources)

                // Find and remove the zone entities
                RemoveBackgroundSourceReferences(vi6);

                // Remove all schedule event references to the zones that were deleted
                RemoveScheduleEventReferences(vi6);

                // Update all input events that still reference deleted VI6 that has been removed.
                RemoveControlInputReferences(vi6);

                BaseManager.OnEntityDeleted(this, vi6);
                return true;
            }
            return false;
        }

        private static void RemoveControlInputReferences(VI6 vi6)
        {
            // Remove reference in Zone State Events
            foreach (ZoneStateLogicEvent zoneStateEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<ZoneStateLogicEvent>(vi6.World, LogicInputEventType.ZoneState))
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                {
                    if (zoneStateEvent.BackgroundSource == auxChannel)
                    {
                        zoneStateEvent.BackgroundSource = null;
                        break;
                    }
                }
            }

            // Remove reference in User Input Events
            foreach (UserInputLogicEvent userInputEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<UserInputLogicEvent>(vi6.World, LogicInputEventType.UserInput))
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                {
                    if (userInputEvent.InputChannel == auxChannel)
                    {
                        userInputEvent.InputChannel = null;
                        break;
                    }
                }
            }
        }

        private static void RemoveScheduleEventReferences(VI6 vi6)
        {
            foreach (ScheduleEvent scheduleEvent in vi6.World.ScheduleEvents)
            {
                if (scheduleEvent.EventType == ScheduleEventType.Background)
                {
                    // The event type is assumed to match the concrete class; if it did not, the
                    // cast would give null and the next access would throw.
                    BackgroundEvent backgroundEvent = scheduleEvent as BackgroundEvent;

                    // Walked backwards because matching assignments are removed while the loop
                    // runs.
                    for (int zoneIndex = backgroundEvent.BackgroundZoneAssignmentList.Count - 1; zoneIndex >= 0; zoneIndex--)
                    {
                        BackgroundEventSourceZone eventSourceZone = backgroundEvent.BackgroundZoneAssignmentList[zoneIndex];

                        foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                        {
                            if (eventSourceZone.BackgroundSourceChannel == auxChannel)
                            {
                                backgroundEvent.BackgroundZoneAssignmentList.Remove(eventSourceZone);
                                break;
                            }
                        }
                    }
                }
                else if (scheduleEvent.EventType == ScheduleEventType.UserAudioInput)
                {
                    UserAudioInputEvent userInputEvent = scheduleEvent as UserAudioInputEvent;

                    foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                    {
                        if (userInputEvent.InputChannel == auxChannel)
                        {
                            userInputEvent.InputChannel = null;
                        }
                    }
                }
            }
        }

        private void RemoveBackgroundSourceReferences(VI6 vi6)
        {
            // Iterate on all zones to delete all references of these aux connectors
            foreach (Zone zone in vi6.World.Zones)
            {
                // Need to use a copy of the data to iterate upon in order to prevent removing data at the same time
                for (int bgChannelIndex = zone.BackgroundChannels.Count - 1; bgChannelIndex >= 0; bgChannelIndex--)
                {
                    ZoneBackgroundSourceEntity backgroundChannel = zone.BackgroundChannels[bgChannelIndex];

                    foreach (DeviceAudioInputChannel auxChannel in vi6.InputChannels)
                    {
                        if (backgroundChannel.AudioInputChannel == auxChannel)
                        {
                            // Remove target reference
                            zone.BackgroundChannels.Remove(backgroundChannel);

                            ObserverService.OnZoneBackgroundSourceEntityDeleted(this, backgroundChannel);
                            break;
                        }
                    }
                }
            }

        }
    }
}
