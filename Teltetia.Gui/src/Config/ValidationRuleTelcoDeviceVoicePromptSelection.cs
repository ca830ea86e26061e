/*
 * Works out which numbered voice prompts each enabled telco line needs from its settings and call
 * actions, and reports required prompts that have no audio file. Validate calls
 * FindRequiredVoicePromptNumbers for each enabled line with call actions, then checks the line's
 * VoicePrompt entries whose PromptNumber is in the returned set. The private VoicePromptNumber
 * enum fixes the numeric prompt identifiers, which are compared as ints, and
 * AddVoicePromptNumberToList keeps the set free of duplicates. ManualResolver opens the device's
 * property dialog.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleTelcoDeviceVoicePromptSelection
    {
        /// <summary>
        /// Members are matched by number against each VoicePrompt's PromptNumber, so renumbering a
        /// member changes which prompt is checked.
        /// </summary>
        private enum VoicePromptNumber
        {
            Welcome = 1,
            EnterPin = 2,
            InvalidPin = 3,
            EnterActionId = 4,
            InvalidActionId = 5,
            EnterPageCode = 6,
            InvalidPageCode = 7,
            SystemMuteActive = 8,
            EnterEmergencyPageCode = 9,
            InvalidEmergencyPageCode = 10,
            RepeatingPageInProgress = 11,
            RequestQueued = 12,
            RequestFailed = 13,
            ZonesUnavailable = 14,
            EmergencyZonesUnavailable = 15,
            PageNow = 16,
            PageNowBeep = 17,
            PageEnding = 18,
            PageTimedOut = 19,
            PageRecorded = 20,
            PageCancelled = 21,
            PageSubmitted = 22,
            SelectEventState = 23,
            ControlEventActivated = 24,
            ControlEventDeactivated = 25,
            FiniteRepetitionCountOptions = 26,
            InfiniteRepetitionCountOptions = 27,
            EnterRepetitionCount = 28,
            InvalidRepetitionCount = 29,
            RepetitionIntervalOptions = 30,
            EnterRepetitionIntervalHours = 31,
            EnterRepetitionIntervalMinutes = 32,
            EnterRepetitionIntervalSeconds = 33,
            InvalidRepetitionInterval = 34,
            InvalidInput = 35,
        }

        /// <summary>
        /// Lines that are disabled or have no call actions are skipped. Only prompts present in
        /// line.VoicePrompts are examined, so a required number with no matching VoicePrompt entry
        /// produces no message. Each required prompt without audio gives one error that names the
        /// line number and prompt name and is attached to the device.
        /// </summary>
        public static List<ValidationMessage> Validate(TelcoDevice device)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            foreach (TelcoLine line in device.Lines)
            {
                if (line.Enabled && line.CallActions.Count > 0)
                {
                    List<int> requiredPromptNumbers = FindRequiredVoicePromptNumbers(line);

                    foreach (VoicePrompt voicePrompt in line.VoicePrompts)
                    {
                        if (requiredPromptNumbers.Contains((int)voicePrompt.PromptNumber) && voicePrompt.AudioFile == null)
                        {
                            string message = string.Format(Resources.IdTelcoDeviceVoicePromptAudioFileNotAssigned, line.LineNumber, voicePrompt.PromptName);
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, device, message, null, ManualResolver);
                            validationMessages.Add(validationMessage);
                        }
                    }
                }
            }

            return validationMessages;
        }

        /// <summary>
        /// Builds the set in steps: line-level settings first, then one pass per call action, then
        /// InvalidInput unconditionally, so the result is never empty. Numbers stay in first-added
        /// order with no repeats. Example: welcome prompt off, pin access on, and one call action
        /// with a null ControlInput gives [2 EnterPin, 3 InvalidPin, 35 InvalidInput].
        /// </summary>
        public static List<int> FindRequiredVoicePromptNumbers(TelcoLine line)
        {
            List<int> requiredPromptNumbers = new List<int>();

            // require the welcome prompt when it is enabled on the line
            if (line.IsWelcomePromptEnabled)
            {
                AddVoicePromptNumberToList((int)VoicePromptNumber.Welcome, requiredPromptNumbers);
            }

            // if pin access being used there are 2 prompts that are required
            if (line.IsPinAccessEnabled)
            {
                AddVoicePromptNumberToList((int)VoicePromptNumber.EnterPin, requiredPromptNumbers);
                AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidPin, requiredPromptNumbers);
            }

            // if more than one call action is defined, we'll need an action ID requirement message
            if (line.CallActions.Count > 1)
            {
                // A line with exactly one call action does not add the action ID prompts.
                AddVoicePromptNumberToList((int)VoicePromptNumber.EnterActionId, requiredPromptNumbers);
                AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidActionId, requiredPromptNumbers);
            }

            // check the required call actions
            foreach (CallAction callAction in line.CallActions)
            {
                // Actions without a control input add nothing, not even the PageNow, PageEnding or
                // PageRecorded prompts, because those checks sit inside this block.
                if (callAction.ControlInput != null)
                {
                    // Set by the page code and emergency page code branches and read after them to
                    // decide on PageCancelled; other event types leave it false.
                    bool storeAndForward = false;

                    // if the response is to trigger page code, some prompts are required
                    if (callAction.ControlInput.LogicEventType == LogicInputEventType.PageCode)
                    {
                        // SystemMuteActive is required for any page code action, whether its page
                        // code is fixed or user-supplied.
                        AddVoicePromptNumberToList((int)VoicePromptNumber.SystemMuteActive, requiredPromptNumbers);

                        bool isLivePageCode = false;
                        bool isPreRecordedPageCode = false;
                        bool isAutoRepeatPageCode = false;

                        if (LogicEventManager.IsUserSuppliedPagingEvent(callAction.ControlInput.LogicEvent))
                        {
                            // For a user-supplied page code, the entry and invalid-code prompts
                            // are added. Each feature flag is then true if any page code in the
                            // world has that feature, according to the WorldManager queries.
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterPageCode, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidPageCode, requiredPromptNumbers);

                            isLivePageCode = WorldManager.DoesWorldHaveLivePageCode(line.HardwareDevice.World);
                            isPreRecordedPageCode = WorldManager.DoesWorldHavePreRecordedPageCode(line.HardwareDevice.World);
                            isAutoRepeatPageCode = WorldManager.DoesWorldHaveAutoRepeatPageCode(line.HardwareDevice.World);
                            storeAndForward = WorldManager.DoesWorldHaveStoreAndForwardEnabledPageCode(line.HardwareDevice.World);
                        }
                        else
                        {
                            PageCodeLogicEvent pageCodeLogicEvent = callAction.ControlInput.GetLogicEvent<PageCodeLogicEvent>();
                            if (pageCodeLogicEvent != null && pageCodeLogicEvent.PageCode != null)
                            {
                                // For a fixed page code the flags come from that single page code,
                                // and live and pre-recorded are mutually exclusive here. A missing
                                // logic event or page code leaves all flags false.
                                isLivePageCode = !pageCodeLogicEvent.PageCode.IsRecordedAnnouncement;
                                isPreRecordedPageCode = pageCodeLogicEvent.PageCode.IsRecordedAnnouncement;
                                isAutoRepeatPageCode = pageCodeLogicEvent.PageCode.AutoRepeat.Enabled;
                                storeAndForward = pageCodeLogicEvent.PageCode.StoreAndForward;
                            }
                        }

                        // verbal feedback will always be required to the user if the zone handles live pages and they're step in progress
                        if (isLivePageCode)
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.ZonesUnavailable, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.PageNowBeep, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.PageTimedOut, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.PageSubmitted, requiredPromptNumbers);
                        }

                        // verbal feedback will always be required to the user if the zone handles pre-recorded pages and they're step in progress
                        if (isPreRecordedPageCode)
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.RequestQueued, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.RequestFailed, requiredPromptNumbers);
                        }

                        // Auto-repeat requires the whole group of repetition count and interval
                        // prompts.
                        if (isAutoRepeatPageCode)
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.FiniteRepetitionCountOptions, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.InfiniteRepetitionCountOptions, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterRepetitionCount, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidRepetitionCount, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.RepetitionIntervalOptions, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterRepetitionIntervalHours, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterRepetitionIntervalMinutes, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterRepetitionIntervalSeconds, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidRepetitionInterval, requiredPromptNumbers);
                        }

                        // RepeatingPageInProgress depends on the action's own RepeatingPageAction,
                        // not on the page code.
                        if (callAction.RepeatingPageAction == RepeatingPageAction.Cancel)
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.RepeatingPageInProgress, requiredPromptNumbers);
                        }
                    }
                    else if (callAction.ControlInput.LogicEventType == LogicInputEventType.EmergencyPageCode)
                    {
                        // Emergency page code actions always require these four prompts, whether
                        // the code is fixed or user-supplied.
                        AddVoicePromptNumberToList((int)VoicePromptNumber.EmergencyZonesUnavailable, requiredPromptNumbers);
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageNowBeep, requiredPromptNumbers);
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageTimedOut, requiredPromptNumbers);
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageSubmitted, requiredPromptNumbers);

                        if (LogicEventManager.IsUserSuppliedPagingEvent(callAction.ControlInput.LogicEvent))
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.EnterEmergencyPageCode, requiredPromptNumbers);
                            AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidEmergencyPageCode, requiredPromptNumbers);
                            // For user-supplied emergency events, storeAndForward follows the
                            // world's emergency page codes; otherwise it comes from the one
                            // emergency page code, and stays false if that code or its event is
                            // missing.
                            storeAndForward = WorldManager.DoesWorldHaveStoreAndForwardEnabledEmergencyPageCode(line.HardwareDevice.World);
                        }
                        else
                        {
                            EmergencyPageCodeLogicEvent emergencyPageCodeLogicEvent = callAction.ControlInput.GetLogicEvent<EmergencyPageCodeLogicEvent>();
                            if (emergencyPageCodeLogicEvent != null && emergencyPageCodeLogicEvent.EmergencyPageCode != null)
                            {
                                storeAndForward = emergencyPageCodeLogicEvent.EmergencyPageCode.StoreAndForward;
                            }
                        }
                    }
                    else
                    {
                        // Any other logic event type adds the activated and deactivated prompts.
                        // SelectEventState is added only when the action is
                        // ControlInputAction.User.
                        AddVoicePromptNumberToList((int)VoicePromptNumber.ControlEventActivated, requiredPromptNumbers);
                        AddVoicePromptNumberToList((int)VoicePromptNumber.ControlEventDeactivated, requiredPromptNumbers);

                        if (callAction.Action == ControlInputAction.User)
                        {
                            AddVoicePromptNumberToList((int)VoicePromptNumber.SelectEventState, requiredPromptNumbers);
                        }
                    }

                    // based on the miscellaneous settings that are present the following voice prompts will be required
                    // even if they are optional.
                    if (callAction.IsPageNowPromptEnabled)
                    {
                        // These per-action switches add their prompts whatever the event type
                        // above was.
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageNow, requiredPromptNumbers);
                    }

                    if (callAction.IsPageEndingPromptEnabled)
                    {
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageEnding, requiredPromptNumbers);
                    }

                    if (callAction.IsPageRecordedPromptEnabled)
                    {
                        // PageRecorded and PageCancelled are added together. PageCancelled can
                        // also come from storeAndForward below, and the duplicate guard keeps it
                        // only once.
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageRecorded, requiredPromptNumbers);
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageCancelled, requiredPromptNumbers);
                    }

                    if (storeAndForward)
                    {
                        AddVoicePromptNumberToList((int)VoicePromptNumber.PageCancelled, requiredPromptNumbers);
                    }
                }
            }

            // the invalid input prompt is always required
            AddVoicePromptNumberToList((int)VoicePromptNumber.InvalidInput, requiredPromptNumbers);

            return requiredPromptNumbers;
        }

        /// <summary>
        /// A linear Contains check keeps each number once. Every caller passes an enum value, so
        /// the list holds at most the enum's 35 members.
        /// </summary>
        private static void AddVoicePromptNumberToList(int promptNumber, List<int> requiredPromptNumbers)
        {
            if (!requiredPromptNumbers.Contains(promptNumber))
            {
                requiredPromptNumbers.Add(promptNumber);
            }
        }

        /// <summary>
        /// Opens the property dialog of the telco device attached by Validate.
        /// </summary>
        public static void ManualResolver(ValidationMessage message)
        {
            DialogController.ShowPropertyDialogFor(message.Entity);
        }
    }
}
