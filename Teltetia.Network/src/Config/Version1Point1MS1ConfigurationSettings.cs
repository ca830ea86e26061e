/*
 * Answers remote folder paths and file names for a device whose files all sit under /var/opt/sgps,
 * and builds local file names that carry a world or id number. Every getter rebuilds its string on
 * each call from the static root and Download/Current parts, so the paths stay in step with those
 * parts, and nothing here checks that a folder exists. Folder properties compose upward: feature
 * folders join RemoteRootFolder, and audio subfolders join an AudioFiles root plus a shared
 * folder-name property. The Generate methods put a decimal number between a fixed prefix and
 * extension.
 */
using System;
using System.Collections.Generic;

namespace Teltetia.Network.Config
{
    internal class Version1Point1MS1ConfigurationSettings : IMS1ConfigurationSetttings
    {
        /// <summary>
        /// Static field initializers run in textual order, so this root must stay above
        /// RemoteRootFolder; moved below it, RemoteRootFolder would be built from null and come out
        /// as just "/Config".
        /// </summary>
        private static string RemoteFTPRoot = "/var/opt/sgps";
        /// <summary>
        /// Here the old root equals the current one, so RemoteOldBinFolder and RemoteBinFolder both
        /// give /var/opt/sgps/Bins.
        /// </summary>
        private static string RemoteFTPOldRoot = "/var/opt/sgps";
        /// <summary>
        /// Base of every Download and Current path, /var/opt/sgps/Config.
        /// </summary>
        private static string RemoteRootFolder = RemoteFTPRoot + "/Config";
        private static string RemoteOldRootFolder = RemoteFTPOldRoot + "/Config";
        /// <summary>
        /// Second path segment that splits each feature folder into a Download and a Current copy,
        /// for example /var/opt/sgps/Config/Download/Schedule beside
        /// /var/opt/sgps/Config/Current/Schedule.
        /// </summary>
        private static string RemoteDownloadConfigFolder = "Download";
        private static string RemoteCurrentConfigFolder = "Current";

        /// <summary>
        /// Prefix and extension pairs used by the Generate methods below; the number placed between
        /// them is written in plain decimal.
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
        /// Gives /var/opt/sgps/Bins, outside the Config tree.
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
        /// Gives /var/opt/sgps/log; the log file name comes separately from RemoteLogFileName.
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
        /// An absolute path that ignores both roots, so changing RemoteFTPRoot does not move it.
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

        /// <summary>
        /// For example /var/opt/sgps/Config/Download/ConfigBlocks; the Current form differs only in
        /// the second segment.
        /// </summary>
        public string RemoteDownloadConfigBlocksFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "ConfigBlocks";
            }
        }

        public string RemoteCurrentConfigBlocksFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "ConfigBlocks";
            }
        }


        /// <summary>
        /// The recorded announcement, preamble, emergency announcement and VOIP prompt names are
        /// each joined under both AudioFiles roots, so renaming one moves both its Download and its
        /// Current folder.
        /// </summary>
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
        /// Returned bare; the TTS folder properties below write "TTS" directly rather than reading
        /// this property.
        /// </summary>
        public string TTSFoldername
        {
            get
            {
                return "TTS";
            }
        }
        /// <summary>
        /// Root of the download audio tree, /var/opt/sgps/Config/Download/AudioFiles, under which
        /// the four audio subfolders hang.
        /// </summary>
        public string RemoteDownloadAudioFilesRootFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "AudioFiles";
            }
        }

        /// <summary>
        /// Built through two property reads, giving
        /// /var/opt/sgps/Config/Download/AudioFiles/Preambles.
        /// </summary>
        public string RemoteDownloadPreamblesFolder
        {
            get
            {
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
        /// Mirror of the download audio root with Current in place of Download; each Current audio
        /// subfolder below builds on it.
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

        /// <summary>
        /// Gives /var/opt/sgps/Config/Download/Schedule.
        /// </summary>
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
        /// The VTP folder properties point at a folder named ETAP in this class, for example
        /// /var/opt/sgps/Config/Download/ETAP, where Version1Point2MS1ConfigurationSettings uses
        /// VTP.
        /// </summary>
        public string RemoteDownloadVTPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "ETAP";
            }
        }

        public string RemoteCurrentVTPFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "ETAP";
            }
        }

        /// <summary>
        /// Lies under the FTP root rather than under Config, as /var/opt/sgps/tmp, and has no
        /// Current counterpart.
        /// </summary>
        public string RemoteDownloadConvertedTTSWavsFolder
        {
            get
            {
                return RemoteFTPRoot + "/tmp";
            }
        }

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
        /// A bare name with no folder prefixed, unlike the folder properties above it.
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
        /// The folder segment here is InterworldLivePaging while the config file name is
        /// LiveInterworldPaging.xml; copying one string into the other would change the path.
        /// </summary>
        public string RemoteDownloadLiveInterworldPagingFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteDownloadConfigFolder + "/" + "InterworldLivePaging";
            }
        }

        public string RemoteCurrentLiveInterworldPagingFolder
        {
            get
            {
                return RemoteRootFolder + "/" + RemoteCurrentConfigFolder + "/" + "InterworldLivePaging";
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
        /// File names from here down are bare names with no folder part.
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
        /// Remote name is ETAPUsers.xml, while GenerateLocalETAPUsersFilename gives ETAPUsers.txt,
        /// so the two differ in extension.
        /// </summary>
        public string RemoteVTAPUsersFileName
        {
            get
            {
                return "ETAPUsers.xml";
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

        /// <summary>
        /// RemoteInterworldLiveExtensionFileName returns the same extensions.conf string, so the
        /// name alone does not tell the two files apart.
        /// </summary>
        public string RemoteVoIPExtensionsFileName
        {
            get
            {
                return "extensions.conf";
            }
        }

        /// <summary>
        /// The remote schedule name carries no world number, unlike GenerateLocalScheduleFilename,
        /// which gives Schedule3.xml for world 3.
        /// </summary>
        public string RemoteScheduleFileName
        {
            get
            {
                return "Schedule.xml";
            }
        }

        /// <summary>
        /// Remote name is ScheduleIsEnabled.xml, while the local prefix is ScheduleEnabled without
        /// "Is", giving ScheduleEnabled3.xml for world 3.
        /// </summary>
        public string RemoteScheduleEnabledFileName
        {
            get
            {
                return "ScheduleIsEnabled.xml";
            }
        }

        /// <summary>
        /// Remote name is TTSSequences.xml, while GenerateLocalTTSSequenceFilename uses the
        /// Sequence prefix, giving Sequence2.xml for world 2.
        /// </summary>
        public string RemoteTTSSequenceFileName
        {
            get
            {
                return "TTSSequences.xml";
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

        public string RemoteEmailNotificationConfigFileName
        {
            get
            {
                return "EmailNotification.xml";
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

        public string RemoteInterworldLivePagingConfigFileName
        {
            get
            {
                return "LiveInterworldPaging.xml";
            }
        }

        public string RemoteInterworldLivePJSipFileName
        {
            get
            {
                return "pjsip.conf";
            }
        }

        public string RemoteInterworldLiveExtensionFileName
        {
            get
            {
                return "extensions.conf";
            }
        }

        public string RemoteDigitalSignageConfigFileName
        {
            get
            {
                return "DigitalSignage.xml";
            }
        }

        /// <summary>
        /// RemoteProcessList and RemoteOldProcessList return different names even though both roots
        /// are the same path in this class.
        /// </summary>
        public string RemoteProcessList
        {
            get
            {
                return "vociaprocs";
            }
        }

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
                // Gives /var/opt/sgps/Config/Download/NonTeltetiaDevice; the '/' fills both {1}
                // slots.
                return string.Format(@"{0}{1}{2}{1}{3}", RemoteRootFolder, '/', RemoteDownloadConfigFolder, "NonTeltetiaDevice");
            }
        }

        /// <summary>
        /// Uses the same format string as the download form with Current as {2}, giving
        /// /var/opt/sgps/Config/Current/NonTeltetiaDevice.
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
        /// world.ToString() writes plain decimal with no padding: world 3 gives Schedule3.xml and
        /// world 255 gives Schedule255.xml, so different worlds never share a name.
        /// </summary>
        public string GenerateLocalScheduleFilename(byte world)
        {
            return ScheduleFilenamePrefix + world.ToString() + ScheduleFilenameExtension;
        }

        /// <summary>
        /// Same pattern with the Sequence prefix: world 7 gives Sequence7.xml.
        /// </summary>
        public string GenerateLocalTTSSequenceFilename(byte world)
        {
            return SequenceFilenamePrefix + world.ToString() + SequenceFilenameExtension;
        }


        /// <summary>
        /// Inverse of ExtractTTSIdFroMNurseCallConfigFilename: id 12 gives NurseCallConfig12.xml,
        /// which that method turns back into 12.
        /// </summary>
        public string GenerateLocalNurseCallFilename(byte ttsId)
        {
            return NurseCallConfigPrefix + ttsId.ToString() + NurseCallConfigExtension;
        }

        /// <summary>
        /// Strips every occurrence of the prefix and the extension, not only at the ends, then
        /// parses what remains. NurseCallConfig12.xml leaves "12" and returns 12. Replace is
        /// case-sensitive, so any other casing or a folder part leaves characters behind and
        /// byte.Parse throws FormatException; a remainder above 255 throws OverflowException, and a
        /// null filename throws before parsing.
        /// </summary>
        public byte ExtractTTSIdFroMNurseCallConfigFilename(string filename)
        {
            return byte.Parse(filename.Replace(NurseCallConfigPrefix, "").Replace(NurseCallConfigExtension, ""));
        }

        /// <summary>
        /// World 3 gives ScheduleEnabled3.xml.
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
        /// Takes no world, so it returns the one name ETAPUsers.txt whatever world is in use.
        /// </summary>
        public string GenerateLocalETAPUsersFilename()
        {
            return ETAPUsersFilenamePrefix + ETAPUsersFilenameExtension;
        }

        /// <summary>
        /// A new list is built on each call, so a caller adding to it does not change later
        /// results.
        /// </summary>
        public List<string> GenerateRemoteConfigFilenamesList()
        {
            List<string> fileNames = new List<string>() { RemoteConfigVersionInfoFileName };

            return fileNames;
        }

        /// <summary>
        /// Lines up by index with GenerateRemoteConfigFilenamesList: for world 2, entry 0 is
        /// ConfigVersionInfo2.xml beside the remote ConfigVersionInfo.xml.
        /// </summary>
        public List<string> GenerateLocalConfigFilenamesList(byte world)
        {
            List<string> fileNames = new List<string>() { GenerateLocalConfigVersionInfoFilename(world) };

            return fileNames;
        }
    }
}
