/*
 * Checks the control outputs of VI6, VI8, VO4, primary VO4e and GPIO1 devices and collects error
 * messages about incomplete or conflicting settings into one list. Validate walks each device
 * family and calls three passes per device. ValidateControlOutputLogicEvents works out the zone
 * and emergency zone that each paging-activity output drives, then hands every output to
 * ValidateControlOutput. That method branches on the logic event's runtime type, and paging events
 * go on to ValidatePagingActivity for assignment, failover and priority-range checks. The other
 * two passes check that emergency zones and messages picked on outputs are used elsewhere in the
 * configuration. Validation is not read-only: an emergency indicator whose LSI is not in the world
 * is re-pointed to the master LSI, and a missing LSI gets an auto-correction that receives the
 * logic event through the message Tag.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation Rule Control Output
    /// </summary>
    public static class ValidationRuleControlOutput
    {
        /// <summary>
        /// Validate Control Output Logic Event properties
        /// </summary>
        /// <param name="device">Device</param>
        /// <param name="validationMessages">Validation messages</param>
        /// <param name="controlOutputs">Control outputs</param>
        /// <param name="emergencyPriorityThreshold">Emergency Priority Threshold</param>
        private static void ValidateControlOutputLogicEvents(HardwareDevice device, List<ValidationMessage> validationMessages, BaseList<DeviceControlOutput> controlOutputs, byte emergencyPriorityThreshold)
        {
            // Counts outputs in enumeration order, so it works as a zero-based channel index into
            // a VO4 or VO4e's OutputChannels. The output list and the channel list must line up by
            // position, and there must be at least as many channels as control outputs, or the
            // index throws.
            int controlOutputIndex = 0;

            // Process all control outputs on the VO4 device 
            foreach (DeviceControlOutput deviceControlOutput in controlOutputs)
            {
                // Reset for every output so that zones found for one output never carry over to
                // the next. Non-paging events and unresolved lookups keep both values null.
                Zone correspondingZone = null;
                EmergencyZone correspondingEmergencyZone = null;

                // Cast the device event into a PagingActivityLogicEvent.
                PagingActivityLogicEvent logicEvent = deviceControlOutput.GetLogicEvent<PagingActivityLogicEvent>();

                // Get the corresponding zone(s) that the paging activity event triggers
                if (logicEvent != null)
                {
                    // For an audio-output source, the zones come from the device channel the event
                    // points at, looked up through the world. If the channel cannot be found, both
                    // stay null, and later that can raise the "zone or emergency zone not
                    // assigned" error.
                    if (logicEvent.PagingActivitySource == PagingActivitySource.AudioOutput)
                    {
                        // The channel is resolved through device.World rather than the device
                        // itself, because the channel can belong to another device.
                        DeviceAudioOutputChannel outputChannel = logicEvent.GetDeviceAudioOutputChannel(device.World);
                        if (outputChannel != null)
                        {
                            // Both zone kinds are taken from the channel. ValidatePagingActivity
                            // only reports a missing assignment when both are null.
                            correspondingZone = outputChannel.Zone;
                            correspondingEmergencyZone = outputChannel.EmergencyZone;
                        }
                    }
                    else if (logicEvent.PagingActivitySource == PagingActivitySource.Device)
                    {
                        // The VO4 has to be the output of another VO4, so portray the zone association upon it.
                        var vo4 = device as VO4;
                        // A plain VO4 contributes only its regular zone, so
                        // correspondingEmergencyZone stays null here. Only the VO4e branch below
                        // also reads an emergency zone.
                        if (vo4 != null)
                            correspondingZone = vo4.OutputChannels[controlOutputIndex].Zone;
                        else
                        {
                            // Any device that is neither VO4 nor VO4e, such as a VI6, VI8 or
                            // GPIO1, leaves both zones null for a Device source.
                            var vo4e = device as VO4e;
                            if (vo4e != null)
                            {
                                // Same positional lookup as the VO4 case: output k uses
                                // OutputChannels[k].
                                correspondingZone = vo4e.OutputChannels[controlOutputIndex].Zone;
                                // Unlike the VO4 branch, the emergency zone is also taken, so
                                // either zone counts as an assignment downstream.
                                correspondingEmergencyZone = vo4e.OutputChannels[controlOutputIndex].EmergencyZone;
                            }
                        }
                    }
                }

                // Validate the Control Output
                ValidateControlOutput(device, deviceControlOutput.LogicEvent, correspondingZone, correspondingEmergencyZone, validationMessages, controlOutputIndex + 1, deviceControlOutput.Name, true, emergencyPriorityThreshold);

                // Advance to the next output
                controlOutputIndex++;
            }
        }

        /// <summary>
        /// Validate Paging Activity
        /// </summary>
        /// <param name="pagingActivityLogicEvent">Paging Activity Logic Event</param>
        /// <param name="device">Device</param>
        /// <param name="correspondingZone">Corresponding Zone</param>
        /// <param name="correspondingEmergencyZone">Corresponding Emergency Zone</param>
        /// <param name="validationMessages">Validation messages</param>
        /// <param name="outputNumber">Control Output Number</param>
        /// <param name="validateDeviceZoneAssignment">Validate that zone assignement exists at device channel</param>
        /// <param name="emergencyPriorityThreshold">Emergency Priority Threshold</param>
        private static void ValidatePagingActivity(PagingActivityLogicEvent pagingActivityLogicEvent, HardwareDevice device, Zone correspondingZone, EmergencyZone correspondingEmergencyZone, List<ValidationMessage> validationMessages, int outputNumber, bool validateDeviceZoneAssignment, byte emergencyPriorityThreshold)
        {
            // Prefix shared by most messages below: the control-output label followed by the
            // one-based output number. For example, the third output gets the label plus " 3".
            string logicEventPrefix = string.Format("{0} {1}", Resource.Resources.IdControlOutput, outputNumber);

            // Chooses which priority range applies at the end. It stays true (regular range 1 to
            // threshold-1) for every source except EmergencyZone, which switches to the emergency
            // range.
            bool prioritizeFoundZone = true;
            // When false, the priority checks at the end are skipped entirely. Only an
            // audio-output source on a NetworkedAmplifierProcessor clears it.
            bool zone = true;

            // A null event yields no messages at all, not even priority checks.
            if (pagingActivityLogicEvent != null)
            {
                // A Device source is handled first, so for it only the event's own Zone is checked
                // here. The corresponding zone passed in is not consulted in this branch.
                if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.Device)
                {
                    // Control input
                    if (pagingActivityLogicEvent.Zone == null)
                    {
                        // Reported when a device-sourced paging event has no zone of its own.
                        string controlOutputNotAssignedZone = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlOutputZoneNotAssigned);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }
                else
                {
                    // Emergency-zone sources are judged against the emergency priority range, and
                    // require their own EmergencyZone.
                    if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.EmergencyZone)
                    {
                        // Emergency Indicatory
                        prioritizeFoundZone = false;

                        // The missing emergency zone is reported, but the priority check still
                        // runs below.
                        if (pagingActivityLogicEvent.EmergencyZone == null)
                        {
                            string controlOutputNotAssignedZone = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlOutputEmergencyZoneNotAssigned);
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                    else
                    {
                        // Audio-output source: the event targets a numbered channel on a device
                        // identified by DeviceTypeId.
                        if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.AudioOutput)
                        {
                            // Audio Output

                            // Find the device
                            HardwareDevice outputDevice = device.World.FindHardwareDeviceFromDeviceTypeId(pagingActivityLogicEvent.DeviceTypeId);

                            // Check if device is NAP, as NAP handles zone assignment differently
                            if ((outputDevice != null) && (outputDevice is NetworkedAmplifierProcessor))
                                zone = false;

                            // Channel numbers are one-based, so 0 or any negative value means no
                            // channel was chosen. In that case the zone and failover checks below
                            // are skipped.
                            if (pagingActivityLogicEvent.AudioChannelNumber < 1)
                            {
                                string deviceNotAssignedZone = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlOutputDeviceChannelNotAssigned);
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, deviceNotAssignedZone, null, ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                            else if (pagingActivityLogicEvent.AudioChannelNumber > 0)
                            {
                                // Only an error when the caller asks for the device zone check and
                                // neither a regular nor an emergency zone was resolved for the
                                // channel. ValidateControlOutputLogicEvents always passes true.
                                if (validateDeviceZoneAssignment && (correspondingZone == null) && (correspondingEmergencyZone == null))
                                {
                                    // This resource string takes the output number and the channel
                                    // number as arguments, instead of using the shared prefix.
                                    string controlOutputNotAssignedZone = string.Format(Resource.Resources.IdControlOutputDeviceZoneEmergencyZoneNotAssigned, outputNumber, pagingActivityLogicEvent.AudioChannelNumber);
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }

                                // The target device is looked up again so that NAP-specific
                                // failover rules can be applied to it.
                                HardwareDevice hardwareDevice = device.World.FindHardwareDeviceFromDeviceTypeId(pagingActivityLogicEvent.DeviceTypeId);
                                NetworkedAmplifierProcessor nap = hardwareDevice as NetworkedAmplifierProcessor;
                                // Failover checks apply only when the target is a
                                // NetworkedAmplifierProcessor. Other device types get no failover
                                // message.
                                if (nap != null)
                                {
                                    // Nap with paging activity trigger, make sure it isn't configured for failover
                                    int output = pagingActivityLogicEvent.AudioChannelNumber - 1;
                                    // The whole-device check comes first. If the NAP is a
                                    // secondary in chassis failover, the per-channel check below
                                    // is skipped, so at most one failover error is added. The
                                    // channel passed to IsFailoverChannel is zero-based: channel 1
                                    // becomes 0.
                                    if (BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsSecondaryDeviceInChassisFailover(nap))
                                    {
                                        // Names the NAP by its type and id display string so the
                                        // user can find the device involved.
                                        string controlOutputNotAssignedZone = string.Format(Resource.Resources.IdControlOutputDeviceConfiguredForFailover, outputNumber, hardwareDevice.GetDeviceTypeAndIdDisplayString());
                                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                                        validationMessages.Add(validationMessage);
                                    }
                                    else if (BusinessLayer.Managers.NetworkedAmplifierProcessorManager.IsFailoverChannel(nap, output))
                                    {
                                        // Reports the one-based channel number as the user sees
                                        // it, even though the check used the zero-based value.
                                        string controlOutputNotAssignedZone = string.Format(Resource.Resources.IdControlOutputDeviceChannelConfiguredForFailover, outputNumber, pagingActivityLogicEvent.AudioChannelNumber);
                                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                                        validationMessages.Add(validationMessage);
                                    }
                                }
                            }
                        }
                        else if (pagingActivityLogicEvent.PagingActivitySource == PagingActivitySource.Device)
                        {
                            // Control output
                            if (device is VO4 && correspondingZone == null)
                            {
                                string controlOutputNotAssignedZone = string.Format(Resource.Resources.IdControlOutputCorrespondingZoneNotAssigned, outputNumber);
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, controlOutputNotAssignedZone, null, ManualResolver);
                                validationMessages.Add(validationMessage);
                            }
                        }
                    }
                }

                // Priority checks run for every source except an audio output on a NAP.
                if (zone)
                {
                    // Validate priority val
                    if (prioritizeFoundZone)
                    {
                        // zone contained, validate it is within the regular priority assignments
                        if (pagingActivityLogicEvent.Priority > emergencyPriorityThreshold - 1)
                        {
                            // The message receives the offending priority and the allowed bounds 1
                            // and threshold-1. The resource text is then prefixed with the output
                            // label and the paging activity label.
                            string msg = string.Format(Resource.Resources.IdPagingPriorityIsOutsideTheRegularPagingPriorityRange, pagingActivityLogicEvent.Priority, 1, emergencyPriorityThreshold - 1);
                            // Create prefix
                            msg = string.Format("{0}: {1} {2}", logicEventPrefix, Resource.Resources.IdPagingActivity, msg);
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                    else if (!pagingActivityLogicEvent.UseEmergencyMessagePriority && pagingActivityLogicEvent.Priority < emergencyPriorityThreshold)
                    {
                        // emergency zone contained, validate it is within the emergency priority assignments
                        string msg = string.Format(Resource.Resources.IdPagingPriorityIsOutsideTheEmergencyPagingPriorityRange, pagingActivityLogicEvent.Priority, emergencyPriorityThreshold, byte.MaxValue);
                        // Create prefix
                        msg = string.Format("{0}: {1} {2}", logicEventPrefix, Resource.Resources.IdPagingActivity, msg);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Tests that audio outputs which can trigger priority zones have available emergency zones to support the trigger
        /// </summary>
        /// <param name="validationMessages">Validation messages</param>
        /// <param name="world">World</param>
        /// <param name="deviceControlOutputCollection">Device Control Outputs</param>
        /// <param name="entity">Entity</param>
        /// <param name="ManualResolver">Manual resolver</param>
        private static void ValidateEmergencyZoneAssignements(List<ValidationMessage> validationMessages, World world, BaseList<DeviceControlOutput> deviceControlOutputCollection, UniverseEntity entity, ValidationManualResolver ManualResolver)
        {
            // Each output is checked on its own, and outputs without an emergency-message event
            // are ignored.
            foreach (DeviceControlOutput output in deviceControlOutputCollection)
            {
                // Make sure the emergency zone assigned to the output is supported on the LSI 16
                EmergencyMessageLogicEvent emLogicEv = output.GetLogicEvent<EmergencyMessageLogicEvent>();
                // Outputs with no emergency zone are skipped here. ValidateControlOutput reports
                // that case separately.
                if (emLogicEv != null && emLogicEv.EmergencyZone != null)
                {
                    // Errors when the selected emergency zone is not in use elsewhere in the
                    // configuration. The message is raised against the device entity passed in and
                    // uses the output's ChannelNumber, not its position.
                    if (!BusinessLayer.Managers.EmergencyZoneManager.IsEmergencyZoneUsed(emLogicEv.EmergencyZone))
                    {
                        string msg = string.Format(Resource.Resources.IdEmergencyZoneNotAssignedToLSI16OrIM16, output.ChannelNumber, emLogicEv.EmergencyZone.Name);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, entity, msg, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                }
            }
        }

        /// <summary>
        /// Tests that emergency messages are assigned to the emergency zones selected in the control outputs, accounting for wildcards
        /// </summary>
        /// <param name="validationMessages">Validation messages</param>
        /// <param name="world">World</param>
        /// <param name="deviceControlOutputCollection">Device Control Outputs</param>
        /// <param name="entity">Entity</param>
        /// <param name="ManualResolver">Manual resolver</param>
        private static void ValidateEmergencyMessageAssignements(List<ValidationMessage> validationMessages, World world, BaseList<DeviceControlOutput> deviceControlOutputCollection, UniverseEntity entity, ValidationManualResolver ManualResolver)
        {
            // Every emergency message on every emergency-message output is checked, so one output
            // can produce several errors.
            foreach (DeviceControlOutput output in deviceControlOutputCollection)
            {
                // Section ID: CONFIG-EMG
                EmergencyMessageLogicEvent emLogicEv = output.GetLogicEvent<EmergencyMessageLogicEvent>();
                // Outputs whose event is not an emergency-message event, or whose message list is
                // null, produce nothing here.
                if (emLogicEv != null)
                {
                    if (emLogicEv.EmergencyMessages != null)
                    {
                        foreach (EmergencyMessage message in emLogicEv.EmergencyMessages)
                        {
                            // Regular messages must be used elsewhere in the configuration. Mute
                            // messages are judged by their zone instead.
                            if (!message.IsMuteMessage)
                            {
                                // The check looks only at the message, not at the zone chosen on
                                // the output.
                                if (!BusinessLayer.Managers.EmergencyMessageManager.IsEmergencyMessageUsed(message))
                                {
                                    string msg = string.Format(Resource.Resources.IdControlOutputEmergencyMessageNotAssignedToLSI, output.ChannelNumber, message.Name);
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, entity, msg, null, ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }
                            }
                            else
                            {
                                // IsMuteMessage
                                if (emLogicEv.EmergencyZone != null && !BusinessLayer.Managers.EmergencyMessageManager.IsEmergencyZoneAssignedToEmergencyMuteMessage(emLogicEv.EmergencyZone))
                                {
                                    // Uses the same resource text as the non-mute case, so the
                                    // user sees the same kind of error for both. It is only raised
                                    // when the output has an emergency zone that is not assigned
                                    // to a mute message.
                                    string msg = string.Format(Resource.Resources.IdControlOutputEmergencyMessageNotAssignedToLSI, output.ChannelNumber, message.Name);
                                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, entity, msg, null, ManualResolver);
                                    validationMessages.Add(validationMessage);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Validate Control Output
        /// </summary>
        /// <param name="device">Device that contains control output</param>
        /// <param name="logicEvent">Logic Event of control output</param>
        /// <param name="correspondingZone">Corresponding Zone</param>
        /// <param name="correspondingEmergencyZone">Corresponding Emergency Zone</param>
        /// <param name="validationMessages">Validation Messages</param>
        /// <param name="outputNumber">Control Output Number</param>
        /// <param name="outputName">Output Name</param>
        /// <param name="validateDeviceZoneAssignment">Validate that zone assignement exists at device channel</param>
        /// <param name="emergencyPriorityThreshold">Emergency Priority Threshold</param>
        /// <param name="ignoreControlInputChecks">True to ignore control input </param>
        public static void ValidateControlOutput(HardwareDevice device, LogicEventBase logicEvent, Zone correspondingZone, EmergencyZone correspondingEmergencyZone, List<ValidationMessage> validationMessages,
            int outputNumber, string outputName, bool validateDeviceZoneAssignment, byte emergencyPriorityThreshold, bool ignoreControlInputChecks = false)
        {
            // Same label-plus-number prefix as in ValidatePagingActivity. outputNumber is expected
            // to be one-based.
            string logicEventPrefix = string.Format("{0} {1}", Resource.Resources.IdControlOutput, outputNumber);

            // Check for Page Code
            var pageCodeZoneLogicEvent = logicEvent as PageCodeZoneLogicEvent;
            // Each type check below is an independent "as" cast, so a single event is handled by
            // the branch matching its runtime type. The page code and zone checks are separate,
            // and both errors can appear together.
            if (pageCodeZoneLogicEvent != null)
            {
                if (pageCodeZoneLogicEvent.PageCode == null)
                {
                    string msg = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlOutputPageCodeNotAssigned);
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }

                if (pageCodeZoneLogicEvent.Zone == null)
                {
                    string msg = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlOutputPageCodeZoneNotAssigned);
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }

            // Any of three gaps raises the same single "not assigned" error: no zone, no message
            // list, or an empty list.
            EmergencyMessageLogicEvent emLogicEv = logicEvent as EmergencyMessageLogicEvent;
            if (emLogicEv != null)
            {
                // The single error covers all three gaps, so the user is not told which one is
                // missing.
                if ((emLogicEv.EmergencyZone == null) || (emLogicEv.EmergencyMessages == null) || (emLogicEv.EmergencyMessages.Count == 0))
                {
                    string msg = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdEmergencyMessageControlOutputNotAssigned);
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }

                // Section ID: CONFIG-EMG
                if (emLogicEv.EmergencyMessages != null && !ignoreControlInputChecks)
                {
                    // The pair is checked with the event's EmergencyZone even when the check above
                    // has already found it null.
                    foreach (EmergencyMessage message in emLogicEv.EmergencyMessages)
                    {
                        // A message counts as assigned only together with this output's emergency
                        // zone, not on its own.
                        if (!BusinessLayer.Managers.EmergencyMessageManager.IsEmergencyZoneAndMessageAssignedToEmergencyInput(emLogicEv.EmergencyZone, message))
                        {
                            string msg = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdEmergencyMessageControlInputNotAssigned);
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                }
            }

            // Assign proper LSI to the control output and up the validation message type to error if one is possible
            EmergencyIndicatorLogicEvent emergencyIndicatorLogicEvent = logicEvent as EmergencyIndicatorLogicEvent;
            // Handles emergency indicator outputs, which need an LSI in the world.
            if (emergencyIndicatorLogicEvent != null)
            {
                // Changes the configuration during validation. An LSI that is set but no longer in
                // the world's list is replaced by the master LSI. If GetMaster returns null, the
                // LSI becomes null and the missing-LSI branch below fires.
                if (emergencyIndicatorLogicEvent.LSI != null && !device.World.LSIs.Contains(emergencyIndicatorLogicEvent.LSI))
                    emergencyIndicatorLogicEvent.LSI = BusinessLayer.Managers.LSI16Manager.GetMaster(device.World);

                // Splits into two cases. With no LSI in the world, there is nothing to assign, so
                // the error has no auto-correction. With LSIs present but none chosen, the error
                // offers an auto-correction.
                if (device.World.LSIs.Count == 0 || emergencyIndicatorLogicEvent.LSI == null)
                {
                    if (device.World.LSIs.Count == 0)
                    {
                        // The nested format puts the emergency indicator label into the "requires
                        // LSI" text, and the outer format adds the output prefix.
                        string emergencyEventRequiresLSI = string.Format("{0}: {1}", logicEventPrefix, 
                                                                            string.Format(Resource.Resources.IdEmergencyEventRequiresLSI, Resource.Resources.IdEmergencyIndicator));
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, emergencyEventRequiresLSI, null, ManualResolver);
                        validationMessages.Add(validationMessage);
                    }
                    else
                    {
                        // This case is only reached when the world has at least one LSI, so
                        // assigning the master can succeed.
                        string emergencyOutputRequiresLSI = string.Format("{0}: {1}", logicEventPrefix,
                                                                            string.Format(Resource.Resources.IdControlOutputRequiresLSIToBeAssigned, Resource.Resources.IdEmergencyIndicator));
                        // The auto-correction delegate is
                        // AutoCorrectEmergencyIndicatorLSIAssignment, which reads back both the
                        // device entity and the Tag set next.
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, emergencyOutputRequiresLSI,
                                                                            new ValidationAutoCorrection(AutoCorrectEmergencyIndicatorLSIAssignment), ManualResolver);
                        // The Tag carries the logic event to the auto-correction. Without it, the
                        // correction cannot find which event to update and reports failure.
                        validationMessage.Tag = emergencyIndicatorLogicEvent;
                        validationMessages.Add(validationMessage);
                    }
                }
            }

            // Paging Activity
            PagingActivityLogicEvent pagingActivityLogicEvent = logicEvent as PagingActivityLogicEvent;
            // Paging checks need the zones that the caller worked out. Callers that cannot resolve
            // them pass nulls, which can raise the zone-not-assigned error for audio-output
            // sources.
            if (pagingActivityLogicEvent != null)
                ValidatePagingActivity(pagingActivityLogicEvent, device, correspondingZone, correspondingEmergencyZone, validationMessages, outputNumber, validateDeviceZoneAssignment, emergencyPriorityThreshold);

            // Control Handle
            ControlHandleLogicEvent controlHandleLogicEvent = logicEvent as ControlHandleLogicEvent;
            if (controlHandleLogicEvent != null)
            {
                // A control handle event must point to a handle, and only its presence is checked.
                if (controlHandleLogicEvent.ControlHandle == null)
                {
                    string msg = string.Format("{0}: {1}", logicEventPrefix, Resource.Resources.IdControlHandleNotAssigned);
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, msg, null, ManualResolver);
                    validationMessages.Add(validationMessage);
                }
            }
        }

        /// <summary>
        /// Validate Control Output Audio Zone Assignment
        /// </summary>
        /// <param name="world"> World </param>
        /// <param name="emergencyPriorityThreshold">Emergency Priority Threshold</param>
        /// <returns> Result list with validation messages </returns>
        public static List<ValidationMessage> Validate(World world, byte emergencyPriorityThreshold)
        {
            // A single list gathers messages from all device families in this order: VI6, VI8,
            // VO4, primary VO4e, GPIO1. Within a device, messages from the three passes appear in
            // call order.
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            // Process all VI6 devices in the world
            foreach (VI6 device in world.VI6s)
            {
                // The logic-event checks run first, followed by the emergency zone and emergency
                // message passes on the same outputs. The same order is used for every device
                // family.
                ValidateControlOutputLogicEvents(device, validationMessageList, device.ControlOutputs, emergencyPriorityThreshold);
                
                ValidateEmergencyZoneAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
                ValidateEmergencyMessageAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
            }

            // Process all VI8 devices in the world
            foreach (VI8 device in world.VI8s)
            {
                // VI8s get an extra pass after the shared three. It covers the emergency-message
                // outputs as well, which the per-event LSI check in ValidateControlOutput does not
                // look at.
                ValidateControlOutputLogicEvents(device, validationMessageList, device.ControlOutputs, emergencyPriorityThreshold);

                ValidateEmergencyZoneAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
                ValidateEmergencyMessageAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);

                // Validate
                // 1) LSIs are part of configuration if necessary
                foreach (DeviceControlOutput output in device.ControlOutputs)
                {
                    // Only the two emergency event types need an LSI, and all other event types
                    // fall through the switch with no check.
                    switch (output.LogicEventType)
                    {
                        case LogicOutputEventType.EmergencyMessage:
                        case LogicOutputEventType.EmergencyIndicator:
                            // Depends only on the world's LSI count, so when it fires, it fires
                            // for every emergency output on every VI8.
                            if (world.LSIs.Count == 0)
                            {
                                // Labels the output by ChannelNumber, and describes the event type
                                // with the enum's description text.
                                string emergencyEventRequiresLSI = string.Format("{0} {1}: {2}", Resource.Resources.IdControlOutput, output.ChannelNumber, 
                                                                string.Format(Resource.Resources.IdEmergencyEventRequiresLSI, EnumHelper.GetDescription(output.LogicEventType)));
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, emergencyEventRequiresLSI, null, ManualResolver);
                                validationMessageList.Add(validationMessage);
                            }
                            break;
                    }
                }
            }

            // Process all VO4 devices in the world
            foreach (VO4 device in world.VO4s)
            {
                // A VO4 can resolve zones for Device-sourced paging events from its own output
                // channels.
                ValidateControlOutputLogicEvents(device, validationMessageList, device.ControlOutputs, emergencyPriorityThreshold);

                ValidateEmergencyZoneAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
                ValidateEmergencyMessageAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
            }

            // Only primary VO4es are validated, so secondary units are not checked on their own.
            foreach (VO4e device in world.GetListOfPrimaryVO4es())
            {
                // A VO4e resolves both a regular zone and an emergency zone from its own output
                // channel.
                ValidateControlOutputLogicEvents(device, validationMessageList, device.ControlOutputs, emergencyPriorityThreshold);

                ValidateEmergencyZoneAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
                ValidateEmergencyMessageAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
            }

            // Process all GPIO1 devices in the world
            foreach (GPIO1 device in world.GPIO1s)
            {
                // GPIO1s get the three shared passes with no extra checks.
                ValidateControlOutputLogicEvents(device, validationMessageList, device.ControlOutputs, emergencyPriorityThreshold);

                ValidateEmergencyZoneAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
                ValidateEmergencyMessageAssignements(validationMessageList, world, device.ControlOutputs, device, ManualResolver);
            }

            // Validate returns an empty list when no device family has any problem.
            return validationMessageList;
        }

        /// <summary>
        /// Manual Resolver
        /// </summary>
        /// <param name="message">Validation message</param>
        public static void ManualResolver(ValidationMessage message)
        {
            // Opens the property dialog of the entity the message was raised against, which is the
            // device owning the output in every message built here.
            Dialogs.DialogController.ShowPropertyDialogFor(message.Entity);
        }

        /// <summary>
        /// Auto correct Emergency Indicator LSI assignment
        /// Message's entity is device and Logic Event is contained as a Tag object in ValidationMessage. See call to ValidateControlOutput above for details.
        /// </summary>
        /// <param name="message">Validation message</param>
        /// <returns>Autocorrection result</returns>
        private static ValidationAutoCorrectionResult AutoCorrectEmergencyIndicatorLSIAssignment(ValidationMessage message)
        {
            // Starts as a failure with the "assignment failed" text, and only a successful
            // master-LSI assignment below changes it.
            ValidationAutoCorrectionResult result = new ValidationAutoCorrectionResult(Resource.Resources.IdLSIAssignmentFailed, false);
            // The Tag set in ValidateControlOutput is read back here. A message without an
            // emergency indicator event in its Tag, or without a hardware device as its entity,
            // keeps the failure result.
            EmergencyIndicatorLogicEvent logicEvent = message.Tag as EmergencyIndicatorLogicEvent;
            HardwareDevice device = message.Entity as HardwareDevice;

            if (logicEvent != null && device != null)
            {
                // Asks for the master LSI again at correction time, so the result reflects the
                // world as it is when the user applies the fix.
                LSI masterLSI = BusinessLayer.Managers.LSI16Manager.GetMaster(device.World);
                if (masterLSI != null)
                {
                    // Writes the LSI straight onto the event, so running validation again no
                    // longer reports the missing LSI.
                    logicEvent.LSI = masterLSI;

                    result.WasSuccessful = true;
                    result.Message = Resource.Resources.IdLSIAssignmentSuccessful;
                }
            }

            // The caller decides how to present WasSuccessful and Message.
            return result;
        }
    }


}
