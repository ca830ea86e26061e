namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdDeleteLSI16AndSubDevices {
            get {
                return ResourceManager.GetString("IdDeleteLSI16AndSubDevices", resourceCulture);
            }
        }
        
        public static string IdDeleteLSI16AndSubDevicesDesc {
            get {
                return ResourceManager.GetString("IdDeleteLSI16AndSubDevicesDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteLSI16e {
            get {
                return ResourceManager.GetString("IdDeleteLSI16e", resourceCulture);
            }
        }
        
        public static string IdDeleteLSI16eDesc {
            get {
                return ResourceManager.GetString("IdDeleteLSI16eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteLSIDesc {
            get {
                return ResourceManager.GetString("IdDeleteLSIDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteMS1 {
            get {
                return ResourceManager.GetString("IdDeleteMS1", resourceCulture);
            }
        }
        
        public static string IdDeleteMS1Desc {
            get {
                return ResourceManager.GetString("IdDeleteMS1Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteMS1e {
            get {
                return ResourceManager.GetString("IdDeleteMS1e", resourceCulture);
            }
        }
        
        public static string IdDeleteMS1eDesc {
            get {
                return ResourceManager.GetString("IdDeleteMS1eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteO4 {
            get {
                return ResourceManager.GetString("IdDeleteO4", resourceCulture);
            }
        }
        
        public static string IdDeleteO4Desc {
            get {
                return ResourceManager.GetString("IdDeleteO4Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteOutputs {
            get {
                return ResourceManager.GetString("IdDeleteOutputs", resourceCulture);
            }
        }
        
        public static string IdDeletePageCode {
            get {
                return ResourceManager.GetString("IdDeletePageCode", resourceCulture);
            }
        }
        
        public static string IdDeletePageCodeCategoryCmd {
            get {
                return ResourceManager.GetString("IdDeletePageCodeCategoryCmd", resourceCulture);
            }
        }
        
        public static string IdDeletePageCodeCmd {
            get {
                return ResourceManager.GetString("IdDeletePageCodeCmd", resourceCulture);
            }
        }
        
        public static string IdDeletePOTS1 {
            get {
                return ResourceManager.GetString("IdDeletePOTS1", resourceCulture);
            }
        }
        
        public static string IdDeletePOTS1Desc {
            get {
                return ResourceManager.GetString("IdDeletePOTS1Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteProcessors {
            get {
                return ResourceManager.GetString("IdDeleteProcessors", resourceCulture);
            }
        }
        
        public static string IdDeleteRole {
            get {
                return ResourceManager.GetString("IdDeleteRole", resourceCulture);
            }
        }
        
        public static string IdDeleteRoleDesc {
            get {
                return ResourceManager.GetString("IdDeleteRoleDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteRoleFailedInUse {
            get {
                return ResourceManager.GetString("IdDeleteRoleFailedInUse", resourceCulture);
            }
        }
        
        public static string IdDeleteRow {
            get {
                return ResourceManager.GetString("IdDeleteRow", resourceCulture);
            }
        }
        
        public static string IdDeleteScheduleEvent {
            get {
                return ResourceManager.GetString("IdDeleteScheduleEvent", resourceCulture);
            }
        }
        
        public static string IdDeleteSelectedItems {
            get {
                return ResourceManager.GetString("IdDeleteSelectedItems", resourceCulture);
            }
        }
        
        public static string IdDeleteTTS {
            get {
                return ResourceManager.GetString("IdDeleteTTS", resourceCulture);
            }
        }
        
        public static string IdDeleteTTS1e {
            get {
                return ResourceManager.GetString("IdDeleteTTS1e", resourceCulture);
            }
        }
        
        public static string IdDeleteTTS1eDesc {
            get {
                return ResourceManager.GetString("IdDeleteTTS1eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteTTS2 {
            get {
                return ResourceManager.GetString("IdDeleteTTS2", resourceCulture);
            }
        }
        
        public static string IdDeleteTTSDesc {
            get {
                return ResourceManager.GetString("IdDeleteTTSDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteTtsHost {
            get {
                return ResourceManager.GetString("IdDeleteTtsHost", resourceCulture);
            }
        }
        
        public static string IdDeleteUser {
            get {
                return ResourceManager.GetString("IdDeleteUser", resourceCulture);
            }
        }
        
        public static string IdDeleteUserDesc {
            get {
                return ResourceManager.GetString("IdDeleteUserDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA2060 {
            get {
                return ResourceManager.GetString("IdDeleteVA2060", resourceCulture);
            }
        }
        
        public static string IdDeleteVA2060Desc {
            get {
                return ResourceManager.GetString("IdDeleteVA2060Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA2060e {
            get {
                return ResourceManager.GetString("IdDeleteVA2060e", resourceCulture);
            }
        }
        
        public static string IdDeleteVA2060eDesc {
            get {
                return ResourceManager.GetString("IdDeleteVA2060eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4030 {
            get {
                return ResourceManager.GetString("IdDeleteVA4030", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4030Desc {
            get {
                return ResourceManager.GetString("IdDeleteVA4030Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4030e {
            get {
                return ResourceManager.GetString("IdDeleteVA4030e", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4030eDesc {
            get {
                return ResourceManager.GetString("IdDeleteVA4030eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4300CV {
            get {
                return ResourceManager.GetString("IdDeleteVA4300CV", resourceCulture);
            }
        }
        
        public static string IdDeleteVA4300CVDesc {
            get {
                return ResourceManager.GetString("IdDeleteVA4300CVDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA8150CV {
            get {
                return ResourceManager.GetString("IdDeleteVA8150CV", resourceCulture);
            }
        }
        
        public static string IdDeleteVA8150CVDesc {
            get {
                return ResourceManager.GetString("IdDeleteVA8150CVDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVA8600 {
            get {
                return ResourceManager.GetString("IdDeleteVA8600", resourceCulture);
            }
        }
        
        public static string IdDeleteVA8600Desc {
            get {
                return ResourceManager.GetString("IdDeleteVA8600Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteVI8 {
            get {
                return ResourceManager.GetString("IdDeleteVI8", resourceCulture);
            }
        }
        
        public static string IdDeleteVO4e {
            get {
                return ResourceManager.GetString("IdDeleteVO4e", resourceCulture);
            }
        }
        
        public static string IdDeleteVO4eDesc {
            get {
                return ResourceManager.GetString("IdDeleteVO4eDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteVoice {
            get {
                return ResourceManager.GetString("IdDeleteVoice", resourceCulture);
            }
        }
        
        public static string IdDeleteVoIP1 {
            get {
                return ResourceManager.GetString("IdDeleteVoIP1", resourceCulture);
            }
        }
        
        public static string IdDeleteVoIP1Desc {
            get {
                return ResourceManager.GetString("IdDeleteVoIP1Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteWaveFileFromPageCodeCmd {
            get {
                return ResourceManager.GetString("IdDeleteWaveFileFromPageCodeCmd", resourceCulture);
            }
        }
        
        public static string IdDeleteWorld {
            get {
                return ResourceManager.GetString("IdDeleteWorld", resourceCulture);
            }
        }
        
        public static string IdDeleteWorldDesc {
            get {
                return ResourceManager.GetString("IdDeleteWorldDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteWR1 {
            get {
                return ResourceManager.GetString("IdDeleteWR1", resourceCulture);
            }
        }
        
        public static string IdDeleteWR1Desc {
            get {
                return ResourceManager.GetString("IdDeleteWR1Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteWS10 {
            get {
                return ResourceManager.GetString("IdDeleteWS10", resourceCulture);
            }
        }
        
        public static string IdDeleteWS10Desc {
            get {
                return ResourceManager.GetString("IdDeleteWS10Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteWS4 {
            get {
                return ResourceManager.GetString("IdDeleteWS4", resourceCulture);
            }
        }
        
        public static string IdDeleteWS4Desc {
            get {
                return ResourceManager.GetString("IdDeleteWS4Desc", resourceCulture);
            }
        }
        
        public static string IdDeleteZone {
            get {
                return ResourceManager.GetString("IdDeleteZone", resourceCulture);
            }
        }
        
        public static string IdDeleteZoneCategoryCmd {
            get {
                return ResourceManager.GetString("IdDeleteZoneCategoryCmd", resourceCulture);
            }
        }
        
        public static string IdDeleteZoneCmd {
            get {
                return ResourceManager.GetString("IdDeleteZoneCmd", resourceCulture);
            }
        }
        
        public static string IdDeleteZoneDesc {
            get {
                return ResourceManager.GetString("IdDeleteZoneDesc", resourceCulture);
            }
        }
        
        public static string IdDeleteZoneFromPageCodeCmd {
            get {
                return ResourceManager.GetString("IdDeleteZoneFromPageCodeCmd", resourceCulture);
            }
        }
        
        public static string IdDeletingFilesFromRepository {
            get {
                return ResourceManager.GetString("IdDeletingFilesFromRepository", resourceCulture);
            }
        }
        
        public static string IdDepth {
            get {
                return ResourceManager.GetString("IdDepth", resourceCulture);
            }
        }
        
        public static string IdDerFileFilter {
            get {
                return ResourceManager.GetString("IdDerFileFilter", resourceCulture);
            }
        }
        
        public static string IdDescription {
            get {
                return ResourceManager.GetString("IdDescription", resourceCulture);
            }
        }
        
        public static string IdDescriptionColumn {
            get {
                return ResourceManager.GetString("IdDescriptionColumn", resourceCulture);
            }
        }
        
        public static string IdDescriptionPageDescription {
            get {
                return ResourceManager.GetString("IdDescriptionPageDescription", resourceCulture);
            }
        }
        
        public static string IdDescriptionPageHeader {
            get {
                return ResourceManager.GetString("IdDescriptionPageHeader", resourceCulture);
            }
        }
        
        public static string IdDeselectAll {
            get {
                return ResourceManager.GetString("IdDeselectAll", resourceCulture);
            }
        }
        
        public static string IdDestinationEmail {
            get {
                return ResourceManager.GetString("IdDestinationEmail", resourceCulture);
            }
        }
        
        public static string IdDestinationEmailAddressIsInvalid {
            get {
                return ResourceManager.GetString("IdDestinationEmailAddressIsInvalid", resourceCulture);
            }
        }
        
        public static string IdDestinationNetwork {
            get {
                return ResourceManager.GetString("IdDestinationNetwork", resourceCulture);
            }
        }
        
        public static string IdDetailedProgress {
            get {
                return ResourceManager.GetString("IdDetailedProgress", resourceCulture);
            }
        }
        
        public static string IdDetails {
            get {
                return ResourceManager.GetString("IdDetails", resourceCulture);
            }
        }
        
        public static string IdDetailsDesc {
            get {
                return ResourceManager.GetString("IdDetailsDesc", resourceCulture);
            }
        }
        
        public static string IdDetected {
            get {
                return ResourceManager.GetString("IdDetected", resourceCulture);
            }
        }
        
        public static string IdDetecting {
            get {
                return ResourceManager.GetString("IdDetecting", resourceCulture);
            }
        }
        
        public static string IdDetectionFailed {
            get {
                return ResourceManager.GetString("IdDetectionFailed", resourceCulture);
            }
        }
        
        public static string IdDeveloper {
            get {
                return ResourceManager.GetString("IdDeveloper", resourceCulture);
            }
        }
        
        public static string IdDevice {
            get {
                return ResourceManager.GetString("IdDevice", resourceCulture);
            }
        }
        
        public static string IdDevice_Availability {
            get {
                return ResourceManager.GetString("IdDevice_Availability", resourceCulture);
            }
        }
        
        public static string IdDeviceAlive {
            get {
                return ResourceManager.GetString("IdDeviceAlive", resourceCulture);
            }
        }
        
        public static string IdDeviceById {
            get {
                return ResourceManager.GetString("IdDeviceById", resourceCulture);
            }
        }
        
        public static string IdDeviceByIdReport {
            get {
                return ResourceManager.GetString("IdDeviceByIdReport", resourceCulture);
            }
        }
        
        public static string IdDeviceConfigurationIncomplete {
            get {
                return ResourceManager.GetString("IdDeviceConfigurationIncomplete", resourceCulture);
            }
        }
        
        public static string IdDeviceConfigurationIsNewer {
            get {
                return ResourceManager.GetString("IdDeviceConfigurationIsNewer", resourceCulture);
            }
        }
        
        public static string IdDeviceConfigurationIsOlder {
            get {
                return ResourceManager.GetString("IdDeviceConfigurationIsOlder", resourceCulture);
            }
        }
        
        public static string IdDeviceConfigured {
            get {
                return ResourceManager.GetString("IdDeviceConfigured", resourceCulture);
            }
        }
        
        public static string IdDeviceEmergencySubSystemNotUsingEmergencyZone {
            get {
                return ResourceManager.GetString("IdDeviceEmergencySubSystemNotUsingEmergencyZone", resourceCulture);
            }
        }
        
        public static string IdDeviceFailover {
            get {
                return ResourceManager.GetString("IdDeviceFailover", resourceCulture);
            }
        }
        
        public static string IdDeviceId {
            get {
                return ResourceManager.GetString("IdDeviceId", resourceCulture);
            }
        }
        
        public static string IdDeviceIdExistsOrInvalid {
            get {
                return ResourceManager.GetString("IdDeviceIdExistsOrInvalid", resourceCulture);
            }
        }
        
        public static string IdDeviceIdExistsOrInvalidCaption {
            get {
                return ResourceManager.GetString("IdDeviceIdExistsOrInvalidCaption", resourceCulture);
            }
        }
        
        public static string IdDeviceInterrogationWaitingForUserPermission {
            get {
                return ResourceManager.GetString("IdDeviceInterrogationWaitingForUserPermission", resourceCulture);
            }
        }
        
        public static string IdDeviceIsConfiguring {
            get {
                return ResourceManager.GetString("IdDeviceIsConfiguring", resourceCulture);
            }
        }
        
        public static string IdDeviceIsDisabled {
            get {
                return ResourceManager.GetString("IdDeviceIsDisabled", resourceCulture);
            }
        }
        
        public static string IdDeviceIsNotResponding {
            get {
                return ResourceManager.GetString("IdDeviceIsNotResponding", resourceCulture);
            }
        }
        
        public static string IdDeviceIsNotRespondingDescription {
            get {
                return ResourceManager.GetString("IdDeviceIsNotRespondingDescription", resourceCulture);
            }
        }
        
        public static string IdDeviceIsOffline {
            get {
                return ResourceManager.GetString("IdDeviceIsOffline", resourceCulture);
            }
        }
        
        public static string IdDeviceIsOnline {
            get {
                return ResourceManager.GetString("IdDeviceIsOnline", resourceCulture);
            }
        }
        
        public static string IdDeviceIsUnconfigured {
            get {
                return ResourceManager.GetString("IdDeviceIsUnconfigured", resourceCulture);
            }
        }
        
        public static string IdDeviceIsUpdatingFirmware {
            get {
                return ResourceManager.GetString("IdDeviceIsUpdatingFirmware", resourceCulture);
            }
        }
        
        public static string IdDeviceIsWaitingForFirmwareUpdate {
            get {
                return ResourceManager.GetString("IdDeviceIsWaitingForFirmwareUpdate", resourceCulture);
            }
        }
        
        public static string IdDeviceLogConvertedSuccessfully {
            get {
                return ResourceManager.GetString("IdDeviceLogConvertedSuccessfully", resourceCulture);
            }
        }
        
        public static string IdDeviceName {
            get {
                return ResourceManager.GetString("IdDeviceName", resourceCulture);
            }
        }
        
        public static string IdDeviceNotIncludedInConfiguration {
            get {
                return ResourceManager.GetString("IdDeviceNotIncludedInConfiguration", resourceCulture);
            }
        }
        
        public static string IdDeviceOffline {
            get {
                return ResourceManager.GetString("IdDeviceOffline", resourceCulture);
            }
        }
        
        public static string IdDeviceOrNto1FailoverModeRequiresEmergencyZonesAssignedToAllConfiguredChannels {
            get {
                return ResourceManager.GetString("IdDeviceOrNto1FailoverModeRequiresEmergencyZonesAssignedToAllConfiguredChannels", resourceCulture);
            }
        }
        
        public static string IdDeviceReceiveChannelCountExceedsMaximum {
            get {
                return ResourceManager.GetString("IdDeviceReceiveChannelCountExceedsMaximum", resourceCulture);
            }
        }
        
        public static string IdDeviceReset {
            get {
                return ResourceManager.GetString("IdDeviceReset", resourceCulture);
            }
        }
        
        public static string IdDeviceRestart {
            get {
                return ResourceManager.GetString("IdDeviceRestart", resourceCulture);
            }
        }
        
        public static string IdDevices {
            get {
                return ResourceManager.GetString("IdDevices", resourceCulture);
            }
        }
        
        public static string IdDevicesThatRequireReconfigurationWarning {
            get {
                return ResourceManager.GetString("IdDevicesThatRequireReconfigurationWarning", resourceCulture);
            }
        }
        
        public static string IdDeviceTransmitChannelCountExceedsMaximum {
            get {
                return ResourceManager.GetString("IdDeviceTransmitChannelCountExceedsMaximum", resourceCulture);
            }
        }
        
        public static string IdDeviceType {
            get {
                return ResourceManager.GetString("IdDeviceType", resourceCulture);
            }
        }
        
        public static string IdDeviceUnknown {
            get {
                return ResourceManager.GetString("IdDeviceUnknown", resourceCulture);
            }
        }
        
        public static string IdDeviceUpgradeSelection {
            get {
                return ResourceManager.GetString("IdDeviceUpgradeSelection", resourceCulture);
            }
        }
        
        public static string IdDeviceUsesEmergencyEventNeedToBeAssignedToAnLSI {
            get {
                return ResourceManager.GetString("IdDeviceUsesEmergencyEventNeedToBeAssignedToAnLSI", resourceCulture);
            }
        }
        
        public static string IdDeviceUsesEmergencyPageCodeNeedToBeAssignedToAnLSI {
            get {
                return ResourceManager.GetString("IdDeviceUsesEmergencyPageCodeNeedToBeAssignedToAnLSI", resourceCulture);
            }
        }
        
        public static string IdDeviceUsesEmergencyZoneNeedToBeAssignedToAnLSI {
            get {
                return ResourceManager.GetString("IdDeviceUsesEmergencyZoneNeedToBeAssignedToAnLSI", resourceCulture);
            }
        }
        
        public static string IdDeviceWatchdog {
            get {
                return ResourceManager.GetString("IdDeviceWatchdog", resourceCulture);
            }
        }
        
        public static string IdDHCP {
            get {
                return ResourceManager.GetString("IdDHCP", resourceCulture);
            }
        }
        
        public static string IdDHCP_66 {
            get {
                return ResourceManager.GetString("IdDHCP_66", resourceCulture);
            }
        }
        
        public static string IdDHCPCustomOption {
            get {
                return ResourceManager.GetString("IdDHCPCustomOption", resourceCulture);
            }
        }
        
        public static string IdDHCPServer {
            get {
                return ResourceManager.GetString("IdDHCPServer", resourceCulture);
            }
        }
        
        public static string IdDiagnostic0 {
            get {
                return ResourceManager.GetString("IdDiagnostic0", resourceCulture);
            }
        }
        
        public static string IdDiagnosticMeteringDataNotComplete {
            get {
                return ResourceManager.GetString("IdDiagnosticMeteringDataNotComplete", resourceCulture);
            }
        }
        
        public static string IdDidNotRespond {
            get {
                return ResourceManager.GetString("IdDidNotRespond", resourceCulture);
            }
        }
        
        public static string IdDifferentContents {
            get {
                return ResourceManager.GetString("IdDifferentContents", resourceCulture);
            }
        }
        
        public static string IdDifferentNetworkNewer {
            get {
                return ResourceManager.GetString("IdDifferentNetworkNewer", resourceCulture);
            }
        }
        
        public static string IdDifferentNetworkOlder {
            get {
                return ResourceManager.GetString("IdDifferentNetworkOlder", resourceCulture);
            }
        }
        
        public static string IdDiffServ {
            get {
                return ResourceManager.GetString("IdDiffServ", resourceCulture);
            }
        }
        
        public static string IdDigital {
            get {
                return ResourceManager.GetString("IdDigital", resourceCulture);
            }
        }
        
        public static string IdDigitalInput {
            get {
                return ResourceManager.GetString("IdDigitalInput", resourceCulture);
            }
        }
        
        public static string IdDigitalOutput {
            get {
                return ResourceManager.GetString("IdDigitalOutput", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputChannel {
            get {
                return ResourceManager.GetString("IdDigitalOutputChannel", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputChannelPageDescription {
            get {
                return ResourceManager.GetString("IdDigitalOutputChannelPageDescription", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputChannelPageHeading {
            get {
                return ResourceManager.GetString("IdDigitalOutputChannelPageHeading", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputEvent {
            get {
                return ResourceManager.GetString("IdDigitalOutputEvent", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputEventDescription {
            get {
                return ResourceManager.GetString("IdDigitalOutputEventDescription", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputEventExample {
            get {
                return ResourceManager.GetString("IdDigitalOutputEventExample", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputEventType {
            get {
                return ResourceManager.GetString("IdDigitalOutputEventType", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputPageDescription {
            get {
                return ResourceManager.GetString("IdDigitalOutputPageDescription", resourceCulture);
            }
        }
        
        public static string IdDigitalOutputPageHeading {
            get {
                return ResourceManager.GetString("IdDigitalOutputPageHeading", resourceCulture);
            }
        }
        
        public static string IdDigitalSignageEvent {
            get {
                return ResourceManager.GetString("IdDigitalSignageEvent", resourceCulture);
            }
        }
        
        public static string IdDigitalSignageEventDescription {
            get {
                return ResourceManager.GetString("IdDigitalSignageEventDescription", resourceCulture);
            }
        }
        
        public static string IdDigitalSignageEventExample {
            get {
                return ResourceManager.GetString("IdDigitalSignageEventExample", resourceCulture);
            }
        }
        
        public static string IdDigitalSignageEventMustHaveZoneAvailable {
            get {
                return ResourceManager.GetString("IdDigitalSignageEventMustHaveZoneAvailable", resourceCulture);
            }
        }
        
        public static string IdDirectoryUp {
            get {
                return ResourceManager.GetString("IdDirectoryUp", resourceCulture);
            }
        }
        
        public static string IdDirectSend {
            get {
                return ResourceManager.GetString("IdDirectSend", resourceCulture);
            }
        }
        
        public static string IdDirectURLDialling {
            get {
                return ResourceManager.GetString("IdDirectURLDialling", resourceCulture);
            }
        }
        
        public static string IdDirty {
            get {
                return ResourceManager.GetString("IdDirty", resourceCulture);
            }
        }
        
        public static string IdDisableChannelOutputLimiter {
            get {
                return ResourceManager.GetString("IdDisableChannelOutputLimiter", resourceCulture);
            }
        }
        
        public static string IdDisabled {
            get {
                return ResourceManager.GetString("IdDisabled", resourceCulture);
            }
        }
        
        public static string IdDisableScheduler {
            get {
                return ResourceManager.GetString("IdDisableScheduler", resourceCulture);
            }
        }
        
        public static string IdDisablingSupportForLargeMasterSlaveEmergencySystemsChangesBundleAllocationAlgorithm {
            get {
                return ResourceManager.GetString("IdDisablingSupportForLargeMasterSlaveEmergencySystemsChangesBundleAllocationA" +
                        "lgorithm", resourceCulture);
            }
        }
        
        public static string IdDisallow {
            get {
                return ResourceManager.GetString("IdDisallow", resourceCulture);
            }
        }
        
        public static string IdDiscComparing {
            get {
                return ResourceManager.GetString("IdDiscComparing", resourceCulture);
            }
        }
        
        public static string IdDiscDevices {
            get {
                return ResourceManager.GetString("IdDiscDevices", resourceCulture);
            }
        }
        
        public static string IdDiscDiscovering {
            get {
                return ResourceManager.GetString("IdDiscDiscovering", resourceCulture);
            }
        }
        
        public static string IdDiscFound {
            get {
                return ResourceManager.GetString("IdDiscFound", resourceCulture);
            }
        }
        
        public static string IdDiscNoneFound {
            get {
                return ResourceManager.GetString("IdDiscNoneFound", resourceCulture);
            }
        }
        
        public static string IdDiscObtaining {
            get {
                return ResourceManager.GetString("IdDiscObtaining", resourceCulture);
            }
        }
        
        public static string IdDiscovered {
            get {
                return ResourceManager.GetString("IdDiscovered", resourceCulture);
            }
        }
        
        public static string IdDiscoveredDevice {
            get {
                return ResourceManager.GetString("IdDiscoveredDevice", resourceCulture);
            }
        }
        
        public static string IdDiscoveredDevices {
            get {
                return ResourceManager.GetString("IdDiscoveredDevices", resourceCulture);
            }
        }
        
        public static string IdDiscoveredMS1s {
            get {
                return ResourceManager.GetString("IdDiscoveredMS1s", resourceCulture);
            }
        }
        
        public static string IdDiscoveredWorld {
            get {
                return ResourceManager.GetString("IdDiscoveredWorld", resourceCulture);
            }
        }
        
        public static string IdDiscovering {
            get {
                return ResourceManager.GetString("IdDiscovering", resourceCulture);
            }
        }
        
        public static string IdDiscovery {
            get {
                return ResourceManager.GetString("IdDiscovery", resourceCulture);
            }
        }
        
        public static string IdDiscoveryUpdateStatus {
            get {
                return ResourceManager.GetString("IdDiscoveryUpdateStatus", resourceCulture);
            }
        }
        
        public static string IdDisplayMode {
            get {
                return ResourceManager.GetString("IdDisplayMode", resourceCulture);
            }
        }
        
        public static string IdDisplayName {
            get {
                return ResourceManager.GetString("IdDisplayName", resourceCulture);
            }
        }
        
        public static string IdDisplayWarnings {
            get {
                return ResourceManager.GetString("IdDisplayWarnings", resourceCulture);
            }
        }
        
        public static string IdDomain {
            get {
                return ResourceManager.GetString("IdDomain", resourceCulture);
            }
        }
        
        public static string IdDontAsk {
            get {
                return ResourceManager.GetString("IdDontAsk", resourceCulture);
            }
        }
        
        public static string IdDontImport {
            get {
                return ResourceManager.GetString("IdDontImport", resourceCulture);
            }
        }
        
        public static string IdDown {
            get {
                return ResourceManager.GetString("IdDown", resourceCulture);
            }
        }
        
        public static string IdDownload {
            get {
                return ResourceManager.GetString("IdDownload", resourceCulture);
            }
        }
        
        public static string IdDownloadDirectToDevices {
            get {
                return ResourceManager.GetString("IdDownloadDirectToDevices", resourceCulture);
            }
        }
        
        public static string IdDownloadFailedDuringValidation {
            get {
                return ResourceManager.GetString("IdDownloadFailedDuringValidation", resourceCulture);
            }
        }
        
        public static string IdDownloadFirmware {
            get {
                return ResourceManager.GetString("IdDownloadFirmware", resourceCulture);
            }
        }
        
        public static string IdDownloadFirmwareDesc {
            get {
                return ResourceManager.GetString("IdDownloadFirmwareDesc", resourceCulture);
            }
        }
        
        public static string IdDownloading {
            get {
                return ResourceManager.GetString("IdDownloading", resourceCulture);
            }
        }
        
        public static string IdDownloadingConfigurationToSystem {
            get {
                return ResourceManager.GetString("IdDownloadingConfigurationToSystem", resourceCulture);
            }
        }
        
        public static string IdDownloadingLogsFrom {
            get {
                return ResourceManager.GetString("IdDownloadingLogsFrom", resourceCulture);
            }
        }
        
        public static string IdDownloadingLogsFromDevices {
            get {
                return ResourceManager.GetString("IdDownloadingLogsFromDevices", resourceCulture);
            }
        }
        
        public static string IdDownloadIsComplete {
            get {
                return ResourceManager.GetString("IdDownloadIsComplete", resourceCulture);
            }
        }
        
        public static string IdDownloadToConfigServer {
            get {
                return ResourceManager.GetString("IdDownloadToConfigServer", resourceCulture);
            }
        }
        
        public static string IdDoYouWishToOverwriteTheExistingProject {
            get {
                return ResourceManager.GetString("IdDoYouWishToOverwriteTheExistingProject", resourceCulture);
            }
        }
        
        public static string IdDropDownList {
            get {
                return ResourceManager.GetString("IdDropDownList", resourceCulture);
            }
        }
        
        public static string IdDS10 {
            get {
                return ResourceManager.GetString("IdDS10", resourceCulture);
            }
        }
        
        public static string IdDS10Apply {
            get {
                return ResourceManager.GetString("IdDS10Apply", resourceCulture);
            }
        }
        
        public static string IdDS10ApplyDesc {
            get {
                return ResourceManager.GetString("IdDS10ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdDS10ConfigTitle {
            get {
                return ResourceManager.GetString("IdDS10ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdDS10s {
            get {
                return ResourceManager.GetString("IdDS10s", resourceCulture);
            }
        }
        
        public static string IdDS4 {
            get {
                return ResourceManager.GetString("IdDS4", resourceCulture);
            }
        }
        
        public static string IdDS4Apply {
            get {
                return ResourceManager.GetString("IdDS4Apply", resourceCulture);
            }
        }
        
        public static string IdDS4ApplyDesc {
            get {
                return ResourceManager.GetString("IdDS4ApplyDesc", resourceCulture);
            }
        }
        
        public static string IdDS4ConfigTitle {
            get {
                return ResourceManager.GetString("IdDS4ConfigTitle", resourceCulture);
            }
        }
        
        public static string IdDS4s {
            get {
                return ResourceManager.GetString("IdDS4s", resourceCulture);
            }
        }
        
        public static string IdDscpForRtp {
            get {
                return ResourceManager.GetString("IdDscpForRtp", resourceCulture);
            }
        }
        
        public static string IdDscpForSignalling {
            get {
                return ResourceManager.GetString("IdDscpForSignalling", resourceCulture);
            }
        }
        
        public static string IdDSP {
            get {
                return ResourceManager.GetString("IdDSP", resourceCulture);
            }
        }
        
        public static string IdDSPLevel {
            get {
                return ResourceManager.GetString("IdDSPLevel", resourceCulture);
            }
        }
        
        public static string IdDSPLiveControl {
            get {
                return ResourceManager.GetString("IdDSPLiveControl", resourceCulture);
            }
        }
        
        public static string IdDtmfMode {
            get {
                return ResourceManager.GetString("IdDtmfMode", resourceCulture);
            }
        }
        
        public static string IdDTMFOffTime {
            get {
                return ResourceManager.GetString("IdDTMFOffTime", resourceCulture);
            }
        }
    }
}
