/*
 * Deletes an emergency zone from the world and clears every reference to it that the helpers here
 * cover. Execute removes the zone from World.EmergencyZones and, only when that succeeds, runs
 * RemoveReferences, which walks page codes, LSI inputs, amplifier and VO4 output channels, logic
 * input events and device control outputs. Page codes drop the zone from their zone list, while
 * everywhere else the matching field is set to null. The entity-deleted and observer notifications
 * come last, once nothing in the world points at the zone.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Deletes an emergency zone
    /// </summary>
    public class DeleteEmergencyZoneCommand : WorldBaseCommand
    {
        /// <summary>
        /// The zone being deleted; every helper finds matches by comparing against it with ==.
        /// </summary>
        private EmergencyZone emergencyZone;

        /// <summary>
        /// Initialises a new <see cref="DeleteEmergencyZoneCommand"/>
        /// </summary>
        public DeleteEmergencyZoneCommand(World world, EmergencyZone emergencyZone)
            : base(world)
        {
            this.emergencyZone = emergencyZone;
        }

        /// <summary>
        /// Gets the EmergencyZone.
        /// </summary>
        public EmergencyZone EmergencyZone
        {
            get { return emergencyZone; }
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Remove returns false when the zone is not in the world, for example on a second
            // Execute of the same command; then no references are cleared and no notifications are
            // raised.
            if (World.EmergencyZones.Remove(emergencyZone))
            {
                // Runs before the notifications, so OnEntityDeleted and the observers see a world
                // with no remaining links to the zone.
                RemoveReferences();

                OnEntityDeleted(this, emergencyZone);

                // notify observers
                ObserverService.OnEmergencyZoneDeleted(this, emergencyZone);
            }
        }

        private void RemoveReferences()
        {
            // remove usages of the emergency zone.
            // 1) remove references from page code zones
            RemovePageCodeZoneReferences();

            // 2) remove references from output channels
            RemoveOutputChannelReferences();

            // 3) remove references from logic control input and out puts
            RemoveControlInputOutputReferences();

            // 4) remove references from VI8 emergency zone inputs and MI16 emergency zone inputs
            RemoveLSIReferences();
        }

        private void RemovePageCodeZoneReferences()
        {
            foreach (EmergencyPageCode pageCode in World.EmergencyPageCodes)
            {
                // Only the page code's own zone list changes here, so the loop over
                // World.EmergencyPageCodes is not disturbed; the zone is taken out of the list
                // rather than nulled.
                if (pageCode.EmergencyZones.Contains(emergencyZone))
                {
                    pageCode.EmergencyZones.Remove(emergencyZone);
                }
            }
        }

        private void RemoveLSIReferences()
        {
            foreach (LSI lsi in World.LSIs)
            {
                // remove references form V8 and M8 devices
                foreach (DeviceEmergencyZoneInput input in lsi.EmergencyZoneInputs)
                {
                    if (input.EmergencyZone == emergencyZone)
                    {
                        // The input itself stays on the device; only its zone assignment is
                        // cleared.
                        input.EmergencyZone = null;
                    }
                }

                // remove references from P8 virtual inputs
                foreach (LSIInput input in lsi.VirtualInputs)
                {
                    if (input.EmergencyZone == emergencyZone)
                    {
                        input.EmergencyZone = null;
                    }
                }

                // remove references M16 emergency zone inputs
                IM16 om16 = lsi.OptionModule as IM16;

                // LSIs whose option module is absent or does not implement IM16 have no such
                // inputs and are skipped.
                if (om16 != null)
                {
                    foreach (LSIInput input in om16.Inputs)
                    {
                        if (input.EmergencyZone == emergencyZone)
                        {
                            input.EmergencyZone = null;
                        }
                    }
                }
            }
        }

        private void RemoveOutputChannelReferences()
        {
            // remove references from output channels
            foreach (NetworkedAmplifierProcessor amp in World.GetNetworkedAmplifierProcessors())
            {
                RemoveOutputChannelReferences(amp.OutputChannels);
            }

            foreach (VO4 device in World.VO4s)
            {
                RemoveOutputChannelReferences(device.OutputChannels);
            }
        }

        /// <summary>
        /// Shared by networked amplifier processors and VO4s, whose output channel lists have the
        /// same type.
        /// </summary>
        private void RemoveOutputChannelReferences(SortedDeviceAudioOutputChannelList outputChannels)
        {
            foreach (DeviceAudioOutputChannel channel in outputChannels)
            {
                // output channel zone
                if (channel.EmergencyZone == emergencyZone)
                {
                    channel.EmergencyZone = null;
                }
            }
        }

        /// <summary>
        /// Clears the zone from emergency-zone alarm and reset input events across the world in two
        /// separate passes, then from the emergency message events on the control outputs of VI6,
        /// VI8, VO4, VO4e and GPIO1 devices.
        /// </summary>
        private void RemoveControlInputOutputReferences()
        {
            // remove usages of the emergency zone from VI6 and VO4 control inputs / outputs
            foreach (EmergencyZoneAlarmLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(World, LogicInputEventType.EmergencyZoneAlarm))
            {
                if (logicEvent.EmergencyZone == emergencyZone)
                {
                    logicEvent.EmergencyZone = null;
                }
            }

            foreach (EmergencyZoneResetLogicEvent logicEvent in LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneResetLogicEvent>(World, LogicInputEventType.EmergencyZoneReset))
            {
                if (logicEvent.EmergencyZone == emergencyZone)
                {
                    logicEvent.EmergencyZone = null;
                }
            }

            foreach (VI6 vi6 in World.VI6s)
            {
                RemoveControlOutputReferences(vi6.ControlOutputs);
            }

            foreach (VI8 vi8 in World.VI8s)
            {
                RemoveControlOutputReferences(vi8.ControlOutputs);
            }

            foreach (VO4 vo4 in World.VO4s)
            {
                RemoveControlOutputReferences(vo4.ControlOutputs);
            }

            foreach (VO4e device in World.VO4es)
            {
                RemoveControlOutputReferences(device.ControlOutputs);
            }

            foreach (GPIO1 gpio in World.GPIO1s)
            {
                RemoveControlOutputReferences(gpio.ControlOutputs);
            }
        }

        private void RemoveControlOutputReferences(BaseList<DeviceControlOutput> controlOutputs)
        {
            foreach (DeviceControlOutput controlOutput in controlOutputs)
            {
                // A control output may carry no EmergencyMessageLogicEvent, in which case this is
                // null, so the null check comes before the zone comparison.
                EmergencyMessageLogicEvent logicEvent = controlOutput.GetLogicEvent<EmergencyMessageLogicEvent>();

                if (logicEvent != null && logicEvent.EmergencyZone == emergencyZone)
                {
                    logicEvent.EmergencyZone = null;
                }
            }
        }
    }
}
