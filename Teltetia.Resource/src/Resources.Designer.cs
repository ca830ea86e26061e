namespace Teltetia.Resource {
    public partial class Resources {

        public static string IdAllow {
            get {
                return ResourceManager.GetString("IdAllow", resourceCulture);
            }
        }

        public static string IdAllowCallFromAnyUser {
            get {
                return ResourceManager.GetString("IdAllowCallFromAnyUser", resourceCulture);
            }
        }

        public static string IdAllowed {
            get {
                return ResourceManager.GetString("IdAllowed", resourceCulture);
            }
        }

        public static string IdAllowedCodecs {
            get {
                return ResourceManager.GetString("IdAllowedCodecs", resourceCulture);
            }
        }

        public static string IdAllowInfiniteRepetition {
            get {
                return ResourceManager.GetString("IdAllowInfiniteRepetition", resourceCulture);
            }
        }

        public static string IdAllowNonStandardG726 {
            get {
                return ResourceManager.GetString("IdAllowNonStandardG726", resourceCulture);
            }
        }

        public static string IdAllowPageInhibit {
            get {
                return ResourceManager.GetString("IdAllowPageInhibit", resourceCulture);
            }
        }

        public static string IdAllowPageInhibitHasNoAssignedZones {
            get {
                return ResourceManager.GetString("IdAllowPageInhibitHasNoAssignedZones", resourceCulture);
            }
        }

        public static string IdAllowPagingInhibit {
            get {
                return ResourceManager.GetString("IdAllowPagingInhibit", resourceCulture);
            }
        }

        public static string IdAllowUserToInhibit {
            get {
                return ResourceManager.GetString("IdAllowUserToInhibit", resourceCulture);
            }
        }

        public static string IdAllSystemMuteControlInputsMustHaveTheSameActiveState {
            get {
                return ResourceManager.GetString("IdAllSystemMuteControlInputsMustHaveTheSameActiveState", resourceCulture);
            }
        }

        public static string IdAllTTS1OnlineToAddVoices {
            get {
                return ResourceManager.GetString("IdAllTTS1OnlineToAddVoices", resourceCulture);
            }
        }

        public static string IdAlwaysActive {
            get {
                return ResourceManager.GetString("IdAlwaysActive", resourceCulture);
            }
        }

        public static string IdAlwaysReconfigures {
            get {
                return ResourceManager.GetString("IdAlwaysReconfigures", resourceCulture);
            }
        }

        public static string IdAlwaysUpdateBootloader {
            get {
                return ResourceManager.GetString("IdAlwaysUpdateBootloader", resourceCulture);
            }
        }

        public static string IdAlwaysUpdateCobraNetFirmware {
            get {
                return ResourceManager.GetString("IdAlwaysUpdateCobraNetFirmware", resourceCulture);
            }
        }

        public static string IdAM600 {
            get {
                return ResourceManager.GetString("IdAM600", resourceCulture);
            }
        }

        public static string IdAM600Card1 {
            get {
                return ResourceManager.GetString("IdAM600Card1", resourceCulture);
            }
        }

        public static string IdAM600Card2 {
            get {
                return ResourceManager.GetString("IdAM600Card2", resourceCulture);
            }
        }

        public static string IdAM600Card3 {
            get {
                return ResourceManager.GetString("IdAM600Card3", resourceCulture);
            }
        }

        public static string IdAM600Card4 {
            get {
                return ResourceManager.GetString("IdAM600Card4", resourceCulture);
            }
        }

        public static string IdAM600Card5 {
            get {
                return ResourceManager.GetString("IdAM600Card5", resourceCulture);
            }
        }

        public static string IdAM600Card6 {
            get {
                return ResourceManager.GetString("IdAM600Card6", resourceCulture);
            }
        }

        public static string IdAM600Card7 {
            get {
                return ResourceManager.GetString("IdAM600Card7", resourceCulture);
            }
        }

        public static string IdAM600Card8 {
            get {
                return ResourceManager.GetString("IdAM600Card8", resourceCulture);
            }
        }

        public static string IdAM600LevelGainTrim {
            get {
                return ResourceManager.GetString("IdAM600LevelGainTrim", resourceCulture);
            }
        }

        public static string IdAM600n {
            get {
                return ResourceManager.GetString("IdAM600n", resourceCulture);
            }
        }

        public static string IdAmbientLevel {
            get {
                return ResourceManager.GetString("IdAmbientLevel", resourceCulture);
            }
        }

        public static string IdAmbientRMS {
            get {
                return ResourceManager.GetString("IdAmbientRMS", resourceCulture);
            }
        }

        public static string IdAmbientSettings {
            get {
                return ResourceManager.GetString("IdAmbientSettings", resourceCulture);
            }
        }

        public static string IdAmbLevel {
            get {
                return ResourceManager.GetString("IdAmbLevel", resourceCulture);
            }
        }

        public static string IdAmplifier {
            get {
                return ResourceManager.GetString("IdAmplifier", resourceCulture);
            }
        }

        public static string IdAmpPower100 {
            get {
                return ResourceManager.GetString("IdAmpPower100", resourceCulture);
            }
        }

        public static string IdAmpPower200 {
            get {
                return ResourceManager.GetString("IdAmpPower200", resourceCulture);
            }
        }

        public static string IdAmpPower300 {
            get {
                return ResourceManager.GetString("IdAmpPower300", resourceCulture);
            }
        }

        public static string IdAmpPower400 {
            get {
                return ResourceManager.GetString("IdAmpPower400", resourceCulture);
            }
        }

        public static string IdAmpPower500 {
            get {
                return ResourceManager.GetString("IdAmpPower500", resourceCulture);
            }
        }

        public static string IdAmpPower600 {
            get {
                return ResourceManager.GetString("IdAmpPower600", resourceCulture);
            }
        }

        public static string IdAnalog {
            get {
                return ResourceManager.GetString("IdAnalog", resourceCulture);
            }
        }

        public static string IdAnalogInput {
            get {
                return ResourceManager.GetString("IdAnalogInput", resourceCulture);
            }
        }

        public static string IdAnalogOutput {
            get {
                return ResourceManager.GetString("IdAnalogOutput", resourceCulture);
            }
        }

        public static string IdAnANCIsRequiredForEachANCControlledProgramSource {
            get {
                return ResourceManager.GetString("IdAnANCIsRequiredForEachANCControlledProgramSource", resourceCulture);
            }
        }

        public static string IdAnApplicationUsingTheTeltetiaNetworkStackIsAlreadyRunning {
            get {
                return ResourceManager.GetString("IdAnApplicationUsingTheTeltetiaNetworkStackIsAlreadyRunning", resourceCulture);
            }
        }

        public static string IdANC {
            get {
                return ResourceManager.GetString("IdANC", resourceCulture);
            }
        }

        public static string IdANC1 {
            get {
                return ResourceManager.GetString("IdANC1", resourceCulture);
            }
        }

        public static string IdANCApply {
            get {
                return ResourceManager.GetString("IdANCApply", resourceCulture);
            }
        }

        public static string IdANCApplyDesc {
            get {
                return ResourceManager.GetString("IdANCApplyDesc", resourceCulture);
            }
        }

        public static string IdANCConfigTitle {
            get {
                return ResourceManager.GetString("IdANCConfigTitle", resourceCulture);
            }
        }

        public static string IdANCLimit {
            get {
                return ResourceManager.GetString("IdANCLimit", resourceCulture);
            }
        }

        public static string IdAncLong {
            get {
                return ResourceManager.GetString("IdAncLong", resourceCulture);
            }
        }

        public static string IdANCRequiresZoneOnOutputChannel {
            get {
                return ResourceManager.GetString("IdANCRequiresZoneOnOutputChannel", resourceCulture);
            }
        }

        public static string IdANCs {
            get {
                return ResourceManager.GetString("IdANCs", resourceCulture);
            }
        }

        public static string IdANCsRequireAProgramSource {
            get {
                return ResourceManager.GetString("IdANCsRequireAProgramSource", resourceCulture);
            }
        }

        public static string IdAndFinishesAt {
            get {
                return ResourceManager.GetString("IdAndFinishesAt", resourceCulture);
            }
        }

        public static string IdAndFinishingAt {
            get {
                return ResourceManager.GetString("IdAndFinishingAt", resourceCulture);
            }
        }

        public static string IdAnErrorOccurredThatPreventedTheRetrievalOfAllConfigurationBlocks {
            get {
                return ResourceManager.GetString("IdAnErrorOccurredThatPreventedTheRetrievalOfAllConfigurationBlocks", resourceCulture);
            }
        }

        public static string IdANewFolder {
            get {
                return ResourceManager.GetString("IdANewFolder", resourceCulture);
            }
        }

        public static string IdAppExpired {
            get {
                return ResourceManager.GetString("IdAppExpired", resourceCulture);
            }
        }

        public static string IdApplicationBaseKey {
            get {
                return ResourceManager.GetString("IdApplicationBaseKey", resourceCulture);
            }
        }

        public static string IdApplicationError {
            get {
                return ResourceManager.GetString("IdApplicationError", resourceCulture);
            }
        }

        public static string IdApplicationInformation {
            get {
                return ResourceManager.GetString("IdApplicationInformation", resourceCulture);
            }
        }

        public static string IdApplicationWarning {
            get {
                return ResourceManager.GetString("IdApplicationWarning", resourceCulture);
            }
        }

        public static string IdApply {
            get {
                return ResourceManager.GetString("IdApply", resourceCulture);
            }
        }

        public static string IdApplyDesc {
            get {
                return ResourceManager.GetString("IdApplyDesc", resourceCulture);
            }
        }

        public static string IdApplyingDataUpates {
            get {
                return ResourceManager.GetString("IdApplyingDataUpates", resourceCulture);
            }
        }

        public static string IdApplyingFirmwareUpdate {
            get {
                return ResourceManager.GetString("IdApplyingFirmwareUpdate", resourceCulture);
            }
        }

        public static string IdApplyMenu {
            get {
                return ResourceManager.GetString("IdApplyMenu", resourceCulture);
            }
        }

        public static string IdApplySourceToZone {
            get {
                return ResourceManager.GetString("IdApplySourceToZone", resourceCulture);
            }
        }

        public static string IdApplyWorld {
            get {
                return ResourceManager.GetString("IdApplyWorld", resourceCulture);
            }
        }

        public static string IdApplyWorldDesc {
            get {
                return ResourceManager.GetString("IdApplyWorldDesc", resourceCulture);
            }
        }

        public static string IdApril {
            get {
                return ResourceManager.GetString("IdApril", resourceCulture);
            }
        }

        public static string IdArchiveLogFileSize {
            get {
                return ResourceManager.GetString("IdArchiveLogFileSize", resourceCulture);
            }
        }

        public static string IdAre {
            get {
                return ResourceManager.GetString("IdAre", resourceCulture);
            }
        }

        public static string IdAreYouSureThatYouWantToClearAllLocalLogs {
            get {
                return ResourceManager.GetString("IdAreYouSureThatYouWantToClearAllLocalLogs", resourceCulture);
            }
        }

        public static string IdAreYouSureYouWantToResetInitaliseDeviceInWorld {
            get {
                return ResourceManager.GetString("IdAreYouSureYouWantToResetInitaliseDeviceInWorld", resourceCulture);
            }
        }

        public static string IdAreYouSureYouWantToResetInitaliseMS1InWorld {
            get {
                return ResourceManager.GetString("IdAreYouSureYouWantToResetInitaliseMS1InWorld", resourceCulture);
            }
        }

        public static string IdAreYouSureYouWantToResetInitaliseTTS1InWorld {
            get {
                return ResourceManager.GetString("IdAreYouSureYouWantToResetInitaliseTTS1InWorld", resourceCulture);
            }
        }

        public static string IdAreYouSureYouWishToChangeTheTimeInWorld {
            get {
                return ResourceManager.GetString("IdAreYouSureYouWishToChangeTheTimeInWorld", resourceCulture);
            }
        }

        public static string IdAreYouSureYouWishToDeleteTheSelectedAudioFilesAndFolders {
            get {
                return ResourceManager.GetString("IdAreYouSureYouWishToDeleteTheSelectedAudioFilesAndFolders", resourceCulture);
            }
        }

        public static string IdArrivalDate {
            get {
                return ResourceManager.GetString("IdArrivalDate", resourceCulture);
            }
        }

        public static string IdArrivalTime {
            get {
                return ResourceManager.GetString("IdArrivalTime", resourceCulture);
            }
        }

        public static string IdArrowAdd {
            get {
                return ResourceManager.GetString("IdArrowAdd", resourceCulture);
            }
        }

        public static string IdArrowRemove {
            get {
                return ResourceManager.GetString("IdArrowRemove", resourceCulture);
            }
        }

        public static string IdAsItWasConfiguredByABetaReleaseOfTheSoftware {
            get {
                return ResourceManager.GetString("IdAsItWasConfiguredByABetaReleaseOfTheSoftware", resourceCulture);
            }
        }

        public static string IdAsItWasConfiguredByANewerVersionOfTheSoftware {
            get {
                return ResourceManager.GetString("IdAsItWasConfiguredByANewerVersionOfTheSoftware", resourceCulture);
            }
        }

        public static string IdAskConvertProject {
            get {
                return ResourceManager.GetString("IdAskConvertProject", resourceCulture);
            }
        }

        public static string IdAskDeletePrimaryAndSecondaryAmplifier {
            get {
                return ResourceManager.GetString("IdAskDeletePrimaryAndSecondaryAmplifier", resourceCulture);
            }
        }

        public static string IdAskDisableScheduler {
            get {
                return ResourceManager.GetString("IdAskDisableScheduler", resourceCulture);
            }
        }

        public static string IdAskEnableScheduler {
            get {
                return ResourceManager.GetString("IdAskEnableScheduler", resourceCulture);
            }
        }

        public static string IdAskSaveChanges {
            get {
                return ResourceManager.GetString("IdAskSaveChanges", resourceCulture);
            }
        }

        public static string IdAssignControlHandle {
            get {
                return ResourceManager.GetString("IdAssignControlHandle", resourceCulture);
            }
        }

        public static string IdAssignedValue {
            get {
                return ResourceManager.GetString("IdAssignedValue", resourceCulture);
            }
        }

        public static string IdAssignment {
            get {
                return ResourceManager.GetString("IdAssignment", resourceCulture);
            }
        }

        public static string IdAssisted {
            get {
                return ResourceManager.GetString("IdAssisted", resourceCulture);
            }
        }

        public static string IdAssocPagingStation {
            get {
                return ResourceManager.GetString("IdAssocPagingStation", resourceCulture);
            }
        }

        public static string IdAsThisEventOnlyOccursOnce {
            get {
                return ResourceManager.GetString("IdAsThisEventOnlyOccursOnce", resourceCulture);
            }
        }

        public static string IdAt {
            get {
                return ResourceManager.GetString("IdAt", resourceCulture);
            }
        }

        public static string IdAtLeastOneEmailNotificationMustBeConfigured {
            get {
                return ResourceManager.GetString("IdAtLeastOneEmailNotificationMustBeConfigured", resourceCulture);
            }
        }

        public static string IdAttachment {
            get {
                return ResourceManager.GetString("IdAttachment", resourceCulture);
            }
        }

        public static string IdAttack {
            get {
                return ResourceManager.GetString("IdAttack", resourceCulture);
            }
        }

        public static string IdAttemptingOnline {
            get {
                return ResourceManager.GetString("IdAttemptingOnline", resourceCulture);
            }
        }

        public static string IdAudiaBackgroundChannelInUseByScheduledBackgroundEvent {
            get {
                return ResourceManager.GetString("IdAudiaBackgroundChannelInUseByScheduledBackgroundEvent", resourceCulture);
            }
        }

        public static string IdAudiaBackgroundInputHasNoActiveChannels {
            get {
                return ResourceManager.GetString("IdAudiaBackgroundInputHasNoActiveChannels", resourceCulture);
            }
        }

        public static string IdAudio {
            get {
                return ResourceManager.GetString("IdAudio", resourceCulture);
            }
        }

        public static string IdAudioCapacityUsed {
            get {
                return ResourceManager.GetString("IdAudioCapacityUsed", resourceCulture);
            }
        }

        public static string IdAudioFile {
            get {
                return ResourceManager.GetString("IdAudioFile", resourceCulture);
            }
        }

        public static string IdAudioFileFoldernameContainsNonInvalidCharacters {
            get {
                return ResourceManager.GetString("IdAudioFileFoldernameContainsNonInvalidCharacters", resourceCulture);
            }
        }

        public static string IdAudioFileFromField {
            get {
                return ResourceManager.GetString("IdAudioFileFromField", resourceCulture);
            }
        }

        public static string IdAudioFileInUse {
            get {
                return ResourceManager.GetString("IdAudioFileInUse", resourceCulture);
            }
        }

        public static string IdAudioFileIsMissing {
            get {
                return ResourceManager.GetString("IdAudioFileIsMissing", resourceCulture);
            }
        }

        public static string IdAudioFileManager {
            get {
                return ResourceManager.GetString("IdAudioFileManager", resourceCulture);
            }
        }

        public static string IdAudioFileManagerDesc {
            get {
                return ResourceManager.GetString("IdAudioFileManagerDesc", resourceCulture);
            }
        }

        public static string IdAudioFileNameContainsNonInvalidCharacters {
            get {
                return ResourceManager.GetString("IdAudioFileNameContainsNonInvalidCharacters", resourceCulture);
            }
        }

        public static string IdAudioFileParameters {
            get {
                return ResourceManager.GetString("IdAudioFileParameters", resourceCulture);
            }
        }

        public static string IdAudioFileRange {
            get {
                return ResourceManager.GetString("IdAudioFileRange", resourceCulture);
            }
        }

        public static string IdAudioFileRepositoryIsStoredLocally {
            get {
                return ResourceManager.GetString("IdAudioFileRepositoryIsStoredLocally", resourceCulture);
            }
        }

        public static string IdAudioFileRepositoryIsValid {
            get {
                return ResourceManager.GetString("IdAudioFileRepositoryIsValid", resourceCulture);
            }
        }

        public static string IdAudioFileRepositoryStateUnknown {
            get {
                return ResourceManager.GetString("IdAudioFileRepositoryStateUnknown", resourceCulture);
            }
        }

        public static string IdAudioFiles {
            get {
                return ResourceManager.GetString("IdAudioFiles", resourceCulture);
            }
        }

        public static string IdAudioFilesMissingFromRepository {
            get {
                return ResourceManager.GetString("IdAudioFilesMissingFromRepository", resourceCulture);
            }
        }

        public static string IdAudioFilesNotStoredLocally {
            get {
                return ResourceManager.GetString("IdAudioFilesNotStoredLocally", resourceCulture);
            }
        }

        public static string IdAudioFileType {
            get {
                return ResourceManager.GetString("IdAudioFileType", resourceCulture);
            }
        }

        public static string IdAudioFileUnableToBeAddedToRepository {
            get {
                return ResourceManager.GetString("IdAudioFileUnableToBeAddedToRepository", resourceCulture);
            }
        }

        public static string IdAudioFromField {
            get {
                return ResourceManager.GetString("IdAudioFromField", resourceCulture);
            }
        }

        public static string IdAudioGenerator {
            get {
                return ResourceManager.GetString("IdAudioGenerator", resourceCulture);
            }
        }

        public static string IdAudioInputChannelSelection {
            get {
                return ResourceManager.GetString("IdAudioInputChannelSelection", resourceCulture);
            }
        }

        public static string IdAudioInputPath {
            get {
                return ResourceManager.GetString("IdAudioInputPath", resourceCulture);
            }
        }

        public static string IdAudioInputs {
            get {
                return ResourceManager.GetString("IdAudioInputs", resourceCulture);
            }
        }

        public static string IdAudioLiveControl {
            get {
                return ResourceManager.GetString("IdAudioLiveControl", resourceCulture);
            }
        }

        public static string IdAudioOnly {
            get {
                return ResourceManager.GetString("IdAudioOnly", resourceCulture);
            }
        }

        public static string IdAudioOutputPath {
            get {
                return ResourceManager.GetString("IdAudioOutputPath", resourceCulture);
            }
        }

        public static string IdAudioOutputs {
            get {
                return ResourceManager.GetString("IdAudioOutputs", resourceCulture);
            }
        }

        public static string IdAudioPath {
            get {
                return ResourceManager.GetString("IdAudioPath", resourceCulture);
            }
        }

        public static string IdAudioSystemFault {
            get {
                return ResourceManager.GetString("IdAudioSystemFault", resourceCulture);
            }
        }

        public static string IdAudioSystemFaultRequiresLSI {
            get {
                return ResourceManager.GetString("IdAudioSystemFaultRequiresLSI", resourceCulture);
            }
        }

        public static string IdAudit {
            get {
                return ResourceManager.GetString("IdAudit", resourceCulture);
            }
        }

        public static string IdAugust {
            get {
                return ResourceManager.GetString("IdAugust", resourceCulture);
            }
        }

        public static string IdAuthenticationFailed {
            get {
                return ResourceManager.GetString("IdAuthenticationFailed", resourceCulture);
            }
        }

        public static string IdAuthenticationPassword {
            get {
                return ResourceManager.GetString("IdAuthenticationPassword", resourceCulture);
            }
        }

        public static string IdAuthenticationUserName {
            get {
                return ResourceManager.GetString("IdAuthenticationUserName", resourceCulture);
            }
        }

        public static string IdAuto {
            get {
                return ResourceManager.GetString("IdAuto", resourceCulture);
            }
        }

        public static string IdAutoAnswer {
            get {
                return ResourceManager.GetString("IdAutoAnswer", resourceCulture);
            }
        }

        public static string IdAutoAnswerRingCount {
            get {
                return ResourceManager.GetString("IdAutoAnswerRingCount", resourceCulture);
            }
        }

        public static string IdAutoAssign {
            get {
                return ResourceManager.GetString("IdAutoAssign", resourceCulture);
            }
        }

        public static string IdAutoAssignNonTeltetiaDevicesCaption {
            get {
                return ResourceManager.GetString("IdAutoAssignNonTeltetiaDevicesCaption", resourceCulture);
            }
        }

        public static string IdAutoAssignNonTeltetiaDevicesQuestion {
            get {
                return ResourceManager.GetString("IdAutoAssignNonTeltetiaDevicesQuestion", resourceCulture);
            }
        }

        public static string IdAutoCharacterisationResultImpedanceMissmatchTitle {
            get {
                return ResourceManager.GetString("IdAutoCharacterisationResultImpedanceMissmatchTitle", resourceCulture);
            }
        }

        public static string IdAutoCharacterisationResultTitle {
            get {
                return ResourceManager.GetString("IdAutoCharacterisationResultTitle", resourceCulture);
            }
        }

        public static string IdAutoCharacteriseLine {
            get {
                return ResourceManager.GetString("IdAutoCharacteriseLine", resourceCulture);
            }
        }

        public static string IdAutoCorrect {
            get {
                return ResourceManager.GetString("IdAutoCorrect", resourceCulture);
            }
        }

        public static string IdAutoCorrectClickHere {
            get {
                return ResourceManager.GetString("IdAutoCorrectClickHere", resourceCulture);
            }
        }

        public static string IdAutoCorrectIdMsg {
            get {
                return ResourceManager.GetString("IdAutoCorrectIdMsg", resourceCulture);
            }
        }

        public static string IdAutoCorrectIdMsgError {
            get {
                return ResourceManager.GetString("IdAutoCorrectIdMsgError", resourceCulture);
            }
        }

        public static string IdAutoDisconnect {
            get {
                return ResourceManager.GetString("IdAutoDisconnect", resourceCulture);
            }
        }

        public static string IdAutoEnableScheduler {
            get {
                return ResourceManager.GetString("IdAutoEnableScheduler", resourceCulture);
            }
        }

        public static string IdAutoRepeat {
            get {
                return ResourceManager.GetString("IdAutoRepeat", resourceCulture);
            }
        }

        public static string IdAutoRepeatingMessageManager {
            get {
                return ResourceManager.GetString("IdAutoRepeatingMessageManager", resourceCulture);
            }
        }

        public static string IdAutoRepeatingMessages {
            get {
                return ResourceManager.GetString("IdAutoRepeatingMessages", resourceCulture);
            }
        }

        public static string IdAutoRepeatingMessagesRetrieved {
            get {
                return ResourceManager.GetString("IdAutoRepeatingMessagesRetrieved", resourceCulture);
            }
        }

        public static string IdAutoRepetition {
            get {
                return ResourceManager.GetString("IdAutoRepetition", resourceCulture);
            }
        }

        public static string IdAutoscaling {
            get {
                return ResourceManager.GetString("IdAutoscaling", resourceCulture);
            }
        }

        public static string IdAux1FaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdAux1FaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdAux1PowerSupplyFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdAux1PowerSupplyFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdAux2FaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdAux2FaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdAux2PowerSupplyFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdAux2PowerSupplyFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdAuxiliaryMicrophone {
            get {
                return ResourceManager.GetString("IdAuxiliaryMicrophone", resourceCulture);
            }
        }

        public static string IdAuxiliaryMicrophoneConfiguration {
            get {
                return ResourceManager.GetString("IdAuxiliaryMicrophoneConfiguration", resourceCulture);
            }
        }

        public static string IdAuxiliaryPSUFailure {
            get {
                return ResourceManager.GetString("IdAuxiliaryPSUFailure", resourceCulture);
            }
        }

        public static string IdAuxPort {
            get {
                return ResourceManager.GetString("IdAuxPort", resourceCulture);
            }
        }

        public static string IdAuxPowerFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdAuxPowerFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdAvailable {
            get {
                return ResourceManager.GetString("IdAvailable", resourceCulture);
            }
        }

        public static string IdAvailableAudiaInputChannels {
            get {
                return ResourceManager.GetString("IdAvailableAudiaInputChannels", resourceCulture);
            }
        }

        public static string IdAvailableBackgroundChannels {
            get {
                return ResourceManager.GetString("IdAvailableBackgroundChannels", resourceCulture);
            }
        }

        public static string IdAvailableDevices {
            get {
                return ResourceManager.GetString("IdAvailableDevices", resourceCulture);
            }
        }

        public static string IdAvailableFirmwareVersions {
            get {
                return ResourceManager.GetString("IdAvailableFirmwareVersions", resourceCulture);
            }
        }

        public static string IdAvailableSources {
            get {
                return ResourceManager.GetString("IdAvailableSources", resourceCulture);
            }
        }

        public static string IdAverage {
            get {
                return ResourceManager.GetString("IdAverage", resourceCulture);
            }
        }

        public static string IdAverageValue {
            get {
                return ResourceManager.GetString("IdAverageValue", resourceCulture);
            }
        }

        public static string IdAveragingLength {
            get {
                return ResourceManager.GetString("IdAveragingLength", resourceCulture);
            }
        }

        public static string IdAveragingLengthInSamples {
            get {
                return ResourceManager.GetString("IdAveragingLengthInSamples", resourceCulture);
            }
        }

        public static string IdATeltetiaUniverseRequiresAtLeastOneMS1WithAValidIPInEveryWorld {
            get {
                return ResourceManager.GetString("IdATeltetiaUniverseRequiresAtLeastOneMS1WithAValidIPInEveryWorld", resourceCulture);
            }
        }

        public static string IdB {
            get {
                return ResourceManager.GetString("IdB", resourceCulture);
            }
        }

        public static string IdBack {
            get {
                return ResourceManager.GetString("IdBack", resourceCulture);
            }
        }

        public static string IdBackground {
            get {
                return ResourceManager.GetString("IdBackground", resourceCulture);
            }
        }

        public static string IdBackgroundAllocation {
            get {
                return ResourceManager.GetString("IdBackgroundAllocation", resourceCulture);
            }
        }

        public static string IdBackgroundChannels {
            get {
                return ResourceManager.GetString("IdBackgroundChannels", resourceCulture);
            }
        }

        public static string IdBackgroundEffect {
            get {
                return ResourceManager.GetString("IdBackgroundEffect", resourceCulture);
            }
        }

        public static string IdBackgroundEvent {
            get {
                return ResourceManager.GetString("IdBackgroundEvent", resourceCulture);
            }
        }

        public static string IdBackgroundEventDescription {
            get {
                return ResourceManager.GetString("IdBackgroundEventDescription", resourceCulture);
            }
        }

        public static string IdBackgroundEventExample {
            get {
                return ResourceManager.GetString("IdBackgroundEventExample", resourceCulture);
            }
        }

        public static string IdBackgroundEventMustHaveBackgroundChannelAvailable {
            get {
                return ResourceManager.GetString("IdBackgroundEventMustHaveBackgroundChannelAvailable", resourceCulture);
            }
        }

        public static string IdBackgroundEventMustHaveSourceChannel {
            get {
                return ResourceManager.GetString("IdBackgroundEventMustHaveSourceChannel", resourceCulture);
            }
        }

        public static string IdBackgroundEventMustHaveZoneAvailable {
            get {
                return ResourceManager.GetString("IdBackgroundEventMustHaveZoneAvailable", resourceCulture);
            }
        }

        public static string IdBackgroundEventMustHaveZones {
            get {
                return ResourceManager.GetString("IdBackgroundEventMustHaveZones", resourceCulture);
            }
        }

        public static string IdBackgroundMode {
            get {
                return ResourceManager.GetString("IdBackgroundMode", resourceCulture);
            }
        }

        public static string IdBackgroundSource {
            get {
                return ResourceManager.GetString("IdBackgroundSource", resourceCulture);
            }
        }

        public static string IdBackgroundSourcePageDescription {
            get {
                return ResourceManager.GetString("IdBackgroundSourcePageDescription", resourceCulture);
            }
        }

        public static string IdBackgroundSourcePageHeading {
            get {
                return ResourceManager.GetString("IdBackgroundSourcePageHeading", resourceCulture);
            }
        }

        public static string IdBackgroundTLA {
            get {
                return ResourceManager.GetString("IdBackgroundTLA", resourceCulture);
            }
        }

        public static string IdBackupProject {
            get {
                return ResourceManager.GetString("IdBackupProject", resourceCulture);
            }
        }

        public static string IdBackupProjectDesc {
            get {
                return ResourceManager.GetString("IdBackupProjectDesc", resourceCulture);
            }
        }

        public static string IdBad {
            get {
                return ResourceManager.GetString("IdBad", resourceCulture);
            }
        }

        public static string IdBand {
            get {
                return ResourceManager.GetString("IdBand", resourceCulture);
            }
        }

        public static string IdBandOptions {
            get {
                return ResourceManager.GetString("IdBandOptions", resourceCulture);
            }
        }

        public static string IdBandwidth {
            get {
                return ResourceManager.GetString("IdBandwidth", resourceCulture);
            }
        }

        public static string IdBank {
            get {
                return ResourceManager.GetString("IdBank", resourceCulture);
            }
        }

        public static string IdBarrierGatewayFault {
            get {
                return ResourceManager.GetString("IdBarrierGatewayFault", resourceCulture);
            }
        }

        public static string IdBaseCallActionId {
            get {
                return ResourceManager.GetString("IdBaseCallActionId", resourceCulture);
            }
        }

        public static string IdBaseCallActionIdForControlInputEvents {
            get {
                return ResourceManager.GetString("IdBaseCallActionIdForControlInputEvents", resourceCulture);
            }
        }

        public static string IdBaseCallActionIdForEmergencyPageCodeEvents {
            get {
                return ResourceManager.GetString("IdBaseCallActionIdForEmergencyPageCodeEvents", resourceCulture);
            }
        }
    }
}
