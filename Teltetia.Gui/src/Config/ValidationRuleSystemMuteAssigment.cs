namespace Teltetia.Gui.Config
{
    using System.Collections.Generic;
    using System.Linq;

    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;

    /// <summary>
    /// Class used to validate that the rules on how system mute is assigned to a the appropriate devices and inputs.
    /// </summary>
    public static class ValidationRuleSystemMuteAssigment
    {
        #region Public methods

        /// <summary>
        /// Method to evaluate the system mute device assignments.
        /// </summary>
        /// <param name="world">A TELTETIA world.</param>
        /// <returns>List of validation messages.</returns>
        public static List<ValidationMessage> Validate(World world)
        {
            // Every finding is added to one list; the count checks at the end use totals gathered
            // across all device types.
            List<ValidationMessage> results = new List<ValidationMessage>();

            // Problems with the mute text are reported against the world before any device inputs
            // are checked.
            List<string> invalidSequenceMessages = ValidateSystemMuteText(world.SystemMuteText);
            foreach (string invalidSequenceMessage in invalidSequenceMessages)
            {
                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, invalidSequenceMessage, null, ManualResolver);
                results.Add(validationMessage);
            }

            // 2.4.5.0.0 - only worry about the one VO4e in a chain...
            int nonTelcoValidInputCount = 0;
            // Telco and non-telco devices are counted apart because the final rules treat the two
            // groups differently. These counts are devices with at least one mute input, not
            // counts of inputs.
            int telcoValidInputCount = 0;
            // Each device helper adds the active mode of every system-mute input it finds. Telco
            // inputs add nothing, so the same-mode check covers only non-telco inputs.
            List<ControlInputModes> assignedSystemMuteInputModes = new List<ControlInputModes>();

            // check standalone VO4s first.
            foreach (VO4 vo4 in world.VO4s)
            {
                nonTelcoValidInputCount += ProcessSystemMuteControlInputs(results, assignedSystemMuteInputModes, vo4, vo4.ControlInputs);
            }

            // check the first VO4e of a chain.
            foreach (VO4e vo4 in world.GetListOfPrimaryVO4es())
            {
                // Only the primary VO4e of each chain is checked. In a redundant pair one assigned
                // device counts as two, so one mute on a redundant VO4e already reaches the limit
                // of 2.
                int devicesOnThisDevice = 0;
                devicesOnThisDevice += ProcessSystemMuteControlInputs(results, assignedSystemMuteInputModes, vo4, vo4.ControlInputs);
                if (vo4.FailoverMode == AmplifierFailoverMode.Chassis)
                {
                    // primary/secondary pair - MUst handle a special case here... if we find a system mute on ONE of the VO4e in a redudant pair
                    // treat it as if it was on both of them... ultimately, that is how these controls will be handled by the firmware and loaded into the audio board.
                    devicesOnThisDevice *= 2;
                }

                nonTelcoValidInputCount += devicesOnThisDevice;
            }

            // check PaCR VI6's now...
            foreach (VI6 vi6 in world.VI6s)
            {
                nonTelcoValidInputCount += ProcessSystemMuteControlInputs(results, assignedSystemMuteInputModes, vi6, vi6.ControlInputs);
            }

            // check all TelcoDevices.  Because of how PaCR works, we'll track POTS1s and VoIP1 independently in case a special case error is needed to be added...
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                telcoValidInputCount += ProcessSystemMuteControlInputs(results, assignedSystemMuteInputModes, voip1, voip1.ControlInputs);
            }

            foreach (POTS1 pots1 in world.POTS1s)
            {
                telcoValidInputCount += ProcessSystemMuteControlInputs(results, assignedSystemMuteInputModes, pots1, pots1.ControlInputs);
            }

            // 2.4.7.0.0 - check to see that VI8 and GPIO1 control inputs are handled correctly...
            foreach (VI8 vi8 in world.VI8s)
            {
                nonTelcoValidInputCount += ProcessSystemMuteDigitalControlInputs(results, assignedSystemMuteInputModes, vi8, vi8.ControlInputs);
            }

            foreach (GPIO1 gpio1 in world.GPIO1s)
            {
                // The cast assumes every GPIO1 option module is an IM16G; any other module type
                // throws an InvalidCastException here.
                IM16G im16G = (IM16G)gpio1.OptionModule;
                nonTelcoValidInputCount += ProcessSystemMuteDigitalControlInputs(results, assignedSystemMuteInputModes, gpio1, im16G.Inputs.Cast<DigitalControlInput>());
            }

            // Now check TELCO devices.  If we have valid control inputs defined for any non-telco hardware, we cannot have
            // and valid inputs on TelcoDevices... this would be a user error.
            if (telcoValidInputCount == 0)
            {
                // These cannot be defined if there are more than 1 VO4, etc, defined due to firmware limitations.
                if (nonTelcoValidInputCount > 2)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdOnlyTwoDevicesAllowedSystemMute, null);
                    results.Add(validationMessage);
                }

                // check to see if they are all the same mode
                bool allInputModesSame = true;
                // An empty list means no non-telco inputs exist, so the mode check passes.
                if (assignedSystemMuteInputModes.Count > 0)
                {
                    ControlInputModes checkInputMode = assignedSystemMuteInputModes[0];
                    foreach (var inputMode in assignedSystemMuteInputModes)
                    {
                        if (inputMode != checkInputMode)
                        {
                            allInputModesSame = false;
                            break;
                        }
                    }
                }

                if (!allInputModesSame)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdAllSystemMuteControlInputsMustHaveTheSameActiveState, null);
                    results.Add(validationMessage);
                }
            }
            else
            {
                // there ARE Telco devices with a valid controll input defined
                // Firmware does not currently support telco and system devices... if there are more than one telco device, it is an error..
                // if there are valid control inputs defined for both telco and non-telco devices, it is an error...
                if ((telcoValidInputCount == 1 && nonTelcoValidInputCount > 0) || (telcoValidInputCount > 1))
                {
                    // this is an error...
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdTelcoDeviceWithSystemMuteAssignedRestriction, null);
                    results.Add(validationMessage);

                }
            }

            return results;
        }

        /// <summary>
        /// Method to process all digital control inputs on a device.
        /// </summary>
        /// <param name="results">The list of validation messages.</param>
        /// <param name="assignedSystemMuteInputModes">The list of input modes that have been assigned.</param>
        /// <param name="device">The device.</param>
        /// <param name="controlInputs">A list of control inputs for this device.</param>
        /// <returns>Count of devices with valid control inputs.</returns>
        private static int ProcessSystemMuteDigitalControlInputs(List<ValidationMessage> results, List<ControlInputModes> assignedSystemMuteInputModes, HardwareDevice device, IEnumerable<DigitalControlInput> controlInputs)
        {
            // Returns 1 if this device has any system-mute input and 0 otherwise, so callers add
            // up devices rather than inputs.
            int validDevice = 0;
            int inputsOnThisDevice = 0;

            foreach (DigitalControlInput controlInput in controlInputs)
            {
                if (controlInput.LogicEventType == LogicInputEventType.SystemMute)
                {
                    inputsOnThisDevice++;

                    // Digital active states are mapped onto the same mode values used for other
                    // control inputs so all modes can be compared together. Any state not listed
                    // here is counted but adds no mode.
                    switch (controlInput.ActiveState)
                    {
                        case DigitalControlInputActiveLogicStates.ToggleHigh:
                            assignedSystemMuteInputModes.Add(ControlInputModes.ModeUpActiveHigh);
                            break;
                        case DigitalControlInputActiveLogicStates.ToggleLow:
                            assignedSystemMuteInputModes.Add(ControlInputModes.ModeUpActiveLow);
                            break;
                        case DigitalControlInputActiveLogicStates.Low:
                            assignedSystemMuteInputModes.Add(ControlInputModes.ModeDownActiveHigh);
                            break;
                        case DigitalControlInputActiveLogicStates.High:
                            assignedSystemMuteInputModes.Add(ControlInputModes.BistableActiveHigh);
                            break;
                    }
                }
            }

            if (inputsOnThisDevice > 0)
            {
                validDevice++;
            }

            // Two or more mute inputs on one device give a single error for that device, but the
            // device still counts only once.
            if (inputsOnThisDevice > 1)
            {
                // it is an error 5..20 indicates that a device is configured with conflicting control input settings...
                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, Resources.IdOnlyOneSystemMuteAllowedPerDevice, ManualResolver);
                results.Add(validationMessage);
            }

            return validDevice;
        }

        /// <summary>
        /// Method to process all control inputs on a device.
        /// </summary>
        /// <param name="results">The list of validation messages.</param>
        /// <param name="assignedSystemMuteInputModes">The list of input modes that have been assigned.</param>
        /// <param name="device">The device.</param>
        /// <param name="controlInputs">A list of control inputs for this device.</param>
        /// <returns>Count of devices with valid control inputs.</returns>
        public static int ProcessSystemMuteControlInputs(List<ValidationMessage> results, List<ControlInputModes> assignedSystemMuteInputModes, HardwareDevice device, BaseList<DeviceControlInput> controlInputs)
        {
            int validDevice = 0;
            int inputsOnThisDevice = 0;

            foreach (DeviceControlInput controlInput in controlInputs)
            {
                if (controlInput.LogicEventType == LogicInputEventType.SystemMute)
                {
                    // the object is a telcodevice.
                    if (TelcoDeviceManager<TelcoDevice>.IsTelcoDevice(device))
                    {
                        if (CallActionManager.IsControlInputAssignedToCallActions(device as TelcoDevice, controlInput))
                        {
                            // we found one.
                            inputsOnThisDevice++;
                        }
                    }
                    else
                    {
                        // the object is an audio device
                        inputsOnThisDevice++;
                        assignedSystemMuteInputModes.Add(controlInput.InputActionType);
                    }
                }
            }

            if (inputsOnThisDevice > 0)
            {
                validDevice++;
            }

            if (inputsOnThisDevice > 1)
            {
                // it is an error 5..20 indicates that a device is configured with conflicting control input settings...
                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, Resources.IdOnlyOneSystemMuteAllowedPerDevice, ManualResolver);
                results.Add(validationMessage);
            }

            return validDevice;
        }

        /// <summary>
        /// Method to validate that the system mute text was setup correctly.
        /// </summary>
        /// <param name="systemMuteText">The system mute text.</param>
        /// <returns>List of error messages.</returns>
        public static List<string> ValidateSystemMuteText(string systemMuteText)
        {
            List<string> results = new List<string>();

            // A null mute text is treated the same as an empty one, and the character check runs
            // only on non-empty text.
            if (string.IsNullOrEmpty(systemMuteText))
            {
                results.Add(Resources.IdWorldDialogSystemMuteTextMustNotBeBlank);
            }
            else if (!ValidationToolCheckStringCharacters.Validate(systemMuteText, false))
            {
                // The message quotes the mute text label together with the text itself, so the
                // user can see which characters were rejected.
                results.Add(string.Format(Resources.IdContainsInvalidCharacters, string.Format("{0} '{1}'", Resources.IdSystemMuteText, systemMuteText)));
            }

            return results;
        }

        #endregion Public methods

        #region Manual resolvers

        /// <summary>
        /// Method to handle the manual processing for an invalid sequence message.
        /// </summary>
        /// <param name="message">The invalid sequence message.</param>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion Manual resolvers
    }
}
