namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdPadShortFrame {
            get {
                return ResourceManager.GetString("IdPadShortFrame", resourceCulture);
            }
        }
        
        public static string IdPageActiveRelay {
            get {
                return ResourceManager.GetString("IdPageActiveRelay", resourceCulture);
            }
        }
        
        public static string IdPageActiveRelayState {
            get {
                return ResourceManager.GetString("IdPageActiveRelayState", resourceCulture);
            }
        }
        
        public static string IdPageCategory {
            get {
                return ResourceManager.GetString("IdPageCategory", resourceCulture);
            }
        }
        
        public static string IdPageCode {
            get {
                return ResourceManager.GetString("IdPageCode", resourceCulture);
            }
        }
        
        public static string IdPageCode1 {
            get {
                return ResourceManager.GetString("IdPageCode1", resourceCulture);
            }
        }
        
        public static string IdPageCode2 {
            get {
                return ResourceManager.GetString("IdPageCode2", resourceCulture);
            }
        }
        
        public static string IdPageCode3 {
            get {
                return ResourceManager.GetString("IdPageCode3", resourceCulture);
            }
        }
        
        public static string IdPageCode4 {
            get {
                return ResourceManager.GetString("IdPageCode4", resourceCulture);
            }
        }
        
        public static string IdPageCodeAssignment {
            get {
                return ResourceManager.GetString("IdPageCodeAssignment", resourceCulture);
            }
        }
        
        public static string IdPageCodeBasedAssignment {
            get {
                return ResourceManager.GetString("IdPageCodeBasedAssignment", resourceCulture);
            }
        }
        
        public static string IdPageCodeButtonAssignment {
            get {
                return ResourceManager.GetString("IdPageCodeButtonAssignment", resourceCulture);
            }
        }
        
        public static string IdPageCodeLimit {
            get {
                return ResourceManager.GetString("IdPageCodeLimit", resourceCulture);
            }
        }
        
        public static string IdPageCodeMessages {
            get {
                return ResourceManager.GetString("IdPageCodeMessages", resourceCulture);
            }
        }
        
        public static string IdPageCodeNameHasInvalidCharacters {
            get {
                return ResourceManager.GetString("IdPageCodeNameHasInvalidCharacters", resourceCulture);
            }
        }
        
        public static string IdPageCodeNumber {
            get {
                return ResourceManager.GetString("IdPageCodeNumber", resourceCulture);
            }
        }
        
        public static string IdPageCodes {
            get {
                return ResourceManager.GetString("IdPageCodes", resourceCulture);
            }
        }
        
        public static string IdPageCodesSelection {
            get {
                return ResourceManager.GetString("IdPageCodesSelection", resourceCulture);
            }
        }
        
        public static string IdPageCodeZoneNotAssigned {
            get {
                return ResourceManager.GetString("IdPageCodeZoneNotAssigned", resourceCulture);
            }
        }
        
        public static string IdPageCodeZones {
            get {
                return ResourceManager.GetString("IdPageCodeZones", resourceCulture);
            }
        }
        
        public static string IdPageEnding {
            get {
                return ResourceManager.GetString("IdPageEnding", resourceCulture);
            }
        }
        
        public static string IdPageEndingPrompt {
            get {
                return ResourceManager.GetString("IdPageEndingPrompt", resourceCulture);
            }
        }
        
        public static string IdPageInhibit {
            get {
                return ResourceManager.GetString("IdPageInhibit", resourceCulture);
            }
        }
        
        public static string IdPageInhibitHasNoAssignedZones {
            get {
                return ResourceManager.GetString("IdPageInhibitHasNoAssignedZones", resourceCulture);
            }
        }
        
        public static string IdPageInhibitPriorityThreshold {
            get {
                return ResourceManager.GetString("IdPageInhibitPriorityThreshold", resourceCulture);
            }
        }
        
        public static string IdPageInhibitPriorityThresholdIsOutsideTheRange {
            get {
                return ResourceManager.GetString("IdPageInhibitPriorityThresholdIsOutsideTheRange", resourceCulture);
            }
        }
        
        public static string IdPageName {
            get {
                return ResourceManager.GetString("IdPageName", resourceCulture);
            }
        }
        
        public static string IdPageNo {
            get {
                return ResourceManager.GetString("IdPageNo", resourceCulture);
            }
        }
        
        public static string IdPageNow {
            get {
                return ResourceManager.GetString("IdPageNow", resourceCulture);
            }
        }
        
        public static string IdPageNowPrompt {
            get {
                return ResourceManager.GetString("IdPageNowPrompt", resourceCulture);
            }
        }
        
        public static string IdPageRecorded {
            get {
                return ResourceManager.GetString("IdPageRecorded", resourceCulture);
            }
        }
        
        public static string IdPageRecordedPrompt {
            get {
                return ResourceManager.GetString("IdPageRecordedPrompt", resourceCulture);
            }
        }
        
        public static string IdPageSetup {
            get {
                return ResourceManager.GetString("IdPageSetup", resourceCulture);
            }
        }
        
        public static string IdPageSetupDesc {
            get {
                return ResourceManager.GetString("IdPageSetupDesc", resourceCulture);
            }
        }
        
        public static string IdPaging {
            get {
                return ResourceManager.GetString("IdPaging", resourceCulture);
            }
        }
        
        public static string IdPagingActivity {
            get {
                return ResourceManager.GetString("IdPagingActivity", resourceCulture);
            }
        }
        
        public static string IdPagingActivitySource {
            get {
                return ResourceManager.GetString("IdPagingActivitySource", resourceCulture);
            }
        }
        
        public static string IdPagingCapacityReservedForEmergencyPaging {
            get {
                return ResourceManager.GetString("IdPagingCapacityReservedForEmergencyPaging", resourceCulture);
            }
        }
        
        public static string IdPagingCreator {
            get {
                return ResourceManager.GetString("IdPagingCreator", resourceCulture);
            }
        }
        
        public static string IdPagingCreatorLogin {
            get {
                return ResourceManager.GetString("IdPagingCreatorLogin", resourceCulture);
            }
        }
        
        public static string IdPagingMode {
            get {
                return ResourceManager.GetString("IdPagingMode", resourceCulture);
            }
        }
        
        public static string IdPagingOptions {
            get {
                return ResourceManager.GetString("IdPagingOptions", resourceCulture);
            }
        }
        
        public static string IdPagingPriority {
            get {
                return ResourceManager.GetString("IdPagingPriority", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityEmergencyHigh {
            get {
                return ResourceManager.GetString("IdPagingPriorityEmergencyHigh", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityEmergencyLow {
            get {
                return ResourceManager.GetString("IdPagingPriorityEmergencyLow", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityEmergencyMedium {
            get {
                return ResourceManager.GetString("IdPagingPriorityEmergencyMedium", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityEmergencyUrgent {
            get {
                return ResourceManager.GetString("IdPagingPriorityEmergencyUrgent", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityHigh {
            get {
                return ResourceManager.GetString("IdPagingPriorityHigh", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityIsOutsideTheEmergencyPagingPriorityRange {
            get {
                return ResourceManager.GetString("IdPagingPriorityIsOutsideTheEmergencyPagingPriorityRange", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityIsOutsideTheRegularPagingPriorityRange {
            get {
                return ResourceManager.GetString("IdPagingPriorityIsOutsideTheRegularPagingPriorityRange", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityLow {
            get {
                return ResourceManager.GetString("IdPagingPriorityLow", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityMedium {
            get {
                return ResourceManager.GetString("IdPagingPriorityMedium", resourceCulture);
            }
        }
        
        public static string IdPagingPriorityUrgent {
            get {
                return ResourceManager.GetString("IdPagingPriorityUrgent", resourceCulture);
            }
        }
        
        public static string IdPagingSettings {
            get {
                return ResourceManager.GetString("IdPagingSettings", resourceCulture);
            }
        }
        
        public static string IdPagingStationAudioSource {
            get {
                return ResourceManager.GetString("IdPagingStationAudioSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationAuxPortConfiguration {
            get {
                return ResourceManager.GetString("IdPagingStationAuxPortConfiguration", resourceCulture);
            }
        }
        
        public static string IdPagingStationAuxPortDisabledMode {
            get {
                return ResourceManager.GetString("IdPagingStationAuxPortDisabledMode", resourceCulture);
            }
        }
        
        public static string IdPagingStationAuxPortMode {
            get {
                return ResourceManager.GetString("IdPagingStationAuxPortMode", resourceCulture);
            }
        }
        
        public static string IdPagingStationAuxPortSecurityAccessMode {
            get {
                return ResourceManager.GetString("IdPagingStationAuxPortSecurityAccessMode", resourceCulture);
            }
        }
        
        public static string IdPagingStationDiscretePTTSource {
            get {
                return ResourceManager.GetString("IdPagingStationDiscretePTTSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationDiscreteSecurityLocking {
            get {
                return ResourceManager.GetString("IdPagingStationDiscreteSecurityLocking", resourceCulture);
            }
        }
        
        public static string IdPagingStationJetwayFollowDevicePageCode {
            get {
                return ResourceManager.GetString("IdPagingStationJetwayFollowDevicePageCode", resourceCulture);
            }
        }
        
        public static string IdPagingStationJetwayUseSpecificPageCode {
            get {
                return ResourceManager.GetString("IdPagingStationJetwayUseSpecificPageCode", resourceCulture);
            }
        }
        
        public static string IdPagingStationLimit {
            get {
                return ResourceManager.GetString("IdPagingStationLimit", resourceCulture);
            }
        }
        
        public static string IdPagingStationLocalAudioSource {
            get {
                return ResourceManager.GetString("IdPagingStationLocalAudioSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationLocalPTTSource {
            get {
                return ResourceManager.GetString("IdPagingStationLocalPTTSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationLockout {
            get {
                return ResourceManager.GetString("IdPagingStationLockout", resourceCulture);
            }
        }
        
        public static string IdPagingStationPTTSource {
            get {
                return ResourceManager.GetString("IdPagingStationPTTSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationRemoteAudioSource {
            get {
                return ResourceManager.GetString("IdPagingStationRemoteAudioSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationRemoteControlConfiguration {
            get {
                return ResourceManager.GetString("IdPagingStationRemoteControlConfiguration", resourceCulture);
            }
        }
        
        public static string IdPagingStations {
            get {
                return ResourceManager.GetString("IdPagingStations", resourceCulture);
            }
        }
        
        public static string IdPagingStationSecurity {
            get {
                return ResourceManager.GetString("IdPagingStationSecurity", resourceCulture);
            }
        }
        
        public static string IdPagingStationSecurityAccessConfiguration {
            get {
                return ResourceManager.GetString("IdPagingStationSecurityAccessConfiguration", resourceCulture);
            }
        }
        
        public static string IdPagingStationSecurityLockingMethod {
            get {
                return ResourceManager.GetString("IdPagingStationSecurityLockingMethod", resourceCulture);
            }
        }
        
        public static string IdPagingStationSerialPTTSource {
            get {
                return ResourceManager.GetString("IdPagingStationSerialPTTSource", resourceCulture);
            }
        }
        
        public static string IdPagingStationSerialSecurityLocking {
            get {
                return ResourceManager.GetString("IdPagingStationSerialSecurityLocking", resourceCulture);
            }
        }
        
        public static string IdPagingStationShouldHaveAtLeastOneEmergencyPageCodeAssigned {
            get {
                return ResourceManager.GetString("IdPagingStationShouldHaveAtLeastOneEmergencyPageCodeAssigned", resourceCulture);
            }
        }
        
        public static string IdPagingUniverseProjectLocation {
            get {
                return ResourceManager.GetString("IdPagingUniverseProjectLocation", resourceCulture);
            }
        }
        
        public static string IdParameters {
            get {
                return ResourceManager.GetString("IdParameters", resourceCulture);
            }
        }
        
        public static string IdParity {
            get {
                return ResourceManager.GetString("IdParity", resourceCulture);
            }
        }
        
        public static string IdParmInstalled {
            get {
                return ResourceManager.GetString("IdParmInstalled", resourceCulture);
            }
        }
        
        public static string IdParmOutput {
            get {
                return ResourceManager.GetString("IdParmOutput", resourceCulture);
            }
        }
        
        public static string IdPARMPriority {
            get {
                return ResourceManager.GetString("IdPARMPriority", resourceCulture);
            }
        }
        
        public static string IdParOutput {
            get {
                return ResourceManager.GetString("IdParOutput", resourceCulture);
            }
        }
        
        public static string IdPARPriority {
            get {
                return ResourceManager.GetString("IdPARPriority", resourceCulture);
            }
        }
        
        public static string IdParsingLogFile {
            get {
                return ResourceManager.GetString("IdParsingLogFile", resourceCulture);
            }
        }
        
        public static string IdPartiallyConnected {
            get {
                return ResourceManager.GetString("IdPartiallyConnected", resourceCulture);
            }
        }
        
        public static string IdPassword {
            get {
                return ResourceManager.GetString("IdPassword", resourceCulture);
            }
        }
        
        public static string IdPasswordMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdPasswordMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdPaste {
            get {
                return ResourceManager.GetString("IdPaste", resourceCulture);
            }
        }
        
        public static string IdPasteConfig {
            get {
                return ResourceManager.GetString("IdPasteConfig", resourceCulture);
            }
        }
        
        public static string IdPasteDesc {
            get {
                return ResourceManager.GetString("IdPasteDesc", resourceCulture);
            }
        }
        
        public static string IdPasteDsp {
            get {
                return ResourceManager.GetString("IdPasteDsp", resourceCulture);
            }
        }
        
        public static string IdPasteScheduleEvent {
            get {
                return ResourceManager.GetString("IdPasteScheduleEvent", resourceCulture);
            }
        }
        
        public static string IdPasteSpecial {
            get {
                return ResourceManager.GetString("IdPasteSpecial", resourceCulture);
            }
        }
        
        public static string IdPasteSpecialDesc {
            get {
                return ResourceManager.GetString("IdPasteSpecialDesc", resourceCulture);
            }
        }
        
        public static string IdPath {
            get {
                return ResourceManager.GetString("IdPath", resourceCulture);
            }
        }
        
        public static string IdPathFault {
            get {
                return ResourceManager.GetString("IdPathFault", resourceCulture);
            }
        }
        
        public static string IdPause {
            get {
                return ResourceManager.GetString("IdPause", resourceCulture);
            }
        }
        
        public static string IdPauseWaveListPlayback {
            get {
                return ResourceManager.GetString("IdPauseWaveListPlayback", resourceCulture);
            }
        }
        
        public static string IdPAWS {
            get {
                return ResourceManager.GetString("IdPAWS", resourceCulture);
            }
        }
        
        public static string IdPeak {
            get {
                return ResourceManager.GetString("IdPeak", resourceCulture);
            }
        }
        
        public static string IdPeer {
            get {
                return ResourceManager.GetString("IdPeer", resourceCulture);
            }
        }
        
        public static string IdPerformingNormalisation {
            get {
                return ResourceManager.GetString("IdPerformingNormalisation", resourceCulture);
            }
        }
        
        public static string IdPerformTest {
            get {
                return ResourceManager.GetString("IdPerformTest", resourceCulture);
            }
        }
        
        public static string IdPerformTestEvery {
            get {
                return ResourceManager.GetString("IdPerformTestEvery", resourceCulture);
            }
        }
        
        public static string IdPerformWhatAction {
            get {
                return ResourceManager.GetString("IdPerformWhatAction", resourceCulture);
            }
        }
        
        public static string IdPermissionDenied {
            get {
                return ResourceManager.GetString("IdPermissionDenied", resourceCulture);
            }
        }
        
        public static string IdPermitSACK {
            get {
                return ResourceManager.GetString("IdPermitSACK", resourceCulture);
            }
        }
        
        public static string IdPhantom {
            get {
                return ResourceManager.GetString("IdPhantom", resourceCulture);
            }
        }
        
        public static string IdPhantomPower {
            get {
                return ResourceManager.GetString("IdPhantomPower", resourceCulture);
            }
        }
        
        public static string IdPhasedEvacDelay {
            get {
                return ResourceManager.GetString("IdPhasedEvacDelay", resourceCulture);
            }
        }
        
        public static string IdPhoneGeneral {
            get {
                return ResourceManager.GetString("IdPhoneGeneral", resourceCulture);
            }
        }
        
        public static string IdPhoneLineDisabled {
            get {
                return ResourceManager.GetString("IdPhoneLineDisabled", resourceCulture);
            }
        }
        
        public static string IdPhoneLineDisabledDescription {
            get {
                return ResourceManager.GetString("IdPhoneLineDisabledDescription", resourceCulture);
            }
        }
        
        public static string IdPhoneLines {
            get {
                return ResourceManager.GetString("IdPhoneLines", resourceCulture);
            }
        }
        
        public static string IdPhysicalInputHasNoEmergencyZone {
            get {
                return ResourceManager.GetString("IdPhysicalInputHasNoEmergencyZone", resourceCulture);
            }
        }
        
        public static string IdPilotTone {
            get {
                return ResourceManager.GetString("IdPilotTone", resourceCulture);
            }
        }
        
        public static string IdPinAccess {
            get {
                return ResourceManager.GetString("IdPinAccess", resourceCulture);
            }
        }
        
        public static string IdPinCode {
            get {
                return ResourceManager.GetString("IdPinCode", resourceCulture);
            }
        }
        
        public static string IdPinCodeLength {
            get {
                return ResourceManager.GetString("IdPinCodeLength", resourceCulture);
            }
        }
        
        public static string IdPinCodeNumeric {
            get {
                return ResourceManager.GetString("IdPinCodeNumeric", resourceCulture);
            }
        }
        
        public static string IdPinCodes {
            get {
                return ResourceManager.GetString("IdPinCodes", resourceCulture);
            }
        }
        
        public static string IdPinDescription {
            get {
                return ResourceManager.GetString("IdPinDescription", resourceCulture);
            }
        }
        
        public static string IdPinGroup {
            get {
                return ResourceManager.GetString("IdPinGroup", resourceCulture);
            }
        }
        
        public static string IdPinGroupCodeDuplicate {
            get {
                return ResourceManager.GetString("IdPinGroupCodeDuplicate", resourceCulture);
            }
        }
        
        public static string IdPinGroupInUseConfirmDelete {
            get {
                return ResourceManager.GetString("IdPinGroupInUseConfirmDelete", resourceCulture);
            }
        }
        
        public static string IdPinGroupName {
            get {
                return ResourceManager.GetString("IdPinGroupName", resourceCulture);
            }
        }
        
        public static string IdPinGroupNameDuplicate {
            get {
                return ResourceManager.GetString("IdPinGroupNameDuplicate", resourceCulture);
            }
        }
        
        public static string IdPinGroups {
            get {
                return ResourceManager.GetString("IdPinGroups", resourceCulture);
            }
        }
        
        public static string IdPinkNoise {
            get {
                return ResourceManager.GetString("IdPinkNoise", resourceCulture);
            }
        }
        
        public static string IdPinkNoiseCanNotBeUsedWithAndELDAssignedOnChannel {
            get {
                return ResourceManager.GetString("IdPinkNoiseCanNotBeUsedWithAndELDAssignedOnChannel", resourceCulture);
            }
        }
        
        public static string IdPinkNoiseGenerator {
            get {
                return ResourceManager.GetString("IdPinkNoiseGenerator", resourceCulture);
            }
        }
        
        public static string IdPinkNoiseLevel {
            get {
                return ResourceManager.GetString("IdPinkNoiseLevel", resourceCulture);
            }
        }
        
        public static string IdPinkNoiseTestInProgress {
            get {
                return ResourceManager.GetString("IdPinkNoiseTestInProgress", resourceCulture);
            }
        }
        
        public static string IdPipeInstancesBusy {
            get {
                return ResourceManager.GetString("IdPipeInstancesBusy", resourceCulture);
            }
        }
        
        public static string IdPlay {
            get {
                return ResourceManager.GetString("IdPlay", resourceCulture);
            }
        }
        
        public static string IdPlayAudioFile {
            get {
                return ResourceManager.GetString("IdPlayAudioFile", resourceCulture);
            }
        }
        
        public static string IdPlayAudioFileError {
            get {
                return ResourceManager.GetString("IdPlayAudioFileError", resourceCulture);
            }
        }
        
        public static string IdPlaybackCount {
            get {
                return ResourceManager.GetString("IdPlaybackCount", resourceCulture);
            }
        }
        
        public static string IdPlayOneMessageEvery {
            get {
                return ResourceManager.GetString("IdPlayOneMessageEvery", resourceCulture);
            }
        }
        
        public static string IdPlayOneMessageEveryRepeatInterval {
            get {
                return ResourceManager.GetString("IdPlayOneMessageEveryRepeatInterval", resourceCulture);
            }
        }
        
        public static string IdPlayPreamble {
            get {
                return ResourceManager.GetString("IdPlayPreamble", resourceCulture);
            }
        }
        
        public static string IdPlayWaveFile {
            get {
                return ResourceManager.GetString("IdPlayWaveFile", resourceCulture);
            }
        }
        
        public static string IdPlayWaveList {
            get {
                return ResourceManager.GetString("IdPlayWaveList", resourceCulture);
            }
        }
        
        public static string IdPLD {
            get {
                return ResourceManager.GetString("IdPLD", resourceCulture);
            }
        }
        
        public static string IdPLD1 {
            get {
                return ResourceManager.GetString("IdPLD1", resourceCulture);
            }
        }
        
        public static string IdPLD1Calibration {
            get {
                return ResourceManager.GetString("IdPLD1Calibration", resourceCulture);
            }
        }
        
        public static string IdPLD2 {
            get {
                return ResourceManager.GetString("IdPLD2", resourceCulture);
            }
        }
        
        public static string IdPLD2Calibration {
            get {
                return ResourceManager.GetString("IdPLD2Calibration", resourceCulture);
            }
        }
        
        public static string IdPLDCalibrationCantBePerformed {
            get {
                return ResourceManager.GetString("IdPLDCalibrationCantBePerformed", resourceCulture);
            }
        }
        
        public static string IdPLDCalibrationErrorMessageLowImpedance {
            get {
                return ResourceManager.GetString("IdPLDCalibrationErrorMessageLowImpedance", resourceCulture);
            }
        }
        
        public static string IdPLDCalibrationErrorMessageNoZoneWarning {
            get {
                return ResourceManager.GetString("IdPLDCalibrationErrorMessageNoZoneWarning", resourceCulture);
            }
        }
        
        public static string IdPLDCalibrationErrorMessageOneOrMoreChannelsWithAPLDEnabledHave {
            get {
                return ResourceManager.GetString("IdPLDCalibrationErrorMessageOneOrMoreChannelsWithAPLDEnabledHave", resourceCulture);
            }
        }
        
        public static string IdPLDCalibrationErrorMessagePowerGreater300W {
            get {
                return ResourceManager.GetString("IdPLDCalibrationErrorMessagePowerGreater300W", resourceCulture);
            }
        }
        
        public static string IdPLDDetectionFailed {
            get {
                return ResourceManager.GetString("IdPLDDetectionFailed", resourceCulture);
            }
        }
        
        public static string IdPLDdetectionFailedDeviceNotRespond {
            get {
                return ResourceManager.GetString("IdPLDdetectionFailedDeviceNotRespond", resourceCulture);
            }
        }
        
        public static string IdPLDIsNotAvailableDuringIMCommissioning {
            get {
                return ResourceManager.GetString("IdPLDIsNotAvailableDuringIMCommissioning", resourceCulture);
            }
        }
        
        public static string IdPLDNotSupported {
            get {
                return ResourceManager.GetString("IdPLDNotSupported", resourceCulture);
            }
        }
        
        public static string IdPLDUnfilledOrUnknownLocation {
            get {
                return ResourceManager.GetString("IdPLDUnfilledOrUnknownLocation", resourceCulture);
            }
        }
        
        public static string IdPleaseAllowUpTo10MinutesForThisOperationToComplete {
            get {
                return ResourceManager.GetString("IdPleaseAllowUpTo10MinutesForThisOperationToComplete", resourceCulture);
            }
        }
        
        public static string IdPleaseEnterAValidControlHandleName {
            get {
                return ResourceManager.GetString("IdPleaseEnterAValidControlHandleName", resourceCulture);
            }
        }
        
        public static string IdPleaseEnterSystemPassword {
            get {
                return ResourceManager.GetString("IdPleaseEnterSystemPassword", resourceCulture);
            }
        }
        
        public static string IdPleaseEnterThe {
            get {
                return ResourceManager.GetString("IdPleaseEnterThe", resourceCulture);
            }
        }
        
        public static string IdPleaseReenterSystemPassword {
            get {
                return ResourceManager.GetString("IdPleaseReenterSystemPassword", resourceCulture);
            }
        }
        
        public static string IdPleaseSelectFirmware {
            get {
                return ResourceManager.GetString("IdPleaseSelectFirmware", resourceCulture);
            }
        }
        
        public static string IdPleaseSelectTheTypeOfSpeakerToUseInAutoCharacterisation {
            get {
                return ResourceManager.GetString("IdPleaseSelectTheTypeOfSpeakerToUseInAutoCharacterisation", resourceCulture);
            }
        }
        
        public static string IdPleaseSpecifyTheNetworkInterfaceConnectedToTheCobraNetNetwork {
            get {
                return ResourceManager.GetString("IdPleaseSpecifyTheNetworkInterfaceConnectedToTheCobraNetNetwork", resourceCulture);
            }
        }
        
        public static string IdPleaseWait {
            get {
                return ResourceManager.GetString("IdPleaseWait", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitForFirmwareUpdateToComplete {
            get {
                return ResourceManager.GetString("IdPleaseWaitForFirmwareUpdateToComplete", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitForOperationToComplete {
            get {
                return ResourceManager.GetString("IdPleaseWaitForOperationToComplete", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitInstallingVoice {
            get {
                return ResourceManager.GetString("IdPleaseWaitInstallingVoice", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitLiveControl {
            get {
                return ResourceManager.GetString("IdPleaseWaitLiveControl", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitWhileConfigurationIsValidated {
            get {
                return ResourceManager.GetString("IdPleaseWaitWhileConfigurationIsValidated", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitWhilstMS1IsBeingQueried {
            get {
                return ResourceManager.GetString("IdPleaseWaitWhilstMS1IsBeingQueried", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitWhilstTheLocalFirmwareRepositoryIsChecked {
            get {
                return ResourceManager.GetString("IdPleaseWaitWhilstTheLocalFirmwareRepositoryIsChecked", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitWhilstTheLocalLogsAreCleared {
            get {
                return ResourceManager.GetString("IdPleaseWaitWhilstTheLocalLogsAreCleared", resourceCulture);
            }
        }
        
        public static string IdPleaseWaitWhilstTheLoggingDatabaseIsQueried {
            get {
                return ResourceManager.GetString("IdPleaseWaitWhilstTheLoggingDatabaseIsQueried", resourceCulture);
            }
        }
        
        public static string IdPlus4 {
            get {
                return ResourceManager.GetString("IdPlus4", resourceCulture);
            }
        }
        
        public static string IdPoE {
            get {
                return ResourceManager.GetString("IdPoE", resourceCulture);
            }
        }
        
        public static string IdPoE1FaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdPoE1FaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdPoE1PowerSupplyFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdPoE1PowerSupplyFaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdPoE2FaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdPoE2FaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdPoE2PowerSupplyFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdPoE2PowerSupplyFaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdPort {
            get {
                return ResourceManager.GetString("IdPort", resourceCulture);
            }
        }
        
        public static string IdPortEnd {
            get {
                return ResourceManager.GetString("IdPortEnd", resourceCulture);
            }
        }
        
        public static string IdPortStart {
            get {
                return ResourceManager.GetString("IdPortStart", resourceCulture);
            }
        }
        
        public static string IdPostDelay {
            get {
                return ResourceManager.GetString("IdPostDelay", resourceCulture);
            }
        }
        
        public static string IdPOTS1 {
            get {
                return ResourceManager.GetString("IdPOTS1", resourceCulture);
            }
        }
        
        public static string IdPOTS1Limit {
            get {
                return ResourceManager.GetString("IdPOTS1Limit", resourceCulture);
            }
        }
        
        public static string IdPOTS1Properties {
            get {
                return ResourceManager.GetString("IdPOTS1Properties", resourceCulture);
            }
        }
        
        public static string IdPOTS1s {
            get {
                return ResourceManager.GetString("IdPOTS1s", resourceCulture);
            }
        }
        
        public static string IdPOTSLine {
            get {
                return ResourceManager.GetString("IdPOTSLine", resourceCulture);
            }
        }
        
        public static string IdPOTSLineControl {
            get {
                return ResourceManager.GetString("IdPOTSLineControl", resourceCulture);
            }
        }
        
        public static string IdPower {
            get {
                return ResourceManager.GetString("IdPower", resourceCulture);
            }
        }
        
        public static string IdPowerNoUPS {
            get {
                return ResourceManager.GetString("IdPowerNoUPS", resourceCulture);
            }
        }
        
        public static string IdPowerSupply {
            get {
                return ResourceManager.GetString("IdPowerSupply", resourceCulture);
            }
        }
        
        public static string IdPowerSupplyFailure {
            get {
                return ResourceManager.GetString("IdPowerSupplyFailure", resourceCulture);
            }
        }
        
        public static string IdPrack {
            get {
                return ResourceManager.GetString("IdPrack", resourceCulture);
            }
        }
        
        public static string IdPreamble {
            get {
                return ResourceManager.GetString("IdPreamble", resourceCulture);
            }
        }
        
        public static string IdPreambleHasNoAudioFile {
            get {
                return ResourceManager.GetString("IdPreambleHasNoAudioFile", resourceCulture);
            }
        }
        
        public static string IdPreambleLevel {
            get {
                return ResourceManager.GetString("IdPreambleLevel", resourceCulture);
            }
        }
        
        public static string IdPreamblePrioritiesHaveConflictingRanges {
            get {
                return ResourceManager.GetString("IdPreamblePrioritiesHaveConflictingRanges", resourceCulture);
            }
        }
        
        public static string IdPreambles {
            get {
                return ResourceManager.GetString("IdPreambles", resourceCulture);
            }
        }
        
        public static string IdPreDelay {
            get {
                return ResourceManager.GetString("IdPreDelay", resourceCulture);
            }
        }
        
        public static string IdPreferHostConfiguration {
            get {
                return ResourceManager.GetString("IdPreferHostConfiguration", resourceCulture);
            }
        }
        
        public static string IdPreferred {
            get {
                return ResourceManager.GetString("IdPreferred", resourceCulture);
            }
        }
        
        public static string IdPreRecorded {
            get {
                return ResourceManager.GetString("IdPreRecorded", resourceCulture);
            }
        }
        
        public static string IdPreRecordedPageCode {
            get {
                return ResourceManager.GetString("IdPreRecordedPageCode", resourceCulture);
            }
        }
    }
}
