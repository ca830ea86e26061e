/*
 * Collects identity and version information from one MS1 over TCP in two phases. First, a single
 * session on port 8030 sends thirteen query commands, each paired with a parser that fills a field
 * or version-info object. Then the port is switched to the scheduler port for one scheduler
 * version query. RunNetworkActionStateMachine builds the command and parser lists, repeats a phase
 * until it succeeds, and resets the retry counter between phases so each phase has its own retry
 * budget. The public properties expose whatever the parsers stored.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Config;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Firmware;
using Teltetia.Network.Settings;


namespace Teltetia.Network.NetworkActions
{
    /// <summary>
    /// This network action queries a given MS1 for its Device Type, firmware version,
    /// FTPS support and config version, as well as the versions of its config files,
    /// using a TCP/IP connection on port 8030.  Afterwards it queries the scheduler
    /// version on port 8041.
    /// If the queries fail, the action will retry a number of times defined in the
    /// network settings (DefaultRetryLimit).
    /// 
    /// With all this information collected, the action will finish.
    /// </summary>
    public class DiscoverMS1Action : TCPSocketProtocolAction
    {
        #region Fields

        #region DiscoverMS1States enum

        /// <summary>
        /// Phases run in declared order; WaitingToExecute, the first and default value, is where a
        /// new instance starts, and reaching Done ends the state machine loop.
        /// </summary>
        private enum DiscoverMS1States
        {
            WaitingToExecute,
            QueryingConfigurationServer,
            QueryingScheduler,
            Done
        }
        #endregion
 
        private DiscoverMS1States _discoverMS1State;

        /// <summary>
        /// Parallel lists: the parser at each index handles the reply to the command at the same
        /// index, so entries must always be added in pairs.
        /// </summary>
        List<string> commandList;
        List<ParseResponseDelegate> responseParsers;

        /// <summary>
        /// Set from the first token of the QC reply, independently of the World passed to the
        /// constructor.
        /// </summary>
        private byte _ms1sWorld;
        private DeviceTypeId _retrievedDeviceTypeId;
        private ConfigId _configVersion;
        /// <summary>
        /// Set only by a parsed QC reply; false until then, and false when the validity mark is
        /// anything other than V.
        /// </summary>
        private bool _configIsValid;
        private FirmwareVersion _firmwareVersion;
        private bool _ftpsSupported;

        /// <summary>
        /// Created up front so the getters never return null and the shared static parsers can fill
        /// each object in place.
        /// </summary>
        private ScheduleVersionInfo _scheduleVersionInfo = new ScheduleVersionInfo();
        private TTSSequenceListVersionInfo _ttsSequenceVersionInfo = new TTSSequenceListVersionInfo();
        private NurseCallConfigFileListVersionInfo _nurseCallConfigFileListVersionInfo = new NurseCallConfigFileListVersionInfo();
        private VoIPConfigVersionInfo _voipPromptVersionInfo = new VoIPConfigVersionInfo();
        private VTPUserListVersionInfo _etapUserListVersionInfo = new VTPUserListVersionInfo();
        private EmailNotificationConfigVersionInfo _emailNotificationVersionInfo = new EmailNotificationConfigVersionInfo();
        private InterworldLivePagingConfigVersionInfo _interworldLivePagingVersionInfo = new InterworldLivePagingConfigVersionInfo();
        private VTPAudioFileListVersionInfo _vtpAudioFileListVersionInfo = new VTPAudioFileListVersionInfo();
        private ConfigFileVersion _rs232VersionInfo = new ConfigFileVersion();
        private ConfigFileVersion _interworldCompressionVersionInfo = new ConfigFileVersion();

        #endregion

        #region Constructors

        public DiscoverMS1Action(byte world, DeviceTypeId ms1, IPAddress ip)
        {
            World = world;
            Device = ms1;
            IP = ip;
            // Configuration server port used by the first phase; the state machine replaces it
            // with the scheduler port in the second phase. The read timeout of 120000 ms is two
            // minutes.
            Port = 8030;
            TCPSocketReadTimeoutInMilliseconds = 120000;
        }
        #endregion

        #region Properties

        /// <summary>
        /// Returns true if the config version is retrieved and marked as valid.
        /// </summary>
        public bool ConfigIsValid
        {
            get { return _configIsValid; }
            private set { _configIsValid = value; }
        }

        /// <summary>
        /// Returns the <see cref="DeviceTypeId"/> retrieved by this action.
        /// </summary>
        public DeviceTypeId RetrievedDeviceTypeId
        {
            get { return _retrievedDeviceTypeId; }
            private set { _retrievedDeviceTypeId = value; }
        }

        /// <summary>
        /// The <see cref="ConfigId"/> retrieved by this action.
        /// </summary>
        public ConfigId ConfigVersion
        {
            get { return _configVersion; }
            private set { _configVersion = value; }
        }

        /// <summary>
        /// The <see cref="Firmware.FirmwareVersion"/> retrieved by this action.
        /// </summary>
        public FirmwareVersion FirmwareVersion
        {
            get { return _firmwareVersion; }
            private set { _firmwareVersion = value; }
        }

        /// <summary>
        /// Flag indicating if this device supports the FTPS protocol.
        /// </summary>
        public bool FtpsSupported
        {
            get { return _ftpsSupported; }
            private set { _ftpsSupported = value; }
        }
        
        /// <summary>
        /// World number reported by the MS1 itself in its config version reply; it stays 0 until
        /// that reply is parsed.
        /// </summary>
        public byte MS1sWorld
        {
            get { return _ms1sWorld; }
            private set { _ms1sWorld = value; }
        }

        /// <summary>
        /// Contains Schedule version info collected during the query operation.
        /// </summary>
        public ScheduleVersionInfo ScheduleVersionInfo
        {
            get { return _scheduleVersionInfo; }
        }


        /// <summary>
        /// Version info collected about specified config file
        /// </summary>
        public VoIPConfigVersionInfo VoIPConfigFileVersionInfo
        {
            get { return _voipPromptVersionInfo; }
        }

        /// <summary>
        /// Version info collected about specified config file
        /// </summary>
        public EmailNotificationConfigVersionInfo EmailNotificationConfigVersionInfo
        {
            get { return _emailNotificationVersionInfo; }
        }

        /// <summary>
        /// Version info collected about specified config file
        /// </summary>
        public VTPUserListVersionInfo VTPUserListVersionInfo
        {
            get { return _etapUserListVersionInfo; }
        }


        /// <summary>
        /// Contains version info collected about TTS sequences.
        /// </summary>
        public TTSSequenceListVersionInfo TTSSequenceListVersionInfo
        {
            get { return _ttsSequenceVersionInfo; }
        }

        /// <summary>
        /// Contains version info collected about Nurse Call Config Files.
        /// </summary>
        public NurseCallConfigFileListVersionInfo NurseCallConfigFileListVersionInfo
        {
            get { return _nurseCallConfigFileListVersionInfo; }
        }


        public VTPAudioFileListVersionInfo VTPAudioFileListVersionInfo
        {
            get { return _vtpAudioFileListVersionInfo; }
        }


        /// <summary>
        /// Returns the current state that this action is in.
        /// </summary>
        private DiscoverMS1States State { get { return _discoverMS1State; } }
        
        #endregion

        #region Methods
     

        /// <summary>
        /// Parses the QD reply after upper-casing it. A reply of exactly two space-separated tokens
        /// gives the device type (first token, cast to DeviceType) and the second byte of the
        /// DeviceTypeId. FAILED is reported as parsed while the Failed status bit is set. BAD, an
        /// empty reply or any other token count returns false and leaves RetrievedDeviceTypeId
        /// unchanged.
        /// </summary>
        private bool ParseMS1DeviceTypeId(string response)
        {
            bool parsed = false;
            if (!String.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response != "FAILED")
                {
                    if (response != "BAD")
                    {
                        string[] parsedData = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (parsedData.Length == 2)
                        {
                            RetrievedDeviceTypeId = new DeviceTypeId( (DeviceType)ExtractByte(parsedData[0]), ExtractByte(parsedData[1]));
                            parsed = true;
                        }
                        else
                            parsed = false;
                    }
                    else
                    {
                        parsed = false;
                    }
                }
                else
                {
                    parsed = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            return parsed;
        }

        /// <summary>
        /// Parses the QF reply, handling FAILED and BAD in the same way as the device type parser.
        /// </summary>
        private bool ParseMS1FirmwareVersion(string response)
        {
            bool parsed = false;
            if (!String.IsNullOrEmpty(response))
            {
                string trimmedResponse = response.ToUpper(CultureInfo.InvariantCulture);
                if (trimmedResponse != "FAILED")
                {
                    if (trimmedResponse != "BAD")
                    {
                        // Splitting uses the original text, not the upper-cased copy, which only
                        // serves the FAILED and BAD checks. Exactly one non-empty line is
                        // required, so a reply with two lines returns false.
                        string[] parsedData = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (parsedData.Length == 1)
                        {
                            // Trailing NUL characters are stripped before the text is handed to
                            // FirmwareVersion.
                            string firmwareVersionString =
                                parsedData[0].TrimEnd(new char[] { '\0' });
                            FirmwareVersion = new FirmwareVersion(firmwareVersionString);
                            parsed = true;
                        }
                        else
                            parsed = false;
                    }
                    else
                    {
                        parsed = false;
                    }
                }
                else
                {
                    parsed = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            return parsed;
        }

        /// <summary>
        /// Parses the QR reply with the same FAILED/BAD handling and single-line rule as the
        /// firmware parser.
        /// </summary>
        private bool ParseMS1FTPSSupportedFlag(string response)
        {
            bool parsed = false;
            if (!String.IsNullOrEmpty(response))
            {
                string trimmedResponse = response.ToUpper(CultureInfo.InvariantCulture);
                if (trimmedResponse != "FAILED")
                {
                    if (trimmedResponse != "BAD")
                    {
                        string[] parsedData = response.Split(new string[] { "\r\n" }, StringSplitOptions.RemoveEmptyEntries);
                        if (parsedData.Length == 1)
                        {
                            // Compared against the original, case-preserved line, so only
                            // lowercase true sets the flag; any other single line, including TRUE,
                            // sets it false.
                            FtpsSupported = parsedData[0] == "true" ? true : false;
                            parsed = true;
                        }
                        else
                            parsed = false;
                    }
                    else
                    {
                        parsed = false;
                    }
                }
                else
                {
                    parsed = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            return parsed;
        }

        /// <summary>
        /// Parses the QC reply after upper-casing it. The tokens are world, config number, two
        /// date-times and a validity mark. A 7-token reply adds a yes/no value and a second number
        /// at positions 5 and 6, while a 5-token reply passes false and 0 for those. Because of the
        /// upper-casing, both v and V mark the config as valid.
        /// </summary>
        private bool ParseMS1ConfigVersion(string response)
        {
            bool parsed = false;
            if (!String.IsNullOrEmpty(response))
            {
                response = response.ToUpper(CultureInfo.InvariantCulture);
                if (response != "FAILED")
                {
                    if (response != "BAD")
                    {
                        string[] parsedData = response.Split(new string[] { " " }, StringSplitOptions.RemoveEmptyEntries);
                        if (parsedData.Length == 5)
                        {
                            MS1sWorld = TCPSocketProtocolAction.ExtractByte(parsedData[0]);
                            ConfigVersion = new ConfigId(ExtractUInt32(parsedData[1]), 
                                ExtractDateTime(parsedData[2]), ExtractDateTime(parsedData[3]), false, 0);
                            if (parsedData[4] == "V")
                                ConfigIsValid = true;
                            else
                                ConfigIsValid = false;
                            parsed = true;
                        }
                        else if (parsedData.Length == 7)
                        {
                            MS1sWorld = TCPSocketProtocolAction.ExtractByte(parsedData[0]);
                            ConfigVersion = new ConfigId(ExtractUInt32(parsedData[1]), 
                                ExtractDateTime(parsedData[2]), ExtractDateTime(parsedData[3]), ExtractYesOrNo(parsedData[5]), ExtractUInt32(parsedData[6]));
                            if (parsedData[4] == "V")
                                ConfigIsValid = true;
                            else
                                ConfigIsValid = false;
                            parsed = true;
                        }
                        else
                            parsed = false;
                    }
                    else
                    {
                        parsed = false;
                    }
                }
                else
                {
                    parsed = true;
                    SetStatusBit(NetworkActionStatus.Failed);
                }
            }
            return parsed;
        }

        private bool ParseSchedulerVersionResponse(string response)
        {
            // Delegates to the scheduler query action's static parser, which writes into
            // _scheduleVersionInfo.
            return SchedulerQueryVersionInfoAction.ParseSchedulerVersionResponse(response, this, _scheduleVersionInfo);
        }

        private bool QueryScheduleVersion()
        {
            // Sent in its own session, after the state machine has switched the port to the
            // scheduler port.
            string versionCommand = "Q\r\n";
            return SendSingleCommand(versionCommand, ParseSchedulerVersionResponse);
        }

        /// <summary>
        /// These one-line wrappers adapt the static parsers of the per-file query actions to
        /// ParseResponseDelegate, each passing this action and the matching version-info field.
        /// </summary>
        private bool ParseTTSSequenceListVersion(string response)
        {
            return TTSSequenceListQueryVersionInfoAction.ParseTTSSequenceListVersionResponse(response, this, _ttsSequenceVersionInfo);
        }

        private bool ParseVTPAudioFileListVersion(string response)
        {
            return VTPAudioFileListQueryVersionInfoAction.ParseVTPAudioFileListVersionResponse(response, this, _vtpAudioFileListVersionInfo);
        }

        private bool ParseVOIPPromptListVersion(string response)
        {
            return VoIPConfigQueryVersionInfoAction.ParseVOIPConfigVersionResponse(response, this, _voipPromptVersionInfo);
        }

        private bool ParseEmailNotificationVersion(string response)
        {
            return EmailNotificationConfigQueryVersionInfoAction.ParseEmailNotificationConfigVersionResponse(response, this, _emailNotificationVersionInfo);
        }
        private bool ParseInterworldLivePagingVersion(string response)
        {
            return InterworldLivePagingConfigQueryVersionInfoAction.ParseInterworldLivePagingConfigVersionResponse(response, this, _interworldLivePagingVersionInfo);
        }

        private bool ParseVTPUserListVersion(string response)
        {
            return VTPUserListQueryVersionInfoAction.ParseVTPUserListVersionResponse(response, this, _etapUserListVersionInfo);
        }

        /// <summary>
        /// The four MS1 parsers above return false for BAD. Here, an exact BAD reply is reported as
        /// parsed even when the shared parser rejects it, and the RS232 and interworld compression
        /// parsers below do the same. The comparison is case-sensitive.
        /// </summary>
        private bool ParseNurseCallConfigFileListVersion(string response)
        {
            bool parsed = NurseCallConfigFileListQueryVersionInfoAction.ParseNurseCallConfigFileListVersionResponse(response, this, _nurseCallConfigFileListVersionInfo);
            if (!parsed && response == "BAD")
            {
                parsed = true;
            }
            return parsed;
        }

        private bool ParseRS232Version(string response)
        {
            bool parsed = MS1RS232ConfigQueryVersionInfoAction.ParseResponse(response, this, _rs232VersionInfo);
            if (!parsed && response == "BAD")
            {
                parsed = true;
            }
            return parsed;
        }

        private bool ParseInterworldCompressionVersion(string response)
        {
            bool parsed = MS1InterworldCompressionConfigQueryVersionInfoAction.ParseResponse(response, this, _interworldCompressionVersionInfo);
            if (!parsed && response == "BAD")
            {
                parsed = true;
            }
            return parsed;
        }
        #region NetworkAction Members

        protected override void RunNetworkActionStateMachine()
        {
            while (State != DiscoverMS1States.Done)
            {
                switch (State)
                {
                    case DiscoverMS1States.WaitingToExecute:
                        // The lists are rebuilt every time this state runs. Each parser is added
                        // right after its command so that the indexes of the two lists stay
                        // aligned.
                        commandList = new List<string>();
                        responseParsers = new List<ParseResponseDelegate>();

                        string deviceTypeIdCommand = "QD\r\n";
                        commandList.Add(deviceTypeIdCommand);
                        responseParsers.Add(ParseMS1DeviceTypeId);

                        string firmwareVersionCommand = "QF\r\n";
                        commandList.Add(firmwareVersionCommand);
                        responseParsers.Add(ParseMS1FirmwareVersion);

                        string ftpsSupportedCommand = "QR\r\n";
                        commandList.Add(ftpsSupportedCommand);
                        responseParsers.Add(ParseMS1FTPSSupportedFlag);

                        string configVersionCommand = "QC\r\n";
                        commandList.Add(configVersionCommand);
                        responseParsers.Add(ParseMS1ConfigVersion);

                        string vtpUserListVersionCommand = "QE\r\n";
                        commandList.Add(vtpUserListVersionCommand);
                        responseParsers.Add(ParseVTPUserListVersion);

                        string ttsSequenceVersionCommand = "QT\r\n";
                        commandList.Add(ttsSequenceVersionCommand);
                        responseParsers.Add(ParseTTSSequenceListVersion);

                        string nurseCallConfigFileListVersionCommand = "QN\r\n";
                        commandList.Add(nurseCallConfigFileListVersionCommand);
                        responseParsers.Add(ParseNurseCallConfigFileListVersion);

                        string voipConfigVersionCommand = "QV\r\n";
                        commandList.Add(voipConfigVersionCommand);
                        responseParsers.Add(ParseVOIPPromptListVersion);

                        string emailNotificationConfigVersionCommand = "QM\r\n";
                        commandList.Add(emailNotificationConfigVersionCommand);
                        responseParsers.Add(ParseEmailNotificationVersion);

                        string interworldLivePagingConfigVersionCommand = "QLP\r\n";
                        commandList.Add(interworldLivePagingConfigVersionCommand);
                        responseParsers.Add(ParseInterworldLivePagingVersion);

                        string vtpAudioFileListVersionCommand = "QVTP\r\n";
                        commandList.Add(vtpAudioFileListVersionCommand);
                        responseParsers.Add(ParseVTPAudioFileListVersion);

                        string rs232ConfigVersionCommand = "QP\r\n";
                        commandList.Add(rs232ConfigVersionCommand);
                        responseParsers.Add(ParseRS232Version);
                        
                        string interworldCompressionConfigVersionCommand = "QI\r\n";
                        commandList.Add(interworldCompressionConfigVersionCommand);
                        responseParsers.Add(ParseInterworldCompressionVersion);

                        ChangeDiscoverMS1State(DiscoverMS1States.QueryingConfigurationServer);
                        break;

                    case DiscoverMS1States.QueryingConfigurationServer:
                        // On failure the state is left unchanged, so the next loop pass resends
                        // the whole batch; the loop is left only through the retry-limit check or
                        // IsFinished.
                        if (SendMultipleCommandsInOneSession(commandList, responseParsers))
                        {
                            // Clears the count used by the first phase so the scheduler query gets
                            // its own full retry allowance.
                            ResetRetryCounter();
                            ChangeDiscoverMS1State(DiscoverMS1States.QueryingScheduler);
                        }
                        break;

                    case DiscoverMS1States.QueryingScheduler:
                        // Assigned on every pass, so a retry of this phase also uses the scheduler
                        // port.
                        Port = MS1ServersSocketProtocol.SchedulerPort;
                        // Success ends the action: the state becomes Done and Finished is set.
                        if ( QueryScheduleVersion() )
                        {
                            ResetRetryCounter();
                            ChangeDiscoverMS1State(DiscoverMS1States.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        break;
                }
                // The comparison is strictly greater than: with a limit of 3, the action stops
                // only when RetryCount reaches 4. An existing FailedDestinationOffline status is
                // kept as the reason instead of adding FailedTooManyRetries.
                if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit )
                {
                    if ( IsStatusBitSet(NetworkActionStatus.FailedDestinationOffline) == false )
                        SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                    SetStatusBit(NetworkActionStatus.Finished);
                }
                // The retry-limit path does not move the state to Done, so this check is what ends
                // the loop there.
                if (IsFinished)
                    return;
            }
        }

        #endregion

        #region Utility Methods

        private void ChangeDiscoverMS1State(DiscoverMS1States newState)
        {
            _discoverMS1State = newState;
        }
        #endregion

        #endregion
    }
}
