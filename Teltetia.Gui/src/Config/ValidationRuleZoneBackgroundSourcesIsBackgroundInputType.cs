/*
 * Finds every control input in the world whose zone state logic event uses a given input channel
 * as its background source, and returns one message string for each. Validate walks the control
 * inputs of VI6s, VI8s, VoIP1s, POTS1s, VO4s and VO4es, plus the inputs of IM16G option modules on
 * GPIO1s. It hands each one to CheckDeviceControlInput, which does the matching. The result is
 * plain text, so the caller decides how to report it; an empty list means the channel is not used
 * as a background source anywhere.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Checks if an input channel is used as a zone source in another channel in the <see cref="World"/>
    /// </summary>
    public static class ValidationRuleZoneBackgroundSourcesIsBackgroundInputType
    {
        #region Validation

        public static List<String> Validate(World world, HardwareDevice inputChannelDevice, String noBackgroundInputChannelName)
        {
            List<String> results = new List<String>();

            // Iterate over all hardware devices
            foreach (VI6 inputDevice in world.VI6s)
            {
                // For VI6 and VI8, the control inputs of the device that owns the channel are
                // skipped. The other device types are searched without this exclusion.
                if (inputDevice != inputChannelDevice)
                {
                    foreach (DeviceControlInput input in inputDevice.ControlInputs)
                    {
                        String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                        if (message.Length > 0)
                        {
                            results.Add(message);
                        }
                    }
                }
            }

            foreach (VI8 inputDevice in world.VI8s)
            {
                if (inputDevice != inputChannelDevice)
                {
                    // VI8 exposes its control inputs as DigitalControlInput, and these go through
                    // the same BaseControlInput parameter as the other types.
                    foreach (DigitalControlInput input in inputDevice.ControlInputs)
                    {
                        String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                        if (message.Length > 0)
                        {
                            results.Add(message);
                        }
                    }
                }
            }

            foreach (VoIP1 inputDevice in world.VoIP1s)
            {
                foreach (DeviceControlInput input in inputDevice.ControlInputs)
                {
                    String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                    if (message.Length > 0)
                    {
                        results.Add(message);
                    }
                }
            }

            foreach (POTS1 inputDevice in world.POTS1s)
            {
                foreach (DeviceControlInput input in inputDevice.ControlInputs)
                {
                    String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                    if (message.Length > 0)
                    {
                        results.Add(message);
                    }
                }
            }

            foreach (VO4 inputDevice in world.VO4s)
            {
                foreach (DeviceControlInput input in inputDevice.ControlInputs)
                {
                    String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                    if (message.Length > 0)
                    {
                        results.Add(message);
                    }
                }
            }

            foreach (VO4e inputDevice in world.VO4es)
            {
                foreach (DeviceControlInput input in inputDevice.ControlInputs)
                {
                    String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                    if (message.Length > 0)
                    {
                        results.Add(message);
                    }
                }
            }

            foreach (GPIO1 inputDevice in world.GPIO1s)
            {
                // Only a GPIO1 that carries an IM16G option module has inputs to check; any other
                // option module, or none, is skipped.
                IM16G inputModule = inputDevice.OptionModule as IM16G;
                if (inputModule != null)
                {
                    foreach (IM16GInput input in inputModule.Inputs)
                    {
                        String message = CheckDeviceControlInput(input, inputChannelDevice, inputDevice, noBackgroundInputChannelName);
                        if (message.Length > 0)
                        {
                            results.Add(message);
                        }
                    }
                }
            }

            return results;
        }

        /// <summary>
        /// inputdevice owns the channel being looked for, and controlInputDevice owns ctrlInput.
        /// The message names both devices, the channel and the control input.
        /// </summary>
        public static String CheckDeviceControlInput(BaseControlInput ctrlInput, HardwareDevice inputdevice, HardwareDevice controlInputDevice, String noBackgroundInputChannelName)
        {
            // A control input with no logic event, or with a logic event of another kind, cannot
            // hold a background source and returns the empty string.
            ZoneStateLogicEvent zoneStateLogicEvent = ctrlInput.LogicEvent as ZoneStateLogicEvent;
            if (zoneStateLogicEvent != null)
            {
                if (zoneStateLogicEvent.BackgroundSource != null)
                {
                    // The background source is matched by text: DeviceSource must equal the
                    // channel device's ToString() and Name must equal the channel name. For
                    // example, a channel "Input 2" on a device shown as "Dev A" matches only a
                    // source with DeviceSource "Dev A" and Name "Input 2".
                    if (zoneStateLogicEvent.BackgroundSource.DeviceSource == inputdevice.ToString() && zoneStateLogicEvent.BackgroundSource.Name == noBackgroundInputChannelName)
                    {
                        return String.Format(Resources.IdValidationInputChannelIsUsedInBackgroundSource, inputdevice.ToString(), noBackgroundInputChannelName, controlInputDevice.ToString(), ctrlInput.Name);
                    }
                }
            }
            // The empty string stands for no match, which is why every caller in Validate tests
            // message.Length.
            return "";
        }

        #endregion
    }
}
