/*
 * Static remote folder and file names. The folder paths are built once at type initialisation from
 * an empty FTP root, giving /Config, /Bins and /Voices, with the log folder being the empty root
 * itself.
 */
namespace Teltetia.Network.Config
{
    /// <summary>
    /// This class summarises the basic folders, file names and ftp root directory
    /// used on the TTS1.
    /// </summary>
    static public class TTS1Config
    {        
        static private string RemoteFTPRoot = string.Empty;
        static private string RemoteRootFolder = RemoteFTPRoot + "/Config";

        static public string RemoteBinFolder = RemoteFTPRoot + "/Bins";
        static public string RemoteVoiceFolder = RemoteFTPRoot + "/Voices";
        static public string RemoteLogFolder = RemoteFTPRoot;
        static public string RemoteLogFileName = "devicelog.txt";

        /// <summary>
        /// Static fields initialise in textual order, so these two must stay below
        /// RemoteRootFolder; moved above it, they would read null and become just /Download and
        /// /Current.
        /// </summary>
        static public string RemoteDownloadConfigFolder = RemoteRootFolder + "/Download";
        static public string RemoteCurrentConfigFolder = RemoteRootFolder + "/Current";

        static public string RemoteRequestServiceConfigFileName = "TTSSequences.xml";
        static public string RemoteNurseCallServiceConfigFileName = "NurseCallConfig.xml";
        static public string RemoteSerialPortServiceConfigFileName = "SerialPortConfig.xml";
        static public string RemoteVTPUserListFileName = "VTPUserList.xml";
        static public string RemoteVoiceConfigFileName = "VoiceConfig.xml";

        static public string RemotePackageList = "processlist";
    }
}
