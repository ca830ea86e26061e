namespace Teltetia.Resource {
    public partial class Resources {

        public static string IdPreset {
            get {
                return ResourceManager.GetString("IdPreset", resourceCulture);
            }
        }
        
        public static string IdPresetLocation {
            get {
                return ResourceManager.GetString("IdPresetLocation", resourceCulture);
            }
        }
        
        public static string IdPreview {
            get {
                return ResourceManager.GetString("IdPreview", resourceCulture);
            }
        }
        
        public static string IdPrimary {
            get {
                return ResourceManager.GetString("IdPrimary", resourceCulture);
            }
        }
        
        public static string IdPrimaryDNS {
            get {
                return ResourceManager.GetString("IdPrimaryDNS", resourceCulture);
            }
        }
        
        public static string IdPrimaryIsActive {
            get {
                return ResourceManager.GetString("IdPrimaryIsActive", resourceCulture);
            }
        }
        
        public static string IdPrimaryIsDisabled {
            get {
                return ResourceManager.GetString("IdPrimaryIsDisabled", resourceCulture);
            }
        }

        public static string IdPrimaryPower {
            get {
                return ResourceManager.GetString("IdPrimaryPower", resourceCulture);
            }
        }
        
        public static string IdPrimaryTeltetiaInstanceInCrashState {
            get {
                return ResourceManager.GetString("IdPrimaryTeltetiaInstanceInCrashState", resourceCulture);
            }
        }
        
        public static string IdPrint {
            get {
                return ResourceManager.GetString("IdPrint", resourceCulture);
            }
        }
        
        public static string IdPrintDesc {
            get {
                return ResourceManager.GetString("IdPrintDesc", resourceCulture);
            }
        }
        
        public static string IdPrintPreview {
            get {
                return ResourceManager.GetString("IdPrintPreview", resourceCulture);
            }
        }
        
        public static string IdPrintPreviewDesc {
            get {
                return ResourceManager.GetString("IdPrintPreviewDesc", resourceCulture);
            }
        }
        
        public static string IdPrintQuestion {
            get {
                return ResourceManager.GetString("IdPrintQuestion", resourceCulture);
            }
        }
        
        public static string IdPriority {
            get {
                return ResourceManager.GetString("IdPriority", resourceCulture);
            }
        }
        
        public static string IdPriorityGroup {
            get {
                return ResourceManager.GetString("IdPriorityGroup", resourceCulture);
            }
        }
        
        public static string IdPriorityInterruption {
            get {
                return ResourceManager.GetString("IdPriorityInterruption", resourceCulture);
            }
        }
        
        public static string IdPrivateKeyFileName {
            get {
                return ResourceManager.GetString("IdPrivateKeyFileName", resourceCulture);
            }
        }
        
        public static string IdProcessing {
            get {
                return ResourceManager.GetString("IdProcessing", resourceCulture);
            }
        }
        
        public static string IdProcessingSchedule {
            get {
                return ResourceManager.GetString("IdProcessingSchedule", resourceCulture);
            }
        }
        
        public static string IdProcessingWorld {
            get {
                return ResourceManager.GetString("IdProcessingWorld", resourceCulture);
            }
        }
        
        public static string IdProcessors {
            get {
                return ResourceManager.GetString("IdProcessors", resourceCulture);
            }
        }
        
        public static string IdProductInfo {
            get {
                return ResourceManager.GetString("IdProductInfo", resourceCulture);
            }
        }
        
        public static string IdProgramAudio {
            get {
                return ResourceManager.GetString("IdProgramAudio", resourceCulture);
            }
        }
        
        public static string IdProgramAudioTestInProgress {
            get {
                return ResourceManager.GetString("IdProgramAudioTestInProgress", resourceCulture);
            }
        }
        
        public static string IdProgramSourceSelection {
            get {
                return ResourceManager.GetString("IdProgramSourceSelection", resourceCulture);
            }
        }
        
        public static string IdProgress {
            get {
                return ResourceManager.GetString("IdProgress", resourceCulture);
            }
        }
        
        public static string IdProject {
            get {
                return ResourceManager.GetString("IdProject", resourceCulture);
            }
        }
        
        public static string IdProjectAndAudio {
            get {
                return ResourceManager.GetString("IdProjectAndAudio", resourceCulture);
            }
        }
        
        public static string IdProjectAutoOpen {
            get {
                return ResourceManager.GetString("IdProjectAutoOpen", resourceCulture);
            }
        }
        
        public static string IdProjectConversionFailed {
            get {
                return ResourceManager.GetString("IdProjectConversionFailed", resourceCulture);
            }
        }
        
        public static string IdProjectConversionRequired {
            get {
                return ResourceManager.GetString("IdProjectConversionRequired", resourceCulture);
            }
        }
        
        public static string IdProjectConvertedSuccessfully {
            get {
                return ResourceManager.GetString("IdProjectConvertedSuccessfully", resourceCulture);
            }
        }
        
        public static string IdProjectFileCorrupt {
            get {
                return ResourceManager.GetString("IdProjectFileCorrupt", resourceCulture);
            }
        }
        
        public static string IdProjectLocation {
            get {
                return ResourceManager.GetString("IdProjectLocation", resourceCulture);
            }
        }
        
        public static string IdProjectNotCreated {
            get {
                return ResourceManager.GetString("IdProjectNotCreated", resourceCulture);
            }
        }
        
        public static string IdProjectOpenError {
            get {
                return ResourceManager.GetString("IdProjectOpenError", resourceCulture);
            }
        }
        
        public static string IdProjectOptions {
            get {
                return ResourceManager.GetString("IdProjectOptions", resourceCulture);
            }
        }
        
        public static string IdProjectRemoveCorrupt {
            get {
                return ResourceManager.GetString("IdProjectRemoveCorrupt", resourceCulture);
            }
        }
        
        public static string IdProjectRemoveRecent {
            get {
                return ResourceManager.GetString("IdProjectRemoveRecent", resourceCulture);
            }
        }
        
        public static string IdProjectVersion {
            get {
                return ResourceManager.GetString("IdProjectVersion", resourceCulture);
            }
        }
        
        public static string IdProjectWasCreatedWithVersion {
            get {
                return ResourceManager.GetString("IdProjectWasCreatedWithVersion", resourceCulture);
            }
        }
        
        public static string IdProjectWillBeCreated {
            get {
                return ResourceManager.GetString("IdProjectWillBeCreated", resourceCulture);
            }
        }
        
        public static string IdPrompt {
            get {
                return ResourceManager.GetString("IdPrompt", resourceCulture);
            }
        }
        
        public static string IdPromptCancelChanges {
            get {
                return ResourceManager.GetString("IdPromptCancelChanges", resourceCulture);
            }
        }
        
        public static string IdProperties {
            get {
                return ResourceManager.GetString("IdProperties", resourceCulture);
            }
        }
        
        public static string IdPropertyPrintDesc {
            get {
                return ResourceManager.GetString("IdPropertyPrintDesc", resourceCulture);
            }
        }
        
        public static string IdPropertyPrintExceptionWR1 {
            get {
                return ResourceManager.GetString("IdPropertyPrintExceptionWR1", resourceCulture);
            }
        }
        
        public static string IdProtection {
            get {
                return ResourceManager.GetString("IdProtection", resourceCulture);
            }
        }
        
        public static string IdProtectionFault {
            get {
                return ResourceManager.GetString("IdProtectionFault", resourceCulture);
            }
        }
        
        public static string IdProtocol {
            get {
                return ResourceManager.GetString("IdProtocol", resourceCulture);
            }
        }
        
        public static string IdProvideTimeStamp {
            get {
                return ResourceManager.GetString("IdProvideTimeStamp", resourceCulture);
            }
        }
        
        public static string IdProxComp {
            get {
                return ResourceManager.GetString("IdProxComp", resourceCulture);
            }
        }
        
        public static string IdProxyAddress {
            get {
                return ResourceManager.GetString("IdProxyAddress", resourceCulture);
            }
        }
        
        public static string IdProxyPort {
            get {
                return ResourceManager.GetString("IdProxyPort", resourceCulture);
            }
        }
        
        public static string IdProxyVendor {
            get {
                return ResourceManager.GetString("IdProxyVendor", resourceCulture);
            }
        }
        
        public static string IdPSU {
            get {
                return ResourceManager.GetString("IdPSU", resourceCulture);
            }
        }
        
        public static string IdPSUFault {
            get {
                return ResourceManager.GetString("IdPSUFault", resourceCulture);
            }
        }
        
        public static string IdPublicAddress {
            get {
                return ResourceManager.GetString("IdPublicAddress", resourceCulture);
            }
        }
        
        public static string IdPulseTime {
            get {
                return ResourceManager.GetString("IdPulseTime", resourceCulture);
            }
        }
        
        public static string IdQ {
            get {
                return ResourceManager.GetString("IdQ", resourceCulture);
            }
        }
        
        public static string IdQoS {
            get {
                return ResourceManager.GetString("IdQoS", resourceCulture);
            }
        }
        
        public static string IdQoSModel {
            get {
                return ResourceManager.GetString("IdQoSModel", resourceCulture);
            }
        }
        
        public static string IdQualify {
            get {
                return ResourceManager.GetString("IdQualify", resourceCulture);
            }
        }
        
        public static string IdQueryingMessageServerScheduleVersions {
            get {
                return ResourceManager.GetString("IdQueryingMessageServerScheduleVersions", resourceCulture);
            }
        }
        
        public static string IdRampIn {
            get {
                return ResourceManager.GetString("IdRampIn", resourceCulture);
            }
        }
        
        public static string IdRampInGainTau {
            get {
                return ResourceManager.GetString("IdRampInGainTau", resourceCulture);
            }
        }
        
        public static string IdRampOut {
            get {
                return ResourceManager.GetString("IdRampOut", resourceCulture);
            }
        }
        
        public static string IdRampOutGainTau {
            get {
                return ResourceManager.GetString("IdRampOutGainTau", resourceCulture);
            }
        }
        
        public static string IdRange {
            get {
                return ResourceManager.GetString("IdRange", resourceCulture);
            }
        }
        
        public static string IdRangeMax {
            get {
                return ResourceManager.GetString("IdRangeMax", resourceCulture);
            }
        }
        
        public static string IdRangeMin {
            get {
                return ResourceManager.GetString("IdRangeMin", resourceCulture);
            }
        }
        
        public static string IdRate {
            get {
                return ResourceManager.GetString("IdRate", resourceCulture);
            }
        }
        
        public static string IdRatio {
            get {
                return ResourceManager.GetString("IdRatio", resourceCulture);
            }
        }
        
        public static string IdRatioToOne {
            get {
                return ResourceManager.GetString("IdRatioToOne", resourceCulture);
            }
        }
        
        public static string IdRaulandResponderIVV {
            get {
                return ResourceManager.GetString("IdRaulandResponderIVV", resourceCulture);
            }
        }
        
        public static string IdReading {
            get {
                return ResourceManager.GetString("IdReading", resourceCulture);
            }
        }
        
        public static string IdReadOnly {
            get {
                return ResourceManager.GetString("IdReadOnly", resourceCulture);
            }
        }
        
        public static string IdReason {
            get {
                return ResourceManager.GetString("IdReason", resourceCulture);
            }
        }
        
        public static string IdRecalibrateAll {
            get {
                return ResourceManager.GetString("IdRecalibrateAll", resourceCulture);
            }
        }
        
        public static string IdReceiveChannels {
            get {
                return ResourceManager.GetString("IdReceiveChannels", resourceCulture);
            }
        }
        
        public static string IdReceived {
            get {
                return ResourceManager.GetString("IdReceived", resourceCulture);
            }
        }
        
        public static string IdReceivedFrames {
            get {
                return ResourceManager.GetString("IdReceivedFrames", resourceCulture);
            }
        }
        
        public static string IdReceivedRTPPackets {
            get {
                return ResourceManager.GetString("IdReceivedRTPPackets", resourceCulture);
            }
        }
        
        public static string IdReceiverAssignment {
            get {
                return ResourceManager.GetString("IdReceiverAssignment", resourceCulture);
            }
        }
        
        public static string IdRecentFiles {
            get {
                return ResourceManager.GetString("IdRecentFiles", resourceCulture);
            }
        }
        
        public static string IdRecentFilesDesc {
            get {
                return ResourceManager.GetString("IdRecentFilesDesc", resourceCulture);
            }
        }
        
        public static string IdRecentProjects {
            get {
                return ResourceManager.GetString("IdRecentProjects", resourceCulture);
            }
        }
        
        public static string IdRecorded {
            get {
                return ResourceManager.GetString("IdRecorded", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncemenStoreDuration {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncemenStoreDuration", resourceCulture);
            }
        }

        public static string IdRecordedAnnouncement {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncement", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEvent {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEvent", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventDescription {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventDescription", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventExample {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventExample", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventMustHaveAudioFileAvailable {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventMustHaveAudioFileAvailable", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventMustHaveAudioFiles {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventMustHaveAudioFiles", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventMustHavePagingCapacityAvailable {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventMustHavePagingCapacityAvailable", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventMustHaveZoneAvailable {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventMustHaveZoneAvailable", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementEventMustHaveZones {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementEventMustHaveZones", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementPriorityPageDescription {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementPriorityPageDescription", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncementPriorityPageHeading {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncementPriorityPageHeading", resourceCulture);
            }
        }
        
        public static string IdRecordedAnnouncements {
            get {
                return ResourceManager.GetString("IdRecordedAnnouncements", resourceCulture);
            }
        }
        
        public static string IdRediscoverDevices {
            get {
                return ResourceManager.GetString("IdRediscoverDevices", resourceCulture);
            }
        }
        
        public static string IdRediscoverMS1s {
            get {
                return ResourceManager.GetString("IdRediscoverMS1s", resourceCulture);
            }
        }
        
        public static string IdRedo {
            get {
                return ResourceManager.GetString("IdRedo", resourceCulture);
            }
        }
        
        public static string IdRedoDesc {
            get {
                return ResourceManager.GetString("IdRedoDesc", resourceCulture);
            }
        }
        
        public static string IdRefresh {
            get {
                return ResourceManager.GetString("IdRefresh", resourceCulture);
            }
        }
        
        public static string IdRefreshDesc {
            get {
                return ResourceManager.GetString("IdRefreshDesc", resourceCulture);
            }
        }
        
        public static string IdRefreshing {
            get {
                return ResourceManager.GetString("IdRefreshing", resourceCulture);
            }
        }
        
        public static string IdRefreshingData {
            get {
                return ResourceManager.GetString("IdRefreshingData", resourceCulture);
            }
        }
        
        public static string IdRefreshNetwork {
            get {
                return ResourceManager.GetString("IdRefreshNetwork", resourceCulture);
            }
        }
        
        public static string IdRefreshView {
            get {
                return ResourceManager.GetString("IdRefreshView", resourceCulture);
            }
        }
        
        public static string IdRefreshViewDesc {
            get {
                return ResourceManager.GetString("IdRefreshViewDesc", resourceCulture);
            }
        }
        
        public static string IdRegister {
            get {
                return ResourceManager.GetString("IdRegister", resourceCulture);
            }
        }
        
        public static string IdRegistrationExpiration {
            get {
                return ResourceManager.GetString("IdRegistrationExpiration", resourceCulture);
            }
        }
        
        public static string IdRegistryAccessDenied {
            get {
                return ResourceManager.GetString("IdRegistryAccessDenied", resourceCulture);
            }
        }
        
        public static string IdRelay {
            get {
                return ResourceManager.GetString("IdRelay", resourceCulture);
            }
        }
        
        public static string IdRelayViaSMTP {
            get {
                return ResourceManager.GetString("IdRelayViaSMTP", resourceCulture);
            }
        }
        
        public static string IdRelease {
            get {
                return ResourceManager.GetString("IdRelease", resourceCulture);
            }
        }
        
        public static string IdReleaseVersion {
            get {
                return ResourceManager.GetString("IdReleaseVersion", resourceCulture);
            }
        }
        
        public static string IdReliability {
            get {
                return ResourceManager.GetString("IdReliability", resourceCulture);
            }
        }
        
        public static string IdRemote {
            get {
                return ResourceManager.GetString("IdRemote", resourceCulture);
            }
        }
        
        public static string IdRemoteAndLocal {
            get {
                return ResourceManager.GetString("IdRemoteAndLocal", resourceCulture);
            }
        }
        
        public static string IdRemoteConfiguration {
            get {
                return ResourceManager.GetString("IdRemoteConfiguration", resourceCulture);
            }
        }
        
        public static string IdRemoteControl {
            get {
                return ResourceManager.GetString("IdRemoteControl", resourceCulture);
            }
        }
        
        public static string IdRemoteGeneral {
            get {
                return ResourceManager.GetString("IdRemoteGeneral", resourceCulture);
            }
        }
        
        public static string IdRemoteHandle {
            get {
                return ResourceManager.GetString("IdRemoteHandle", resourceCulture);
            }
        }
        
        public static string IdRemoteLastUpdated {
            get {
                return ResourceManager.GetString("IdRemoteLastUpdated", resourceCulture);
            }
        }
        
        public static string IdRemoteMemory {
            get {
                return ResourceManager.GetString("IdRemoteMemory", resourceCulture);
            }
        }
        
        public static string IdRemoteSystemFaultReset {
            get {
                return ResourceManager.GetString("IdRemoteSystemFaultReset", resourceCulture);
            }
        }
        
        public static string IdRemove {
            get {
                return ResourceManager.GetString("IdRemove", resourceCulture);
            }
        }
        
        public static string IdRemoveAll {
            get {
                return ResourceManager.GetString("IdRemoveAll", resourceCulture);
            }
        }
        
        public static string IdRemoveBGChannel {
            get {
                return ResourceManager.GetString("IdRemoveBGChannel", resourceCulture);
            }
        }
        
        public static string IdRemoveConfiguration {
            get {
                return ResourceManager.GetString("IdRemoveConfiguration", resourceCulture);
            }
        }
        
        public static string IdRemoveFailoverLink {
            get {
                return ResourceManager.GetString("IdRemoveFailoverLink", resourceCulture);
            }
        }
        
        public static string IdRemoveFromList {
            get {
                return ResourceManager.GetString("IdRemoveFromList", resourceCulture);
            }
        }
        
        public static string IdRemovePending {
            get {
                return ResourceManager.GetString("IdRemovePending", resourceCulture);
            }
        }
        
        public static string IdRemoveReferences {
            get {
                return ResourceManager.GetString("IdRemoveReferences", resourceCulture);
            }
        }
        
        public static string IdRemoveSequence {
            get {
                return ResourceManager.GetString("IdRemoveSequence", resourceCulture);
            }
        }
        
        public static string IdRemoveVoice {
            get {
                return ResourceManager.GetString("IdRemoveVoice", resourceCulture);
            }
        }
        
        public static string IdRemoveZone {
            get {
                return ResourceManager.GetString("IdRemoveZone", resourceCulture);
            }
        }
        
        public static string IdRemoving {
            get {
                return ResourceManager.GetString("IdRemoving", resourceCulture);
            }
        }
        
        public static string IdRename {
            get {
                return ResourceManager.GetString("IdRename", resourceCulture);
            }
        }
        
        public static string IdRenameDesc {
            get {
                return ResourceManager.GetString("IdRenameDesc", resourceCulture);
            }
        }
        
        public static string IdRepeatCount {
            get {
                return ResourceManager.GetString("IdRepeatCount", resourceCulture);
            }
        }
        
        public static string IdRepeatEvery {
            get {
                return ResourceManager.GetString("IdRepeatEvery", resourceCulture);
            }
        }
        
        public static string IdRepeatingEvery {
            get {
                return ResourceManager.GetString("IdRepeatingEvery", resourceCulture);
            }
        }
        
        public static string IdRepeatingPage {
            get {
                return ResourceManager.GetString("IdRepeatingPage", resourceCulture);
            }
        }
        
        public static string IdRepeatingPageAction {
            get {
                return ResourceManager.GetString("IdRepeatingPageAction", resourceCulture);
            }
        }
        
        public static string IdRepeatInterval {
            get {
                return ResourceManager.GetString("IdRepeatInterval", resourceCulture);
            }
        }
        
        public static string IdRepetitionCount {
            get {
                return ResourceManager.GetString("IdRepetitionCount", resourceCulture);
            }
        }
        
        public static string IdRepetitionInterval {
            get {
                return ResourceManager.GetString("IdRepetitionInterval", resourceCulture);
            }
        }
        
        public static string IdRepetitions {
            get {
                return ResourceManager.GetString("IdRepetitions", resourceCulture);
            }
        }
        
        public static string IdReplaceMissing {
            get {
                return ResourceManager.GetString("IdReplaceMissing", resourceCulture);
            }
        }
        
        public static string IdReportContainsTooManyRowsToExportToExcel {
            get {
                return ResourceManager.GetString("IdReportContainsTooManyRowsToExportToExcel", resourceCulture);
            }
        }
        
        public static string IdReportCopiedToClipboard {
            get {
                return ResourceManager.GetString("IdReportCopiedToClipboard", resourceCulture);
            }
        }
        
        public static string IdReportEmergencyPageCodeZones {
            get {
                return ResourceManager.GetString("IdReportEmergencyPageCodeZones", resourceCulture);
            }
        }
        
        public static string IdReportFailedToClipboard {
            get {
                return ResourceManager.GetString("IdReportFailedToClipboard", resourceCulture);
            }
        }
        
        public static string IdReportPageCodeZones {
            get {
                return ResourceManager.GetString("IdReportPageCodeZones", resourceCulture);
            }
        }
        
        public static string IdReports {
            get {
                return ResourceManager.GetString("IdReports", resourceCulture);
            }
        }
        
        public static string IdReportWorldDevices {
            get {
                return ResourceManager.GetString("IdReportWorldDevices", resourceCulture);
            }
        }
        
        public static string IdReportZoneOutputChannels {
            get {
                return ResourceManager.GetString("IdReportZoneOutputChannels", resourceCulture);
            }
        }
        
        public static string IdRepository {
            get {
                return ResourceManager.GetString("IdRepository", resourceCulture);
            }
        }
        
        public static string IdRequestDeviceLogs {
            get {
                return ResourceManager.GetString("IdRequestDeviceLogs", resourceCulture);
            }
        }
        
        public static string IdRequested {
            get {
                return ResourceManager.GetString("IdRequested", resourceCulture);
            }
        }
        
        public static string IdRequestFromMS1 {
            get {
                return ResourceManager.GetString("IdRequestFromMS1", resourceCulture);
            }
        }
        
        public static string IdRequestFromTTS1 {
            get {
                return ResourceManager.GetString("IdRequestFromTTS1", resourceCulture);
            }
        }
        
        public static string IdRequestingLiveControlInformation {
            get {
                return ResourceManager.GetString("IdRequestingLiveControlInformation", resourceCulture);
            }
        }
        
        public static string IdRequestingLiveControlParametersFromDevice {
            get {
                return ResourceManager.GetString("IdRequestingLiveControlParametersFromDevice", resourceCulture);
            }
        }
        
        public static string IdRequestingMS1IPConfiguration {
            get {
                return ResourceManager.GetString("IdRequestingMS1IPConfiguration", resourceCulture);
            }
        }
        
        public static string IdRequestingScheduleFromWorld {
            get {
                return ResourceManager.GetString("IdRequestingScheduleFromWorld", resourceCulture);
            }
        }
        
        public static string IdRequestingTTS1IPConfiguration {
            get {
                return ResourceManager.GetString("IdRequestingTTS1IPConfiguration", resourceCulture);
            }
        }
        
        public static string IdRequestionMS1IPConfiguration {
            get {
                return ResourceManager.GetString("IdRequestionMS1IPConfiguration", resourceCulture);
            }
        }
        
        public static string IdRequestToSend {
            get {
                return ResourceManager.GetString("IdRequestToSend", resourceCulture);
            }
        }
        
        public static string IdRequestToSendXOnXOff {
            get {
                return ResourceManager.GetString("IdRequestToSendXOnXOff", resourceCulture);
            }
        }
        
        public static string IdRequired {
            get {
                return ResourceManager.GetString("IdRequired", resourceCulture);
            }
        }
        
        public static string IdRequiredField {
            get {
                return ResourceManager.GetString("IdRequiredField", resourceCulture);
            }
        }
        
        public static string IdRequiredTTSPackagesAreMissing {
            get {
                return ResourceManager.GetString("IdRequiredTTSPackagesAreMissing", resourceCulture);
            }
        }
        
        public static string IdRequiresCalibration {
            get {
                return ResourceManager.GetString("IdRequiresCalibration", resourceCulture);
            }
        }
        
        public static string IdReset {
            get {
                return ResourceManager.GetString("IdReset", resourceCulture);
            }
        }
        
        public static string IdResetAll {
            get {
                return ResourceManager.GetString("IdResetAll", resourceCulture);
            }
        }
        
        public static string IdResetAllSelections {
            get {
                return ResourceManager.GetString("IdResetAllSelections", resourceCulture);
            }
        }
        
        public static string IdResetDeviceLogRequests {
            get {
                return ResourceManager.GetString("IdResetDeviceLogRequests", resourceCulture);
            }
        }
        
        public static string IdResetFaultOptions {
            get {
                return ResourceManager.GetString("IdResetFaultOptions", resourceCulture);
            }
        }
        
        public static string IdResetInitalise {
            get {
                return ResourceManager.GetString("IdResetInitalise", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseDesc {
            get {
                return ResourceManager.GetString("IdResetInitaliseDesc", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForDeviceFailed {
            get {
                return ResourceManager.GetString("IdResetInitaliseForDeviceFailed", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForDeviceFailedInWorld {
            get {
                return ResourceManager.GetString("IdResetInitaliseForDeviceFailedInWorld", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForMS1Failed {
            get {
                return ResourceManager.GetString("IdResetInitaliseForMS1Failed", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForMS1InWorldFailed {
            get {
                return ResourceManager.GetString("IdResetInitaliseForMS1InWorldFailed", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForTTS1Failed {
            get {
                return ResourceManager.GetString("IdResetInitaliseForTTS1Failed", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseForTTS1InWorldFailed {
            get {
                return ResourceManager.GetString("IdResetInitaliseForTTS1InWorldFailed", resourceCulture);
            }
        }
        
        public static string IdResetInitaliseIsAnUnreversibleOperationAndWillClearAllConfigurationAndLoggging {
            get {
                return ResourceManager.GetString("IdResetInitaliseIsAnUnreversibleOperationAndWillClearAllConfigurationAndLoggging", resourceCulture);
            }
        }
        
        public static string IdResetInitalisingMS1InWorld {
            get {
                return ResourceManager.GetString("IdResetInitalisingMS1InWorld", resourceCulture);
            }
        }
        
        public static string IdResetInitalisingTTS1InWorld {
            get {
                return ResourceManager.GetString("IdResetInitalisingTTS1InWorld", resourceCulture);
            }
        }
        
        public static string IdResetIPConfigurationToFactoryDefault {
            get {
                return ResourceManager.GetString("IdResetIPConfigurationToFactoryDefault", resourceCulture);
            }
        }
        
        public static string IdResetIPConfigurationToFactoryDefaultDesc {
            get {
                return ResourceManager.GetString("IdResetIPConfigurationToFactoryDefaultDesc", resourceCulture);
            }
        }
        
        public static string IdResetIPToFactoryDefaultForTTS1InWorldFailed {
            get {
                return ResourceManager.GetString("IdResetIPToFactoryDefaultForTTS1InWorldFailed", resourceCulture);
            }
        }
        
        public static string IdResetLostPassword {
            get {
                return ResourceManager.GetString("IdResetLostPassword", resourceCulture);
            }
        }
        
        public static string IdResetOnMasterTriggersResetOnAllSlaves {
            get {
                return ResourceManager.GetString("IdResetOnMasterTriggersResetOnAllSlaves", resourceCulture);
            }
        }
        
        public static string IdResetSystemFault {
            get {
                return ResourceManager.GetString("IdResetSystemFault", resourceCulture);
            }
        }
        
        public static string IdResetSystemFaultNote {
            get {
                return ResourceManager.GetString("IdResetSystemFaultNote", resourceCulture);
            }
        }
        
        public static string IdResetSystemPassword {
            get {
                return ResourceManager.GetString("IdResetSystemPassword", resourceCulture);
            }
        }
        
        public static string IdResettingIPSettingsToFactoryDefaultForMS1 {
            get {
                return ResourceManager.GetString("IdResettingIPSettingsToFactoryDefaultForMS1", resourceCulture);
            }
        }
        
        public static string IdResettingIPToFactoryDefaultForTTS1InWorld {
            get {
                return ResourceManager.GetString("IdResettingIPToFactoryDefaultForTTS1InWorld", resourceCulture);
            }
        }
        
        public static string IdResettingSystemFaultFailedDeviceNotRespond {
            get {
                return ResourceManager.GetString("IdResettingSystemFaultFailedDeviceNotRespond", resourceCulture);
            }
        }
        
        public static string IdResettingSystemFaultFailedNotConfiguredToSupportRemoteSystemFault {
            get {
                return ResourceManager.GetString("IdResettingSystemFaultFailedNotConfiguredToSupportRemoteSystemFault", resourceCulture);
            }
        }
        
        public static string IdResetToEmilyPrompts {
            get {
                return ResourceManager.GetString("IdResetToEmilyPrompts", resourceCulture);
            }
        }
        
        public static string IdResetToFactory {
            get {
                return ResourceManager.GetString("IdResetToFactory", resourceCulture);
            }
        }
        
        public static string IdResetToJoeyPrompts {
            get {
                return ResourceManager.GetString("IdResetToJoeyPrompts", resourceCulture);
            }
        }
        
        public static string IdResizeAllWindows {
            get {
                return ResourceManager.GetString("IdResizeAllWindows", resourceCulture);
            }
        }
        
        public static string IdResizeAllWindowsDesc {
            get {
                return ResourceManager.GetString("IdResizeAllWindowsDesc", resourceCulture);
            }
        }
        
        public static string IdResolveMissing {
            get {
                return ResourceManager.GetString("IdResolveMissing", resourceCulture);
            }
        }
        
        public static string IdResolveMissingAudioFile {
            get {
                return ResourceManager.GetString("IdResolveMissingAudioFile", resourceCulture);
            }
        }
        
        public static string IdResponseTimeIPResult {
            get {
                return ResourceManager.GetString("IdResponseTimeIPResult", resourceCulture);
            }
        }
        
        public static string IdRestoreAll {
            get {
                return ResourceManager.GetString("IdRestoreAll", resourceCulture);
            }
        }
        
        public static string IdRestoresTheDefaultSettingsOnBandX {
            get {
                return ResourceManager.GetString("IdRestoresTheDefaultSettingsOnBandX", resourceCulture);
            }
        }
        
        public static string IdRestricted {
            get {
                return ResourceManager.GetString("IdRestricted", resourceCulture);
            }
        }
        
        public static string IdRestrictedVerificationFailed {
            get {
                return ResourceManager.GetString("IdRestrictedVerificationFailed", resourceCulture);
            }
        }
    }
}
