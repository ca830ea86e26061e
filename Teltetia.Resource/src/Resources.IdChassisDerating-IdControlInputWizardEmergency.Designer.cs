namespace Teltetia.Resource {
    public partial class Resources {
        
        /// <summary>
        ///   Returns the localized string value of IdChassisDerating.
        /// </summary>
        public static string IdChassisDerating {
            get {
                return ResourceManager.GetString("IdChassisDerating", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChassisInactive.
        /// </summary>
        public static string IdChassisInactive {
            get {
                return ResourceManager.GetString("IdChassisInactive", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChassisPower.
        /// </summary>
        public static string IdChassisPower {
            get {
                return ResourceManager.GetString("IdChassisPower", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCheckFirmwareVersionBeforeSendConfig.
        /// </summary>
        public static string IdCheckFirmwareVersionBeforeSendConfig {
            get {
                return ResourceManager.GetString("IdCheckFirmwareVersionBeforeSendConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCheckingFirmwareVersions.
        /// </summary>
        public static string IdCheckingFirmwareVersions {
            get {
                return ResourceManager.GetString("IdCheckingFirmwareVersions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCheckingForTeltetiaFirmware.
        /// </summary>
        public static string IdCheckingForTeltetiaFirmware {
            get {
                return ResourceManager.GetString("IdCheckingForTeltetiaFirmware", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCheckingSystemSecurity.
        /// </summary>
        public static string IdCheckingSystemSecurity {
            get {
                return ResourceManager.GetString("IdCheckingSystemSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChirp.
        /// </summary>
        public static string IdChirp {
            get {
                return ResourceManager.GetString("IdChirp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChoose.
        /// </summary>
        public static string IdChoose {
            get {
                return ResourceManager.GetString("IdChoose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChooseWhichSourcesToApply.
        /// </summary>
        public static string IdChooseWhichSourcesToApply {
            get {
                return ResourceManager.GetString("IdChooseWhichSourcesToApply", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChooseWhichSourcesToApplyDescription.
        /// </summary>
        public static string IdChooseWhichSourcesToApplyDescription {
            get {
                return ResourceManager.GetString("IdChooseWhichSourcesToApplyDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdChooseWhichSourcesToApplyDescriptionOld.
        /// </summary>
        public static string IdChooseWhichSourcesToApplyDescriptionOld {
            get {
                return ResourceManager.GetString("IdChooseWhichSourcesToApplyDescriptionOld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearAdditionalVoIPRoutes.
        /// </summary>
        public static string IdClearAdditionalVoIPRoutes {
            get {
                return ResourceManager.GetString("IdClearAdditionalVoIPRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearAllBandHistories.
        /// </summary>
        public static string IdClearAllBandHistories {
            get {
                return ResourceManager.GetString("IdClearAllBandHistories", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearAllLocalLogs.
        /// </summary>
        public static string IdClearAllLocalLogs {
            get {
                return ResourceManager.GetString("IdClearAllLocalLogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearEvents.
        /// </summary>
        public static string IdClearEvents {
            get {
                return ResourceManager.GetString("IdClearEvents", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearFiltering.
        /// </summary>
        public static string IdClearFiltering {
            get {
                return ResourceManager.GetString("IdClearFiltering", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearingAdditionalVoIPRoutes.
        /// </summary>
        public static string IdClearingAdditionalVoIPRoutes {
            get {
                return ResourceManager.GetString("IdClearingAdditionalVoIPRoutes", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearList.
        /// </summary>
        public static string IdClearList {
            get {
                return ResourceManager.GetString("IdClearList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearMRUList.
        /// </summary>
        public static string IdClearMRUList {
            get {
                return ResourceManager.GetString("IdClearMRUList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClearSourceAssignment.
        /// </summary>
        public static string IdClearSourceAssignment {
            get {
                return ResourceManager.GetString("IdClearSourceAssignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClickFinishLine1.
        /// </summary>
        public static string IdClickFinishLine1 {
            get {
                return ResourceManager.GetString("IdClickFinishLine1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClickFinishLine2.
        /// </summary>
        public static string IdClickFinishLine2 {
            get {
                return ResourceManager.GetString("IdClickFinishLine2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClickFinishLine3.
        /// </summary>
        public static string IdClickFinishLine3 {
            get {
                return ResourceManager.GetString("IdClickFinishLine3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClickOnFileNameToOpenWindowsExplorer.
        /// </summary>
        public static string IdClickOnFileNameToOpenWindowsExplorer {
            get {
                return ResourceManager.GetString("IdClickOnFileNameToOpenWindowsExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdClose.
        /// </summary>
        public static string IdClose {
            get {
                return ResourceManager.GetString("IdClose", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseAll.
        /// </summary>
        public static string IdCloseAll {
            get {
                return ResourceManager.GetString("IdCloseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseAllDesc.
        /// </summary>
        public static string IdCloseAllDesc {
            get {
                return ResourceManager.GetString("IdCloseAllDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseAllWindows.
        /// </summary>
        public static string IdCloseAllWindows {
            get {
                return ResourceManager.GetString("IdCloseAllWindows", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseProject.
        /// </summary>
        public static string IdCloseProject {
            get {
                return ResourceManager.GetString("IdCloseProject", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseProjectWindowsOpenWarning.
        /// </summary>
        public static string IdCloseProjectWindowsOpenWarning {
            get {
                return ResourceManager.GetString("IdCloseProjectWindowsOpenWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVA2060Dialogs.
        /// </summary>
        public static string IdCloseVA2060Dialogs {
            get {
                return ResourceManager.GetString("IdCloseVA2060Dialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVA4030Dialogs.
        /// </summary>
        public static string IdCloseVA4030Dialogs {
            get {
                return ResourceManager.GetString("IdCloseVA4030Dialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVA4300CVDialogs.
        /// </summary>
        public static string IdCloseVA4300CVDialogs {
            get {
                return ResourceManager.GetString("IdCloseVA4300CVDialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVA8150CVDialogs.
        /// </summary>
        public static string IdCloseVA8150CVDialogs {
            get {
                return ResourceManager.GetString("IdCloseVA8150CVDialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVA8600Dialogs.
        /// </summary>
        public static string IdCloseVA8600Dialogs {
            get {
                return ResourceManager.GetString("IdCloseVA8600Dialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCloseVO4eDialogs.
        /// </summary>
        public static string IdCloseVO4eDialogs {
            get {
                return ResourceManager.GetString("IdCloseVO4eDialogs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCluster1.
        /// </summary>
        public static string IdCluster1 {
            get {
                return ResourceManager.GetString("IdCluster1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCluster2.
        /// </summary>
        public static string IdCluster2 {
            get {
                return ResourceManager.GetString("IdCluster2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCluster3.
        /// </summary>
        public static string IdCluster3 {
            get {
                return ResourceManager.GetString("IdCluster3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCluster4.
        /// </summary>
        public static string IdCluster4 {
            get {
                return ResourceManager.GetString("IdCluster4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobranet.
        /// </summary>
        public static string IdCobranet {
            get {
                return ResourceManager.GetString("IdCobranet", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetAudioSource.
        /// </summary>
        public static string IdCobraNetAudioSource {
            get {
                return ResourceManager.GetString("IdCobraNetAudioSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetBackgroundInput.
        /// </summary>
        public static string IdCobraNetBackgroundInput {
            get {
                return ResourceManager.GetString("IdCobraNetBackgroundInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetBackgroundInputAssignedMoreThanOnce.
        /// </summary>
        public static string IdCobraNetBackgroundInputAssignedMoreThanOnce {
            get {
                return ResourceManager.GetString("IdCobraNetBackgroundInputAssignedMoreThanOnce", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetBackgroundInputNotAssignedToNonTeltetiaDevice.
        /// </summary>
        public static string IdCobraNetBackgroundInputNotAssignedToNonTeltetiaDevice {
            get {
                return ResourceManager.GetString("IdCobraNetBackgroundInputNotAssignedToNonTeltetiaDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetBundlesForReceivers.
        /// </summary>
        public static string IdCobraNetBundlesForReceivers {
            get {
                return ResourceManager.GetString("IdCobraNetBundlesForReceivers", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetBundlesForTransmitters.
        /// </summary>
        public static string IdCobraNetBundlesForTransmitters {
            get {
                return ResourceManager.GetString("IdCobraNetBundlesForTransmitters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetInput.
        /// </summary>
        public static string IdCobraNetInput {
            get {
                return ResourceManager.GetString("IdCobraNetInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetOutput.
        /// </summary>
        public static string IdCobraNetOutput {
            get {
                return ResourceManager.GetString("IdCobraNetOutput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetOutputBundleAssignedToMoreThanFourReceivingDevices.
        /// </summary>
        public static string IdCobraNetOutputBundleAssignedToMoreThanFourReceivingDevices {
            get {
                return ResourceManager.GetString("IdCobraNetOutputBundleAssignedToMoreThanFourReceivingDevices", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetOutputBundleAssignedToMoreThanOneReceiverInADevice.
        /// </summary>
        public static string IdCobraNetOutputBundleAssignedToMoreThanOneReceiverInADevice {
            get {
                return ResourceManager.GetString("IdCobraNetOutputBundleAssignedToMoreThanOneReceiverInADevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetOutputDeviceNotAssignedToNonTeltetiaDevice.
        /// </summary>
        public static string IdCobraNetOutputDeviceNotAssignedToNonTeltetiaDevice {
            get {
                return ResourceManager.GetString("IdCobraNetOutputDeviceNotAssignedToNonTeltetiaDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetOutputEnabledRequiresZone.
        /// </summary>
        public static string IdCobraNetOutputEnabledRequiresZone {
            get {
                return ResourceManager.GetString("IdCobraNetOutputEnabledRequiresZone", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobranetProtocol.
        /// </summary>
        public static string IdCobranetProtocol {
            get {
                return ResourceManager.GetString("IdCobranetProtocol", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetReceiverMustHaveValidAssignedValue.
        /// </summary>
        public static string IdCobraNetReceiverMustHaveValidAssignedValue {
            get {
                return ResourceManager.GetString("IdCobraNetReceiverMustHaveValidAssignedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetReceiverTypeMustBeSelected.
        /// </summary>
        public static string IdCobraNetReceiverTypeMustBeSelected {
            get {
                return ResourceManager.GetString("IdCobraNetReceiverTypeMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetTransmitterMustHaveValidAssignedValue.
        /// </summary>
        public static string IdCobraNetTransmitterMustHaveValidAssignedValue {
            get {
                return ResourceManager.GetString("IdCobraNetTransmitterMustHaveValidAssignedValue", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCobraNetTransmitterTypeMustBeSelected.
        /// </summary>
        public static string IdCobraNetTransmitterTypeMustBeSelected {
            get {
                return ResourceManager.GetString("IdCobraNetTransmitterTypeMustBeSelected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCode.
        /// </summary>
        public static string IdCode {
            get {
                return ResourceManager.GetString("IdCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCodec.
        /// </summary>
        public static string IdCodec {
            get {
                return ResourceManager.GetString("IdCodec", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCodecPriorities.
        /// </summary>
        public static string IdCodecPriorities {
            get {
                return ResourceManager.GetString("IdCodecPriorities", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCodecUsed.
        /// </summary>
        public static string IdCodecUsed {
            get {
                return ResourceManager.GetString("IdCodecUsed", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCollapse.
        /// </summary>
        public static string IdCollapse {
            get {
                return ResourceManager.GetString("IdCollapse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCollapseAll.
        /// </summary>
        public static string IdCollapseAll {
            get {
                return ResourceManager.GetString("IdCollapseAll", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdColour.
        /// </summary>
        public static string IdColour {
            get {
                return ResourceManager.GetString("IdColour", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdColourButton.
        /// </summary>
        public static string IdColourButton {
            get {
                return ResourceManager.GetString("IdColourButton", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommand.
        /// </summary>
        public static string IdCommand {
            get {
                return ResourceManager.GetString("IdCommand", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommands.
        /// </summary>
        public static string IdCommands {
            get {
                return ResourceManager.GetString("IdCommands", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsAudioFiles.
        /// </summary>
        public static string IdCommandsAudioFiles {
            get {
                return ResourceManager.GetString("IdCommandsAudioFiles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsConfig.
        /// </summary>
        public static string IdCommandsConfig {
            get {
                return ResourceManager.GetString("IdCommandsConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsDeveloper.
        /// </summary>
        public static string IdCommandsDeveloper {
            get {
                return ResourceManager.GetString("IdCommandsDeveloper", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsEdit.
        /// </summary>
        public static string IdCommandsEdit {
            get {
                return ResourceManager.GetString("IdCommandsEdit", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsFile.
        /// </summary>
        public static string IdCommandsFile {
            get {
                return ResourceManager.GetString("IdCommandsFile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsHelp.
        /// </summary>
        public static string IdCommandsHelp {
            get {
                return ResourceManager.GetString("IdCommandsHelp", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsNetwork.
        /// </summary>
        public static string IdCommandsNetwork {
            get {
                return ResourceManager.GetString("IdCommandsNetwork", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsPagingExplorer.
        /// </summary>
        public static string IdCommandsPagingExplorer {
            get {
                return ResourceManager.GetString("IdCommandsPagingExplorer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsProperty.
        /// </summary>
        public static string IdCommandsProperty {
            get {
                return ResourceManager.GetString("IdCommandsProperty", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsReports.
        /// </summary>
        public static string IdCommandsReports {
            get {
                return ResourceManager.GetString("IdCommandsReports", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsSecurity.
        /// </summary>
        public static string IdCommandsSecurity {
            get {
                return ResourceManager.GetString("IdCommandsSecurity", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsSystem.
        /// </summary>
        public static string IdCommandsSystem {
            get {
                return ResourceManager.GetString("IdCommandsSystem", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsTools.
        /// </summary>
        public static string IdCommandsTools {
            get {
                return ResourceManager.GetString("IdCommandsTools", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsUniverse.
        /// </summary>
        public static string IdCommandsUniverse {
            get {
                return ResourceManager.GetString("IdCommandsUniverse", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommandsView.
        /// </summary>
        public static string IdCommandsView {
            get {
                return ResourceManager.GetString("IdCommandsView", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommissioning.
        /// </summary>
        public static string IdCommissioning {
            get {
                return ResourceManager.GetString("IdCommissioning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommissioningConfiguration.
        /// </summary>
        public static string IdCommissioningConfiguration {
            get {
                return ResourceManager.GetString("IdCommissioningConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCommunicationsFault.
        /// </summary>
        public static string IdCommunicationsFault {
            get {
                return ResourceManager.GetString("IdCommunicationsFault", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdComparingNetworkToLocalConfig.
        /// </summary>
        public static string IdComparingNetworkToLocalConfig {
            get {
                return ResourceManager.GetString("IdComparingNetworkToLocalConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompensation.
        /// </summary>
        public static string IdCompensation {
            get {
                return ResourceManager.GetString("IdCompensation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilation.
        /// </summary>
        public static string IdCompilation {
            get {
                return ResourceManager.GetString("IdCompilation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilationIsComplete.
        /// </summary>
        public static string IdCompilationIsComplete {
            get {
                return ResourceManager.GetString("IdCompilationIsComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilationProgress.
        /// </summary>
        public static string IdCompilationProgress {
            get {
                return ResourceManager.GetString("IdCompilationProgress", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilationRequired.
        /// </summary>
        public static string IdCompilationRequired {
            get {
                return ResourceManager.GetString("IdCompilationRequired", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilationResults.
        /// </summary>
        public static string IdCompilationResults {
            get {
                return ResourceManager.GetString("IdCompilationResults", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompile.
        /// </summary>
        public static string IdCompile {
            get {
                return ResourceManager.GetString("IdCompile", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileCompileOK.
        /// </summary>
        public static string IdCompileCompileOK {
            get {
                return ResourceManager.GetString("IdCompileCompileOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileCompileStart.
        /// </summary>
        public static string IdCompileCompileStart {
            get {
                return ResourceManager.GetString("IdCompileCompileStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileConfiguration.
        /// </summary>
        public static string IdCompileConfiguration {
            get {
                return ResourceManager.GetString("IdCompileConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileConfigurationDesc.
        /// </summary>
        public static string IdCompileConfigurationDesc {
            get {
                return ResourceManager.GetString("IdCompileConfigurationDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileConfigWindowWarning.
        /// </summary>
        public static string IdCompileConfigWindowWarning {
            get {
                return ResourceManager.GetString("IdCompileConfigWindowWarning", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompiled.
        /// </summary>
        public static string IdCompiled {
            get {
                return ResourceManager.GetString("IdCompiled", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompiledAt.
        /// </summary>
        public static string IdCompiledAt {
            get {
                return ResourceManager.GetString("IdCompiledAt", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileDownloadStatus.
        /// </summary>
        public static string IdCompileDownloadStatus {
            get {
                return ResourceManager.GetString("IdCompileDownloadStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileFailedDuringValidation.
        /// </summary>
        public static string IdCompileFailedDuringValidation {
            get {
                return ResourceManager.GetString("IdCompileFailedDuringValidation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilePermissionDenied.
        /// </summary>
        public static string IdCompilePermissionDenied {
            get {
                return ResourceManager.GetString("IdCompilePermissionDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileValidationBad.
        /// </summary>
        public static string IdCompileValidationBad {
            get {
                return ResourceManager.GetString("IdCompileValidationBad", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileValidationOK.
        /// </summary>
        public static string IdCompileValidationOK {
            get {
                return ResourceManager.GetString("IdCompileValidationOK", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileValidationStart.
        /// </summary>
        public static string IdCompileValidationStart {
            get {
                return ResourceManager.GetString("IdCompileValidationStart", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileWorld.
        /// </summary>
        public static string IdCompileWorld {
            get {
                return ResourceManager.GetString("IdCompileWorld", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompileWorldDesc.
        /// </summary>
        public static string IdCompileWorldDesc {
            get {
                return ResourceManager.GetString("IdCompileWorldDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompiling.
        /// </summary>
        public static string IdCompiling {
            get {
                return ResourceManager.GetString("IdCompiling", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompilingConfiguration.
        /// </summary>
        public static string IdCompilingConfiguration {
            get {
                return ResourceManager.GetString("IdCompilingConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdComplete.
        /// </summary>
        public static string IdComplete {
            get {
                return ResourceManager.GetString("IdComplete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompletingUpdatingAllSchedulerConfig.
        /// </summary>
        public static string IdCompletingUpdatingAllSchedulerConfig {
            get {
                return ResourceManager.GetString("IdCompletingUpdatingAllSchedulerConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompLimiter.
        /// </summary>
        public static string IdCompLimiter {
            get {
                return ResourceManager.GetString("IdCompLimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompressorLimiter.
        /// </summary>
        public static string IdCompressorLimiter {
            get {
                return ResourceManager.GetString("IdCompressorLimiter", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdCompressorLimiterParameters.
        /// </summary>
        public static string IdCompressorLimiterParameters {
            get {
                return ResourceManager.GetString("IdCompressorLimiterParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdComputerId.
        /// </summary>
        public static string IdComputerId {
            get {
                return ResourceManager.GetString("IdComputerId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConference.
        /// </summary>
        public static string IdConference {
            get {
                return ResourceManager.GetString("IdConference", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConferenceSynchronisation.
        /// </summary>
        public static string IdConferenceSynchronisation {
            get {
                return ResourceManager.GetString("IdConferenceSynchronisation", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfig.
        /// </summary>
        public static string IdConfig {
            get {
                return ResourceManager.GetString("IdConfig", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigConfiguration.
        /// </summary>
        public static string IdConfigConfiguration {
            get {
                return ResourceManager.GetString("IdConfigConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigConfigurationDesc.
        /// </summary>
        public static string IdConfigConfigurationDesc {
            get {
                return ResourceManager.GetString("IdConfigConfigurationDesc", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigDownload.
        /// </summary>
        public static string IdConfigDownload {
            get {
                return ResourceManager.GetString("IdConfigDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigDownloadOptions.
        /// </summary>
        public static string IdConfigDownloadOptions {
            get {
                return ResourceManager.GetString("IdConfigDownloadOptions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigId.
        /// </summary>
        public static string IdConfigId {
            get {
                return ResourceManager.GetString("IdConfigId", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigIdColumn.
        /// </summary>
        public static string IdConfigIdColumn {
            get {
                return ResourceManager.GetString("IdConfigIdColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigServer.
        /// </summary>
        public static string IdConfigServer {
            get {
                return ResourceManager.GetString("IdConfigServer", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigStatusColumn.
        /// </summary>
        public static string IdConfigStatusColumn {
            get {
                return ResourceManager.GetString("IdConfigStatusColumn", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigSystemPasswordDescription.
        /// </summary>
        public static string IdConfigSystemPasswordDescription {
            get {
                return ResourceManager.GetString("IdConfigSystemPasswordDescription", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigUpdateDetails.
        /// </summary>
        public static string IdConfigUpdateDetails {
            get {
                return ResourceManager.GetString("IdConfigUpdateDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfiguration.
        /// </summary>
        public static string IdConfiguration {
            get {
                return ResourceManager.GetString("IdConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfiguration_Update.
        /// </summary>
        public static string IdConfiguration_Update {
            get {
                return ResourceManager.GetString("IdConfiguration_Update", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationChangesMustBeSentToTheSystemBeforePLDDevicesCanBeCalibrated.
        /// </summary>
        public static string IdConfigurationChangesMustBeSentToTheSystemBeforePLDDevicesCanBeCalibrated {
            get {
                return ResourceManager.GetString("IdConfigurationChangesMustBeSentToTheSystemBeforePLDDevicesCanBeCalibrated", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationComparison.
        /// </summary>
        public static string IdConfigurationComparison {
            get {
                return ResourceManager.GetString("IdConfigurationComparison", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationCompilationCancelledByUser.
        /// </summary>
        public static string IdConfigurationCompilationCancelledByUser {
            get {
                return ResourceManager.GetString("IdConfigurationCompilationCancelledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationDownload.
        /// </summary>
        public static string IdConfigurationDownload {
            get {
                return ResourceManager.GetString("IdConfigurationDownload", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationExtraction.
        /// </summary>
        public static string IdConfigurationExtraction {
            get {
                return ResourceManager.GetString("IdConfigurationExtraction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationExtractionCancelledByUser.
        /// </summary>
        public static string IdConfigurationExtractionCancelledByUser {
            get {
                return ResourceManager.GetString("IdConfigurationExtractionCancelledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationExtractionIsCompleteAsThereIsNoConfigurationToRetrieve.
        /// </summary>
        public static string IdConfigurationExtractionIsCompleteAsThereIsNoConfigurationToRetrieve {
            get {
                return ResourceManager.GetString("IdConfigurationExtractionIsCompleteAsThereIsNoConfigurationToRetrieve", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationIs.
        /// </summary>
        public static string IdConfigurationIs {
            get {
                return ResourceManager.GetString("IdConfigurationIs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationSendPermissionDenied.
        /// </summary>
        public static string IdConfigurationSendPermissionDenied {
            get {
                return ResourceManager.GetString("IdConfigurationSendPermissionDenied", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationSettings.
        /// </summary>
        public static string IdConfigurationSettings {
            get {
                return ResourceManager.GetString("IdConfigurationSettings", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationStatus.
        /// </summary>
        public static string IdConfigurationStatus {
            get {
                return ResourceManager.GetString("IdConfigurationStatus", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigurationUpgradeCancelledByUser.
        /// </summary>
        public static string IdConfigurationUpgradeCancelledByUser {
            get {
                return ResourceManager.GetString("IdConfigurationUpgradeCancelledByUser", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfiguredForELDs.
        /// </summary>
        public static string IdConfiguredForELDs {
            get {
                return ResourceManager.GetString("IdConfiguredForELDs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfigureVI8.
        /// </summary>
        public static string IdConfigureVI8 {
            get {
                return ResourceManager.GetString("IdConfigureVI8", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmAddFailoverLink.
        /// </summary>
        public static string IdConfirmAddFailoverLink {
            get {
                return ResourceManager.GetString("IdConfirmAddFailoverLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmAudioFileDelete.
        /// </summary>
        public static string IdConfirmAudioFileDelete {
            get {
                return ResourceManager.GetString("IdConfirmAudioFileDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmCancel.
        /// </summary>
        public static string IdConfirmCancel {
            get {
                return ResourceManager.GetString("IdConfirmCancel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmChangeControlHandleSource.
        /// </summary>
        public static string IdConfirmChangeControlHandleSource {
            get {
                return ResourceManager.GetString("IdConfirmChangeControlHandleSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmChangeFailover.
        /// </summary>
        public static string IdConfirmChangeFailover {
            get {
                return ResourceManager.GetString("IdConfirmChangeFailover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmChangeFailoverMode8600.
        /// </summary>
        public static string IdConfirmChangeFailoverMode8600 {
            get {
                return ResourceManager.GetString("IdConfirmChangeFailoverMode8600", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmDelete.
        /// </summary>
        public static string IdConfirmDelete {
            get {
                return ResourceManager.GetString("IdConfirmDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmEnableScheduler.
        /// </summary>
        public static string IdConfirmEnableScheduler {
            get {
                return ResourceManager.GetString("IdConfirmEnableScheduler", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmFileReplace.
        /// </summary>
        public static string IdConfirmFileReplace {
            get {
                return ResourceManager.GetString("IdConfirmFileReplace", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmFirmwareDowngrade.
        /// </summary>
        public static string IdConfirmFirmwareDowngrade {
            get {
                return ResourceManager.GetString("IdConfirmFirmwareDowngrade", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmRemoveFailoverLink.
        /// </summary>
        public static string IdConfirmRemoveFailoverLink {
            get {
                return ResourceManager.GetString("IdConfirmRemoveFailoverLink", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConfirmVoiceActionAbort.
        /// </summary>
        public static string IdConfirmVoiceActionAbort {
            get {
                return ResourceManager.GetString("IdConfirmVoiceActionAbort", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnect.
        /// </summary>
        public static string IdConnect {
            get {
                return ResourceManager.GetString("IdConnect", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnected.
        /// </summary>
        public static string IdConnected {
            get {
                return ResourceManager.GetString("IdConnected", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedTo.
        /// </summary>
        public static string IdConnectedTo {
            get {
                return ResourceManager.GetString("IdConnectedTo", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToChannel.
        /// </summary>
        public static string IdConnectedToChannel {
            get {
                return ResourceManager.GetString("IdConnectedToChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToChannelOnPrimary.
        /// </summary>
        public static string IdConnectedToChannelOnPrimary {
            get {
                return ResourceManager.GetString("IdConnectedToChannelOnPrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToChannelOnSecondary.
        /// </summary>
        public static string IdConnectedToChannelOnSecondary {
            get {
                return ResourceManager.GetString("IdConnectedToChannelOnSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToPrimary.
        /// </summary>
        public static string IdConnectedToPrimary {
            get {
                return ResourceManager.GetString("IdConnectedToPrimary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToSecondary.
        /// </summary>
        public static string IdConnectedToSecondary {
            get {
                return ResourceManager.GetString("IdConnectedToSecondary", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectedToThisDeviceOnChannel.
        /// </summary>
        public static string IdConnectedToThisDeviceOnChannel {
            get {
                return ResourceManager.GetString("IdConnectedToThisDeviceOnChannel", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnecting.
        /// </summary>
        public static string IdConnecting {
            get {
                return ResourceManager.GetString("IdConnecting", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnection.
        /// </summary>
        public static string IdConnection {
            get {
                return ResourceManager.GetString("IdConnection", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnection1.
        /// </summary>
        public static string IdConnection1 {
            get {
                return ResourceManager.GetString("IdConnection1", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnection2.
        /// </summary>
        public static string IdConnection2 {
            get {
                return ResourceManager.GetString("IdConnection2", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnection3.
        /// </summary>
        public static string IdConnection3 {
            get {
                return ResourceManager.GetString("IdConnection3", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnection4.
        /// </summary>
        public static string IdConnection4 {
            get {
                return ResourceManager.GetString("IdConnection4", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdConnectionType.
        /// </summary>
        public static string IdConnectionType {
            get {
                return ResourceManager.GetString("IdConnectionType", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContactClosure.
        /// </summary>
        public static string IdContactClosure {
            get {
                return ResourceManager.GetString("IdContactClosure", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContains.
        /// </summary>
        public static string IdContains {
            get {
                return ResourceManager.GetString("IdContains", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContainsInvalidCharacters.
        /// </summary>
        public static string IdContainsInvalidCharacters {
            get {
                return ResourceManager.GetString("IdContainsInvalidCharacters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContinuous.
        /// </summary>
        public static string IdContinuous {
            get {
                return ResourceManager.GetString("IdContinuous", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContinuousActions.
        /// </summary>
        public static string IdContinuousActions {
            get {
                return ResourceManager.GetString("IdContinuousActions", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContinuously.
        /// </summary>
        public static string IdContinuously {
            get {
                return ResourceManager.GetString("IdContinuously", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdContinuousPaging.
        /// </summary>
        public static string IdContinuousPaging {
            get {
                return ResourceManager.GetString("IdContinuousPaging", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControl.
        /// </summary>
        public static string IdControl {
            get {
                return ResourceManager.GetString("IdControl", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlEvent.
        /// </summary>
        public static string IdControlEvent {
            get {
                return ResourceManager.GetString("IdControlEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandle.
        /// </summary>
        public static string IdControlHandle {
            get {
                return ResourceManager.GetString("IdControlHandle", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleAssignment.
        /// </summary>
        public static string IdControlHandleAssignment {
            get {
                return ResourceManager.GetString("IdControlHandleAssignment", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleConfiguration.
        /// </summary>
        public static string IdControlHandleConfiguration {
            get {
                return ResourceManager.GetString("IdControlHandleConfiguration", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleDetails.
        /// </summary>
        public static string IdControlHandleDetails {
            get {
                return ResourceManager.GetString("IdControlHandleDetails", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleEvent.
        /// </summary>
        public static string IdControlHandleEvent {
            get {
                return ResourceManager.GetString("IdControlHandleEvent", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleEventAction.
        /// </summary>
        public static string IdControlHandleEventAction {
            get {
                return ResourceManager.GetString("IdControlHandleEventAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleEventMustHaveControlHandleAvailable.
        /// </summary>
        public static string IdControlHandleEventMustHaveControlHandleAvailable {
            get {
                return ResourceManager.GetString("IdControlHandleEventMustHaveControlHandleAvailable", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleEventMustHaveControlHandles.
        /// </summary>
        public static string IdControlHandleEventMustHaveControlHandles {
            get {
                return ResourceManager.GetString("IdControlHandleEventMustHaveControlHandles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleInputsAreNotSupportedByTheVO4eInFailover.
        /// </summary>
        public static string IdControlHandleInputsAreNotSupportedByTheVO4eInFailover {
            get {
                return ResourceManager.GetString("IdControlHandleInputsAreNotSupportedByTheVO4eInFailover", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleInUseConfirmChangeSource.
        /// </summary>
        public static string IdControlHandleInUseConfirmChangeSource {
            get {
                return ResourceManager.GetString("IdControlHandleInUseConfirmChangeSource", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleInUseConfirmDelete.
        /// </summary>
        public static string IdControlHandleInUseConfirmDelete {
            get {
                return ResourceManager.GetString("IdControlHandleInUseConfirmDelete", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleInUseOnAnotherDevice.
        /// </summary>
        public static string IdControlHandleInUseOnAnotherDevice {
            get {
                return ResourceManager.GetString("IdControlHandleInUseOnAnotherDevice", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleList.
        /// </summary>
        public static string IdControlHandleList {
            get {
                return ResourceManager.GetString("IdControlHandleList", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleNotAssigned.
        /// </summary>
        public static string IdControlHandleNotAssigned {
            get {
                return ResourceManager.GetString("IdControlHandleNotAssigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandlePageCode.
        /// </summary>
        public static string IdControlHandlePageCode {
            get {
                return ResourceManager.GetString("IdControlHandlePageCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleParameters.
        /// </summary>
        public static string IdControlHandleParameters {
            get {
                return ResourceManager.GetString("IdControlHandleParameters", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandleRemovement.
        /// </summary>
        public static string IdControlHandleRemovement {
            get {
                return ResourceManager.GetString("IdControlHandleRemovement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlHandles.
        /// </summary>
        public static string IdControlHandles {
            get {
                return ResourceManager.GetString("IdControlHandles", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInCommunications.
        /// </summary>
        public static string IdControlInCommunications {
            get {
                return ResourceManager.GetString("IdControlInCommunications", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInput.
        /// </summary>
        public static string IdControlInput {
            get {
                return ResourceManager.GetString("IdControlInput", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputAction.
        /// </summary>
        public static string IdControlInputAction {
            get {
                return ResourceManager.GetString("IdControlInputAction", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputCanNotUseInfinitelyRepeatingAnnouncement.
        /// </summary>
        public static string IdControlInputCanNotUseInfinitelyRepeatingAnnouncement {
            get {
                return ResourceManager.GetString("IdControlInputCanNotUseInfinitelyRepeatingAnnouncement", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputHasNoAssignedEmergencyPageCode.
        /// </summary>
        public static string IdControlInputHasNoAssignedEmergencyPageCode {
            get {
                return ResourceManager.GetString("IdControlInputHasNoAssignedEmergencyPageCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputHasNoAssignedPageCode.
        /// </summary>
        public static string IdControlInputHasNoAssignedPageCode {
            get {
                return ResourceManager.GetString("IdControlInputHasNoAssignedPageCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputs.
        /// </summary>
        public static string IdControlInputs {
            get {
                return ResourceManager.GetString("IdControlInputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputsAndOutputs.
        /// </summary>
        public static string IdControlInputsAndOutputs {
            get {
                return ResourceManager.GetString("IdControlInputsAndOutputs", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputUnassigned.
        /// </summary>
        public static string IdControlInputUnassigned {
            get {
                return ResourceManager.GetString("IdControlInputUnassigned", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputWizardEmergencyPageCode.
        /// </summary>
        public static string IdControlInputWizardEmergencyPageCode {
            get {
                return ResourceManager.GetString("IdControlInputWizardEmergencyPageCode", resourceCulture);
            }
        }
        
        /// <summary>
        ///   Returns the localized string value of IdControlInputWizardEmergencyPageCodeInstruction.
        /// </summary>
        public static string IdControlInputWizardEmergencyPageCodeInstruction {
            get {
                return ResourceManager.GetString("IdControlInputWizardEmergencyPageCodeInstruction", resourceCulture);
            }
        }
    }
}
