namespace Teltetia.BusinessLayer.Managers
{
    using System;
    using System.Collections.Generic;
    using Teltetia.BusinessLayer.Properties;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Framework.Xml;

    /// <summary>
    /// Base class for telco device managers.
    /// </summary>
    /// <typeparam name="T">A class derived from <see cref="TelcoDevice"/>.</typeparam>
    public abstract class TelcoDeviceManager<T> : DeviceManager<T>
        where T : TelcoDevice
    {
        /// <summary>
        /// The number of cards (each card is 2 lines) per device.
        /// </summary>
        public const int NumberOfCardsPerDevice = 2;

        /// <summary>
        /// The number of lines per card.
        /// </summary>
        public const int NumberOfLinesPerCard = 2;

        /// <summary>
        /// The call action ID for normal control input operations.
        /// </summary>
        public const int CallActionId = 1001;

        /// <summary>
        /// The starting call action ID for page codes when they are mapped to a telco device.
        /// </summary>
        public const int BaseCallActionIdForPageCodeEvents = 1000;

        /// <summary>
        /// The starting call action ID for emergency page codes when they are mapped to a telco device.
        /// </summary>
        public const int BaseCallActionIdForEmergencyCodeEvents = 2000;

        /// <summary>
        /// The starting call action ID for control inputs when they are mapped to a telco device.
        /// </summary>
        public const int BaseCallActionIdForControlInputEvents = 3000;

        /// <summary>
        /// The voice prompt response max time.
        /// </summary>
        public const ushort VoicePromptResponseTimeout = 10;

        /// <summary>
        /// Default voice prompt responses
        /// </summary>
        private static List<VoicePrompt> voicePrompts;

        /// <summary>
        /// Gets the default Emily voice prompts.
        /// </summary>
        public static List<VoicePrompt> DefaultEmilyVoicePrompts
        {
            get
            {
                // Each read deserializes the resource again, so every call returns a new list and
                // overwrites the shared field; callers can edit the result without touching the
                // stored defaults.
                voicePrompts = GenericXmlStreamer.DeserializeXml<List<VoicePrompt>>(Resources.voiceprompts_telco_emily);
                return voicePrompts;
            }
        }

        /// <summary>
        /// Gets the default Joey voice prompts.
        /// </summary>
        public static List<VoicePrompt> DefaultJoeyVoicePrompts
        {
            get
            {
                // Same as the Emily getter: this deserializes fresh on each read and replaces the
                // shared field, so only the last read of either property is held there.
                voicePrompts = GenericXmlStreamer.DeserializeXml<List<VoicePrompt>>(Resources.voiceprompts_telco_joey);
                return voicePrompts;
            }
        }

        /// <summary>
        /// Sets the default.
        /// </summary>
        /// <param name="device">
        /// The device.
        /// </param>
        protected void SetDefaults(TelcoDevice device)
        {
            // Both power supply faults raise alarms by default, and the secondary network port
            // starts on.
            device.SecondaryNetworkPortEnabled = true;
            device.PowerSupply1FaultTriggersAlarms = true;
            device.PowerSupply2FaultTriggersAlarms = true;
        }

        /// <summary>
        /// Sets the default line parameters.
        /// </summary>
        /// <param name="device">
        /// The device.
        /// </param>
        /// <param name="line">
        /// The line.
        /// </param>
        /// <param name="lineIndex">
        /// The line index.
        /// </param>
        protected void SetDefaults(TelcoDevice device, TelcoLine line, int lineIndex)
        {
            line.HardwareDevice = device;
            // LineNumber is one-based while lineIndex is zero-based, so index 0 gives line 1 and
            // index 3 gives line 4; a byte holds this for the 2 cards x 2 lines per device.
            line.LineNumber = (byte)(lineIndex + 1);
            line.Enabled = true;
            // A new line answers with the welcome prompt, asks for no PIN and runs no continuous
            // actions.
            line.IsPinAccessEnabled = false;
            line.IsWelcomePromptEnabled = true;
            line.IsContinuousActionsEnabled = false;
            line.PreambleMode = PreambleMode.Universe;
        }

        /// <summary>
        /// Gets the number of live paging capable telco lines.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public static int GetNumberOfLivePagingCapableTelcoLines(T device)
        {
            // Counts lines, not call actions: the break after each hit stops a line with several
            // paging actions from being counted more than once. A device with no enabled lines
            // gives 0.
            int lineCount = 0;
            foreach (TelcoLine line in device.Lines)
            {
                if (line.Enabled)
                {
                    foreach (CallAction ca in line.CallActions)
                    {
                        // Telco call actions that use page codes or control inputs, with PA Now or Delayed release, count as paging capable
                        if (ca.ControlInput != null)
                        {
                            if (ca.ControlInput.LogicEventType == LogicInputEventType.PageCode)
                            {
                                PageCodeLogicEvent pcle = ca.ControlInput.LogicEvent as PageCodeLogicEvent;
                                if (pcle != null && pcle.PageCode != null)
                                {
                                    // User-supplied paging event
                                    if (LogicEventManager.IsUserSuppliedPagingEvent(pcle))
                                    {
                                        // A user-supplied page code only counts when the line's
                                        // world has at least one live page code for the caller to
                                        // choose.
                                        if (WorldManager.DoesWorldHaveLivePageCode(device.World))
                                        {
                                            lineCount++;
                                            break;
                                        }
                                    }

                                    // Normal Live PageCode
                                    else
                                    {
                                        // Cannot page to recorded announcements
                                        if (!pcle.PageCode.IsRecordedAnnouncement)
                                        {
                                            // A fixed page code counts unless it is a recorded
                                            // announcement, since that cannot carry live audio.
                                            lineCount++;
                                            break;
                                        }
                                    }
                                }
                            }

                            // Cannot page to control inputs that are configured for PageCodes, so no need to check them
                            else if (ca.ControlInput.LogicEventType == LogicInputEventType.EmergencyPageCode)
                            {
                                // Any emergency page code action counts, whether or not its event
                                // or code is set.
                                lineCount++;
                                break;
                            }
                        }
                    }
                }
            }

            return lineCount;
        }

        /// <summary>
        /// Checks whether a Telco device is configured with either a normal or Emergency PageCode
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public static bool IsConfiguredWithNormalOrEmergencyPageCodeCallActions(T device)
        {
            // Only enabled lines are checked, and only the event type matters; the event itself
            // and its page code are not looked at, so an unset code still returns true.
            foreach (TelcoLine line in device.Lines)
            {
                if (line.Enabled)
                {
                    foreach (CallAction ca in line.CallActions)
                    {
                        if (ca.ControlInput != null)
                        {
                            LogicInputEventType eventType = ca.ControlInput.LogicEventType;
                            if (eventType == LogicInputEventType.EmergencyPageCode || eventType == LogicInputEventType.PageCode)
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
        /// Checks whether a telco device is configured to make an emergency page.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns></returns>
        public static bool IsConfiguredToMakeEmergencyPage(T device)
        {
            foreach (TelcoLine line in device.Lines)
            {
                // Null is passed for the zone, so any emergency page action on an enabled line
                // counts, whatever zone it covers.
                if (IsLineConfiguredToMakeEmergencyPage(line, null))
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether a telco line is configured to make an emergency page.
        /// </summary>
        /// <param name="line">The line.</param>
        /// <param name="eZone">The e zone.</param>
        /// <returns></returns>
        public static bool IsLineConfiguredToMakeEmergencyPage(TelcoLine line, EmergencyZone eZone)
        {
            if (line.Enabled)
            {
                foreach (CallAction ca in line.CallActions)
                {
                    if (ca.ControlInput != null && ca.ControlInput.LogicEventType == LogicInputEventType.EmergencyPageCode)
                    {
                        // User-supplied paging event
                        if (LogicEventManager.IsUserSuppliedPagingEvent(ca.ControlInput.LogicEvent))
                        {
                            // A user-supplied emergency code can only page when the world has at
                            // least one emergency page code.
                            if (line.HardwareDevice.World.EmergencyPageCodes.Count > 0)
                            {
                                if (eZone != null)
                                {
                                    // Check to see if the passed in EZone is one of the EZones on a configured emergency page code
                                    foreach (EmergencyPageCode epc in line.HardwareDevice.World.EmergencyPageCodes)
                                    {
                                        // With a zone given, the line counts when any emergency
                                        // code in the world covers that zone, because the caller
                                        // may pick any of them.
                                        if (epc.EmergencyZones.Contains(eZone))
                                        {
                                            return true;
                                        }
                                    }

                                    // No code in the world covers the zone, so the remaining call
                                    // actions on the line are still checked.
                                    continue;
                                }

                                return true;
                            }
                        }
                        else
                        {
                            EmergencyPageCodeLogicEvent epcle = ca.ControlInput.LogicEvent as EmergencyPageCodeLogicEvent;
                            if (epcle != null && epcle.EmergencyPageCode != null)
                            {
                                if (eZone != null)
                                {
                                    // Check to see if the passed in EZone is one of the EZones on the emergency page code.
                                    if (!epcle.EmergencyPageCode.EmergencyZones.Contains(eZone))
                                    {
                                        // This code does not cover the zone; the remaining call
                                        // actions may still page it.
                                        continue;
                                    }
                                }

                                return true;
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Determines whether [is] [the specified line] [configured to store live audio].
        /// </summary>
        /// <param name="line">The line.</param>
        /// <returns></returns>
        public static bool IsLineConfiguredToStoreLiveAudio(TelcoLine line)
        {
            // Returns true when any action on an enabled line can lead to store-and-forward: a
            // fixed code with it set, or a user-supplied one when any code of that kind in the
            // world has it set.
            if (line.Enabled)
            {
                foreach (CallAction ca in line.CallActions)
                {
                    if (ca.ControlInput != null)
                    {
                        if (ca.ControlInput.LogicEventType == LogicInputEventType.PageCode)
                        {
                            // User-supplied paging event
                            if (LogicEventManager.IsUserSuppliedPagingEvent(ca.ControlInput.LogicEvent))
                            {
                                // Check to see if any other pagecode has store and forward enabled
                                foreach (PageCode pc in line.HardwareDevice.World.PageCodes)
                                {
                                    if (pc.StoreAndForward)
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                PageCodeLogicEvent pcle = ca.ControlInput.LogicEvent as PageCodeLogicEvent;
                                if (pcle != null && pcle.PageCode != null)
                                {
                                    // Store and Forward enabled
                                    if (pcle.PageCode.StoreAndForward)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                        else if (ca.ControlInput.LogicEventType == LogicInputEventType.EmergencyPageCode)
                        {
                            // User-supplied paging event
                            if (LogicEventManager.IsUserSuppliedPagingEvent(ca.ControlInput.LogicEvent))
                            {
                                // Check to see if any other pagecode has store and forward enabled
                                foreach (EmergencyPageCode epc in line.HardwareDevice.World.EmergencyPageCodes)
                                {
                                    if (epc.StoreAndForward)
                                    {
                                        return true;
                                    }
                                }
                            }
                            else
                            {
                                EmergencyPageCodeLogicEvent epcle = ca.ControlInput.LogicEvent as EmergencyPageCodeLogicEvent;
                                if (epcle != null && epcle.EmergencyPageCode != null)
                                {
                                    // Store and Forward enabled
                                    if (epcle.EmergencyPageCode.StoreAndForward)
                                    {
                                        return true;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Checks whether any line on the telco device is configured to send a control handler.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="controlHandle">The control handle.</param>
        /// <returns></returns>
        public static bool IsControlHandleAssignedToCallAction(T device, ControlHandle controlHandle)
        {
            foreach (TelcoLine line in device.Lines)
            {
                if (line.Enabled)
                {
                    foreach (CallAction ca in line.CallActions)
                    {
                        if (ca.ControlInput != null && ca.ControlInput.LogicEventType == LogicInputEventType.ControlHandle)
                        {
                            ControlHandleLogicEvent chle = ca.ControlInput.LogicEvent as ControlHandleLogicEvent;
                            // The cast result is not null-checked, so a ControlHandle input whose
                            // event is some other type throws here. Handles are compared by
                            // reference.
                            if (chle.ControlHandle == controlHandle)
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
        /// Determines whether the specified device is a telco device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <returns>
        ///   <c>true</c> if the specified device is a telco device; otherwise, <c>false</c>.
        /// </returns>
        public static bool IsTelcoDevice(HardwareDevice device)
        {
            DeviceType type = device.DeviceType;
            // Only POTS1 and VoIP1 count as telco types.
            if ((type != DeviceType.POTS1) && (type != DeviceType.VoIP1))
            {
                return false;
            }

            return true;
        }
    }
}
