/*
 * Checks a world's simultaneous paging capacity against a fixed ceiling of 30 and returns the
 * outcome as a list of validation messages. Validate takes the regular page count from a
 * precomputed compilation result and computes the instant-on count from that result's world. It
 * then always emits exactly one capacity message (error, warning or informational), plus an extra
 * error when instant-on alone passes the ceiling. When the regular count is exactly zero, it scans
 * schedule events, devices, logic inputs and page codes for configuration that needs paging
 * capacity. Each item it finds gets an error that carries ManualResolver.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;

    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Core.Xml;
    using Teltetia.Devices;
    using Teltetia.Gui.Dialogs;
    using Teltetia.Resource;
    using Teltetia.Win32Controls;

    /// <summary>
    /// Class used to validate the maximum simultaneous capability for paging resource.
    /// </summary>
    public static class ValidationRuleSimultaneousPagingCapability
    {
        /// <summary>
        /// The maximum number of simultaneous pages allowed in a world.
        /// </summary>
        private const int MaximumNumberOfSimultaneousPagesPerWorld = 30;

        #region Public methods

        /// <summary>
        /// Method to validate the maximum simultaneous paging capability.
        /// </summary>
        /// <param name="resultsOfNetworkAudioResourceCompilationForWorld">The network audio resource compilation results which detail the maximum number of simultaneous pages allowed.</param>
        /// <returns>List of validation messages.</returns>
        public static List<ValidationMessage> Validate(ResultsOfNetworkAudioResourceCompilation resultsOfNetworkAudioResourceCompilationForWorld)
        {
            // Messages accumulate in check order: the instant-on error first, then the single
            // capacity message, then any zero-capacity errors.
            List<ValidationMessage> results = new List<ValidationMessage>();

            World world = resultsOfNetworkAudioResourceCompilationForWorld.World;
            // The regular count comes from the compilation result and may be negative, while the
            // instant-on count is computed here from the same world the result carries, so both
            // counts describe one world.
            int numberOfSimultaneousRegularPages = resultsOfNetworkAudioResourceCompilationForWorld.NumberOfSimultaneousRegularPagesForWorld;
            int numberOfSimultaneousInstantOnPages = NetworkAudioResourceCompiler.ComputeNumberOfSimultaneousInstantOnPagesConfiguredForWorld(world);

            // Check to make sure that the number of InstantOn pages being streamed is less than or equal to the maximum number of InstantOn pages allowed in a world.
            if ((numberOfSimultaneousInstantOnPages > MaximumNumberOfSimultaneousPagesPerWorld))
            {
                // If this fires and the regular count is zero or more, the sum test below also
                // exceeds 30, so the world gets two errors; for example, 31 instant-on plus 0
                // regular trips both.
                ValidationMessage instantOnCapabilityValidationMessage = new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdTheNumberOfInstantOnPagingSourcesExceedsTheMaximumNumberOfSimultaneousPagesAllowedInATeltetiaWorld, MaximumNumberOfSimultaneousPagesPerWorld), null, null);
                results.Add(instantOnCapabilityValidationMessage);
            }

            ValidationMessageType maximumCapacityMessageType;
            string validationMessageText = string.Empty;
            // Error when the regular count is negative or the total passes 30. For example, 25
            // regular plus 6 instant-on gives 31, an error. 24 plus 6 gives exactly 30, which
            // passes on to the informational branch because the test is strictly greater.
            if ((numberOfSimultaneousRegularPages < 0) || (numberOfSimultaneousRegularPages + numberOfSimultaneousInstantOnPages > MaximumNumberOfSimultaneousPagesPerWorld))
            {
                maximumCapacityMessageType = ValidationMessageType.Error;
                validationMessageText = Resources.IdNetworkAudioCapacityHasBeenExceeded;
            }
            else if ((numberOfSimultaneousRegularPages == 0 && numberOfSimultaneousInstantOnPages == 0))
            {
                // Both counts zero is reported as a warning rather than an error; the
                // zero-capacity checks further down decide whether anything configured actually
                // needs paging.
                maximumCapacityMessageType = ValidationMessageType.Warning;
                validationMessageText = Resources.IdNetworkAudioCapacityLimitHasBeenReached;
            }
            else
            {
                // The instant-on count is shown only when nonzero: 20 regular and 6 instant-on use
                // the two-value text, 20 and 0 the single-value text. A regular count of zero with
                // instant-on pages also lands here and still reaches the zero-capacity checks.
                if (numberOfSimultaneousInstantOnPages > 0)
                {
                    validationMessageText = string.Format(Resources.IdMaximumSimultaneousPagingCapabilityIsAndInstantOnPagingCapacityIs, numberOfSimultaneousRegularPages, numberOfSimultaneousInstantOnPages);
                }
                else
                {
                    validationMessageText = string.Format(Resources.IdMaximumSimultaneousPagingCapabilityIs, numberOfSimultaneousRegularPages);
                }

                maximumCapacityMessageType = ValidationMessageType.Message;
            }

            // Added unconditionally, so every call returns at least one message.
            ValidationMessage maximumCapacityValidationMessage = new ValidationMessage(maximumCapacityMessageType, world, validationMessageText, null, null);
            results.Add(maximumCapacityValidationMessage);

            // NOTE: There are no validations for the case where the allocation is a (-) number.  This happens for FM System Specs like
            // MS1 which are "NotSupported".  I don't have any information on these so a set of validations cannot be created.  However, 
            // the validation messages will continue to default to the "max capacity" validation messages.
            if (numberOfSimultaneousRegularPages == 0)
            {
                // 2.4.0.0.0
                foreach (ScheduleEvent scheduleEvent in world.ScheduleEvents)
                {
                    if (scheduleEvent.EventType == ScheduleEventType.RecordedAnnouncement)
                    {
                        // Attached to the world rather than the schedule event, so the resolver
                        // opens the world's property dialog.
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdNoPagingCapacityForScheduledRecordedAnnouncement, null, ManualResolver);
                        results.Add(validationMessage);

                        // only need to report once...
                        break;
                    }
                }

                // 2.4.0.1.0
                // 2.4.6.0.0 - DS10 should be searched as well.
                foreach (DS4 ds4 in world.DS4s)
                {
                    // Only slots whose page code is set count, and the inner loop stops at the
                    // first, so each DS4 gets at most one error.
                    foreach (DevicePageCode devicePageCode in ds4.PageCodes)
                    {
                        if (devicePageCode.PageCode != null)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ds4, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                            results.Add(validationMessage);

                            break;
                        }
                    }
                }

                // DS10 page codes are judged by list count alone, with no test on individual
                // entries; each DS10 yields at most one error.
                foreach (DS10 ds10 in world.DS10s)
                {
                    if (ds10.PageCodes.Count > 0)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ds10, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }

                // 2.4.6.0.0
                foreach (WS4 ws4 in world.WS4s)
                {
                    // An emergency paging station is judged only by its emergency page codes, and
                    // any other WS4 only by its regular page codes, so a code in the other list is
                    // not flagged.
                    if (ws4.IsEmergencyPagingStation)
                    {
                        foreach (DeviceEmergencyPageCode devicePageCode in ws4.EmergencyPageCodes)
                        {
                            if (devicePageCode.EmergencyPageCode != null)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ws4, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                                results.Add(validationMessage);

                                break;
                            }
                        }
                    }
                    else
                    {
                        foreach (DevicePageCode devicePageCode in ws4.PageCodes)
                        {
                            if (devicePageCode.PageCode != null)
                            {
                                ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ws4, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                                results.Add(validationMessage);

                                break;
                            }
                        }
                    }
                }

                foreach (WS10 ws10 in world.WS10s)
                {
                    // A WS10 is flagged if either list is non-empty, once per device.
                    if (ws10.PageCodes.Count > 0 || ws10.EmergencyPageCodes.Count > 0)
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ws10, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }

                foreach (VoIP1 voip1 in world.VoIP1s)
                {
                    // For telco devices the need for capacity is decided by their call actions
                    // referring to normal or emergency page codes, not by a page code list.
                    if (TelcoDeviceManager<VoIP1>.IsConfiguredWithNormalOrEmergencyPageCodeCallActions(voip1))
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, voip1, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }

                // POTS1 devices use the same call-action test as VoIP1, reported per device.
                foreach (POTS1 pots1 in world.POTS1s)
                {
                    if (TelcoDeviceManager<POTS1>.IsConfiguredWithNormalOrEmergencyPageCodeCallActions(pots1))
                    {
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, pots1, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCode, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }

                // Search for any LogicEvents Page Code input (contact closures) and report on it.
                Dictionary<PageCodeLogicEvent, HardwareDevice> pageCodeLogicEventDictionary = LogicEventManager.GetAllLogicInputEventDetailsOfTypeInWorld<PageCodeLogicEvent>(world, LogicInputEventType.PageCode);
                // The dictionary is keyed by logic event, so one hardware device can appear as the
                // value of several entries; this list limits each device to a single error.
                List<HardwareDevice> reportedHardwareDevices = new List<HardwareDevice>();
                foreach (KeyValuePair<PageCodeLogicEvent, HardwareDevice> pageCodeLogicEventPair in pageCodeLogicEventDictionary)
                {
                    // Page-code logic inputs whose page code is null need no capacity and are
                    // skipped.
                    if (pageCodeLogicEventPair.Key.PageCode != null)
                    {
                        if (!reportedHardwareDevices.Contains(pageCodeLogicEventPair.Value))
                        {
                            // only need to report once...
                            reportedHardwareDevices.Add(pageCodeLogicEventPair.Value);

                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, pageCodeLogicEventPair.Value, Resources.IdNoPagingCapacityToHaveAnyAssignedPageCodeForControlInput, null, ManualResolver);
                            results.Add(validationMessage);
                        }
                    }
                }

                // 2.4.0.0.0
                foreach (VI6 vi6 in world.VI6s)
                {
                    foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                    {
                        // Only user-type input channels need paging capacity; a VI6 with only
                        // other channel types passes.
                        if (inputChannel.InputChannelType == InputChannelType.User)
                        {
                            ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, vi6, Resources.IdNoPagingCapacityToHaveUserInputChannelInVI6, null, ManualResolver);
                            results.Add(validationMessage);

                            // only need to report once...
                            break;
                        }
                    }
                }

                // make sure there are no any VoIP extensions on any MS1...
                foreach (MS1 ms1 in world.MS1s)
                {
                    // Extensions matter only while VoIP is enabled, so an MS1 that holds
                    // extensions with VoIP turned off passes.
                    if (ms1.VoipEnabled == true && ms1.VoIPExtensions.Count > 0)
                    {
                        // error - cannot have VoIP Paging
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, ms1, Resources.IdNoPagingCapacityToHaveMS1VoIPPaging, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }

                // find any interworld page codes and report them on the world
                foreach (PageCode pageCode in world.PageCodes)
                {
                    // Each matching page code adds its own error, all attached to the world. A
                    // world with three live interworld page codes therefore lists three identical
                    // messages.
                    if (pageCode.StreamLiveToRemoteWorlds == true && pageCode.IsInterworld() == true)
                    {
                        // error - cannot have live interworld paging
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, Resources.IdNoPagingCapacityToHaveLiveInterworldPaging, null, ManualResolver);
                        results.Add(validationMessage);
                    }
                }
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
            // Opens the property dialog for whatever entity the message carries: the world for
            // world-level errors, the device for device-level ones.
            DialogController.ShowPropertyDialogFor(message.Entity);
        }

        #endregion Manual resolvers
    }
}
