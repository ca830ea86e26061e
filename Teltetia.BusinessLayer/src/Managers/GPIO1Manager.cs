using System;
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// This class contains methods for performing actions relating to GPIO1s.
    /// </summary>
    public class GPIO1Manager : DeviceManager<GPIO1>
    {
        /// <summary>
        /// The system-defined GPIO1 limit
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxGPIO1s;
            }
        }

        /// <summary>
        /// Returns true if it is possible to add a new GPIO1 to the World.
        /// </summary>
        /// <param name="world">The World to which to add the GPIO1.</param>
        /// <returns>True if it's possible to add a new GPIO1, otherwise false.</returns>
        public override bool CanAdd(World world)
        {
            return (world.GPIO1s.Count < SystemLimits.MaxGPIO1s);
        }

        /// <summary>
        /// Adds the supplied GPIO1 to the World.
        /// </summary>
        /// <param name="world">The World in which to add the GPIO1.</param>
        /// <param name="gpio1">The GPIO1 to add.</param>
        protected override void AddDeviceToWorld(World world, GPIO1 gpio1)
        {
            world.GPIO1s.Add(gpio1);
            OnEntityAdded(this, gpio1);
        }

        /// <summary>
        /// Creates a new GPIO1 instance with default properties and settings.
        /// </summary>
        /// <returns>A new GPIO1 instance.</returns>
        public override GPIO1 Create()
        {
            GPIO1 gpio1 = new GPIO1();
            gpio1.Name = Resources.IdGPIO1;
            gpio1.Description = Resources.IdGPIO1;

            // Create 16 control outputs
            for (int i = 1; i <= 16; i++)
            {
                DeviceControlOutput co = Default.ControlOutput(gpio1, (byte)i);
                co.OutputActionType = ControlOutputActionType.StaticHigh;
                gpio1.ControlOutputs.Add(co);
            }

            // Create the IM16G modules
            IM16G UniversalIOModule = new IM16G();

            // The loop index is a byte, so this assumes the module has fewer than 256 inputs.
            // Input names are numbered from 1.
            for (byte ControlInputIndex = 0; ControlInputIndex < UniversalIOModule.Inputs.Count; ControlInputIndex++)
            {
                UniversalIOModule.Inputs[ControlInputIndex].Name = string.Format("{0} {1}", Resources.IdControlInput, ControlInputIndex + 1);
                // The description copies the name that was just built.
                UniversalIOModule.Inputs[ControlInputIndex].Description = UniversalIOModule.Inputs[ControlInputIndex].Name;
            }

            gpio1.OptionModule = UniversalIOModule;

            // Set 'trigger alarm on failure' flags to true for both pwr supplies and both networks
            gpio1.Aux1PowerSupplyFaultTriggersAlarm = true;
            gpio1.Aux2PowerSupplyFaultTriggersAlarm = true;
            gpio1.Poe1PowerSupplyFaultTriggersAlarm = true;
            gpio1.Poe2PowerSupplyFaultTriggersAlarm = true;
            gpio1.SecondaryNetworkFaultTriggersAlarm = true;

            return gpio1;
        }

        /// <summary>
        /// Creates a new GPIO1 instance with default properties and settings.
        /// Assigns the Id and device name that are unique to the supplied World.
        /// </summary>
        /// <param name="world">The World instance within which to create the GPIO1.</param>
        /// <returns>A new GPIO1 instance.</returns>
        public override GPIO1 CreateAndAssignId(World world)
        {
            GPIO1 gpio1 = Create();
            gpio1.World = world;

            IdManager.AssignNextAvailableId(gpio1);
            gpio1.Name = string.Format("{0} ({1})", Resources.IdGPIO1, gpio1.Id);

            return gpio1;
        }

        /// <summary>
        /// Deletes the supplied GPIO1 from the World.
        /// </summary>
        /// <param name="gpio1">The GPIO1 to delete.</param>
        /// <returns>True if the GPIO1 was deleted, otherwise false.</returns>
        public override bool Delete(GPIO1 gpio1)
        {
            if (gpio1.World.GPIO1s.Remove(gpio1))
            {
                // If the event required the GPIO1 that we just deleted, we chould
                // delete the event too.
                LogicEventManager.ValidateEmegencyMessageEvents(gpio1.World);

                OnEntityDeleted(this, gpio1);

                //Clear "Indicater" assignments
                RemoveLSI16eIndicatorReferences(gpio1);

                return true;
            }

            return false;
        }

        /// <summary>
        /// Call this method when a GPIO1 is created or updated.
        /// </summary>
        public void Update(GPIO1 gpio1)
        {
            // The GPIO1 must already have its World set.
            LogicEventManager.ValidateEmegencyMessageEvents(gpio1.World);
        }

        /// <summary>
        /// Returns the number of GPIO1s that contain one or more event triggers configured for Emergency Control Input pattern triggering.
        /// </summary>
        public static int GetEmergencyControlInputEventDeviceCount(World world)
        {
            int triggerDeviceCount = 0;

            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                if (IsConfiguredWithEmergencyControlInputEvents(gpio1))
                {
                    triggerDeviceCount++;
                }
            }
            return triggerDeviceCount;
        }

        /// <summary>
        /// Determines whether or not the specified GPIO1 is configured for Emergency Control Input pattern triggering.
        /// </summary>
        public static bool IsConfiguredWithEmergencyControlInputEvents(GPIO1 gpio1)
        {
            // A GPIO1 whose module is not an IM16G is never reported as configured.
            IM16G compactControlIO = gpio1.OptionModule as IM16G;

            if (compactControlIO != null)
            {
                foreach (IM16GInput input in compactControlIO.Inputs)
                {
                    switch (input.LogicEventType)
                    {
                        // Any one of these three input event types is enough.
                        case LogicInputEventType.EmergencyZoneAlarm:
                        case LogicInputEventType.EmergencyPageCode:
                        case LogicInputEventType.EmergencyZoneReset:
                            {
                                return true;
                            }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether or not the specified GPIO1 is configured for Emergency Control Output events.
        /// </summary>
        public static bool IsConfiguredWithEmergencyControlOutputEvents(GPIO1 gpio1)
        {
            foreach (DeviceControlOutput output in gpio1.ControlOutputs)
            {
                LogicOutputEventType type = output.LogicEventType;
                
                if (type == LogicOutputEventType.AudioSystemFault
                    || type == LogicOutputEventType.EmergencyMessage)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Returns a list of Emergency Messages that are assigned to the specified EmergencyZone.
        /// Optionally include the 'Mute Emergency Message'.
        /// </summary>
        public static List<EmergencyMessage> GetAssignedEmergencyMessages(EmergencyZone emergencyZone, bool includeMuteMessage, GPIO1 gpio1)
        {
            List<EmergencyMessage> assignedEmergencyMessages = new List<EmergencyMessage>();

            // A null zone yields an empty list rather than matching inputs that have no zone.
            if (emergencyZone != null)
            {
                IM16G compactControlIO = gpio1.OptionModule as IM16G;

                if (compactControlIO != null)
                {
                    foreach (IM16GInput input in compactControlIO.Inputs)
                    {
                        // Try to cast the LogicEvent into an EmergencyZoneAlarmLogicEvent.
                        EmergencyZoneAlarmLogicEvent logicEvent = input.LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (logicEvent != null)
                        {
                            // Inputs with no message are skipped.
                            if (logicEvent.EmergencyZone == emergencyZone && logicEvent.EmergencyMessage != null)
                            {
                                if (includeMuteMessage || !logicEvent.EmergencyMessage.IsMuteMessage)
                                {
                                    // Each message is added only once, even when several inputs
                                    // use it, and the list keeps first-seen order.
                                    if (assignedEmergencyMessages.Contains(logicEvent.EmergencyMessage) == false)
                                    {
                                        assignedEmergencyMessages.Add(logicEvent.EmergencyMessage);
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return assignedEmergencyMessages;
        }

        /// <summary>
        /// Determines whether or not the specifed Emergency Message is assigned to the specified World's GPIO1s.
        /// </summary>
        public static bool IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, World world)
        {
            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                if (IsEmergencyMessageAssignedToEmergencyInput(emergencyZone, emergencyMessage, gpio1))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether or not the specifed Emergency Message is assigned to the specified GPIO1.
        /// </summary>
        public static bool IsEmergencyMessageAssignedToEmergencyInput(EmergencyZone emergencyZone, EmergencyMessage emergencyMessage, GPIO1 gpio1)
        {
            IM16G compactControlIO = gpio1.OptionModule as IM16G;

            if (compactControlIO != null)
            {
                foreach (IM16GInput input in compactControlIO.Inputs)
                {
                    // Try to cast the LogicEvent into an EmergencyZoneAlarmLogicEvent.
                    EmergencyZoneAlarmLogicEvent logicEvent = input.LogicEvent as EmergencyZoneAlarmLogicEvent;
                    if (logicEvent != null)
                    {
                        // A null zone and null message would match an input whose event has
                        // neither set.
                        if (logicEvent.EmergencyZone == emergencyZone && logicEvent.EmergencyMessage == emergencyMessage)
                        {
                            return true;
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether or not the specified EmergencyZone is used within the supplied World.
        /// </summary>
        public static bool IsEmergencyZoneUsed(EmergencyZone emergencyZone, World world)
        {
            // A null zone is never reported as used.
            if (emergencyZone != null)
            {
                foreach (GPIO1 gpio1 in world.GPIO1s)
                {
                    if (IsEmergencyZoneUsed(emergencyZone, gpio1))
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Determines whether or not the specified EmergencyZone is used within the supplied GPIO1.
        /// </summary>
        public static bool IsEmergencyZoneUsed(EmergencyZone emergencyZone, GPIO1 gpio1)
        {
            if (emergencyZone != null)
            {
                IM16G compactControlIO = gpio1.OptionModule as IM16G;

                if (compactControlIO != null)
                {
                    foreach (IM16GInput input in compactControlIO.Inputs)
                    {
                        // Try to cast the LogicEvent into an EmergencyZoneAlarmLogicEvent.
                        EmergencyZoneAlarmLogicEvent logicEvent = input.LogicEvent as EmergencyZoneAlarmLogicEvent;
                        if (logicEvent != null)
                        {
                            if (logicEvent.EmergencyZone == emergencyZone)
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Removes the supplied GPIO1 from the LSI16e indicator assignments of all LSIs in its World.
        /// </summary>
        /// <param name="gpio1">The GPIO1 whose indicator references are removed.</param>
        private void RemoveLSI16eIndicatorReferences(GPIO1 gpio1)
        {
            foreach (LSI lsi in gpio1.World.LSIs)
            {
                foreach (LSI16eIndicatorAssignment assignment in lsi.LSI16eIndicatorAssignments)
                {
                    // Removes at most one entry per assignment; the break stops the foreach before
                    // the modified collection would throw on its next step.
                    foreach (DeviceIndicatedByAnLSI16eIndicator device in assignment.AssignedDevices)
                    {
                        if (device.Device == gpio1)
                        {
                            assignment.AssignedDevices.Remove(device);
                            // The LSI is notified once for each assignment that changed.
                            OnEntityUpdated(this, lsi);
                            break;
                        }
                    }
                }
            }
        }
    }
}
