namespace Teltetia.Resource {
    public partial class Resources {
        
        public static string IdMS1VoIPIPMustNotFallOnVoIPRouteDestinationSubnet {
            get {
                return ResourceManager.GetString("IdMS1VoIPIPMustNotFallOnVoIPRouteDestinationSubnet", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPMaxRegTimeGreaterThanMinRegTime {
            get {
                return ResourceManager.GetString("IdMS1VoIPMaxRegTimeGreaterThanMinRegTime", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPMustHaveAtLeastOneExtension {
            get {
                return ResourceManager.GetString("IdMS1VoIPMustHaveAtLeastOneExtension", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPMustHaveOneOrMoreCodecs {
            get {
                return ResourceManager.GetString("IdMS1VoIPMustHaveOneOrMoreCodecs", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPNoSuitablePageCodeForWizard {
            get {
                return ResourceManager.GetString("IdMS1VoIPNoSuitablePageCodeForWizard", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPPromptAudioFileNotAssigned {
            get {
                return ResourceManager.GetString("IdMS1VoIPPromptAudioFileNotAssigned", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRequiresAtLeastOneEligiblePageCodeInWorld {
            get {
                return ResourceManager.GetString("IdMS1VoIPRequiresAtLeastOneEligiblePageCodeInWorld", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRequiresAtLeastOnePageCodeInWorld {
            get {
                return ResourceManager.GetString("IdMS1VoIPRequiresAtLeastOnePageCodeInWorld", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteDestinationSubnetsOverlap {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteDestinationSubnetsOverlap", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteEntryMustBeInFourPartAddressFormat {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteEntryMustBeInFourPartAddressFormat", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteGatewayInvalid {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteGatewayInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteGatewayMustBeDifferentFromVoIPIPAddress {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteGatewayMustBeDifferentFromVoIPIPAddress", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteGatewayMustFallOnVoIPSubnet {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteGatewayMustFallOnVoIPSubnet", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteMustHaveValidEntry {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteMustHaveValidEntry", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPRouteNetworkAddressOrSubnetMaskInvalid {
            get {
                return ResourceManager.GetString("IdMS1VoIPRouteNetworkAddressOrSubnetMaskInvalid", resourceCulture);
            }
        }
        
        public static string IdMS1VoIPUnmappedExtensionRequiresPreamble {
            get {
                return ResourceManager.GetString("IdMS1VoIPUnmappedExtensionRequiresPreamble", resourceCulture);
            }
        }
        
        public static string IdMS1WithPinAccessEnabledMustHaveOneOrMorePinGroupsAssigned {
            get {
                return ResourceManager.GetString("IdMS1WithPinAccessEnabledMustHaveOneOrMorePinGroupsAssigned", resourceCulture);
            }
        }
        
        public static string IdMsb {
            get {
                return ResourceManager.GetString("IdMsb", resourceCulture);
            }
        }
        
        public static string IdMsec {
            get {
                return ResourceManager.GetString("IdMsec", resourceCulture);
            }
        }
        
        public static string IdMultiCastBundleAssignedToMoreThanOneReceiverInADevice {
            get {
                return ResourceManager.GetString("IdMultiCastBundleAssignedToMoreThanOneReceiverInADevice", resourceCulture);
            }
        }
        
        public static string IdMultipleMasters {
            get {
                return ResourceManager.GetString("IdMultipleMasters", resourceCulture);
            }
        }
        
        public static string IdMultipleTimesPerDay {
            get {
                return ResourceManager.GetString("IdMultipleTimesPerDay", resourceCulture);
            }
        }
        
        public static string IdMultiUnicast {
            get {
                return ResourceManager.GetString("IdMultiUnicast", resourceCulture);
            }
        }
        
        public static string IdMultiUnicastBundleAssignedToMoreThanFourReceivingDevices {
            get {
                return ResourceManager.GetString("IdMultiUnicastBundleAssignedToMoreThanFourReceivingDevices", resourceCulture);
            }
        }
        
        public static string IdMultiUnicastBundleAssignedToMoreThanOneReceiverInADevice {
            get {
                return ResourceManager.GetString("IdMultiUnicastBundleAssignedToMoreThanOneReceiverInADevice", resourceCulture);
            }
        }
        
        public static string IdMultiway1 {
            get {
                return ResourceManager.GetString("IdMultiway1", resourceCulture);
            }
        }
        
        public static string IdMultiway2 {
            get {
                return ResourceManager.GetString("IdMultiway2", resourceCulture);
            }
        }
        
        public static string IdMultiway3 {
            get {
                return ResourceManager.GetString("IdMultiway3", resourceCulture);
            }
        }
        
        public static string IdMultiway4 {
            get {
                return ResourceManager.GetString("IdMultiway4", resourceCulture);
            }
        }
        
        public static string IdMultiwayElementMustBeUnique {
            get {
                return ResourceManager.GetString("IdMultiwayElementMustBeUnique", resourceCulture);
            }
        }
        
        public static string IdMustBeGreaterThanTheMinimumPriorityValue {
            get {
                return ResourceManager.GetString("IdMustBeGreaterThanTheMinimumPriorityValue", resourceCulture);
            }
        }
        
        public static string IdMustBeLessThanTheMaximumPriorityValue {
            get {
                return ResourceManager.GetString("IdMustBeLessThanTheMaximumPriorityValue", resourceCulture);
            }
        }
        
        public static string IdMute {
            get {
                return ResourceManager.GetString("IdMute", resourceCulture);
            }
        }
        
        public static string IdMuteAll {
            get {
                return ResourceManager.GetString("IdMuteAll", resourceCulture);
            }
        }
        
        public static string IdMuteAllAudio {
            get {
                return ResourceManager.GetString("IdMuteAllAudio", resourceCulture);
            }
        }
        
        public static string IdMuteBackgroundAudio {
            get {
                return ResourceManager.GetString("IdMuteBackgroundAudio", resourceCulture);
            }
        }
        
        public static string IdMuteBGM {
            get {
                return ResourceManager.GetString("IdMuteBGM", resourceCulture);
            }
        }
        
        public static string IdName {
            get {
                return ResourceManager.GetString("IdName", resourceCulture);
            }
        }
        
        public static string IdNAT {
            get {
                return ResourceManager.GetString("IdNAT", resourceCulture);
            }
        }
        
        public static string IdNATStatic {
            get {
                return ResourceManager.GetString("IdNATStatic", resourceCulture);
            }
        }
        
        public static string IdNATStaticPublicAddress {
            get {
                return ResourceManager.GetString("IdNATStaticPublicAddress", resourceCulture);
            }
        }
        
        public static string IdNavigateBack {
            get {
                return ResourceManager.GetString("IdNavigateBack", resourceCulture);
            }
        }
        
        public static string IdNavigateBackDesc {
            get {
                return ResourceManager.GetString("IdNavigateBackDesc", resourceCulture);
            }
        }
        
        public static string IdNavigateForward {
            get {
                return ResourceManager.GetString("IdNavigateForward", resourceCulture);
            }
        }
        
        public static string IdNavigateForwardDesc {
            get {
                return ResourceManager.GetString("IdNavigateForwardDesc", resourceCulture);
            }
        }
        
        public static string IdNeedsCompile {
            get {
                return ResourceManager.GetString("IdNeedsCompile", resourceCulture);
            }
        }
        
        public static string IdNeedsToReconfigure {
            get {
                return ResourceManager.GetString("IdNeedsToReconfigure", resourceCulture);
            }
        }
        
        public static string IdNeg12 {
            get {
                return ResourceManager.GetString("IdNeg12", resourceCulture);
            }
        }
        
        public static string IdNeg18 {
            get {
                return ResourceManager.GetString("IdNeg18", resourceCulture);
            }
        }
        
        public static string IdNeg24 {
            get {
                return ResourceManager.GetString("IdNeg24", resourceCulture);
            }
        }
        
        public static string IdNeg6 {
            get {
                return ResourceManager.GetString("IdNeg6", resourceCulture);
            }
        }
        
        public static string IdNetwork {
            get {
                return ResourceManager.GetString("IdNetwork", resourceCulture);
            }
        }
        
        public static string IdNetworkAdapter {
            get {
                return ResourceManager.GetString("IdNetworkAdapter", resourceCulture);
            }
        }
        
        public static string IdNetworkAdaptor {
            get {
                return ResourceManager.GetString("IdNetworkAdaptor", resourceCulture);
            }
        }
        
        public static string IdNetworkAddressIsNotAValidIPAddress {
            get {
                return ResourceManager.GetString("IdNetworkAddressIsNotAValidIPAddress", resourceCulture);
            }
        }
        
        public static string IdNetworkAddressIsNotValidHostName {
            get {
                return ResourceManager.GetString("IdNetworkAddressIsNotValidHostName", resourceCulture);
            }
        }
        
        public static string IdNetworkAddressMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdNetworkAddressMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdNetworkAudioCapacityHasBeenExceeded {
            get {
                return ResourceManager.GetString("IdNetworkAudioCapacityHasBeenExceeded", resourceCulture);
            }
        }
        
        public static string IdNetworkAudioCapacityLimitHasBeenReached {
            get {
                return ResourceManager.GetString("IdNetworkAudioCapacityLimitHasBeenReached", resourceCulture);
            }
        }
        
        public static string IdNetworkCard {
            get {
                return ResourceManager.GetString("IdNetworkCard", resourceCulture);
            }
        }
        
        public static string IdNetworkCardDetails {
            get {
                return ResourceManager.GetString("IdNetworkCardDetails", resourceCulture);
            }
        }
        
        public static string IdNetworkCardMissing {
            get {
                return ResourceManager.GetString("IdNetworkCardMissing", resourceCulture);
            }
        }
        
        public static string IdNetworkCardName {
            get {
                return ResourceManager.GetString("IdNetworkCardName", resourceCulture);
            }
        }
        
        public static string IdNetworkDate {
            get {
                return ResourceManager.GetString("IdNetworkDate", resourceCulture);
            }
        }
        
        public static string IdNetworkDescription {
            get {
                return ResourceManager.GetString("IdNetworkDescription", resourceCulture);
            }
        }
        
        public static string IdNetworkDiscovery {
            get {
                return ResourceManager.GetString("IdNetworkDiscovery", resourceCulture);
            }
        }
        
        public static string IdNetworkEthernet {
            get {
                return ResourceManager.GetString("IdNetworkEthernet", resourceCulture);
            }
        }
        
        public static string IdNetworkGeneral {
            get {
                return ResourceManager.GetString("IdNetworkGeneral", resourceCulture);
            }
        }
        
        public static string IdNetworkInterfaceConfiguration {
            get {
                return ResourceManager.GetString("IdNetworkInterfaceConfiguration", resourceCulture);
            }
        }
        
        public static string IdNetworkInterfaces {
            get {
                return ResourceManager.GetString("IdNetworkInterfaces", resourceCulture);
            }
        }
        
        public static string IdNetworkIsNotResponding {
            get {
                return ResourceManager.GetString("IdNetworkIsNotResponding", resourceCulture);
            }
        }
        
        public static string IdNetworkIsNotRespondingDescription {
            get {
                return ResourceManager.GetString("IdNetworkIsNotRespondingDescription", resourceCulture);
            }
        }
        
        public static string IdNetworkIsNotVerified {
            get {
                return ResourceManager.GetString("IdNetworkIsNotVerified", resourceCulture);
            }
        }
        
        public static string IdNetworkIsOffline {
            get {
                return ResourceManager.GetString("IdNetworkIsOffline", resourceCulture);
            }
        }
        
        public static string IdNetworkLog {
            get {
                return ResourceManager.GetString("IdNetworkLog", resourceCulture);
            }
        }
        
        public static string IdNetworkNewer {
            get {
                return ResourceManager.GetString("IdNetworkNewer", resourceCulture);
            }
        }
        
        public static string IdNetworkOffline {
            get {
                return ResourceManager.GetString("IdNetworkOffline", resourceCulture);
            }
        }
        
        public static string IdNetworkOlder {
            get {
                return ResourceManager.GetString("IdNetworkOlder", resourceCulture);
            }
        }
        
        public static string IdNetworkOnly {
            get {
                return ResourceManager.GetString("IdNetworkOnly", resourceCulture);
            }
        }
        
        public static string IdNetworkProvisioningServer {
            get {
                return ResourceManager.GetString("IdNetworkProvisioningServer", resourceCulture);
            }
        }
        
        public static string IdNetworkSettings {
            get {
                return ResourceManager.GetString("IdNetworkSettings", resourceCulture);
            }
        }
        
        public static string IdNetworkStateChanged {
            get {
                return ResourceManager.GetString("IdNetworkStateChanged", resourceCulture);
            }
        }
        
        public static string IdNetworkStateChangedDescription {
            get {
                return ResourceManager.GetString("IdNetworkStateChangedDescription", resourceCulture);
            }
        }
        
        public static string IdNetworkStateChangedScheduleDescription {
            get {
                return ResourceManager.GetString("IdNetworkStateChangedScheduleDescription", resourceCulture);
            }
        }
        
        public static string IdNetworkStatistics {
            get {
                return ResourceManager.GetString("IdNetworkStatistics", resourceCulture);
            }
        }
        
        public static string IdNetworkTime {
            get {
                return ResourceManager.GetString("IdNetworkTime", resourceCulture);
            }
        }
        
        public static string IdNeverBeenConnected {
            get {
                return ResourceManager.GetString("IdNeverBeenConnected", resourceCulture);
            }
        }
        
        public static string IdNeverWarnAboutInterrogation {
            get {
                return ResourceManager.GetString("IdNeverWarnAboutInterrogation", resourceCulture);
            }
        }
        
        public static string IdNew {
            get {
                return ResourceManager.GetString("IdNew", resourceCulture);
            }
        }
        
        public static string IdNewAlarmsDetected {
            get {
                return ResourceManager.GetString("IdNewAlarmsDetected", resourceCulture);
            }
        }
        
        public static string IdNewBackgroundEvent {
            get {
                return ResourceManager.GetString("IdNewBackgroundEvent", resourceCulture);
            }
        }
        
        public static string IdNewControlHandle {
            get {
                return ResourceManager.GetString("IdNewControlHandle", resourceCulture);
            }
        }
        
        public static string IdNewDigitalOutputEvent {
            get {
                return ResourceManager.GetString("IdNewDigitalOutputEvent", resourceCulture);
            }
        }
        
        public static string IdNewEmergencyMessage {
            get {
                return ResourceManager.GetString("IdNewEmergencyMessage", resourceCulture);
            }
        }
        
        public static string IdNewFolder {
            get {
                return ResourceManager.GetString("IdNewFolder", resourceCulture);
            }
        }
        
        public static string IdNewGateway {
            get {
                return ResourceManager.GetString("IdNewGateway", resourceCulture);
            }
        }
        
        public static string IdNewGroup {
            get {
                return ResourceManager.GetString("IdNewGroup", resourceCulture);
            }
        }
        
        public static string IdNewIPAddress {
            get {
                return ResourceManager.GetString("IdNewIPAddress", resourceCulture);
            }
        }
        
        public static string IdNewMulticast {
            get {
                return ResourceManager.GetString("IdNewMulticast", resourceCulture);
            }
        }
        
        public static string IdNewNurseCallRule {
            get {
                return ResourceManager.GetString("IdNewNurseCallRule", resourceCulture);
            }
        }
        
        public static string IdNewPageCode {
            get {
                return ResourceManager.GetString("IdNewPageCode", resourceCulture);
            }
        }
        
        public static string IdNewPinGroup {
            get {
                return ResourceManager.GetString("IdNewPinGroup", resourceCulture);
            }
        }
        
        public static string IdNewPrimaryDNS {
            get {
                return ResourceManager.GetString("IdNewPrimaryDNS", resourceCulture);
            }
        }
        
        public static string IdNewProject {
            get {
                return ResourceManager.GetString("IdNewProject", resourceCulture);
            }
        }
        
        public static string IdNewProjectDesc {
            get {
                return ResourceManager.GetString("IdNewProjectDesc", resourceCulture);
            }
        }
        
        public static string IdNewProjectFinished {
            get {
                return ResourceManager.GetString("IdNewProjectFinished", resourceCulture);
            }
        }
        
        public static string IdNewProjectWizard {
            get {
                return ResourceManager.GetString("IdNewProjectWizard", resourceCulture);
            }
        }
        
        public static string IdNewRecordedAnnouncementEvent {
            get {
                return ResourceManager.GetString("IdNewRecordedAnnouncementEvent", resourceCulture);
            }
        }
        
        public static string IdNewRole {
            get {
                return ResourceManager.GetString("IdNewRole", resourceCulture);
            }
        }
        
        public static string IdNewRoleDesc {
            get {
                return ResourceManager.GetString("IdNewRoleDesc", resourceCulture);
            }
        }
        
        public static string IdNewRow {
            get {
                return ResourceManager.GetString("IdNewRow", resourceCulture);
            }
        }
        
        public static string IdNewRule {
            get {
                return ResourceManager.GetString("IdNewRule", resourceCulture);
            }
        }
        
        public static string IdNewScheduleEvent {
            get {
                return ResourceManager.GetString("IdNewScheduleEvent", resourceCulture);
            }
        }
        
        public static string IdNewScheduleEventWizard {
            get {
                return ResourceManager.GetString("IdNewScheduleEventWizard", resourceCulture);
            }
        }
        
        public static string IdNewSecondaryDNS {
            get {
                return ResourceManager.GetString("IdNewSecondaryDNS", resourceCulture);
            }
        }
        
        public static string IdNewSequence {
            get {
                return ResourceManager.GetString("IdNewSequence", resourceCulture);
            }
        }
        
        public static string IdNewSubnetMask {
            get {
                return ResourceManager.GetString("IdNewSubnetMask", resourceCulture);
            }
        }
        
        public static string IdNewTTS1Voice {
            get {
                return ResourceManager.GetString("IdNewTTS1Voice", resourceCulture);
            }
        }
        
        public static string IdNewUnicast {
            get {
                return ResourceManager.GetString("IdNewUnicast", resourceCulture);
            }
        }
        
        public static string IdNewUniverse {
            get {
                return ResourceManager.GetString("IdNewUniverse", resourceCulture);
            }
        }
        
        public static string IdNewUser {
            get {
                return ResourceManager.GetString("IdNewUser", resourceCulture);
            }
        }
        
        public static string IdNewUserAudioInputEvent {
            get {
                return ResourceManager.GetString("IdNewUserAudioInputEvent", resourceCulture);
            }
        }
        
        public static string IdNewUserDesc {
            get {
                return ResourceManager.GetString("IdNewUserDesc", resourceCulture);
            }
        }
        
        public static string IdNewWizardEvent {
            get {
                return ResourceManager.GetString("IdNewWizardEvent", resourceCulture);
            }
        }
        
        public static string IdNewWorld {
            get {
                return ResourceManager.GetString("IdNewWorld", resourceCulture);
            }
        }
        
        public static string IdNewZone {
            get {
                return ResourceManager.GetString("IdNewZone", resourceCulture);
            }
        }
        
        public static string IdNext {
            get {
                return ResourceManager.GetString("IdNext", resourceCulture);
            }
        }
        
        public static string IdNIC {
            get {
                return ResourceManager.GetString("IdNIC", resourceCulture);
            }
        }
        
        public static string IdNo {
            get {
                return ResourceManager.GetString("IdNo", resourceCulture);
            }
        }
        
        public static string IdNoAction {
            get {
                return ResourceManager.GetString("IdNoAction", resourceCulture);
            }
        }
        
        public static string IdNoActionForAll {
            get {
                return ResourceManager.GetString("IdNoActionForAll", resourceCulture);
            }
        }
        
        public static string IdNoAlarmsDetected {
            get {
                return ResourceManager.GetString("IdNoAlarmsDetected", resourceCulture);
            }
        }
        
        public static string IdNoAudioDropCanBeChangedViaToolsOptions {
            get {
                return ResourceManager.GetString("IdNoAudioDropCanBeChangedViaToolsOptions", resourceCulture);
            }
        }
        
        public static string IdNoAudioFilesNeedToBeRetrieved {
            get {
                return ResourceManager.GetString("IdNoAudioFilesNeedToBeRetrieved", resourceCulture);
            }
        }
        
        public static string IdNoAutoRepeatingMessages {
            get {
                return ResourceManager.GetString("IdNoAutoRepeatingMessages", resourceCulture);
            }
        }
        
        public static string IdNoBackgroundChannelSelected {
            get {
                return ResourceManager.GetString("IdNoBackgroundChannelSelected", resourceCulture);
            }
        }
        
        public static string IdNoBackgroundSourcesAvailable {
            get {
                return ResourceManager.GetString("IdNoBackgroundSourcesAvailable", resourceCulture);
            }
        }
        
        public static string IdNoCategory {
            get {
                return ResourceManager.GetString("IdNoCategory", resourceCulture);
            }
        }
        
        public static string IdNoChannelAvailable {
            get {
                return ResourceManager.GetString("IdNoChannelAvailable", resourceCulture);
            }
        }
        
        public static string IdNoChannelSelected {
            get {
                return ResourceManager.GetString("IdNoChannelSelected", resourceCulture);
            }
        }
        
        public static string IdNoChannelsInThisWorld {
            get {
                return ResourceManager.GetString("IdNoChannelsInThisWorld", resourceCulture);
            }
        }
        
        public static string IdNoCommonBackgroundSource {
            get {
                return ResourceManager.GetString("IdNoCommonBackgroundSource", resourceCulture);
            }
        }
        
        public static string IdNoCompiledConfigExists {
            get {
                return ResourceManager.GetString("IdNoCompiledConfigExists", resourceCulture);
            }
        }
        
        public static string IdNoConfiguredMessageServersDetected {
            get {
                return ResourceManager.GetString("IdNoConfiguredMessageServersDetected", resourceCulture);
            }
        }
        
        public static string IdNoConversionRequired {
            get {
                return ResourceManager.GetString("IdNoConversionRequired", resourceCulture);
            }
        }
        
        public static string IdNoDataAvailable {
            get {
                return ResourceManager.GetString("IdNoDataAvailable", resourceCulture);
            }
        }
        
        public static string IdNoDelay {
            get {
                return ResourceManager.GetString("IdNoDelay", resourceCulture);
            }
        }
        
        public static string IdNoDevicesWillDropAudioWhenReconfiguring {
            get {
                return ResourceManager.GetString("IdNoDevicesWillDropAudioWhenReconfiguring", resourceCulture);
            }
        }
        
        public static string IdNoDifference {
            get {
                return ResourceManager.GetString("IdNoDifference", resourceCulture);
            }
        }
        
        public static string IdNoDisableTheEvent {
            get {
                return ResourceManager.GetString("IdNoDisableTheEvent", resourceCulture);
            }
        }
        
        public static string IdNoDiscoveredDevices {
            get {
                return ResourceManager.GetString("IdNoDiscoveredDevices", resourceCulture);
            }
        }
        
        public static string IdNoDuplicateDevices {
            get {
                return ResourceManager.GetString("IdNoDuplicateDevices", resourceCulture);
            }
        }
        
        public static string IdNoEmergencyMessageAvailable {
            get {
                return ResourceManager.GetString("IdNoEmergencyMessageAvailable", resourceCulture);
            }
        }
        
        public static string IdNoEmergencyPageCodeAvailable {
            get {
                return ResourceManager.GetString("IdNoEmergencyPageCodeAvailable", resourceCulture);
            }
        }
        
        public static string IdNoEmergencyPageCodeSelected {
            get {
                return ResourceManager.GetString("IdNoEmergencyPageCodeSelected", resourceCulture);
            }
        }
        
        public static string IdNoEmergencyZoneIDRangeAvailable {
            get {
                return ResourceManager.GetString("IdNoEmergencyZoneIDRangeAvailable", resourceCulture);
            }
        }
        
        public static string IdNoEmergerncyZoneUsedInLSIEmergencySubSystem {
            get {
                return ResourceManager.GetString("IdNoEmergerncyZoneUsedInLSIEmergencySubSystem", resourceCulture);
            }
        }
        
        public static string IdNoFault {
            get {
                return ResourceManager.GetString("IdNoFault", resourceCulture);
            }
        }
        
        public static string IdNoFavourites {
            get {
                return ResourceManager.GetString("IdNoFavourites", resourceCulture);
            }
        }
        
        public static string IdNoFirmwareUpdatePerformed {
            get {
                return ResourceManager.GetString("IdNoFirmwareUpdatePerformed", resourceCulture);
            }
        }
        
        public static string IdNoiseFloor {
            get {
                return ResourceManager.GetString("IdNoiseFloor", resourceCulture);
            }
        }
        
        public static string IdNoMessageAvailable {
            get {
                return ResourceManager.GetString("IdNoMessageAvailable", resourceCulture);
            }
        }
        
        public static string IdNoMessageBoxesAvailable {
            get {
                return ResourceManager.GetString("IdNoMessageBoxesAvailable", resourceCulture);
            }
        }
        
        public static string IdNoMessageSelected {
            get {
                return ResourceManager.GetString("IdNoMessageSelected", resourceCulture);
            }
        }
        
        public static string IdNominalImpedance {
            get {
                return ResourceManager.GetString("IdNominalImpedance", resourceCulture);
            }
        }
        
        public static string IdNonAPC {
            get {
                return ResourceManager.GetString("IdNonAPC", resourceCulture);
            }
        }
        
        public static string IdNonClsCompliantException {
            get {
                return ResourceManager.GetString("IdNonClsCompliantException", resourceCulture);
            }
        }
        
        public static string IdNone {
            get {
                return ResourceManager.GetString("IdNone", resourceCulture);
            }
        }
        
        public static string IdNoneAvailable {
            get {
                return ResourceManager.GetString("IdNoneAvailable", resourceCulture);
            }
        }
        
        public static string IdNonEmergencySystem {
            get {
                return ResourceManager.GetString("IdNonEmergencySystem", resourceCulture);
            }
        }
        
        public static string IdNoneResponseResult {
            get {
                return ResourceManager.GetString("IdNoneResponseResult", resourceCulture);
            }
        }
        
        public static string IdNoneSelected {
            get {
                return ResourceManager.GetString("IdNoneSelected", resourceCulture);
            }
        }
        
        public static string IdNoNewAlarmsDetected {
            get {
                return ResourceManager.GetString("IdNoNewAlarmsDetected", resourceCulture);
            }
        }
        
        public static string IdNoNicSelected {
            get {
                return ResourceManager.GetString("IdNoNicSelected", resourceCulture);
            }
        }
        
        public static string IdNonRecoverable {
            get {
                return ResourceManager.GetString("IdNonRecoverable", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundle {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundle", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleAssignedMoreThanOnce {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleAssignedMoreThanOnce", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleAssignedToReceiverMustBeAssignedToTransmitter {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleAssignedToReceiverMustBeAssignedToTransmitter", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleAssignedToTransmitterMustBeAssignedToReceiver {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleAssignedToTransmitterMustBeAssignedToReceiver", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleMustBeUnique {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleMustBeUnique", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleMustNotBeTransmittedAndReceivedBySameDevice {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleMustNotBeTransmittedAndReceivedBySameDevice", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleNameMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleNameMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundleNotAssignedToNonTeltetiaDevice {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundleNotAssignedToNonTeltetiaDevice", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaBundles {
            get {
                return ResourceManager.GetString("IdNonTeltetiaBundles", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaCobraNetDevice {
            get {
                return ResourceManager.GetString("IdNonTeltetiaCobraNetDevice", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaCobraNetDevices {
            get {
                return ResourceManager.GetString("IdNonTeltetiaCobraNetDevices", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaDeviceNamesMustNotBeBlank {
            get {
                return ResourceManager.GetString("IdNonTeltetiaDeviceNamesMustNotBeBlank", resourceCulture);
            }
        }
        
        public static string IdNonTeltetiaDevicesReportNeedsCompilation {
            get {
                return ResourceManager.GetString("IdNonTeltetiaDevicesReportNeedsCompilation", resourceCulture);
            }
        }
        
        public static string IdNoOutputDevicesAvailable {
            get {
                return ResourceManager.GetString("IdNoOutputDevicesAvailable", resourceCulture);
            }
        }
        
        public static string IdNoOutputDevicesSelected {
            get {
                return ResourceManager.GetString("IdNoOutputDevicesSelected", resourceCulture);
            }
        }
        
        public static string IdNoPageCodeAvailable {
            get {
                return ResourceManager.GetString("IdNoPageCodeAvailable", resourceCulture);
            }
        }
        
        public static string IdNoPageCodeSelected {
            get {
                return ResourceManager.GetString("IdNoPageCodeSelected", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityForScheduledRecordedAnnouncement {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityForScheduledRecordedAnnouncement", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityToHaveAnyAssignedPageCode {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityToHaveAnyAssignedPageCode", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityToHaveAnyAssignedPageCodeForControlInput {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityToHaveAnyAssignedPageCodeForControlInput", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityToHaveLiveInterworldPaging {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityToHaveLiveInterworldPaging", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityToHaveMS1VoIPPaging {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityToHaveMS1VoIPPaging", resourceCulture);
            }
        }
        
        public static string IdNoPagingCapacityToHaveUserInputChannelInVI6 {
            get {
                return ResourceManager.GetString("IdNoPagingCapacityToHaveUserInputChannelInVI6", resourceCulture);
            }
        }
        
        public static string IdNoProject {
            get {
                return ResourceManager.GetString("IdNoProject", resourceCulture);
            }
        }
        
        public static string IdNoRepetition {
            get {
                return ResourceManager.GetString("IdNoRepetition", resourceCulture);
            }
        }
        
    }
}
