namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdTargetExtra {
            get {
                return ResourceManager.GetString("IdTargetExtra", resourceCulture);
            }
        }
        
        public static string IdTargetLevel {
            get {
                return ResourceManager.GetString("IdTargetLevel", resourceCulture);
            }
        }
        
        public static string IdTargetWorldSelection {
            get {
                return ResourceManager.GetString("IdTargetWorldSelection", resourceCulture);
            }
        }
        
        public static string IdTCP {
            get {
                return ResourceManager.GetString("IdTCP", resourceCulture);
            }
        }
        
        public static string IdTCPAndRS232Local {
            get {
                return ResourceManager.GetString("IdTCPAndRS232Local", resourceCulture);
            }
        }
        
        public static string IdTCPConnectionNamesMustBeUnique {
            get {
                return ResourceManager.GetString("IdTCPConnectionNamesMustBeUnique", resourceCulture);
            }
        }
        
        public static string IdTCPConnectionNamesMustNotBeEmpty {
            get {
                return ResourceManager.GetString("IdTCPConnectionNamesMustNotBeEmpty", resourceCulture);
            }
        }
        
        public static string IdTCPConnections {
            get {
                return ResourceManager.GetString("IdTCPConnections", resourceCulture);
            }
        }
        
        public static string IdTCPIPProtocol {
            get {
                return ResourceManager.GetString("IdTCPIPProtocol", resourceCulture);
            }
        }
        
        public static string IdTCPOnly {
            get {
                return ResourceManager.GetString("IdTCPOnly", resourceCulture);
            }
        }
        
        public static string IdTelcoDeviceAudioCapacityUsageExceedsLimit {
            get {
                return ResourceManager.GetString("IdTelcoDeviceAudioCapacityUsageExceedsLimit", resourceCulture);
            }
        }
        
        public static string IdTelcoDeviceVoicePromptAudioFileNotAssigned {
            get {
                return ResourceManager.GetString("IdTelcoDeviceVoicePromptAudioFileNotAssigned", resourceCulture);
            }
        }
        
        public static string IdTelcoDeviceWithSystemMuteAssignedRestriction {
            get {
                return ResourceManager.GetString("IdTelcoDeviceWithSystemMuteAssignedRestriction", resourceCulture);
            }
        }
        
        public static string IdTelcoLineMoreThanOneAutoRepeatingPagesAreAssigned {
            get {
                return ResourceManager.GetString("IdTelcoLineMoreThanOneAutoRepeatingPagesAreAssigned", resourceCulture);
            }
        }
        
        public static string IdTelcoLineMustHaveaAPreambleSetForPriorityUsed {
            get {
                return ResourceManager.GetString("IdTelcoLineMustHaveaAPreambleSetForPriorityUsed", resourceCulture);
            }
        }
        
        public static string IdTelephonePrompts {
            get {
                return ResourceManager.GetString("IdTelephonePrompts", resourceCulture);
            }
        }
        
        public static string IdTemperature {
            get {
                return ResourceManager.GetString("IdTemperature", resourceCulture);
            }
        }
        
        public static string IdTemplateSettings {
            get {
                return ResourceManager.GetString("IdTemplateSettings", resourceCulture);
            }
        }
        
        public static string IdTesiraOneCard {
            get {
                return ResourceManager.GetString("IdTesiraOneCard", resourceCulture);
            }
        }
        
        public static string IdTesiraTwoCards {
            get {
                return ResourceManager.GetString("IdTesiraTwoCards", resourceCulture);
            }
        }
        
        public static string IdTest {
            get {
                return ResourceManager.GetString("IdTest", resourceCulture);
            }
        }
        
        public static string IdTestAlarm {
            get {
                return ResourceManager.GetString("IdTestAlarm", resourceCulture);
            }
        }
        
        public static string IdTestCount {
            get {
                return ResourceManager.GetString("IdTestCount", resourceCulture);
            }
        }
        
        public static string IdTestPeriodEndTime {
            get {
                return ResourceManager.GetString("IdTestPeriodEndTime", resourceCulture);
            }
        }
        
        public static string IdTestPeriodStartTime {
            get {
                return ResourceManager.GetString("IdTestPeriodStartTime", resourceCulture);
            }
        }
        
        public static string IdText {
            get {
                return ResourceManager.GetString("IdText", resourceCulture);
            }
        }
        
        public static string IdTextAssignment {
            get {
                return ResourceManager.GetString("IdTextAssignment", resourceCulture);
            }
        }
        
        public static string IdTextAttribute {
            get {
                return ResourceManager.GetString("IdTextAttribute", resourceCulture);
            }
        }
        
        public static string IdTextElement {
            get {
                return ResourceManager.GetString("IdTextElement", resourceCulture);
            }
        }
        
        public static string IdTextFromField {
            get {
                return ResourceManager.GetString("IdTextFromField", resourceCulture);
            }
        }
        
        public static string IdTextMode {
            get {
                return ResourceManager.GetString("IdTextMode", resourceCulture);
            }
        }
        
        public static string IdTextOptions {
            get {
                return ResourceManager.GetString("IdTextOptions", resourceCulture);
            }
        }
        
        public static string IdTextRange {
            get {
                return ResourceManager.GetString("IdTextRange", resourceCulture);
            }
        }
        
        public static string IdTFTPServerAddress {
            get {
                return ResourceManager.GetString("IdTFTPServerAddress", resourceCulture);
            }
        }
        
        public static string IdTFTPServerMode {
            get {
                return ResourceManager.GetString("IdTFTPServerMode", resourceCulture);
            }
        }
        
        public static string IdTheAmplifierDidNotRespondToTheFailoverTriggerRequest {
            get {
                return ResourceManager.GetString("IdTheAmplifierDidNotRespondToTheFailoverTriggerRequest", resourceCulture);
            }
        }
        
        public static string IdTheAmplifierDidNotRespondToTheStartAutocharacterisation {
            get {
                return ResourceManager.GetString("IdTheAmplifierDidNotRespondToTheStartAutocharacterisation", resourceCulture);
            }
        }
        
        public static string IdTheAmplifierDidNotRespondToTheStopAutocharacterisation {
            get {
                return ResourceManager.GetString("IdTheAmplifierDidNotRespondToTheStopAutocharacterisation", resourceCulture);
            }
        }
        
        public static string IdTheAudioFileRepositoryAlreadyContainsAFileNamed {
            get {
                return ResourceManager.GetString("IdTheAudioFileRepositoryAlreadyContainsAFileNamed", resourceCulture);
            }
        }
        
        public static string IdTheDeviceDidntRespondToTheRequest {
            get {
                return ResourceManager.GetString("IdTheDeviceDidntRespondToTheRequest", resourceCulture);
            }
        }
        
        public static string IdTheFollowingFilesWereUnableToBeAdded {
            get {
                return ResourceManager.GetString("IdTheFollowingFilesWereUnableToBeAdded", resourceCulture);
            }
        }
        
        public static string IdTheNumberOfInstantOnPagingSourcesExceedsTheMaximumNumberOfSimultaneousPagesAllowedInATeltetiaWorld {
            get {
                return ResourceManager.GetString("IdTheNumberOfInstantOnPagingSourcesExceedsTheMaximumNumberOfSimultaneousPagesAllowedI" +
                        "nATeltetiaWorld", resourceCulture);
            }
        }
        
        public static string IdTheProjectAlreadyExists {
            get {
                return ResourceManager.GetString("IdTheProjectAlreadyExists", resourceCulture);
            }
        }
        
        public static string IdTheProjectDoesNotNeedCompilation {
            get {
                return ResourceManager.GetString("IdTheProjectDoesNotNeedCompilation", resourceCulture);
            }
        }
        
        public static string IdThereAreAudioFilesInTheProjectThatCannotBeFoundOnline {
            get {
                return ResourceManager.GetString("IdThereAreAudioFilesInTheProjectThatCannotBeFoundOnline", resourceCulture);
            }
        }
        
        public static string IdThermal {
            get {
                return ResourceManager.GetString("IdThermal", resourceCulture);
            }
        }
        
        public static string IdTheSelectedLevelWouldCauseNormalisationToClipTheCurrentAudioFile {
            get {
                return ResourceManager.GetString("IdTheSelectedLevelWouldCauseNormalisationToClipTheCurrentAudioFile", resourceCulture);
            }
        }
        
        public static string IdTheSimultaneousPagingCapabilityIsInsufficientToSupportEmergencyPaging {
            get {
                return ResourceManager.GetString("IdTheSimultaneousPagingCapabilityIsInsufficientToSupportEmergencyPaging", resourceCulture);
            }
        }
        
        public static string IdTheStateOfTheAudioFileRepositoryCannotBeDeterminedUntilAProjectIsOpened {
            get {
                return ResourceManager.GetString("IdTheStateOfTheAudioFileRepositoryCannotBeDeterminedUntilAProjectIsOpened", resourceCulture);
            }
        }
        
        public static string IdTheStatusInOfThisVI8IsBeingUsedFor {
            get {
                return ResourceManager.GetString("IdTheStatusInOfThisVI8IsBeingUsedFor", resourceCulture);
            }
        }
        
        public static string IdTheStatusOutOfThisVI8IsConnectedTo {
            get {
                return ResourceManager.GetString("IdTheStatusOutOfThisVI8IsConnectedTo", resourceCulture);
            }
        }
        
        public static string IdThirdLastWeek {
            get {
                return ResourceManager.GetString("IdThirdLastWeek", resourceCulture);
            }
        }
        
        public static string IdThirdWeek {
            get {
                return ResourceManager.GetString("IdThirdWeek", resourceCulture);
            }
        }
        
        public static string IdThisAddressIsOnlyUsedToCommunicateWithTheMS1 {
            get {
                return ResourceManager.GetString("IdThisAddressIsOnlyUsedToCommunicateWithTheMS1", resourceCulture);
            }
        }
        
        public static string IdThisAudiaBackgroundInputWasDiscoveredViaAConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdThisAudiaBackgroundInputWasDiscoveredViaAConfigurationExtraction", resourceCulture);
            }
        }
        
        public static string IdThisControlHandleWasDiscoveredViaAConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdThisControlHandleWasDiscoveredViaAConfigurationExtraction", resourceCulture);
            }
        }
        
        public static string IdThisDialogContainsUnsavedChanges {
            get {
                return ResourceManager.GetString("IdThisDialogContainsUnsavedChanges", resourceCulture);
            }
        }
        
        public static string IdThisEventWill {
            get {
                return ResourceManager.GetString("IdThisEventWill", resourceCulture);
            }
        }
        
        public static string IdThisEventWillRepeatEvery {
            get {
                return ResourceManager.GetString("IdThisEventWillRepeatEvery", resourceCulture);
            }
        }
        
        public static string IdThisMonth {
            get {
                return ResourceManager.GetString("IdThisMonth", resourceCulture);
            }
        }
        
        public static string IdThisWeek {
            get {
                return ResourceManager.GetString("IdThisWeek", resourceCulture);
            }
        }
        
        public static string IdThisWorldContainsALargeMasterSlaveSystemAndSupportHasNotBeenEnabled {
            get {
                return ResourceManager.GetString("IdThisWorldContainsALargeMasterSlaveSystemAndSupportHasNotBeenEnabled", resourceCulture);
            }
        }
        
        public static string IdThisWorldWasDiscoveredViaAConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdThisWorldWasDiscoveredViaAConfigurationExtraction", resourceCulture);
            }
        }
        
        public static string IdThisZoneWasDiscoveredViaAConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdThisZoneWasDiscoveredViaAConfigurationExtraction", resourceCulture);
            }
        }
        
        public static string IdThree2One {
            get {
                return ResourceManager.GetString("IdThree2One", resourceCulture);
            }
        }
        
        public static string IdThreeHundredWatts {
            get {
                return ResourceManager.GetString("IdThreeHundredWatts", resourceCulture);
            }
        }
        
        public static string IdThreshold {
            get {
                return ResourceManager.GetString("IdThreshold", resourceCulture);
            }
        }
        
        public static string IdThresholdHigh {
            get {
                return ResourceManager.GetString("IdThresholdHigh", resourceCulture);
            }
        }
        
        public static string IdThresholdLow {
            get {
                return ResourceManager.GetString("IdThresholdLow", resourceCulture);
            }
        }
        
        public static string IdThursday {
            get {
                return ResourceManager.GetString("IdThursday", resourceCulture);
            }
        }
        
        public static string IdTile {
            get {
                return ResourceManager.GetString("IdTile", resourceCulture);
            }
        }
        
        public static string IdTileAll {
            get {
                return ResourceManager.GetString("IdTileAll", resourceCulture);
            }
        }
        
        public static string IdTileAllDesc {
            get {
                return ResourceManager.GetString("IdTileAllDesc", resourceCulture);
            }
        }
        
        public static string IdTime {
            get {
                return ResourceManager.GetString("IdTime", resourceCulture);
            }
        }
        
        public static string IdTimeSync {
            get {
                return ResourceManager.GetString("IdTimeSync", resourceCulture);
            }
        }
        
        public static string IdTimeSynchronisationInterval {
            get {
                return ResourceManager.GetString("IdTimeSynchronisationInterval", resourceCulture);
            }
        }
        
        public static string IdTimeSynchronisationMode {
            get {
                return ResourceManager.GetString("IdTimeSynchronisationMode", resourceCulture);
            }
        }
        
        public static string IdTimeZone {
            get {
                return ResourceManager.GetString("IdTimeZone", resourceCulture);
            }
        }
        
        public static string IdTiming {
            get {
                return ResourceManager.GetString("IdTiming", resourceCulture);
            }
        }
        
        public static string IdToAllEnabledLines {
            get {
                return ResourceManager.GetString("IdToAllEnabledLines", resourceCulture);
            }
        }
        
        public static string IdToday {
            get {
                return ResourceManager.GetString("IdToday", resourceCulture);
            }
        }
        
        public static string IdToggleControlOutput {
            get {
                return ResourceManager.GetString("IdToggleControlOutput", resourceCulture);
            }
        }
        
        public static string IdToggleStatesOnEmergencyEventsNotAllowed {
            get {
                return ResourceManager.GetString("IdToggleStatesOnEmergencyEventsNotAllowed", resourceCulture);
            }
        }
        
        public static string IdTolerance {
            get {
                return ResourceManager.GetString("IdTolerance", resourceCulture);
            }
        }
        
        public static string IdToLine {
            get {
                return ResourceManager.GetString("IdToLine", resourceCulture);
            }
        }
        
        public static string IdTone {
            get {
                return ResourceManager.GetString("IdTone", resourceCulture);
            }
        }
        
        public static string IdToneGenerator {
            get {
                return ResourceManager.GetString("IdToneGenerator", resourceCulture);
            }
        }
        
        public static string IdToneGeneratorFrequency {
            get {
                return ResourceManager.GetString("IdToneGeneratorFrequency", resourceCulture);
            }
        }
        
        public static string IdToneGeneratorTestInProgress {
            get {
                return ResourceManager.GetString("IdToneGeneratorTestInProgress", resourceCulture);
            }
        }
        
        public static string IdToneLevel {
            get {
                return ResourceManager.GetString("IdToneLevel", resourceCulture);
            }
        }
        
        public static string IdToneLevelIsConfiguredPerBand {
            get {
                return ResourceManager.GetString("IdToneLevelIsConfiguredPerBand", resourceCulture);
            }
        }
        
        public static string IdTones {
            get {
                return ResourceManager.GetString("IdTones", resourceCulture);
            }
        }
        
        public static string IdToneSettings {
            get {
                return ResourceManager.GetString("IdToneSettings", resourceCulture);
            }
        }
        
        public static string IdTools {
            get {
                return ResourceManager.GetString("IdTools", resourceCulture);
            }
        }
        
        public static string IdToolTipConferenceSynchronisationEnabled {
            get {
                return ResourceManager.GetString("IdToolTipConferenceSynchronisationEnabled", resourceCulture);
            }
        }
        
        public static string IdToolTipLivePagingRelatedOptions {
            get {
                return ResourceManager.GetString("IdToolTipLivePagingRelatedOptions", resourceCulture);
            }
        }
        
        public static string IdToolTipWelcomeOptionNotApplicable {
            get {
                return ResourceManager.GetString("IdToolTipWelcomeOptionNotApplicable", resourceCulture);
            }
        }
        
        public static string IdTooManyDevicesInWorldToBeImported {
            get {
                return ResourceManager.GetString("IdTooManyDevicesInWorldToBeImported", resourceCulture);
            }
        }
        
        public static string IdTooManyEmergencyAudioFiles {
            get {
                return ResourceManager.GetString("IdTooManyEmergencyAudioFiles", resourceCulture);
            }
        }
        
        public static string IdToS {
            get {
                return ResourceManager.GetString("IdToS", resourceCulture);
            }
        }
        
        public static string IdTotal {
            get {
                return ResourceManager.GetString("IdTotal", resourceCulture);
            }
        }
        
        public static string IdTotalChannelDerating {
            get {
                return ResourceManager.GetString("IdTotalChannelDerating", resourceCulture);
            }
        }
        
        public static string IdTrackNewMessages {
            get {
                return ResourceManager.GetString("IdTrackNewMessages", resourceCulture);
            }
        }
        
        public static string IdTransfer {
            get {
                return ResourceManager.GetString("IdTransfer", resourceCulture);
            }
        }
        
        public static string IdTransmissionPath {
            get {
                return ResourceManager.GetString("IdTransmissionPath", resourceCulture);
            }
        }
        
        public static string IdTransmissionPathFault {
            get {
                return ResourceManager.GetString("IdTransmissionPathFault", resourceCulture);
            }
        }
        
        public static string IdTransmitChannels {
            get {
                return ResourceManager.GetString("IdTransmitChannels", resourceCulture);
            }
        }
        
        public static string IdTransmitPageAfterHangUp {
            get {
                return ResourceManager.GetString("IdTransmitPageAfterHangUp", resourceCulture);
            }
        }
        
        public static string IdTransmitted {
            get {
                return ResourceManager.GetString("IdTransmitted", resourceCulture);
            }
        }
        
        public static string IdTransmitterAssignment {
            get {
                return ResourceManager.GetString("IdTransmitterAssignment", resourceCulture);
            }
        }
        
        public static string IdTransport {
            get {
                return ResourceManager.GetString("IdTransport", resourceCulture);
            }
        }
        
        public static string IdTriggerFailover {
            get {
                return ResourceManager.GetString("IdTriggerFailover", resourceCulture);
            }
        }
        
        public static string IdTriggerScheduledTest {
            get {
                return ResourceManager.GetString("IdTriggerScheduledTest", resourceCulture);
            }
        }
        
        public static string IdTrue {
            get {
                return ResourceManager.GetString("IdTrue", resourceCulture);
            }
        }
        
        public static string IdTrust {
            get {
                return ResourceManager.GetString("IdTrust", resourceCulture);
            }
        }
        
        public static string IdTryProgramAudioFirst {
            get {
                return ResourceManager.GetString("IdTryProgramAudioFirst", resourceCulture);
            }
        }
        
        public static string IdTTL {
            get {
                return ResourceManager.GetString("IdTTL", resourceCulture);
            }
        }
        
        public static string IdTTS1 {
            get {
                return ResourceManager.GetString("IdTTS1", resourceCulture);
            }
        }
        
        public static string IdTTS1Apply {
            get {
                return ResourceManager.GetString("IdTTS1Apply", resourceCulture);
            }
        }
        
        public static string IdTTS1ApplyDesc {
            get {
                return ResourceManager.GetString("IdTTS1ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdTTS1Configuration {
            get {
                return ResourceManager.GetString("IdTTS1Configuration", resourceCulture);
            }
        }
        
        public static string IdTTS1e {
            get {
                return ResourceManager.GetString("IdTTS1e", resourceCulture);
            }
        }
        
        public static string IdTTS1ExistsInAnotherWorld {
            get {
                return ResourceManager.GetString("IdTTS1ExistsInAnotherWorld", resourceCulture);
            }
        }
        
        public static string IdTTS1FirmwareUpdateWarning {
            get {
                return ResourceManager.GetString("IdTTS1FirmwareUpdateWarning", resourceCulture);
            }
        }
        
        public static string IdTTS1FirmwareUpdateWarningTitle {
            get {
                return ResourceManager.GetString("IdTTS1FirmwareUpdateWarningTitle", resourceCulture);
            }
        }
        
        public static string IdTTS1HasNurseCallEnabledButNoRules {
            get {
                return ResourceManager.GetString("IdTTS1HasNurseCallEnabledButNoRules", resourceCulture);
            }
        }
        
        public static string IdTTS1Hosts {
            get {
                return ResourceManager.GetString("IdTTS1Hosts", resourceCulture);
            }
        }
        
        public static string IdTTS1IPAddressInvalid {
            get {
                return ResourceManager.GetString("IdTTS1IPAddressInvalid", resourceCulture);
            }
        }
        
        public static string IdTTS1s {
            get {
                return ResourceManager.GetString("IdTTS1s", resourceCulture);
            }
        }
        
        public static string IdTTS1sRequireAnMS1ForMessagePlayback {
            get {
                return ResourceManager.GetString("IdTTS1sRequireAnMS1ForMessagePlayback", resourceCulture);
            }
        }
        
        public static string IdTTS1sRequireAValidTTSSequencesList {
            get {
                return ResourceManager.GetString("IdTTS1sRequireAValidTTSSequencesList", resourceCulture);
            }
        }
        
        public static string IdTTS1Voice {
            get {
                return ResourceManager.GetString("IdTTS1Voice", resourceCulture);
            }
        }
        
        public static string IdTTS1VoiceRequired {
            get {
                return ResourceManager.GetString("IdTTS1VoiceRequired", resourceCulture);
            }
        }
        
        public static string IdTTS1Voices {
            get {
                return ResourceManager.GetString("IdTTS1Voices", resourceCulture);
            }
        }
        
        public static string IdTTS2 {
            get {
                return ResourceManager.GetString("IdTTS2", resourceCulture);
            }
        }
        
        public static string IdTTS2VoiceRequired {
            get {
                return ResourceManager.GetString("IdTTS2VoiceRequired", resourceCulture);
            }
        }
        
        public static string IdTTSConfigTitle {
            get {
                return ResourceManager.GetString("IdTTSConfigTitle", resourceCulture);
            }
        }
        
        public static string IdTTSConfiguration {
            get {
                return ResourceManager.GetString("IdTTSConfiguration", resourceCulture);
            }
        }
        
        public static string IdTTSEngine {
            get {
                return ResourceManager.GetString("IdTTSEngine", resourceCulture);
            }
        }
        
        public static string IdTTSFirmwareCannotBeDowngraded {
            get {
                return ResourceManager.GetString("IdTTSFirmwareCannotBeDowngraded", resourceCulture);
            }
        }
        
        public static string IdTTSIdMissmatch {
            get {
                return ResourceManager.GetString("IdTTSIdMissmatch", resourceCulture);
            }
        }
        
        public static string IdTTSLimit {
            get {
                return ResourceManager.GetString("IdTTSLimit", resourceCulture);
            }
        }
        
        public static string IdTTSRequestService {
            get {
                return ResourceManager.GetString("IdTTSRequestService", resourceCulture);
            }
        }
        
        public static string IdTTSs {
            get {
                return ResourceManager.GetString("IdTTSs", resourceCulture);
            }
        }
        
        public static string IdTTSSequence {
            get {
                return ResourceManager.GetString("IdTTSSequence", resourceCulture);
            }
        }
        
        public static string IdTTSSequences {
            get {
                return ResourceManager.GetString("IdTTSSequences", resourceCulture);
            }
        }
        
        public static string IdTTSSequenceWithDuplicateNameFound {
            get {
                return ResourceManager.GetString("IdTTSSequenceWithDuplicateNameFound", resourceCulture);
            }
        }
        
        public static string IdTTSVoiceConfiguration {
            get {
                return ResourceManager.GetString("IdTTSVoiceConfiguration", resourceCulture);
            }
        }
        
        public static string IdTTSVoiceManagement {
            get {
                return ResourceManager.GetString("IdTTSVoiceManagement", resourceCulture);
            }
        }
        
        public static string IdTuesday {
            get {
                return ResourceManager.GetString("IdTuesday", resourceCulture);
            }
        }
        
        public static string IdTwentyFiveVolts {
            get {
                return ResourceManager.GetString("IdTwentyFiveVolts", resourceCulture);
            }
        }
        
        public static string IdTwo {
            get {
                return ResourceManager.GetString("IdTwo", resourceCulture);
            }
        }
        
        public static string IdTwoHundredWatts {
            get {
                return ResourceManager.GetString("IdTwoHundredWatts", resourceCulture);
            }
        }
        
        public static string IdTwoWaySpeakerOpenBaffle {
            get {
                return ResourceManager.GetString("IdTwoWaySpeakerOpenBaffle", resourceCulture);
            }
        }
        
        public static string IdTwoWaySpeakerPortedEnclosure {
            get {
                return ResourceManager.GetString("IdTwoWaySpeakerPortedEnclosure", resourceCulture);
            }
        }
        
        public static string IdTXPathFault {
            get {
                return ResourceManager.GetString("IdTXPathFault", resourceCulture);
            }
        }
        
        public static string IdType {
            get {
                return ResourceManager.GetString("IdType", resourceCulture);
            }
        }
        
        public static string IdTypeColumn {
            get {
                return ResourceManager.GetString("IdTypeColumn", resourceCulture);
            }
        }
        
        public static string IdUInputForever {
            get {
                return ResourceManager.GetString("IdUInputForever", resourceCulture);
            }
        }
        
        public static string IdUnableToClearVoIPRoutesWouldYouLikeToRetry {
            get {
                return ResourceManager.GetString("IdUnableToClearVoIPRoutesWouldYouLikeToRetry", resourceCulture);
            }
        }
        
        public static string IdUnableToConnectToWorld {
            get {
                return ResourceManager.GetString("IdUnableToConnectToWorld", resourceCulture);
            }
        }
        
        public static string IdUnableToDetectPLDs {
            get {
                return ResourceManager.GetString("IdUnableToDetectPLDs", resourceCulture);
            }
        }
        
        public static string IdUnableToDisplayAutoRepeatMessageManager {
            get {
                return ResourceManager.GetString("IdUnableToDisplayAutoRepeatMessageManager", resourceCulture);
            }
        }
        
        public static string IdUnableToResetSystemFault {
            get {
                return ResourceManager.GetString("IdUnableToResetSystemFault", resourceCulture);
            }
        }
        
        public static string IdUnableToRetrieveAudioFileInformation {
            get {
                return ResourceManager.GetString("IdUnableToRetrieveAudioFileInformation", resourceCulture);
            }
        }
        
        public static string IdUnableToRetrieveUniverseConfiguration {
            get {
                return ResourceManager.GetString("IdUnableToRetrieveUniverseConfiguration", resourceCulture);
            }
        }
        
        public static string IdUnableToRetrieveWorldConfiguration {
            get {
                return ResourceManager.GetString("IdUnableToRetrieveWorldConfiguration", resourceCulture);
            }
        }
        
        public static string IdUnableToSendRequest {
            get {
                return ResourceManager.GetString("IdUnableToSendRequest", resourceCulture);
            }
        }
        
        public static string IdUnableToSetMS1IPSettingsWouldYouLikeToRetry {
            get {
                return ResourceManager.GetString("IdUnableToSetMS1IPSettingsWouldYouLikeToRetry", resourceCulture);
            }
        }
        
        public static string IdUnableToStartPLDDetection {
            get {
                return ResourceManager.GetString("IdUnableToStartPLDDetection", resourceCulture);
            }
        }
        
        public static string IdUnableToToggleControlOutput {
            get {
                return ResourceManager.GetString("IdUnableToToggleControlOutput", resourceCulture);
            }
        }
        
        public static string IdUnableToTriggerFailover {
            get {
                return ResourceManager.GetString("IdUnableToTriggerFailover", resourceCulture);
            }
        }
        
        public static string IdUnassigned {
            get {
                return ResourceManager.GetString("IdUnassigned", resourceCulture);
            }
        }
        
        public static string IdUnassignedELDsInThisWorld {
            get {
                return ResourceManager.GetString("IdUnassignedELDsInThisWorld", resourceCulture);
            }
        }
        
        public static string IdUnassignedEmergencyZones {
            get {
                return ResourceManager.GetString("IdUnassignedEmergencyZones", resourceCulture);
            }
        }
        
        public static string IdUnauthorisedAccess {
            get {
                return ResourceManager.GetString("IdUnauthorisedAccess", resourceCulture);
            }
        }
        
        public static string IdUncompiled {
            get {
                return ResourceManager.GetString("IdUncompiled", resourceCulture);
            }
        }
        
        public static string IdUnconfiguredBoth {
            get {
                return ResourceManager.GetString("IdUnconfiguredBoth", resourceCulture);
            }
        }
        
        public static string IdUnconfiguredNetwork {
            get {
                return ResourceManager.GetString("IdUnconfiguredNetwork", resourceCulture);
            }
        }
        
        public static string IdUndefined {
            get {
                return ResourceManager.GetString("IdUndefined", resourceCulture);
            }
        }
        
        public static string IdUnDelete {
            get {
                return ResourceManager.GetString("IdUnDelete", resourceCulture);
            }
        }
        
        public static string IdUndo {
            get {
                return ResourceManager.GetString("IdUndo", resourceCulture);
            }
        }
        
        public static string IdUndoDesc {
            get {
                return ResourceManager.GetString("IdUndoDesc", resourceCulture);
            }
        }
        
        public static string IdUnicastBundleAssignedToMoreThanOneReceiverInADevice {
            get {
                return ResourceManager.GetString("IdUnicastBundleAssignedToMoreThanOneReceiverInADevice", resourceCulture);
            }
        }
        
        public static string IdUnicastBundleAssignedToMoreThanOneReceivingDevice {
            get {
                return ResourceManager.GetString("IdUnicastBundleAssignedToMoreThanOneReceivingDevice", resourceCulture);
            }
        }
        
        public static string IdUninhibit {
            get {
                return ResourceManager.GetString("IdUninhibit", resourceCulture);
            }
        }
        
        public static string IdUninitialised {
            get {
                return ResourceManager.GetString("IdUninitialised", resourceCulture);
            }
        }
        
        public static string IdUninstall {
            get {
                return ResourceManager.GetString("IdUninstall", resourceCulture);
            }
        }
        
        public static string IdUninstalling {
            get {
                return ResourceManager.GetString("IdUninstalling", resourceCulture);
            }
        }
        
        public static string IdUninstallPending {
            get {
                return ResourceManager.GetString("IdUninstallPending", resourceCulture);
            }
        }
        
        public static string IdUnitedKingdom {
            get {
                return ResourceManager.GetString("IdUnitedKingdom", resourceCulture);
            }
        }
        
        public static string IdUnity {
            get {
                return ResourceManager.GetString("IdUnity", resourceCulture);
            }
        }
        
        public static string IdUniversalSchedulerSettings {
            get {
                return ResourceManager.GetString("IdUniversalSchedulerSettings", resourceCulture);
            }
        }
        
        public static string IdUniverse {
            get {
                return ResourceManager.GetString("IdUniverse", resourceCulture);
            }
        }
        
        public static string IdUniverseApply {
            get {
                return ResourceManager.GetString("IdUniverseApply", resourceCulture);
            }
        }
        
        public static string IdUniverseApplyDesc {
            get {
                return ResourceManager.GetString("IdUniverseApplyDesc", resourceCulture);
            }
        }
        
        public static string IdUniverseConfigTitle {
            get {
                return ResourceManager.GetString("IdUniverseConfigTitle", resourceCulture);
            }
        }
        
        public static string IdUniverseDialogPreRecordedMessagesExceedMaxPageLength {
            get {
                return ResourceManager.GetString("IdUniverseDialogPreRecordedMessagesExceedMaxPageLength", resourceCulture);
            }
        }
        
        public static string IdUniverseGeneralSetting {
            get {
                return ResourceManager.GetString("IdUniverseGeneralSetting", resourceCulture);
            }
        }
        
        public static string IdUniverseName {
            get {
                return ResourceManager.GetString("IdUniverseName", resourceCulture);
            }
        }
        
        public static string IdUniverseTitle {
            get {
                return ResourceManager.GetString("IdUniverseTitle", resourceCulture);
            }
        }
        
        public static string IdUnknown {
            get {
                return ResourceManager.GetString("IdUnknown", resourceCulture);
            }
        }
        
        public static string IdUnlinked {
            get {
                return ResourceManager.GetString("IdUnlinked", resourceCulture);
            }
        }
        
        public static string IdUnlock {
            get {
                return ResourceManager.GetString("IdUnlock", resourceCulture);
            }
        }
    }
}
