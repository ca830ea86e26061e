/*
 * For each emergency zone in the world, reports whether anything can trigger it and whether any
 * amplifier output carries it. The trigger search tries sources in a fixed order and stops at the
 * first hit: LSI emergency-zone inputs, then LSI virtual inputs with the Alarm function, then IM16
 * Alarm inputs on E-variant LSIs, then GPIO1 IM16G inputs, and finally VI8 control inputs. The
 * amplifier search walks the ANC program sources produced for each primary networked amplifier
 * processor. A zone that fails both searches yields two Error messages. Each is attached to the
 * world, has the zone name in its text and carries no resolvers.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check emergency zones configured in the system are all triggered from some alarm
    /// input or device, and that each is assigned to an amplifier output channel. This is an error because
    /// if the configuration is left partially complete or dangling then system operators might not notice
    /// the issue since we don't clean those assignments up automatically in order to let the user iterate on their
    /// system (set up the emergency zones first, then later assign to input / output channels).
    /// </summary>
    public static class ValidationRuleEmergencyZonesMustBeAssignedToAlarmInputAndAmplifier
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>A list of validation messages, empty if valid.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> messages = new List<ValidationMessage>();
            foreach (EmergencyZone emergencyZone in world.EmergencyZones)
            {
                // One flag serves the trigger search and, after a reset, the amplifier search.
                bool isAssigned = false;
                foreach (LSI lsi in world.LSIs)
                {
                    foreach (DeviceEmergencyZoneInput input in lsi.EmergencyZoneInputs)
                    {
                        if (input.EmergencyZone == emergencyZone)
                        {
                            isAssigned = true;
                            // This break only leaves the EmergencyZoneInputs loop. The isAssigned
                            // checks that follow then skip this LSI's other sources and leave the
                            // LSI loop.
                            break;
                        }
                    }
                    if (!isAssigned)
                    {
                        foreach (LSIInput virtualInput in lsi.VirtualInputs)
                        {
                            if (virtualInput.Function == LSIInputFunctions.Alarm && virtualInput.EmergencyZone == emergencyZone)
                            {
                                isAssigned = true;
                                break;
                            }
                        }
                        // Physical IM16 inputs count only on E-variant LSIs whose option module is
                        // actually an IM16.
                        if (!isAssigned && lsi.IsAnEVariant)
                        {
                            IM16 im16 = lsi.OptionModule as IM16;
                            if (im16 != null)
                            {
                                foreach (LSIInput physicalInput in im16.Inputs)
                                {
                                    if (physicalInput.Function == LSIInputFunctions.Alarm && physicalInput.EmergencyZone == emergencyZone)
                                    {
                                        isAssigned = true;
                                        break;
                                    }
                                }
                            }
                        }
                    }
                    if (isAssigned)
                    {
                        break;
                    }
                }

                // GPIO1 and VI8 sources are searched only when no LSI has claimed the zone.
                if (!isAssigned)
                {
                    foreach (GPIO1 gpio1 in world.GPIO1s)
                    {
                        IM16G im16g = gpio1.OptionModule as IM16G;
                        if (im16g != null)
                        {
                            foreach (IM16GInput input in im16g.Inputs)
                            {
                                // A GPIO1 input counts when its LogicEventType is SystemMute and
                                // its logic event, read as an EmergencyZoneAlarmLogicEvent, names
                                // this zone.
                                if (input.LogicEventType == LogicInputEventType.SystemMute &&
                                    (input.LogicEvent as EmergencyZoneAlarmLogicEvent).EmergencyZone == emergencyZone)
                                {
                                    isAssigned = true;
                                    break;
                                }
                            }
                            if (isAssigned)
                            {
                                break;
                            }
                        }
                    }
                }

                if (!isAssigned)
                {
                    foreach (VI8 vi8 in world.VI8s)
                    {
                        foreach (DigitalControlInput controlInput in vi8.ControlInputs)
                        {
                            // Control inputs whose logic event is of another type give null here
                            // and are passed over.
                            EmergencyZoneAlarmLogicEvent logicEvent = controlInput.LogicEvent as EmergencyZoneAlarmLogicEvent;
                            if (logicEvent != null && logicEvent.EmergencyZone == emergencyZone)
                            {
                                isAssigned = true;
                                break;
                            }
                        }
                        if (isAssigned)
                        {
                            break;
                        }
                    }
                }

                if (!isAssigned)
                {
                    // The zone name is formatted into the resource text, so unassigned zones give
                    // distinguishable messages even though every message points at the world.
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resource.Resources.IdEmergencyZoneMustBeAssignedToLSIOrGPIO1OrVI8, emergencyZone.Name), null, null));
                }

                // The flag is reset so the amplifier check starts fresh. A zone that has a trigger
                // can still fail this second test.
                isAssigned = false;
                foreach (NetworkedAmplifierProcessor amplifier in world.GetPrimaryNetworkedAmplifierProcessors())
                {
                    // The program source list is requested again for every zone, once per primary
                    // amplifier processor.
                    foreach (ANCProgramSource programSource in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(amplifier))
                    {
                        // Only the lowest output channel of each program source is compared with
                        // the zone.
                        if (programSource.LowestOutputChannel.EmergencyZone == emergencyZone)
                        {
                            isAssigned = true;
                            break;
                        }
                    }
                    if (isAssigned)
                    {
                        break;
                    }
                }

                if (!isAssigned)
                {
                    messages.Add(new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resource.Resources.IdEmergencyZoneMustBeAssignedToNetworkedAmplifierProcessor, emergencyZone.Name), null, null));
                }
            }
            return messages;
        }
    }
}
