/*
 * Answers the same kinds of remote folder paths and file names as
 * Version1Point1MS1ConfigurationSettings, but from a /var/opt/teltetia root, and adds
 * RemoteNurseCallFileName, a name with a format slot. Several names change too: the VTP folder,
 * the remote users file, the interworld paging folder and the converted TTS wav folder. Every
 * value is rebuilt on each read from static parts, and the only instance state is the fixed prefix
 * and extension strings. The Generate methods put a world or id in decimal between a prefix and an
 * extension.
 */
using System;
using System.Collections.Generic;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Remote paths for the newer firmware layout, rooted at /var/opt/teltetia, with the old
    /// /var/opt/sgps root kept for bins. Every folder is built from the root plus "/Config", then
    /// "Download" or "Current", then the feature folder, so changing one root moves every path
    /// under it.
    /// </summary>
    internal class Version1Point2MS1ConfigurationSettings : IMS1ConfigurationSetttings
    {
        /// <summary>
        /// Declared before RemoteRootFolder because static initializers run in textual order;
        /// placed after it, RemoteRootFolder would be built from null and read "/Config".
        /// </summary>
        private static string RemoteFTPRoot = "/var/opt/teltetia";
        /// <summary>
        /// Unlike in Version1Point1MS1ConfigurationSettings, this differs from RemoteFTPRoot, so
        /// RemoteOldBinFolder gives /var/opt/sgps/Bins while RemoteBinFolder gives
        /// /var/opt/teltetia/Bins.
        /// </summary>
        private static string RemoteFTPOldRoot = "/var/opt/sgps";
        /// <summary>
        /// /var/opt/teltetia/Config, the base of every Download and Current folder in this class.
        /// </summary>
        private static string RemoteRootFolder = RemoteFTPRoot + "/Config";
        private static string RemoteOldRootFolder = RemoteFTPOldRoot + "/Config";
        /// <summary>
        /// Each feature folder exists as a "Download" and a "Current" pair, for example
        /// /var/opt/teltetia/Config/Download/Schedule and
        /// /var/opt/teltetia/Config/Current/Schedule.
        /// </summary>
        private static string RemoteDownloadConfigFolder = "Download";
        private static string RemoteCurrentConfigFolder = "Current";

        /// <summary>
        /// These local name parts match Version1Point1MS1ConfigurationSettings string for string,
        /// so both classes give the same local file name for a given world or id.
        /// </summary>
        private string ScheduleFilenamePrefix = "Schedule";
        private string ScheduleFilenameExtension = ".xml";
        private string SequenceFilenamePrefix = "Sequence";
        private string SequenceFilenameExtension = ".xml";
        private string ScheduleEnabledFilenamePrefix = "ScheduleEnabled";
        private string ScheduleEnabledFilenameExtension = ".xml";
        private string ConfigVersionInfoFilenamePrefix = "ConfigVersionInfo";
        private string ConfigVersionInfoFilenameExtension = ".xml";
        private string ETAPUsersFilenamePrefix = "ETAPUsers";
        private string ETAPUsersFilenameExtension = ".txt";
        private string NurseCallConfigPrefix = "NurseCallConfig";
        private string NurseCallConfigExtension = ".xml";


        /// <summary>
        /// Bins sits beside Config under the root, as /var/opt/teltetia/Bins.
        /// </summary>
        public string RemoteBinFolder
        {
            get
            {
                return RemoteFTPRoot + "/" + "Bins";
            }
        }

        public string RemoteOldBinFolder
        {
            get
            {
                return RemoteFTPOldRoot + "/" + "Bins";
            }
        }

        /// <summary>
        /// Gives /var/opt/teltetia/log, a sibling of Bins and Config.
        /// </summary>
        public string RemoteLogFolder
        {
            get
            {
                return RemoteFTPRoot + "/" + "log";
            }
        }

        public string RemoteLogFileName
        {
            get
            {
                return "syslog.log";
            }
        }

        /// <summary>
        /// Absolute and independent of both roots, so it is the same path in either settings class.
        /// </summary>
        public string RemoteVoIPLogFolder
        {
            get
            {
                return "/var/log/asterisk";
            }
        }

        public string RemoteVoIPLogFileName
        {
            get
            {
                return "messages";
            }
        }

        public string RemoteVoIPRouteFileName
        {
            get
            {
                return "customroutes";
            }
        }

        public string RemoteDownloadConfigBlocksFolder
        {
            get
            {
                // For example /var/opt/teltetia/Config/Download/ConfigBlocks.
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "ConfigBlocks";
            }
        }

        /// <summary>
        /// Same as the download form with Current as the second segment:
        /// /var/opt/teltetia/Config/Current/ConfigBlocks.
        /// </summary>
        public string RemoteCurrentConfigBlocksFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "ConfigBlocks";
            }
        }

        public string RecordedAnnouncementsFoldername
        {
            get
            {
                return "RecordedAnnouncements";
            }
        }

        public string PreamblesFoldername
        {
            get
            {
                return "Preambles";
            }
        }

        public string EmergencyAnnouncementsFoldername
        {
            get
            {
                return "EmergencyAnnouncements";
            }
        }

        public string VOIPPromptsFoldername
        {
            get
            {
                return "VOIPPrompts";
            }
        }

        /// <summary>
        /// Returned bare; the TTS folder properties below write "TTS" directly and do not read it.
        /// </summary>
        public string TTSFoldername
        {
            get
            {
                return "TTS";
            }
        }

        /// <summary>
        /// Root for the four download audio subfolders,
        /// /var/opt/teltetia/Config/Download/AudioFiles.
        /// </summary>
        public string RemoteDownloadAudioFilesRootFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "AudioFiles";
            }
        }

        public string RemoteDownloadPreamblesFolder
        {
            get
            {
                // Audio subfolders are the shared folder-name properties placed under AudioFiles,
                // for example /var/opt/teltetia/Config/Download/AudioFiles/Preambles. Renaming a
                // folder-name property changes both the Download and the Current path.
                return RemoteDownloadAudioFilesRootFolder + "/" + PreamblesFoldername;
            }
        }

        public string RemoteDownloadRecordedAnnouncementsFolder
        {
            get
            {
                return RemoteDownloadAudioFilesRootFolder + "/" + RecordedAnnouncementsFoldername;
            }
        }

        public string RemoteDownloadEmergencyAnnouncementsFolder
        {
            get
            {
                return RemoteDownloadAudioFilesRootFolder + "/" + EmergencyAnnouncementsFoldername;
            }
        }

        public string RemoteDownloadVOIPPromptsFolder
        {
            get
            {
                return RemoteDownloadAudioFilesRootFolder + "/" + VOIPPromptsFoldername;
            }
        }

        /// <summary>
        /// Current counterpart of the audio root; every Current audio subfolder is built on it, for
        /// example /var/opt/teltetia/Config/Current/AudioFiles/VOIPPrompts.
        /// </summary>
        public string RemoteCurrentAudioFilesRootFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "AudioFiles";
            }
        }

        public string RemoteCurrentPreamblesFolder
        {
            get
            {
                return RemoteCurrentAudioFilesRootFolder + "/" + PreamblesFoldername;
            }
        }

        public string RemoteCurrentRecordedAnnouncementsFolder
        {
            get
            {
                return RemoteCurrentAudioFilesRootFolder + "/" + RecordedAnnouncementsFoldername;
            }
        }

        public string RemoteCurrentEmergencyAnnouncementsFolder
        {
            get
            {
                return RemoteCurrentAudioFilesRootFolder + "/" + EmergencyAnnouncementsFoldername;
            }
        }

        public string RemoteCurrentVOIPPromptsFolder
        {
            get
            {
                return RemoteCurrentAudioFilesRootFolder + "/" + VOIPPromptsFoldername;
            }
        }

        public string RemoteDownloadScheduleFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "Schedule";
            }
        }

        public string RemoteCurrentScheduleFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "Schedule";
            }
        }

        /// <summary>
        /// The folder segment is VTP here, giving /var/opt/teltetia/Config/Download/VTP, where
        /// Version1Point1MS1ConfigurationSettings uses ETAP.
        /// </summary>
        public string RemoteDownloadVTPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "VTP";
            }
        }

        public string RemoteCurrentVTPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "VTP";
            }
        }

        public string RemoteDownloadConvertedTTSWavsFolder
        {
            get
            {
                // Sits directly under the product root, not under Config, as
                // /var/opt/teltetia/drop. The Version1Point1 layout uses "/tmp".
                return RemoteFTPRoot + "/drop";
            }
        }

        /// <summary>
        /// The TTS segment is a literal, giving /var/opt/teltetia/Config/Download/TTS.
        /// </summary>
        public string RemoteDownloadTTSFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "TTS";
            }
        }

        public string RemoteCurrentTTSFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "TTS";
            }
        }

        /// <summary>
        /// Gives /var/opt/teltetia/Config/Download/NurseCall.
        /// </summary>
        public string RemoteDownloadNurseCallFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "NurseCall";
            }
        }

        public string RemoteCurrentNurseCallFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "NurseCall";
            }
        }

        /// <summary>
        /// The file list name carries no id, unlike RemoteNurseCallFileName.
        /// </summary>
        public string RemoteNurseCallFileListName
        {
            get
            {
                return "NurseCallConfigFileList.xml";
            }
        }

        public string RemoteDownloadVoIPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "VoIP";
            }
        }

        public string RemoteCurrentVoIPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "VoIP";
            }
        }

        public string RemoteDownloadIWCompressionFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "IWCompression";
            }
        }

        public string RemoteCurrentIWCompressionFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "IWCompression";
            }
        }

        public string RemoteDownloadEmailNotificationFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "EmailNotification";
            }
        }

        public string RemoteCurrentEmailNotificationFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "EmailNotification";
            }
        }

        /// <summary>
        /// The folder segment here is LiveInterworldPaging, the same word order as
        /// LiveInterworldPaging.xml, where Version1Point1MS1ConfigurationSettings uses
        /// InterworldLivePaging for the folder.
        /// </summary>
        public string RemoteDownloadLiveInterworldPagingFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "LiveInterworldPaging";
            }
        }

        public string RemoteCurrentLiveInterworldPagingFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "LiveInterworldPaging";
            }
        }

        public string RemoteDownloadDigitalSignageFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "DigitalSignage";
            }
        }

        public string RemoteCurrentDigitalSignageFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "DigitalSignage";
            }
        }

        /// <summary>
        /// Remote file names from here down are bare names with no folder part.
        /// </summary>
        public string RemoteConfigurationBlockTarFile
        {
            get
            {
                return "ConfigurationDataAndInfo.tar";
            }
        }

        /// <summary>
        /// The only entry that GenerateRemoteConfigFilenamesList returns.
        /// </summary>
        public string RemoteConfigVersionInfoFileName
        {
            get
            {
                return "ConfigVersionInfo.xml";
            }
        }

        /// <summary>
        /// Remote users file is VTPUsers.xml in this class, while GenerateLocalETAPUsersFilename
        /// still gives ETAPUsers.txt.
        /// </summary>
        public string RemoteVTAPUsersFileName
        {
            get
            {
                return "VTPUsers.xml";
            }
        }

        public string RemoteVoIPConfigFileName
        {
            get
            {
                return "VoIPConfig.xml";
            }
        }

        public string RemoteVoIPSIPFileName
        {
            get
            {
                return "sip.conf";
            }
        }

        public string RemoteVoIPExtensionsFileName
        {
            get
            {
                return "extensions.conf";
            }
        }

        public string RemoteScheduleFileName
        {
            get
            {
                return "Schedule.xml";
            }
        }

        public string RemoteScheduleEnabledFileName
        {
            get
            {
                return "ScheduleIsEnabled.xml";
            }
        }

        public string RemoteTTSSequenceFileName
        {
            get
            {
                return "TTSSequences.xml";
            }
        }

        /// <summary>
        /// Holds a composite-format slot rather than a finished name: string.Format with 4 gives
        /// NurseCallConfig4.xml, the same text GenerateLocalNurseCallFilename(4) returns. Used
        /// unformatted, the braces stay in the name.
        /// </summary>
        public string RemoteNurseCallFileName
        {
            get
            {
                return "NurseCallConfig{0}.xml";
            }
        }

        public string RemoteVTPAudioFileListFileName
        {
            get
            {
                return "VTPAudioFileList.xml";
            }
        }

        public string RemoteAudioFileList
        {
            get
            {
                return "AudioFileList.xml";
            }
        }

        public string RemoteEmailNotificationConfigFileName
        {
            get
            {
                return "EmailNotification.xml";
            }
        }

        public string RemoteInterworldLivePagingConfigFileName
        {
            get
            {
                return "LiveInterworldPaging.xml";
            }
        }

        /// <summary>
        /// Same extensions.conf string as RemoteVoIPExtensionsFileName, so the name alone does not
        /// say which feature's file it is.
        /// </summary>
        public string RemoteInterworldLiveExtensionFileName
        {
            get
            {
                return "extensions.conf";
            }
        }

        public string RemoteInterworldLivePJSipFileName
        {
            get
            {
                return "pjsip.conf";
            }
        }

        public string RemoteIWCompressionConfigFileName
        {
            get
            {
                return "IWCompression.xml";
            }
        }

        public string RemoteRS232ConfigFileName
        {
            get
            {
                return "VTPSerialIf.xml";
            }
        }

        public string RemoteEmailNotificationMaincfFileName
        {
            get
            {
                return "main.cf";
            }
        }

        public string RemoteEmailNotificationSASLPasswdFileName
        {
            get
            {
                return "sasl_passwd";
            }
        }

        public string RemoteDigitalSignageConfigFileName
        {
            get
            {
                return "DigitalSignage.xml";
            }
        }

        public string RemoteProcessList
        {
            get
            {
                return "vociaprocs";
            }
        }

        /// <summary>
        /// Both process list names are returned bare; nothing here joins them to RemoteBinFolder or
        /// RemoteOldBinFolder.
        /// </summary>
        public string RemoteOldProcessList
        {
            get
            {
                return "sgpsprocs";
            }
        }

        public string RemoteDownloadNonTeltetiaDeviceFolder
        {
            get
            {
                // Gives Config/Download/NonTeltetiaDevice under the root, the same shape as the
                // concatenated paths; the '/' char fills both {1} slots.
                return string.Format(@"{0}{1}{2}{1}{3}", RemoteRootFolder, '/', RemoteDownloadConfigFolder, "NonTeltetiaDevice");
            }
        }

        /// <summary>
        /// Same format string as the download form with Current in {2}, giving
        /// /var/opt/teltetia/Config/Current/NonTeltetiaDevice.
        /// </summary>
        public string RemoteCurrentNonTeltetiaDeviceFolder
        {
            get
            {
                return string.Format(@"{0}{1}{2}{1}{3}", RemoteRootFolder, '/', RemoteCurrentConfigFolder, "NonTeltetiaDevice");
            }
        }

        public string RemoteNonTeltetiaDeviceConfigFileName
        {
            get { return @"NonTeltetiaDevice.xml"; }
        }

        /// <summary>
        /// Decimal with no padding: world 3 gives Schedule3.xml and world 30 gives Schedule30.xml.
        /// </summary>
        public string GenerateLocalScheduleFilename(byte world)
        {
            return ScheduleFilenamePrefix + world.ToString() + ScheduleFilenameExtension;
        }

        /// <summary>
        /// World 7 gives Sequence7.xml, while the remote TTS sequence name is the fixed
        /// TTSSequences.xml.
        /// </summary>
        public string GenerateLocalTTSSequenceFilename(byte world)
        {
            return SequenceFilenamePrefix + world.ToString() + SequenceFilenameExtension;
        }

        /// <summary>
        /// Id 12 gives NurseCallConfig12.xml, which ExtractTTSIdFroMNurseCallConfigFilename turns
        /// back into 12.
        /// </summary>
        public string GenerateLocalNurseCallFilename(byte ttsId)
        {
            return NurseCallConfigPrefix + ttsId.ToString() + NurseCallConfigExtension;
        }

        /// <summary>
        /// Removes the prefix and extension wherever they occur, then parses the remainder as a
        /// byte. A name in another case, with a folder part or with extra text leaves characters
        /// that make byte.Parse throw FormatException, and a value over 255 throws
        /// OverflowException. A RemoteNurseCallFileName pattern formatted with an id parses the
        /// same way.
        /// </summary>
        public byte ExtractTTSIdFroMNurseCallConfigFilename(string filename)
        {
            return byte.Parse(filename.Replace(NurseCallConfigPrefix, "").Replace(NurseCallConfigExtension, ""));
        }

        /// <summary>
        /// World 3 gives ScheduleEnabled3.xml; the remote name is ScheduleIsEnabled.xml, so the two
        /// differ by "Is" as well as by the number.
        /// </summary>
        public string GenerateLocalScheduleEnabledFilename(byte world)
        {
            return ScheduleEnabledFilenamePrefix + world.ToString() + ScheduleEnabledFilenameExtension;
        }

        /// <summary>
        /// World 2 gives ConfigVersionInfo2.xml.
        /// </summary>
        public string GenerateLocalConfigVersionInfoFilename(byte world)
        {
            return ConfigVersionInfoFilenamePrefix + world.ToString() + ConfigVersionInfoFilenameExtension;
        }


        /// <summary>
        /// Takes no world and always returns ETAPUsers.txt.
        /// </summary>
        public string GenerateLocalETAPUsersFilename()
        {
            return ETAPUsersFilenamePrefix + ETAPUsersFilenameExtension;
        }

        /// <summary>
        /// A fresh single-entry list on every call, so changes a caller makes do not carry into the
        /// next call.
        /// </summary>
        public List<string> GenerateRemoteConfigFilenamesList()
        {
            List<string> fileNames = new List<string>() { RemoteConfigVersionInfoFileName };

            return fileNames;
        }

        /// <summary>
        /// Matches GenerateRemoteConfigFilenamesList position for position: entry 0 is
        /// ConfigVersionInfo plus the world number plus .xml, against the remote
        /// ConfigVersionInfo.xml.
        /// </summary>
        public List<string> GenerateLocalConfigFilenamesList(byte world)
        {
            List<string> fileNames = new List<string>() { GenerateLocalConfigVersionInfoFilename(world) };

            return fileNames;
        }
    }
}
