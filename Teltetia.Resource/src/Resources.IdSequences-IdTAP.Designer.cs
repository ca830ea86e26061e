namespace Teltetia.Resource {
    /// <summary>
    ///   A strongly-typed resource class, for looking up localized strings, etc.
    /// </summary>
    public partial class Resources {
        
        public static string IdSequences {
            get {
                return ResourceManager.GetString("IdSequences", resourceCulture);
            }
        }
        
        public static string IdSequenceSettings {
            get {
                return ResourceManager.GetString("IdSequenceSettings", resourceCulture);
            }
        }
        
        public static string IdServerAddress {
            get {
                return ResourceManager.GetString("IdServerAddress", resourceCulture);
            }
        }
        
        public static string IdServerPort {
            get {
                return ResourceManager.GetString("IdServerPort", resourceCulture);
            }
        }
        
        public static string IdServiceInitialised {
            get {
                return ResourceManager.GetString("IdServiceInitialised", resourceCulture);
            }
        }
        
        public static string IdSessionExpiration {
            get {
                return ResourceManager.GetString("IdSessionExpiration", resourceCulture);
            }
        }
        
        public static string IdSessionRefresher {
            get {
                return ResourceManager.GetString("IdSessionRefresher", resourceCulture);
            }
        }
        
        public static string IdSessionTimer {
            get {
                return ResourceManager.GetString("IdSessionTimer", resourceCulture);
            }
        }
        
        public static string IdSetDeviceToDialog {
            get {
                return ResourceManager.GetString("IdSetDeviceToDialog", resourceCulture);
            }
        }
        
        public static string IdSetMasterDevice {
            get {
                return ResourceManager.GetString("IdSetMasterDevice", resourceCulture);
            }
        }
        
        public static string IdSetMS1Configuration {
            get {
                return ResourceManager.GetString("IdSetMS1Configuration", resourceCulture);
            }
        }
        
        public static string IdSetNetwork {
            get {
                return ResourceManager.GetString("IdSetNetwork", resourceCulture);
            }
        }
        
        public static string IdSetNetworkDesc {
            get {
                return ResourceManager.GetString("IdSetNetworkDesc", resourceCulture);
            }
        }
        
        public static string IdSetScheduleFromDialog {
            get {
                return ResourceManager.GetString("IdSetScheduleFromDialog", resourceCulture);
            }
        }
        
        public static string IdSettingMS1IPConfiguration {
            get {
                return ResourceManager.GetString("IdSettingMS1IPConfiguration", resourceCulture);
            }
        }
        
        public static string IdSettings {
            get {
                return ResourceManager.GetString("IdSettings", resourceCulture);
            }
        }
        
        public static string IdSettingsDesc {
            get {
                return ResourceManager.GetString("IdSettingsDesc", resourceCulture);
            }
        }
        
        public static string IdSetValue {
            get {
                return ResourceManager.GetString("IdSetValue", resourceCulture);
            }
        }
        
        public static string IdSetWorldTime {
            get {
                return ResourceManager.GetString("IdSetWorldTime", resourceCulture);
            }
        }
        
        public static string IdSetWorldTimeDesc {
            get {
                return ResourceManager.GetString("IdSetWorldTimeDesc", resourceCulture);
            }
        }
        
        public static string IdSeven {
            get {
                return ResourceManager.GetString("IdSeven", resourceCulture);
            }
        }
        
        public static string IdSeven2One {
            get {
                return ResourceManager.GetString("IdSeven2One", resourceCulture);
            }
        }
        
        public static string IdSeventyVolts {
            get {
                return ResourceManager.GetString("IdSeventyVolts", resourceCulture);
            }
        }
        
        public static string IdSeverity {
            get {
                return ResourceManager.GetString("IdSeverity", resourceCulture);
            }
        }
        
        public static string IdShortCircuit {
            get {
                return ResourceManager.GetString("IdShortCircuit", resourceCulture);
            }
        }
        
        public static string IdShowADialog {
            get {
                return ResourceManager.GetString("IdShowADialog", resourceCulture);
            }
        }
        
        public static string IdShowADialogDesc {
            get {
                return ResourceManager.GetString("IdShowADialogDesc", resourceCulture);
            }
        }
        
        public static string IdShowAdvancedOptionsFirmwareDialog {
            get {
                return ResourceManager.GetString("IdShowAdvancedOptionsFirmwareDialog", resourceCulture);
            }
        }
        
        public static string IdShowAllELDsInWorld {
            get {
                return ResourceManager.GetString("IdShowAllELDsInWorld", resourceCulture);
            }
        }
        
        public static string IdShowAllFirmware {
            get {
                return ResourceManager.GetString("IdShowAllFirmware", resourceCulture);
            }
        }
        
        public static string IdShowControlHandleFailSelectWorld {
            get {
                return ResourceManager.GetString("IdShowControlHandleFailSelectWorld", resourceCulture);
            }
        }
        
        public static string IdShowControlHandles {
            get {
                return ResourceManager.GetString("IdShowControlHandles", resourceCulture);
            }
        }
        
        public static string IdShowControlHandlesFailCaption {
            get {
                return ResourceManager.GetString("IdShowControlHandlesFailCaption", resourceCulture);
            }
        }
        
        public static string IdShowDetails {
            get {
                return ResourceManager.GetString("IdShowDetails", resourceCulture);
            }
        }
        
        public static string IdShowDiscoveredDevicesWindow {
            get {
                return ResourceManager.GetString("IdShowDiscoveredDevicesWindow", resourceCulture);
            }
        }
        
        public static string IdShowDiscoveredDevicesWindowDesc {
            get {
                return ResourceManager.GetString("IdShowDiscoveredDevicesWindowDesc", resourceCulture);
            }
        }
        
        public static string IdShowDownloadPanel {
            get {
                return ResourceManager.GetString("IdShowDownloadPanel", resourceCulture);
            }
        }
        
        public static string IdShowDuplicateDevicesWindow {
            get {
                return ResourceManager.GetString("IdShowDuplicateDevicesWindow", resourceCulture);
            }
        }
        
        public static string IdShowDuplicateDevicesWindowDesc {
            get {
                return ResourceManager.GetString("IdShowDuplicateDevicesWindowDesc", resourceCulture);
            }
        }
        
        public static string IdShowLiveUpdates {
            get {
                return ResourceManager.GetString("IdShowLiveUpdates", resourceCulture);
            }
        }
        
        public static string IdShowNetwork {
            get {
                return ResourceManager.GetString("IdShowNetwork", resourceCulture);
            }
        }
        
        public static string IdShowNotifications {
            get {
                return ResourceManager.GetString("IdShowNotifications", resourceCulture);
            }
        }
        
        public static string IdShowNotificationsDesc {
            get {
                return ResourceManager.GetString("IdShowNotificationsDesc", resourceCulture);
            }
        }
        
        public static string IdShowSelected {
            get {
                return ResourceManager.GetString("IdShowSelected", resourceCulture);
            }
        }
        
        public static string IdShowSelectedChannels {
            get {
                return ResourceManager.GetString("IdShowSelectedChannels", resourceCulture);
            }
        }
        
        public static string IdShowSelectedOnly {
            get {
                return ResourceManager.GetString("IdShowSelectedOnly", resourceCulture);
            }
        }
        
        public static string IdShowSelectedZones {
            get {
                return ResourceManager.GetString("IdShowSelectedZones", resourceCulture);
            }
        }
        
        public static string IdShowVerboseFirmwareVersions {
            get {
                return ResourceManager.GetString("IdShowVerboseFirmwareVersions", resourceCulture);
            }
        }
        
        public static string IdSignage {
            get {
                return ResourceManager.GetString("IdSignage", resourceCulture);
            }
        }
        
        public static string IdSignageEnabled {
            get {
                return ResourceManager.GetString("IdSignageEnabled", resourceCulture);
            }
        }
        
        public static string IdSignagePageDescription {
            get {
                return ResourceManager.GetString("IdSignagePageDescription", resourceCulture);
            }
        }
        
        public static string IdSignagePageHeading {
            get {
                return ResourceManager.GetString("IdSignagePageHeading", resourceCulture);
            }
        }
        
        public static string IdSignageText {
            get {
                return ResourceManager.GetString("IdSignageText", resourceCulture);
            }
        }
        
        public static string IdSignal {
            get {
                return ResourceManager.GetString("IdSignal", resourceCulture);
            }
        }
        
        public static string IdSignallingPort {
            get {
                return ResourceManager.GetString("IdSignallingPort", resourceCulture);
            }
        }
        
        public static string IdSignalPresent {
            get {
                return ResourceManager.GetString("IdSignalPresent", resourceCulture);
            }
        }
        
        public static string IdSilenceAll {
            get {
                return ResourceManager.GetString("IdSilenceAll", resourceCulture);
            }
        }
        
        public static string IdSimple {
            get {
                return ResourceManager.GetString("IdSimple", resourceCulture);
            }
        }
        
        public static string IdSIOfAnotherVI8InAMonitoredDaisyChain {
            get {
                return ResourceManager.GetString("IdSIOfAnotherVI8InAMonitoredDaisyChain", resourceCulture);
            }
        }
        
        public static string IdSIPAndSIPSProtocols {
            get {
                return ResourceManager.GetString("IdSIPAndSIPSProtocols", resourceCulture);
            }
        }
        
        public static string IdSipDisplayName {
            get {
                return ResourceManager.GetString("IdSipDisplayName", resourceCulture);
            }
        }
        
        public static string IdSipDomainName {
            get {
                return ResourceManager.GetString("IdSipDomainName", resourceCulture);
            }
        }
        
        public static string IdSipExtension {
            get {
                return ResourceManager.GetString("IdSipExtension", resourceCulture);
            }
        }
        
        public static string IdSipGeneral {
            get {
                return ResourceManager.GetString("IdSipGeneral", resourceCulture);
            }
        }
        
        public static string IdSipL2CoSPriority {
            get {
                return ResourceManager.GetString("IdSipL2CoSPriority", resourceCulture);
            }
        }
        
        public static string IdSipL3QoSDiffServ {
            get {
                return ResourceManager.GetString("IdSipL3QoSDiffServ", resourceCulture);
            }
        }
        
        public static string IdSIPLogin {
            get {
                return ResourceManager.GetString("IdSIPLogin", resourceCulture);
            }
        }
        
        public static string IdSIPPassword {
            get {
                return ResourceManager.GetString("IdSIPPassword", resourceCulture);
            }
        }
        
        public static string IdSIPProtocol {
            get {
                return ResourceManager.GetString("IdSIPProtocol", resourceCulture);
            }
        }
        
        public static string IdSIPRegistration {
            get {
                return ResourceManager.GetString("IdSIPRegistration", resourceCulture);
            }
        }
        
        public static string IdSIPSKeyword {
            get {
                return ResourceManager.GetString("IdSIPSKeyword", resourceCulture);
            }
        }
        
        public static string IdSIPSProtocol {
            get {
                return ResourceManager.GetString("IdSIPSProtocol", resourceCulture);
            }
        }
        
        public static string IdSipT1Timer {
            get {
                return ResourceManager.GetString("IdSipT1Timer", resourceCulture);
            }
        }
        
        public static string IdSIPTCPAdvanced {
            get {
                return ResourceManager.GetString("IdSIPTCPAdvanced", resourceCulture);
            }
        }
        
        public static string IdSipUser {
            get {
                return ResourceManager.GetString("IdSipUser", resourceCulture);
            }
        }
        
        public static string IdSIPUserName {
            get {
                return ResourceManager.GetString("IdSIPUserName", resourceCulture);
            }
        }
        
        public static string IdSix {
            get {
                return ResourceManager.GetString("IdSix", resourceCulture);
            }
        }
        
        public static string IdSixHundredWatts {
            get {
                return ResourceManager.GetString("IdSixHundredWatts", resourceCulture);
            }
        }
        
        public static string IdSixOhms {
            get {
                return ResourceManager.GetString("IdSixOhms", resourceCulture);
            }
        }
        
        public static string IdSize {
            get {
                return ResourceManager.GetString("IdSize", resourceCulture);
            }
        }
        
        public static string IdSkipingValidationAndCompilationAsNotRequired {
            get {
                return ResourceManager.GetString("IdSkipingValidationAndCompilationAsNotRequired", resourceCulture);
            }
        }
        
        public static string IdSkipped {
            get {
                return ResourceManager.GetString("IdSkipped", resourceCulture);
            }
        }
        
        public static string IdSkippedConfigurationExtractionAsEachWorldRequiresAtLeastOneMS1InAMultiworldSystem {
            get {
                return ResourceManager.GetString("IdSkippedConfigurationExtractionAsEachWorldRequiresAtLeastOneMS1InAMultiworldSystem", resourceCulture);
            }
        }
        
        public static string IdSkippedConfigurationExtractionAsNoDevicesInWorld {
            get {
                return ResourceManager.GetString("IdSkippedConfigurationExtractionAsNoDevicesInWorld", resourceCulture);
            }
        }
        
        public static string IdSkippingFirmwareVersionCheck {
            get {
                return ResourceManager.GetString("IdSkippingFirmwareVersionCheck", resourceCulture);
            }
        }
        
        public static string IdSkippingMS1AndTTSConfigurationAsNotRequired {
            get {
                return ResourceManager.GetString("IdSkippingMS1AndTTSConfigurationAsNotRequired", resourceCulture);
            }
        }
        
        public static string IdSmallIcons {
            get {
                return ResourceManager.GetString("IdSmallIcons", resourceCulture);
            }
        }
        
        public static string IdSmart {
            get {
                return ResourceManager.GetString("IdSmart", resourceCulture);
            }
        }
        
        public static string IdSmoothPinkNoise {
            get {
                return ResourceManager.GetString("IdSmoothPinkNoise", resourceCulture);
            }
        }
        
        public static string IdSMTPServer {
            get {
                return ResourceManager.GetString("IdSMTPServer", resourceCulture);
            }
        }
        
        public static string IdSMTPServerIsInvalid {
            get {
                return ResourceManager.GetString("IdSMTPServerIsInvalid", resourceCulture);
            }
        }
        
        public static string IdSMTPSettings {
            get {
                return ResourceManager.GetString("IdSMTPSettings", resourceCulture);
            }
        }
        
        public static string IdSNTP {
            get {
                return ResourceManager.GetString("IdSNTP", resourceCulture);
            }
        }
        
        public static string IdSNTPAddress {
            get {
                return ResourceManager.GetString("IdSNTPAddress", resourceCulture);
            }
        }
        
        public static string IdSoftKnee {
            get {
                return ResourceManager.GetString("IdSoftKnee", resourceCulture);
            }
        }
        
        public static string IdSoftware {
            get {
                return ResourceManager.GetString("IdSoftware", resourceCulture);
            }
        }
        
        public static string IdSomeAudioFilesAreNotInTheRepositoryButHaveBeenFoundOnline {
            get {
                return ResourceManager.GetString("IdSomeAudioFilesAreNotInTheRepositoryButHaveBeenFoundOnline", resourceCulture);
            }
        }
        
        public static string IdSounder {
            get {
                return ResourceManager.GetString("IdSounder", resourceCulture);
            }
        }
        
        public static string IdSounderOutputSilenceInput {
            get {
                return ResourceManager.GetString("IdSounderOutputSilenceInput", resourceCulture);
            }
        }
        
        public static string IdSounderSilence {
            get {
                return ResourceManager.GetString("IdSounderSilence", resourceCulture);
            }
        }
        
        public static string IdSource {
            get {
                return ResourceManager.GetString("IdSource", resourceCulture);
            }
        }
        
        public static string IdSourceEmail {
            get {
                return ResourceManager.GetString("IdSourceEmail", resourceCulture);
            }
        }
        
        public static string IdSourceEmailAddressIsInvalid {
            get {
                return ResourceManager.GetString("IdSourceEmailAddressIsInvalid", resourceCulture);
            }
        }
        
        public static string IdSources {
            get {
                return ResourceManager.GetString("IdSources", resourceCulture);
            }
        }
        
        public static string IdSpace {
            get {
                return ResourceManager.GetString("IdSpace", resourceCulture);
            }
        }
        
        public static string IdSpeakerEq {
            get {
                return ResourceManager.GetString("IdSpeakerEq", resourceCulture);
            }
        }
        
        public static string IdSpeakerLine {
            get {
                return ResourceManager.GetString("IdSpeakerLine", resourceCulture);
            }
        }
        
        public static string IdSpeakerType {
            get {
                return ResourceManager.GetString("IdSpeakerType", resourceCulture);
            }
        }
        
        public static string IdSpecifyCurrentNetworkSecuritySettings {
            get {
                return ResourceManager.GetString("IdSpecifyCurrentNetworkSecuritySettings", resourceCulture);
            }
        }
        
        public static string IdSpecifyELDManually {
            get {
                return ResourceManager.GetString("IdSpecifyELDManually", resourceCulture);
            }
        }
        
        public static string IdSpecifyManually {
            get {
                return ResourceManager.GetString("IdSpecifyManually", resourceCulture);
            }
        }
        
        public static string IdSpecifyNetworkCard {
            get {
                return ResourceManager.GetString("IdSpecifyNetworkCard", resourceCulture);
            }
        }
        
        public static string IdSpecifySystemPassword {
            get {
                return ResourceManager.GetString("IdSpecifySystemPassword", resourceCulture);
            }
        }
        
        public static string IdSpeechEnabled {
            get {
                return ResourceManager.GetString("IdSpeechEnabled", resourceCulture);
            }
        }
        
        public static string IdSpeechModeMinimumSNR {
            get {
                return ResourceManager.GetString("IdSpeechModeMinimumSNR", resourceCulture);
            }
        }
        
        public static string IdSpeed {
            get {
                return ResourceManager.GetString("IdSpeed", resourceCulture);
            }
        }
        
        public static string IdSpkrMon {
            get {
                return ResourceManager.GetString("IdSpkrMon", resourceCulture);
            }
        }
        
        public static string IdSRAM {
            get {
                return ResourceManager.GetString("IdSRAM", resourceCulture);
            }
        }
        
        public static string IdSRTP {
            get {
                return ResourceManager.GetString("IdSRTP", resourceCulture);
            }
        }
        
        public static string IdStack {
            get {
                return ResourceManager.GetString("IdStack", resourceCulture);
            }
        }
        
        public static string IdStage {
            get {
                return ResourceManager.GetString("IdStage", resourceCulture);
            }
        }
        
        public static string IdStandalone {
            get {
                return ResourceManager.GetString("IdStandalone", resourceCulture);
            }
        }
        
        public static string IdStandard {
            get {
                return ResourceManager.GetString("IdStandard", resourceCulture);
            }
        }
        
        public static string IdStart {
            get {
                return ResourceManager.GetString("IdStart", resourceCulture);
            }
        }
        
        public static string IdStartAutoCharacterisation {
            get {
                return ResourceManager.GetString("IdStartAutoCharacterisation", resourceCulture);
            }
        }
        
        public static string IdStartDate {
            get {
                return ResourceManager.GetString("IdStartDate", resourceCulture);
            }
        }
        
        public static string IdStartingTime {
            get {
                return ResourceManager.GetString("IdStartingTime", resourceCulture);
            }
        }
        
        public static string IdStartMeasuring {
            get {
                return ResourceManager.GetString("IdStartMeasuring", resourceCulture);
            }
        }
        
        public static string IdStartsAt {
            get {
                return ResourceManager.GetString("IdStartsAt", resourceCulture);
            }
        }
        
        public static string IdStartStimulus {
            get {
                return ResourceManager.GetString("IdStartStimulus", resourceCulture);
            }
        }
        
        public static string IdStartsWith {
            get {
                return ResourceManager.GetString("IdStartsWith", resourceCulture);
            }
        }
        
        public static string IdState {
            get {
                return ResourceManager.GetString("IdState", resourceCulture);
            }
        }
        
        public static string IdStateOfSchedulerIsUnknown {
            get {
                return ResourceManager.GetString("IdStateOfSchedulerIsUnknown", resourceCulture);
            }
        }
        
        public static string IdStatic {
            get {
                return ResourceManager.GetString("IdStatic", resourceCulture);
            }
        }
        
        public static string IdStaticRTPPort {
            get {
                return ResourceManager.GetString("IdStaticRTPPort", resourceCulture);
            }
        }
        
        public static string IdStatus {
            get {
                return ResourceManager.GetString("IdStatus", resourceCulture);
            }
        }
        
        public static string IdStatusColumn {
            get {
                return ResourceManager.GetString("IdStatusColumn", resourceCulture);
            }
        }
        
        public static string IdStatusMonitoring {
            get {
                return ResourceManager.GetString("IdStatusMonitoring", resourceCulture);
            }
        }
        
        public static string IdStepSize {
            get {
                return ResourceManager.GetString("IdStepSize", resourceCulture);
            }
        }
        
        public static string IdStimulus {
            get {
                return ResourceManager.GetString("IdStimulus", resourceCulture);
            }
        }
        
        public static string IdStimulusConfiguration {
            get {
                return ResourceManager.GetString("IdStimulusConfiguration", resourceCulture);
            }
        }
        
        public static string IdStimulusForRealTimeMonitoring {
            get {
                return ResourceManager.GetString("IdStimulusForRealTimeMonitoring", resourceCulture);
            }
        }
        
        public static string IdStimulusSettings {
            get {
                return ResourceManager.GetString("IdStimulusSettings", resourceCulture);
            }
        }
        
        public static string IdStimulusType {
            get {
                return ResourceManager.GetString("IdStimulusType", resourceCulture);
            }
        }
        
        public static string IdStop {
            get {
                return ResourceManager.GetString("IdStop", resourceCulture);
            }
        }
        
        public static string IdStopBits {
            get {
                return ResourceManager.GetString("IdStopBits", resourceCulture);
            }
        }
        
        public static string IdStopCalibration {
            get {
                return ResourceManager.GetString("IdStopCalibration", resourceCulture);
            }
        }
        
        public static string IdStopEmergencyAnnouncementsLossOfNetwork {
            get {
                return ResourceManager.GetString("IdStopEmergencyAnnouncementsLossOfNetwork", resourceCulture);
            }
        }
        
        public static string IdStopLiveUpdates {
            get {
                return ResourceManager.GetString("IdStopLiveUpdates", resourceCulture);
            }
        }
        
        public static string IdStopMeasuring {
            get {
                return ResourceManager.GetString("IdStopMeasuring", resourceCulture);
            }
        }
        
        public static string IdStopPlayback {
            get {
                return ResourceManager.GetString("IdStopPlayback", resourceCulture);
            }
        }
        
        public static string IdStopStimulus {
            get {
                return ResourceManager.GetString("IdStopStimulus", resourceCulture);
            }
        }
        
        public static string IdStopWaveListPlayback {
            get {
                return ResourceManager.GetString("IdStopWaveListPlayback", resourceCulture);
            }
        }
        
        public static string IdStoreAndForward {
            get {
                return ResourceManager.GetString("IdStoreAndForward", resourceCulture);
            }
        }
        
        public static string IdStreamLiveToRemoteWorlds {
            get {
                return ResourceManager.GetString("IdStreamLiveToRemoteWorlds", resourceCulture);
            }
        }
        
        public static string IdSTUN {
            get {
                return ResourceManager.GetString("IdSTUN", resourceCulture);
            }
        }
        
        public static string IdSTUNServerAddress {
            get {
                return ResourceManager.GetString("IdSTUNServerAddress", resourceCulture);
            }
        }
        
        public static string IdSubnetMask {
            get {
                return ResourceManager.GetString("IdSubnetMask", resourceCulture);
            }
        }
        
        public static string IdSubnetMaskInvalid {
            get {
                return ResourceManager.GetString("IdSubnetMaskInvalid", resourceCulture);
            }
        }
        
        public static string IdSubnetMaskIsInvalid {
            get {
                return ResourceManager.GetString("IdSubnetMaskIsInvalid", resourceCulture);
            }
        }
        
        public static string IdSubnetMaskIsNull {
            get {
                return ResourceManager.GetString("IdSubnetMaskIsNull", resourceCulture);
            }
        }
        
        public static string IdSubnetMaskMustMatchNetworkAddress {
            get {
                return ResourceManager.GetString("IdSubnetMaskMustMatchNetworkAddress", resourceCulture);
            }
        }
        
        public static string IdSubnetMaskMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdSubnetMaskMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdSuccededToUpdateSchedulerConfig {
            get {
                return ResourceManager.GetString("IdSuccededToUpdateSchedulerConfig", resourceCulture);
            }
        }
        
        public static string IdSuccessfullyRetrievedAllConfigBlocks {
            get {
                return ResourceManager.GetString("IdSuccessfullyRetrievedAllConfigBlocks", resourceCulture);
            }
        }
        
        public static string IdSuccessfullyRetrievedAudioFileInformation {
            get {
                return ResourceManager.GetString("IdSuccessfullyRetrievedAudioFileInformation", resourceCulture);
            }
        }
        
        public static string IdSuccessfullyUpdatedMS1 {
            get {
                return ResourceManager.GetString("IdSuccessfullyUpdatedMS1", resourceCulture);
            }
        }
        
        public static string IdSuccessfullyUpdatedTTS1 {
            get {
                return ResourceManager.GetString("IdSuccessfullyUpdatedTTS1", resourceCulture);
            }
        }
        
        public static string IdSumCurve {
            get {
                return ResourceManager.GetString("IdSumCurve", resourceCulture);
            }
        }
        
        public static string IdSunday {
            get {
                return ResourceManager.GetString("IdSunday", resourceCulture);
            }
        }
        
        public static string IdSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2 {
            get {
                return ResourceManager.GetString("IdSupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2", resourceCulture);
            }
        }
        
        public static string IdSupported {
            get {
                return ResourceManager.GetString("IdSupported", resourceCulture);
            }
        }
        
        public static string IdSupportForLargeEmergencySystemsMustBeExplicitlyEnabled {
            get {
                return ResourceManager.GetString("IdSupportForLargeEmergencySystemsMustBeExplicitlyEnabled", resourceCulture);
            }
        }
        
        public static string IdSupportForLargeMasterSlaveEmergencySystemsBreaksBackwardsCompatibilityForCobraNetAudioBundleNumbers {
            get {
                return ResourceManager.GetString("IdSupportForLargeMasterSlaveEmergencySystemsBreaksBackwardsCompatibilityForCobraNetAudioBundleNumbers", resourceCulture);
            }
        }
        
        public static string IdSupportLargeMasterSlaveSystems {
            get {
                return ResourceManager.GetString("IdSupportLargeMasterSlaveSystems", resourceCulture);
            }
        }
        
        public static string IdSuspendForHighPriorityAudio {
            get {
                return ResourceManager.GetString("IdSuspendForHighPriorityAudio", resourceCulture);
            }
        }
        
        public static string IdSynchronisedDate {
            get {
                return ResourceManager.GetString("IdSynchronisedDate", resourceCulture);
            }
        }
        
        public static string IdSynchronisedTime {
            get {
                return ResourceManager.GetString("IdSynchronisedTime", resourceCulture);
            }
        }
        
        public static string IdSynchronisingLiveControlParameters {
            get {
                return ResourceManager.GetString("IdSynchronisingLiveControlParameters", resourceCulture);
            }
        }
        
        public static string IdSynchronisingSchedule {
            get {
                return ResourceManager.GetString("IdSynchronisingSchedule", resourceCulture);
            }
        }
        
        public static string IdSystem {
            get {
                return ResourceManager.GetString("IdSystem", resourceCulture);
            }
        }
        
        public static string IdSystemFault {
            get {
                return ResourceManager.GetString("IdSystemFault", resourceCulture);
            }
        }
        
        public static string IdSystemFaultControlOutputNotAssigned {
            get {
                return ResourceManager.GetString("IdSystemFaultControlOutputNotAssigned", resourceCulture);
            }
        }
        
        public static string IdSystemFaultReset {
            get {
                return ResourceManager.GetString("IdSystemFaultReset", resourceCulture);
            }
        }
        
        public static string IdSystemIdentificationNumber {
            get {
                return ResourceManager.GetString("IdSystemIdentificationNumber", resourceCulture);
            }
        }
        
        public static string IdSystemInAlarm {
            get {
                return ResourceManager.GetString("IdSystemInAlarm", resourceCulture);
            }
        }
        
        public static string IdSystemInAlarmRequiresLSI {
            get {
                return ResourceManager.GetString("IdSystemInAlarmRequiresLSI", resourceCulture);
            }
        }
        
        public static string IdSystemInEmergencyCompileConfigWindowWarning {
            get {
                return ResourceManager.GetString("IdSystemInEmergencyCompileConfigWindowWarning", resourceCulture);
            }
        }
        
        public static string IdSystemInEmergencyFirmwareDownloadWindowWarning {
            get {
                return ResourceManager.GetString("IdSystemInEmergencyFirmwareDownloadWindowWarning", resourceCulture);
            }
        }
        
        public static string IdSystemInfo {
            get {
                return ResourceManager.GetString("IdSystemInfo", resourceCulture);
            }
        }
        
        public static string IdSystemInformation {
            get {
                return ResourceManager.GetString("IdSystemInformation", resourceCulture);
            }
        }
        
        public static string IdSystemIsInEmergency {
            get {
                return ResourceManager.GetString("IdSystemIsInEmergency", resourceCulture);
            }
        }
        
        public static string IdSystemIsSecured {
            get {
                return ResourceManager.GetString("IdSystemIsSecured", resourceCulture);
            }
        }
        
        public static string IdSystemIsUnsecured {
            get {
                return ResourceManager.GetString("IdSystemIsUnsecured", resourceCulture);
            }
        }
        
        public static string IdSystemLEDFault {
            get {
                return ResourceManager.GetString("IdSystemLEDFault", resourceCulture);
            }
        }
        
        public static string IdSystemLimitExceeded {
            get {
                return ResourceManager.GetString("IdSystemLimitExceeded", resourceCulture);
            }
        }
        
        public static string IdSystemLog {
            get {
                return ResourceManager.GetString("IdSystemLog", resourceCulture);
            }
        }
        
        public static string IdSystemLogDesc {
            get {
                return ResourceManager.GetString("IdSystemLogDesc", resourceCulture);
            }
        }
        
        public static string IdSystemMute {
            get {
                return ResourceManager.GetString("IdSystemMute", resourceCulture);
            }
        }
        
        public static string IdSystemMuteIsActive {
            get {
                return ResourceManager.GetString("IdSystemMuteIsActive", resourceCulture);
            }
        }
        
        public static string IdSystemMuteText {
            get {
                return ResourceManager.GetString("IdSystemMuteText", resourceCulture);
            }
        }
        
        public static string IdSystemOfflineQuery {
            get {
                return ResourceManager.GetString("IdSystemOfflineQuery", resourceCulture);
            }
        }
        
        public static string IdSystemOnlineQuery {
            get {
                return ResourceManager.GetString("IdSystemOnlineQuery", resourceCulture);
            }
        }
        
        public static string IdSystemPassword {
            get {
                return ResourceManager.GetString("IdSystemPassword", resourceCulture);
            }
        }
        
        public static string IdSystemPasswordDesc {
            get {
                return ResourceManager.GetString("IdSystemPasswordDesc", resourceCulture);
            }
        }
        
        public static string IdSystemPasswordInvalid {
            get {
                return ResourceManager.GetString("IdSystemPasswordInvalid", resourceCulture);
            }
        }
        
        public static string IdSystemPasswordReset {
            get {
                return ResourceManager.GetString("IdSystemPasswordReset", resourceCulture);
            }
        }
        
        public static string IdSystemPasswordUnlockCode {
            get {
                return ResourceManager.GetString("IdSystemPasswordUnlockCode", resourceCulture);
            }
        }
        
        public static string IdSystemPower {
            get {
                return ResourceManager.GetString("IdSystemPower", resourceCulture);
            }
        }
        
        public static string IdSystemPowerTransmissionPath {
            get {
                return ResourceManager.GetString("IdSystemPowerTransmissionPath", resourceCulture);
            }
        }
        
        public static string IdSystemSecurity {
            get {
                return ResourceManager.GetString("IdSystemSecurity", resourceCulture);
            }
        }
        
        public static string IdSystemTrouble {
            get {
                return ResourceManager.GetString("IdSystemTrouble", resourceCulture);
            }
        }
        
        public static string IdSystemTroubleRequiresLSI {
            get {
                return ResourceManager.GetString("IdSystemTroubleRequiresLSI", resourceCulture);
            }
        }
        
        public static string IdSystemUnavailable {
            get {
                return ResourceManager.GetString("IdSystemUnavailable", resourceCulture);
            }
        }
        
        public static string IdT1Timer {
            get {
                return ResourceManager.GetString("IdT1Timer", resourceCulture);
            }
        }
        
        public static string IdTakeOffline {
            get {
                return ResourceManager.GetString("IdTakeOffline", resourceCulture);
            }
        }
        
        public static string IdTakeOnline {
            get {
                return ResourceManager.GetString("IdTakeOnline", resourceCulture);
            }
        }
        
        public static string IdTAPLegacyMode {
            get {
                return ResourceManager.GetString("IdTAPLegacyMode", resourceCulture);
            }
        }
    }
}
