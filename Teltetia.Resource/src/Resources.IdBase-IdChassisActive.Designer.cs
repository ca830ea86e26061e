namespace Teltetia.Resource {
    public partial class Resources {

        public static string IdBaseCallActionIdForPageCodeEvents {
            get {
                return ResourceManager.GetString("IdBaseCallActionIdForPageCodeEvents", resourceCulture);
            }
        }

        public static string IdBasic {
            get {
                return ResourceManager.GetString("IdBasic", resourceCulture);
            }
        }

        public static string IdBaud115200 {
            get {
                return ResourceManager.GetString("IdBaud115200", resourceCulture);
            }
        }

        public static string IdBaud1200 {
            get {
                return ResourceManager.GetString("IdBaud1200", resourceCulture);
            }
        }

        public static string IdBaud19200 {
            get {
                return ResourceManager.GetString("IdBaud19200", resourceCulture);
            }
        }

        public static string IdBaud2400 {
            get {
                return ResourceManager.GetString("IdBaud2400", resourceCulture);
            }
        }

        public static string IdBaud300 {
            get {
                return ResourceManager.GetString("IdBaud300", resourceCulture);
            }
        }

        public static string IdBaud38400 {
            get {
                return ResourceManager.GetString("IdBaud38400", resourceCulture);
            }
        }

        public static string IdBaud4800 {
            get {
                return ResourceManager.GetString("IdBaud4800", resourceCulture);
            }
        }

        public static string IdBaud57600 {
            get {
                return ResourceManager.GetString("IdBaud57600", resourceCulture);
            }
        }

        public static string IdBaud9600 {
            get {
                return ResourceManager.GetString("IdBaud9600", resourceCulture);
            }
        }

        public static string IdBaudRate {
            get {
                return ResourceManager.GetString("IdBaudRate", resourceCulture);
            }
        }

        public static string IdBeginAcquisition {
            get {
                return ResourceManager.GetString("IdBeginAcquisition", resourceCulture);
            }
        }

        public static string IdBeginCompile {
            get {
                return ResourceManager.GetString("IdBeginCompile", resourceCulture);
            }
        }

        public static string IdBeginExtraction {
            get {
                return ResourceManager.GetString("IdBeginExtraction", resourceCulture);
            }
        }

        public static string IdBeginUpgrade {
            get {
                return ResourceManager.GetString("IdBeginUpgrade", resourceCulture);
            }
        }

        public static string IdBeingQueried {
            get {
                return ResourceManager.GetString("IdBeingQueried", resourceCulture);
            }
        }

        public static string IdBeta {
            get {
                return ResourceManager.GetString("IdBeta", resourceCulture);
            }
        }

        public static string IdBetaRelease {
            get {
                return ResourceManager.GetString("IdBetaRelease", resourceCulture);
            }
        }

        public static string IdBGM {
            get {
                return ResourceManager.GetString("IdBGM", resourceCulture);
            }
        }

        public static string IdBgmMode {
            get {
                return ResourceManager.GetString("IdBgmMode", resourceCulture);
            }
        }

        public static string IdBGMMute {
            get {
                return ResourceManager.GetString("IdBGMMute", resourceCulture);
            }
        }

        public static string IdBGVolume {
            get {
                return ResourceManager.GetString("IdBGVolume", resourceCulture);
            }
        }

        public static string IdBiquadEqDragHandleFreqGainToolTip {
            get {
                return ResourceManager.GetString("IdBiquadEqDragHandleFreqGainToolTip", resourceCulture);
            }
        }

        public static string IdBiquadEqDragHandleQBWToolTip {
            get {
                return ResourceManager.GetString("IdBiquadEqDragHandleQBWToolTip", resourceCulture);
            }
        }

        public static string IdBiquadEqIdClickToolTip {
            get {
                return ResourceManager.GetString("IdBiquadEqIdClickToolTip", resourceCulture);
            }
        }

        public static string IdBiQuadEqs {
            get {
                return ResourceManager.GetString("IdBiQuadEqs", resourceCulture);
            }
        }

        public static string IdBit0 {
            get {
                return ResourceManager.GetString("IdBit0", resourceCulture);
            }
        }

        public static string IdBit1 {
            get {
                return ResourceManager.GetString("IdBit1", resourceCulture);
            }
        }

        public static string IdBits {
            get {
                return ResourceManager.GetString("IdBits", resourceCulture);
            }
        }

        public static string IdBitsPerSample {
            get {
                return ResourceManager.GetString("IdBitsPerSample", resourceCulture);
            }
        }

        public static string IdBkgdAllocation {
            get {
                return ResourceManager.GetString("IdBkgdAllocation", resourceCulture);
            }
        }

        public static string IdBothDevicesActive {
            get {
                return ResourceManager.GetString("IdBothDevicesActive", resourceCulture);
            }
        }

        public static string IdBothDevicesAreDisabled {
            get {
                return ResourceManager.GetString("IdBothDevicesAreDisabled", resourceCulture);
            }
        }

        public static string IdBothDevicesAreOffline {
            get {
                return ResourceManager.GetString("IdBothDevicesAreOffline", resourceCulture);
            }
        }

        public static string IdBothDevicesAreOnline {
            get {
                return ResourceManager.GetString("IdBothDevicesAreOnline", resourceCulture);
            }
        }

        public static string IdBothSumCurveAndIndividualFilters {
            get {
                return ResourceManager.GetString("IdBothSumCurveAndIndividualFilters", resourceCulture);
            }
        }

        public static string IdBrownout {
            get {
                return ResourceManager.GetString("IdBrownout", resourceCulture);
            }
        }

        public static string IdBrowse {
            get {
                return ResourceManager.GetString("IdBrowse", resourceCulture);
            }
        }

        public static string IdBuild {
            get {
                return ResourceManager.GetString("IdBuild", resourceCulture);
            }
        }

        public static string IdBundle {
            get {
                return ResourceManager.GetString("IdBundle", resourceCulture);
            }
        }

        public static string IdBundleChannel {
            get {
                return ResourceManager.GetString("IdBundleChannel", resourceCulture);
            }
        }

        public static string IdBundleChannelConfiguration {
            get {
                return ResourceManager.GetString("IdBundleChannelConfiguration", resourceCulture);
            }
        }

        public static string IdBundleChannels {
            get {
                return ResourceManager.GetString("IdBundleChannels", resourceCulture);
            }
        }

        public static string IdBundleNumber {
            get {
                return ResourceManager.GetString("IdBundleNumber", resourceCulture);
            }
        }

        public static string IdBundleSize {
            get {
                return ResourceManager.GetString("IdBundleSize", resourceCulture);
            }
        }

        public static string IdBundleType {
            get {
                return ResourceManager.GetString("IdBundleType", resourceCulture);
            }
        }

        public static string IdButtonBasedAssignment {
            get {
                return ResourceManager.GetString("IdButtonBasedAssignment", resourceCulture);
            }
        }

        public static string IdBW {
            get {
                return ResourceManager.GetString("IdBW", resourceCulture);
            }
        }

        public static string IdBypass {
            get {
                return ResourceManager.GetString("IdBypass", resourceCulture);
            }
        }

        public static string IdBytes {
            get {
                return ResourceManager.GetString("IdBytes", resourceCulture);
            }
        }

        public static string IdC {
            get {
                return ResourceManager.GetString("IdC", resourceCulture);
            }
        }

        public static string IdCachedOk {
            get {
                return ResourceManager.GetString("IdCachedOk", resourceCulture);
            }
        }

        public static string IdCacheViewer {
            get {
                return ResourceManager.GetString("IdCacheViewer", resourceCulture);
            }
        }

        public static string IdCacheViewerDesc {
            get {
                return ResourceManager.GetString("IdCacheViewerDesc", resourceCulture);
            }
        }

        public static string IdCalibrate {
            get {
                return ResourceManager.GetString("IdCalibrate", resourceCulture);
            }
        }

        public static string IdCalibrated {
            get {
                return ResourceManager.GetString("IdCalibrated", resourceCulture);
            }
        }

        public static string IdCalibrating {
            get {
                return ResourceManager.GetString("IdCalibrating", resourceCulture);
            }
        }

        public static string IdCalibratingImpedanceMeasurement {
            get {
                return ResourceManager.GetString("IdCalibratingImpedanceMeasurement", resourceCulture);
            }
        }

        public static string IdCalibrationCannotBePerformedOnTheseChannels {
            get {
                return ResourceManager.GetString("IdCalibrationCannotBePerformedOnTheseChannels", resourceCulture);
            }
        }

        public static string IdCalibrationOfSpeakerLineImpedanceStopped {
            get {
                return ResourceManager.GetString("IdCalibrationOfSpeakerLineImpedanceStopped", resourceCulture);
            }
        }

        public static string IdCallActionConflictDetected {
            get {
                return ResourceManager.GetString("IdCallActionConflictDetected", resourceCulture);
            }
        }

        public static string IdCallActionConflictInCurrentWizardPage {
            get {
                return ResourceManager.GetString("IdCallActionConflictInCurrentWizardPage", resourceCulture);
            }
        }

        public static string IdCallActionConflictWithExistingActionIds {
            get {
                return ResourceManager.GetString("IdCallActionConflictWithExistingActionIds", resourceCulture);
            }
        }

        public static string IdCallActionConflictWithPreviousWizardPage {
            get {
                return ResourceManager.GetString("IdCallActionConflictWithPreviousWizardPage", resourceCulture);
            }
        }

        public static string IdCallActionControlEventTypeExplanation {
            get {
                return ResourceManager.GetString("IdCallActionControlEventTypeExplanation", resourceCulture);
            }
        }

        public static string IdCallActionControlEventValueExplanation {
            get {
                return ResourceManager.GetString("IdCallActionControlEventValueExplanation", resourceCulture);
            }
        }

        public static string IdCallActionControlInputActionExplanation {
            get {
                return ResourceManager.GetString("IdCallActionControlInputActionExplanation", resourceCulture);
            }
        }

        public static string IdCallActionDoesNotHaveVirtualControlInputAssigned {
            get {
                return ResourceManager.GetString("IdCallActionDoesNotHaveVirtualControlInputAssigned", resourceCulture);
            }
        }

        public static string IdCallActionDuplicateActionIDFound {
            get {
                return ResourceManager.GetString("IdCallActionDuplicateActionIDFound", resourceCulture);
            }
        }

        public static string IdCallActionID {
            get {
                return ResourceManager.GetString("IdCallActionID", resourceCulture);
            }
        }

        public static string IdCallActionIDExplanation {
            get {
                return ResourceManager.GetString("IdCallActionIDExplanation", resourceCulture);
            }
        }

        public static string IdCallActionIdsOutOfLimits {
            get {
                return ResourceManager.GetString("IdCallActionIdsOutOfLimits", resourceCulture);
            }
        }

        public static string IdCallActionOptions {
            get {
                return ResourceManager.GetString("IdCallActionOptions", resourceCulture);
            }
        }

        public static string IdCallActionPageEndingPromptExplanation {
            get {
                return ResourceManager.GetString("IdCallActionPageEndingPromptExplanation", resourceCulture);
            }
        }

        public static string IdCallActionPageNowPromptExplanation {
            get {
                return ResourceManager.GetString("IdCallActionPageNowPromptExplanation", resourceCulture);
            }
        }

        public static string IdCallActionPageRecordedPromptExplanation {
            get {
                return ResourceManager.GetString("IdCallActionPageRecordedPromptExplanation", resourceCulture);
            }
        }

        public static string IdCallActionRepeatingPageActionExplanation {
            get {
                return ResourceManager.GetString("IdCallActionRepeatingPageActionExplanation", resourceCulture);
            }
        }

        public static string IdCallActions {
            get {
                return ResourceManager.GetString("IdCallActions", resourceCulture);
            }
        }

        public static string IdCallActionTransmitAfterHangUpExplanation {
            get {
                return ResourceManager.GetString("IdCallActionTransmitAfterHangUpExplanation", resourceCulture);
            }
        }

        public static string IdCallActionVirtualControlInputExplanation {
            get {
                return ResourceManager.GetString("IdCallActionVirtualControlInputExplanation", resourceCulture);
            }
        }

        public static string IdCallActionWizard {
            get {
                return ResourceManager.GetString("IdCallActionWizard", resourceCulture);
            }
        }

        public static string IdCallActionWizardCallOptionsInstruction {
            get {
                return ResourceManager.GetString("IdCallActionWizardCallOptionsInstruction", resourceCulture);
            }
        }

        public static string IdCallActionWizardControlInputEvents {
            get {
                return ResourceManager.GetString("IdCallActionWizardControlInputEvents", resourceCulture);
            }
        }

        public static string IdCallActionWizardControlInputEventsInstruction {
            get {
                return ResourceManager.GetString("IdCallActionWizardControlInputEventsInstruction", resourceCulture);
            }
        }

        public static string IdCallActionWizardEmergencyPageCodeEvents {
            get {
                return ResourceManager.GetString("IdCallActionWizardEmergencyPageCodeEvents", resourceCulture);
            }
        }

        public static string IdCallActionWizardEmergencyPageCodeEventsInstruction {
            get {
                return ResourceManager.GetString("IdCallActionWizardEmergencyPageCodeEventsInstruction", resourceCulture);
            }
        }

        public static string IdCallActionWizardNoVirtualControlInputIsSelected {
            get {
                return ResourceManager.GetString("IdCallActionWizardNoVirtualControlInputIsSelected", resourceCulture);
            }
        }

        public static string IdCallActionWizardPageCodeEvents {
            get {
                return ResourceManager.GetString("IdCallActionWizardPageCodeEvents", resourceCulture);
            }
        }

        public static string IdCallActionWizardPageCodeEventsInstruction {
            get {
                return ResourceManager.GetString("IdCallActionWizardPageCodeEventsInstruction", resourceCulture);
            }
        }

        public static string IdCallActionWizardWelcomePageIntroduction {
            get {
                return ResourceManager.GetString("IdCallActionWizardWelcomePageIntroduction", resourceCulture);
            }
        }

        public static string IdCallActionWizardWelcomePageProceedText {
            get {
                return ResourceManager.GetString("IdCallActionWizardWelcomePageProceedText", resourceCulture);
            }
        }

        public static string IdCallActionWizardWelcomePageTitle {
            get {
                return ResourceManager.GetString("IdCallActionWizardWelcomePageTitle", resourceCulture);
            }
        }

        public static string IdCallControlMaxReliability {
            get {
                return ResourceManager.GetString("IdCallControlMaxReliability", resourceCulture);
            }
        }

        public static string IdCallControlMaxThroughput {
            get {
                return ResourceManager.GetString("IdCallControlMaxThroughput", resourceCulture);
            }
        }

        public static string IdCallControlMinCost {
            get {
                return ResourceManager.GetString("IdCallControlMinCost", resourceCulture);
            }
        }

        public static string IdCallControlMinDelay {
            get {
                return ResourceManager.GetString("IdCallControlMinDelay", resourceCulture);
            }
        }

        public static string IdCallControlPrecedence {
            get {
                return ResourceManager.GetString("IdCallControlPrecedence", resourceCulture);
            }
        }

        public static string IdCallControlPriority {
            get {
                return ResourceManager.GetString("IdCallControlPriority", resourceCulture);
            }
        }

        public static string IdCallControlTraffic {
            get {
                return ResourceManager.GetString("IdCallControlTraffic", resourceCulture);
            }
        }

        public static string IdCallerId {
            get {
                return ResourceManager.GetString("IdCallerId", resourceCulture);
            }
        }

        public static string IdCallerIDWillNotWork {
            get {
                return ResourceManager.GetString("IdCallerIDWillNotWork", resourceCulture);
            }
        }

        public static string IdCallFeatures {
            get {
                return ResourceManager.GetString("IdCallFeatures", resourceCulture);
            }
        }

        public static string IdCallLimit {
            get {
                return ResourceManager.GetString("IdCallLimit", resourceCulture);
            }
        }

        public static string IdCallProgressToneLevel {
            get {
                return ResourceManager.GetString("IdCallProgressToneLevel", resourceCulture);
            }
        }

        public static string IdCallStatistics {
            get {
                return ResourceManager.GetString("IdCallStatistics", resourceCulture);
            }
        }

        public static string IdCancel {
            get {
                return ResourceManager.GetString("IdCancel", resourceCulture);
            }
        }

        public static string IdCancelAll {
            get {
                return ResourceManager.GetString("IdCancelAll", resourceCulture);
            }
        }

        public static string IdCancelChanges {
            get {
                return ResourceManager.GetString("IdCancelChanges", resourceCulture);
            }
        }

        public static string IdCancelDelay {
            get {
                return ResourceManager.GetString("IdCancelDelay", resourceCulture);
            }
        }

        public static string IdCancelDesc {
            get {
                return ResourceManager.GetString("IdCancelDesc", resourceCulture);
            }
        }

        public static string IdCancelDiscard {
            get {
                return ResourceManager.GetString("IdCancelDiscard", resourceCulture);
            }
        }

        public static string IdCancellingAllRepeatingMessages {
            get {
                return ResourceManager.GetString("IdCancellingAllRepeatingMessages", resourceCulture);
            }
        }

        public static string IdCancellingConfigurationCompilation {
            get {
                return ResourceManager.GetString("IdCancellingConfigurationCompilation", resourceCulture);
            }
        }

        public static string IdCancellingConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdCancellingConfigurationExtraction", resourceCulture);
            }
        }

        public static string IdCancellingConfigurationUpgrade {
            get {
                return ResourceManager.GetString("IdCancellingConfigurationUpgrade", resourceCulture);
            }
        }

        public static string IdCancellingDeviceInterrogation {
            get {
                return ResourceManager.GetString("IdCancellingDeviceInterrogation", resourceCulture);
            }
        }

        public static string IdCancelMenu {
            get {
                return ResourceManager.GetString("IdCancelMenu", resourceCulture);
            }
        }

        public static string IdCancelRepeatingPage {
            get {
                return ResourceManager.GetString("IdCancelRepeatingPage", resourceCulture);
            }
        }

        public static string IdCanExecuteCommands {
            get {
                return ResourceManager.GetString("IdCanExecuteCommands", resourceCulture);
            }
        }

        public static string IdCanInvite {
            get {
                return ResourceManager.GetString("IdCanInvite", resourceCulture);
            }
        }

        public static string IdCannotAddWaveFile {
            get {
                return ResourceManager.GetString("IdCannotAddWaveFile", resourceCulture);
            }
        }

        public static string IdCannotOpenBetaReleaseProjectFile {
            get {
                return ResourceManager.GetString("IdCannotOpenBetaReleaseProjectFile", resourceCulture);
            }
        }

        public static string IdCantOpenHigherVersionProject {
            get {
                return ResourceManager.GetString("IdCantOpenHigherVersionProject", resourceCulture);
            }
        }

        public static string IdCapture {
            get {
                return ResourceManager.GetString("IdCapture", resourceCulture);
            }
        }

        public static string IdCaptureBaseLineData {
            get {
                return ResourceManager.GetString("IdCaptureBaseLineData", resourceCulture);
            }
        }

        public static string IdCapturesRealTimeDataOnBandX {
            get {
                return ResourceManager.GetString("IdCapturesRealTimeDataOnBandX", resourceCulture);
            }
        }

        public static string IdCard {
            get {
                return ResourceManager.GetString("IdCard", resourceCulture);
            }
        }

        public static string IdCard1 {
            get {
                return ResourceManager.GetString("IdCard1", resourceCulture);
            }
        }

        public static string IdCard2 {
            get {
                return ResourceManager.GetString("IdCard2", resourceCulture);
            }
        }

        public static string IdCardFailover {
            get {
                return ResourceManager.GetString("IdCardFailover", resourceCulture);
            }
        }

        public static string IdCardNotPresentOrUnconfigured {
            get {
                return ResourceManager.GetString("IdCardNotPresentOrUnconfigured", resourceCulture);
            }
        }

        public static string IdCategory {
            get {
                return ResourceManager.GetString("IdCategory", resourceCulture);
            }
        }

        public static string IdCategoryDelete {
            get {
                return ResourceManager.GetString("IdCategoryDelete", resourceCulture);
            }
        }

        public static string IdCC {
            get {
                return ResourceManager.GetString("IdCC", resourceCulture);
            }
        }

        public static string IdCentreFrequency {
            get {
                return ResourceManager.GetString("IdCentreFrequency", resourceCulture);
            }
        }

        public static string IdCentreFrequencyOnBandInChannelIsGreaterThan15kHzAndWillInterfereWithTheELD {
            get {
                return ResourceManager.GetString("IdCentreFrequencyOnBandInChannelIsGreaterThan15kHzAndWillInterfereWithTheELD", resourceCulture);
            }
        }

        public static string IdCertificateFileName {
            get {
                return ResourceManager.GetString("IdCertificateFileName", resourceCulture);
            }
        }

        public static string IdCertificatePreference {
            get {
                return ResourceManager.GetString("IdCertificatePreference", resourceCulture);
            }
        }

        public static string IdCh {
            get {
                return ResourceManager.GetString("IdCh", resourceCulture);
            }
        }

        public static string IdCh1 {
            get {
                return ResourceManager.GetString("IdCh1", resourceCulture);
            }
        }

        public static string IdCh2 {
            get {
                return ResourceManager.GetString("IdCh2", resourceCulture);
            }
        }

        public static string IdCh3 {
            get {
                return ResourceManager.GetString("IdCh3", resourceCulture);
            }
        }

        public static string IdCh4 {
            get {
                return ResourceManager.GetString("IdCh4", resourceCulture);
            }
        }

        public static string IdCh5 {
            get {
                return ResourceManager.GetString("IdCh5", resourceCulture);
            }
        }

        public static string IdCh6 {
            get {
                return ResourceManager.GetString("IdCh6", resourceCulture);
            }
        }

        public static string IdCh7 {
            get {
                return ResourceManager.GetString("IdCh7", resourceCulture);
            }
        }

        public static string IdCh8 {
            get {
                return ResourceManager.GetString("IdCh8", resourceCulture);
            }
        }

        public static string IdChan {
            get {
                return ResourceManager.GetString("IdChan", resourceCulture);
            }
        }

        public static string IdChangeId {
            get {
                return ResourceManager.GetString("IdChangeId", resourceCulture);
            }
        }

        public static string IdChangeIdDesc {
            get {
                return ResourceManager.GetString("IdChangeIdDesc", resourceCulture);
            }
        }

        public static string IdChangeNoRecompile {
            get {
                return ResourceManager.GetString("IdChangeNoRecompile", resourceCulture);
            }
        }

        public static string IdChangeRequiresRecompile {
            get {
                return ResourceManager.GetString("IdChangeRequiresRecompile", resourceCulture);
            }
        }

        public static string IdChangesConfigAndLiveControlInDialog {
            get {
                return ResourceManager.GetString("IdChangesConfigAndLiveControlInDialog", resourceCulture);
            }
        }

        public static string IdChangesConfigInDialog {
            get {
                return ResourceManager.GetString("IdChangesConfigInDialog", resourceCulture);
            }
        }

        public static string IdChangesLiveControlInDialog {
            get {
                return ResourceManager.GetString("IdChangesLiveControlInDialog", resourceCulture);
            }
        }

        public static string IdChangesNoneDialog {
            get {
                return ResourceManager.GetString("IdChangesNoneDialog", resourceCulture);
            }
        }

        public static string IdChangesRequireCompileToBeSavedPermanently {
            get {
                return ResourceManager.GetString("IdChangesRequireCompileToBeSavedPermanently", resourceCulture);
            }
        }

        public static string IdChangesToAudioFilesDetected {
            get {
                return ResourceManager.GetString("IdChangesToAudioFilesDetected", resourceCulture);
            }
        }

        public static string IdChangeSystemPassword {
            get {
                return ResourceManager.GetString("IdChangeSystemPassword", resourceCulture);
            }
        }

        public static string IdChangingTheNetworkCardRequiresGoingOfflineAndOnlineAgain {
            get {
                return ResourceManager.GetString("IdChangingTheNetworkCardRequiresGoingOfflineAndOnlineAgain", resourceCulture);
            }
        }

        public static string IdChangingTheWorldIdRequiresTheNetworkToBeRestarted {
            get {
                return ResourceManager.GetString("IdChangingTheWorldIdRequiresTheNetworkToBeRestarted", resourceCulture);
            }
        }

        public static string IdChanGroupMultiWay {
            get {
                return ResourceManager.GetString("IdChanGroupMultiWay", resourceCulture);
            }
        }

        public static string IdChannel {
            get {
                return ResourceManager.GetString("IdChannel", resourceCulture);
            }
        }

        public static string IdChannel1 {
            get {
                return ResourceManager.GetString("IdChannel1", resourceCulture);
            }
        }

        public static string IdChannel1BecomesActiveWhenFaultInputClears {
            get {
                return ResourceManager.GetString("IdChannel1BecomesActiveWhenFaultInputClears", resourceCulture);
            }
        }

        public static string IdChannel1FaultInputActiveHigh {
            get {
                return ResourceManager.GetString("IdChannel1FaultInputActiveHigh", resourceCulture);
            }
        }

        public static string IdChannel1GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel1GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel1MuteWhileFaultActive {
            get {
                return ResourceManager.GetString("IdChannel1MuteWhileFaultActive", resourceCulture);
            }
        }

        public static string IdChannel2 {
            get {
                return ResourceManager.GetString("IdChannel2", resourceCulture);
            }
        }

        public static string IdChannel2BecomesActiveWhenFaultInputClears {
            get {
                return ResourceManager.GetString("IdChannel2BecomesActiveWhenFaultInputClears", resourceCulture);
            }
        }

        public static string IdChannel2FaultInputActiveHigh {
            get {
                return ResourceManager.GetString("IdChannel2FaultInputActiveHigh", resourceCulture);
            }
        }

        public static string IdChannel2GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel2GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel2MuteWhileFaultActive {
            get {
                return ResourceManager.GetString("IdChannel2MuteWhileFaultActive", resourceCulture);
            }
        }

        public static string IdChannel3 {
            get {
                return ResourceManager.GetString("IdChannel3", resourceCulture);
            }
        }

        public static string IdChannel3BecomesActiveWhenFaultInputClears {
            get {
                return ResourceManager.GetString("IdChannel3BecomesActiveWhenFaultInputClears", resourceCulture);
            }
        }

        public static string IdChannel3FaultInputActiveHigh {
            get {
                return ResourceManager.GetString("IdChannel3FaultInputActiveHigh", resourceCulture);
            }
        }

        public static string IdChannel3GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel3GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel3MuteWhileFaultActive {
            get {
                return ResourceManager.GetString("IdChannel3MuteWhileFaultActive", resourceCulture);
            }
        }

        public static string IdChannel4 {
            get {
                return ResourceManager.GetString("IdChannel4", resourceCulture);
            }
        }

        public static string IdChannel4BecomesActiveWhenFaultInputClears {
            get {
                return ResourceManager.GetString("IdChannel4BecomesActiveWhenFaultInputClears", resourceCulture);
            }
        }

        public static string IdChannel4FaultInputActiveHigh {
            get {
                return ResourceManager.GetString("IdChannel4FaultInputActiveHigh", resourceCulture);
            }
        }

        public static string IdChannel4GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel4GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel4MuteWhileFaultActive {
            get {
                return ResourceManager.GetString("IdChannel4MuteWhileFaultActive", resourceCulture);
            }
        }

        public static string IdChannel5 {
            get {
                return ResourceManager.GetString("IdChannel5", resourceCulture);
            }
        }

        public static string IdChannel5GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel5GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel6 {
            get {
                return ResourceManager.GetString("IdChannel6", resourceCulture);
            }
        }

        public static string IdChannel6GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel6GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel7 {
            get {
                return ResourceManager.GetString("IdChannel7", resourceCulture);
            }
        }

        public static string IdChannel7GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel7GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannel8 {
            get {
                return ResourceManager.GetString("IdChannel8", resourceCulture);
            }
        }

        public static string IdChannel8GroundFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdChannel8GroundFaultTriggersAlarm", resourceCulture);
            }
        }

        public static string IdChannelActive {
            get {
                return ResourceManager.GetString("IdChannelActive", resourceCulture);
            }
        }

        public static string IdChannelCount {
            get {
                return ResourceManager.GetString("IdChannelCount", resourceCulture);
            }
        }

        public static string IdChannelELDCountMismatch {
            get {
                return ResourceManager.GetString("IdChannelELDCountMismatch", resourceCulture);
            }
        }

        public static string IdChannelFaultInputs {
            get {
                return ResourceManager.GetString("IdChannelFaultInputs", resourceCulture);
            }
        }

        public static string IdChannelFaultOptions {
            get {
                return ResourceManager.GetString("IdChannelFaultOptions", resourceCulture);
            }
        }

        public static string IdChannelFaultOptionsChassisOnly {
            get {
                return ResourceManager.GetString("IdChannelFaultOptionsChassisOnly", resourceCulture);
            }
        }

        public static string IdChannelGroupA {
            get {
                return ResourceManager.GetString("IdChannelGroupA", resourceCulture);
            }
        }

        public static string IdChannelGroupB {
            get {
                return ResourceManager.GetString("IdChannelGroupB", resourceCulture);
            }
        }

        public static string IdChannelInactive {
            get {
                return ResourceManager.GetString("IdChannelInactive", resourceCulture);
            }
        }

        public static string IdChannelInFault {
            get {
                return ResourceManager.GetString("IdChannelInFault", resourceCulture);
            }
        }

        public static string IdChannelOptions {
            get {
                return ResourceManager.GetString("IdChannelOptions", resourceCulture);
            }
        }

        public static string IdChannelPhantomPower {
            get {
                return ResourceManager.GetString("IdChannelPhantomPower", resourceCulture);
            }
        }

        public static string IdChannelPower {
            get {
                return ResourceManager.GetString("IdChannelPower", resourceCulture);
            }
        }

        public static string IdChannels {
            get {
                return ResourceManager.GetString("IdChannels", resourceCulture);
            }
        }

        public static string IdChannelsGroups {
            get {
                return ResourceManager.GetString("IdChannelsGroups", resourceCulture);
            }
        }

        public static string IdChannelTemperature {
            get {
                return ResourceManager.GetString("IdChannelTemperature", resourceCulture);
            }
        }

        public static string IdChannelToChannelFailoverRequiresAtLeastOneChannelConfiguredForFailover {
            get {
                return ResourceManager.GetString("IdChannelToChannelFailoverRequiresAtLeastOneChannelConfiguredForFailover", resourceCulture);
            }
        }

        public static string IdChannelUnconfigured {
            get {
                return ResourceManager.GetString("IdChannelUnconfigured", resourceCulture);
            }
        }

        public static string IdChassis {
            get {
                return ResourceManager.GetString("IdChassis", resourceCulture);
            }
        }

        public static string IdChassisActive {
            get {
                return ResourceManager.GetString("IdChassisActive", resourceCulture);
            }
        }
    }
}
