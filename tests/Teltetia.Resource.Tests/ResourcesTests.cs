/*
 * Checks the resource texts against how the application uses them. The first test reads every
 * public static string property of Resources and requires a non-empty value. The second builds the
 * resource names under which enum members are shown, "Id" plus the member name and the Description
 * attribute texts, and requires each name to resolve. The theory takes lists of Ids grouped by how
 * many arguments their callers pass to string.Format. It formats each text with that many marker
 * arguments and requires every marker to appear, so the placeholders must match the argument count
 * exactly.
 */
using System;
using System.Linq;
using System.ComponentModel;
using System.IO.Ports;
using System.Reflection;
using Teltetia.Devices;
using Teltetia.Resource;
using Xunit;

namespace Teltetia.Resource.Tests
{
    /// <summary>
    /// Every check reaches Resources through reflection or its ResourceManager, so a new property
    /// or enum member is covered without changing these tests.
    /// </summary>
    public class ResourcesTests
    {
        [Fact]
        public void EveryStringPropertyReturnsAText()
        {
            // GetValue(null) reads a static property. A null or empty text both count as missing,
            // and the names are collected so a failure lists every bad property at once, not only
            // the first.
            var missing = typeof(Resources).GetProperties(BindingFlags.Public | BindingFlags.Static)
                .Where(p => p.PropertyType == typeof(string))
                .Where(p => string.IsNullOrEmpty((string)p.GetValue(null)))
                .Select(p => p.Name).ToList();
            // Assert.Empty prints the collected names when the list is not empty.
            Assert.Empty(missing);
        }

        // The combo items (EnumComboBoxItem), the grids' DisplayText handlers and EnumHelper.GetText show an enum
        // member as the text of "Id" + its name; EnumHelper.GetDescription as the text its Description names.
        [Fact]
        public void EveryMemberOfTheEnumsShownHasAText()
        {
            // Handshake, Parity and StopBits are the serial-port enums from System.IO.Ports; their
            // member names are looked up with the "Id" prefix just like the application's own
            // enums. Every member name counts, so adding a member to any listed enum needs a
            // matching resource.
            Type[] shownByName =
            {
                typeof(AmplifierFailoverMode), typeof(AmplifierImpedances), typeof(AmplifierPowerLevels), typeof(AudioOutputChannelTypes),
                typeof(BaudRate), typeof(ControlHandleInputSource), typeof(DataBits), typeof(DigitalControlInputThresholdLevels),
                typeof(EmailNotificationFrequencies), typeof(EmailNotificationSources), typeof(EmergencyFaultTypes),
                typeof(LogicInputEventType), typeof(LogicOutputEventType), typeof(LSI16VTPModes), typeof(LSIInputActiveLogicStates),
                typeof(LSIInputFunctions), typeof(OutputSensitivityType), typeof(SignalPresentMode), typeof(Handshake), typeof(Parity), typeof(StopBits),
            };
            // LogicInputEventType and LogicOutputEventType appear in both lists, so their members
            // need an "Id"-prefixed text and also a text under each Description they carry.
            Type[] shownByDescription = { typeof(ELDType), typeof(LogicInputEventType), typeof(LogicOutputEventType) };
            // Enum.GetNames yields every member name, e.g. Parity.None becomes "IdNone". GetFields
            // on an enum type also returns its instance value field, but that field has no
            // Description, so only members that carry the attribute add a name.
            // ResourceManager.GetString gives null for an unknown name, which IsNullOrEmpty treats
            // as missing along with an empty text.
            var missing = shownByName.SelectMany(t => Enum.GetNames(t).Select(name => "Id" + name))
                .Concat(shownByDescription.SelectMany(t => t.GetFields().SelectMany(f => f.GetCustomAttributes<DescriptionAttribute>().Select(d => d.Description))))
                .Where(id => string.IsNullOrEmpty(Resources.ResourceManager.GetString(id))).ToList();
            // A failure lists every resource name that has no text, whichever list it came from.
            Assert.Empty(missing);
        }

        // The counts come from the callers in all parts (string.Format, StringBuilder.AppendFormat and
        // AddFormat with the Id as format). Each text must take exactly that many arguments and show each one.
        [Theory]
        // Ids the callers pass to string.Format with 0 argument(s)
        [InlineData(0,
            "Bad ConnectedToPrimary ConnectedToSecondary Good NoPageCodeSelected " +
            "ValidationWarningImpedanceMonitoringFaultTriggersFailoverNeedsMonitoringEnabledOnChannel " +
            "WorldIdCannotBeChangedIfAnyDialogsForDevicesInThisWorldAreOpen ")]
        // Ids the callers pass to string.Format with 1 argument(s)
        [InlineData(1,
            "ANCLimit ANCRequiresZoneOnOutputChannel AskDeletePrimaryAndSecondaryAmplifier " +
            "AudiaBackgroundChannelInUseByScheduledBackgroundEvent AudioFileInUse CannotOpenBetaReleaseProjectFile " +
            "CapturesRealTimeDataOnBandX ChannelPhantomPower CobraNetBackgroundInputAssignedMoreThanOnce " +
            "CobraNetReceiverMustHaveValidAssignedValue CobraNetReceiverTypeMustBeSelected " +
            "CobraNetTransmitterMustHaveValidAssignedValue CobraNetTransmitterTypeMustBeSelected ConfiguredForELDs " +
            "ConnectedToChannel ConnectedToChannelOnPrimary ConnectedToChannelOnSecondary ConnectedToThisDeviceOnChannel " +
            "ContainsInvalidCharacters ControlHandleInUseConfirmChangeSource ControlHandleInUseOnAnotherDevice " +
            "ControlOutputCorrespondingZoneNotAssigned ControlOutputRequiresLSIToBeAssigned " +
            "CouldNotEstablishConnectionToTeltetiaInstance CouldntLoadFile0 DeleteAskMS1 DeleteAskTTS " +
            "DestinationEmailAddressIsInvalid Diagnostic0 DownloadingLogsFrom ELDIsAssignedMoreThanOnce " +
            "ELDsAreAssignedIncorrectlyOnOutputChannel EmailNotificationEmergencyActivityWithoutLSI16 " +
            "EmailNotificationExceedsMaximumNumberOfSettings EmailNotificationRequiresAValidDestinationAddress " +
            "EmergencyAnnouncementsTooLong EmergencyAnnouncementsTooMany EmergencyEventRequiresLSI " +
            "EmergencyIndicatorUsesLSIButNotAssignedToTheLSI EmergencyMessageWithDuplicateNameFound " +
            "EmergencyZoneIDRange1ToX EmergencyZoneIsAssignedToMultipleEmergencySubSystems " +
            "EmergencyZoneMustBeAssignedToLSIOrGPIO1OrVI8 EmergencyZoneMustBeAssignedToNetworkedAmplifierProcessor " +
            "EmergencyZonesRequireA EnableCobraNetInputForChannelN EnablesMonitoringOnBandX ErrEmergencyMessageAudioTooLong " +
            "ErrEmergencyMessageHasTooManyAudioFiles ErrPageCodeWithRecordedAnnouncementHasTooManyAudioFiles " +
            "ErrPageCodeWithRecordedAnnouncementIsTooLong ErrPagingStationPreambles ErrPagingStationPreamblesTooLong " +
            "ErrTTSSequenceWithAudioFilesIsTooLong ErrVI6PagingInputPageCodeNotSupported ErrVI6PagingInputPageCodeNull " +
            "ErrVI6PreamblesTooLong ErrVI8InvalidEmergencyPageCodeAssignment ErrVI8InvalidPageCodeAssignment " +
            "ErrVTPHasTooManyAudioFiles ErrVTPMaxLengthExceeded ErrZoneMustNotHaveMoreThanBackgroundSources " +
            "ErrorGettingAudioFileLengthInBytes ErrorResetingIPSettingsToFactoryDefaultForMS1 " +
            "ExtensionWizardInvalidBaseExtensionNumber FailedToSavePreset File0ContainsDataOverwriteFile FileIsTooLong " +
            "FirmwareCannotBeDowngraded FolderDoesNotExist FoundNRecords GPIO1Limit IM16InputHasNoEmergencyZone " +
            "IPAddressCannotBeItsOwnGateway IPAddressConflictsWithOtherMS1sOrTTS1sOrLSI16s " +
            "IPAddressConflictsWithOtherVoIPDevices IPAddressMustBeIPv4 IPAddressMustNotBeBlank " +
            "IPAddressMustNotBeTheBroadcastAddress IPAddressMustNotBeTheNetworkAddress " +
            "InfiniteLiveLengthIsNotSupportedForInterworldPageCodes InvalidSystemPasswordMessage " +
            "InvalidWorldIdForLiveInterworldPaging LSILimit LastUpdateTime LocalCobraNetInputDeviceAssignedMoreThanOnce " +
            "LogFilterTooLong MS1ControlIPAddressInvalid MS1ControlIPMustNotEqualToLAN4IP MS1ControlIPMustNotEqualToVoIPIP " +
            "MS1ControlIPMustNotFallOnLAN4Subnet MS1ControlIPMustNotFallOnVoIPSubnet MS1HasDuplicateVoIPExtension " +
            "MS1LAN4GatewayInvalid MS1LAN4GatewayMustBeDifferentFromLAN4IPAddress MS1LAN4GatewayMustFallOnLAN4Subnet " +
            "MS1LAN4IPAddressOrSubnetMaskInvalid MS1Limit MS1SIPUserNameOrPasswordInvalid " +
            "MS1VoIPExtensionInConferenceModeMustBeMappedToPageCode MS1VoIPGatewayInvalid " +
            "MS1VoIPGatewayMustBeDifferentFromVoIPIPAddress MS1VoIPGatewayMustFallOnVoIPSubnet " +
            "MS1VoIPIPAddressOrSubnetMaskInvalid MS1VoIPPromptAudioFileNotAssigned MS1VoIPRouteGatewayInvalid " +
            "MS1VoIPRouteGatewayMustBeDifferentFromVoIPIPAddress MS1VoIPRouteGatewayMustFallOnVoIPSubnet " +
            "MS1VoIPRouteNetworkAddressOrSubnetMaskInvalid MS1VoIPUnmappedExtensionRequiresPreamble " +
            "MS1sFailedDuringScheduleUpdate MaximumSimultaneousPagingCapabilityIs MonitoringBandN " +
            "MultiwayElementMustBeUnique NetworkAddressMustNotBeBlank NoEmergerncyZoneUsedInLSIEmergencySubSystem " +
            "NonTeltetiaBundleAssignedMoreThanOnce NonTeltetiaBundleAssignedToReceiverMustBeAssignedToTransmitter " +
            "NonTeltetiaBundleAssignedToTransmitterMustBeAssignedToReceiver NonTeltetiaBundleMustBeUnique " +
            "NurseCallGroupHasNoName NurseCallGroupHasNoRule NurseCallRangeSizeExceeded NurseCallRuleHasNoName " +
            "OpenWriteProtectedFile OutputChannelCobraNetEnabledWithInvalidZone OutputChannelCobraNetEnabledWithoutZone " +
            "POTS1Limit PageCodeNameHasInvalidCharacters PagingStationLimit PhysicalInputHasNoEmergencyZone " +
            "PinGroupInUseConfirmDelete PinkNoiseCanNotBeUsedWithAndELDAssignedOnChannel ProjectRemoveCorrupt " +
            "ProjectRemoveRecent ProjectWasCreatedWithVersion RemoteHandle ResetInitaliseForDeviceFailed " +
            "ResettingIPSettingsToFactoryDefaultForMS1 RestoresTheDefaultSettingsOnBandX SMTPServerIsInvalid " +
            "SaveProjectChanges SourceEmailAddressIsInvalid SubnetMaskIsInvalid SubnetMaskMustNotBeBlank " +
            "SystemInEmergencyFirmwareDownloadWindowWarning TTS1IPAddressInvalid TTSLimit TTSSequenceWithDuplicateNameFound " +
            "TelcoDeviceAudioCapacityUsageExceedsLimit TeltetiaUserProfileDirectoryCreationFailed " +
            "TheAmplifierDidNotRespondToTheFailoverTriggerRequest TheDeviceDidntRespondToTheRequest " +
            "TheNumberOfInstantOnPagingSourcesExceedsTheMaximumNumberOfSimultaneousPagesAllowedInATeltetiaWorld " +
            "TheProjectAlreadyExists ThisWorldContainsALargeMasterSlaveSystemAndSupportHasNotBeenEnabled " +
            "TooManyEmergencyAudioFiles UnicastBundleAssignedToMoreThanOneReceivingDevice VA2060Limit VA4030Limit " +
            "VA4300CVLimit VA8150CVLimit VA8600Limit VI6Limit VI8CobraNetInputAssignedMoreThanOnce VI8Limit VO4Limit " +
            "VO4eLimit VTPUserNameOrPasswordInvalid ValidationErrorCobraNetRequiresBundleNumber " +
            "ValidationErrorConferenceUsageInInterworldPaging ValidationErrorControlHandleIsNotControlInputType " +
            "ValidationErrorELDAssignedButNoZoneOnChannelAssigned " +
            "ValidationErrorMS1HasVoipEnabledButUniverseInterworldLiveStreamIsEnabled " +
            "ValidationErrorPLDAssignedButNoConstantVolage ValidationErrorPLDAssignedButNoZoneOnChannelAssigned " +
            "ValidationErrorPLDAssignedToPowerGreaterAs300W ValidationErrorPinAccessIsEnabledOnLineButNoPinGroupIsAssigned " +
            "ValidationErrorToneAssignedButNoZoneOnChannelAssigned " +
            "ValidationWarningCancelRepeatingPageEventButNoAutoRepetPageCodeAssigned " +
            "ValidationWarningNoCallActionIsDefinedForLine ValidationWarningPLDAssignedButNotCalibrated " +
            "ValidationWarningVirtualControlInputIsNotAssignedToAnyCallAction " +
            "ValidationZoneMustBeAssignedToOutputChannelForImpedanceMonitoring VirtualInputHasNoEmergencyZone VoIP1Limit " +
            "VoIPCardRootOrCustomisedCertificateFileMustBeConfigured VoIPCardRtpPortRangesMustNotOverlap " +
            "VoIPCardSIPSignallingPortsMustBeUnique VoIPCardSNTPAddressMustBeConfigured " +
            "VoIPCardTFTPServerMustBeEnabledForCertificateDownload VoIPLineNoVoiceCodecIsSelected " +
            "VoIPLineProxyAddressMustBeConfigured VoIPLineSIPExtensionMustBeConfigured VoIPLineSipsKeywordMustBeConfigured " +
            "WR1Limit WarningWorldIsConfiguredForNTP WasPreviouslyConnectedOnThisDevice " +
            "WorldDialogBackgroundEventMustHaveZoneAndBackgroundSourceAssigned " +
            "WorldDialogControlHandleEventMustHaveControlHandleAssigned " +
            "WorldDialogRecordedAnnouncementEventMustHaveAudioFileAssigned " +
            "WorldDialogRecordedAnnouncementEventMustHaveZoneAssigned WorldDialogScheduleEventMustHaveDayOfMonth " +
            "WorldDialogScheduleEventMustHaveDayOfWeek WorldDialogScheduleEventMustHaveMonthOfYear " +
            "WorldDialogScheduleEventMustHaveWeekOfMonth WorldDialogUserAudioInputEventMustHaveInputChannelAssigned " +
            "WorldDialogUserAudioInputEventMustHaveZoneAssigned WorldLimit WorldLimitForLiveInterWorldPaging " +
            "WorldValidationEmergencyPageCodeHasNoZones WorldValidationPageCodeHasNoAudioFiles " +
            "WorldValidationPageCodeHasNoZones WorldValidationTTSSequenceHasNoElements WorldValidationTTSSequenceHasNoZones " +
            "ZoneHasNoAssignedOutputChannels ZoneHasNoLocalAudioInputsAssigned ")]
        // Ids the callers pass to string.Format with 2 argument(s)
        [InlineData(2,
            "AreYouSureYouWantToResetInitaliseMS1InWorld AreYouSureYouWantToResetInitaliseTTS1InWorld " +
            "AudiaBackgroundInputHasNoActiveChannels CallActionDoesNotHaveVirtualControlInputAssigned " +
            "CallActionDuplicateActionIDFound CentreFrequencyOnBandInChannelIsGreaterThan15kHzAndWillInterfereWithTheELD " +
            "CobraNetOutputBundleAssignedToMoreThanFourReceivingDevices " +
            "CobraNetOutputBundleAssignedToMoreThanOneReceiverInADevice ConnectedTo " +
            "ControlOutputDeviceChannelConfiguredForFailover ControlOutputDeviceConfiguredForFailover " +
            "ControlOutputDeviceZoneEmergencyZoneNotAssigned ControlOutputEmergencyMessageNotAssignedToLSI " +
            "DeleteAudioInputChannelInUseByBackgroundEvent DeleteAudioInputChannelInUseByUserAudioInputEvent " +
            "DeviceReceiveChannelCountExceedsMaximum DeviceTransmitChannelCountExceedsMaximum ELDExpectedQtyNotAchieved " +
            "EmergencyZoneNotAssignedToLSI16OrIM16 EmergenzyZoneIsNotUsedInAnyInputOfTheEmergencySubSystem " +
            "ErrEmergencyPageCodeStoreAndForwardMustBeDisabledForLivePageLengthOption ErrFailedToLoadProject " +
            "ErrLSIIM16InputRequireZone ErrLSIVirtualInputRequireZone " +
            "ErrNumberOfEmergencyPagingStationsControlledByLSIVtpExceedsLimit " +
            "ErrPageCodeAutoRepeatMustBeDisabledForLivePageLengthOption " +
            "ErrPageCodeDelayedReleaseMustBeDisabledForLivePageLengthOption " +
            "ErrPageCodeStoreAndForwardMustBeDisabledForLivePageLengthOption ErrTelcoLinePreamblesTooLong " +
            "ErrorEmergencyIdIsOver255 ErrorZoneIdIsOverZoneSplit GatewayMustFallOnSubnet HandeIdValueStatusFailed " +
            "HandeIdValueStatusSucceeded ICustomLivePageLengthIsGreaterThanFirmwareLimit IPAddressMustNotBeALoopbackAddress " +
            "InvalidCopyTargetMessage MS1ExceedsMaximumNumberOfAdditionalVoIPRoutes MS1ExceedsMaximumNumberOfExtensions " +
            "MS1VoIPDestinationNetworkReachedByDifferentGateways MS1VoIPExtensionMappedPageCodeRequiresPreamble " +
            "MS1VoIPExtensionMappedToInfiniteLiveLengthPageCode MS1VoIPExtensionMappedToInfiniteRepetitionPageCode " +
            "MaxWorldAudioFileSizeExceeded MaximumSimultaneousPagingCapabilityIsAndInstantOnPagingCapacityIs " +
            "MultiCastBundleAssignedToMoreThanOneReceiverInADevice MultiUnicastBundleAssignedToMoreThanFourReceivingDevices " +
            "MultiUnicastBundleAssignedToMoreThanOneReceiverInADevice NetworkAddressIsNotAValidIPAddress " +
            "NetworkAddressIsNotValidHostName NonTeltetiaBundleMustNotBeTransmittedAndReceivedBySameDevice " +
            "NoneResponseResult NurseCallRuleHasNoMatches NurseCallRuleHasNoSequenceElements NurseCallRuleHasNoVoice " +
            "NurseCallRuleHasNoZones NurseCallRuleMustHaveValidAction NurseCallRuleVoiceMissing " +
            "ResetIPToFactoryDefaultForTTS1InWorldFailed ResetInitaliseForMS1InWorldFailed " +
            "ResetInitaliseForTTS1InWorldFailed ResetInitalisingMS1InWorld ResetInitalisingTTS1InWorld " +
            "ResettingIPToFactoryDefaultForTTS1InWorld SubnetMaskMustMatchNetworkAddress SystemLimitExceeded TTSIdMissmatch " +
            "TelcoDeviceVoicePromptAudioFileNotAssigned TelcoLineMustHaveaAPreambleSetForPriorityUsed " +
            "UnicastBundleAssignedToMoreThanOneReceiverInADevice VI6AudioInputChannelCantSwitchAwayFromTypeBackground " +
            "VI6AudioInputChannelCantSwitchAwayFromTypeUser ValidationErrorAdjacentPagingStationNotPartOfEmergencySubSystem " +
            "ValidationErrorBandFrequenciesInChannelIsBetween1kHzto2kHz " +
            "ValidationErrorBundleAndBundleNumberAssignedMoreThanOne ValidationErrorBundleAndChannelMultipleAssigned " +
            "ValidationErrorImpedanceMonitoringPinkNoiseLevelToHigh ValidationErrorPLDLevelIsToHigh " +
            "ValidationErrorPLDLevelIsToLow ValidationWarningSameSipExtensionUsedInLines " +
            "VoIPLine1MustBeEnabledIfLine2IsEnabled WasPreviouslyConnectedTo " +
            "WorldDialogRecordedAnnouncementEventExceedsMaxPageCodeLength WorldDialogScheduleEventsExceedMaxNumber " +
            "WorldEmergencyDeviceLimit WorldEmergencyFaultAndAlarmDeviceLimit XPreamebleLimitExceeded ")]
        // Ids the callers pass to string.Format with 3 argument(s)
        [InlineData(3,
            "AreYouSureYouWantToResetInitaliseDeviceInWorld ELDDuplicatesDetectedInMultipleWorlds " +
            "ErrAutoRepeatMaximumRepetitionCountMustBeWithinFirmwareLimits " +
            "ErrAutoRepeatMaximumRepetitionIntervalMustBeWithinFirmwareLimits " +
            "ErrAutoRepeatMinimumRepetitionCountMustBeWithinFirmwareLimits " +
            "ErrAutoRepeatMinimumRepetitionIntervalMustBeWithinFirmwareLimits " +
            "ErrAutoRepeatRepetitionCountMustBeWithinConfiguredLimits " +
            "ErrAutoRepeatRepetitionCountMustBeWithinFirmwareLimits " +
            "ErrAutoRepeatRepetitionIntervalMustBeWithinConfiguredLimits " +
            "ErrAutoRepeatRepetitionIntervalMustBeWithinFirmwareLimits " +
            "ErrEmergencyPageCodeCustomPageLengthMustBeWithinFirmwareLimits " +
            "ErrPageCodeCustomPageLengthMustBeWithinFirmwareLimits IPAddressFirstByteInvalid LAN4IpIsUsedInGateway " +
            "MS1ContainsDuplicateAdditionalVoIPRoutes MS1ControlIPMustNotFallOnVoIPRouteDestinationSubnet " +
            "MS1VoIPIPMustNotFallOnVoIPRouteDestinationSubnet MS1VoIPRouteEntryMustBeInFourPartAddressFormat " +
            "MS1VoIPRouteMustHaveValidEntry NurseCallAudioFileFromFieldSequenceElementHasNoField " +
            "NurseCallAudioFileSequenceElementHasNoAudioFile NurseCallAudioRangeSequenceElementHasNoElements " +
            "NurseCallAudioRangeSequenceElementMissingAudioFiles NurseCallRuleHasEqualsAndNonEqualsFilters " +
            "NurseCallRuleSequenceViolatesMaxPageLength NurseCallTextFromFieldSequenceElementHasNoField " +
            "NurseCallTextRangeSequenceElementHasNoElements NurseCallTextRangeSequenceElementMissingTextStrings " +
            "NurseCallTextSequenceElementHasNoText PageInhibitPriorityThresholdIsOutsideTheRange " +
            "PagingPriorityIsOutsideTheEmergencyPagingPriorityRange PagingPriorityIsOutsideTheRegularPagingPriorityRange " +
            "ResetInitaliseForDeviceFailedInWorld ResponseTimeIPResult ValidationErrorImpedanceMonitoringToneLevelToHigh " +
            "WorldDialogBackgroundEventBackgroundChannelNotAssignedToZone ")]
        // Ids the callers pass to string.Format with 4 argument(s)
        [InlineData(4,
            "ChannelELDCountMismatch MS1VoIPRouteDestinationSubnetsOverlap NurseCallRuleNoMS1WithPreambleFound " +
            "ValidationInputChannelIsUsedInBackgroundSource VoIPCardLevelAddressMustBeDifferentFromCardIPAddress " +
            "VoIPCardLevelAddressMustBeInSubnetAsCardIPAddress VoIPLineLevelAddressMustBeDifferentFromCardIPAddress " +
            "VoIPLineLevelAddressMustBeInSubnetAsCardIPAddress ")]
        // Ids the callers pass to string.Format with 5 argument(s)
        [InlineData(5,
            "Lan4CollidesWithControlNetworkOfMS1World ")]
        public void FormatTextsTakeTheArgumentsTheirCallersGive(int count, string ids)
        {
            // Builds distinct markers the formatted text must show. For count 2 the array is
            // {"<arg0>", "<arg1>"}; for count 0 it is empty, and the text is still passed through
            // string.Format, so any placeholder in a text meant to take no arguments throws.
            object[] args = Enumerable.Range(0, count).Select(i => (object)("<arg" + i + ">")).ToArray();
            // Every Id list ends with a space, and RemoveEmptyEntries drops the empty piece this
            // leaves after the last name.
            foreach (string id in ids.Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries))
            {
                // The property is named "Id" plus the listed Id. If no such property exists,
                // GetProperty returns null and GetValue throws, which fails the test for that
                // case.
                string text = (string)typeof(Resources).GetProperty("Id" + id).GetValue(null);
                // string.Format throws a FormatException when the text uses an index at or past
                // the argument count, e.g. "{2}" with only two arguments. A text that expects more
                // arguments than its callers give fails here. Extra arguments are silently ignored
                // by Format, so having too many is caught by the next check.
                string formatted = string.Format(text, args);
                // Every marker must appear in the result. A text that uses only {0} while its
                // callers pass two arguments drops "<arg1>" and fails. With the check above this
                // holds each text to exactly the number of placeholders its callers fill.
                Assert.All(args, a => Assert.Contains((string)a, formatted));
            }
        }
    }
}
