namespace Teltetia.Resource
{
  public partial class Resources
    {

        public static string IdNormal
        {
            get
            {
                return ResourceManager.GetString("IdNormal", resourceCulture);
            }
        }

        public static string IdNormalisation
        {
            get
            {
                return ResourceManager.GetString("IdNormalisation", resourceCulture);
            }
        }

        public static string IdNormalisationUnableToBeCompleted
        {
            get
            {
                return ResourceManager.GetString("IdNormalisationUnableToBeCompleted", resourceCulture);
            }
        }

        public static string IdNormalisationWouldCauseClipping
        {
            get
            {
                return ResourceManager.GetString("IdNormalisationWouldCauseClipping", resourceCulture);
            }
        }

        public static string IdNormaliseAddedAudioFiles
        {
            get
            {
                return ResourceManager.GetString("IdNormaliseAddedAudioFiles", resourceCulture);
            }
        }

        public static string IdNormalising
        {
            get
            {
                return ResourceManager.GetString("IdNormalising", resourceCulture);
            }
        }

        public static string IdNoRuleSelected
        {
            get
            {
                return ResourceManager.GetString("IdNoRuleSelected", resourceCulture);
            }
        }

        public static string IdNoSourcesAvailable
        {
            get
            {
                return ResourceManager.GetString("IdNoSourcesAvailable", resourceCulture);
            }
        }

        public static string IdNoSourceSelected
        {
            get
            {
                return ResourceManager.GetString("IdNoSourceSelected", resourceCulture);
            }
        }

        public static string IdNotAllAudioFilesCouldBeReplaced
        {
            get
            {
                return ResourceManager.GetString("IdNotAllAudioFilesCouldBeReplaced", resourceCulture);
            }
        }

        public static string IdNotApplicable
        {
            get
            {
                return ResourceManager.GetString("IdNotApplicable", resourceCulture);
            }
        }

        public static string IdNotConnected
        {
            get
            {
                return ResourceManager.GetString("IdNotConnected", resourceCulture);
            }
        }

        public static string IdNothingSelected
        {
            get
            {
                return ResourceManager.GetString("IdNothingSelected", resourceCulture);
            }
        }

        public static string IdNotification
        {
            get
            {
                return ResourceManager.GetString("IdNotification", resourceCulture);
            }
        }

        public static string IdNotificationLog
        {
            get
            {
                return ResourceManager.GetString("IdNotificationLog", resourceCulture);
            }
        }

        public static string IdNotificationScreenTitle
        {
            get
            {
                return ResourceManager.GetString("IdNotificationScreenTitle", resourceCulture);
            }
        }

        public static string IdNotificationSettings
        {
            get
            {
                return ResourceManager.GetString("IdNotificationSettings", resourceCulture);
            }
        }

        public static string IdNotifyingMessageServersOfScheduleUpdate
        {
            get
            {
                return ResourceManager.GetString("IdNotifyingMessageServersOfScheduleUpdate", resourceCulture);
            }
        }

        public static string IdNotInUse
        {
            get
            {
                return ResourceManager.GetString("IdNotInUse", resourceCulture);
            }
        }

        public static string IdNoToAll
        {
            get
            {
                return ResourceManager.GetString("IdNoToAll", resourceCulture);
            }
        }

        public static string IdNotUsed
        {
            get
            {
                return ResourceManager.GetString("IdNotUsed", resourceCulture);
            }
        }

        public static string IdNoUpdateRequired
        {
            get
            {
                return ResourceManager.GetString("IdNoUpdateRequired", resourceCulture);
            }
        }

        public static string IdNovember
        {
            get
            {
                return ResourceManager.GetString("IdNovember", resourceCulture);
            }
        }

        public static string IdNoVoipPromptSelected
        {
            get
            {
                return ResourceManager.GetString("IdNoVoipPromptSelected", resourceCulture);
            }
        }

        public static string IdNow
        {
            get
            {
                return ResourceManager.GetString("IdNow", resourceCulture);
            }
        }

        public static string IdNoWaveFileAvailable
        {
            get
            {
                return ResourceManager.GetString("IdNoWaveFileAvailable", resourceCulture);
            }
        }

        public static string IdNoWaveFileSelected
        {
            get
            {
                return ResourceManager.GetString("IdNoWaveFileSelected", resourceCulture);
            }
        }

        public static string IdNoWaveFilesInWorld
        {
            get
            {
                return ResourceManager.GetString("IdNoWaveFilesInWorld", resourceCulture);
            }
        }

        public static string IdNoZoneAssigned
        {
            get
            {
                return ResourceManager.GetString("IdNoZoneAssigned", resourceCulture);
            }
        }

        public static string IdNoZoneAvailable
        {
            get
            {
                return ResourceManager.GetString("IdNoZoneAvailable", resourceCulture);
            }
        }

        public static string IdNoZoneSelected
        {
            get
            {
                return ResourceManager.GetString("IdNoZoneSelected", resourceCulture);
            }
        }

        public static string IdNoZonesInThisUniverse
        {
            get
            {
                return ResourceManager.GetString("IdNoZonesInThisUniverse", resourceCulture);
            }
        }

        public static string IdNoZonesInThisWorld
        {
            get
            {
                return ResourceManager.GetString("IdNoZonesInThisWorld", resourceCulture);
            }
        }

        public static string IdNtpServer
        {
            get
            {
                return ResourceManager.GetString("IdNtpServer", resourceCulture);
            }
        }

        public static string IdNumber
        {
            get
            {
                return ResourceManager.GetString("IdNumber", resourceCulture);
            }
        }

        public static string IdNumberOfActiveTransmittersExceededLimit
        {
            get
            {
                return ResourceManager.GetString("IdNumberOfActiveTransmittersExceededLimit", resourceCulture);
            }
        }

        public static string IdNumberOfTelephoneCards
        {
            get
            {
                return ResourceManager.GetString("IdNumberOfTelephoneCards", resourceCulture);
            }
        }

        public static string IdNumberOfVoIPCards
        {
            get
            {
                return ResourceManager.GetString("IdNumberOfVoIPCards", resourceCulture);
            }
        }

        public static string IdNumericOnly
        {
            get
            {
                return ResourceManager.GetString("IdNumericOnly", resourceCulture);
            }
        }

        public static string IdNumEtapUsers
        {
            get
            {
                return ResourceManager.GetString("IdNumEtapUsers", resourceCulture);
            }
        }

        public static string IdNumOfChannels
        {
            get
            {
                return ResourceManager.GetString("IdNumOfChannels", resourceCulture);
            }
        }

        public static string IdNurseCall
        {
            get
            {
                return ResourceManager.GetString("IdNurseCall", resourceCulture);
            }
        }

        public static string IdNurseCallAudioFileFromFieldSequenceElementHasNoField
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallAudioFileFromFieldSequenceElementHasNoField", resourceCulture);
            }
        }

        public static string IdNurseCallAudioFileSequenceElementHasNoAudioFile
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallAudioFileSequenceElementHasNoAudioFile", resourceCulture);
            }
        }

        public static string IdNurseCallAudioRangeSequenceElementHasNoElements
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallAudioRangeSequenceElementHasNoElements", resourceCulture);
            }
        }

        public static string IdNurseCallAudioRangeSequenceElementMissingAudioFiles
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallAudioRangeSequenceElementMissingAudioFiles", resourceCulture);
            }
        }

        public static string IdNurseCallDefaultVoiceMissing
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallDefaultVoiceMissing", resourceCulture);
            }
        }

        public static string IdNurseCallDisabled
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallDisabled", resourceCulture);
            }
        }

        public static string IdNurseCallDisabledDescription
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallDisabledDescription", resourceCulture);
            }
        }

        public static string IdNurseCallGroupAndRule
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallGroupAndRule", resourceCulture);
            }
        }

        public static string IdNurseCallGroupHasNoName
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallGroupHasNoName", resourceCulture);
            }
        }

        public static string IdNurseCallGroupHasNoRule
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallGroupHasNoRule", resourceCulture);
            }
        }

        public static string IdNurseCallNoMessage
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallNoMessage", resourceCulture);
            }
        }

        public static string IdNurseCallOptions
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallOptions", resourceCulture);
            }
        }

        public static string IdNurseCallPassiveModeAndFlowControlMismatch
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallPassiveModeAndFlowControlMismatch", resourceCulture);
            }
        }

        public static string IdNurseCallProtocol
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallProtocol", resourceCulture);
            }
        }

        public static string IdNurseCallProtocolOptionFieldWidth1
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallProtocolOptionFieldWidth1", resourceCulture);
            }
        }

        public static string IdNurseCallProtocolOptionFieldWidth2
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallProtocolOptionFieldWidth2", resourceCulture);
            }
        }

        public static string IdNurseCallProtocolOptions
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallProtocolOptions", resourceCulture);
            }
        }

        public static string IdNurseCallRangeAlphabet
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRangeAlphabet", resourceCulture);
            }
        }

        public static string IdNurseCallRangeError
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRangeError", resourceCulture);
            }
        }

        public static string IdNurseCallRangeSizeExceeded
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRangeSizeExceeded", resourceCulture);
            }
        }

        public static string IdNurseCallRaulandResponderFieldArea
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRaulandResponderFieldArea", resourceCulture);
            }
        }

        public static string IdNurseCallRaulandResponderFieldBed
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRaulandResponderFieldBed", resourceCulture);
            }
        }

        public static string IdNurseCallRaulandResponderFieldPager
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRaulandResponderFieldPager", resourceCulture);
            }
        }

        public static string IdNurseCallRaulandResponderFieldPriority
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRaulandResponderFieldPriority", resourceCulture);
            }
        }

        public static string IdNurseCallRaulandResponderFieldRoom
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRaulandResponderFieldRoom", resourceCulture);
            }
        }

        public static string IdNurseCallRemoveConflictingEqualsFilter
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRemoveConflictingEqualsFilter", resourceCulture);
            }
        }

        public static string IdNurseCallRemoveConflictingFilter
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRemoveConflictingFilter", resourceCulture);
            }
        }

        public static string IdNurseCallRule
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRule", resourceCulture);
            }
        }

        public static string IdNurseCallRuleDetails
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleDetails", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasEqualsAndNonEqualsFilters
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasEqualsAndNonEqualsFilters", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasNoMatches
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasNoMatches", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasNoName
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasNoName", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasNoSequenceElements
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasNoSequenceElements", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasNoVoice
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasNoVoice", resourceCulture);
            }
        }

        public static string IdNurseCallRuleHasNoZones
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleHasNoZones", resourceCulture);
            }
        }

        public static string IdNurseCallRuleMatchTreeFieldHeader
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleMatchTreeFieldHeader", resourceCulture);
            }
        }

        public static string IdNurseCallRuleMustHaveValidAction
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleMustHaveValidAction", resourceCulture);
            }
        }

        public static string IdNurseCallRuleNoMS1WithPreambleFound
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleNoMS1WithPreambleFound", resourceCulture);
            }
        }

        public static string IdNurseCallRules
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRules", resourceCulture);
            }
        }

        public static string IdNurseCallRuleSequenceViolatesMaxPageLength
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleSequenceViolatesMaxPageLength", resourceCulture);
            }
        }

        public static string IdNurseCallRuleTreeFieldHeader
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleTreeFieldHeader", resourceCulture);
            }
        }

        public static string IdNurseCallRuleVoiceMissing
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallRuleVoiceMissing", resourceCulture);
            }
        }

        public static string IdNurseCallSerialPortOptions
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallSerialPortOptions", resourceCulture);
            }
        }

        public static string IdNurseCallTextFromFieldSequenceElementHasNoField
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallTextFromFieldSequenceElementHasNoField", resourceCulture);
            }
        }

        public static string IdNurseCallTextRangeSequenceElementHasNoElements
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallTextRangeSequenceElementHasNoElements", resourceCulture);
            }
        }

        public static string IdNurseCallTextRangeSequenceElementMissingTextStrings
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallTextRangeSequenceElementMissingTextStrings", resourceCulture);
            }
        }

        public static string IdNurseCallTextSequenceElementHasNoText
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallTextSequenceElementHasNoText", resourceCulture);
            }
        }

        public static string IdNurseCallTroubleShootingInterface
        {
            get
            {
                return ResourceManager.GetString("IdNurseCallTroubleShootingInterface", resourceCulture);
            }
        }

        public static string IdO4Apply
        {
            get
            {
                return ResourceManager.GetString("IdO4Apply", resourceCulture);
            }
        }

        public static string IdO4ApplyDesc
        {
            get
            {
                return ResourceManager.GetString("IdO4ApplyDesc", resourceCulture);
            }
        }

        public static string IdO4ConfigTitle
        {
            get
            {
                return ResourceManager.GetString("IdO4ConfigTitle", resourceCulture);
            }
        }

        public static string IdO4s
        {
            get
            {
                return ResourceManager.GetString("IdO4s", resourceCulture);
            }
        }

        public static string IdOccurenceType
        {
            get
            {
                return ResourceManager.GetString("IdOccurenceType", resourceCulture);
            }
        }

        public static string IdOccurOnce
        {
            get
            {
                return ResourceManager.GetString("IdOccurOnce", resourceCulture);
            }
        }

        public static string IdOccurrence
        {
            get
            {
                return ResourceManager.GetString("IdOccurrence", resourceCulture);
            }
        }

        public static string IdOccursAt
        {
            get
            {
                return ResourceManager.GetString("IdOccursAt", resourceCulture);
            }
        }

        public static string IdOctober
        {
            get
            {
                return ResourceManager.GetString("IdOctober", resourceCulture);
            }
        }

        public static string IdOdd
        {
            get
            {
                return ResourceManager.GetString("IdOdd", resourceCulture);
            }
        }

        public static string IdOf
        {
            get
            {
                return ResourceManager.GetString("IdOf", resourceCulture);
            }
        }

        public static string IdOff
        {
            get
            {
                return ResourceManager.GetString("IdOff", resourceCulture);
            }
        }

        public static string IdOffline
        {
            get
            {
                return ResourceManager.GetString("IdOffline", resourceCulture);
            }
        }

        public static string IdOfflineDesc
        {
            get
            {
                return ResourceManager.GetString("IdOfflineDesc", resourceCulture);
            }
        }

        public static string IdOfflineQuestion
        {
            get
            {
                return ResourceManager.GetString("IdOfflineQuestion", resourceCulture);
            }
        }

        public static string IdOfflineReadOnly
        {
            get
            {
                return ResourceManager.GetString("IdOfflineReadOnly", resourceCulture);
            }
        }

        public static string IdOfTheTeltetiaSoftware
        {
            get
            {
                return ResourceManager.GetString("IdOfTheTeltetiaSoftware", resourceCulture);
            }
        }

        public static string IdOhms
        {
            get
            {
                return ResourceManager.GetString("IdOhms", resourceCulture);
            }
        }

        public static string IdOK
        {
            get
            {
                return ResourceManager.GetString("IdOK", resourceCulture);
            }
        }

        public static string IdOn
        {
            get
            {
                return ResourceManager.GetString("IdOn", resourceCulture);
            }
        }

        public static string IdOnceOnly
        {
            get
            {
                return ResourceManager.GetString("IdOnceOnly", resourceCulture);
            }
        }

        public static string IdOne
        {
            get
            {
                return ResourceManager.GetString("IdOne", resourceCulture);
            }
        }

        public static string IdOne2One
        {
            get
            {
                return ResourceManager.GetString("IdOne2One", resourceCulture);
            }
        }

        public static string IdOneHundredVolts
        {
            get
            {
                return ResourceManager.GetString("IdOneHundredVolts", resourceCulture);
            }
        }

        public static string IdOneHundredWatts
        {
            get
            {
                return ResourceManager.GetString("IdOneHundredWatts", resourceCulture);
            }
        }

        public static string IdOneOrMoreDevicesOfflineSendConfigAnyway
        {
            get
            {
                return ResourceManager.GetString("IdOneOrMoreDevicesOfflineSendConfigAnyway", resourceCulture);
            }
        }

        public static string IdOneWaySpeakerOpenBaffle
        {
            get
            {
                return ResourceManager.GetString("IdOneWaySpeakerOpenBaffle", resourceCulture);
            }
        }

        public static string IdOneWaySpeakerPortedEnclosure
        {
            get
            {
                return ResourceManager.GetString("IdOneWaySpeakerPortedEnclosure", resourceCulture);
            }
        }

        public static string IdOnline
        {
            get
            {
                return ResourceManager.GetString("IdOnline", resourceCulture);
            }
        }

        public static string IdOnlineDesc
        {
            get
            {
                return ResourceManager.GetString("IdOnlineDesc", resourceCulture);
            }
        }

        public static string IdOnlineFailed
        {
            get
            {
                return ResourceManager.GetString("IdOnlineFailed", resourceCulture);
            }
        }

        public static string IdOnlineNetworkAdaptor
        {
            get
            {
                return ResourceManager.GetString("IdOnlineNetworkAdaptor", resourceCulture);
            }
        }

        public static string IdOnlineQuestion
        {
            get
            {
                return ResourceManager.GetString("IdOnlineQuestion", resourceCulture);
            }
        }

        public static string IdOnlineReadOnly
        {
            get
            {
                return ResourceManager.GetString("IdOnlineReadOnly", resourceCulture);
            }
        }

        public static string IdOnlineUpdate
        {
            get
            {
                return ResourceManager.GetString("IdOnlineUpdate", resourceCulture);
            }
        }

        public static string IdOnlyASCIILettersOrNumbersAreSupported
        {
            get
            {
                return ResourceManager.GetString("IdOnlyASCIILettersOrNumbersAreSupported", resourceCulture);
            }
        }

        public static string IdOnlyConfiguredVirtualControlInputsOfASpecificTypeWillDisplayForTelcoDevices
        {
            get
            {
                return ResourceManager.GetString("IdOnlyConfiguredVirtualControlInputsOfASpecificTypeWillDisplayForTelcoDevices", resourceCulture);
            }
        }

        public static string IdOnlyMS1WillDropAudio
        {
            get
            {
                return ResourceManager.GetString("IdOnlyMS1WillDropAudio", resourceCulture);
            }
        }

        public static string IdOnlyOneSystemMuteAllowedPerDevice
        {
            get
            {
                return ResourceManager.GetString("IdOnlyOneSystemMuteAllowedPerDevice", resourceCulture);
            }
        }

        public static string IdOnlyPrimaryIsOnline
        {
            get
            {
                return ResourceManager.GetString("IdOnlyPrimaryIsOnline", resourceCulture);
            }
        }

        public static string IdOnlySecondaryIsOnline
        {
            get
            {
                return ResourceManager.GetString("IdOnlySecondaryIsOnline", resourceCulture);
            }
        }

        public static string IdOnlyTwoDevicesAllowedSystemMute
        {
            get
            {
                return ResourceManager.GetString("IdOnlyTwoDevicesAllowedSystemMute", resourceCulture);
            }
        }

        public static string IdOnlyUsedForCommunicationsWithTheDevice
        {
            get
            {
                return ResourceManager.GetString("IdOnlyUsedForCommunicationsWithTheDevice", resourceCulture);
            }
        }

        public static string IdOnlyTeltetiaSpecificCobraNetTrafficWasConsideredDuringThisCompilation
        {
            get
            {
                return ResourceManager.GetString("IdOnlyTeltetiaSpecificCobraNetTrafficWasConsideredDuringThisCompilation", resourceCulture);
            }
        }

        public static string IdOnSlashPulse
        {
            get
            {
                return ResourceManager.GetString("IdOnSlashPulse", resourceCulture);
            }
        }

        public static string IdOpen
        {
            get
            {
                return ResourceManager.GetString("IdOpen", resourceCulture);
            }
        }

        public static string IdOpenInExplorer
        {
            get
            {
                return ResourceManager.GetString("IdOpenInExplorer", resourceCulture);
            }
        }

        public static string IdOpenLSI16eWebInterface
        {
            get
            {
                return ResourceManager.GetString("IdOpenLSI16eWebInterface", resourceCulture);
            }
        }

        public static string IdOpenLSI16eWebInterfaceDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenLSI16eWebInterfaceDesc", resourceCulture);
            }
        }

        public static string IdOpenLSI16WebInterface
        {
            get
            {
                return ResourceManager.GetString("IdOpenLSI16WebInterface", resourceCulture);
            }
        }

        public static string IdOpenLSI16WebInterfaceDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenLSI16WebInterfaceDesc", resourceCulture);
            }
        }

        public static string IdOpenProject
        {
            get
            {
                return ResourceManager.GetString("IdOpenProject", resourceCulture);
            }
        }

        public static string IdOpenProjectDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenProjectDesc", resourceCulture);
            }
        }

        public static string IdOpenProjectWindowsOpenWarning
        {
            get
            {
                return ResourceManager.GetString("IdOpenProjectWindowsOpenWarning", resourceCulture);
            }
        }

        public static string IdOpenRole
        {
            get
            {
                return ResourceManager.GetString("IdOpenRole", resourceCulture);
            }
        }

        public static string IdOpenRoleDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenRoleDesc", resourceCulture);
            }
        }

        public static string IdOpenShortLow
        {
            get
            {
                return ResourceManager.GetString("IdOpenShortLow", resourceCulture);
            }
        }

        public static string IdOpenTTS1eWebInterface
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS1eWebInterface", resourceCulture);
            }
        }

        public static string IdOpenTTS1eWebInterfaceDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS1eWebInterfaceDesc", resourceCulture);
            }
        }

        public static string IdOpenTTS1WebInterface
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS1WebInterface", resourceCulture);
            }
        }

        public static string IdOpenTTS1WebInterfaceDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS1WebInterfaceDesc", resourceCulture);
            }
        }

        public static string IdOpenTTS2WebInterface
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS2WebInterface", resourceCulture);
            }
        }

        public static string IdOpenTTS2WebInterfaceDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenTTS2WebInterfaceDesc", resourceCulture);
            }
        }

        public static string IdOpenUser
        {
            get
            {
                return ResourceManager.GetString("IdOpenUser", resourceCulture);
            }
        }

        public static string IdOpenUserDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenUserDesc", resourceCulture);
            }
        }

        public static string IdOpenView
        {
            get
            {
                return ResourceManager.GetString("IdOpenView", resourceCulture);
            }
        }

        public static string IdOpenViewDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenViewDesc", resourceCulture);
            }
        }

        public static string IdOpenWindow
        {
            get
            {
                return ResourceManager.GetString("IdOpenWindow", resourceCulture);
            }
        }

        public static string IdOpenWindowDesc
        {
            get
            {
                return ResourceManager.GetString("IdOpenWindowDesc", resourceCulture);
            }
        }

        public static string IdOpenWriteProtectedFile
        {
            get
            {
                return ResourceManager.GetString("IdOpenWriteProtectedFile", resourceCulture);
            }
        }

        public static string IdOperator
        {
            get
            {
                return ResourceManager.GetString("IdOperator", resourceCulture);
            }
        }

        public static string IdOperators
        {
            get
            {
                return ResourceManager.GetString("IdOperators", resourceCulture);
            }
        }

        public static string IdOptimiseCobraNetBackgroundAllocation
        {
            get
            {
                return ResourceManager.GetString("IdOptimiseCobraNetBackgroundAllocation", resourceCulture);
            }
        }

        public static string IdOptionModule
        {
            get
            {
                return ResourceManager.GetString("IdOptionModule", resourceCulture);
            }
        }

        public static string IdOptions
        {
            get
            {
                return ResourceManager.GetString("IdOptions", resourceCulture);
            }
        }

        public static string IdOptionsDesc
        {
            get
            {
                return ResourceManager.GetString("IdOptionsDesc", resourceCulture);
            }
        }

        public static string IdOrganiseFavourites
        {
            get
            {
                return ResourceManager.GetString("IdOrganiseFavourites", resourceCulture);
            }
        }

        public static string IdOrganiseFavouritesDesc
        {
            get
            {
                return ResourceManager.GetString("IdOrganiseFavouritesDesc", resourceCulture);
            }
        }

        public static string IdOtherCM1Based
        {
            get
            {
                return ResourceManager.GetString("IdOtherCM1Based", resourceCulture);
            }
        }

        public static string IdOtherCM2Based
        {
            get
            {
                return ResourceManager.GetString("IdOtherCM2Based", resourceCulture);
            }
        }

        public static string IdOtherDiffServ
        {
            get
            {
                return ResourceManager.GetString("IdOtherDiffServ", resourceCulture);
            }
        }

        public static string IdOutboundProxyAddress
        {
            get
            {
                return ResourceManager.GetString("IdOutboundProxyAddress", resourceCulture);
            }
        }

        public static string IdOutboundProxyPort
        {
            get
            {
                return ResourceManager.GetString("IdOutboundProxyPort", resourceCulture);
            }
        }

        public static string IdOutOfBandDTMF
        {
            get
            {
                return ResourceManager.GetString("IdOutOfBandDTMF", resourceCulture);
            }
        }

        public static string IdOutOfBandDTMFPayload
        {
            get
            {
                return ResourceManager.GetString("IdOutOfBandDTMFPayload", resourceCulture);
            }
        }

        public static string IdOutput
        {
            get
            {
                return ResourceManager.GetString("IdOutput", resourceCulture);
            }
        }

        public static string IdOutputChannel
        {
            get
            {
                return ResourceManager.GetString("IdOutputChannel", resourceCulture);
            }
        }

        public static string IdOutputChannelCobraNetEnabledWithInvalidZone
        {
            get
            {
                return ResourceManager.GetString("IdOutputChannelCobraNetEnabledWithInvalidZone", resourceCulture);
            }
        }

        public static string IdOutputChannelCobraNetEnabledWithoutZone
        {
            get
            {
                return ResourceManager.GetString("IdOutputChannelCobraNetEnabledWithoutZone", resourceCulture);
            }
        }

        public static string IdOutputChannelConfiguration
        {
            get
            {
                return ResourceManager.GetString("IdOutputChannelConfiguration", resourceCulture);
            }
        }

        public static string IdOutputChannels
        {
            get
            {
                return ResourceManager.GetString("IdOutputChannels", resourceCulture);
            }
        }

        public static string IdOutputClip
        {
            get
            {
                return ResourceManager.GetString("IdOutputClip", resourceCulture);
            }
        }

        public static string IdOutputCommunications
        {
            get
            {
                return ResourceManager.GetString("IdOutputCommunications", resourceCulture);
            }
        }

        public static string IdOutputControlHandle
        {
            get
            {
                return ResourceManager.GetString("IdOutputControlHandle", resourceCulture);
            }
        }

        public static string IdOutputControlHandleType
        {
            get
            {
                return ResourceManager.GetString("IdOutputControlHandleType", resourceCulture);
            }
        }

        public static string IdOutputDeviceHasNoZones
        {
            get
            {
                return ResourceManager.GetString("IdOutputDeviceHasNoZones", resourceCulture);
            }
        }

        public static string IdOutputDevices
        {
            get
            {
                return ResourceManager.GetString("IdOutputDevices", resourceCulture);
            }
        }

        public static string IdOutputGain
        {
            get
            {
                return ResourceManager.GetString("IdOutputGain", resourceCulture);
            }
        }

        public static string IdOutputLevel
        {
            get
            {
                return ResourceManager.GetString("IdOutputLevel", resourceCulture);
            }
        }

        public static string IdOutputLimiter
        {
            get
            {
                return ResourceManager.GetString("IdOutputLimiter", resourceCulture);
            }
        }

        public static string IdOutputOpenShortLow
        {
            get
            {
                return ResourceManager.GetString("IdOutputOpenShortLow", resourceCulture);
            }
        }

        public static string IdOutputs
        {
            get
            {
                return ResourceManager.GetString("IdOutputs", resourceCulture);
            }
        }

        public static string IdOutputSDRAM
        {
            get
            {
                return ResourceManager.GetString("IdOutputSDRAM", resourceCulture);
            }
        }

        public static string IdOutputSensitivity
        {
            get
            {
                return ResourceManager.GetString("IdOutputSensitivity", resourceCulture);
            }
        }

        public static string IdOutputShortHigh
        {
            get
            {
                return ResourceManager.GetString("IdOutputShortHigh", resourceCulture);
            }
        }

        public static string IdOutputState
        {
            get
            {
                return ResourceManager.GetString("IdOutputState", resourceCulture);
            }
        }

        public static string IdOutputTemperature
        {
            get
            {
                return ResourceManager.GetString("IdOutputTemperature", resourceCulture);
            }
        }

        public static string IdOverallProgress
        {
            get
            {
                return ResourceManager.GetString("IdOverallProgress", resourceCulture);
            }
        }

        public static string IdOverallScheduleRetrievalProgress
        {
            get
            {
                return ResourceManager.GetString("IdOverallScheduleRetrievalProgress", resourceCulture);
            }
        }

        public static string IdOverallScheduleUpdateProgress
        {
            get
            {
                return ResourceManager.GetString("IdOverallScheduleUpdateProgress", resourceCulture);
            }
        }

        public static string IdOverrideOrKeepDuplicateExtensions
        {
            get
            {
                return ResourceManager.GetString("IdOverrideOrKeepDuplicateExtensions", resourceCulture);
            }
        }

        public static string IdOverrideSchedule
        {
            get
            {
                return ResourceManager.GetString("IdOverrideSchedule", resourceCulture);
            }
        }

        public static string IdOverwriteExistingProject
        {
            get
            {
                return ResourceManager.GetString("IdOverwriteExistingProject", resourceCulture);
            }
        }

        public static string IdPacketRetry
        {
            get
            {
                return ResourceManager.GetString("IdPacketRetry", resourceCulture);
            }
        }

        public static string IdPacketSize
        {
            get
            {
                return ResourceManager.GetString("IdPacketSize", resourceCulture);
            }
        }
    }
}
