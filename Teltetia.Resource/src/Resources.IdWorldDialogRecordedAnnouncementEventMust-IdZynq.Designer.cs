namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdWorldDialogRecordedAnnouncementEventMustHaveAudioFileAssigned {
            get {
                return ResourceManager.GetString("IdWorldDialogRecordedAnnouncementEventMustHaveAudioFileAssigned", resourceCulture);
            }
        }
        
        public static string IdWorldDialogRecordedAnnouncementEventMustHaveZoneAssigned {
            get {
                return ResourceManager.GetString("IdWorldDialogRecordedAnnouncementEventMustHaveZoneAssigned", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleEventMustHaveDayOfMonth {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleEventMustHaveDayOfMonth", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleEventMustHaveDayOfWeek {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleEventMustHaveDayOfWeek", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleEventMustHaveMonthOfYear {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleEventMustHaveMonthOfYear", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleEventMustHaveWeekOfMonth {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleEventMustHaveWeekOfMonth", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleEventsExceedMaxNumber {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleEventsExceedMaxNumber", resourceCulture);
            }
        }
        
        public static string IdWorldDialogScheduleValidationError {
            get {
                return ResourceManager.GetString("IdWorldDialogScheduleValidationError", resourceCulture);
            }
        }
        
        public static string IdWorldDialogSystemMuteTextMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdWorldDialogSystemMuteTextMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdWorldDialogSystemMuteTextNotSupportedCharacter {
            get {
                return ResourceManager.GetString("IdWorldDialogSystemMuteTextNotSupportedCharacter", resourceCulture);
            }
        }
        
        public static string IdWorldDialogUserAudioInputEventMustHaveInputChannelAssigned {
            get {
                return ResourceManager.GetString("IdWorldDialogUserAudioInputEventMustHaveInputChannelAssigned", resourceCulture);
            }
        }
        
        public static string IdWorldDialogUserAudioInputEventMustHaveZoneAssigned {
            get {
                return ResourceManager.GetString("IdWorldDialogUserAudioInputEventMustHaveZoneAssigned", resourceCulture);
            }
        }
        
        public static string IdWorldEmergencyDeviceLimit {
            get {
                return ResourceManager.GetString("IdWorldEmergencyDeviceLimit", resourceCulture);
            }
        }
        
        public static string IdWorldEmergencyFaultAndAlarmDeviceLimit {
            get {
                return ResourceManager.GetString("IdWorldEmergencyFaultAndAlarmDeviceLimit", resourceCulture);
            }
        }
        
        public static string IdWorldHasTooManyBackgroundSources {
            get {
                return ResourceManager.GetString("IdWorldHasTooManyBackgroundSources", resourceCulture);
            }
        }
        
        public static string IdWorldIdCannotBeChangedIfAnyDialogsForDevicesInThisWorldAreOpen {
            get {
                return ResourceManager.GetString("IdWorldIdCannotBeChangedIfAnyDialogsForDevicesInThisWorldAreOpen", resourceCulture);
            }
        }
        
        public static string IdWorldIdHasChanged {
            get {
                return ResourceManager.GetString("IdWorldIdHasChanged", resourceCulture);
            }
        }
        
        public static string IdWorldLimit {
            get {
                return ResourceManager.GetString("IdWorldLimit", resourceCulture);
            }
        }
        
        public static string IdWorldLimitForLiveInterWorldPaging {
            get {
                return ResourceManager.GetString("IdWorldLimitForLiveInterWorldPaging", resourceCulture);
            }
        }
        
        public static string IdWorldName {
            get {
                return ResourceManager.GetString("IdWorldName", resourceCulture);
            }
        }
        
        public static string IdWorldOneIdCannotBeChanged {
            get {
                return ResourceManager.GetString("IdWorldOneIdCannotBeChanged", resourceCulture);
            }
        }
        
        public static string IdWorldPagingPriority {
            get {
                return ResourceManager.GetString("IdWorldPagingPriority", resourceCulture);
            }
        }
        
        public static string IdWorlds {
            get {
                return ResourceManager.GetString("IdWorlds", resourceCulture);
            }
        }
        
        public static string IdWorldTimeDialog {
            get {
                return ResourceManager.GetString("IdWorldTimeDialog", resourceCulture);
            }
        }
        
        public static string IdWorldTimeDialogCustomTime {
            get {
                return ResourceManager.GetString("IdWorldTimeDialogCustomTime", resourceCulture);
            }
        }
        
        public static string IdWorldTimeDialogOptions {
            get {
                return ResourceManager.GetString("IdWorldTimeDialogOptions", resourceCulture);
            }
        }
        
        public static string IdWorldTimeDialogUseCustomTime {
            get {
                return ResourceManager.GetString("IdWorldTimeDialogUseCustomTime", resourceCulture);
            }
        }
        
        public static string IdWorldTimeDialogUseLocalTime {
            get {
                return ResourceManager.GetString("IdWorldTimeDialogUseLocalTime", resourceCulture);
            }
        }
        
        public static string IdWorldValidationEmergencyPageCodeHasNoZones {
            get {
                return ResourceManager.GetString("IdWorldValidationEmergencyPageCodeHasNoZones", resourceCulture);
            }
        }
        
        public static string IdWorldValidationPageCodeHasNoAudioFiles {
            get {
                return ResourceManager.GetString("IdWorldValidationPageCodeHasNoAudioFiles", resourceCulture);
            }
        }
        
        public static string IdWorldValidationPageCodeHasNoZones {
            get {
                return ResourceManager.GetString("IdWorldValidationPageCodeHasNoZones", resourceCulture);
            }
        }
        
        public static string IdWorldValidationTTSSequenceHasNoElements {
            get {
                return ResourceManager.GetString("IdWorldValidationTTSSequenceHasNoElements", resourceCulture);
            }
        }
        
        public static string IdWorldValidationTTSSequenceHasNoZones {
            get {
                return ResourceManager.GetString("IdWorldValidationTTSSequenceHasNoZones", resourceCulture);
            }
        }
        
        public static string IdWouldYouLikeToImportTheProjectFile {
            get {
                return ResourceManager.GetString("IdWouldYouLikeToImportTheProjectFile", resourceCulture);
            }
        }
        
        public static string IdWouldYouLikeToReplaceTheExistingFile {
            get {
                return ResourceManager.GetString("IdWouldYouLikeToReplaceTheExistingFile", resourceCulture);
            }
        }
        
        public static string IdWouldYouLikeToSaveTheseChanges {
            get {
                return ResourceManager.GetString("IdWouldYouLikeToSaveTheseChanges", resourceCulture);
            }
        }
        
        public static string IdWouldYouLikeToTryAgain {
            get {
                return ResourceManager.GetString("IdWouldYouLikeToTryAgain", resourceCulture);
            }
        }
        
        public static string IdWR1 {
            get {
                return ResourceManager.GetString("IdWR1", resourceCulture);
            }
        }

        public static string IdWR1Apply {
            get {
                return ResourceManager.GetString("IdWR1Apply", resourceCulture);
            }
        }
        
        public static string IdWR1ApplyDesc {
            get {
                return ResourceManager.GetString("IdWR1ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdWR1ConfigTitle {
            get {
                return ResourceManager.GetString("IdWR1ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdWR1Limit {
            get {
                return ResourceManager.GetString("IdWR1Limit", resourceCulture);
            }
        }
        
        public static string IdWR1s {
            get {
                return ResourceManager.GetString("IdWR1s", resourceCulture);
            }
        }
        
        public static string IdWR1Zone {
            get {
                return ResourceManager.GetString("IdWR1Zone", resourceCulture);
            }
        }
        
        public static string IdWS10 {
            get {
                return ResourceManager.GetString("IdWS10", resourceCulture);
            }
        }
        
        public static string IdWS10Apply {
            get {
                return ResourceManager.GetString("IdWS10Apply", resourceCulture);
            }
        }
        
        public static string IdWS10ApplyDesc {
            get {
                return ResourceManager.GetString("IdWS10ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdWS10ConfigTitle {
            get {
                return ResourceManager.GetString("IdWS10ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdWS10s {
            get {
                return ResourceManager.GetString("IdWS10s", resourceCulture);
            }
        }
        
        public static string IdWS4 {
            get {
                return ResourceManager.GetString("IdWS4", resourceCulture);
            }
        }
        
        public static string IdWS4Apply {
            get {
                return ResourceManager.GetString("IdWS4Apply", resourceCulture);
            }
        }
        
        public static string IdWS4ApplyDesc {
            get {
                return ResourceManager.GetString("IdWS4ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdWS4ConfigTitle {
            get {
                return ResourceManager.GetString("IdWS4ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdWS4s {
            get {
                return ResourceManager.GetString("IdWS4s", resourceCulture);
            }
        }
        
        public static string IdXMLExport {
            get {
                return ResourceManager.GetString("IdXMLExport", resourceCulture);
            }
        }
        
        public static string IdXOnXOff {
            get {
                return ResourceManager.GetString("IdXOnXOff", resourceCulture);
            }
        }
        
        public static string IdXPreamebleLimitExceeded {
            get {
                return ResourceManager.GetString("IdXPreamebleLimitExceeded", resourceCulture);
            }
        }
        
        public static string IdYes {
            get {
                return ResourceManager.GetString("IdYes", resourceCulture);
            }
        }
        
        public static string IdYesEnableTheEvent {
            get {
                return ResourceManager.GetString("IdYesEnableTheEvent", resourceCulture);
            }
        }
        
        public static string IdYesToAll {
            get {
                return ResourceManager.GetString("IdYesToAll", resourceCulture);
            }
        }
        
        public static string IdZeroNotValidIdAutoCorrectionSuccessful {
            get {
                return ResourceManager.GetString("IdZeroNotValidIdAutoCorrectionSuccessful", resourceCulture);
            }
        }

        public static string IdZeroNotValidIdFailed {
            get {
                return ResourceManager.GetString("IdZeroNotValidIdFailed", resourceCulture);
            }
        }
        
        public static string IdZipContainsAProjectFile {
            get {
                return ResourceManager.GetString("IdZipContainsAProjectFile", resourceCulture);
            }
        }
        
        public static string IdZipCreationFailed {
            get {
                return ResourceManager.GetString("IdZipCreationFailed", resourceCulture);
            }
        }
        
        public static string IdZipFile {
            get {
                return ResourceManager.GetString("IdZipFile", resourceCulture);
            }
        }
        
        public static string IdZipIsValidAndErrorFree {
            get {
                return ResourceManager.GetString("IdZipIsValidAndErrorFree", resourceCulture);
            }
        }
        
        public static string IdZipSuccessfullyImported {
            get {
                return ResourceManager.GetString("IdZipSuccessfullyImported", resourceCulture);
            }
        }
        
        public static string IdZone {
            get {
                return ResourceManager.GetString("IdZone", resourceCulture);
            }
        }
        
        public static string IdZoneAlarmActive {
            get {
                return ResourceManager.GetString("IdZoneAlarmActive", resourceCulture);
            }
        }
        
        public static string IdZoneAssignment {
            get {
                return ResourceManager.GetString("IdZoneAssignment", resourceCulture);
            }
        }
        
        public static string IdZoneBGChannels {
            get {
                return ResourceManager.GetString("IdZoneBGChannels", resourceCulture);
            }
        }
        
        public static string IdZoneBGLevel {
            get {
                return ResourceManager.GetString("IdZoneBGLevel", resourceCulture);
            }
        }
        
        public static string IdZoneBGM {
            get {
                return ResourceManager.GetString("IdZoneBGM", resourceCulture);
            }
        }
        
        public static string IdZoneCategory {
            get {
                return ResourceManager.GetString("IdZoneCategory", resourceCulture);
            }
        }
        
        public static string IdZoneChangesMade {
            get {
                return ResourceManager.GetString("IdZoneChangesMade", resourceCulture);
            }
        }
        
        public static string IdZoneChangesMadeDescription {
            get {
                return ResourceManager.GetString("IdZoneChangesMadeDescription", resourceCulture);
            }
        }
        
        public static string IdZoneConfiguration {
            get {
                return ResourceManager.GetString("IdZoneConfiguration", resourceCulture);
            }
        }
        
        public static string IdZoneControllers {
            get {
                return ResourceManager.GetString("IdZoneControllers", resourceCulture);
            }
        }
        
        public static string IdZoneControlUnavailable {
            get {
                return ResourceManager.GetString("IdZoneControlUnavailable", resourceCulture);
            }
        }
        
        public static string IdZoneControlUnavailableDescription {
            get {
                return ResourceManager.GetString("IdZoneControlUnavailableDescription", resourceCulture);
            }
        }
        
        public static string IdZoneCount {
            get {
                return ResourceManager.GetString("IdZoneCount", resourceCulture);
            }
        }
        
        public static string IdZoneCreationControlMinMaxVolumeRequiresWR1 {
            get {
                return ResourceManager.GetString("IdZoneCreationControlMinMaxVolumeRequiresWR1", resourceCulture);
            }
        }
        
        public static string IdZoneEmergencyZoneIDConfiguration {
            get {
                return ResourceManager.GetString("IdZoneEmergencyZoneIDConfiguration", resourceCulture);
            }
        }
        
        public static string IdZoneHasLocalInputButNoSmallAmpAssignedToTheZone {
            get {
                return ResourceManager.GetString("IdZoneHasLocalInputButNoSmallAmpAssignedToTheZone", resourceCulture);
            }
        }
        
        public static string IdZoneHasNoAssignedBackgroundChannels {
            get {
                return ResourceManager.GetString("IdZoneHasNoAssignedBackgroundChannels", resourceCulture);
            }
        }
        
        public static string IdZoneHasNoAssignedOutputChannels {
            get {
                return ResourceManager.GetString("IdZoneHasNoAssignedOutputChannels", resourceCulture);
            }
        }
        
        public static string IdZoneHasNoAssignedPagingSources {
            get {
                return ResourceManager.GetString("IdZoneHasNoAssignedPagingSources", resourceCulture);
            }
        }
        
        public static string IdZoneHasNoDescription {
            get {
                return ResourceManager.GetString("IdZoneHasNoDescription", resourceCulture);
            }
        }
        
        public static string IdZoneHasNoLocalAudioInputsAssigned {
            get {
                return ResourceManager.GetString("IdZoneHasNoLocalAudioInputsAssigned", resourceCulture);
            }
        }
        
        public static string IdZoneId {
            get {
                return ResourceManager.GetString("IdZoneId", resourceCulture);
            }
        }
        
        public static string IdZoneIDRange1To {
            get {
                return ResourceManager.GetString("IdZoneIDRange1To", resourceCulture);
            }
        }
        
        public static string IdZoneInUse {
            get {
                return ResourceManager.GetString("IdZoneInUse", resourceCulture);
            }
        }
        
        public static string IdZoneLevels {
            get {
                return ResourceManager.GetString("IdZoneLevels", resourceCulture);
            }
        }
        
        public static string IdZoneLimit {
            get {
                return ResourceManager.GetString("IdZoneLimit", resourceCulture);
            }
        }
        
        public static string IdZoneLiveControl {
            get {
                return ResourceManager.GetString("IdZoneLiveControl", resourceCulture);
            }
        }
        
        public static string IdZoneLiveControlGroup {
            get {
                return ResourceManager.GetString("IdZoneLiveControlGroup", resourceCulture);
            }
        }
        
        public static string IdZoneMute {
            get {
                return ResourceManager.GetString("IdZoneMute", resourceCulture);
            }
        }
        
        public static string IdZoneName {
            get {
                return ResourceManager.GetString("IdZoneName", resourceCulture);
            }
        }
        
        public static string IdZoneOutChannelSelection {
            get {
                return ResourceManager.GetString("IdZoneOutChannelSelection", resourceCulture);
            }
        }
        
        public static string IdZonePageDescription {
            get {
                return ResourceManager.GetString("IdZonePageDescription", resourceCulture);
            }
        }
        
        public static string IdZonePageHeading {
            get {
                return ResourceManager.GetString("IdZonePageHeading", resourceCulture);
            }
        }
        
        public static string IdZonePagingLevel {
            get {
                return ResourceManager.GetString("IdZonePagingLevel", resourceCulture);
            }
        }
        
        public static string IdZones {
            get {
                return ResourceManager.GetString("IdZones", resourceCulture);
            }
        }
        
        public static string IdZoneSelection {
            get {
                return ResourceManager.GetString("IdZoneSelection", resourceCulture);
            }
        }
        
        public static string IdZoneSettings {
            get {
                return ResourceManager.GetString("IdZoneSettings", resourceCulture);
            }
        }
        
        public static string IdZoneSpecificLocalInput {
            get {
                return ResourceManager.GetString("IdZoneSpecificLocalInput", resourceCulture);
            }
        }
        
        public static string IdZoneState {
            get {
                return ResourceManager.GetString("IdZoneState", resourceCulture);
            }
        }
        
        public static string IdZoneStateBackgroundSourceNotAssigned {
            get {
                return ResourceManager.GetString("IdZoneStateBackgroundSourceNotAssigned", resourceCulture);
            }
        }
        
        public static string IdZoneStateHasNoAssignedZones {
            get {
                return ResourceManager.GetString("IdZoneStateHasNoAssignedZones", resourceCulture);
            }
        }
        
        public static string IdZoneStateNotAssigned {
            get {
                return ResourceManager.GetString("IdZoneStateNotAssigned", resourceCulture);
            }
        }
        
        public static string IdZoneUnavailable {
            get {
                return ResourceManager.GetString("IdZoneUnavailable", resourceCulture);
            }
        }
        
        public static string IdZynqTemperature {
            get {
                return ResourceManager.GetString("IdZynqTemperature", resourceCulture);
            }
        }
    }
}
