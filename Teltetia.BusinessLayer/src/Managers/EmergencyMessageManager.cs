/*
 * Keeps each world's emergency messages in its EmergencyMessages list and tracks where a message
 * is referenced across LSIs and logic events. Adding and deleting raise the base manager's entity
 * event first, then the matching ObserverService notification. Deletion clears the message from
 * every place the code scans: LSI emergency zone inputs, IM16 option module inputs, virtual
 * inputs, emergency-zone-alarm input logic events and emergency-message output logic events. The
 * static queries walk the same places and return at the first match. The two list builders
 * delegate to per-device managers and concatenate their results.
 */
namespace Teltetia.BusinessLayer.Managers
{
    using System.Collections.Generic;
    using Teltetia.Resource;
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    ///  Manages the emergency messages of a world.
    /// </summary>
    public class EmergencyMessageManager : BaseManager
    {
        /// <summary>
        /// Add the emergency message to the World object list
        /// </summary>
        /// <param name="emergencyMessage">the emergency message to add to its world</param>
        public void AddEmergencyMessageToWorld(EmergencyMessage emergencyMessage )
        {
            // The message's own World property picks the list it joins, so World must be set
            // before this call; a null World throws here and no event is raised.
            emergencyMessage.World.EmergencyMessages.Add(emergencyMessage);
            OnEntityAdded(this, emergencyMessage);

            // The generic entity event fires before the emergency-message-specific observer
            // notification, and Delete and EmergencyMessageWasUpdated keep the same order.
            ObserverService.OnEmergencyMessageAdded(this, emergencyMessage);
        }

        public bool Delete(EmergencyMessage emergencyMessage)
        {
            // Remove gives false when the message is not in its world's list, for example when it
            // is deleted a second time; then no references are cleared, no events fire and Delete
            // returns false.
            bool fWasRemoved = emergencyMessage.World.EmergencyMessages.Remove(emergencyMessage);
            if (fWasRemoved)
            {
                // References are cleared before either event is raised, so handlers of the
                // deletion no longer find any input or logic event pointing at the removed
                // message.
                RemoveEmergencyMessageReferences(emergencyMessage);

                OnEntityDeleted(this, emergencyMessage);

                ObserverService.OnEmergencyMessageDeleted(this, emergencyMessage);

                return true;
            }
            return false;
        }

        /// <summary>
        /// Single-message slots are set to null, while output logic events hold a collection and
        /// have the message removed from it. Unlike the queries below, inputs are cleared whatever
        /// their Function is.
        /// </summary>
        private static void RemoveEmergencyMessageReferences(EmergencyMessage emergencyMessage)
        {          
            //remove the emergency messages from the LSIs
            foreach (var lsi in emergencyMessage.World.LSIs)
            {
                foreach (var emergencyZoneInput in lsi.EmergencyZoneInputs)
                {
                    if (emergencyZoneInput.EmergencyMessage == emergencyMessage)
                    {
                        emergencyZoneInput.EmergencyMessage = null;
                    }
                }
                
                // Only an IM16 option module is scanned for inputs; any other option module type
                // is skipped.
                if (lsi.OptionModule is IM16)
                {
                    IM16 im16 = lsi.OptionModule as IM16;
                    foreach (var input in im16.Inputs)
                    {
                        if (input.EmergencyMessage == emergencyMessage)
                        {
                            input.EmergencyMessage = null;
                        }
                    }
                }

                foreach (var virtualInput in lsi.VirtualInputs)
                {
                    if (virtualInput.EmergencyMessage == emergencyMessage)
                    {
                        virtualInput.EmergencyMessage = null;
                    }
                }

            }

            //remove the emergency messages from the LEs
            foreach (EmergencyZoneAlarmLogicEvent logicEvent in
                LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(
                    emergencyMessage.World, LogicInputEventType.EmergencyZoneAlarm))
            {
                if (logicEvent.EmergencyMessage == emergencyMessage)
                {
                    logicEvent.EmergencyMessage = null;
                }
            }


            // Both the returned list and each event's EmergencyMessages collection are
            // null-checked before use.
            List<EmergencyMessageLogicEvent> logicEvents = LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<EmergencyMessageLogicEvent>( emergencyMessage.World, LogicOutputEventType.EmergencyMessage );

            if (logicEvents != null)
            {
                foreach (EmergencyMessageLogicEvent logicEvent in logicEvents) 
                {
                    if (logicEvent.EmergencyMessages != null)
                    {
                        logicEvent.EmergencyMessages.Remove( emergencyMessage );
                    }
                }
            }
        }

        /// <summary>
        /// Call after a message's properties change; it raises the entity update and then the
        /// observer update, in the same order used for add and delete.
        /// </summary>
        public void EmergencyMessageWasUpdated(EmergencyMessage emergencyMessage)
        {
            OnEntityUpdated(this, emergencyMessage);
            ObserverService.OnEmergencyMessageUpdated(this, emergencyMessage);
        }


        /// <summary>
        /// A null zone gives false. Otherwise the result is true if any of these links the zone to
        /// a mute message: an LSI emergency zone input, an IM16 or virtual input whose Function is
        /// Alarm, or an emergency-zone-alarm logic input event. Example: a virtual input with this
        /// zone and a mute message but a non-Alarm Function does not count.
        /// </summary>
        public static bool IsEmergencyZoneAssignedToEmergencyMuteMessage(EmergencyZone emergencyZone)
        {
            if (emergencyZone != null)
            {
                //Check the LSIs
                foreach (LSI lsi in emergencyZone.World.LSIs)
                {
                    foreach (DeviceEmergencyZoneInput deviceEmergencyZoneInput in lsi.EmergencyZoneInputs)
                    {
                        // The null check on EmergencyMessage comes before IsMuteMessage, so inputs
                        // with a zone but no message are skipped instead of throwing.
                        if (deviceEmergencyZoneInput.EmergencyZone == emergencyZone &&
                            deviceEmergencyZoneInput.EmergencyMessage != null &&
                            deviceEmergencyZoneInput.EmergencyMessage.IsMuteMessage)
                        {
                            return true;
                        }
                    }

                    // IM16 and virtual inputs also require the Alarm function, while emergency
                    // zone inputs are matched on zone and message alone.
                    if (lsi.OptionModule is IM16)
                    {
                        IM16 im16 = lsi.OptionModule as IM16;
                        foreach (LSIInput input in im16.Inputs)
                        {
                            if (input.EmergencyZone == emergencyZone &&
                                input.EmergencyMessage != null &&
                                input.EmergencyMessage.IsMuteMessage &&
                                input.Function == LSIInputFunctions.Alarm)
                            {
                                return true;
                            }
                        }
                    }

                    foreach (LSIInput input in lsi.VirtualInputs)
                    {
                        if (input.EmergencyZone == emergencyZone &&
                            input.EmergencyMessage != null &&
                            input.EmergencyMessage.IsMuteMessage &&
                            input.Function == LSIInputFunctions.Alarm)
                        {
                            return true;
                        }
                    }
                }

                //Check the LEs
                foreach (EmergencyZoneAlarmLogicEvent logicEvent in
                    LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(
                        emergencyZone.World, LogicInputEventType.EmergencyZoneAlarm))
                {
                    if (logicEvent.EmergencyZone == emergencyZone && logicEvent.EmergencyMessage != null && logicEvent.EmergencyMessage.IsMuteMessage)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// A null zone or message returns false before any device manager is asked. Otherwise the
        /// LSI16, GPIO1 and VI8 managers are tried in that order, and the first true ends the
        /// search; world is passed through unchanged.
        /// </summary>
        public static bool IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, World world)
        {
            if (emergencyZone == null || emergencyMessage == null) return false;

            if (LSI16Manager.IsEmergencyMessageAssignedToEmergencyInput(emergencyZone, emergencyMessage, world))
            {
                return true;
            }

            if (GPIO1Manager.IsEmergencyMessageAssignedToEmergencyInput(emergencyZone, emergencyMessage, world))
            {
                return true;
            }

            return VI8Manager.IsEmergencyMessageAssignedToEmergencyInput(emergencyZone, emergencyMessage, world);
        }


        /// <summary>
        /// Matches the exact zone and message pair over the same places and rules as the mute
        /// check. Because the message is compared with ==, a null message matches any input or
        /// logic event that has this zone and no message.
        /// </summary>
        public static bool IsEmergencyZoneAndMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage)
        {
            if (emergencyZone != null)
            {
                //Check the LSIs
                foreach (LSI lsi in emergencyZone.World.LSIs)
                {
                    foreach (DeviceEmergencyZoneInput deviceEmergencyZoneInput in lsi.EmergencyZoneInputs)
                    {
                        if (deviceEmergencyZoneInput.EmergencyZone == emergencyZone &&
                            deviceEmergencyZoneInput.EmergencyMessage == emergencyMessage)
                        {
                            return true;
                        }
                    }

                    if (lsi.OptionModule is IM16)
                    {
                        IM16 im16 = lsi.OptionModule as IM16;
                        foreach (LSIInput input in im16.Inputs)
                        {
                            if (input.EmergencyZone == emergencyZone &&
                                input.EmergencyMessage == emergencyMessage &&
                                input.Function == LSIInputFunctions.Alarm)
                            {
                                return true;
                            }
                        }
                    }

                    foreach (LSIInput input in lsi.VirtualInputs)
                    {
                        if (input.EmergencyZone == emergencyZone &&
                            input.EmergencyMessage == emergencyMessage &&
                            input.Function == LSIInputFunctions.Alarm)
                        {
                            return true;
                        }
                    }
                }

                //Check the LEs
                foreach (EmergencyZoneAlarmLogicEvent logicEvent in
                    LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(
                        emergencyZone.World, LogicInputEventType.EmergencyZoneAlarm))
                {
                    if (logicEvent.EmergencyZone == emergencyZone && logicEvent.EmergencyMessage == emergencyMessage)
                    {
                        return true;
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// A message counts as used if any LSI input or logic event refers to it. IM16 and virtual
        /// inputs count only when their Function is Alarm, although Delete clears them regardless
        /// of function. A null message gives false.
        /// </summary>
        public static bool IsEmergencyMessageUsed(EmergencyMessage emergencyMessage)
        {
            if (emergencyMessage != null)
            {
                //Check the LSIs
                foreach (LSI lsi in emergencyMessage.World.LSIs)
                {
                    foreach (DeviceEmergencyZoneInput deviceEmergencyZoneInput in lsi.EmergencyZoneInputs)
                    {
                        if (deviceEmergencyZoneInput.EmergencyMessage == emergencyMessage)
                        {
                            return true;
                        }
                    }

                    if (lsi.OptionModule is IM16)
                    {
                        IM16 im16 = lsi.OptionModule as IM16;
                        foreach (LSIInput input in im16.Inputs)
                        {
                            if (input.EmergencyMessage == emergencyMessage &&
                                input.Function == LSIInputFunctions.Alarm)
                            {
                                return true;
                            }
                        }
                    }

                    foreach (LSIInput input in lsi.VirtualInputs)
                    {
                        if (input.EmergencyMessage == emergencyMessage &&
                            input.Function == LSIInputFunctions.Alarm)
                        {
                            return true;
                        }
                    }
                }


                //Check the LEs Inputs
                foreach (EmergencyZoneAlarmLogicEvent logicEvent in
                    LogicEventManager.GetAllLogicInputEventsOfTypeInWorld<EmergencyZoneAlarmLogicEvent>(
                        emergencyMessage.World, LogicInputEventType.EmergencyZoneAlarm))
                {
                    if (logicEvent.EmergencyMessage == emergencyMessage)
                    {
                        return true;
                    }
                }

                //Check the LEs Outputs
                foreach (EmergencyMessageLogicEvent logicEvent in
                    LogicEventManager.GetAllLogicOutputEventsOfTypeInWorld<EmergencyMessageLogicEvent>(
                        emergencyMessage.World, LogicOutputEventType.EmergencyMessage))
                {
                    // Output events with no message collection are skipped rather than treated as
                    // matches.
                    if (logicEvent.EmergencyMessages == null)
                    {
                        continue;
                    }

                    foreach (EmergencyMessage message in logicEvent.EmergencyMessages)
                    {
                        if (message == emergencyMessage)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }


        /// <summary>
        /// Walks the supplied world rather than the zone's World and appends each LSI's result from
        /// LSI16Manager in LSI order. A message assigned on several LSIs appears once per LSI, and
        /// a world with no LSIs yields an empty list.
        /// </summary>
        public static List<EmergencyMessage> GetAssignedEmergencyMessagesToLSIs(EmergencyZone emergencyZone, bool includeMuteMessage, World world)
        {
            List<EmergencyMessage> emergencyMessages = new List<EmergencyMessage>();

            foreach (LSI lsi in world.LSIs)
            {
                emergencyMessages.AddRange(LSI16Manager.GetAssignedEmergencyMessages(emergencyZone, includeMuteMessage, lsi));
            }

            return emergencyMessages;
        }


        /// <summary>
        /// Same approach as the LSI version but over the world's GPIO1s via GPIO1Manager; results
        /// are concatenated in GPIO1 order without removing duplicates.
        /// </summary>
        public static List<EmergencyMessage> GetAssignedEmergencyMessagesToGPIO1s(EmergencyZone emergencyZone, bool includeMuteMessage, World world)
        {
            List<EmergencyMessage> emergencyMessages = new List<EmergencyMessage>();

            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                emergencyMessages.AddRange(GPIO1Manager.GetAssignedEmergencyMessages(emergencyZone, includeMuteMessage, gpio1));
            }

            return emergencyMessages;
        }
    }
}
