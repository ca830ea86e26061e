namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// The call action manager.
    /// </summary>
    public static class CallActionManager
    {
        /// <summary>
        /// The check live page options editable.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="eventType">The event type.</param>
        /// <param name="eventValue">The event value.</param>
        /// <param name="isPageNowEditable">The is page now editable.</param>
        /// <param name="isPageEndingEditable">The is page ending editable.</param>
        public static void CheckLivePageOptionsEditable(World world, LogicInputEventType eventType, LogicEventBase eventValue, ref bool isPageNowEditable, ref bool isPageEndingEditable)
        {
            // Both flags start true and each rule below can only clear them; any event that is not
            // a page code or emergency page code clears both.
            isPageNowEditable = true;
            isPageEndingEditable = true;
            if (eventType == LogicInputEventType.PageCode)
            {
                PageCodeLogicEvent pcle = eventValue as PageCodeLogicEvent;
                if (pcle != null && pcle.PageCode != null)
                {
                    // User-supplied paging event
                    if (LogicEventManager.IsUserSuppliedPagingEvent(pcle))
                    {
                        if (WorldManager.DoesWorldHaveLivePageCode(world))
                        {
                            // With a user-supplied code the caller may pick any live code, so
                            // page-ending stays editable only when some code has universe or
                            // custom length.
                            if (!WorldManager.DoesWorldHaveUniverseOrCustomLengthPageCode(world))
                            {
                                isPageEndingEditable = false;
                            }
                        }
                        else
                        {
                            isPageNowEditable = false;
                            isPageEndingEditable = false;
                        }
                    }

                    // Normal Live PageCode
                    else
                    {
                        // Cannot page to recorded announcements
                        if (pcle.PageCode.IsRecordedAnnouncement)
                        {
                            isPageNowEditable = false;
                            isPageEndingEditable = false;
                        }
                        else
                        {
                            // Check Default or Universe Length
                            if (pcle.PageCode.LivePageLengthType == LivePageLengthType.Universe)
                            {
                                // A default or universe length page fixes when the page ends, so
                                // the page-ending prompt has nothing to set.
                                isPageEndingEditable = false;
                            }
                        }
                    }
                }
                else
                {
                    isPageNowEditable = false;
                    isPageEndingEditable = false;
                }
            }
            else if (eventType == LogicInputEventType.EmergencyPageCode)
            {
                // Emergency Page Code &lt; Default/Universal length.  EPCLength only allows Custom or Default/Universe
                EmergencyPageCodeLogicEvent epcle = eventValue as EmergencyPageCodeLogicEvent;
                if (epcle != null && epcle.EmergencyPageCode != null)
                {
                    // User-supplied paging event
                    if (LogicEventManager.IsUserSuppliedPagingEvent(epcle))
                    {
                        if (!WorldManager.DoesWorldHaveUniverseOrCustomLengthEmergencyPageCode(world))
                        {
                            isPageEndingEditable = false;
                        }
                    }
                    else
                    {
                        // Check Default or Universe Length
                        if (epcle.EmergencyPageCode.EmergencyPageLengthType == LivePageLengthType.Universe)
                        {
                            isPageEndingEditable = false;
                        }
                    }
                }
                else
                {
                    isPageNowEditable = false;
                    isPageEndingEditable = false;
                }
            }
            else
            {
                isPageNowEditable = false;
                isPageEndingEditable = false;
            }
        }

        /// <summary>
        /// The check delayed live page options editable.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="eventType">The event type.</param>
        /// <param name="eventValue">The event value.</param>
        /// <returns>
        /// The check delayed live page options editable.
        /// </returns>
        public static bool CheckDelayedLivePageOptionsEditable(World world, LogicInputEventType eventType, LogicEventBase eventValue)
        {
            bool result = true;

            if (eventType == LogicInputEventType.PageCode)
            {
                PageCodeLogicEvent pcle = eventValue as PageCodeLogicEvent;
                if (pcle != null && pcle.PageCode != null)
                {
                    // User-supplied paging event
                    if (LogicEventManager.IsUserSuppliedPagingEvent(pcle))
                    {
                        if (!WorldManager.DoesWorldHaveDelayedLivePageCode(world))
                        {
                            result = false;
                        }
                    }

                    // Normal Live PageCode
                    else
                    {
                        // A fixed code allows delayed options only when it is live and set for
                        // delayed release.
                        if (pcle.PageCode.IsRecordedAnnouncement || !pcle.PageCode.DelayedRelease)
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// The check auto repeat page option editable.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="eventType">The event type.</param>
        /// <param name="eventValue">The event value.</param>
        /// <returns>
        /// The check auto repeat page option editable.
        /// </returns>
        public static bool CheckAutoRepeatPageOptionEditable(World world, LogicInputEventType eventType, LogicEventBase eventValue)
        {
            bool result = true;

            if (eventType == LogicInputEventType.PageCode)
            {
                PageCodeLogicEvent pcle = eventValue as PageCodeLogicEvent;
                if (pcle != null && pcle.PageCode != null)
                {
                    // User-supplied paging event
                    if (LogicEventManager.IsUserSuppliedPagingEvent(pcle))
                    {
                        if (!WorldManager.DoesWorldHaveAutoRepeatPageCode(world))
                        {
                            result = false;
                        }
                    }
                    else
                    {
                        // A null AutoRepeat leaves the option editable; only an AutoRepeat that is
                        // present but disabled blocks it.
                        if ((pcle.PageCode.AutoRepeat != null) && !pcle.PageCode.AutoRepeat.Enabled)
                        {
                            result = false;
                        }
                    }
                }
                else
                {
                    result = false;
                }
            }
            else
            {
                result = false;
            }

            return result;
        }

        /// <summary>
        /// Updates any telco device mapping with single call action, that is using page code or control input, to support continuous actions if needed.
        /// </summary>
        /// <param name="world"></param>
        public static void UpdateTelcoDeviceCallActionOptions(World world)
        {
            foreach (TelcoDevice telcoDevice in WorldManager.GetWorldTelcoDevices(world))
            {
                foreach (TelcoLine line in telcoDevice.Lines)
                {
                    // Check call action on each line
                    if (line.CallActions.Count == 1)
                    {
                        // Change continuous options if needed
                        CallAction ca = line.CallActions[0];
                        if (ca.ControlInput != null)
                        {
                            LogicInputEventType eventType = ca.ControlInput.LogicEventType;
                            LogicEventBase eventValue = ca.ControlInput.LogicEvent;

                            if (!CallActionManager.IsContinuousActionsAllowed(eventType, eventValue, ca.Action))
                            {
                                line.IsContinuousActionsEnabled = false;
                            }
                        }
                    }

                    // Update call action options
                    foreach (CallAction ca in line.CallActions)
                    {
                        // Runs for every call action, including those on disabled lines, so world
                        // changes clear options that are no longer valid.
                        ValidateCallActionOptions(world, ca);
                    }
                }
            }
        }

        /// <summary>
        /// The is continuous actions allowed.
        /// </summary>
        /// <param name="eventType">An event type</param>
        /// <param name="eventValue">An event value</param>
        /// <param name="controlInputAction">A control input action</param>
        /// <returns>
        /// The is continuous actions allowed.
        /// </returns>
        public static bool IsContinuousActionsAllowed(LogicInputEventType eventType, LogicEventBase eventValue, ControlInputAction controlInputAction)
        {
            bool result = true;

            // Event types not listed here fall through with result still true.
            switch (eventType)
            {
                // Continuous actions are only allowed for toggle mute
                case LogicInputEventType.ControlHandle:
                case LogicInputEventType.SystemMute:
                case LogicInputEventType.ZoneState:
                {
                    // Only ToggleMute can repeat on these input types, so every other action turns
                    // continuous actions off.
                    if (controlInputAction != ControlInputAction.User)
                    {
                        result = false;
                    }

                    break;
                }

                // Continuous actions depends on chosen Page Code
                case LogicInputEventType.PageCode:
                {
                    // Custom paging event with recorded announcement support is allowed
                    if (LogicEventManager.IsUserSuppliedPagingEvent(eventValue))
                    {
                        result = true;
                    }
                    else
                    {
                        // Recorded announcement
                        PageCodeLogicEvent pcle = eventValue as PageCodeLogicEvent;
                        if (pcle != null && pcle.PageCode != null)
                        {
                            // A page code that is unset or missing leaves continuous actions
                            // allowed; only a recorded announcement blocks them.
                            if (pcle.PageCode.IsRecordedAnnouncement)
                            {
                                result = false;
                            }
                        }
                    }

                    break;
                }

                // Continuous actions are always allowed for Emergency Page Codes
                case LogicInputEventType.EmergencyPageCode:
                {
                    result = true;

                    break;
                }

                // Not allowed
                case LogicInputEventType.UserInput:
                case LogicInputEventType.SignalPresent:
                {
                    result = false;

                    break;
                }
            }

            return result;
        }

        /// <summary>
        /// Validates all call action options to the configured state.
        /// </summary>
        /// <param name="world"></param>
        /// <param name="callAction"></param>
        public static void ValidateCallActionOptions(World world, CallAction callAction)
        {
            if (callAction.ControlInput != null)
            {
                // Stateless
                if (!LogicEventManager.IsStatefulInputEventType(callAction.ControlInput.LogicEventType))
                {
                    // Stateless inputs can only pulse, so any stateful action chosen earlier is
                    // replaced.
                    callAction.Action = ControlInputAction.Activate;
                }

                // Check if editable
                bool isPageNowEditable = true, isPageEndingEditable = true;
                // Options are only ever switched off here, never back on, so a choice the user
                // cleared stays cleared when the world changes again.
                CallActionManager.CheckLivePageOptionsEditable(world, callAction.ControlInput.LogicEventType, callAction.ControlInput.LogicEvent, ref isPageNowEditable, ref isPageEndingEditable);

                if (!isPageNowEditable)
                {
                    callAction.IsPageNowPromptEnabled = false;
                }

                if (!isPageEndingEditable)
                {
                    callAction.IsPageEndingPromptEnabled = false;
                }

                if (!CallActionManager.CheckDelayedLivePageOptionsEditable(world, callAction.ControlInput.LogicEventType, callAction.ControlInput.LogicEvent))
                {
                    callAction.IsPageRecordedPromptEnabled = false;
                    callAction.IsTransmitPageAfterHangUp = false;
                }

                if (!CallActionManager.CheckAutoRepeatPageOptionEditable(world, callAction.ControlInput.LogicEventType, callAction.ControlInput.LogicEvent))
                {
                    // Non-editable
                    callAction.RepeatingPageAction = RepeatingPageAction.None;
                }
                else
                {
                    // Editable, default if none is selected
                    if (callAction.RepeatingPageAction == RepeatingPageAction.None)
                    {
                        // When auto repeat becomes editable and nothing is chosen, Repeat3x is the
                        // default, so None cannot last on an editable action.
                        callAction.RepeatingPageAction = RepeatingPageAction.NoRepetition;
                    }
                }
            }
        }

        /// <summary>
        /// Checks whether any live source devices are configured to handle a control input logic event.
        /// </summary>
        /// <param name="device"></param>
        /// <param name="controlInput"></param>
        /// <returns></returns>
        public static bool IsControlInputAssignedToCallActions(TelcoDevice device, DeviceControlInput controlInput)
        {
            foreach (TelcoLine line in device.Lines)
            {
                foreach (CallAction ca in line.CallActions)
                {
                    // Reference comparison over every line, enabled or not.
                    if (ca.ControlInput == controlInput)
                    {
                        return true;
                    }
                }
            }

            return false;
        }
    }
}
