namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdResumePausedWaveListPlayback {
            get {
                return ResourceManager.GetString("IdResumePausedWaveListPlayback", resourceCulture);
            }
        }
        
        public static string IdResyncThreshold {
            get {
                return ResourceManager.GetString("IdResyncThreshold", resourceCulture);
            }
        }
        
        public static string IdRetransmitTimeout {
            get {
                return ResourceManager.GetString("IdRetransmitTimeout", resourceCulture);
            }
        }
        
        public static string IdRetrievedAllConfigurationBlocksWithErrors {
            get {
                return ResourceManager.GetString("IdRetrievedAllConfigurationBlocksWithErrors", resourceCulture);
            }
        }
        
        public static string IdRetrievedAudioFileInformationWithErrors {
            get {
                return ResourceManager.GetString("IdRetrievedAudioFileInformationWithErrors", resourceCulture);
            }
        }
        
        public static string IdRetrieveMS1NetworkSettings {
            get {
                return ResourceManager.GetString("IdRetrieveMS1NetworkSettings", resourceCulture);
            }
        }
        
        public static string IdRetrieveMS1NetworkSettingsDesc {
            get {
                return ResourceManager.GetString("IdRetrieveMS1NetworkSettingsDesc", resourceCulture);
            }
        }
        
        public static string IdRetrieveMS1SystemLog {
            get {
                return ResourceManager.GetString("IdRetrieveMS1SystemLog", resourceCulture);
            }
        }
        
        public static string IdRetrieveMS1VoIPLog {
            get {
                return ResourceManager.GetString("IdRetrieveMS1VoIPLog", resourceCulture);
            }
        }
        
        public static string IdRetrieveTTS1Log {
            get {
                return ResourceManager.GetString("IdRetrieveTTS1Log", resourceCulture);
            }
        }
        
        public static string IdRetrieveTTS2Log {
            get {
                return ResourceManager.GetString("IdRetrieveTTS2Log", resourceCulture);
            }
        }
        
        public static string IdRetrievingAutoRepeatingMessages {
            get {
                return ResourceManager.GetString("IdRetrievingAutoRepeatingMessages", resourceCulture);
            }
        }
        
        public static string IdRetrievingLatestScheduleForWorld {
            get {
                return ResourceManager.GetString("IdRetrievingLatestScheduleForWorld", resourceCulture);
            }
        }
        
        public static string IdRetrievingLatestScheduleFromNetwork {
            get {
                return ResourceManager.GetString("IdRetrievingLatestScheduleFromNetwork", resourceCulture);
            }
        }
        
        public static string IdRetrievingLatestScheduleFromNetworkDescription {
            get {
                return ResourceManager.GetString("IdRetrievingLatestScheduleFromNetworkDescription", resourceCulture);
            }
        }
        
        public static string IdRetrievingMS1SystemLogFor {
            get {
                return ResourceManager.GetString("IdRetrievingMS1SystemLogFor", resourceCulture);
            }
        }
        
        public static string IdRetry {
            get {
                return ResourceManager.GetString("IdRetry", resourceCulture);
            }
        }
        
        public static string IdRetryLiveControlSynchronisation {
            get {
                return ResourceManager.GetString("IdRetryLiveControlSynchronisation", resourceCulture);
            }
        }
        
        public static string IdRetryScheduleSynchronisation {
            get {
                return ResourceManager.GetString("IdRetryScheduleSynchronisation", resourceCulture);
            }
        }
        
        public static string IdRevertScheduleChanges {
            get {
                return ResourceManager.GetString("IdRevertScheduleChanges", resourceCulture);
            }
        }
        
        public static string IdRevertToRepeatScreenTimeout {
            get {
                return ResourceManager.GetString("IdRevertToRepeatScreenTimeout", resourceCulture);
            }
        }
        
        public static string IdRFC2543StyleHold {
            get {
                return ResourceManager.GetString("IdRFC2543StyleHold", resourceCulture);
            }
        }
        
        public static string IdRingDuration {
            get {
                return ResourceManager.GetString("IdRingDuration", resourceCulture);
            }
        }
        
        public static string IdRinging {
            get {
                return ResourceManager.GetString("IdRinging", resourceCulture);
            }
        }
        
        public static string IdRingToneLevel {
            get {
                return ResourceManager.GetString("IdRingToneLevel", resourceCulture);
            }
        }
        
        public static string IdRMPMode {
            get {
                return ResourceManager.GetString("IdRMPMode", resourceCulture);
            }
        }
        
        public static string IdRms {
            get {
                return ResourceManager.GetString("IdRms", resourceCulture);
            }
        }
        
        public static string IdRole {
            get {
                return ResourceManager.GetString("IdRole", resourceCulture);
            }
        }
        
        public static string IdRoleDetails {
            get {
                return ResourceManager.GetString("IdRoleDetails", resourceCulture);
            }
        }
        
        public static string IdRoleModified {
            get {
                return ResourceManager.GetString("IdRoleModified", resourceCulture);
            }
        }
        
        public static string IdRoleName {
            get {
                return ResourceManager.GetString("IdRoleName", resourceCulture);
            }
        }
        
        public static string IdRoles {
            get {
                return ResourceManager.GetString("IdRoles", resourceCulture);
            }
        }
        
        public static string IdRolesWithoutPin {
            get {
                return ResourceManager.GetString("IdRolesWithoutPin", resourceCulture);
            }
        }
        
        public static string IdRolesWithPin {
            get {
                return ResourceManager.GetString("IdRolesWithPin", resourceCulture);
            }
        }
        
        public static string IdRootCertificateFileName {
            get {
                return ResourceManager.GetString("IdRootCertificateFileName", resourceCulture);
            }
        }
        
        public static string IdRS232 {
            get {
                return ResourceManager.GetString("IdRS232", resourceCulture);
            }
        }
        
        public static string IdRS232Local {
            get {
                return ResourceManager.GetString("IdRS232Local", resourceCulture);
            }
        }
        
        public static string IdRS232PortSettings {
            get {
                return ResourceManager.GetString("IdRS232PortSettings", resourceCulture);
            }
        }
        
        public static string IdRS232RemoteControlViaLSI16 {
            get {
                return ResourceManager.GetString("IdRS232RemoteControlViaLSI16", resourceCulture);
            }
        }
        
        public static string IdRT60 {
            get {
                return ResourceManager.GetString("IdRT60", resourceCulture);
            }
        }
        
        public static string IdRTCCommunications {
            get {
                return ResourceManager.GetString("IdRTCCommunications", resourceCulture);
            }
        }
        
        public static string IdRTPAndSRTP {
            get {
                return ResourceManager.GetString("IdRTPAndSRTP", resourceCulture);
            }
        }
        
        public static string IdRtpL2CoSPriority {
            get {
                return ResourceManager.GetString("IdRtpL2CoSPriority", resourceCulture);
            }
        }
        
        public static string IdRtpL3QoSDiffServ {
            get {
                return ResourceManager.GetString("IdRtpL3QoSDiffServ", resourceCulture);
            }
        }
        
        public static string IdRTPMaxReliability {
            get {
                return ResourceManager.GetString("IdRTPMaxReliability", resourceCulture);
            }
        }
        
        public static string IdRTPMaxThroughput {
            get {
                return ResourceManager.GetString("IdRTPMaxThroughput", resourceCulture);
            }
        }
        
        public static string IdRTPMinCost {
            get {
                return ResourceManager.GetString("IdRTPMinCost", resourceCulture);
            }
        }
        
        public static string IdRTPMinDelay {
            get {
                return ResourceManager.GetString("IdRTPMinDelay", resourceCulture);
            }
        }
        
        public static string IdRTPPort {
            get {
                return ResourceManager.GetString("IdRTPPort", resourceCulture);
            }
        }
        
        public static string IdRTPPrecedence {
            get {
                return ResourceManager.GetString("IdRTPPrecedence", resourceCulture);
            }
        }
        
        public static string IdRTPPriority {
            get {
                return ResourceManager.GetString("IdRTPPriority", resourceCulture);
            }
        }
        
        public static string IdRtpTimeout {
            get {
                return ResourceManager.GetString("IdRtpTimeout", resourceCulture);
            }
        }
        
        public static string IdRTPTraffic {
            get {
                return ResourceManager.GetString("IdRTPTraffic", resourceCulture);
            }
        }
        
        public static string IdRTSEnable {
            get {
                return ResourceManager.GetString("IdRTSEnable", resourceCulture);
            }
        }
        
        public static string IdRTTAlgorithm {
            get {
                return ResourceManager.GetString("IdRTTAlgorithm", resourceCulture);
            }
        }
        
        public static string IdRule {
            get {
                return ResourceManager.GetString("IdRule", resourceCulture);
            }
        }
        
        public static string IdRules {
            get {
                return ResourceManager.GetString("IdRules", resourceCulture);
            }
        }
        
        public static string IdRunningMS1DeviceMaintenance {
            get {
                return ResourceManager.GetString("IdRunningMS1DeviceMaintenance", resourceCulture);
            }
        }
        
        public static string IdRunScriptsFailed {
            get {
                return ResourceManager.GetString("IdRunScriptsFailed", resourceCulture);
            }
        }
        
        public static string IdRunValidatation {
            get {
                return ResourceManager.GetString("IdRunValidatation", resourceCulture);
            }
        }
        
        public static string IdRunValidation {
            get {
                return ResourceManager.GetString("IdRunValidation", resourceCulture);
            }
        }
        
        public static string Ids {
            get {
                return ResourceManager.GetString("Ids", resourceCulture);
            }
        }
        
        public static string IdSameContentsDifferentConfigVersion {
            get {
                return ResourceManager.GetString("IdSameContentsDifferentConfigVersion", resourceCulture);
            }
        }
        
        public static string IdSampleRate {
            get {
                return ResourceManager.GetString("IdSampleRate", resourceCulture);
            }
        }
        
        public static string IdSamples {
            get {
                return ResourceManager.GetString("IdSamples", resourceCulture);
            }
        }
        
        public static string IdSaturday {
            get {
                return ResourceManager.GetString("IdSaturday", resourceCulture);
            }
        }
        
        public static string IdSave {
            get {
                return ResourceManager.GetString("IdSave", resourceCulture);
            }
        }
        
        public static string IdSaveAsOverwriteCurrentProject {
            get {
                return ResourceManager.GetString("IdSaveAsOverwriteCurrentProject", resourceCulture);
            }
        }
        
        public static string IdSaveAsProject {
            get {
                return ResourceManager.GetString("IdSaveAsProject", resourceCulture);
            }
        }
        
        public static string IdSaveAsProjectDesc {
            get {
                return ResourceManager.GetString("IdSaveAsProjectDesc", resourceCulture);
            }
        }
        
        public static string IdSaveChanges {
            get {
                return ResourceManager.GetString("IdSaveChanges", resourceCulture);
            }
        }
        
        public static string IdSaveCopyProject {
            get {
                return ResourceManager.GetString("IdSaveCopyProject", resourceCulture);
            }
        }
        
        public static string IdSaveCrossoverToDisk {
            get {
                return ResourceManager.GetString("IdSaveCrossoverToDisk", resourceCulture);
            }
        }
        
        public static string IdSaveFilterToDisk {
            get {
                return ResourceManager.GetString("IdSaveFilterToDisk", resourceCulture);
            }
        }
        
        public static string IdSaveProject {
            get {
                return ResourceManager.GetString("IdSaveProject", resourceCulture);
            }
        }
        
        public static string IdSaveProjectChanges {
            get {
                return ResourceManager.GetString("IdSaveProjectChanges", resourceCulture);
            }
        }
        
        public static string IdSaveProjectDesc {
            get {
                return ResourceManager.GetString("IdSaveProjectDesc", resourceCulture);
            }
        }
        
        public static string IdSaveToConfiguration {
            get {
                return ResourceManager.GetString("IdSaveToConfiguration", resourceCulture);
            }
        }
        
        public static string IdSaveToFile {
            get {
                return ResourceManager.GetString("IdSaveToFile", resourceCulture);
            }
        }
        
        public static string IdSaving {
            get {
                return ResourceManager.GetString("IdSaving", resourceCulture);
            }
        }
        
        public static string IdScanning {
            get {
                return ResourceManager.GetString("IdScanning", resourceCulture);
            }
        }
        
        public static string IdSchedule {
            get {
                return ResourceManager.GetString("IdSchedule", resourceCulture);
            }
        }
        
        public static string IdScheduleChangesMade {
            get {
                return ResourceManager.GetString("IdScheduleChangesMade", resourceCulture);
            }
        }
        
        public static string IdScheduleChangesMadeDescription {
            get {
                return ResourceManager.GetString("IdScheduleChangesMadeDescription", resourceCulture);
            }
        }
        
        public static string IdScheduleChangesWillRequireASystemRecompile {
            get {
                return ResourceManager.GetString("IdScheduleChangesWillRequireASystemRecompile", resourceCulture);
            }
        }
        
        public static string IdScheduleConfiguration {
            get {
                return ResourceManager.GetString("IdScheduleConfiguration", resourceCulture);
            }
        }
        
        public static string IdScheduleConflict {
            get {
                return ResourceManager.GetString("IdScheduleConflict", resourceCulture);
            }
        }
        
        public static string IdScheduleConflictDescription {
            get {
                return ResourceManager.GetString("IdScheduleConflictDescription", resourceCulture);
            }
        }
        
        public static string IdScheduleControlIsUnavailableAsAnMS1IsNotConfiguredInThisWorld {
            get {
                return ResourceManager.GetString("IdScheduleControlIsUnavailableAsAnMS1IsNotConfiguredInThisWorld", resourceCulture);
            }
        }
        
        public static string IdScheduleControlIsUnavailableUnlessTheConfigurationVersionOfTheSystemMatchesTheGUI {
            get {
                return ResourceManager.GetString("IdScheduleControlIsUnavailableUnlessTheConfigurationVersionOfTheSystemMatchesTheGUI", resourceCulture);
            }
        }
        
        public static string IdScheduled {
            get {
                return ResourceManager.GetString("IdScheduled", resourceCulture);
            }
        }
        
        public static string IdScheduledEvent {
            get {
                return ResourceManager.GetString("IdScheduledEvent", resourceCulture);
            }
        }
        
        public static string IdScheduledEvents {
            get {
                return ResourceManager.GetString("IdScheduledEvents", resourceCulture);
            }
        }
        
        public static string IdScheduledTesting {
            get {
                return ResourceManager.GetString("IdScheduledTesting", resourceCulture);
            }
        }
        
        public static string IdScheduleEnabled {
            get {
                return ResourceManager.GetString("IdScheduleEnabled", resourceCulture);
            }
        }
        
        public static string IdScheduleErrorMessages {
            get {
                return ResourceManager.GetString("IdScheduleErrorMessages", resourceCulture);
            }
        }
        
        public static string IdScheduleEventDescription {
            get {
                return ResourceManager.GetString("IdScheduleEventDescription", resourceCulture);
            }
        }
        
        public static string IdScheduleEventPageDescription {
            get {
                return ResourceManager.GetString("IdScheduleEventPageDescription", resourceCulture);
            }
        }
        
        public static string IdScheduleEventPageHeading {
            get {
                return ResourceManager.GetString("IdScheduleEventPageHeading", resourceCulture);
            }
        }
        
        public static string IdScheduleEventWizard {
            get {
                return ResourceManager.GetString("IdScheduleEventWizard", resourceCulture);
            }
        }
        
        public static string IdScheduleHasBeenUpdated {
            get {
                return ResourceManager.GetString("IdScheduleHasBeenUpdated", resourceCulture);
            }
        }
        
        public static string IdScheduler {
            get {
                return ResourceManager.GetString("IdScheduler", resourceCulture);
            }
        }
        
        public static string IdSchedulerControlHandle {
            get {
                return ResourceManager.GetString("IdSchedulerControlHandle", resourceCulture);
            }
        }
        
        public static string IdSchedulerIsDisabled {
            get {
                return ResourceManager.GetString("IdSchedulerIsDisabled", resourceCulture);
            }
        }
        
        public static string IdSchedulerIsEnabled {
            get {
                return ResourceManager.GetString("IdSchedulerIsEnabled", resourceCulture);
            }
        }
        
        public static string IdSchedulerUnavailable {
            get {
                return ResourceManager.GetString("IdSchedulerUnavailable", resourceCulture);
            }
        }
        
        public static string IdSchedulerUnavailableDescription {
            get {
                return ResourceManager.GetString("IdSchedulerUnavailableDescription", resourceCulture);
            }
        }
        
        public static string IdSchedulerVTP {
            get {
                return ResourceManager.GetString("IdSchedulerVTP", resourceCulture);
            }
        }
        
        public static string IdScheduleUpdateFailed {
            get {
                return ResourceManager.GetString("IdScheduleUpdateFailed", resourceCulture);
            }
        }
        
        public static string IdScheduleValidationWindow {
            get {
                return ResourceManager.GetString("IdScheduleValidationWindow", resourceCulture);
            }
        }
        
        public static string IdScheduleWizardRecordedAnnouncementPriorityPage {
            get {
                return ResourceManager.GetString("IdScheduleWizardRecordedAnnouncementPriorityPage", resourceCulture);
            }
        }
        
        public static string IdScheduleWizardRecordedAnnouncementSelectPriority {
            get {
                return ResourceManager.GetString("IdScheduleWizardRecordedAnnouncementSelectPriority", resourceCulture);
            }
        }
        
        public static string IdScroll {
            get {
                return ResourceManager.GetString("IdScroll", resourceCulture);
            }
        }
        
        public static string IdScrolling {
            get {
                return ResourceManager.GetString("IdScrolling", resourceCulture);
            }
        }
        
        public static string IdSearch {
            get {
                return ResourceManager.GetString("IdSearch", resourceCulture);
            }
        }
        
        public static string IdSearchDesc {
            get {
                return ResourceManager.GetString("IdSearchDesc", resourceCulture);
            }
        }
        
        public static string IdSearchNotFound {
            get {
                return ResourceManager.GetString("IdSearchNotFound", resourceCulture);
            }
        }
        
        public static string IdSecondary {
            get {
                return ResourceManager.GetString("IdSecondary", resourceCulture);
            }
        }
        
        public static string IdSecondaryActive {
            get {
                return ResourceManager.GetString("IdSecondaryActive", resourceCulture);
            }
        }
        
        public static string IdSecondaryDNS {
            get {
                return ResourceManager.GetString("IdSecondaryDNS", resourceCulture);
            }
        }
        
        public static string IdSecondaryIsActive {
            get {
                return ResourceManager.GetString("IdSecondaryIsActive", resourceCulture);
            }
        }
        
        public static string IdSecondaryIsDisabled {
            get {
                return ResourceManager.GetString("IdSecondaryIsDisabled", resourceCulture);
            }
        }
        
        public static string IdSecondaryNeedsToReconfigure {
            get {
                return ResourceManager.GetString("IdSecondaryNeedsToReconfigure", resourceCulture);
            }
        }
        
        public static string IdSecondaryNetworkPortEnabled {
            get {
                return ResourceManager.GetString("IdSecondaryNetworkPortEnabled", resourceCulture);
            }
        }
        
        public static string IdSecondaryPower {
            get {
                return ResourceManager.GetString("IdSecondaryPower", resourceCulture);
            }
        }
        
        public static string IdSecondaryPowerSupplyFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdSecondaryPowerSupplyFaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdSecondBasedRepetitionIntervals {
            get {
                return ResourceManager.GetString("IdSecondBasedRepetitionIntervals", resourceCulture);
            }
        }
        
        public static string IdSecondLastWeek {
            get {
                return ResourceManager.GetString("IdSecondLastWeek", resourceCulture);
            }
        }
        
        public static string IdSeconds {
            get {
                return ResourceManager.GetString("IdSeconds", resourceCulture);
            }
        }
        
        public static string IdSecondWeek {
            get {
                return ResourceManager.GetString("IdSecondWeek", resourceCulture);
            }
        }
        
        public static string Idsecs {
            get {
                return ResourceManager.GetString("Idsecs", resourceCulture);
            }
        }
        
        public static string IdSecured {
            get {
                return ResourceManager.GetString("IdSecured", resourceCulture);
            }
        }
        
        public static string IdSecuredSystem {
            get {
                return ResourceManager.GetString("IdSecuredSystem", resourceCulture);
            }
        }
        
        public static string IdSecurity {
            get {
                return ResourceManager.GetString("IdSecurity", resourceCulture);
            }
        }
        
        public static string IdSecurityConvertedSuccessfully {
            get {
                return ResourceManager.GetString("IdSecurityConvertedSuccessfully", resourceCulture);
            }
        }
        
        public static string IdSeek {
            get {
                return ResourceManager.GetString("IdSeek", resourceCulture);
            }
        }
        
        public static string IdSelectAll {
            get {
                return ResourceManager.GetString("IdSelectAll", resourceCulture);
            }
        }
        
        public static string IdSelectAllDesc {
            get {
                return ResourceManager.GetString("IdSelectAllDesc", resourceCulture);
            }
        }
        
        public static string IdSelectConfiguredDevices {
            get {
                return ResourceManager.GetString("IdSelectConfiguredDevices", resourceCulture);
            }
        }
        
        public static string IdSelectCopyTargets {
            get {
                return ResourceManager.GetString("IdSelectCopyTargets", resourceCulture);
            }
        }
        
        public static string IdSelectCorrectDevice {
            get {
                return ResourceManager.GetString("IdSelectCorrectDevice", resourceCulture);
            }
        }
        
        public static string IdSelectedChannels {
            get {
                return ResourceManager.GetString("IdSelectedChannels", resourceCulture);
            }
        }
        
        public static string IdSelectedFirmwareVersion {
            get {
                return ResourceManager.GetString("IdSelectedFirmwareVersion", resourceCulture);
            }
        }
        
        public static string IdSelectedZone {
            get {
                return ResourceManager.GetString("IdSelectedZone", resourceCulture);
            }
        }
        
        public static string IdSelectedZones {
            get {
                return ResourceManager.GetString("IdSelectedZones", resourceCulture);
            }
        }
        
        public static string IdSelectFailoverDevice {
            get {
                return ResourceManager.GetString("IdSelectFailoverDevice", resourceCulture);
            }
        }
        
        public static string IdSelectFirmware {
            get {
                return ResourceManager.GetString("IdSelectFirmware", resourceCulture);
            }
        }
        
        public static string IdSelectHowOftenItWillRepeatDescription {
            get {
                return ResourceManager.GetString("IdSelectHowOftenItWillRepeatDescription", resourceCulture);
            }
        }
        
        public static string IdSelectHowOftenTheEventWillRepeat {
            get {
                return ResourceManager.GetString("IdSelectHowOftenTheEventWillRepeat", resourceCulture);
            }
        }
        
        public static string IdSelectHowTheEventWillOccur {
            get {
                return ResourceManager.GetString("IdSelectHowTheEventWillOccur", resourceCulture);
            }
        }
        
        public static string IdSelectImportAction {
            get {
                return ResourceManager.GetString("IdSelectImportAction", resourceCulture);
            }
        }
        
        public static string IdSelectImportFile {
            get {
                return ResourceManager.GetString("IdSelectImportFile", resourceCulture);
            }
        }
        
        public static string IdSelectItemsInCopy {
            get {
                return ResourceManager.GetString("IdSelectItemsInCopy", resourceCulture);
            }
        }
        
        public static string IdSelectLatestFirmware {
            get {
                return ResourceManager.GetString("IdSelectLatestFirmware", resourceCulture);
            }
        }
        
        public static string IdSelectNIC {
            get {
                return ResourceManager.GetString("IdSelectNIC", resourceCulture);
            }
        }
        
        public static string IdSelectOccurenceDescBackgroundEvent {
            get {
                return ResourceManager.GetString("IdSelectOccurenceDescBackgroundEvent", resourceCulture);
            }
        }
        
        public static string IdSelectOccurenceDescDigitalOutputEvent {
            get {
                return ResourceManager.GetString("IdSelectOccurenceDescDigitalOutputEvent", resourceCulture);
            }
        }
        
        public static string IdSelectOccurenceDescRecordedEvent {
            get {
                return ResourceManager.GetString("IdSelectOccurenceDescRecordedEvent", resourceCulture);
            }
        }
        
        public static string IdSelectOccurenceDescUserAudioInputEvent {
            get {
                return ResourceManager.GetString("IdSelectOccurenceDescUserAudioInputEvent", resourceCulture);
            }
        }
        
        public static string IdSelectTextColor {
            get {
                return ResourceManager.GetString("IdSelectTextColor", resourceCulture);
            }
        }
        
        public static string IdSelectTheDurationOfTheDigitalSignage {
            get {
                return ResourceManager.GetString("IdSelectTheDurationOfTheDigitalSignage", resourceCulture);
            }
        }
        
        public static string IdSelectTheDurationOfTheDigitalSignageDescription {
            get {
                return ResourceManager.GetString("IdSelectTheDurationOfTheDigitalSignageDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheDurationOfTheUserAudioInput {
            get {
                return ResourceManager.GetString("IdSelectTheDurationOfTheUserAudioInput", resourceCulture);
            }
        }
        
        public static string IdSelectTheDurationOfTheUserAudioInputDescription {
            get {
                return ResourceManager.GetString("IdSelectTheDurationOfTheUserAudioInputDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheEndDate {
            get {
                return ResourceManager.GetString("IdSelectTheEndDate", resourceCulture);
            }
        }
        
        public static string IdSelectTheEndDateDescription {
            get {
                return ResourceManager.GetString("IdSelectTheEndDateDescription", resourceCulture);
            }
        }
        
        public static string IdSelectThePriorityOfTheUserAudioInput {
            get {
                return ResourceManager.GetString("IdSelectThePriorityOfTheUserAudioInput", resourceCulture);
            }
        }
        
        public static string IdSelectThePriorityOfTheUserAudioInputDescription {
            get {
                return ResourceManager.GetString("IdSelectThePriorityOfTheUserAudioInputDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheStartDate {
            get {
                return ResourceManager.GetString("IdSelectTheStartDate", resourceCulture);
            }
        }
        
        public static string IdSelectTheStartDateDescription {
            get {
                return ResourceManager.GetString("IdSelectTheStartDateDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheStartTime {
            get {
                return ResourceManager.GetString("IdSelectTheStartTime", resourceCulture);
            }
        }
        
        public static string IdSelectTheTime {
            get {
                return ResourceManager.GetString("IdSelectTheTime", resourceCulture);
            }
        }
        
        public static string IdSelectTheTimeDescription {
            get {
                return ResourceManager.GetString("IdSelectTheTimeDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheTypeOfDigitalOutputEvent {
            get {
                return ResourceManager.GetString("IdSelectTheTypeOfDigitalOutputEvent", resourceCulture);
            }
        }
        
        public static string IdSelectTheTypeOfDigitalOutputEventDescription {
            get {
                return ResourceManager.GetString("IdSelectTheTypeOfDigitalOutputEventDescription", resourceCulture);
            }
        }
        
        public static string IdSelectTheWaveFilesYouWouldLike {
            get {
                return ResourceManager.GetString("IdSelectTheWaveFilesYouWouldLike", resourceCulture);
            }
        }
        
        public static string IdSelectTheWaveFilesYouWouldLikeDescription {
            get {
                return ResourceManager.GetString("IdSelectTheWaveFilesYouWouldLikeDescription", resourceCulture);
            }
        }
        
        public static string IdSelectUserAudioInputBackgroundEffect {
            get {
                return ResourceManager.GetString("IdSelectUserAudioInputBackgroundEffect", resourceCulture);
            }
        }
        
        public static string IdSelectUserAudioInputBackgroundEffectDescription {
            get {
                return ResourceManager.GetString("IdSelectUserAudioInputBackgroundEffectDescription", resourceCulture);
            }
        }
        
        public static string IdSelectUserAudioInputChannel {
            get {
                return ResourceManager.GetString("IdSelectUserAudioInputChannel", resourceCulture);
            }
        }
        
        public static string IdSelectUserAudioInputChannelDescription {
            get {
                return ResourceManager.GetString("IdSelectUserAudioInputChannelDescription", resourceCulture);
            }
        }
        
        public static string IdSelectVoicePackage {
            get {
                return ResourceManager.GetString("IdSelectVoicePackage", resourceCulture);
            }
        }
        
        public static string IdSelectVoIPCertificate {
            get {
                return ResourceManager.GetString("IdSelectVoIPCertificate", resourceCulture);
            }
        }
        
        public static string IdSelectWhenTheEventWillOccur {
            get {
                return ResourceManager.GetString("IdSelectWhenTheEventWillOccur", resourceCulture);
            }
        }
        
        public static string IdSelectWhenTheEventWillOccurDescription {
            get {
                return ResourceManager.GetString("IdSelectWhenTheEventWillOccurDescription", resourceCulture);
            }
        }
        
        public static string IdSelectWhichChannelsTheDigitalOutputWillOccurOn {
            get {
                return ResourceManager.GetString("IdSelectWhichChannelsTheDigitalOutputWillOccurOn", resourceCulture);
            }
        }
        
        public static string IdSelectWhichChannelsTheDigitalOutputWillOccurOnDescription {
            get {
                return ResourceManager.GetString("IdSelectWhichChannelsTheDigitalOutputWillOccurOnDescription", resourceCulture);
            }
        }
        
        public static string IdSelectWhichZonesYouWouldLikeThisEventToBroadcastTo {
            get {
                return ResourceManager.GetString("IdSelectWhichZonesYouWouldLikeThisEventToBroadcastTo", resourceCulture);
            }
        }
        
        public static string IdSelectWhichZonesYouWouldLikeThisEventToBroadcastToDescription {
            get {
                return ResourceManager.GetString("IdSelectWhichZonesYouWouldLikeThisEventToBroadcastToDescription", resourceCulture);
            }
        }
        
        public static string IdSelectWorldMsg {
            get {
                return ResourceManager.GetString("IdSelectWorldMsg", resourceCulture);
            }
        }
        
        public static string IdSend {
            get {
                return ResourceManager.GetString("IdSend", resourceCulture);
            }
        }
        
        public static string IdSendCompactSIPHeaders {
            get {
                return ResourceManager.GetString("IdSendCompactSIPHeaders", resourceCulture);
            }
        }
        
        public static string IdSendConfigToSystem {
            get {
                return ResourceManager.GetString("IdSendConfigToSystem", resourceCulture);
            }
        }
        
        public static string IdSendConfigToSystemDesc {
            get {
                return ResourceManager.GetString("IdSendConfigToSystemDesc", resourceCulture);
            }
        }
        
        public static string IdSendConfiguration {
            get {
                return ResourceManager.GetString("IdSendConfiguration", resourceCulture);
            }
        }
        
        public static string IdSendingLiveControlParametersForDevice {
            get {
                return ResourceManager.GetString("IdSendingLiveControlParametersForDevice", resourceCulture);
            }
        }
        
        public static string IdSendingNewSchedulerStateToAllSchedulers {
            get {
                return ResourceManager.GetString("IdSendingNewSchedulerStateToAllSchedulers", resourceCulture);
            }
        }
        
        public static string IdSendingScheduleToWorld {
            get {
                return ResourceManager.GetString("IdSendingScheduleToWorld", resourceCulture);
            }
        }
        
        public static string IdSendSACK {
            get {
                return ResourceManager.GetString("IdSendSACK", resourceCulture);
            }
        }
        
        public static string IdSenseTime {
            get {
                return ResourceManager.GetString("IdSenseTime", resourceCulture);
            }
        }
        
        public static string IdSentFrames {
            get {
                return ResourceManager.GetString("IdSentFrames", resourceCulture);
            }
        }
        
        public static string IdSentRTPPackets {
            get {
                return ResourceManager.GetString("IdSentRTPPackets", resourceCulture);
            }
        }
        
        public static string IdSeptember {
            get {
                return ResourceManager.GetString("IdSeptember", resourceCulture);
            }
        }
        
        public static string IdSeq {
            get {
                return ResourceManager.GetString("IdSeq", resourceCulture);
            }
        }
        
        public static string IdSequence {
            get {
                return ResourceManager.GetString("IdSequence", resourceCulture);
            }
        }
        
        public static string IdSequenceComponents {
            get {
                return ResourceManager.GetString("IdSequenceComponents", resourceCulture);
            }
        }
        
        public static string IdSequenceEditor {
            get {
                return ResourceManager.GetString("IdSequenceEditor", resourceCulture);
            }
        }
        
        public static string IdSequenceElements {
            get {
                return ResourceManager.GetString("IdSequenceElements", resourceCulture);
            }
        }
    }
}
