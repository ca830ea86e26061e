namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdLogGridGroupings {
            get {
                return ResourceManager.GetString("IdLogGridGroupings", resourceCulture);
            }
        }
        
        public static string IdLogicLevel {
            get {
                return ResourceManager.GetString("IdLogicLevel", resourceCulture);
            }
        }
        
        public static string IdLogin {
            get {
                return ResourceManager.GetString("IdLogin", resourceCulture);
            }
        }
        
        public static string IdLoginDesc {
            get {
                return ResourceManager.GetString("IdLoginDesc", resourceCulture);
            }
        }
        
        public static string IdLoginFailed {
            get {
                return ResourceManager.GetString("IdLoginFailed", resourceCulture);
            }
        }
        
        public static string IdLogs {
            get {
                return ResourceManager.GetString("IdLogs", resourceCulture);
            }
        }
        
        public static string IdLogSeviceNullE {
            get {
                return ResourceManager.GetString("IdLogSeviceNullE", resourceCulture);
            }
        }
        
        public static string IdLogViewer {
            get {
                return ResourceManager.GetString("IdLogViewer", resourceCulture);
            }
        }
        
        public static string IdLogViewerAscending {
            get {
                return ResourceManager.GetString("IdLogViewerAscending", resourceCulture);
            }
        }
        
        public static string IdLogViewerDesc {
            get {
                return ResourceManager.GetString("IdLogViewerDesc", resourceCulture);
            }
        }
        
        public static string IdLow {
            get {
                return ResourceManager.GetString("IdLow", resourceCulture);
            }
        }
        
        public static string IdLowDelay {
            get {
                return ResourceManager.GetString("IdLowDelay", resourceCulture);
            }
        }
        
        public static string IdLower {
            get {
                return ResourceManager.GetString("IdLower", resourceCulture);
            }
        }
        
        public static string IdLowLevel {
            get {
                return ResourceManager.GetString("IdLowLevel", resourceCulture);
            }
        }
        
        public static string IdLowPriority {
            get {
                return ResourceManager.GetString("IdLowPriority", resourceCulture);
            }
        }
        
        public static string IdLowPulse {
            get {
                return ResourceManager.GetString("IdLowPulse", resourceCulture);
            }
        }
        
        public static string IdLpf {
            get {
                return ResourceManager.GetString("IdLpf", resourceCulture);
            }
        }
        
        public static string IdLpfFreq {
            get {
                return ResourceManager.GetString("IdLpfFreq", resourceCulture);
            }
        }
        
        public static string IdLpfType {
            get {
                return ResourceManager.GetString("IdLpfType", resourceCulture);
            }
        }
        
        public static string IdLsb {
            get {
                return ResourceManager.GetString("IdLsb", resourceCulture);
            }
        }
        
        public static string IdLSI {
            get {
                return ResourceManager.GetString("IdLSI", resourceCulture);
            }
        }
        
        public static string IdLSI16e {
            get {
                return ResourceManager.GetString("IdLSI16e", resourceCulture);
            }
        }
        
        public static string IdLSI16eConfigTitle {
            get {
                return ResourceManager.GetString("IdLSI16eConfigTitle", resourceCulture);
            }
        }
        
        public static string IdLSI16eInputs {
            get {
                return ResourceManager.GetString("IdLSI16eInputs", resourceCulture);
            }
        }
        
        public static string IdLSI16es {
            get {
                return ResourceManager.GetString("IdLSI16es", resourceCulture);
            }
        }
        
        public static string IdLSIApply {
            get {
                return ResourceManager.GetString("IdLSIApply", resourceCulture);
            }
        }
        
        public static string IdLSIApplyDesc {
            get {
                return ResourceManager.GetString("IdLSIApplyDesc", resourceCulture);
            }
        }
        
        public static string IdLSIAssignmentFailed {
            get {
                return ResourceManager.GetString("IdLSIAssignmentFailed", resourceCulture);
            }
        }
        
        public static string IdLSIAssignmentSuccessful {
            get {
                return ResourceManager.GetString("IdLSIAssignmentSuccessful", resourceCulture);
            }
        }
        
        public static string IdLSIConfigTitle {
            get {
                return ResourceManager.GetString("IdLSIConfigTitle", resourceCulture);
            }
        }
        
        public static string IdLSILimit {
            get {
                return ResourceManager.GetString("IdLSILimit", resourceCulture);
            }
        }
        
        public static string IdLSIRS232TransmissionPath {
            get {
                return ResourceManager.GetString("IdLSIRS232TransmissionPath", resourceCulture);
            }
        }
        
        public static string IdLSIs {
            get {
                return ResourceManager.GetString("IdLSIs", resourceCulture);
            }
        }
        
        public static string IdLSISystemFault {
            get {
                return ResourceManager.GetString("IdLSISystemFault", resourceCulture);
            }
        }
        
        public static string IdLSITCPTransmissionPath {
            get {
                return ResourceManager.GetString("IdLSITCPTransmissionPath", resourceCulture);
            }
        }
        
        public static string IdLSIUsesGPIO1IndicatorOutsideEmergencySubSystem {
            get {
                return ResourceManager.GetString("IdLSIUsesGPIO1IndicatorOutsideEmergencySubSystem", resourceCulture);
            }
        }
        
        public static string IdLSIVirtualInputTransmissionPath {
            get {
                return ResourceManager.GetString("IdLSIVirtualInputTransmissionPath", resourceCulture);
            }
        }
        
        public static string IdMACAddress {
            get {
                return ResourceManager.GetString("IdMACAddress", resourceCulture);
            }
        }
        
        public static string IdMainPSUFailure {
            get {
                return ResourceManager.GetString("IdMainPSUFailure", resourceCulture);
            }
        }
        
        public static string IdMainPSUFaultTriggersAlarm {
            get {
                return ResourceManager.GetString("IdMainPSUFaultTriggersAlarm", resourceCulture);
            }
        }
        
        public static string IdMajor {
            get {
                return ResourceManager.GetString("IdMajor", resourceCulture);
            }
        }
        
        public static string IdMajor_Alarms {
            get {
                return ResourceManager.GetString("IdMajor_Alarms", resourceCulture);
            }
        }
        
        public static string IdManageControlHandles {
            get {
                return ResourceManager.GetString("IdManageControlHandles", resourceCulture);
            }
        }
        
        public static string IdManagePinGroups {
            get {
                return ResourceManager.GetString("IdManagePinGroups", resourceCulture);
            }
        }
        
        public static string IdManagePinGroupsDesc {
            get {
                return ResourceManager.GetString("IdManagePinGroupsDesc", resourceCulture);
            }
        }
        
        public static string IdManageRoles {
            get {
                return ResourceManager.GetString("IdManageRoles", resourceCulture);
            }
        }
        
        public static string IdManageRolesDesc {
            get {
                return ResourceManager.GetString("IdManageRolesDesc", resourceCulture);
            }
        }
        
        public static string IdManageUsers {
            get {
                return ResourceManager.GetString("IdManageUsers", resourceCulture);
            }
        }
        
        public static string IdManageUsersDesc {
            get {
                return ResourceManager.GetString("IdManageUsersDesc", resourceCulture);
            }
        }
        
        public static string IdManual {
            get {
                return ResourceManager.GetString("IdManual", resourceCulture);
            }
        }
        
        public static string IdManuallyResolve {
            get {
                return ResourceManager.GetString("IdManuallyResolve", resourceCulture);
            }
        }
        
        public static string IdManualResolve {
            get {
                return ResourceManager.GetString("IdManualResolve", resourceCulture);
            }
        }
        
        public static string IdMappedPageCode {
            get {
                return ResourceManager.GetString("IdMappedPageCode", resourceCulture);
            }
        }
        
        public static string IdMarch {
            get {
                return ResourceManager.GetString("IdMarch", resourceCulture);
            }
        }
        
        public static string IdMark {
            get {
                return ResourceManager.GetString("IdMark", resourceCulture);
            }
        }
        
        public static string IdMasterTimeout {
            get {
                return ResourceManager.GetString("IdMasterTimeout", resourceCulture);
            }
        }
        
        public static string IdMatchCase {
            get {
                return ResourceManager.GetString("IdMatchCase", resourceCulture);
            }
        }
        
        public static string IdMatchedRules {
            get {
                return ResourceManager.GetString("IdMatchedRules", resourceCulture);
            }
        }
        
        public static string IdMatchWholeWord {
            get {
                return ResourceManager.GetString("IdMatchWholeWord", resourceCulture);
            }
        }
        
        public static string IdMax {
            get {
                return ResourceManager.GetString("IdMax", resourceCulture);
            }
        }
        
        public static string IdMaxCompensationLessThanMinCompensation {
            get {
                return ResourceManager.GetString("IdMaxCompensationLessThanMinCompensation", resourceCulture);
            }
        }
        
        public static string IdMaximizeAll {
            get {
                return ResourceManager.GetString("IdMaximizeAll", resourceCulture);
            }
        }
        
        public static string IdMaximum {
            get {
                return ResourceManager.GetString("IdMaximum", resourceCulture);
            }
        }
        
        public static string IdMaximumAttenuation {
            get {
                return ResourceManager.GetString("IdMaximumAttenuation", resourceCulture);
            }
        }
        
        public static string IdMaximumCompensation {
            get {
                return ResourceManager.GetString("IdMaximumCompensation", resourceCulture);
            }
        }
        
        public static string IdMaximumGain {
            get {
                return ResourceManager.GetString("IdMaximumGain", resourceCulture);
            }
        }
        
        public static string IdMaximumGainAdjustmentRate {
            get {
                return ResourceManager.GetString("IdMaximumGainAdjustmentRate", resourceCulture);
            }
        }
        
        public static string IdMaximumHoldTime {
            get {
                return ResourceManager.GetString("IdMaximumHoldTime", resourceCulture);
            }
        }
        
        public static string IdMaximumNumberOfSupportedCobraNetInputsReached {
            get {
                return ResourceManager.GetString("IdMaximumNumberOfSupportedCobraNetInputsReached", resourceCulture);
            }
        }
        
        public static string IdMaximumNumberReached {
            get {
                return ResourceManager.GetString("IdMaximumNumberReached", resourceCulture);
            }
        }
        
        public static string IdMaximumSimultaneousPagingCapabilityIs {
            get {
                return ResourceManager.GetString("IdMaximumSimultaneousPagingCapabilityIs", resourceCulture);
            }
        }
        
        public static string IdMaximumSimultaneousPagingCapabilityIsAndInstantOnPagingCapacityIs {
            get {
                return ResourceManager.GetString("IdMaximumSimultaneousPagingCapabilityIsAndInstantOnPagingCapacityIs", resourceCulture);
            }
        }
        
        public static string IdMaximumValue {
            get {
                return ResourceManager.GetString("IdMaximumValue", resourceCulture);
            }
        }
        
        public static string IdMaximumVolume {
            get {
                return ResourceManager.GetString("IdMaximumVolume", resourceCulture);
            }
        }
        
        public static string IdMaximumVolumeValue {
            get {
                return ResourceManager.GetString("IdMaximumVolumeValue", resourceCulture);
            }
        }
        
        public static string IdMaxJitterBuffer {
            get {
                return ResourceManager.GetString("IdMaxJitterBuffer", resourceCulture);
            }
        }
        
        public static string IdMaxLength {
            get {
                return ResourceManager.GetString("IdMaxLength", resourceCulture);
            }
        }
        
        public static string IdMaxLivePageLength {
            get {
                return ResourceManager.GetString("IdMaxLivePageLength", resourceCulture);
            }
        }
        
        public static string IdMaxOutputGain {
            get {
                return ResourceManager.GetString("IdMaxOutputGain", resourceCulture);
            }
        }
        
        public static string IdMaxPriority {
            get {
                return ResourceManager.GetString("IdMaxPriority", resourceCulture);
            }
        }
        
        public static string IdMaxRampInRate {
            get {
                return ResourceManager.GetString("IdMaxRampInRate", resourceCulture);
            }
        }
        
        public static string IdMaxRampOutRate {
            get {
                return ResourceManager.GetString("IdMaxRampOutRate", resourceCulture);
            }
        }
        
        public static string IdMaxRecords {
            get {
                return ResourceManager.GetString("IdMaxRecords", resourceCulture);
            }
        }
        
        public static string IdMaxRegTime {
            get {
                return ResourceManager.GetString("IdMaxRegTime", resourceCulture);
            }
        }
        
        public static string IdMaxSimultaneousEmergencyPages {
            get {
                return ResourceManager.GetString("IdMaxSimultaneousEmergencyPages", resourceCulture);
            }
        }
        
        public static string IdMaxSimultaneousNormalPages {
            get {
                return ResourceManager.GetString("IdMaxSimultaneousNormalPages", resourceCulture);
            }
        }
        
        public static string IdMaxSize {
            get {
                return ResourceManager.GetString("IdMaxSize", resourceCulture);
            }
        }
        
        public static string IdMaxTextLength {
            get {
                return ResourceManager.GetString("IdMaxTextLength", resourceCulture);
            }
        }
        
        public static string IdMaxThroughput {
            get {
                return ResourceManager.GetString("IdMaxThroughput", resourceCulture);
            }
        }
        
        public static string IdMaxTTSElementsReached {
            get {
                return ResourceManager.GetString("IdMaxTTSElementsReached", resourceCulture);
            }
        }
        
        public static string IdMaxWorldAudioFileSizeExceeded {
            get {
                return ResourceManager.GetString("IdMaxWorldAudioFileSizeExceeded", resourceCulture);
            }
        }
        
        public static string IdMay {
            get {
                return ResourceManager.GetString("IdMay", resourceCulture);
            }
        }
        
        public static string IdMB {
            get {
                return ResourceManager.GetString("IdMB", resourceCulture);
            }
        }
        
        public static string IdMeasuringSpeakerLineImpedance {
            get {
                return ResourceManager.GetString("IdMeasuringSpeakerLineImpedance", resourceCulture);
            }
        }
        
        public static string IdMeasuringSpeakerLineImpedanceStopped {
            get {
                return ResourceManager.GetString("IdMeasuringSpeakerLineImpedanceStopped", resourceCulture);
            }
        }
        
        public static string IdMedium {
            get {
                return ResourceManager.GetString("IdMedium", resourceCulture);
            }
        }
        
        public static string IdMediumPriority {
            get {
                return ResourceManager.GetString("IdMediumPriority", resourceCulture);
            }
        }
        
        public static string IdMemberOf {
            get {
                return ResourceManager.GetString("IdMemberOf", resourceCulture);
            }
        }
        
        public static string IdMemory {
            get {
                return ResourceManager.GetString("IdMemory", resourceCulture);
            }
        }
        
        public static string IdMessage {
            get {
                return ResourceManager.GetString("IdMessage", resourceCulture);
            }
        }
        
        public static string IdMessageBoxes {
            get {
                return ResourceManager.GetString("IdMessageBoxes", resourceCulture);
            }
        }
        
        public static string IdMessageLength {
            get {
                return ResourceManager.GetString("IdMessageLength", resourceCulture);
            }
        }
        
        public static string IdMessages {
            get {
                return ResourceManager.GetString("IdMessages", resourceCulture);
            }
        }
        
        public static string IdMetres {
            get {
                return ResourceManager.GetString("IdMetres", resourceCulture);
            }
        }
        
        public static string IdMicLine {
            get {
                return ResourceManager.GetString("IdMicLine", resourceCulture);
            }
        }
        
        public static string IdMicPreGain {
            get {
                return ResourceManager.GetString("IdMicPreGain", resourceCulture);
            }
        }
        
        public static string IdMicrophone {
            get {
                return ResourceManager.GetString("IdMicrophone", resourceCulture);
            }
        }
        
        public static string IdMicrophoneSettings {
            get {
                return ResourceManager.GetString("IdMicrophoneSettings", resourceCulture);
            }
        }
        
        public static string IdMillsecondsAbbreviation {
            get {
                return ResourceManager.GetString("IdMillsecondsAbbreviation", resourceCulture);
            }
        }
        
        public static string IdMin {
            get {
                return ResourceManager.GetString("IdMin", resourceCulture);
            }
        }
        
        public static string IdMinCost {
            get {
                return ResourceManager.GetString("IdMinCost", resourceCulture);
            }
        }
        
        public static string IdMinimizeAll {
            get {
                return ResourceManager.GetString("IdMinimizeAll", resourceCulture);
            }
        }
        
        public static string IdMinimum {
            get {
                return ResourceManager.GetString("IdMinimum", resourceCulture);
            }
        }
        
        public static string IdMinimumCompensation {
            get {
                return ResourceManager.GetString("IdMinimumCompensation", resourceCulture);
            }
        }
        
        public static string IdMinimumSessionExpiration {
            get {
                return ResourceManager.GetString("IdMinimumSessionExpiration", resourceCulture);
            }
        }
        
        public static string IdMinimumThreshold {
            get {
                return ResourceManager.GetString("IdMinimumThreshold", resourceCulture);
            }
        }
        
        public static string IdMinimumValue {
            get {
                return ResourceManager.GetString("IdMinimumValue", resourceCulture);
            }
        }
        
        public static string IdMinimumVolume {
            get {
                return ResourceManager.GetString("IdMinimumVolume", resourceCulture);
            }
        }
        
        public static string IdMinimumVolumeValue {
            get {
                return ResourceManager.GetString("IdMinimumVolumeValue", resourceCulture);
            }
        }
        
        public static string IdMinor {
            get {
                return ResourceManager.GetString("IdMinor", resourceCulture);
            }
        }
        
        public static string IdMinor_Alarms {
            get {
                return ResourceManager.GetString("IdMinor_Alarms", resourceCulture);
            }
        }
        
        public static string IdMinOutputGain {
            get {
                return ResourceManager.GetString("IdMinOutputGain", resourceCulture);
            }
        }
        
        public static string IdMinPriority {
            get {
                return ResourceManager.GetString("IdMinPriority", resourceCulture);
            }
        }
        
        public static string IdMinRegTime {
            get {
                return ResourceManager.GetString("IdMinRegTime", resourceCulture);
            }
        }
        
        public static string IdMins {
            get {
                return ResourceManager.GetString("IdMins", resourceCulture);
            }
        }
        
        public static string IdMinus10 {
            get {
                return ResourceManager.GetString("IdMinus10", resourceCulture);
            }
        }
        
        public static string IdMinus6 {
            get {
                return ResourceManager.GetString("IdMinus6", resourceCulture);
            }
        }
        
        public static string IdMinuteBasedRepetitionIntervals {
            get {
                return ResourceManager.GetString("IdMinuteBasedRepetitionIntervals", resourceCulture);
            }
        }
        
        public static string IdMinutes {
            get {
                return ResourceManager.GetString("IdMinutes", resourceCulture);
            }
        }
        
        public static string IdMissing {
            get {
                return ResourceManager.GetString("IdMissing", resourceCulture);
            }
        }
        
        public static string IdMissingAudioFilesDetected {
            get {
                return ResourceManager.GetString("IdMissingAudioFilesDetected", resourceCulture);
            }
        }
        
        public static string IdMissingNotFatal {
            get {
                return ResourceManager.GetString("IdMissingNotFatal", resourceCulture);
            }
        }
        
        public static string IdMix {
            get {
                return ResourceManager.GetString("IdMix", resourceCulture);
            }
        }
        
        public static string IdMode {
            get {
                return ResourceManager.GetString("IdMode", resourceCulture);
            }
        }
        
        public static string IdModifyDeviceIdWarning {
            get {
                return ResourceManager.GetString("IdModifyDeviceIdWarning", resourceCulture);
            }
        }
        
        public static string IdModuleInstalled {
            get {
                return ResourceManager.GetString("IdModuleInstalled", resourceCulture);
            }
        }
        
        public static string IdMomPulseTime {
            get {
                return ResourceManager.GetString("IdMomPulseTime", resourceCulture);
            }
        }
        
        public static string IdMonday {
            get {
                return ResourceManager.GetString("IdMonday", resourceCulture);
            }
        }
        
        public static string IdMonitor {
            get {
                return ResourceManager.GetString("IdMonitor", resourceCulture);
            }
        }
        
        public static string IdMonitoredDevice {
            get {
                return ResourceManager.GetString("IdMonitoredDevice", resourceCulture);
            }
        }
        
        public static string IdMonitoredEmergencyZones {
            get {
                return ResourceManager.GetString("IdMonitoredEmergencyZones", resourceCulture);
            }
        }
        
        public static string IdMonitoredTCPConnections {
            get {
                return ResourceManager.GetString("IdMonitoredTCPConnections", resourceCulture);
            }
        }
        
        public static string IdMonitoredZones {
            get {
                return ResourceManager.GetString("IdMonitoredZones", resourceCulture);
            }
        }
        
        public static string IdMonitorFault {
            get {
                return ResourceManager.GetString("IdMonitorFault", resourceCulture);
            }
        }
        
        public static string IdMonitoringBandN {
            get {
                return ResourceManager.GetString("IdMonitoringBandN", resourceCulture);
            }
        }
        
        public static string IdMonitoringDevice {
            get {
                return ResourceManager.GetString("IdMonitoringDevice", resourceCulture);
            }
        }
        
        public static string IdMonitoringSOOfAnotherVI8 {
            get {
                return ResourceManager.GetString("IdMonitoringSOOfAnotherVI8", resourceCulture);
            }
        }
        
        public static string IdMonthly {
            get {
                return ResourceManager.GetString("IdMonthly", resourceCulture);
            }
        }
        
        public static string IdMonthlyEvent {
            get {
                return ResourceManager.GetString("IdMonthlyEvent", resourceCulture);
            }
        }
        
        public static string IdMore {
            get {
                return ResourceManager.GetString("IdMore", resourceCulture);
            }
        }
        
        public static string IdMove {
            get {
                return ResourceManager.GetString("IdMove", resourceCulture);
            }
        }
        
        public static string IdMoveDown {
            get {
                return ResourceManager.GetString("IdMoveDown", resourceCulture);
            }
        }
        
        public static string IdMoveDownInWaveList {
            get {
                return ResourceManager.GetString("IdMoveDownInWaveList", resourceCulture);
            }
        }
        
        public static string IdMoveUp {
            get {
                return ResourceManager.GetString("IdMoveUp", resourceCulture);
            }
        }
        
        public static string IdMoveUpInWaveList {
            get {
                return ResourceManager.GetString("IdMoveUpInWaveList", resourceCulture);
            }
        }
        
        public static string Idms {
            get {
                return ResourceManager.GetString("Idms", resourceCulture);
            }
        }
        
        public static string IdMS1 {
            get {
                return ResourceManager.GetString("IdMS1", resourceCulture);
            }
        }
        
        public static string IdMS1AdditionalVoIPRouteNotAllowedWhenVoIPPortNotUsed {
            get {
                return ResourceManager.GetString("IdMS1AdditionalVoIPRouteNotAllowedWhenVoIPPortNotUsed", resourceCulture);
            }
        }
        
        public static string IdMS1AdditionalVoIPRoutesReachedLimit {
            get {
                return ResourceManager.GetString("IdMS1AdditionalVoIPRoutesReachedLimit", resourceCulture);
            }
        }
        
        public static string IdMS1AdditionalVoIPRoutesReachedLimitCaption {
            get {
                return ResourceManager.GetString("IdMS1AdditionalVoIPRoutesReachedLimitCaption", resourceCulture);
            }
        }
        
        public static string IdMS1Apply {
            get {
                return ResourceManager.GetString("IdMS1Apply", resourceCulture);
            }
        }
        
        public static string IdMS1ApplyDesc {
            get {
                return ResourceManager.GetString("IdMS1ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdMS1ConfigTitle {
            get {
                return ResourceManager.GetString("IdMS1ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdMS1ContainsDuplicateAdditionalVoIPRoutes {
            get {
                return ResourceManager.GetString("IdMS1ContainsDuplicateAdditionalVoIPRoutes", resourceCulture);
            }
        }
        
        public static string IdMS1ControlAndLiwpNetworksOverlap {
            get {
                return ResourceManager.GetString("IdMS1ControlAndLiwpNetworksOverlap", resourceCulture);
            }
        }
        
        public static string IdMS1ControlAndVoIPNetworksOverlap {
            get {
                return ResourceManager.GetString("IdMS1ControlAndVoIPNetworksOverlap", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPAddressInvalid {
            get {
                return ResourceManager.GetString("IdMS1ControlIPAddressInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPMustNotEqualToLAN4IP {
            get {
                return ResourceManager.GetString("IdMS1ControlIPMustNotEqualToLAN4IP", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPMustNotEqualToVoIPIP {
            get {
                return ResourceManager.GetString("IdMS1ControlIPMustNotEqualToVoIPIP", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPMustNotFallOnLAN4Subnet {
            get {
                return ResourceManager.GetString("IdMS1ControlIPMustNotFallOnLAN4Subnet", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPMustNotFallOnVoIPRouteDestinationSubnet {
            get {
                return ResourceManager.GetString("IdMS1ControlIPMustNotFallOnVoIPRouteDestinationSubnet", resourceCulture);
            }
        }
        
        public static string IdMS1ControlIPMustNotFallOnVoIPSubnet {
            get {
                return ResourceManager.GetString("IdMS1ControlIPMustNotFallOnVoIPSubnet", resourceCulture);
            }
        }
        
        public static string IdMS1DeviceMaintenance {
            get {
                return ResourceManager.GetString("IdMS1DeviceMaintenance", resourceCulture);
            }
        }
        
        public static string IdMS1DtmfTonesMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdMS1DtmfTonesMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdMS1e {
            get {
                return ResourceManager.GetString("IdMS1e", resourceCulture);
            }
        }
        
        public static string IdMS1ExceedsMaximumNumberOfAdditionalVoIPRoutes {
            get {
                return ResourceManager.GetString("IdMS1ExceedsMaximumNumberOfAdditionalVoIPRoutes", resourceCulture);
            }
        }
        
        public static string IdMS1ExceedsMaximumNumberOfExtensions {
            get {
                return ResourceManager.GetString("IdMS1ExceedsMaximumNumberOfExtensions", resourceCulture);
            }
        }
        
        public static string IdMS1ExistsInAnotherWorld {
            get {
                return ResourceManager.GetString("IdMS1ExistsInAnotherWorld", resourceCulture);
            }
        }
        
        public static string IdMs1FirmwareUpdateWarning {
            get {
                return ResourceManager.GetString("IdMs1FirmwareUpdateWarning", resourceCulture);
            }
        }
        
        public static string IdMS1FirmwareUpdateWarningTitle {
            get {
                return ResourceManager.GetString("IdMS1FirmwareUpdateWarningTitle", resourceCulture);
            }
        }
        
        public static string IdMS1HasDuplicateVoIPExtension {
            get {
                return ResourceManager.GetString("IdMS1HasDuplicateVoIPExtension", resourceCulture);
            }
        }
        
        public static string IdMS1IPConfigurationChangeWarning {
            get {
                return ResourceManager.GetString("IdMS1IPConfigurationChangeWarning", resourceCulture);
            }
        }
        
        public static string IdMS1IPConfigurationChangeWarningCaption {
            get {
                return ResourceManager.GetString("IdMS1IPConfigurationChangeWarningCaption", resourceCulture);
            }
        }
        
        public static string IdMS1LAN1DownlinkQuality {
            get {
                return ResourceManager.GetString("IdMS1LAN1DownlinkQuality", resourceCulture);
            }
        }
        
        public static string IdMS1LAN1UplinkQuality {
            get {
                return ResourceManager.GetString("IdMS1LAN1UplinkQuality", resourceCulture);
            }
        }
        
        public static string IdMS1LAN4GatewayInvalid {
            get {
                return ResourceManager.GetString("IdMS1LAN4GatewayInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1LAN4GatewayMustBeDifferentFromLAN4IPAddress {
            get {
                return ResourceManager.GetString("IdMS1LAN4GatewayMustBeDifferentFromLAN4IPAddress", resourceCulture);
            }
        }
        
        public static string IdMS1LAN4GatewayMustFallOnLAN4Subnet {
            get {
                return ResourceManager.GetString("IdMS1LAN4GatewayMustFallOnLAN4Subnet", resourceCulture);
            }
        }
        
        public static string IdMS1LAN4IPAddressOrSubnetMaskInvalid {
            get {
                return ResourceManager.GetString("IdMS1LAN4IPAddressOrSubnetMaskInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1LAN4LinkQuality {
            get {
                return ResourceManager.GetString("IdMS1LAN4LinkQuality", resourceCulture);
            }
        }
        
        public static string IdMS1Limit {
            get {
                return ResourceManager.GetString("IdMS1Limit", resourceCulture);
            }
        }
        
        public static string IdMS1PreamblesAreNotTheSame {
            get {
                return ResourceManager.GetString("IdMS1PreamblesAreNotTheSame", resourceCulture);
            }
        }
        
        public static string IdMS1RS232RequiresVTPUser {
            get {
                return ResourceManager.GetString("IdMS1RS232RequiresVTPUser", resourceCulture);
            }
        }
        
        public static string IdMS1s {
            get {
                return ResourceManager.GetString("IdMS1s", resourceCulture);
            }
        }
        
        public static string IdMS1sFailedDuringScheduleUpdate {
            get {
                return ResourceManager.GetString("IdMS1sFailedDuringScheduleUpdate", resourceCulture);
            }
        }
        
        public static string IdMS1SIPUserNameOrPasswordInvalid {
            get {
                return ResourceManager.GetString("IdMS1SIPUserNameOrPasswordInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPDestinationNetworkReachedByDifferentGateways {
            get {
                return ResourceManager.GetString("IdMS1VoIPDestinationNetworkReachedByDifferentGateways", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionInConferenceModeMustBeMappedToPageCode {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionInConferenceModeMustBeMappedToPageCode", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionMappedPageCodeRequiresPreamble {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionMappedPageCodeRequiresPreamble", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionMappedToInfiniteLiveLengthPageCode {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionMappedToInfiniteLiveLengthPageCode", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionMappedToInfiniteRepetitionPageCode {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionMappedToInfiniteRepetitionPageCode", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionMappedToInterworldPageCode {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionMappedToInterworldPageCode", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionNumberMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionNumberMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPExtensionWizardErrorCaption {
            get {
                return ResourceManager.GetString("IdMS1VoIPExtensionWizardErrorCaption", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPGatewayInvalid {
            get {
                return ResourceManager.GetString("IdMS1VoIPGatewayInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPGatewayMustBeDifferentFromVoIPIPAddress {
            get {
                return ResourceManager.GetString("IdMS1VoIPGatewayMustBeDifferentFromVoIPIPAddress", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPGatewayMustFallOnVoIPSubnet {
            get {
                return ResourceManager.GetString("IdMS1VoIPGatewayMustFallOnVoIPSubnet", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPIPAddressOrSubnetMaskInvalid {
            get {
                return ResourceManager.GetString("IdMS1VoIPIPAddressOrSubnetMaskInvalid", resourceCulture);
            }
        }
    }
}
