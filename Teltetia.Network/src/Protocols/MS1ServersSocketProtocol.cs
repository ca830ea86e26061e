/*
 * String and port constants for the text protocol used with MS1 servers: eight server ports, a CR
 * LF terminator, a space delimiter, reply tokens and command codes for each server. Every member
 * is a compile-time const, so other assemblies that read one keep the old value until they are
 * rebuilt. Several short codes are reused between servers, so a code on its own does not tell
 * which server it belongs to.
 */
namespace Teltetia.Network.Protocols
{
    public static class MS1ServersSocketProtocol
    {
        #region Port definitions.
        /// <summary>
        /// Ports run from 8020 to 8050; 8030 is also the configuration port in
        /// TTS1ServersSocketProtocol.
        /// </summary>
        public const int RequestServerPort = 8020;
        public const int ConfigurationServerPort = 8030;
        public const int InterworldPort = 8035;
        public const int AlarmServerPort = 8040;
        public const int SchedulerPort = 8041;
        public const int TimeServerPort = 8042;
        public const int LogServerPort = 8043;
        public const int WD16EmergencyPort = 8050;
        #endregion

        #region Protocol definitions
        /// <summary>
        /// The terminator is the two characters CR LF, and the delimiter is a single space.
        /// </summary>
        public const string ProtocolTerminatorString = "\r\n";
        public const string ProtocolDelimiterString = " ";

        #region Responses
        /// <summary>
        /// NoneResponseString is upper-case "NONE" here but "None" in TTS1ServersSocketProtocol, so
        /// a case-sensitive comparison treats them as different.
        /// </summary>
        public const string ConnectionString = "CONNECTION ACCEPTED";
        public const string OKResponseString = "OK";
        public const string FailedResponseString = "FAILED";
        public const string BadCommandString = "BAD";
        public const string NoneResponseString = "NONE";

        /// <summary>
        /// EndSessionString and ConfigServerCloseConnection are both ".".
        /// </summary>
        public const string EndSessionString = ".";
        #endregion
        #region Queries/Commands
        /// <summary>
        /// "Q A T:" has its own spaces inside it, so it is not a single delimited token.
        /// </summary>
        public const string AlarmServerQueryAlarmsCommandString = "Q A T:";

        /// <summary>
        /// Scheduler codes are single letters, and "Q" is also the first letter of every
        /// configuration query below.
        /// </summary>
        public const string SchedulerQueryVersionCommandString = "Q";
        public const string SchedulerEnableCommandString = "E";
        public const string SchedulerDisableCommandString = "D";
        public const string SchedulerScheduleUpdatedCommandString = "U";

        public const string ConfigServerValidateSystemPassword = "P";
        public const string ConfigServerCloseConnection = ".";
        /// <summary>
        /// Every query code begins with "Q"; "QVTP" also begins with "QV", so only a whole-token
        /// comparison tells them apart.
        /// </summary>
        public const string ConfigServerQueryDeviceTypeId = "QD";
        public const string ConfigServerQueryConfigVersion = "QC";
        public const string ConfigServerQueryFirmwareVersion = "QF";
        public const string ConfigServerQueryFTPSSupported = "QR";
        public const string ConfigServerQueryTimeZone = "QZ";
        public const string ConfigServerQueryTimeSyncInformation = "QS";
        public const string VTPUserListQueryVersionCommandString = "QE";
        public const string TTSSequenceListQueryVersionCommandString = "QT";
        public const string VOIPPromptListQueryVersionCommandString = "QV";
        public const string DigitalSignageConfigQueryVersionCommandString = "QG";
        public const string EmailNotificationConfigQueryVersionCommandString = "QM";
        public const string InterworldLivePagingConfigQueryVersionCommandString = "QLP";
        public const string VTPAudioFileListQueryVersionCommandString = "QVTP";
        public const string NurseCallFilesQueryVersionCommandString = "QN";
        public const string MS1RS232FileQueryVersionCommandString = "QP";
        public const string IWCompressionQueryVersionCommandString = "QI";
        /// <summary>
        /// Every update code begins with "U" and runs three or four letters.
        /// </summary>
        public const string ConfigBlocksUpdatedCommandString = "UCB";
        public const string VoIPConfigUpdatedCommandString = "UVP";
        public const string VTPUserListUpdatedCommandString = "UEU";
        public const string TTSUpdatedCommandString = "UTTS";
        public const string AudioFilesUpdatedCommandString = "UAF";
        public const string DigitalSignageConfigUpdatedCommandString = "UDS";
        public const string EmailNotificationConfigUpdatedCommandString = "UEN";
        public const string LiveInterworldPagingFilesUpdatedCommandString = "ULP";
        public const string NurseCallFilesUpdatedCommandString = "UNC";
        public const string MS1RS232FilesUpdatedCommandString = "USP";
        public const string IWCompressionFilesUpdatedCommandString = "UIWC";
        public const string NonTeltetiaDeviceFilesUpdatedCommandString = "UNVD";
        public const string CodeUpdatedCommandString = "CU";
        /// <summary>
        /// "E" is the same text as SchedulerEnableCommandString.
        /// </summary>
        public const string ResetInitialiseCommandString = "E";
        public const string SetTimeCommandString = "T";
        public const string SetIPCommandString = "IS";
        public const string RequestIPConfigurationCommandString = "IR";
        #endregion
        #region Valid/Invalid Device Files Responses
        /// <summary>
        /// Validity replies; TTS1ServersSocketProtocol uses the same "V" and "I" letters.
        /// </summary>
        public const string ConfigIsValidResponseString = "V";
        public const string ConfigIsInvalidResponseString = "I";
        #endregion

        #region Z100/Z100V2 specific commands
        /// <summary>
        /// Single-letter "Y" and "N" replies to the time sync master question.
        /// </summary>
        public const string MS1IsTimeSyncMasterResponseString = "Y";
        public const string MS1IsntTimeSyncMasterResponseString = "N";
        #endregion
        #region Z100 Specific commands only.
        #region Password Responses
        /// <summary>
        /// Password replies; "U" here is the same text as SchedulerScheduleUpdatedCommandString.
        /// </summary>
        public const string SystemPasswordValidResponseString = "S";
        public const string SystemPasswordInvalidResponseString = "F";
        public const string SystemPasswordNotPresentResponseString = "U";
        #endregion
        #endregion
        #endregion
    }
}
