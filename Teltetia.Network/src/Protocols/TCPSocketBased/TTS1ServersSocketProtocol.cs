/*
 * Port and string constants for the text protocol used with TTS1 servers: a configuration port, a
 * firmware port, and the same CR LF and space framing as MS1ServersSocketProtocol. Unlike that
 * class, reset-initialise is "RI" here, and "E" names the erase-configuration command.
 */
namespace Teltetia.Network.Protocols.TCPSocketBased
{
    public static class TTS1ServersSocketProtocol
    {
        #region Port definitions
        /// <summary>
        /// 8030 matches MS1ServersSocketProtocol.ConfigurationServerPort; 8044 appears only here.
        /// </summary>
        public const int ConfigurationServerPort = 8030;
        public const int FirmwareServerPort = 8044;
        #endregion

        #region Protocol definitions
        public const string ProtocolTerminatorString = "\r\n";
        public const string ProtocolDelimiterString = " ";

        #region Server Specific Messages
        // TTS SERVERS
        // Connecting to a TTS server.
        public const string ConnectionString = "CONNECTION ACCEPTED";
        public const string OKResponseString = "OK";
        public const string FailedResponseString = "FAILED";
        public const string BadCommandString = "BAD";
        #endregion
        #region Configuration Server Messages
        public const string EndSessionString = ".";
        public const string ConfigServerQueryDeviceTypeId = "QD";
        public const string ConfigServerQueryConfigVersion = "QC";
        public const string ConfigServerQueryFirmwareVersion = "QF";
        public const string QueryTTSSequenceListVersionCommandString = "QT";
        /// <summary>
        /// "QV" and "QE" are the same text as the MS1 VOIP prompt and VTP user list queries.
        /// </summary>
        public const string QueryInstalledLanguagesAndVoices = "QV";
        public const string QueryInstalledEngine = "QE";
        public const string QueryInstalledPackages = "QP";


        public const string AddVoice = "AV";
        public const string RemoveInstalledVoice = "RV";

        
        public const string ConfigurationUpdatedCommandString = "UC";

        public const string EraseConfigCommandString = "E";
        public const string ResetInitialiseCommandString = "RI";

        public const string RunMsi = "RM";

        public const string ConfigIsValidResponseString = "V";
        public const string ConfigIsInvalidResponseString = "I";

        /// <summary>
        /// Mixed-case "None", unlike the MS1 "NONE".
        /// </summary>
        public const string NoneResponseString = "None";
        public const string CodeUpdatedCommandString = "CU";

        public const string RestartMachine = "REBOOT";
        #endregion
        #endregion
    }
}
