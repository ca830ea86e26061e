/*
 * Describes the remote paths, file names and local file-name generators that a configuration
 * manager exposes, as read-only properties and methods with no state of their own. Most content
 * kinds have a Download folder and a Current folder on the remote side, listed side by side. Local
 * names come from methods that take a world number. The exceptions are the nurse call generator,
 * which takes a TTS id, and the ETAP users generator, which takes nothing.
 */
using System.Collections.Generic;

namespace Teltetia.Network.Config
    {
    /// <summary>
    /// Allows us to query various details from the config manager instead of using 
    /// magic numbers.
    /// </summary>
    public interface IMS1ConfigurationSetttings
        {
        /// <summary>
        /// The bin folder and the process list each have an Old counterpart, RemoteOldBinFolder and
        /// RemoteOldProcessList.
        /// </summary>
        string RemoteBinFolder { get; }
        string RemoteOldBinFolder { get; }

        string RemoteLogFolder { get; }
        string RemoteLogFileName { get; }

        string RemoteVoIPLogFolder { get; }
        string RemoteVoIPLogFileName { get; }

        string RemoteDownloadConfigBlocksFolder { get; }
        string RemoteCurrentConfigBlocksFolder { get; }

        string RecordedAnnouncementsFoldername { get; }
        string PreamblesFoldername { get; }
        string EmergencyAnnouncementsFoldername { get; }
        string VOIPPromptsFoldername { get; }
        string TTSFoldername { get; }

        /// <summary>
        /// The audio tree has one root folder and four subfolders, for preambles, recorded
        /// announcements, emergency announcements and VOIP prompts, mirrored member for member in
        /// the Current group below.
        /// </summary>
        string RemoteDownloadAudioFilesRootFolder { get; }
        string RemoteDownloadPreamblesFolder { get; }
        string RemoteDownloadRecordedAnnouncementsFolder { get; }
        string RemoteDownloadEmergencyAnnouncementsFolder { get; }
        string RemoteDownloadVOIPPromptsFolder { get; }

        string RemoteCurrentAudioFilesRootFolder { get; }
        string RemoteCurrentPreamblesFolder { get; }
        string RemoteCurrentRecordedAnnouncementsFolder { get; }
        string RemoteCurrentEmergencyAnnouncementsFolder { get; }
        string RemoteCurrentVOIPPromptsFolder { get; }

        string RemoteDownloadScheduleFolder { get; }
        string RemoteCurrentScheduleFolder { get; }

        string RemoteDownloadVTPFolder { get; }
        string RemoteCurrentVTPFolder { get; }

        /// <summary>
        /// TTS has a third download folder, for converted wavs, with no Current counterpart.
        /// </summary>
        string RemoteDownloadConvertedTTSWavsFolder { get; }
        string RemoteDownloadTTSFolder { get; }
        string RemoteCurrentTTSFolder { get; }

        string RemoteDownloadNurseCallFolder { get; }
        string RemoteCurrentNurseCallFolder { get; }
        string RemoteNurseCallFileListName { get; }

        string RemoteDownloadVoIPFolder { get; }
        string RemoteCurrentVoIPFolder { get; }

        string RemoteIWCompressionConfigFileName { get; }
        string RemoteDownloadIWCompressionFolder { get; }
        string RemoteCurrentIWCompressionFolder { get; }

        /// <summary>
        /// RS232 has a file name only, with no Download or Current folder.
        /// </summary>
        string RemoteRS232ConfigFileName { get; }

        string RemoteDownloadEmailNotificationFolder { get; }
        string RemoteCurrentEmailNotificationFolder { get; }

        string RemoteDownloadLiveInterworldPagingFolder { get; }
        string RemoteCurrentLiveInterworldPagingFolder { get; }

        string RemoteDownloadDigitalSignageFolder { get; }
        string RemoteCurrentDigitalSignageFolder { get; }

        string RemoteConfigurationBlockTarFile { get; }

        string RemoteConfigVersionInfoFileName { get; }
        string RemoteVTAPUsersFileName { get; }
        string RemoteVoIPConfigFileName { get; }
        string RemoteVoIPSIPFileName { get; }
        string RemoteVoIPRouteFileName { get; }
        string RemoteVoIPExtensionsFileName { get; }
        string RemoteScheduleFileName { get; }
        string RemoteScheduleEnabledFileName { get; }
        string RemoteTTSSequenceFileName { get; }
        string RemoteVTPAudioFileListFileName { get; }
        string RemoteAudioFileList { get; }

        string RemoteEmailNotificationConfigFileName { get; }
        string RemoteEmailNotificationMaincfFileName { get; }
        string RemoteEmailNotificationSASLPasswdFileName { get; }

        string RemoteInterworldLivePagingConfigFileName { get; }
        string RemoteInterworldLivePJSipFileName { get; }
        string RemoteInterworldLiveExtensionFileName { get; }

        string RemoteDigitalSignageConfigFileName { get; }

        string RemoteProcessList { get; }
        string RemoteOldProcessList { get; }

        string RemoteNonTeltetiaDeviceConfigFileName { get; }
        string RemoteDownloadNonTeltetiaDeviceFolder { get; }
        string RemoteCurrentNonTeltetiaDeviceFolder { get; }

        /// <summary>
        /// The world parameter is a byte, so per-world names can cover worlds 0 to 255.
        /// </summary>
        string GenerateLocalScheduleFilename(byte world);
        string GenerateLocalTTSSequenceFilename(byte world);
        string GenerateLocalNurseCallFilename(byte ttsId);
        /// <summary>
        /// Takes a file name and returns a TTS id byte, the reverse of
        /// GenerateLocalNurseCallFilename's input and output types.
        /// </summary>
        byte ExtractTTSIdFroMNurseCallConfigFilename(string filename);
        string GenerateLocalScheduleEnabledFilename(byte world);
        string GenerateLocalConfigVersionInfoFilename(byte world);
        string GenerateLocalETAPUsersFilename();

        /// <summary>
        /// The remote list takes no world while the local list takes one, so only the local config
        /// file names vary by world.
        /// </summary>
        List<string> GenerateRemoteConfigFilenamesList();
        List<string> GenerateLocalConfigFilenamesList(byte world);
        }
    }
