/*
 * Collects the configuration problems of one world in the loaded project into a single list of
 * ValidationMessage objects. Validate is the only non-private entry point. When Project.Universe
 * is set, it runs a fixed sequence of private Check and Warn helpers. Each helper hands the world,
 * sometimes with the universe or one device, to a ValidationRule or ValidationWarning class and
 * appends what comes back to the list that Validate created. The order of the result therefore
 * follows the call order in Validate, then device order within each collection. Most results pass
 * through two helpers that drop null entries, so a rule can report no finding by returning null or
 * an empty list.
 */
using System.Collections.Generic;

using Teltetia.Core;
using Teltetia.BusinessLayer;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Keeps no per-call state in fields. The message list is the only thing the helpers share, and
    /// it is passed to them explicitly as a parameter rather than held by the class.
    /// </summary>
    public static class ValidateWorld
    {
        /// <summary>
        /// Builds a new list on each call, so the caller owns the result. When Project.Universe is
        /// null, no check runs and the empty list (Count 0) looks the same as the result for a
        /// world with no findings. Otherwise world must be non-null, because the helpers read its
        /// collections directly, for example world.MS1s.
        /// </summary>
        internal static List<ValidationMessage> Validate(World world)
        {
            List<ValidationMessage> validationMessages = new List<ValidationMessage>();

            // This guard also covers the helpers that dereference Project.Universe themselves:
            // CheckForDuplicateIds reads its Worlds, and CheckControlOutputLogicEventsAreAssigned
            // reads its EmergencyPriorityThreshold.
            if (Project.Universe != null)
            {
                // The eighty calls below run unconditionally and in this order. No helper reads
                // what earlier helpers appended, since the list is only ever passed on to be added
                // to. Reordering the calls therefore changes only the order of messages, not which
                // messages appear. The identifier checks come first, so their findings lead the
                // list.
                CheckForIdEqualToZero(world, validationMessages);
                CheckForDuplicateIds(world, validationMessages);
                // Warnings and rule checks are interleaved here. Whether a ValidationMessage
                // counts as a warning or an error is decided inside each rule class, not by where
                // it is called.
                WarnForZonesWithNoBackgroundChannels(world, validationMessages);
                WarnForZonesWithNoPageCodes(world, validationMessages);
                WarnForCobraNetInputsWithoutLocalZoneInputEnabled(world, validationMessages);
                CheckForZonesWithNoOutputChannel(world, validationMessages);
                CheckForZonesWithLocalInputEnabledButNoCapableDevice(world, validationMessages);
                CheckForOutputChannelWithNoZoneAndCobraNetInputEnabled(world, validationMessages);
                CheckForOutputDevicesWithNoZones(world, validationMessages);
                WarnForZonesWithNoDescription(world, validationMessages);
                CheckForZonesWithTooManyBackgroundChannels(world, validationMessages);
                // The four scheduled-event checks use inline foreach loops instead of
                // AddValidationMessagesToList, with the same null filtering.
                CheckScheduledBackgroundEvent(world, validationMessages);
                CheckScheduledControlHandleEvent(world, validationMessages);
                CheckScheduledRecordedAnnouncementEvent(world, validationMessages);
                CheckScheduledUserAudioInputEvent(world, validationMessages);
                CheckEmergencyMessages(world, validationMessages);
                CheckEmergencyZoneMessages(world, validationMessages);
                CheckForValidEmergencyZoneAssignment(world, validationMessages);
                CheckLSIHasZonesAssignedToSpecificInputs(world, validationMessages);
                CheckLSINetworkSettings(world, validationMessages);
                CheckLSI16eIndicatorAssignmentIsValid(world, validationMessages);
                CheckWorldEmergencyDeviceLimit(world, validationMessages);
                CheckEmergencyPageCodeHasZones(world, validationMessages);
                CheckEmergencyPageCodesHaveValidInfiniteLivePagingSettings(world, validationMessages);
                CheckEmergencyPageCodeIsAssigned(world, validationMessages);
                // The six TTS sequence checks run back to back in this order, so their messages
                // appear grouped in the result.
                CheckTTSSequenceForElements(world, validationMessages);
                CheckTTSSequenceMaxAudioLength(world, validationMessages);
                CheckTTSSequenceForVoice(world, validationMessages);
                CheckTTSSequenceForValidVoice(world, validationMessages);
                CheckTTSSequenceForZones(world, validationMessages);
                CheckTTSSequenceAutoRepeatSettings(world, validationMessages);
                // The nurse call checks also run as one block: options, TTS1 with rules, then rule
                // zones, preambles, sequence elements and action.
                CheckNurseCallOptions(world, validationMessages);
                CheckTTS1ForNurseCallEnabledWithRules(world, validationMessages);
                CheckNurseCallRuleForZones(world, validationMessages);
                CheckNurseCallRuleForPreambles(world, validationMessages);
                CheckNurseCallRuleSequenceElementsMustBeValid(world, validationMessages);
                CheckNurseCallRuleMustHaveValidAction(world, validationMessages);
                CheckForPageCodesRequiringAnMS1(world, validationMessages);
                CheckForPageCodesWithValidZoneAllocation(world, validationMessages);
                CheckPageCodeWithRecordedAnnouncementRequiresAudioFile(world, validationMessages);
                CheckPageCodeWithRecordedAnnouncementHasTooManyAudioFiles(world, validationMessages);
                CheckPageCodesHaveValidAutoRepeatSettings(world, validationMessages);
                CheckPageCodesHaveValidInfiniteLivePagingSettings(world, validationMessages);
                // CheckWS1 iterates the WR1 collection, not a collection of WS1 units.
                CheckWS1(world, validationMessages);
                CheckLSI(world, validationMessages);
                CheckPagingStations(world, validationMessages);
                CheckNetworkedAmplifierProcessorConfigurationSize(world, validationMessages);
                CheckANC(world, validationMessages);
                CheckVI6(world, validationMessages);
                CheckVI8(world, validationMessages);
                CheckVoIP1(world, validationMessages);
                CheckPOTS1(world, validationMessages);
                // The minimum system requirements check runs late, after all device-specific
                // checks, so its message follows theirs.
                CheckForValidMinimumWorldSize(world, validationMessages);
                CheckControlHandlesAreAssignedToAnInput(world, validationMessages);
                CheckControlHandlesAreAssignedToAnOutput(world, validationMessages);
                CheckControlInputLogicEventsAreAssigned(world, validationMessages);
                CheckControlOutputLogicEventsAreAssigned(world, validationMessages);
                CheckForMS1sInAMultiworldSystem(world, validationMessages);
                CheckMS1ControlAndLAN4NetworkSettings(world, validationMessages);
                CheckForValidVoIPConfiguration(world, validationMessages);
                CheckForValidEmailNotificationConfiguration(world, validationMessages);
                WarnMS1PreamblesAreNotTheSame(world, validationMessages);
                WarnMS1EmailNotificationEmergencyActivityWithoutLSI16(world, validationMessages);
                CheckForMS1sWhenUsingTTS(world, validationMessages);
                CheckForValidTTS1PrimaryIPAddress(world, validationMessages);
                CheckForTTSSequencesWhenUsingTTS1(world, validationMessages);
                CheckForTTS1ToUseWithSequences(world, validationMessages);
                CheckForMS1sWhenUsingVTPAudioFile(world, validationMessages);
                CheckForVTPUsersWhenUsingVTPAudioFile(world, validationMessages);
                CheckVTPAudioFileCountAndLength(world, validationMessages);
                CheckCobraNetOutputDevicesRequireZone(world, validationMessages);
                CheckNonTeltetiaDevices(world, validationMessages);
                CheckELDs(world, validationMessages);
                CheckSystemMuteAsignment(world, validationMessages);
                CheckCobraNetBundles(world, validationMessages);
                CheckForZoneIdSplit(world, validationMessages);
                CheckForImpedanceMonitoring(world, validationMessages);
                CheckForPLDs(world, validationMessages);
                // Invalid-character checking is near the end. Any text field problems are reported
                // after the structural findings above.
                CheckInvalidCharacters(world, validationMessages);
                CheckInterworldLiveStreaming(world, validationMessages);
            }

            // The list is never null: it is either empty from the guard or filled by the calls
            // above.
            return validationMessages;
        }

        /// <summary>
        /// The interworld live streaming rule is given the whole world and returns a list, which is
        /// filtered for nulls before it is appended.
        /// </summary>
        private static void CheckInterworldLiveStreaming(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleLiveInterworldStreaming.Validate(world), validationMessages);
        }

        /// <summary>
        /// This is a device-level CobraNet rule. The output-channel variant is run separately by
        /// CheckForOutputChannelWithNoZoneAndCobraNetInputEnabled, so the two can both report about
        /// the same setup.
        /// </summary>
        private static void CheckCobraNetOutputDevicesRequireZone(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleCobraNetOutputDevicesRequireZone.Validate(world), validationMessages); 
        }

        /// <summary>
        /// Passes the world to the rule for CobraNet devices from other makers. The rule returns a
        /// list, which may be empty.
        /// </summary>
        private static void CheckNonTeltetiaDevices(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNonTeltetiaCobraNetDevices.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs the preamble length rule once for all VI6 units, passing the universe as well as
        /// the world, and then three checks per unit. With two VI6s, the result is the preamble
        /// list first, then for each unit in turn: at most one preamble-selection message, a
        /// page-code list, and at most one all-inputs-disabled warning.
        /// </summary>
        private static void CheckVI6(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePreambleMaxLength.ValidateVI6s(Project.Universe, world), validationMessages);

            // The per-unit messages stay grouped by unit, in the order of world.VI6s.
            foreach (VI6 vi6 in world.VI6s)
            {
                AddValidationMessageToList(ValidationRuleVI6PreambleSelection.Validate(vi6), validationMessages);
                AddValidationMessagesToList(ValidationRuleVI6PagingInputPageCodeSelection.Validate(vi6), validationMessages);
                // The same all-inputs-disabled warning class is used for VI8 units in CheckVI8, so
                // changing it affects both device types.
                AddValidationMessageToList(ValidationWarningAllInputChannelsAreDisabled.Validate(vi6), validationMessages);
            }
        }

        /// <summary>
        /// The per-unit checks run before the world-level status monitoring rule. This is the
        /// reverse of CheckVI6, so VI8 status monitoring messages come after all VI8 unit messages.
        /// </summary>
        private static void CheckVI8(World world, List<ValidationMessage> validationMessages)
        {
            foreach (VI8 vi8 in world.VI8s)
            {
                // Page code assignment returns a list per VI8, so one unit can produce several
                // messages here.
                AddValidationMessagesToList(ValidationRuleVI8PageCodeAssignment.Validate(vi8), validationMessages);
                AddValidationMessageToList(ValidationWarningAllInputChannelsAreDisabled.Validate(vi8), validationMessages);
            }

            // Status monitoring is checked once for the whole world, not once per VI8, so a world
            // without VI8 units still runs this rule.
            AddValidationMessagesToList(ValidationRuleVI8StatusMonitoring.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs eight checks per VoIP1 unit. Seven of them are the same calls that CheckPOTS1
        /// makes, so changing a shared telco rule affects both loops. Every call here is a list
        /// rule, filtered for nulls.
        /// </summary>
        private static void CheckVoIP1(World world, List<ValidationMessage> validationMessages)
        {
            foreach (VoIP1 voip1 in world.VoIP1s)
            {
                AddValidationMessagesToList(ValidationRuleTelcoDevicePreambleSelection.Validate(voip1), validationMessages);
                // This preamble length entry point takes a single telco device, unlike the VI6 and
                // paging-station entry points, which take the universe and the world.
                AddValidationMessagesToList(ValidationRulePreambleMaxLength.ValidateTelcoDevice(voip1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDeviceAudioCapacityLimit.Validate(voip1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDeviceVoicePromptSelection.Validate(voip1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDevicePinAccess.Validate(voip1), validationMessages);
                // SIP line settings are checked only for VoIP1 units; CheckPOTS1 has no matching
                // call.
                AddValidationMessagesToList(ValidationRuleVoIP1LineHasValidSIPSettings.Validate(voip1), validationMessages);
                AddValidationMessagesToList(ValidationWarningTelcoDeviceLines.Validate(voip1), validationMessages);
                AddValidationMessagesToList(ValidationWarningTelcoDeviceVirtualControlInputs.Validate(voip1), validationMessages);
            }
        }

        /// <summary>
        /// The same sequence as CheckVoIP1 without the SIP check, so each POTS1 unit contributes
        /// messages from seven rules, one unit after another.
        /// </summary>
        private static void CheckPOTS1(World world, List<ValidationMessage> validationMessages)
        {
            foreach (POTS1 pots1 in world.POTS1s)
            {
                AddValidationMessagesToList(ValidationRuleTelcoDevicePreambleSelection.Validate(pots1), validationMessages);
                AddValidationMessagesToList(ValidationRulePreambleMaxLength.ValidateTelcoDevice(pots1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDeviceAudioCapacityLimit.Validate(pots1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDeviceVoicePromptSelection.Validate(pots1), validationMessages);
                AddValidationMessagesToList(ValidationRuleTelcoDevicePinAccess.Validate(pots1), validationMessages);
                AddValidationMessagesToList(ValidationWarningTelcoDeviceLines.Validate(pots1), validationMessages);
                AddValidationMessagesToList(ValidationWarningTelcoDeviceVirtualControlInputs.Validate(pots1), validationMessages);
            }
        }

        /// <summary>
        /// The system mute assignment rule works on the whole world and returns a list.
        /// </summary>
        private static void CheckSystemMuteAsignment(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleSystemMuteAssigment.Validate(world), validationMessages);
        }

        /// <summary>
        /// Shares the ValidationRuleELD class with CheckForPLDs but calls its
        /// ValidateELD1Assignements entry point. The two helpers run one after another in Validate,
        /// with CheckSystemMuteAsignment in between.
        /// </summary>
        private static void CheckELDs(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleELD.ValidateELD1Assignements(world), validationMessages);
        }

        /// <summary>
        /// The CobraNet bundle rule is run once for the world and returns a list, so any number of
        /// bundle findings can be added.
        /// </summary>
        private static void CheckCobraNetBundles(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleCobraNetBundles.Validate(world), validationMessages);
        }

        /// <summary>
        /// The zone split id rule is given the whole world. Its findings come after the bundle
        /// checks and before impedance monitoring.
        /// </summary>
        private static void CheckForZoneIdSplit(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleZoneSplitId.Validate(world), validationMessages);
        }

        /// <summary>
        /// This is the rule form of impedance monitoring. The ValidationWarningImpedanceMonitoring
        /// class is called separately from CheckNetworkedAmplifierProcessorConfigurationSize, so
        /// one world may get messages from both.
        /// </summary>
        private static void CheckForImpedanceMonitoring(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleImpedanceMonitoring.Validate(world), validationMessages);
        }

        /// <summary>
        /// Calls the Validate entry point of ValidationRuleELD, while CheckELDs calls
        /// ValidateELD1Assignements on the same class.
        /// </summary>
        private static void CheckForPLDs(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleELD.Validate(world), validationMessages);
        }

        /// <summary>
        /// The method name speaks of background channels; the rule it calls is about maximum
        /// background sources per zone, evaluated over the whole world.
        /// </summary>
        private static void CheckForZonesWithTooManyBackgroundChannels(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleZoneMaxBackgroundSources.Validate(world), validationMessages);
        }

        /// <summary>
        /// The minimum system requirements rule looks at the world as a whole and returns a list,
        /// which may be empty.
        /// </summary>
        private static void CheckForValidMinimumWorldSize(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleWorldMeetsMinimumSystemRequirements.Validate(world), validationMessages);
        }

        /// <summary>
        /// The LSI specific-input rule runs once for the world, not once per LSI unit.
        /// </summary>
        private static void CheckLSIHasZonesAssignedToSpecificInputs(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleLSISpecificInputsRequireZone.Validate(world), validationMessages);
        }

        /// <summary>
        /// The emergency device limit is counted per world, because only the world is passed in.
        /// </summary>
        private static void CheckWorldEmergencyDeviceLimit(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleEmergencyDeviceLimit.Validate(world), validationMessages);
        }

        /// <summary>
        /// The GPIO1 and LSI16e indicator rule takes the whole world, so it can relate GPIO1 units
        /// to indicator assignments anywhere in that world.
        /// </summary>
        private static void CheckLSI16eIndicatorAssignmentIsValid(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleGPIO1AssignedToLSI16eIndicatorHasNoEmergencyFunctionality.Validate(world), validationMessages);
        }

        /// <summary>
        /// Uses the single-message helper because this rule returns one ValidationMessage or null.
        /// At most one network-settings message is added per world.
        /// </summary>
        private static void CheckLSINetworkSettings(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleLSIHasValidNetworkSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Combines a single-message rule, which adds at most one message, with a list rule. The
        /// single result is appended first.
        /// </summary>
        private static void CheckForValidEmergencyZoneAssignment(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleLSIRequiresAtLeastOneEmergencyZone.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationRuleEmergencyZonesMustBeAssignedToAlarmInputAndAmplifier.Validate(world), validationMessages);
        }

        /// <summary>
        /// Each of the two TTS1 and sequence pairing rules here and in
        /// CheckForTTS1ToUseWithSequences returns one message or null, so together they add at most
        /// two messages.
        /// </summary>
        private static void CheckForTTSSequencesWhenUsingTTS1(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleTTS1RequiresTTSSequences.Validate(world), validationMessages);
        }

        /// <summary>
        /// This is the other half of the pairing with CheckForTTSSequencesWhenUsingTTS1. It runs
        /// directly after it in Validate.
        /// </summary>
        private static void CheckForTTS1ToUseWithSequences(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleTTSSequencesRequireTTS1.Validate(world), validationMessages);
        }

        /// <summary>
        /// The ANC program source rule is run for the world. A separate amplifier-level ANC
        /// assignment rule runs inside CheckNetworkedAmplifierProcessorConfigurationSize.
        /// </summary>
        private static void CheckANC(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleANCRequiresProgramSource.Validate(world), validationMessages);
        }

        /// <summary>
        /// The invalid character rule gets the whole world and returns a list, so several fields
        /// can be reported at once.
        /// </summary>
        private static void CheckInvalidCharacters(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleCheckInvalidCharacters.Validate(world), validationMessages);
        }

        /// <summary>
        /// The TTS1 address rule returns a list, so more than one TTS1 address problem can be
        /// reported for a world.
        /// </summary>
        private static void CheckForValidTTS1PrimaryIPAddress(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTS1HasValidIPAddress.Validate(world), validationMessages);
        }

        /// <summary>
        /// Four email notification rules run in a fixed order: number of settings, destination,
        /// address format (the rule class names RFC 822), then SMTP server. Every rule runs,
        /// whatever the earlier ones returned.
        /// </summary>
        private static void CheckForValidEmailNotificationConfiguration(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleEmailNotificationRequiresValidNumberOfSettings.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationRuleEmailNotificationRequiresValidDestination.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationRuleEmailNotificationEmailAddressesMeetRFC822.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationRuleEmailNotificationSMTPServerIsValid.Validate(world), validationMessages);
         }

        /// <summary>
        /// The warning class decides from the world's MS1 units what to report. The result is a
        /// list, so one warning per affected case is possible.
        /// </summary>
        private static void WarnMS1PreamblesAreNotTheSame(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningMS1PreamblesAreTheSame.Validate(world), validationMessages);
        }

        /// <summary>
        /// Reports on email notification of emergency activity where the world lacks an LSI16; the
        /// rule class makes that decision from the world.
        /// </summary>
        private static void WarnMS1EmailNotificationEmergencyActivityWithoutLSI16(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningEmailNotificationEmergencyActivityWithoutLSI16.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs three checks for each MS1: the control IP address, which adds at most one message;
        /// the live interworld paging network settings list; and a second entry point on the same
        /// rule class that compares the LAN4 address with the gateway. With two MS1s, the messages
        /// come out MS1 by MS1, three checks each.
        /// </summary>
        private static void CheckMS1ControlAndLAN4NetworkSettings(World world, List<ValidationMessage> validationMessages)
        {
            foreach (MS1 ms1 in world.MS1s)
            {
                AddValidationMessageToList(ValidationRuleMS1HasValidControlIPAddress.Validate(ms1), validationMessages);
                AddValidationMessagesToList(ValidationRuleMS1HasValidLiveInterworldPagingNetworkSettings.Validate(ms1), validationMessages);
                // ValidateMS1Lan4IPIsNotGateway is a separate method on the same rule class as
                // Validate above, so both must be called to cover that class fully.
                AddValidationMessagesToList(ValidationRuleMS1HasValidLiveInterworldPagingNetworkSettings.ValidateMS1Lan4IPIsNotGateway(ms1), validationMessages);
            }
        }

        /// <summary>
        /// The control input rule walks the world's control inputs itself and returns a list of
        /// findings.
        /// </summary>
        private static void CheckControlInputLogicEventsAreAssigned(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleControlInputs.Validate(world), validationMessages);
        }

        /// <summary>
        /// Reads EmergencyPriorityThreshold straight from Project.Universe and passes it to the
        /// rule alongside the world. This depends on the null guard in Validate; called on its own
        /// with no universe loaded, the dereference would throw NullReferenceException.
        /// </summary>
        private static void CheckControlOutputLogicEventsAreAssigned(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleControlOutput.Validate(world, Project.Universe.EmergencyPriorityThreshold), validationMessages);
        }

        /// <summary>
        /// Output-side control handle assignment is checked across the world, independently of the
        /// input-side check in CheckControlHandlesAreAssignedToAnInput.
        /// </summary>
        private static void CheckControlHandlesAreAssignedToAnOutput(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleControlHandleIsAssignedToOneOrMoreOutputs.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs before CheckControlHandlesAreAssignedToAnOutput in Validate, so input-side findings
        /// come first.
        /// </summary>
        private static void CheckControlHandlesAreAssignedToAnInput(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleControlHandleIsAssignedToAnInput.Validate(world), validationMessages);
        }

        /// <summary>
        /// Covers four paging station collections in the order DS4, DS10, WS4, WS10. Each station
        /// gets six single-message checks, and three world-level list rules follow the loops. Only
        /// the WS4 and WS10 loops look at IsEmergencyPagingStation; DS4 and DS10 stations always
        /// get the page-code warning. Example: one DS4 and one emergency WS4 give up to six
        /// messages each, followed by the three list results.
        /// </summary>
        private static void CheckPagingStations(World world, List<ValidationMessage> validationMessages)
        {
            foreach (DS4 pagingStation in world.DS4s)
            {
                // Each of the six checks in this loop returns one message or null, so a DS4 adds
                // at most six messages.
                AddValidationMessageToList(ValidationWarningPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationPreambleSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithPinsEnabledRequiresPinCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationVAM1SpecificPageCodeSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithAVAM1ConfiguredRequiresAtLeastOnePageCodeToBeAssigned.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationSecurityLockingMethod.Validate(pagingStation), validationMessages);
            }

            // This loop is identical to the DS4 loop, with the DS10 collection.
            foreach (DS10 pagingStation in world.DS10s)
            {
                AddValidationMessageToList(ValidationWarningPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationPreambleSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithPinsEnabledRequiresPinCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationVAM1SpecificPageCodeSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithAVAM1ConfiguredRequiresAtLeastOnePageCodeToBeAssigned.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationSecurityLockingMethod.Validate(pagingStation), validationMessages);
            }

            foreach (WS4 pagingStation in world.WS4s)
            {
                // An emergency station gets the rule version of the page-code check and a normal
                // station gets the warning version. The two never both run for the same station.
                if (pagingStation.IsEmergencyPagingStation)
                {
                    AddValidationMessageToList(ValidationRuleEmergencyPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                }
                else
                {
                    AddValidationMessageToList(ValidationWarningPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                }
                // The remaining five checks run for every WS4, whether it is an emergency station
                // or not.
                AddValidationMessageToList(ValidationRulePagingStationPreambleSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithPinsEnabledRequiresPinCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationVAM1SpecificPageCodeSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithAVAM1ConfiguredRequiresAtLeastOnePageCodeToBeAssigned.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationSecurityLockingMethod.Validate(pagingStation), validationMessages);
            }

            foreach (WS10 pagingStation in world.WS10s)
            {
                // WS10 stations follow the same emergency branch as the WS4 loop above.
                if (pagingStation.IsEmergencyPagingStation)
                {
                    AddValidationMessageToList(ValidationRuleEmergencyPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                }
                else
                {
                    AddValidationMessageToList(ValidationWarningPagingStationHasPageCodes.Validate(pagingStation), validationMessages);
                }
                AddValidationMessageToList(ValidationRulePagingStationPreambleSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithPinsEnabledRequiresPinCodes.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationVAM1SpecificPageCodeSelection.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationWithAVAM1ConfiguredRequiresAtLeastOnePageCodeToBeAssigned.Validate(pagingStation), validationMessages);
                AddValidationMessageToList(ValidationRulePagingStationSecurityLockingMethod.Validate(pagingStation), validationMessages);
            }

            // Preamble length is checked once for all stations, with the universe passed in, after
            // the per-station loops, so its messages follow every per-station message.
            AddValidationMessagesToList(ValidationRulePreambleMaxLength.ValidatePagingStations(Project.Universe, world), validationMessages);
            AddValidationMessagesToList(ValidationRulePageCodeWithRecordedAnnouncementMaxLength.Validate(world), validationMessages);
            // This world-level check for emergency stations controlled remotely via LSI VTP is the
            // last step for paging stations. It runs even if the world has none.
            AddValidationMessagesToList(ValidationRuleEmergencyPagingStationsConfiguredForRemoteControlViaLSIVtp.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs seven world-level list rules in sequence: emergency announcement count and length,
        /// amplifier ANC assignment, ELD failover, two ELD warnings, the impedance warning and
        /// mixed zone emergency assignment. Each rule gets only the world, so no rule sees
        /// another's findings.
        /// </summary>
        private static void CheckNetworkedAmplifierProcessorConfigurationSize(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNetworkedAmplifierProcessorEmergencyAnnouncementMaxCountAndLength.Validate(world), validationMessages);

            AddValidationMessagesToList(ValidationRuleAmplifierANCRequiresAssignmentOfANC.Validate(world), validationMessages);
            
            // The failover rule and the failover warning after it are separate classes; both
            // always run, one after the other.
            AddValidationMessagesToList(ValidationRuleAmplifierEldTriggersFailover.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationWarningELDFaultTriggersFailoverRequiresELDsToBeAssigned.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationWarningELDAssignmentAndLocation.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationWarningImpedanceMonitoring.Validate(world), validationMessages);
            AddValidationMessagesToList(ValidationRuleNetworkedAmplifierProcessorMixedZoneEmergencyZoneAssignment.Validate(world), validationMessages);
        }

        /// <summary>
        /// The first three results are appended with List.AddRange, which copies every entry as it
        /// is and accepts any IEnumerable; null filtering does not apply to them. The last three
        /// rules each return one message or null and go through the single-message helper. The
        /// order is master/slave LSI per world, indicator devices, adjacent emergency stations,
        /// then the three single checks.
        /// </summary>
        private static void CheckLSI(World world, List<ValidationMessage> validationMessages)
        {
            validationMessages.AddRange(ValidationRuleMasterSlaveLSIPerWorld.Validate(world));
            validationMessages.AddRange(ValidationRuleEmergencyIndicatorDevicesAssignment.Validate(world));
            validationMessages.AddRange(ValidationRuleAdjacentEmergencyPagingStation.Validate(world));
            AddValidationMessageToList(ValidationRuleWorldWithEmergencyZonesRequiresLSI.Validate(world), validationMessages);
            AddValidationMessageToList(ValidationRuleLSIVirtualInputRequireConnectionType.Validate(world), validationMessages);
            AddValidationMessageToList(ValidationRuleLSIVTPRelayRequiresAtLeastOneLSIWithTCPorRS232LocalVTPConfigured.Validate(world), validationMessages);
        }

        /// <summary>
        /// The multiworld MS1 rule is given only this world; it returns one message or null.
        /// </summary>
        private static void CheckForMS1sInAMultiworldSystem(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleMultiworldRequiresAnMS1PerWorld.Validate(world), validationMessages);
        }

        /// <summary>
        /// Zones without page codes are checked by the paging-sources warning class over the whole
        /// world.
        /// </summary>
        private static void WarnForZonesWithNoPageCodes(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningZoneWithNoPagingSources.Validate(world), validationMessages);
        }

        /// <summary>
        /// This warning checks CobraNet inputs on output devices against the local input zone
        /// setting. It runs early, before the zone output channel rules.
        /// </summary>
        private static void WarnForCobraNetInputsWithoutLocalZoneInputEnabled(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningOutputDeviceCobraNetInputsRequireLocalInputZone.Validate(world), validationMessages);
        }

        /// <summary>
        /// The zone output channel rule returns a list, so every zone without an output channel can
        /// be reported.
        /// </summary>
        private static void CheckForZonesWithNoOutputChannel(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleZoneWithNoOutputChannels.Validate(world), validationMessages);
        }

        /// <summary>
        /// Reports zones with local input enabled but no output channel able to take local audio
        /// input, using the rule class named for that case.
        /// </summary>
        private static void CheckForZonesWithLocalInputEnabledButNoCapableDevice(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleZoneHasNoOutputChannelWithLocalAudioInput.Validate(world), validationMessages);
        }

        /// <summary>
        /// This is the output-channel CobraNet rule; the device-level CobraNet zone rule runs much
        /// later, from CheckCobraNetOutputDevicesRequireZone.
        /// </summary>
        private static void CheckForOutputChannelWithNoZoneAndCobraNetInputEnabled(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleOutputChannelCobraNetInputsRequireZone.Validate(world), validationMessages);
        }

        /// <summary>
        /// Output devices with no zones are only warned about, through a warning class, not a rule
        /// class.
        /// </summary>
        private static void CheckForOutputDevicesWithNoZones(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningOutputDeviceHasNoZones.Validate(world), validationMessages);
        }

        /// <summary>
        /// Zone background channel warnings come right after the two identifier checks in Validate.
        /// </summary>
        private static void WarnForZonesWithNoBackgroundChannels(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningZoneWithNoBackgroundChannels.Validate(world), validationMessages);
        }

        /// <summary>
        /// The missing-description warning runs once for all zones in the world.
        /// </summary>
        private static void WarnForZonesWithNoDescription(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationWarningZoneHasNoDescription.Validate(world), validationMessages);
        }

        /// <summary>
        /// This rule and the one in CheckPageCodeWithRecordedAnnouncementHasTooManyAudioFiles bound
        /// the audio file count of recorded-announcement page codes from both sides. They run back
        /// to back.
        /// </summary>
        private static void CheckPageCodeWithRecordedAnnouncementRequiresAudioFile(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePageCodeWithRecordedAnnouncementRequiresAudioFile.Validate(world), validationMessages);
        }

        private static void CheckPageCodeWithRecordedAnnouncementHasTooManyAudioFiles(World world, List<ValidationMessage> validationMessages)
        {
            // The upper-bound check for audio files is a separate rule, so both can report in the
            // same run.
            AddValidationMessagesToList(ValidationRulePageCodeWithRecordedAnnouncementHasTooManyAudioFiles.Validate(world), validationMessages);
        }

        /// <summary>
        /// Auto-repeat settings of page codes are checked across the world, separately from the TTS
        /// sequence auto-repeat check.
        /// </summary>
        private static void CheckPageCodesHaveValidAutoRepeatSettings(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePageCodeHasValidAutoRepeatSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Uses a separate rule class from the emergency page code variant in
        /// CheckEmergencyPageCodesHaveValidInfiniteLivePagingSettings, so both page code kinds are
        /// covered.
        /// </summary>
        private static void CheckPageCodesHaveValidInfiniteLivePagingSettings(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePageCodeHasValidInfiniteLivePagingSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Calls the rule for recorded-announcement page codes needing an MS1. Its list holds any
        /// page codes it flags.
        /// </summary>
        private static void CheckForPageCodesRequiringAnMS1(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePageCodeWithRecordedAnnouncementRequiresMS1.Validate(world), validationMessages);
        }

        /// <summary>
        /// Zone allocation of page codes is checked for the whole world and returns a list.
        /// </summary>
        private static void CheckForPageCodesWithValidZoneAllocation(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRulePageCodeZoneAllocation.Validate(world), validationMessages);
        }

        /// <summary>
        /// Iterates the WR1 collection. Each WR1 gets one zone check, which adds at most one
        /// message.
        /// </summary>
        private static void CheckWS1(World world, List<ValidationMessage> validationMessages)
        {
            foreach (WR1 ws1 in world.WR1s)
            { 
                AddValidationMessageToList(ValidationRuleWR1HasZone.Validate(ws1), validationMessages);
            }
        }

        /// <summary>
        /// Count and length of VTP audio files are checked together by one list rule.
        /// </summary>
        private static void CheckVTPAudioFileCountAndLength(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleVTPAudioFileCountAndLength.Validate(world), validationMessages);
        }

        /// <summary>
        /// Returns one message or null, so at most one message is added per world.
        /// </summary>
        private static void CheckForMS1sWhenUsingVTPAudioFile(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleVTPAudioFileRequiresAnMS1.Validate(world), validationMessages);
        }

        /// <summary>
        /// Like the MS1 requirement above, the VTP user requirement adds at most one message per
        /// world.
        /// </summary>
        private static void CheckForVTPUsersWhenUsingVTPAudioFile(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleVTPAudioFileRequiresAVTPUser.Validate(world), validationMessages);
        }

        /// <summary>
        /// For each emergency message, the file count results come before the length results, so
        /// findings for one message stay together. The inner foreach loops filter nulls like
        /// AddValidationMessagesToList, but accept whatever type the rules return, as long as
        /// foreach can enumerate it.
        /// </summary>
        private static void CheckEmergencyMessages(World world, List<ValidationMessage> validationMessages)
        {
            foreach (EmergencyMessage message in world.EmergencyMessages)
            {
                foreach (ValidationMessage validationMessage in ValidationRuleEmergencyMessageFileCount.Validate(message))
                {
                    AddValidationMessageToList(validationMessage, validationMessages);
                }

                foreach (ValidationMessage validationMessage in ValidationRuleEmergencyMessageLength.Validate(message))
                {
                    AddValidationMessageToList(validationMessage, validationMessages);
                }
            }
        }

        /// <summary>
        /// Emergency zone messages are checked from the world level, after the per-message checks
        /// in CheckEmergencyMessages.
        /// </summary>
        private static void CheckEmergencyZoneMessages(World world, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage validationMessage in ValidationRuleEmergencyZoneHasEmergencyMessages.Validate(world))
            {
                AddValidationMessageToList(validationMessage, validationMessages);
            }
        }

        /// <summary>
        /// The TTS sequence helpers are declared here in a different order from their calls; only
        /// the call order in Validate affects the result.
        /// </summary>
        private static void CheckTTSSequenceForElements(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceMustHaveElements.Validate(world), validationMessages);
        }

        /// <summary>
        /// The maximum audio length of TTS sequences is checked by one world-level list rule.
        /// </summary>
        private static void CheckTTSSequenceMaxAudioLength(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceMaxAudioLength.Validate(world), validationMessages);
        }

        /// <summary>
        /// Although declared before the voice checks, this runs after them in Validate.
        /// </summary>
        private static void CheckTTSSequenceForZones(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceMustHaveZones.Validate(world), validationMessages);
        }

        /// <summary>
        /// Checks that a voice is set. The next helper checks that the voice set is valid, so both
        /// can report for the same sequence.
        /// </summary>
        private static void CheckTTSSequenceForVoice(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceMustHaveVoice.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs right after CheckTTSSequenceForVoice in Validate.
        /// </summary>
        private static void CheckTTSSequenceForValidVoice(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceMustHaveValidVoice.Validate(world), validationMessages);
        }

        /// <summary>
        /// Sequence auto-repeat is the last of the six TTS sequence checks in Validate.
        /// </summary>
        private static void CheckTTSSequenceAutoRepeatSettings(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTSSequenceHasValidAutoRepeatSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Nurse call options are validated through a TTS1 rule class, given the whole world.
        /// </summary>
        private static void CheckNurseCallOptions(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTS1HasValidNurseCallSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Checks TTS1 units with nurse call enabled against their rules, through the rule class
        /// named for enabled units with no rules.
        /// </summary>
        private static void CheckTTS1ForNurseCallEnabledWithRules(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleTTS1NurseCallEnabledNoRules.Validate(world), validationMessages);
        }

        /// <summary>
        /// Zones on nurse call rules are checked by a world-level list rule.
        /// </summary>
        private static void CheckNurseCallRuleForZones(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNurseCallRuleMustHaveZones.Validate(world), validationMessages);
        }

        /// <summary>
        /// Calls the MS1 preamble rule for nurse call, not a per-rule preamble check.
        /// </summary>
        private static void CheckNurseCallRuleForPreambles(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNurseCallMS1MustHavePreamble.Validate(world), validationMessages);
        }

        /// <summary>
        /// Sequence elements of nurse call rules are validated across the world.
        /// </summary>
        private static void CheckNurseCallRuleSequenceElementsMustBeValid(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNurseCallRuleSequenceElementsMustBeValid.Validate(world), validationMessages);
        }

        /// <summary>
        /// The action check is the last nurse call step in Validate.
        /// </summary>
        private static void CheckNurseCallRuleMustHaveValidAction(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleNurseCallRuleMustHaveValidAction.Validate(world), validationMessages);
        }

        /// <summary>
        /// Each call checks one collection on its own, labelled with a resource string for the
        /// type, so the same id on two different device types is not compared here. A fresh
        /// enumerator is created for each call and handed to the rule to consume. There are 22
        /// calls: the universe's worlds, then 21 per-world collections in the same order as
        /// CheckForIdEqualToZero.
        /// </summary>
        private static void CheckForDuplicateIds(World world, List<ValidationMessage> validationMessages)
        {
            // This is the only call that looks beyond the world argument. It enumerates every
            // world in Project.Universe, so its result depends on the whole universe.
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdWorld, Project.Universe.Worlds.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdMS1, world.MS1s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdDS10, world.DS10s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdDS4, world.DS4s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdWS10, world.WS10s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdWS4, world.WS4s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVA2060, world.VA2060s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVA4030, world.VA4030s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVA8600, world.VA8600s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVA8150CV, world.VA8150CVs.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVA4300CV, world.VA4300CVs.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdLSI, world.LSIs.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVI6, world.VI6s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVI8, world.VI8s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVO4, world.VO4s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVO4e, world.VO4es.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdWR1, world.WR1s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdGPIO1, world.GPIO1s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdVoIP1, world.VoIP1s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdPOTS1, world.POTS1s.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdZone, world.Zones.GetEnumerator()), validationMessages);
            AddValidationMessagesToList(ValidationRuleIdDuplicated.Validate(Resources.IdEmergencyZone, world.EmergencyZones.GetEnumerator()), validationMessages);
        }

        /// <summary>
        /// Checks the world's own id through the overload that takes only the world. It then checks
        /// each item in 21 collections through the overload that takes a type label. Each check
        /// yields one message or null. Example: a world with one MS1, three zones and other
        /// collections empty produces at most 1 + 1 + 3 = 5 messages.
        /// </summary>
        private static void CheckForIdEqualToZero(World world, List<ValidationMessage> validationMessages)
        {
            // The world check runs before any device check, so a world-level id message is always
            // first in the result when it occurs.
            AddValidationMessageToList(ValidationRuleIdValid.Validate(world), validationMessages);

            foreach (MS1 device in world.MS1s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdMS1, device), validationMessages);
            }
            foreach (DS10 device in world.DS10s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdDS10, device), validationMessages);
            }
            foreach (DS4 device in world.DS4s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdDS4, device), validationMessages);
            }
            foreach (WS10 device in world.WS10s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdWS10, device), validationMessages);
            }
            foreach (WS4 device in world.WS4s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdWS4, device), validationMessages);
            }
            foreach (VA2060 device in world.VA2060s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVA2060, device), validationMessages);
            }
            foreach (VA4030 device in world.VA4030s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVA4030, device), validationMessages);
            }
            foreach (VA8600 device in world.VA8600s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVA8600, device), validationMessages);
            }
            foreach (VA8150CV device in world.VA8150CVs)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVA8150CV, device), validationMessages);
            }
            foreach (VA4300CV device in world.VA4300CVs)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVA4300CV, device), validationMessages);
            }
            foreach (LSI device in world.LSIs)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdLSI, device), validationMessages);
            }
            foreach (VI6 device in world.VI6s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVI6, device), validationMessages);
            }
            foreach (VI8 device in world.VI8s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVI8, device), validationMessages);
            }
            foreach (VO4 device in world.VO4s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVO4, device), validationMessages);
            }
            foreach (VO4e device in world.VO4es)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVO4e, device), validationMessages);
            }
            foreach (WR1 device in world.WR1s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdWR1, device), validationMessages);
            }
            foreach (GPIO1 device in world.GPIO1s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdGPIO1, device), validationMessages);
            }
            foreach (VoIP1 device in world.VoIP1s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdVoIP1, device), validationMessages);
            }
            foreach (POTS1 device in world.POTS1s)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdPOTS1, device), validationMessages);
            }
            // Zones and emergency zones go through the same id rule as the devices above, each
            // with its own resource label.
            foreach (Zone device in world.Zones)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdZone, device), validationMessages);
            }
            foreach (EmergencyZone device in world.EmergencyZones)
            {
                AddValidationMessageToList(ValidationRuleIdValid.Validate(Resources.IdEmergencyZone, device), validationMessages);
            }
        }


        /// <summary>
        /// Runs six VoIP checks per MS1. User name and password, and pin codes, add at most one
        /// message each. Network, prompt, extension and advanced settings each add a list. The
        /// messages come out MS1 by MS1, in collection order.
        /// </summary>
        private static void CheckForValidVoIPConfiguration(World world, List<ValidationMessage> validationMessages)
        {
            foreach (MS1 ms1 in world.MS1s)
            {
                AddValidationMessageToList(ValidationRuleMS1VoIPRequiresUserNameAndPassword.Validate(ms1), validationMessages);
                AddValidationMessageToList(ValidationRuleMS1VoIPRequiresOneOrMorePinCodes.Validate(ms1), validationMessages);
                AddValidationMessagesToList(ValidationRuleMS1HasValidVoIPNetworkSettings.Validate(ms1), validationMessages);
                AddValidationMessagesToList(ValidationRuleMS1HasValidVoIPPromptSettings.Validate(ms1), validationMessages);
                AddValidationMessagesToList(ValidationRuleMS1HasValidVoIPExtensionSettings.Validate(ms1), validationMessages);
                AddValidationMessagesToList(ValidationRuleMS1HasValidVoIPAdvancedSettings.Validate(ms1), validationMessages);
            }
        }

        /// <summary>
        /// The TTS1 MS1 requirement returns a single message or null for the world.
        /// </summary>
        private static void CheckForMS1sWhenUsingTTS(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessageToList(ValidationRuleTTS1RequiresAnMS1.Validate(world), validationMessages);
        }

        /// <summary>
        /// Emergency page code zones are checked across the world; the next two helpers check
        /// assignment and infinite live paging.
        /// </summary>
        private static void CheckEmergencyPageCodeHasZones(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleEmergencyPageCodeMustHaveZones.Validate(world), validationMessages);
        }

        /// <summary>
        /// Runs last of the three emergency page code checks in Validate, after the infinite live
        /// paging check.
        /// </summary>
        private static void CheckEmergencyPageCodeIsAssigned(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleEmergencyPageCodeMustBeAssigned.Validate(world), validationMessages);
        }

        /// <summary>
        /// This is the emergency page code counterpart of
        /// CheckPageCodesHaveValidInfiniteLivePagingSettings, with its own rule class.
        /// </summary>
        private static void CheckEmergencyPageCodesHaveValidInfiniteLivePagingSettings(World world, List<ValidationMessage> validationMessages)
        {
            AddValidationMessagesToList(ValidationRuleEmergencyPageCodeHasValidInfiniteLivePagingSettings.Validate(world), validationMessages);
        }

        /// <summary>
        /// Same null filtering as AddValidationMessagesToList, done inline with foreach; all four
        /// scheduled-event helpers follow this pattern.
        /// </summary>
        private static void CheckScheduledBackgroundEvent(World world, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage validationMessage in ValidationRuleScheduledBackgroundEvent.Validate(world))
            {
                AddValidationMessageToList(validationMessage, validationMessages);
            }
        }

        /// <summary>
        /// Control handle schedules are validated like background schedules, world-wide and
        /// filtered for nulls.
        /// </summary>
        private static void CheckScheduledControlHandleEvent(World world, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage validationMessage in ValidationRuleScheduledControlHandleEvent.Validate(world))
            {
                AddValidationMessageToList(validationMessage, validationMessages);
            }
        }

        /// <summary>
        /// Recorded announcement schedules get the same inline filtering as the other
        /// scheduled-event checks.
        /// </summary>
        private static void CheckScheduledRecordedAnnouncementEvent(World world, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage validationMessage in ValidationRuleScheduledRecordedAnnouncementEvent.Validate(world))
            {
                AddValidationMessageToList(validationMessage, validationMessages);
            }
        }

        /// <summary>
        /// User audio input schedules are the last of the four scheduled-event checks in Validate.
        /// </summary>
        private static void CheckScheduledUserAudioInputEvent(World world, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage validationMessage in ValidationRuleScheduledUserAudioInputEvent.Validate(world))
            {
                AddValidationMessageToList(validationMessage, validationMessages);
            }
        }

        /// <summary>
        /// Dropping nulls here lets single-message rules report no finding by returning null.
        /// Almost every result reaches the list through this method; the exceptions are the three
        /// AddRange calls in CheckLSI.
        /// </summary>
        private static void AddValidationMessageToList(ValidationMessage message, List<ValidationMessage> validationMessages)
        {
            if (message != null)
            {
                validationMessages.Add(message);
            }
        }

        /// <summary>
        /// messagesToAdd itself must not be null: a foreach over a null reference throws
        /// NullReferenceException, which would leave Validate without returning its list. Example:
        /// [a, null, b] appends a and then b, so the target grows by two.
        /// </summary>
        private static void AddValidationMessagesToList(List<ValidationMessage> messagesToAdd, List<ValidationMessage> validationMessages)
        {
            foreach (ValidationMessage message in messagesToAdd)
            {
                AddValidationMessageToList(message, validationMessages);
            }
        }

        /// <summary>
        /// Holds Resources.IdNone, IdMessages, IdWarning and IdError in that fixed order, at
        /// indexes 0 to 3. It is filled once, when the type is initialised, from the Resources
        /// values at that moment.
        /// </summary>
        private static string[] ErrorText = new string[] { Resources.IdNone, Resources.IdMessages, 
            Resources.IdWarning, Resources.IdError };
    }
}
