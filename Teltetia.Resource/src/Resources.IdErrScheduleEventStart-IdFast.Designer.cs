namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdErrScheduleEventStartBeforeFinish {
            get {
                return ResourceManager.GetString("IdErrScheduleEventStartBeforeFinish", resourceCulture);
            }
        }
        
        public static string IdErrScheduleEventStartBeforeNow {
            get {
                return ResourceManager.GetString("IdErrScheduleEventStartBeforeNow", resourceCulture);
            }
        }
        
        public static string IdErrScheduleEventUsingDaysofMonth {
            get {
                return ResourceManager.GetString("IdErrScheduleEventUsingDaysofMonth", resourceCulture);
            }
        }
        
        public static string IdErrScheduleEventUsingDaysofWeek {
            get {
                return ResourceManager.GetString("IdErrScheduleEventUsingDaysofWeek", resourceCulture);
            }
        }
        
        public static string IdErrScheduleEventUsingDaysofWeekBadWeek {
            get {
                return ResourceManager.GetString("IdErrScheduleEventUsingDaysofWeekBadWeek", resourceCulture);
            }
        }
        
        public static string IdErrSchedulerVTPDrivenControlHandleRequiresAnMS1 {
            get {
                return ResourceManager.GetString("IdErrSchedulerVTPDrivenControlHandleRequiresAnMS1", resourceCulture);
            }
        }
        
        public static string IdErrStartCapturing {
            get {
                return ResourceManager.GetString("IdErrStartCapturing", resourceCulture);
            }
        }
        
        public static string IdErrTelcoLinePreamblesTooLong {
            get {
                return ResourceManager.GetString("IdErrTelcoLinePreamblesTooLong", resourceCulture);
            }
        }
        
        public static string IdErrTempWorkFileNotFound {
            get {
                return ResourceManager.GetString("IdErrTempWorkFileNotFound", resourceCulture);
            }
        }
        
        public static string IdErrTTSSequenceMustHaveElements {
            get {
                return ResourceManager.GetString("IdErrTTSSequenceMustHaveElements", resourceCulture);
            }
        }
        
        public static string IdErrTTSSequenceMustHaveVoice {
            get {
                return ResourceManager.GetString("IdErrTTSSequenceMustHaveVoice", resourceCulture);
            }
        }
        
        public static string IdErrTTSSequenceMustHaveZones {
            get {
                return ResourceManager.GetString("IdErrTTSSequenceMustHaveZones", resourceCulture);
            }
        }
        
        public static string IdErrTTSSequenceRequiresETAPUsers {
            get {
                return ResourceManager.GetString("IdErrTTSSequenceRequiresETAPUsers", resourceCulture);
            }
        }
        
        public static string IdErrTTSSequenceWithAudioFilesIsTooLong {
            get {
                return ResourceManager.GetString("IdErrTTSSequenceWithAudioFilesIsTooLong", resourceCulture);
            }
        }
        
        public static string IdErrVI6PagingInputPageCodeNotSupported {
            get {
                return ResourceManager.GetString("IdErrVI6PagingInputPageCodeNotSupported", resourceCulture);
            }
        }
        
        public static string IdErrVI6PagingInputPageCodeNull {
            get {
                return ResourceManager.GetString("IdErrVI6PagingInputPageCodeNull", resourceCulture);
            }
        }
        
        public static string IdErrVI6PreambleAudioFileNotFound {
            get {
                return ResourceManager.GetString("IdErrVI6PreambleAudioFileNotFound", resourceCulture);
            }
        }
        
        public static string IdErrVI6Preambles {
            get {
                return ResourceManager.GetString("IdErrVI6Preambles", resourceCulture);
            }
        }
        
        public static string IdErrVI6PreamblesTooLong {
            get {
                return ResourceManager.GetString("IdErrVI6PreamblesTooLong", resourceCulture);
            }
        }
        
        public static string IdErrVI8InvalidEmergencyPageCodeAssignment {
            get {
                return ResourceManager.GetString("IdErrVI8InvalidEmergencyPageCodeAssignment", resourceCulture);
            }
        }
        
        public static string IdErrVI8InvalidPageCodeAssignment {
            get {
                return ResourceManager.GetString("IdErrVI8InvalidPageCodeAssignment", resourceCulture);
            }
        }
        
        public static string IdErrVolumeOutOfRange {
            get {
                return ResourceManager.GetString("IdErrVolumeOutOfRange", resourceCulture);
            }
        }
        
        public static string IdErrVTPAudioFileRequiresAnMS1 {
            get {
                return ResourceManager.GetString("IdErrVTPAudioFileRequiresAnMS1", resourceCulture);
            }
        }
        
        public static string IdErrVTPAudioFilesRequireVTPUser {
            get {
                return ResourceManager.GetString("IdErrVTPAudioFilesRequireVTPUser", resourceCulture);
            }
        }
        
        public static string IdErrVTPHasTooManyAudioFiles {
            get {
                return ResourceManager.GetString("IdErrVTPHasTooManyAudioFiles", resourceCulture);
            }
        }
        
        public static string IdErrVTPMaxLengthExceeded {
            get {
                return ResourceManager.GetString("IdErrVTPMaxLengthExceeded", resourceCulture);
            }
        }
        
        public static string IdErrWorldAdd {
            get {
                return ResourceManager.GetString("IdErrWorldAdd", resourceCulture);
            }
        }
        
        public static string IdErrWorldHasTooManyBackgroundSources {
            get {
                return ResourceManager.GetString("IdErrWorldHasTooManyBackgroundSources", resourceCulture);
            }
        }
        
        public static string IdErrWorldRequiresAnMS1ForMultiworld {
            get {
                return ResourceManager.GetString("IdErrWorldRequiresAnMS1ForMultiworld", resourceCulture);
            }
        }
        
        public static string IdErrWorldRequiresAtLeastOneAudioInputOrAudioOutputDevice {
            get {
                return ResourceManager.GetString("IdErrWorldRequiresAtLeastOneAudioInputOrAudioOutputDevice", resourceCulture);
            }
        }
        
        public static string IdErrWorldWithAnLSIMustHaveAtLeastOneAmplifier {
            get {
                return ResourceManager.GetString("IdErrWorldWithAnLSIMustHaveAtLeastOneAmplifier", resourceCulture);
            }
        }
        
        public static string IdErrWorldWithoutMS1RequiresAtLeastOneAudioInputDevice {
            get {
                return ResourceManager.GetString("IdErrWorldWithoutMS1RequiresAtLeastOneAudioInputDevice", resourceCulture);
            }
        }
        
        public static string IdErrWorldWithoutMS1RequiresAtLeastOneAudioOutputDevice {
            get {
                return ResourceManager.GetString("IdErrWorldWithoutMS1RequiresAtLeastOneAudioOutputDevice", resourceCulture);
            }
        }
        
        public static string IdErrWR1MustHaveZone {
            get {
                return ResourceManager.GetString("IdErrWR1MustHaveZone", resourceCulture);
            }
        }
        
        public static string IdErrXPath {
            get {
                return ResourceManager.GetString("IdErrXPath", resourceCulture);
            }
        }
        
        public static string IdErrZeroNotValidId {
            get {
                return ResourceManager.GetString("IdErrZeroNotValidId", resourceCulture);
            }
        }
        
        public static string IdErrZoneMustNotHaveMoreThanBackgroundSources {
            get {
                return ResourceManager.GetString("IdErrZoneMustNotHaveMoreThanBackgroundSources", resourceCulture);
            }
        }
        
        public static string IdEtap {
            get {
                return ResourceManager.GetString("IdEtap", resourceCulture);
            }
        }
        
        public static string IdEtapUsers {
            get {
                return ResourceManager.GetString("IdEtapUsers", resourceCulture);
            }
        }
        
        public static string IdEthernet {
            get {
                return ResourceManager.GetString("IdEthernet", resourceCulture);
            }
        }
        
        public static string IdEthernetFault {
            get {
                return ResourceManager.GetString("IdEthernetFault", resourceCulture);
            }
        }
        
        public static string IdEthernetSpeed {
            get {
                return ResourceManager.GetString("IdEthernetSpeed", resourceCulture);
            }
        }
        
        public static string IdEvacuate {
            get {
                return ResourceManager.GetString("IdEvacuate", resourceCulture);
            }
        }
        
        public static string IdEvacuateStateEmergencyMessage {
            get {
                return ResourceManager.GetString("IdEvacuateStateEmergencyMessage", resourceCulture);
            }
        }
        
        public static string IdEven {
            get {
                return ResourceManager.GetString("IdEven", resourceCulture);
            }
        }
        
        public static string IdEventBehaviour {
            get {
                return ResourceManager.GetString("IdEventBehaviour", resourceCulture);
            }
        }
        
        public static string IdEventBehaviourPageDescription {
            get {
                return ResourceManager.GetString("IdEventBehaviourPageDescription", resourceCulture);
            }
        }
        
        public static string IdEventBehaviourPageHeading {
            get {
                return ResourceManager.GetString("IdEventBehaviourPageHeading", resourceCulture);
            }
        }
        
        public static string IdEventDate {
            get {
                return ResourceManager.GetString("IdEventDate", resourceCulture);
            }
        }
        
        public static string IdEventHasNotBeenAllocated {
            get {
                return ResourceManager.GetString("IdEventHasNotBeenAllocated", resourceCulture);
            }
        }
        
        public static string IdEventLevel {
            get {
                return ResourceManager.GetString("IdEventLevel", resourceCulture);
            }
        }
        
        public static string IdEventOccurence {
            get {
                return ResourceManager.GetString("IdEventOccurence", resourceCulture);
            }
        }
        
        public static string IdEventOccurencePageDescription {
            get {
                return ResourceManager.GetString("IdEventOccurencePageDescription", resourceCulture);
            }
        }
        
        public static string IdEventOccurencePageHeading {
            get {
                return ResourceManager.GetString("IdEventOccurencePageHeading", resourceCulture);
            }
        }
        
        public static string IdEventOccurrence {
            get {
                return ResourceManager.GetString("IdEventOccurrence", resourceCulture);
            }
        }
        
        public static string IdEventTimeFrame {
            get {
                return ResourceManager.GetString("IdEventTimeFrame", resourceCulture);
            }
        }
        
        public static string IdEventTimeFramePageDescription {
            get {
                return ResourceManager.GetString("IdEventTimeFramePageDescription", resourceCulture);
            }
        }
        
        public static string IdEventTimeFramePageHeading {
            get {
                return ResourceManager.GetString("IdEventTimeFramePageHeading", resourceCulture);
            }
        }
        
        public static string IdEventType {
            get {
                return ResourceManager.GetString("IdEventType", resourceCulture);
            }
        }
        
        public static string IdEvery {
            get {
                return ResourceManager.GetString("IdEvery", resourceCulture);
            }
        }
        
        public static string IdEveryDay {
            get {
                return ResourceManager.GetString("IdEveryDay", resourceCulture);
            }
        }
        
        public static string IdEveryMonth {
            get {
                return ResourceManager.GetString("IdEveryMonth", resourceCulture);
            }
        }
        
        public static string IdEveryWeek {
            get {
                return ResourceManager.GetString("IdEveryWeek", resourceCulture);
            }
        }
        
        public static string IdEveryWeekend {
            get {
                return ResourceManager.GetString("IdEveryWeekend", resourceCulture);
            }
        }
        
        public static string IdEWS10 {
            get {
                return ResourceManager.GetString("IdEWS10", resourceCulture);
            }
        }
        
        public static string IdEWS10Apply {
            get {
                return ResourceManager.GetString("IdEWS10Apply", resourceCulture);
            }
        }
        
        public static string IdEWS10ApplyDesc {
            get {
                return ResourceManager.GetString("IdEWS10ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdEWS10ConfigTitle {
            get {
                return ResourceManager.GetString("IdEWS10ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdEWS4 {
            get {
                return ResourceManager.GetString("IdEWS4", resourceCulture);
            }
        }
        
        public static string IdEWS4Apply {
            get {
                return ResourceManager.GetString("IdEWS4Apply", resourceCulture);
            }
        }
        
        public static string IdEWS4ApplyDesc {
            get {
                return ResourceManager.GetString("IdEWS4ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdEWS4ConfigTitle {
            get {
                return ResourceManager.GetString("IdEWS4ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdExceptionOccurred {
            get {
                return ResourceManager.GetString("IdExceptionOccurred", resourceCulture);
            }
        }
        
        public static string IdExceptionRequest {
            get {
                return ResourceManager.GetString("IdExceptionRequest", resourceCulture);
            }
        }
        
        public static string IdExit {
            get {
                return ResourceManager.GetString("IdExit", resourceCulture);
            }
        }
        
        public static string IdExpand {
            get {
                return ResourceManager.GetString("IdExpand", resourceCulture);
            }
        }
        
        public static string IdExpandAll {
            get {
                return ResourceManager.GetString("IdExpandAll", resourceCulture);
            }
        }
        
        public static string IdExplorerViews {
            get {
                return ResourceManager.GetString("IdExplorerViews", resourceCulture);
            }
        }
        
        public static string IdExport {
            get {
                return ResourceManager.GetString("IdExport", resourceCulture);
            }
        }
        
        public static string IdExporting {
            get {
                return ResourceManager.GetString("IdExporting", resourceCulture);
            }
        }
        
        public static string IdExportingAudioOnly {
            get {
                return ResourceManager.GetString("IdExportingAudioOnly", resourceCulture);
            }
        }
        
        public static string IdExportingToZip {
            get {
                return ResourceManager.GetString("IdExportingToZip", resourceCulture);
            }
        }
        
        public static string IdExportProject {
            get {
                return ResourceManager.GetString("IdExportProject", resourceCulture);
            }
        }
        
        public static string IdExportProjectAndAudioDesc {
            get {
                return ResourceManager.GetString("IdExportProjectAndAudioDesc", resourceCulture);
            }
        }
        
        public static string IdExportToFile {
            get {
                return ResourceManager.GetString("IdExportToFile", resourceCulture);
            }
        }
        
        public static string IdExportZip {
            get {
                return ResourceManager.GetString("IdExportZip", resourceCulture);
            }
        }
        
        public static string IdExtension {
            get {
                return ResourceManager.GetString("IdExtension", resourceCulture);
            }
        }
        
        public static string IdExtensionConflictDetected {
            get {
                return ResourceManager.GetString("IdExtensionConflictDetected", resourceCulture);
            }
        }
        
        public static string IdExtensionNumber {
            get {
                return ResourceManager.GetString("IdExtensionNumber", resourceCulture);
            }
        }
        
        public static string IdExtensionNumberExplanation {
            get {
                return ResourceManager.GetString("IdExtensionNumberExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionConferenceSynchronisationExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionConferenceSynchronisationExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionContinuousPagingExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionContinuousPagingExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionHangUpExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionHangUpExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionMappedPageCodeExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionMappedPageCodeExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionPageNowPromptExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionPageNowPromptExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionPageRecordedPromptExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionPageRecordedPromptExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionPagingModeExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionPagingModeExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionPinAccessExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionPinAccessExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionRingCountExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionRingCountExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensionOptions {
            get {
                return ResourceManager.GetString("IdExtensionOptions", resourceCulture);
            }
        }
        
        public static string IdExtensionOptionWelcomePromptExplanation {
            get {
                return ResourceManager.GetString("IdExtensionOptionWelcomePromptExplanation", resourceCulture);
            }
        }
        
        public static string IdExtensions {
            get {
                return ResourceManager.GetString("IdExtensions", resourceCulture);
            }
        }
        
        public static string IdExtensionSetup {
            get {
                return ResourceManager.GetString("IdExtensionSetup", resourceCulture);
            }
        }
        
        public static string IdExtensionWizard {
            get {
                return ResourceManager.GetString("IdExtensionWizard", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardBaseExtensionNumberLabel {
            get {
                return ResourceManager.GetString("IdExtensionWizardBaseExtensionNumberLabel", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardFinalPageInstruction {
            get {
                return ResourceManager.GetString("IdExtensionWizardFinalPageInstruction", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardFinalPageInstructionDetails {
            get {
                return ResourceManager.GetString("IdExtensionWizardFinalPageInstructionDetails", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardInvalidBaseExtensionNumber {
            get {
                return ResourceManager.GetString("IdExtensionWizardInvalidBaseExtensionNumber", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardNoPageCodeSelected {
            get {
                return ResourceManager.GetString("IdExtensionWizardNoPageCodeSelected", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardNoSupportedPageCode {
            get {
                return ResourceManager.GetString("IdExtensionWizardNoSupportedPageCode", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardWelcomePageInstruction {
            get {
                return ResourceManager.GetString("IdExtensionWizardWelcomePageInstruction", resourceCulture);
            }
        }
        
        public static string IdExtensionWizardWelcomePageInstructionDetails {
            get {
                return ResourceManager.GetString("IdExtensionWizardWelcomePageInstructionDetails", resourceCulture);
            }
        }
        
        public static string IdExtractConfigFromSystem {
            get {
                return ResourceManager.GetString("IdExtractConfigFromSystem", resourceCulture);
            }
        }
        
        public static string IdExtractConfigFromSystemDesc {
            get {
                return ResourceManager.GetString("IdExtractConfigFromSystemDesc", resourceCulture);
            }
        }
        
        public static string IdExtractingPackageInfo {
            get {
                return ResourceManager.GetString("IdExtractingPackageInfo", resourceCulture);
            }
        }
        
        public static string IdExtractionCannotProceedAsTheUniverseStructureIsInvalid {
            get {
                return ResourceManager.GetString("IdExtractionCannotProceedAsTheUniverseStructureIsInvalid", resourceCulture);
            }
        }
        
        public static string IdExtractionComplete {
            get {
                return ResourceManager.GetString("IdExtractionComplete", resourceCulture);
            }
        }
        
        public static string IdExtractionDetails {
            get {
                return ResourceManager.GetString("IdExtractionDetails", resourceCulture);
            }
        }
        
        public static string IdExtractionIsCompleteNoConfigurationToAcquire {
            get {
                return ResourceManager.GetString("IdExtractionIsCompleteNoConfigurationToAcquire", resourceCulture);
            }
        }
        
        public static string IdFailed {
            get {
                return ResourceManager.GetString("IdFailed", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireAudioFilesFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireAudioFilesFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireEmailNotificationConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireEmailNotificationConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireInterworldCompressionFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireInterworldCompressionFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireLiveInterworldPagingConfigFileFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireLiveInterworldPagingConfigFileFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireNonTeltetiaDeviceConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireNonTeltetiaDeviceConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireNurseCallConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireNurseCallConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireRS232ConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireRS232ConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireScheduleFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireScheduleFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireTTSSequenceListFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireTTSSequenceListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireVoIPConfigListFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireVoIPConfigListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireVTPAudioFileListFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireVTPAudioFileListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToAcquireVTPUserListFrom {
            get {
                return ResourceManager.GetString("IdFailedToAcquireVTPUserListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToCopyToClipboard {
            get {
                return ResourceManager.GetString("IdFailedToCopyToClipboard", resourceCulture);
            }
        }
        
        public static string IdFailedToCreateProject {
            get {
                return ResourceManager.GetString("IdFailedToCreateProject", resourceCulture);
            }
        }
        
        public static string IdFailedToLoadSpeakerEqSettings {
            get {
                return ResourceManager.GetString("IdFailedToLoadSpeakerEqSettings", resourceCulture);
            }
        }
        
        public static string IdFailedToOpenProject {
            get {
                return ResourceManager.GetString("IdFailedToOpenProject", resourceCulture);
            }
        }
        
        public static string IdFailedToOpenWindowsExplorer {
            get {
                return ResourceManager.GetString("IdFailedToOpenWindowsExplorer", resourceCulture);
            }
        }
        
        public static string IdFailedToParseEmailNotificationConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseEmailNotificationConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseInterworldCompressionFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseInterworldCompressionFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseLiveInterworldPagingConfigFileFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseLiveInterworldPagingConfigFileFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseNonTeltetiaDeviceConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseNonTeltetiaDeviceConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseNurseCallConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseNurseCallConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseRS232ConfigFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseRS232ConfigFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseScheduleFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseScheduleFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseTTSSequenceListFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseTTSSequenceListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseVoIPConfigListFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseVoIPConfigListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseVTPAudioFileListFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseVTPAudioFileListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToParseVTPUserListFrom {
            get {
                return ResourceManager.GetString("IdFailedToParseVTPUserListFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveAudioFileInformationForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveAudioFileInformationForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveConfigBlocksForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveConfigBlocksForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveConfigBlocksFrom {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveConfigBlocksFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveConfigVerionInfoFor {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveConfigVerionInfoFor", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveETAPUsersForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveETAPUsersForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveLogFromTTS1 {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveLogFromTTS1", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveRCBFor {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveRCBFor", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveRootConfigBlocksForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveRootConfigBlocksForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveRootConfigBlocksFrom {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveRootConfigBlocksFrom", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveScheduleForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveScheduleForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveSystemLogFromMS1 {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveSystemLogFromMS1", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveTTSSequencesForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveTTSSequencesForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveVoIPLogFromMS1 {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveVoIPLogFromMS1", resourceCulture);
            }
        }
        
        public static string IdFailedToRetrieveVOIPPromptsForWorld {
            get {
                return ResourceManager.GetString("IdFailedToRetrieveVOIPPromptsForWorld", resourceCulture);
            }
        }
        
        public static string IdFailedToSaveLogFromTTS1 {
            get {
                return ResourceManager.GetString("IdFailedToSaveLogFromTTS1", resourceCulture);
            }
        }
        
        public static string IdFailedToSavePreset {
            get {
                return ResourceManager.GetString("IdFailedToSavePreset", resourceCulture);
            }
        }
        
        public static string IdFailedToSaveProject {
            get {
                return ResourceManager.GetString("IdFailedToSaveProject", resourceCulture);
            }
        }
        
        public static string IdFailedToSaveSystemLogFromMS1 {
            get {
                return ResourceManager.GetString("IdFailedToSaveSystemLogFromMS1", resourceCulture);
            }
        }
        
        public static string IdFailedToSaveVoIPLogFromMS1 {
            get {
                return ResourceManager.GetString("IdFailedToSaveVoIPLogFromMS1", resourceCulture);
            }
        }
        
        public static string IdFailedToUpdateConfigurationFor {
            get {
                return ResourceManager.GetString("IdFailedToUpdateConfigurationFor", resourceCulture);
            }
        }
        
        public static string IdFailedToUpdateSchedulerConfig {
            get {
                return ResourceManager.GetString("IdFailedToUpdateSchedulerConfig", resourceCulture);
            }
        }
        
        public static string IdFailedValidationMsg {
            get {
                return ResourceManager.GetString("IdFailedValidationMsg", resourceCulture);
            }
        }
        
        public static string IdFailover {
            get {
                return ResourceManager.GetString("IdFailover", resourceCulture);
            }
        }
        
        public static string IdFailoverAlarmsAndLogging {
            get {
                return ResourceManager.GetString("IdFailoverAlarmsAndLogging", resourceCulture);
            }
        }
        
        public static string IdFailoverChannelFaultInputs {
            get {
                return ResourceManager.GetString("IdFailoverChannelFaultInputs", resourceCulture);
            }
        }
        
        public static string IdFailoverControlState {
            get {
                return ResourceManager.GetString("IdFailoverControlState", resourceCulture);
            }
        }
        
        public static string IdFailoverDevice {
            get {
                return ResourceManager.GetString("IdFailoverDevice", resourceCulture);
            }
        }
        
        public static string IdFailoverLevelLiveControl {
            get {
                return ResourceManager.GetString("IdFailoverLevelLiveControl", resourceCulture);
            }
        }
        
        public static string IdFailoverMode {
            get {
                return ResourceManager.GetString("IdFailoverMode", resourceCulture);
            }
        }
        
        public static string IdFailoverNotConfigured {
            get {
                return ResourceManager.GetString("IdFailoverNotConfigured", resourceCulture);
            }
        }
        
        public static string IdFailoverPageActiveRelayState {
            get {
                return ResourceManager.GetString("IdFailoverPageActiveRelayState", resourceCulture);
            }
        }
        
        public static string IdFailoverTesting {
            get {
                return ResourceManager.GetString("IdFailoverTesting", resourceCulture);
            }
        }
        
        public static string IdFailoverWasUnableToBeTriggered {
            get {
                return ResourceManager.GetString("IdFailoverWasUnableToBeTriggered", resourceCulture);
            }
        }
        
        public static string IdFailoverWasUnableToBeTriggeredAsTheDeviceHasAlreadyFailedOver {
            get {
                return ResourceManager.GetString("IdFailoverWasUnableToBeTriggeredAsTheDeviceHasAlreadyFailedOver", resourceCulture);
            }
        }
        
        public static string IdFailoverWasUnableToBeTriggeredAsTheDeviceIsNotCorrectlyConfigured {
            get {
                return ResourceManager.GetString("IdFailoverWasUnableToBeTriggeredAsTheDeviceIsNotCorrectlyConfigured", resourceCulture);
            }
        }
        
        public static string IdFailoverWasUnableToBeTriggeredAsTheDeviceWasBusy {
            get {
                return ResourceManager.GetString("IdFailoverWasUnableToBeTriggeredAsTheDeviceWasBusy", resourceCulture);
            }
        }
        
        public static string IdFalse {
            get {
                return ResourceManager.GetString("IdFalse", resourceCulture);
            }
        }
        
        public static string IdFanSpeed {
            get {
                return ResourceManager.GetString("IdFanSpeed", resourceCulture);
            }
        }
        
        public static string IdFanStuckRotor {
            get {
                return ResourceManager.GetString("IdFanStuckRotor", resourceCulture);
            }
        }
        
        public static string IdFastRetransmit {
            get {
                return ResourceManager.GetString("IdFastRetransmit", resourceCulture);
            }
        }
    }
}
