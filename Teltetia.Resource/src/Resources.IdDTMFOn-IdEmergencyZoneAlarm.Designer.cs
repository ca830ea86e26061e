namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdDTMFOnTime {
            get {
                return ResourceManager.GetString("IdDTMFOnTime", resourceCulture);
            }
        }
        
        public static string IdDTMFToneOffDuration {
            get {
                return ResourceManager.GetString("IdDTMFToneOffDuration", resourceCulture);
            }
        }
        
        public static string IdDTMFToneOnDuration {
            get {
                return ResourceManager.GetString("IdDTMFToneOnDuration", resourceCulture);
            }
        }
        
        public static string IdDtmfTones {
            get {
                return ResourceManager.GetString("IdDtmfTones", resourceCulture);
            }
        }
        
        public static string IdDtmfTonesWaitTimeout {
            get {
                return ResourceManager.GetString("IdDtmfTonesWaitTimeout", resourceCulture);
            }
        }
        
        public static string IdDTMFViaSIPInfo {
            get {
                return ResourceManager.GetString("IdDTMFViaSIPInfo", resourceCulture);
            }
        }
        
        public static string IdDTREnable {
            get {
                return ResourceManager.GetString("IdDTREnable", resourceCulture);
            }
        }
        
        public static string IdDuck {
            get {
                return ResourceManager.GetString("IdDuck", resourceCulture);
            }
        }
        
        public static string IdDucker {
            get {
                return ResourceManager.GetString("IdDucker", resourceCulture);
            }
        }
        
        public static string IdDuckLevel {
            get {
                return ResourceManager.GetString("IdDuckLevel", resourceCulture);
            }
        }
        
        public static string IdDueToTheLargeNumberOfCobraNetInputsAndOutputsMoreInformationRegardingTheConfigurationOfNonTeltetiaCobraNetDevicesIsRequiredForThisWorld {
            get {
                return ResourceManager.GetString("IdDueToTheLargeNumberOfCobraNetInputsAndOutputsMoreInformationRegardingTheConfigu" +
                        "rationOfNonTeltetiaCobraNetDevicesIsRequiredForThisWorld", resourceCulture);
            }
        }
        
        public static string IdDumb {
            get {
                return ResourceManager.GetString("IdDumb", resourceCulture);
            }
        }
        
        public static string IdDummy {
            get {
                return ResourceManager.GetString("IdDummy", resourceCulture);
            }
        }
        
        public static string IdDuplex {
            get {
                return ResourceManager.GetString("IdDuplex", resourceCulture);
            }
        }
        
        public static string IdDuplicate {
            get {
                return ResourceManager.GetString("IdDuplicate", resourceCulture);
            }
        }
        
        public static string IdDuplicateCallActionSettings {
            get {
                return ResourceManager.GetString("IdDuplicateCallActionSettings", resourceCulture);
            }
        }
        
        public static string IdDuplicateDeviceDetected {
            get {
                return ResourceManager.GetString("IdDuplicateDeviceDetected", resourceCulture);
            }
        }
        
        public static string IdDuplicateDevices {
            get {
                return ResourceManager.GetString("IdDuplicateDevices", resourceCulture);
            }
        }
        
        public static string IdDuplicateDevicesDetected {
            get {
                return ResourceManager.GetString("IdDuplicateDevicesDetected", resourceCulture);
            }
        }
        
        public static string IdDuplicateExtensionsHaveBeenDetected {
            get {
                return ResourceManager.GetString("IdDuplicateExtensionsHaveBeenDetected", resourceCulture);
            }
        }
        
        public static string IdDuplicateIdAutoCorrectionFailed {
            get {
                return ResourceManager.GetString("IdDuplicateIdAutoCorrectionFailed", resourceCulture);
            }
        }
        
        public static string IdDuplicateIdAutoCorrectionSuccessful {
            get {
                return ResourceManager.GetString("IdDuplicateIdAutoCorrectionSuccessful", resourceCulture);
            }
        }
        
        public static string IdDuplicatePageCode {
            get {
                return ResourceManager.GetString("IdDuplicatePageCode", resourceCulture);
            }
        }
        
        public static string IdDuplicatePOTSLineSettings {
            get {
                return ResourceManager.GetString("IdDuplicatePOTSLineSettings", resourceCulture);
            }
        }
        
        public static string IdDuplicatePreambleSettings {
            get {
                return ResourceManager.GetString("IdDuplicatePreambleSettings", resourceCulture);
            }
        }
        
        public static string IdDuplicateThisColumn {
            get {
                return ResourceManager.GetString("IdDuplicateThisColumn", resourceCulture);
            }
        }
        
        public static string IdDuplicateVoicePrompts {
            get {
                return ResourceManager.GetString("IdDuplicateVoicePrompts", resourceCulture);
            }
        }
        
        public static string IdDuplicateVoIPCardSettings {
            get {
                return ResourceManager.GetString("IdDuplicateVoIPCardSettings", resourceCulture);
            }
        }
        
        public static string IdDuplicateVoIPLineSettings {
            get {
                return ResourceManager.GetString("IdDuplicateVoIPLineSettings", resourceCulture);
            }
        }
        
        public static string IdDuration {
            get {
                return ResourceManager.GetString("IdDuration", resourceCulture);
            }
        }
        
        public static string IdDynamics {
            get {
                return ResourceManager.GetString("IdDynamics", resourceCulture);
            }
        }
        
        public static string IdDynamicsGraphTitle {
            get {
                return ResourceManager.GetString("IdDynamicsGraphTitle", resourceCulture);
            }
        }
        
        public static string IdDynamicsTransferFunction {
            get {
                return ResourceManager.GetString("IdDynamicsTransferFunction", resourceCulture);
            }
        }
        
        public static string IdE {
            get {
                return ResourceManager.GetString("IdE", resourceCulture);
            }
        }
        
        public static string IdEdit {
            get {
                return ResourceManager.GetString("IdEdit", resourceCulture);
            }
        }
        
        public static string IdEditANC {
            get {
                return ResourceManager.GetString("IdEditANC", resourceCulture);
            }
        }
        
        public static string IdEditANCDesc {
            get {
                return ResourceManager.GetString("IdEditANCDesc", resourceCulture);
            }
        }
        
        public static string IdEditConfiguration {
            get {
                return ResourceManager.GetString("IdEditConfiguration", resourceCulture);
            }
        }
        
        public static string IdEditDescription {
            get {
                return ResourceManager.GetString("IdEditDescription", resourceCulture);
            }
        }
        
        public static string IdEditDescriptionDesc {
            get {
                return ResourceManager.GetString("IdEditDescriptionDesc", resourceCulture);
            }
        }
        
        public static string IdEditDS10 {
            get {
                return ResourceManager.GetString("IdEditDS10", resourceCulture);
            }
        }
        
        public static string IdEditDS10Desc {
            get {
                return ResourceManager.GetString("IdEditDS10Desc", resourceCulture);
            }
        }
        
        public static string IdEditDS4 {
            get {
                return ResourceManager.GetString("IdEditDS4", resourceCulture);
            }
        }
        
        public static string IdEditDS4Desc {
            get {
                return ResourceManager.GetString("IdEditDS4Desc", resourceCulture);
            }
        }
        
        public static string IdEditEmergencyWaveFiles {
            get {
                return ResourceManager.GetString("IdEditEmergencyWaveFiles", resourceCulture);
            }
        }
        
        public static string IdEditEmergencyWaveFilesDesc {
            get {
                return ResourceManager.GetString("IdEditEmergencyWaveFilesDesc", resourceCulture);
            }
        }
        
        public static string IdEditEWS10 {
            get {
                return ResourceManager.GetString("IdEditEWS10", resourceCulture);
            }
        }
        
        public static string IdEditEWS10Desc {
            get {
                return ResourceManager.GetString("IdEditEWS10Desc", resourceCulture);
            }
        }
        
        public static string IdEditEWS4 {
            get {
                return ResourceManager.GetString("IdEditEWS4", resourceCulture);
            }
        }
        
        public static string IdEditEWS4Desc {
            get {
                return ResourceManager.GetString("IdEditEWS4Desc", resourceCulture);
            }
        }
        
        public static string IdEditGPIO1 {
            get {
                return ResourceManager.GetString("IdEditGPIO1", resourceCulture);
            }
        }
        
        public static string IdEditGPIO1Desc {
            get {
                return ResourceManager.GetString("IdEditGPIO1Desc", resourceCulture);
            }
        }
        
        public static string IdEditI6 {
            get {
                return ResourceManager.GetString("IdEditI6", resourceCulture);
            }
        }
        
        public static string IdEditI6Desc {
            get {
                return ResourceManager.GetString("IdEditI6Desc", resourceCulture);
            }
        }
        
        public static string IdEditId {
            get {
                return ResourceManager.GetString("IdEditId", resourceCulture);
            }
        }
        
        public static string IdEditIdDesc {
            get {
                return ResourceManager.GetString("IdEditIdDesc", resourceCulture);
            }
        }
        
        public static string IdEditLiveControl {
            get {
                return ResourceManager.GetString("IdEditLiveControl", resourceCulture);
            }
        }
        
        public static string IdEditLSI {
            get {
                return ResourceManager.GetString("IdEditLSI", resourceCulture);
            }
        }
        
        public static string IdEditLSI16e {
            get {
                return ResourceManager.GetString("IdEditLSI16e", resourceCulture);
            }
        }
        
        public static string IdEditLSI16eDesc {
            get {
                return ResourceManager.GetString("IdEditLSI16eDesc", resourceCulture);
            }
        }
        
        public static string IdEditLSIDesc {
            get {
                return ResourceManager.GetString("IdEditLSIDesc", resourceCulture);
            }
        }
        
        public static string IdEditMS1 {
            get {
                return ResourceManager.GetString("IdEditMS1", resourceCulture);
            }
        }
        
        public static string IdEditMS1Desc {
            get {
                return ResourceManager.GetString("IdEditMS1Desc", resourceCulture);
            }
        }
        
        public static string IdEditMS1e {
            get {
                return ResourceManager.GetString("IdEditMS1e", resourceCulture);
            }
        }
        
        public static string IdEditMS1eDesc {
            get {
                return ResourceManager.GetString("IdEditMS1eDesc", resourceCulture);
            }
        }
        
        public static string IdEditO4 {
            get {
                return ResourceManager.GetString("IdEditO4", resourceCulture);
            }
        }
        
        public static string IdEditO4Desc {
            get {
                return ResourceManager.GetString("IdEditO4Desc", resourceCulture);
            }
        }
        
        public static string IdEditPOTS1 {
            get {
                return ResourceManager.GetString("IdEditPOTS1", resourceCulture);
            }
        }
        
        public static string IdEditPOTS1Desc {
            get {
                return ResourceManager.GetString("IdEditPOTS1Desc", resourceCulture);
            }
        }
        
        public static string IdEditSchedule {
            get {
                return ResourceManager.GetString("IdEditSchedule", resourceCulture);
            }
        }
        
        public static string IdEditTTS {
            get {
                return ResourceManager.GetString("IdEditTTS", resourceCulture);
            }
        }
        
        public static string IdEditTTS1e {
            get {
                return ResourceManager.GetString("IdEditTTS1e", resourceCulture);
            }
        }
        
        public static string IdEditTTS1eDesc {
            get {
                return ResourceManager.GetString("IdEditTTS1eDesc", resourceCulture);
            }
        }
        
        public static string IdEditTTS2 {
            get {
                return ResourceManager.GetString("IdEditTTS2", resourceCulture);
            }
        }
        
        public static string IdEditTTS2Desc {
            get {
                return ResourceManager.GetString("IdEditTTS2Desc", resourceCulture);
            }
        }
        
        public static string IdEditTTSDesc {
            get {
                return ResourceManager.GetString("IdEditTTSDesc", resourceCulture);
            }
        }
        
        public static string IdEditUniverse {
            get {
                return ResourceManager.GetString("IdEditUniverse", resourceCulture);
            }
        }
        
        public static string IdEditUniverseDesc {
            get {
                return ResourceManager.GetString("IdEditUniverseDesc", resourceCulture);
            }
        }
        
        public static string IdEditVA2060 {
            get {
                return ResourceManager.GetString("IdEditVA2060", resourceCulture);
            }
        }
        
        public static string IdEditVA2060Desc {
            get {
                return ResourceManager.GetString("IdEditVA2060Desc", resourceCulture);
            }
        }
        
        public static string IdEditVA2060e {
            get {
                return ResourceManager.GetString("IdEditVA2060e", resourceCulture);
            }
        }
        
        public static string IdEditVA2060eDesc {
            get {
                return ResourceManager.GetString("IdEditVA2060eDesc", resourceCulture);
            }
        }
        
        public static string IdEditVA4030 {
            get {
                return ResourceManager.GetString("IdEditVA4030", resourceCulture);
            }
        }
        
        public static string IdEditVA4030Desc {
            get {
                return ResourceManager.GetString("IdEditVA4030Desc", resourceCulture);
            }
        }
        
        public static string IdEditVA4030e {
            get {
                return ResourceManager.GetString("IdEditVA4030e", resourceCulture);
            }
        }
        
        public static string IdEditVA4030eDesc {
            get {
                return ResourceManager.GetString("IdEditVA4030eDesc", resourceCulture);
            }
        }
        
        public static string IdEditVA4300CV {
            get {
                return ResourceManager.GetString("IdEditVA4300CV", resourceCulture);
            }
        }
        
        public static string IdEditVA4300CVDesc {
            get {
                return ResourceManager.GetString("IdEditVA4300CVDesc", resourceCulture);
            }
        }
        
        public static string IdEditVA8150CV {
            get {
                return ResourceManager.GetString("IdEditVA8150CV", resourceCulture);
            }
        }
        
        public static string IdEditVA8150CVDesc {
            get {
                return ResourceManager.GetString("IdEditVA8150CVDesc", resourceCulture);
            }
        }
        
        public static string IdEditVA8600 {
            get {
                return ResourceManager.GetString("IdEditVA8600", resourceCulture);
            }
        }
        
        public static string IdEditVA8600Desc {
            get {
                return ResourceManager.GetString("IdEditVA8600Desc", resourceCulture);
            }
        }
        
        public static string IdEditVO4e {
            get {
                return ResourceManager.GetString("IdEditVO4e", resourceCulture);
            }
        }
        
        public static string IdEditVO4eDesc {
            get {
                return ResourceManager.GetString("IdEditVO4eDesc", resourceCulture);
            }
        }
        
        public static string IdEditVoIP1 {
            get {
                return ResourceManager.GetString("IdEditVoIP1", resourceCulture);
            }
        }
        
        public static string IdEditVoIP1Desc {
            get {
                return ResourceManager.GetString("IdEditVoIP1Desc", resourceCulture);
            }
        }
        
        public static string IdEditWaveFiles {
            get {
                return ResourceManager.GetString("IdEditWaveFiles", resourceCulture);
            }
        }
        
        public static string IdEditWaveFilesDesc {
            get {
                return ResourceManager.GetString("IdEditWaveFilesDesc", resourceCulture);
            }
        }
        
        public static string IdEditWorld {
            get {
                return ResourceManager.GetString("IdEditWorld", resourceCulture);
            }
        }
        
        public static string IdEditWorldConfigurationEN54Level3 {
            get {
                return ResourceManager.GetString("IdEditWorldConfigurationEN54Level3", resourceCulture);
            }
        }
        
        public static string IdEditWorldDesc {
            get {
                return ResourceManager.GetString("IdEditWorldDesc", resourceCulture);
            }
        }
        
        public static string IdEditWR1 {
            get {
                return ResourceManager.GetString("IdEditWR1", resourceCulture);
            }
        }
        
        public static string IdEditWR1Desc {
            get {
                return ResourceManager.GetString("IdEditWR1Desc", resourceCulture);
            }
        }
        
        public static string IdEditWS10 {
            get {
                return ResourceManager.GetString("IdEditWS10", resourceCulture);
            }
        }
        
        public static string IdEditWS10Desc {
            get {
                return ResourceManager.GetString("IdEditWS10Desc", resourceCulture);
            }
        }
        
        public static string IdEditWS4 {
            get {
                return ResourceManager.GetString("IdEditWS4", resourceCulture);
            }
        }
        
        public static string IdEditWS4Desc {
            get {
                return ResourceManager.GetString("IdEditWS4Desc", resourceCulture);
            }
        }
        
        public static string IdEditZone {
            get {
                return ResourceManager.GetString("IdEditZone", resourceCulture);
            }
        }
        
        public static string IdEditZoneDesc {
            get {
                return ResourceManager.GetString("IdEditZoneDesc", resourceCulture);
            }
        }
        
        public static string IdEditZoneLiveControl {
            get {
                return ResourceManager.GetString("IdEditZoneLiveControl", resourceCulture);
            }
        }
        
        public static string IdEDSInput {
            get {
                return ResourceManager.GetString("IdEDSInput", resourceCulture);
            }
        }
        
        public static string Ideevery {
            get {
                return ResourceManager.GetString("Ideevery", resourceCulture);
            }
        }
        
        public static string IdEight {
            get {
                return ResourceManager.GetString("IdEight", resourceCulture);
            }
        }
        
        public static string IdEightOhms {
            get {
                return ResourceManager.GetString("IdEightOhms", resourceCulture);
            }
        }
        
        public static string IdElapsedTime {
            get {
                return ResourceManager.GetString("IdElapsedTime", resourceCulture);
            }
        }
        
        public static string IdELD1 {
            get {
                return ResourceManager.GetString("IdELD1", resourceCulture);
            }
        }
        
        public static string IdEld1s {
            get {
                return ResourceManager.GetString("IdEld1s", resourceCulture);
            }
        }
        
        public static string IdELDAssignment {
            get {
                return ResourceManager.GetString("IdELDAssignment", resourceCulture);
            }
        }
        
        public static string IdELDAssignmentUnavailable {
            get {
                return ResourceManager.GetString("IdELDAssignmentUnavailable", resourceCulture);
            }
        }
        
        public static string IdELDDesc {
            get {
                return ResourceManager.GetString("IdELDDesc", resourceCulture);
            }
        }
        
        public static string IdELDDuplicatesDetectedInMultipleWorlds {
            get {
                return ResourceManager.GetString("IdELDDuplicatesDetectedInMultipleWorlds", resourceCulture);
            }
        }
        
        public static string IdELDExpectedQtyNotAchieved {
            get {
                return ResourceManager.GetString("IdELDExpectedQtyNotAchieved", resourceCulture);
            }
        }
        
        public static string IdEldFaultFailoverModeInvalid {
            get {
                return ResourceManager.GetString("IdEldFaultFailoverModeInvalid", resourceCulture);
            }
        }
        
        public static string IdELDFaultTriggersFailover {
            get {
                return ResourceManager.GetString("IdELDFaultTriggersFailover", resourceCulture);
            }
        }
        
        public static string IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sHaveBeenAssignedToThisDevice {
            get {
                return ResourceManager.GetString("IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sHaveBeenAssignedToThisDevice", resourceCulture);
            }
        }
        
        public static string IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD1sHaveBeenAssignedToThisDevice {
            get {
                return ResourceManager.GetString("IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD1sHaveBeenAssignedToThisDevic" +
                        "e", resourceCulture);
            }
        }
        
        public static string IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD2sHaveBeenAssignedToThisDevice {
            get {
                return ResourceManager.GetString("IdELDFaultTriggersFailoverHasBeenSelectedButNoELD1sPLD2sHaveBeenAssignedToThisDevic" +
                        "e", resourceCulture);
            }
        }
        
        public static string IdELDHasAlreadyBeenAssigned {
            get {
                return ResourceManager.GetString("IdELDHasAlreadyBeenAssigned", resourceCulture);
            }
        }
        
        public static string IdELDIsAssignedMoreThanOnce {
            get {
                return ResourceManager.GetString("IdELDIsAssignedMoreThanOnce", resourceCulture);
            }
        }
        
        public static string IdElds {
            get {
                return ResourceManager.GetString("IdElds", resourceCulture);
            }
        }
        
        public static string IdELDsAreAssignedIncorrectlyOnOutputChannel {
            get {
                return ResourceManager.GetString("IdELDsAreAssignedIncorrectlyOnOutputChannel", resourceCulture);
            }
        }
        
        public static string IdELDUnavailableDescription {
            get {
                return ResourceManager.GetString("IdELDUnavailableDescription", resourceCulture);
            }
        }
        
        public static string IdELDUnfilledOrUnknownLocation {
            get {
                return ResourceManager.GetString("IdELDUnfilledOrUnknownLocation", resourceCulture);
            }
        }
        
        public static string IdElement {
            get {
                return ResourceManager.GetString("IdElement", resourceCulture);
            }
        }
        
        public static string IdElementLowerBound {
            get {
                return ResourceManager.GetString("IdElementLowerBound", resourceCulture);
            }
        }
        
        public static string IdElements {
            get {
                return ResourceManager.GetString("IdElements", resourceCulture);
            }
        }
        
        public static string IdElementUpperBound {
            get {
                return ResourceManager.GetString("IdElementUpperBound", resourceCulture);
            }
        }
        
        public static string IdEmailNotification {
            get {
                return ResourceManager.GetString("IdEmailNotification", resourceCulture);
            }
        }
        
        public static string IdEmailNotificationConfiguration {
            get {
                return ResourceManager.GetString("IdEmailNotificationConfiguration", resourceCulture);
            }
        }
        
        public static string IdEmailNotificationEmergencyActivityWithoutLSI16 {
            get {
                return ResourceManager.GetString("IdEmailNotificationEmergencyActivityWithoutLSI16", resourceCulture);
            }
        }
        
        public static string IdEmailNotificationExceedsMaximumNumberOfSettings {
            get {
                return ResourceManager.GetString("IdEmailNotificationExceedsMaximumNumberOfSettings", resourceCulture);
            }
        }
        
        public static string IdEmailNotificationMustHaveValidSource {
            get {
                return ResourceManager.GetString("IdEmailNotificationMustHaveValidSource", resourceCulture);
            }
        }
        
        public static string IdEmailNotificationRequiresAValidDestinationAddress {
            get {
                return ResourceManager.GetString("IdEmailNotificationRequiresAValidDestinationAddress", resourceCulture);
            }
        }
        
        public static string IdEmailSettings {
            get {
                return ResourceManager.GetString("IdEmailSettings", resourceCulture);
            }
        }
        
        public static string IdEmergencePageCodeSlashPageCode {
            get {
                return ResourceManager.GetString("IdEmergencePageCodeSlashPageCode", resourceCulture);
            }
        }
        
        public static string IdEmergency {
            get {
                return ResourceManager.GetString("IdEmergency", resourceCulture);
            }
        }
        
        public static string IdEmergency_Activity {
            get {
                return ResourceManager.GetString("IdEmergency_Activity", resourceCulture);
            }
        }
        
        public static string IdEmergencyAlarmInputDoesNotALSIInTheSameWorld {
            get {
                return ResourceManager.GetString("IdEmergencyAlarmInputDoesNotALSIInTheSameWorld", resourceCulture);
            }
        }
        
        public static string IdEmergencyAnnouncements {
            get {
                return ResourceManager.GetString("IdEmergencyAnnouncements", resourceCulture);
            }
        }
        
        public static string IdEmergencyAnnouncementsTooLong {
            get {
                return ResourceManager.GetString("IdEmergencyAnnouncementsTooLong", resourceCulture);
            }
        }
        
        public static string IdEmergencyAnnouncementsTooMany {
            get {
                return ResourceManager.GetString("IdEmergencyAnnouncementsTooMany", resourceCulture);
            }
        }
        
        public static string IdEmergencyCode {
            get {
                return ResourceManager.GetString("IdEmergencyCode", resourceCulture);
            }
        }
        
        public static string IdEmergencyController {
            get {
                return ResourceManager.GetString("IdEmergencyController", resourceCulture);
            }
        }
        
        public static string IdEmergencyDetectionSystemAlarm1 {
            get {
                return ResourceManager.GetString("IdEmergencyDetectionSystemAlarm1", resourceCulture);
            }
        }
        
        public static string IdEmergencyDetectionSystemAlarm2 {
            get {
                return ResourceManager.GetString("IdEmergencyDetectionSystemAlarm2", resourceCulture);
            }
        }
        
        public static string IdEmergencyDetectionSystemAlarm3 {
            get {
                return ResourceManager.GetString("IdEmergencyDetectionSystemAlarm3", resourceCulture);
            }
        }
        
        public static string IdEmergencyDetectionSystemAlarm4 {
            get {
                return ResourceManager.GetString("IdEmergencyDetectionSystemAlarm4", resourceCulture);
            }
        }
        
        public static string IdEmergencyEventRequiresLSI {
            get {
                return ResourceManager.GetString("IdEmergencyEventRequiresLSI", resourceCulture);
            }
        }
        
        public static string IdEmergencyFault {
            get {
                return ResourceManager.GetString("IdEmergencyFault", resourceCulture);
            }
        }
        
        public static string IdEmergencyFaultInputDoesNotALSIInTheSameWorld {
            get {
                return ResourceManager.GetString("IdEmergencyFaultInputDoesNotALSIInTheSameWorld", resourceCulture);
            }
        }
        
        public static string IdEmergencyHigh {
            get {
                return ResourceManager.GetString("IdEmergencyHigh", resourceCulture);
            }
        }
        
        public static string IdEmergencyIndicator {
            get {
                return ResourceManager.GetString("IdEmergencyIndicator", resourceCulture);
            }
        }
        
        public static string IdEmergencyIndicatorUsesLSIButNotAssignedToTheLSI {
            get {
                return ResourceManager.GetString("IdEmergencyIndicatorUsesLSIButNotAssignedToTheLSI", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputDeviceWithNoEmergencyFunctionAssigned {
            get {
                return ResourceManager.GetString("IdEmergencyInputDeviceWithNoEmergencyFunctionAssigned", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputZone1 {
            get {
                return ResourceManager.GetString("IdEmergencyInputZone1", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputZone2 {
            get {
                return ResourceManager.GetString("IdEmergencyInputZone2", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputZone3 {
            get {
                return ResourceManager.GetString("IdEmergencyInputZone3", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputZone4 {
            get {
                return ResourceManager.GetString("IdEmergencyInputZone4", resourceCulture);
            }
        }
        
        public static string IdEmergencyInputZones {
            get {
                return ResourceManager.GetString("IdEmergencyInputZones", resourceCulture);
            }
        }
        
        public static string IdEmergencyInterruption {
            get {
                return ResourceManager.GetString("IdEmergencyInterruption", resourceCulture);
            }
        }
        
        public static string IdEmergencyLow {
            get {
                return ResourceManager.GetString("IdEmergencyLow", resourceCulture);
            }
        }
        
        public static string IdEmergencyMasterRestart {
            get {
                return ResourceManager.GetString("IdEmergencyMasterRestart", resourceCulture);
            }
        }
        
        public static string IdEmergencyMedium {
            get {
                return ResourceManager.GetString("IdEmergencyMedium", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessage {
            get {
                return ResourceManager.GetString("IdEmergencyMessage", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessage1 {
            get {
                return ResourceManager.GetString("IdEmergencyMessage1", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessage2 {
            get {
                return ResourceManager.GetString("IdEmergencyMessage2", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessage3 {
            get {
                return ResourceManager.GetString("IdEmergencyMessage3", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessage4 {
            get {
                return ResourceManager.GetString("IdEmergencyMessage4", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessageControlInputNotAssigned {
            get {
                return ResourceManager.GetString("IdEmergencyMessageControlInputNotAssigned", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessageControlOutputNotAssigned {
            get {
                return ResourceManager.GetString("IdEmergencyMessageControlOutputNotAssigned", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessageNumber {
            get {
                return ResourceManager.GetString("IdEmergencyMessageNumber", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessages {
            get {
                return ResourceManager.GetString("IdEmergencyMessages", resourceCulture);
            }
        }
        
        public static string IdEmergencyMessageWithDuplicateNameFound {
            get {
                return ResourceManager.GetString("IdEmergencyMessageWithDuplicateNameFound", resourceCulture);
            }
        }
        
        public static string IdEmergencyOutputChannel {
            get {
                return ResourceManager.GetString("IdEmergencyOutputChannel", resourceCulture);
            }
        }
        
        public static string IdEmergencyOutputChannels {
            get {
                return ResourceManager.GetString("IdEmergencyOutputChannels", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCode {
            get {
                return ResourceManager.GetString("IdEmergencyPageCode", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCode1 {
            get {
                return ResourceManager.GetString("IdEmergencyPageCode1", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCode2 {
            get {
                return ResourceManager.GetString("IdEmergencyPageCode2", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCode3 {
            get {
                return ResourceManager.GetString("IdEmergencyPageCode3", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCode4 {
            get {
                return ResourceManager.GetString("IdEmergencyPageCode4", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCodeAssignment {
            get {
                return ResourceManager.GetString("IdEmergencyPageCodeAssignment", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCodeBasedAssignment {
            get {
                return ResourceManager.GetString("IdEmergencyPageCodeBasedAssignment", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCodeButtonAssignment {
            get {
                return ResourceManager.GetString("IdEmergencyPageCodeButtonAssignment", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCodes {
            get {
                return ResourceManager.GetString("IdEmergencyPageCodes", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageCodesSelection {
            get {
                return ResourceManager.GetString("IdEmergencyPageCodesSelection", resourceCulture);
            }
        }
        
        public static string IdEmergencyPageLength {
            get {
                return ResourceManager.GetString("IdEmergencyPageLength", resourceCulture);
            }
        }
        
        public static string IdEmergencyPagingStation {
            get {
                return ResourceManager.GetString("IdEmergencyPagingStation", resourceCulture);
            }
        }
        
        public static string IdEmergencyPoint {
            get {
                return ResourceManager.GetString("IdEmergencyPoint", resourceCulture);
            }
        }
        
        public static string IdEmergencyPriority {
            get {
                return ResourceManager.GetString("IdEmergencyPriority", resourceCulture);
            }
        }
        
        public static string IdEmergencyPriorityThreshold {
            get {
                return ResourceManager.GetString("IdEmergencyPriorityThreshold", resourceCulture);
            }
        }
        
        public static string IdEmergencyState {
            get {
                return ResourceManager.GetString("IdEmergencyState", resourceCulture);
            }
        }
        
        public static string IdEmergencySystem {
            get {
                return ResourceManager.GetString("IdEmergencySystem", resourceCulture);
            }
        }
        
        public static string IdEmergencySystemReport {
            get {
                return ResourceManager.GetString("IdEmergencySystemReport", resourceCulture);
            }
        }
        
        public static string IdEmergencyUrgent {
            get {
                return ResourceManager.GetString("IdEmergencyUrgent", resourceCulture);
            }
        }
        
        public static string IdEmergencyWaveFileMaintenance {
            get {
                return ResourceManager.GetString("IdEmergencyWaveFileMaintenance", resourceCulture);
            }
        }
        
        public static string IdEmergencyZone {
            get {
                return ResourceManager.GetString("IdEmergencyZone", resourceCulture);
            }
        }
        
        public static string IdEmergencyZoneAlarm {
            get {
                return ResourceManager.GetString("IdEmergencyZoneAlarm", resourceCulture);
            }
        }
    }
}
