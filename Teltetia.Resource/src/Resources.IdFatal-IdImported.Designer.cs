namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdFatalErrorAndShutdown {
            get {
                return ResourceManager.GetString("IdFatalErrorAndShutdown", resourceCulture);
            }
        }
        
        public static string IdFault {
            get {
                return ResourceManager.GetString("IdFault", resourceCulture);
            }
        }
        
        public static string IdFaultDetected {
            get {
                return ResourceManager.GetString("IdFaultDetected", resourceCulture);
            }
        }
        
        public static string IdFaultInputMonitorActiveState {
            get {
                return ResourceManager.GetString("IdFaultInputMonitorActiveState", resourceCulture);
            }
        }
        
        public static string IdFaultMonitoring {
            get {
                return ResourceManager.GetString("IdFaultMonitoring", resourceCulture);
            }
        }
        
        public static string IdFaultReset {
            get {
                return ResourceManager.GetString("IdFaultReset", resourceCulture);
            }
        }
        
        public static string IdFaultResetInput {
            get {
                return ResourceManager.GetString("IdFaultResetInput", resourceCulture);
            }
        }
        
        public static string IdFaultType {
            get {
                return ResourceManager.GetString("IdFaultType", resourceCulture);
            }
        }
        
        public static string IdFavourites {
            get {
                return ResourceManager.GetString("IdFavourites", resourceCulture);
            }
        }
        
        public static string IdFavouritesDesc {
            get {
                return ResourceManager.GetString("IdFavouritesDesc", resourceCulture);
            }
        }
        
        public static string IdFebruary {
            get {
                return ResourceManager.GetString("IdFebruary", resourceCulture);
            }
        }
        
        public static string IdFeet {
            get {
                return ResourceManager.GetString("IdFeet", resourceCulture);
            }
        }
        
        public static string IdFewer {
            get {
                return ResourceManager.GetString("IdFewer", resourceCulture);
            }
        }
        
        public static string IdFields {
            get {
                return ResourceManager.GetString("IdFields", resourceCulture);
            }
        }
        
        public static string IdFifthWeek {
            get {
                return ResourceManager.GetString("IdFifthWeek", resourceCulture);
            }
        }
        
        public static string IdFile {
            get {
                return ResourceManager.GetString("IdFile", resourceCulture);
            }
        }
        
        public static string IdFile0ContainsDataOverwriteFile {
            get {
                return ResourceManager.GetString("IdFile0ContainsDataOverwriteFile", resourceCulture);
            }
        }
        
        public static string IdFileBeyondLimit {
            get {
                return ResourceManager.GetString("IdFileBeyondLimit", resourceCulture);
            }
        }
        
        public static string IdFileExport {
            get {
                return ResourceManager.GetString("IdFileExport", resourceCulture);
            }
        }
        
        public static string IdFileFormatting {
            get {
                return ResourceManager.GetString("IdFileFormatting", resourceCulture);
            }
        }
        
        public static string IdFileImport {
            get {
                return ResourceManager.GetString("IdFileImport", resourceCulture);
            }
        }
        
        public static string IdFileIsCorrupt {
            get {
                return ResourceManager.GetString("IdFileIsCorrupt", resourceCulture);
            }
        }
        
        public static string IdFileIsTooLong {
            get {
                return ResourceManager.GetString("IdFileIsTooLong", resourceCulture);
            }
        }
        
        public static string IdFilename {
            get {
                return ResourceManager.GetString("IdFilename", resourceCulture);
            }
        }
        
        public static string IdFileNotFound {
            get {
                return ResourceManager.GetString("IdFileNotFound", resourceCulture);
            }
        }
        
        public static string IdFileOrFolderHasUnsupportedCharacters {
            get {
                return ResourceManager.GetString("IdFileOrFolderHasUnsupportedCharacters", resourceCulture);
            }
        }
        
        public static string IdFileSettings {
            get {
                return ResourceManager.GetString("IdFileSettings", resourceCulture);
            }
        }
        
        public static string IdFileStatus {
            get {
                return ResourceManager.GetString("IdFileStatus", resourceCulture);
            }
        }
        
        public static string IdFileStatusNotFound {
            get {
                return ResourceManager.GetString("IdFileStatusNotFound", resourceCulture);
            }
        }
        
        public static string IdFileStatusOkay {
            get {
                return ResourceManager.GetString("IdFileStatusOkay", resourceCulture);
            }
        }
        
        public static string IdFileStatusRequiresTranscoding {
            get {
                return ResourceManager.GetString("IdFileStatusRequiresTranscoding", resourceCulture);
            }
        }
        
        public static string IdFileStatusUnrecognisedFormat {
            get {
                return ResourceManager.GetString("IdFileStatusUnrecognisedFormat", resourceCulture);
            }
        }
        
        public static string IdFilterByArrivalDate {
            get {
                return ResourceManager.GetString("IdFilterByArrivalDate", resourceCulture);
            }
        }
        
        public static string IdFilterByEventDate {
            get {
                return ResourceManager.GetString("IdFilterByEventDate", resourceCulture);
            }
        }
        
        public static string IdFilterLogTo {
            get {
                return ResourceManager.GetString("IdFilterLogTo", resourceCulture);
            }
        }
        
        public static string IdFilters {
            get {
                return ResourceManager.GetString("IdFilters", resourceCulture);
            }
        }
        
        public static string IdFinal {
            get {
                return ResourceManager.GetString("IdFinal", resourceCulture);
            }
        }
        
        public static string IdFinalRelease {
            get {
                return ResourceManager.GetString("IdFinalRelease", resourceCulture);
            }
        }
        
        public static string IdFinalTrim {
            get {
                return ResourceManager.GetString("IdFinalTrim", resourceCulture);
            }
        }
        
        public static string IdFindAll {
            get {
                return ResourceManager.GetString("IdFindAll", resourceCulture);
            }
        }
        
        public static string IdFindNext {
            get {
                return ResourceManager.GetString("IdFindNext", resourceCulture);
            }
        }
        
        public static string IdFindOptions {
            get {
                return ResourceManager.GetString("IdFindOptions", resourceCulture);
            }
        }
        
        public static string IdFindWhat {
            get {
                return ResourceManager.GetString("IdFindWhat", resourceCulture);
            }
        }
        
        public static string IdFinish {
            get {
                return ResourceManager.GetString("IdFinish", resourceCulture);
            }
        }
        
        public static string IdFinishDate {
            get {
                return ResourceManager.GetString("IdFinishDate", resourceCulture);
            }
        }
        
        public static string IdFinished {
            get {
                return ResourceManager.GetString("IdFinished", resourceCulture);
            }
        }
        
        public static string IdFinishesAt {
            get {
                return ResourceManager.GetString("IdFinishesAt", resourceCulture);
            }
        }
        
        public static string IdFinishingAt {
            get {
                return ResourceManager.GetString("IdFinishingAt", resourceCulture);
            }
        }
        
        public static string IdFinishingTime {
            get {
                return ResourceManager.GetString("IdFinishingTime", resourceCulture);
            }
        }
        
        public static string IdFinishPageDescription {
            get {
                return ResourceManager.GetString("IdFinishPageDescription", resourceCulture);
            }
        }
        
        public static string IdFinishPageHeading {
            get {
                return ResourceManager.GetString("IdFinishPageHeading", resourceCulture);
            }
        }
        
        public static string IdFirmwareCannotBeDowngraded {
            get {
                return ResourceManager.GetString("IdFirmwareCannotBeDowngraded", resourceCulture);
            }
        }
        
        public static string IdFirmwareDownloadUtility {
            get {
                return ResourceManager.GetString("IdFirmwareDownloadUtility", resourceCulture);
            }
        }
        
        public static string IdFirmwareFiles {
            get {
                return ResourceManager.GetString("IdFirmwareFiles", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdateComplete {
            get {
                return ResourceManager.GetString("IdFirmwareUpdateComplete", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdateFailed {
            get {
                return ResourceManager.GetString("IdFirmwareUpdateFailed", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdateFailedRetryWarning {
            get {
                return ResourceManager.GetString("IdFirmwareUpdateFailedRetryWarning", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdateNotRequired {
            get {
                return ResourceManager.GetString("IdFirmwareUpdateNotRequired", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdatePending {
            get {
                return ResourceManager.GetString("IdFirmwareUpdatePending", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpdateSelectBothWarning {
            get {
                return ResourceManager.GetString("IdFirmwareUpdateSelectBothWarning", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpgradeOptions {
            get {
                return ResourceManager.GetString("IdFirmwareUpgradeOptions", resourceCulture);
            }
        }
        
        public static string IdFirmwareUpgradeRequiresLogViewerClosed {
            get {
                return ResourceManager.GetString("IdFirmwareUpgradeRequiresLogViewerClosed", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersion {
            get {
                return ResourceManager.GetString("IdFirmwareVersion", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersionCheckFailed {
            get {
                return ResourceManager.GetString("IdFirmwareVersionCheckFailed", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersionCheckIgnoringOfflineDevices {
            get {
                return ResourceManager.GetString("IdFirmwareVersionCheckIgnoringOfflineDevices", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersionCheckPassed {
            get {
                return ResourceManager.GetString("IdFirmwareVersionCheckPassed", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersionColumn {
            get {
                return ResourceManager.GetString("IdFirmwareVersionColumn", resourceCulture);
            }
        }
        
        public static string IdFirmwareVersionMismatch {
            get {
                return ResourceManager.GetString("IdFirmwareVersionMismatch", resourceCulture);
            }
        }
        
        public static string IdFirstWeek {
            get {
                return ResourceManager.GetString("IdFirstWeek", resourceCulture);
            }
        }
        
        public static string IdFive {
            get {
                return ResourceManager.GetString("IdFive", resourceCulture);
            }
        }
        
        public static string IdFiveHundredWatts {
            get {
                return ResourceManager.GetString("IdFiveHundredWatts", resourceCulture);
            }
        }
        
        public static string IdFixed {
            get {
                return ResourceManager.GetString("IdFixed", resourceCulture);
            }
        }
        
        public static string IdFixedText {
            get {
                return ResourceManager.GetString("IdFixedText", resourceCulture);
            }
        }
        
        public static string IdFlag {
            get {
                return ResourceManager.GetString("IdFlag", resourceCulture);
            }
        }
        
        public static string IdFlash {
            get {
                return ResourceManager.GetString("IdFlash", resourceCulture);
            }
        }
        
        public static string IdFlowControl {
            get {
                return ResourceManager.GetString("IdFlowControl", resourceCulture);
            }
        }
        
        public static string IdFolderDoesNotExist {
            get {
                return ResourceManager.GetString("IdFolderDoesNotExist", resourceCulture);
            }
        }
        
        public static string IdFor {
            get {
                return ResourceManager.GetString("IdFor", resourceCulture);
            }
        }
        
        public static string IdForcePLDCalibration {
            get {
                return ResourceManager.GetString("IdForcePLDCalibration", resourceCulture);
            }
        }
        
        public static string IdForever {
            get {
                return ResourceManager.GetString("IdForever", resourceCulture);
            }
        }
        
        public static string IdForgottenSystemPassword {
            get {
                return ResourceManager.GetString("IdForgottenSystemPassword", resourceCulture);
            }
        }
        
        public static string IdFoundNRecords {
            get {
                return ResourceManager.GetString("IdFoundNRecords", resourceCulture);
            }
        }
        
        public static string IdFour {
            get {
                return ResourceManager.GetString("IdFour", resourceCulture);
            }
        }
        
        public static string IdFourHundredWatts {
            get {
                return ResourceManager.GetString("IdFourHundredWatts", resourceCulture);
            }
        }
        
        public static string IdFourOhms {
            get {
                return ResourceManager.GetString("IdFourOhms", resourceCulture);
            }
        }
        
        public static string IdFourthLastWeek {
            get {
                return ResourceManager.GetString("IdFourthLastWeek", resourceCulture);
            }
        }
        
        public static string IdFourthWeek {
            get {
                return ResourceManager.GetString("IdFourthWeek", resourceCulture);
            }
        }
        
        public static string IdFrequency {
            get {
                return ResourceManager.GetString("IdFrequency", resourceCulture);
            }
        }
        
        public static string IdFriday {
            get {
                return ResourceManager.GetString("IdFriday", resourceCulture);
            }
        }
        
        public static string IdFrom {
            get {
                return ResourceManager.GetString("IdFrom", resourceCulture);
            }
        }
        
        public static string IdFromField {
            get {
                return ResourceManager.GetString("IdFromField", resourceCulture);
            }
        }
        
        public static string IdFromLine {
            get {
                return ResourceManager.GetString("IdFromLine", resourceCulture);
            }
        }
        
        public static string IdFull {
            get {
                return ResourceManager.GetString("IdFull", resourceCulture);
            }
        }
        
        public static string IdFullyVerify {
            get {
                return ResourceManager.GetString("IdFullyVerify", resourceCulture);
            }
        }
        
        public static string IdFunction {
            get {
                return ResourceManager.GetString("IdFunction", resourceCulture);
            }
        }
        
        public static string IdG723EncodingRate {
            get {
                return ResourceManager.GetString("IdG723EncodingRate", resourceCulture);
            }
        }
        
        public static string IdGain {
            get {
                return ResourceManager.GetString("IdGain", resourceCulture);
            }
        }
        
        public static string IdGarbageCollection {
            get {
                return ResourceManager.GetString("IdGarbageCollection", resourceCulture);
            }
        }
        
        public static string IdGarbageCollectionDesc {
            get {
                return ResourceManager.GetString("IdGarbageCollectionDesc", resourceCulture);
            }
        }
        
        public static string IdGateway {
            get {
                return ResourceManager.GetString("IdGateway", resourceCulture);
            }
        }
        
        public static string IdGatewayMustFallOnSubnet {
            get {
                return ResourceManager.GetString("IdGatewayMustFallOnSubnet", resourceCulture);
            }
        }
        
        public static string IdGCCollectedMemory {
            get {
                return ResourceManager.GetString("IdGCCollectedMemory", resourceCulture);
            }
        }
        
        public static string IdGCFinished {
            get {
                return ResourceManager.GetString("IdGCFinished", resourceCulture);
            }
        }
        
        public static string IdGCStarting {
            get {
                return ResourceManager.GetString("IdGCStarting", resourceCulture);
            }
        }
        
        public static string IdGCTotalMemory {
            get {
                return ResourceManager.GetString("IdGCTotalMemory", resourceCulture);
            }
        }
        
        public static string IdGCWaiting {
            get {
                return ResourceManager.GetString("IdGCWaiting", resourceCulture);
            }
        }
        
        public static string IdGeneral {
            get {
                return ResourceManager.GetString("IdGeneral", resourceCulture);
            }
        }
        
        public static string IdGeneralAlarm {
            get {
                return ResourceManager.GetString("IdGeneralAlarm", resourceCulture);
            }
        }
        
        public static string IdGeneralFault {
            get {
                return ResourceManager.GetString("IdGeneralFault", resourceCulture);
            }
        }
        
        public static string IdGeneralFaultOptions {
            get {
                return ResourceManager.GetString("IdGeneralFaultOptions", resourceCulture);
            }
        }
        
        public static string IdGeneralListing {
            get {
                return ResourceManager.GetString("IdGeneralListing", resourceCulture);
            }
        }
        
        public static string IdGeneralListingDesc {
            get {
                return ResourceManager.GetString("IdGeneralListingDesc", resourceCulture);
            }
        }
        
        public static string IdGeneralMenu {
            get {
                return ResourceManager.GetString("IdGeneralMenu", resourceCulture);
            }
        }
        
        public static string IdGeneralOptions {
            get {
                return ResourceManager.GetString("IdGeneralOptions", resourceCulture);
            }
        }
        
        public static string IdGeneratingListOfFilesToAdd {
            get {
                return ResourceManager.GetString("IdGeneratingListOfFilesToAdd", resourceCulture);
            }
        }
        
        public static string IdGeneratingNewSchedule {
            get {
                return ResourceManager.GetString("IdGeneratingNewSchedule", resourceCulture);
            }
        }
        
        public static string IdGeneratingScheduleForWorld {
            get {
                return ResourceManager.GetString("IdGeneratingScheduleForWorld", resourceCulture);
            }
        }
        
        public static string IdGeneric {
            get {
                return ResourceManager.GetString("IdGeneric", resourceCulture);
            }
        }
        
        public static string IdGetDialogFromDevice {
            get {
                return ResourceManager.GetString("IdGetDialogFromDevice", resourceCulture);
            }
        }
        
        public static string IdGetMS1Configuration {
            get {
                return ResourceManager.GetString("IdGetMS1Configuration", resourceCulture);
            }
        }
        
        public static string IdGetScheduleFromWorld {
            get {
                return ResourceManager.GetString("IdGetScheduleFromWorld", resourceCulture);
            }
        }
        
        public static string IdGettingCurrentSchedulerState {
            get {
                return ResourceManager.GetString("IdGettingCurrentSchedulerState", resourceCulture);
            }
        }
        
        public static string IdGood {
            get {
                return ResourceManager.GetString("IdGood", resourceCulture);
            }
        }
        
        public static string IdGoOnline {
            get {
                return ResourceManager.GetString("IdGoOnline", resourceCulture);
            }
        }
        
        public static string IdGPIO1 {
            get {
                return ResourceManager.GetString("IdGPIO1", resourceCulture);
            }
        }
        
        public static string IdGPIO1A {
            get {
                return ResourceManager.GetString("IdGPIO1A", resourceCulture);
            }
        }
        
        public static string IdGPIO1AssignedToLSI16eIndicatorsMustHaveEmergencyFunctionalityConfigured {
            get {
                return ResourceManager.GetString("IdGPIO1AssignedToLSI16eIndicatorsMustHaveEmergencyFunctionalityConfigured", resourceCulture);
            }
        }
        
        public static string IdGPIO1B {
            get {
                return ResourceManager.GetString("IdGPIO1B", resourceCulture);
            }
        }
        
        public static string IdGPIO1C {
            get {
                return ResourceManager.GetString("IdGPIO1C", resourceCulture);
            }
        }
        
        public static string IdGPIO1ConfigTitle {
            get {
                return ResourceManager.GetString("IdGPIO1ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdGPIO1Indicators {
            get {
                return ResourceManager.GetString("IdGPIO1Indicators", resourceCulture);
            }
        }
        
        public static string IdGPIO1Limit {
            get {
                return ResourceManager.GetString("IdGPIO1Limit", resourceCulture);
            }
        }
        
        public static string IdGPIO1s {
            get {
                return ResourceManager.GetString("IdGPIO1s", resourceCulture);
            }
        }
        
        public static string IdGroundFault {
            get {
                return ResourceManager.GetString("IdGroundFault", resourceCulture);
            }
        }
        
        public static string IdGroundFaultOptions {
            get {
                return ResourceManager.GetString("IdGroundFaultOptions", resourceCulture);
            }
        }
        
        public static string IdGroup {
            get {
                return ResourceManager.GetString("IdGroup", resourceCulture);
            }
        }
        
        public static string IdGroup1 {
            get {
                return ResourceManager.GetString("IdGroup1", resourceCulture);
            }
        }
        
        public static string IdGroup2 {
            get {
                return ResourceManager.GetString("IdGroup2", resourceCulture);
            }
        }
        
        public static string IdGroup3 {
            get {
                return ResourceManager.GetString("IdGroup3", resourceCulture);
            }
        }
        
        public static string IdGroup4 {
            get {
                return ResourceManager.GetString("IdGroup4", resourceCulture);
            }
        }
        
        public static string IdGuest {
            get {
                return ResourceManager.GetString("IdGuest", resourceCulture);
            }
        }
        
        public static string IdGuests {
            get {
                return ResourceManager.GetString("IdGuests", resourceCulture);
            }
        }
        
        public static string IdGUIOnly {
            get {
                return ResourceManager.GetString("IdGUIOnly", resourceCulture);
            }
        }
        
        public static string IdHalf {
            get {
                return ResourceManager.GetString("IdHalf", resourceCulture);
            }
        }
        
        public static string IdHandeIdValueStatusFailed {
            get {
                return ResourceManager.GetString("IdHandeIdValueStatusFailed", resourceCulture);
            }
        }
        
        public static string IdHandeIdValueStatusSucceeded {
            get {
                return ResourceManager.GetString("IdHandeIdValueStatusSucceeded", resourceCulture);
            }
        }
        
        public static string IdHandle {
            get {
                return ResourceManager.GetString("IdHandle", resourceCulture);
            }
        }
        
        public static string IdHangUp {
            get {
                return ResourceManager.GetString("IdHangUp", resourceCulture);
            }
        }
        
        public static string IdHardware {
            get {
                return ResourceManager.GetString("IdHardware", resourceCulture);
            }
        }
        
        public static string IdHasLocalPTT {
            get {
                return ResourceManager.GetString("IdHasLocalPTT", resourceCulture);
            }
        }
        
        public static string IdHeap {
            get {
                return ResourceManager.GetString("IdHeap", resourceCulture);
            }
        }
        
        public static string IdHelp {
            get {
                return ResourceManager.GetString("IdHelp", resourceCulture);
            }
        }
        
        public static string IdHexId {
            get {
                return ResourceManager.GetString("IdHexId", resourceCulture);
            }
        }
        
        public static string IdHideDetails {
            get {
                return ResourceManager.GetString("IdHideDetails", resourceCulture);
            }
        }
        
        public static string IdHideDownloadPanel {
            get {
                return ResourceManager.GetString("IdHideDownloadPanel", resourceCulture);
            }
        }
        
        public static string IdHigh {
            get {
                return ResourceManager.GetString("IdHigh", resourceCulture);
            }
        }
        
        public static string IdHighLevel {
            get {
                return ResourceManager.GetString("IdHighLevel", resourceCulture);
            }
        }
        
        public static string IdHighPriority {
            get {
                return ResourceManager.GetString("IdHighPriority", resourceCulture);
            }
        }
        
        public static string IdHighPulse {
            get {
                return ResourceManager.GetString("IdHighPulse", resourceCulture);
            }
        }
        
        public static string IdHighRange {
            get {
                return ResourceManager.GetString("IdHighRange", resourceCulture);
            }
        }
        
        public static string IdHighRangeMonitored {
            get {
                return ResourceManager.GetString("IdHighRangeMonitored", resourceCulture);
            }
        }
        
        public static string IdHintResetMS1BeforeDeletingIt {
            get {
                return ResourceManager.GetString("IdHintResetMS1BeforeDeletingIt", resourceCulture);
            }
        }
        
        public static string IdHistory {
            get {
                return ResourceManager.GetString("IdHistory", resourceCulture);
            }
        }
        
        public static string IdHorn {
            get {
                return ResourceManager.GetString("IdHorn", resourceCulture);
            }
        }
        
        public static string IdHours {
            get {
                return ResourceManager.GetString("IdHours", resourceCulture);
            }
        }
        
        public static string IdHoweverTheDeviceWithThisIPAddressIs {
            get {
                return ResourceManager.GetString("IdHoweverTheDeviceWithThisIPAddressIs", resourceCulture);
            }
        }
        
        public static string IdHowShouldTheMissingAudioFilesBeResolved {
            get {
                return ResourceManager.GetString("IdHowShouldTheMissingAudioFilesBeResolved", resourceCulture);
            }
        }
        
        public static string IdHpf {
            get {
                return ResourceManager.GetString("IdHpf", resourceCulture);
            }
        }
        
        public static string IdHpfFreq {
            get {
                return ResourceManager.GetString("IdHpfFreq", resourceCulture);
            }
        }
        
        public static string IdHpfType {
            get {
                return ResourceManager.GetString("IdHpfType", resourceCulture);
            }
        }
        
        public static string IdHrs {
            get {
                return ResourceManager.GetString("IdHrs", resourceCulture);
            }
        }
        
        public static string IdHundredFiftyWatts {
            get {
                return ResourceManager.GetString("IdHundredFiftyWatts", resourceCulture);
            }
        }
        
        public static string IdHybridBalance1 {
            get {
                return ResourceManager.GetString("IdHybridBalance1", resourceCulture);
            }
        }
        
        public static string IdHybridBalance2 {
            get {
                return ResourceManager.GetString("IdHybridBalance2", resourceCulture);
            }
        }
        
        public static string IdHybridBalance3 {
            get {
                return ResourceManager.GetString("IdHybridBalance3", resourceCulture);
            }
        }
        
        public static string IdHybridBalance4 {
            get {
                return ResourceManager.GetString("IdHybridBalance4", resourceCulture);
            }
        }
        
        public static string IdHybridBalance5 {
            get {
                return ResourceManager.GetString("IdHybridBalance5", resourceCulture);
            }
        }
        
        public static string IdHybridBalance6 {
            get {
                return ResourceManager.GetString("IdHybridBalance6", resourceCulture);
            }
        }
        
        public static string IdHybridBalance7 {
            get {
                return ResourceManager.GetString("IdHybridBalance7", resourceCulture);
            }
        }
        
        public static string IdHybridBalance8 {
            get {
                return ResourceManager.GetString("IdHybridBalance8", resourceCulture);
            }
        }
        
        public static string IdHz {
            get {
                return ResourceManager.GetString("IdHz", resourceCulture);
            }
        }
        
        public static string IdICustomLivePageLengthIsGreaterThanFirmwareLimit {
            get {
                return ResourceManager.GetString("IdICustomLivePageLengthIsGreaterThanFirmwareLimit", resourceCulture);
            }
        }
        
        public static string IdId {
            get {
                return ResourceManager.GetString("IdId", resourceCulture);
            }
        }
        
        public static string IdIdColumn {
            get {
                return ResourceManager.GetString("IdIdColumn", resourceCulture);
            }
        }
        
        public static string IdIdIsOutsideValidRange {
            get {
                return ResourceManager.GetString("IdIdIsOutsideValidRange", resourceCulture);
            }
        }
        
        public static string IdIdle {
            get {
                return ResourceManager.GetString("IdIdle", resourceCulture);
            }
        }
        
        public static string IdIdOutOfRangeCorrectionFailed {
            get {
                return ResourceManager.GetString("IdIdOutOfRangeCorrectionFailed", resourceCulture);
            }
        }
        
        public static string IdIdOutOfRangeCorrectionSuccessful {
            get {
                return ResourceManager.GetString("IdIdOutOfRangeCorrectionSuccessful", resourceCulture);
            }
        }
        
        public static string IdIdTooltipTitle {
            get {
                return ResourceManager.GetString("IdIdTooltipTitle", resourceCulture);
            }
        }
        
        public static string IdIgnore {
            get {
                return ResourceManager.GetString("IdIgnore", resourceCulture);
            }
        }
        
        public static string IdIgnoreMissing {
            get {
                return ResourceManager.GetString("IdIgnoreMissing", resourceCulture);
            }
        }
        
        public static string IdIgnoreVersion {
            get {
                return ResourceManager.GetString("IdIgnoreVersion", resourceCulture);
            }
        }
        
        public static string IdIgnoringConfigurationFromMS1 {
            get {
                return ResourceManager.GetString("IdIgnoringConfigurationFromMS1", resourceCulture);
            }
        }
        
        public static string IdIgnoringConfiguredDevice {
            get {
                return ResourceManager.GetString("IdIgnoringConfiguredDevice", resourceCulture);
            }
        }
        
        public static string IdIM16 {
            get {
                return ResourceManager.GetString("IdIM16", resourceCulture);
            }
        }
        
        public static string IdIM16FaultInputs {
            get {
                return ResourceManager.GetString("IdIM16FaultInputs", resourceCulture);
            }
        }
        
        public static string IdIM16FaultIO {
            get {
                return ResourceManager.GetString("IdIM16FaultIO", resourceCulture);
            }
        }
        
        public static string IdIM16Input {
            get {
                return ResourceManager.GetString("IdIM16Input", resourceCulture);
            }
        }
        
        public static string IdIM16InputHasNoEmergencyZone {
            get {
                return ResourceManager.GetString("IdIM16InputHasNoEmergencyZone", resourceCulture);
            }
        }
        
        public static string IdIM16TransmissionPath {
            get {
                return ResourceManager.GetString("IdIM16TransmissionPath", resourceCulture);
            }
        }
        
        public static string IdImageIndexFieldName {
            get {
                return ResourceManager.GetString("IdImageIndexFieldName", resourceCulture);
            }
        }
        
        public static string IdImmediately {
            get {
                return ResourceManager.GetString("IdImmediately", resourceCulture);
            }
        }
        
        public static string IdImpedance {
            get {
                return ResourceManager.GetString("IdImpedance", resourceCulture);
            }
        }
        
        public static string IdImpedanceAutoCharacterisationInstruction {
            get {
                return ResourceManager.GetString("IdImpedanceAutoCharacterisationInstruction", resourceCulture);
            }
        }
        
        public static string IdImpedanceDataNotConverging {
            get {
                return ResourceManager.GetString("IdImpedanceDataNotConverging", resourceCulture);
            }
        }
        
        public static string IdImpedanceMeasuredDuringLastTest {
            get {
                return ResourceManager.GetString("IdImpedanceMeasuredDuringLastTest", resourceCulture);
            }
        }
        
        public static string IdImpedanceMeasurementFailedtoConvergeDuringLastTest {
            get {
                return ResourceManager.GetString("IdImpedanceMeasurementFailedtoConvergeDuringLastTest", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoring {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoring", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringAutoCharacterisation {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringAutoCharacterisation", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringAutoChracterisationResults {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringAutoChracterisationResults", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringBands {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringBands", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringDisabled {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringDisabled", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringFaultTriggersFailover {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringFaultTriggersFailover", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringIsNotAvailableDuringPLDCalibration {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringIsNotAvailableDuringPLDCalibration", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringMode {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringMode", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringSchedule {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringSchedule", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringUnavailable {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringUnavailable", resourceCulture);
            }
        }
        
        public static string IdImpedanceMonitoringUnavailableDescription {
            get {
                return ResourceManager.GetString("IdImpedanceMonitoringUnavailableDescription", resourceCulture);
            }
        }
        
        public static string IdImpedanceSpeakerTypeSelection {
            get {
                return ResourceManager.GetString("IdImpedanceSpeakerTypeSelection", resourceCulture);
            }
        }
        
        public static string IdImport {
            get {
                return ResourceManager.GetString("IdImport", resourceCulture);
            }
        }
        
        public static string IdImportAction {
            get {
                return ResourceManager.GetString("IdImportAction", resourceCulture);
            }
        }
        
        public static string IdImportAll {
            get {
                return ResourceManager.GetString("IdImportAll", resourceCulture);
            }
        }
        
        public static string IdImportDesc {
            get {
                return ResourceManager.GetString("IdImportDesc", resourceCulture);
            }
        }
        
        public static string IdImportedAudiaBackgroundInput {
            get {
                return ResourceManager.GetString("IdImportedAudiaBackgroundInput", resourceCulture);
            }
        }
        
        public static string IdImportedControlHandle {
            get {
                return ResourceManager.GetString("IdImportedControlHandle", resourceCulture);
            }
        }
    }
}
