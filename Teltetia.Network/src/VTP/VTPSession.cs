/*
 * Runs one client session of a line-based text protocol over TCP. Connect opens the socket,
 * discards the first line, sends the username, the password or hash, and the authorize command,
 * and marks the session connected only when the authorize reply parses as success. Command methods
 * build a short code plus space-separated arguments ending in CRLF and pass it to
 * SendCommandToVTPHost, which writes it and reads one reply line only when given a parser. A
 * playback is set up in order: zone list, numbered audio elements closed by an end marker, then
 * the execute request. Multi-line replies are read by the WaitForResponse and
 * WaitForPageProgressResponse methods.
 */
using System.Net;
using System.Net.Sockets;

#region using

using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using Teltetia.Framework.Xml;
using Teltetia.Network.Settings;

#endregion

namespace Teltetia.Network.VTP
{
    /// <summary>
    /// This class defines a bidirectional VTP session.
    /// </summary>
    public class VTPSession
    {
        /// <summary>
        /// Login command codes; P and H are also the prefixes that SendCommandToVTPHost masks
        /// before logging.
        /// </summary>
        private const string UsernameCommand = "U";
        private const string PasswordCommand = "P";
        private const string PasswordHashCommand = "H";
        private const string AuthorizationCommand = "A";

        /// <summary>
        /// Command codes written at the start of each line; a code with a space, such as "X S", is
        /// a code and a sub-code sent together.
        /// </summary>
        private const string ElementCommand = "E";
        private const string InteractiveModeCommand = "I";
        private const string ShowPageProgressCommand = "S";
        private const string QueryCommand = "Q";
        private const string ValidatePinCommand = "V";
        private const string BackgroundSelectionCommand = "B";
        private const string ControlHandleStateCommand = "C";
        private const string ExecuteSequencePageCommand = "X S";
        private const string ExecutePageCodeCommand = "X P";
        private const string ZoneListCommand = "Z";
        private const string ZoneStateUpdateCommand = "J";
        private const string ResetDeviceCommand = "K";
        private const string PageOriginatorCommand = "O";

        /// <summary>
        /// Auto-repeat sub-commands, each sent as "R" plus a letter.
        /// </summary>
        private const string RepeatCountCommand = "R N";
        private const string RepeatIntervalCommand = "R T";
        private const string InfinitePlaybackCommand = "R I";
        private const string QueryAutoRepeatingAnnouncements = "R L";
        private const string CancelAllAutoRepeatingAnnouncements = "R A";
        private const string CancelSpecificAutoRepeatingAnnouncement = "R C";

        private const string SystemMuteStateUpdateCommand = "M";
        private const string ResponseEncapsulationCommand = "D";

        /// <summary>
        /// Y and N serve as yes/no flags in the execute playback request; ON and OFF toggle the
        /// interactive, mute update and response encapsulation modes.
        /// </summary>
        private const string YesCommandParameter = "Y";
        private const string NoCommandParameter = "N";
        public const string OnCommandParameter = "ON";
        public const string OffCommandParameter = "OFF";

        /// <summary>
        /// Tokens that ParseLogInResponse looks for inside the authorize reply; GATE_FAIL counts as
        /// a failed login just like AUTH_FAIL.
        /// </summary>
        private const string AuthenticationFailedResponse = "AUTH_FAIL";
        private const string AuthenticationGateFailedResponse = "GATE_FAIL";
        private const string AuthenticationSuccessfulResponse = "AUTH_SUCCESS";

        /// <summary>
        /// State values that WaitForPageProgressResponse looks for in a Status reply; each maps to
        /// the matching PageProgressResponses member.
        /// </summary>
        private const string PageProgressResponseNewRequest = "PAGE_NEW_REQ";
        private const string PageProgressResponseDuplicateId = "PAGE_DUPLICATE_ID";
        private const string PageProgressResponseActive = "PAGE_ACTIVE";
        private const string PageProgressResponseFailed = "PAGE_FAILED";
        private const string PageProgressResponseCancelled = "PAGE_CANCELLED";
        private const string PageProgressResponseComplete = "PAGE_COMPLETE";
        private const string PageProgressResponseOverridden = "PAGE_OVERRIDDEN";
        private const string PageProgressResponseTimeout = "PAGE_TIMEOUT";
        private const string PageProgressResponseTruncated = "PAGE_TRUNCATED";
        private const string PageProgressResponseAutoRepeatWaiting = "PAGE_AR_WAITING_FOR_REPEAT_INTERVAL";
        private const string PageProgressResponseAutoRepeatComplete = "PAGE_AR_COMPLETE";

        /// <summary>
        /// Field Username stores the username of the user being connected to.
        /// </summary>
        private string _username;

        /// <summary>
        /// Field Password stores the password to validate the user being connected to.
        /// </summary>
        private string _password;

        /// <summary>
        /// Field Host stores the IP address of the host.
        /// </summary>
        private IPAddress _host;

        /// <summary>
        /// Field port stores the port number.
        /// </summary>
        private int _port;

        /// <summary>
        /// Set true only after a successful authorize in Connect. Disconnect clears it, and each
        /// WaitForResponse call made while connected refreshes it from the socket's Connected flag.
        /// </summary>
        private bool _isConnected;
        /// <summary>
        /// Set only by ParseLogInResponse: true on AUTH_FAIL or GATE_FAIL, false on AUTH_SUCCESS,
        /// and unchanged if the reply holds neither.
        /// </summary>
        private bool _authenticationFailed;

        /// <summary>
        /// Created by Connect and closed by Disconnect; the reader and writer both wrap the same
        /// NetworkStream of this client.
        /// </summary>
        private TcpClient _tcpClient;
        private StreamWriter _writer;
        private StreamReader _reader;

        

        /// <summary>
        /// Initializes a new instance of the <see cref="VTPSession"/> class.
        /// </summary>
        /// <param name="host">Host name of VTP host.</param>
        /// <param name="port">Port of VTP host.</param>
        /// <param name="username">Username for VTP session.</param>
        /// <param name="password">Password for VTP session.</param>
        public VTPSession(IPAddress host, int port, string username, string password)
        {
            Host = host;
            Port = port;
            UserName = username;
            Password = password;
        }

        /// <summary>
        /// Gets the address of the VTP host.
        /// </summary>
        public IPAddress Host
        {
            get { return _host; }
            private set { _host = value; }
        }

        /// <summary>
        /// Gets or sets the port number of the VTP host.
        /// </summary>
        public int Port
        {
            get { return _port; }
            private set { _port = value; }
        }

        /// <summary>
        /// Gets or sets the password for the VTP session.
        /// </summary>
        public string Password
        {
            get { return _password; }
            private set { _password = value; }
        }

        /// <summary>
        /// Gets or sets the username for the VTP session.
        /// </summary>
        public string UserName
        {
            get { return _username; }
            private set { _username = value; }
        }

        public bool IsConnected
        {
            get { return _isConnected; }
            private set { _isConnected = value; }
        }

        private TcpClient TCPClient
        {
            get { return _tcpClient; }
            set { _tcpClient = value; }
        }

        private StreamReader Reader
        {
            get { return _reader; }
            set { _reader = value; }
        }

        private StreamWriter Writer
        {
            get { return _writer; }
            set { _writer = value; }
        }

        public bool AuthenticationFailed
        {
            get { return _authenticationFailed; }
            private set { _authenticationFailed = value; }
        }

        /// <summary>
        /// Logs in with the plain password command rather than the hash command.
        /// </summary>
        public bool Connect()
        {
            return Connect(false);
        }

        public bool Connect(bool useHash)
        {
            bool success = false;

            // An already connected session returns false without opening another socket.
            if (IsConnected == false)
            {
                success = true;

                TCPClient = new TcpClient();
                try
                {
                    // Sets a 5-second linger on close, turns off Nagle so short command lines go
                    // out at once, uses 2000-byte buffers and the configured receive timeout, all
                    // before connecting.
                    TCPClient.LingerState = new LingerOption(true, 5);
                    TCPClient.NoDelay = true;
                    TCPClient.ReceiveBufferSize = 2000;
                    TCPClient.SendBufferSize = 2000;
                    TCPClient.ReceiveTimeout = NetworkSettingsProvider.Settings.TCPSocketReadTimeoutInMilliseconds;
                    TCPClient.Connect(Host, Port);
                }
                catch (ArgumentNullException) { success = false; }
                catch (SocketException) { success = false; }
                catch (ArgumentOutOfRangeException) { success = false; }
                catch (ObjectDisposedException) { success = false; }

                // If one of the connection exceptions above was caught, no stream, reader or
                // writer is created and false is returned.
                if (success)
                {
                    NetworkStream clientStream = TCPClient.GetStream();
                    clientStream.ReadTimeout = NetworkSettingsProvider.Settings.TCPSocketReadTimeoutInMilliseconds; //In case we get stuck when connecting
                    clientStream.WriteTimeout = NetworkSettingsProvider.Settings.TCPSocketWriteTimeoutInMilliseconds;
                    // ASCII is used in both directions; the reader and writer share one stream, so
                    // the timeouts set on it govern both.
                    Writer = new StreamWriter(clientStream, Encoding.ASCII);
                    Reader = new StreamReader(clientStream, Encoding.ASCII);

                    try
                    {
                        Reader.ReadLine(); //Needed to read 'trash' response in the Reader...
                    }
                    catch (IOException)
                    {
                        // If the first line does not arrive within the read timeout, the socket is
                        // closed and the login is abandoned.
                        TCPClient.Close();
                        return false;
                    }
                    // Reset so that only a completed login below reports true.
                    success = false;

                    // The username and password commands have no reply parser, so they fail only
                    // if the write throws; the reply to the authorize command alone decides the
                    // login.
                    if (SendCommandToVTPHost("U " + UserName + "\r\n")) //Send the username...
                    { //Now handle the password...
                        string passwordCmd = PasswordCommand;
                        if (useHash) //Use hash if necessary
                        {
                            passwordCmd = PasswordHashCommand;
                        }

                        if (SendCommandToVTPHost(passwordCmd + " " + Password + "\r\n") == true) //Send the password
                        {
                            // If authorize fails, IsConnected stays false, so a later Connect call
                            // creates a new client.
                            if (SendCommandToVTPHost("A\r\n", ParseLogInResponse) == true) // Send the authorize command
                            {
                                success = true;
                                IsConnected = true;
                            }
                        }
                    }
                }
            }

            return success;
        }

        /// <summary>
        /// Does nothing when not connected; otherwise it closes the reader, the writer and then the
        /// client.
        /// </summary>
        public bool Disconnect()
        {
            if (IsConnected)
            {
                // The result of this send is ignored; a write failure only raises
                // CommandTxExceptionRaised, and the objects are closed anyway.
                SendCommandToVTPHost(".\r\n");

                if (Reader != null)
                {
                    // Closing the reader also closes the shared NetworkStream underneath it.
                    Reader.Close();
                }

                if (Writer != null)
                {
                    Writer.Close();
                }

                if (TCPClient != null)
                {
                    TCPClient.Close();
                }

                IsConnected = false;
            }

            return true; //Always return true - these session objects are very short lived so no need to worry if the session is already closed, i.e. only one #### command sent to the server anyway so the session would already be closed here.
        }

        /// <summary>
        /// Zone ids are written as decimal numbers after the code, e.g. zones 3 and 12 give "Z 3
        /// 12"; an empty list sends a bare "Z".
        /// </summary>
        public bool SpecifyZoneList(List<byte> zones)
        {
            if (IsConnected)
            {
                var builder = new StringBuilder();
                foreach (Byte zoneId in zones)
                {
                    builder.Append(" " + zoneId);
                }

                return (SendCommandToVTPHost(ZoneListCommand + builder + "\r\n"));
            }

            return false;
        }

        /// <summary>
        /// Elements are numbered from 0 and closed by an end marker carrying the count, e.g. two
        /// files give "E 0 e a", "E 1 e b", "E 2 z"; an empty list sends only "E 0 z".
        /// </summary>
        public bool SpecifyAudioFileList(List<string> audioFileNameAndFullPaths)
        {
            int elementNumber = 0;

            if (IsConnected)
            {
                foreach (string audioFileNameAndFullPath in audioFileNameAndFullPaths)
                {
                    // The first failed element stops the list with false, and no end marker is
                    // sent.
                    if (SpecifyIndividualAudioFileElement(elementNumber, audioFileNameAndFullPath) == false)
                    {
                        return false;
                    }

                    ++elementNumber;
                }

                if (SpecifyEndOfElementList(elementNumber) == false)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// The path is sent exactly as given after the element number and "e", e.g. element 1 and
        /// a.wav give "E 1 e a.wav".
        /// </summary>
        public bool SpecifyIndividualAudioFileElement(int elementNumber, string audioFileNameAndFullPath)
        {
            if (IsConnected)
            {
                string elementCommand = "E " + elementNumber + " e " + audioFileNameAndFullPath + "\r\n";

                return (SendCommandToVTPHost(elementCommand));
            }

            return false;
        }

        /// <summary>
        /// The end marker reuses the element command with the next unused number and "z".
        /// </summary>
        public bool SpecifyEndOfElementList(int elementNumber)
        {
            return IsConnected && SendCommandToVTPHost("E " + elementNumber + " z\r\n");
        }
        
        /// <summary>
        /// Sends "R N" with the count, e.g. 3 gives "R N 3"; the interval method below sends "R T"
        /// the same way.
        /// </summary>
        public bool SpecifyRepetitionCount(int repetitionCount)
        {
            return IsConnected && SendCommandToVTPHost(RepeatCountCommand + " " + repetitionCount + "\r\n");
        }

        public bool SpecifyRepetitionInterval(int repetitionInterval)
        {
            return IsConnected && SendCommandToVTPHost(RepeatIntervalCommand + " " + repetitionInterval + "\r\n");
        }

        public bool SpecifyInfinitePlayback()
        {
            return IsConnected && SendCommandToVTPHost(InfinitePlaybackCommand + "\r\n");
        }

        /// <summary>
        /// A literal 0 is always sent as a fifth field after the four ids, e.g. "O 1 2 3 4 0".
        /// </summary>
        public bool SpecifyRequestOriginator(byte worldId, byte deviceType, byte deviceId, byte componentId)
        {
            return IsConnected && SendCommandToVTPHost(PageOriginatorCommand + " " + worldId + " " + deviceType + " " + deviceId +
                                                       " " + componentId + " " + 0 + "\r\n");
        }

        /// <summary>
        /// Example: preambles on, priority 5, id 42, queued and not TTS gives "X S Y 5 42 Y N"; the
        /// fields go in the order preamble, priority, id, queue, TTS.
        /// </summary>
        public bool SendExecutePlaybackRequest(bool playPreambles, byte pagingPriority, uint id, bool queue, bool isTTSSequence = false)
        {
            if (IsConnected)
            {
                string isPreamble = NoCommandParameter;
                if (playPreambles)
                {
                    isPreamble = YesCommandParameter;
                }

                string queueMessage = YesCommandParameter;
                if (queue == false)
                {
                    queueMessage = NoCommandParameter;
                }

                string isTts = NoCommandParameter;
                if (isTTSSequence == true)
                {
                    isTts = YesCommandParameter;
                }

                return (SendCommandToVTPHost(ExecuteSequencePageCommand + " " + isPreamble + " " + pagingPriority +
                                             " " +
                                             id + " " + queueMessage + " " + isTts + "\r\n"));
            }
            return false;
        }

        /// <summary>
        /// The page code number comes before the id, e.g. page code 7 and id 42 give "X P 7 42".
        /// </summary>
        public bool SendPageCodePlaybackRequest(uint id, ushort pageCodeNo)
        {
            return (IsConnected && SendCommandToVTPHost(ExecutePageCodeCommand + " " + pageCodeNo + " " + id.ToString() + "\r\n"));
        }

        /// <summary>
        /// Unlike the playback methods, this method and the mode and generic senders below do not
        /// check IsConnected before writing.
        /// </summary>
        public bool SendQueryCommand(string argument)
        {
            return (SendCommandToVTPHost(QueryCommand + " " + argument + "\r\n"));
        }

        public bool SendResetDeviceCommand(string argument)
        {
            return (SendCommandToVTPHost(ResetDeviceCommand + " " + argument + "\r\n"));
        }

        /// <summary>
        /// Sends "I ON" or "I OFF"; the mute update and response encapsulation methods below follow
        /// the same ON/OFF pattern with M and D.
        /// </summary>
        public bool InteractiveMode(bool on)
        {
            string interactiveModeParameter = OffCommandParameter;

            if (on)
                interactiveModeParameter = OnCommandParameter;

            return (SendCommandToVTPHost(InteractiveModeCommand + " " + interactiveModeParameter + "\r\n"));
        }

        public bool SystemMuteUpdateMode(bool on)
        {
            string mode = OffCommandParameter;

            if(on)
                mode = OnCommandParameter;

            return (SendCommandToVTPHost(SystemMuteStateUpdateCommand + " " + mode + "\r\n"));
        }

        public bool ResponseEncapsulationMode(bool on)
        {
            string mode = OffCommandParameter;

            if (on)
                mode = OnCommandParameter;

            return (SendCommandToVTPHost(ResponseEncapsulationCommand + " " + mode + "\r\n"));
        }

        /// <summary>
        /// The char is concatenated with the argument as "c argument" plus CRLF, so any
        /// single-character code can be sent.
        /// </summary>
        public bool SendGenericCommand(char command, string argument)
        {
            return (SendCommandToVTPHost(command + " " + argument + "\r\n"));
        }

        public bool ZoneStateUpdateMode(string argument)
        {
            return (SendCommandToVTPHost(ZoneStateUpdateCommand + " " + argument + "\r\n"));
        }

        public bool ShowPageProgress(string argument)
        {
            return (SendCommandToVTPHost(ShowPageProgressCommand + " " + argument + "\r\n"));
        }

        /// <summary>
        /// Each step runs only if the previous one returned true; commands already sent are not
        /// withdrawn when a later step fails.
        /// </summary>
        public bool SendCompletePlaybackRequest(List<byte> zones, List<string> audioFileNameAndFullPaths, uint id, bool playPreambles, byte pagingPriority,
                                                bool queue = true, bool isTTSSequence = false)
        {
            if((IsConnected) &&
                (SpecifyZoneList(zones)) &&
                (SpecifyAudioFileList(audioFileNameAndFullPaths)) &&
                (SendExecutePlaybackRequest(playPreambles, pagingPriority, id, queue, isTTSSequence)))
                {
                    return true;
                }

            return false;
        }

        /// <summary>
        /// Reads lines until a non-empty line ends with the pattern, ignoring case. Blank lines do
        /// not end the loop; a null line from a closed stream ends it.
        /// </summary>
        public string WaitForResponse(string endStringPattern)
        {
            if (IsConnected)
            {
                try
                {
                    // Reads use the stream read timeout set in Connect; a timeout surfaces as
                    // IOException and yields an empty string.
                    if (TCPClient.GetStream() != null)
                    {
                        try
                        {
                            var response = new StringBuilder();

                            //Take each carriage-return delimited line from the stream until a response is received...
                            string line;

                            do
                            {
                                line = Reader.ReadLine();
                                if (line == null)
                                {
                                    break;
                                }
                                // Every line is kept with a line break appended, blank lines
                                // included, so the result is the full multi-line reply.
                                response.AppendLine(line);
                            } while (string.IsNullOrEmpty(line) ||
                                     (line.EndsWith(endStringPattern, StringComparison.OrdinalIgnoreCase) == false));

                            return response.ToString();
                        }
                        catch (OutOfMemoryException) {}
                        catch (IOException) {}
                    }
                }
                catch (ObjectDisposedException) {}
                catch (InvalidOperationException) {}
                finally
                {
                    // Runs on every path, including a successful return, so a dropped connection
                    // clears IsConnected.
                    IsConnected = _tcpClient.Connected;
                }
            }

            return string.Empty;
        }

        /// <summary>
        /// Works like the single-argument overload, but applies the given read timeout for this
        /// call only and restores the previous one afterwards.
        /// </summary>
        public string WaitForResponse(int timeoutInMilliseconds, string endStringPattern)
        {
            if (IsConnected)
            {
                try
                {
                    NetworkStream stream = TCPClient.GetStream();
                    if (stream != null)
                    {
                        int currentReadTimeoutInMilliseconds = stream.ReadTimeout;

                        try
                        {
                            var response = new StringBuilder();

                            //Take each carriage-return delimited line from the stream until a response is received...
                            stream.ReadTimeout = timeoutInMilliseconds;

                            string line;
                            int readInt;

                            do
                            {
                                // Reading one character first detects end of stream (-1) before
                                // ReadLine; the StreamReader may serve that character from its
                                // buffer without touching the socket.
                                readInt = Reader.Read();
                                if (readInt < 0)
                                {
                                    break;
                                }

                                line = Reader.ReadLine();

                                // The first character is put back in front of the rest of the
                                // line, e.g. 'O' and "K" give "OK".
                                line = String.Format("{0}{1}", Convert.ToChar(readInt), line);
                                response.AppendLine(line);
                            } while (string.IsNullOrEmpty(line) ||
                                     (line.EndsWith(endStringPattern, StringComparison.OrdinalIgnoreCase) == false));

                            return response.ToString();
                        }
                        catch (OutOfMemoryException) {}
                        catch (IOException) {}
                        finally
                        {
                            // Restored even when reading fails, so later reads use the earlier
                            // timeout again.
                            stream.ReadTimeout = currentReadTimeoutInMilliseconds;
                        }
                    }
                }
                catch (ObjectDisposedException) {}
                catch (InvalidOperationException) {}
                finally
                {
                    IsConnected = _tcpClient.Connected;
                }
            }

            return string.Empty;
        }

        public PageProgressResponses WaitForPageProgressResponse(out string response)
        {
            // A timeout of -1 makes the stream wait without limit.
            return WaitForPageProgressResponse(-1, out response);
        }

        /// <summary>
        /// Returns None when not connected, when the stream can't be obtained, on a read error or
        /// timeout, or when no known state appears. Unlike WaitForResponse, it does not update
        /// IsConnected.
        /// </summary>
        public PageProgressResponses WaitForPageProgressResponse(int timeoutInMilliseconds, out string response)
        {
            response = string.Empty;
            var line = string.Empty;

            if (IsConnected)
            {
                NetworkStream stream = null;
                try
                {
                    stream = TCPClient.GetStream();
                }
                catch (ObjectDisposedException) {}
                catch (InvalidOperationException) {}

                if (stream != null)
                {
                    int currentReadTimeoutInMilliseconds = stream.ReadTimeout;

                    try
                    {
                        stream.ReadTimeout = timeoutInMilliseconds;

                        while (true)
                        {
                            line = Reader.ReadLine();
                            if (line == null)
                            {
                                break;
                            }

                            // Non-empty lines are joined with no separator until one ends with
                            // </Status> or the stream ends.
                            if (!string.IsNullOrEmpty(line))
                            {
                                response += line;
                                if (line.EndsWith("</Status>", StringComparison.OrdinalIgnoreCase))
                                {
                                    //A proper tag was received
                                    break;
                                }
                            }
                        }
                    }
                    catch (OutOfMemoryException) { return PageProgressResponses.None;}
                    catch (IOException) { return PageProgressResponses.None;}
                    finally
                    {
                        // Restored before the method returns, including on the None returns from
                        // the catch blocks.
                        stream.ReadTimeout = currentReadTimeoutInMilliseconds;
                    }

                    if (response == null)
                    {
                        return PageProgressResponses.Failed;
                    }

                    // Splitting on angle brackets turns
                    // "<Status><State>PAGE_ACTIVE</State></Status>" into "Status", "State",
                    // "PAGE_ACTIVE", "/State", "/Status"; the first token equal to a known state
                    // decides the result.
                    string[] tags = response.Split(new[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);
                    foreach (string tag in tags)
                    {
                        switch (tag)
                        {
                            case PageProgressResponseActive:
                                return PageProgressResponses.Active;
                            case PageProgressResponseComplete:
                                return PageProgressResponses.Complete;
                            case PageProgressResponseDuplicateId:
                                return PageProgressResponses.DuplicateId;
                            case PageProgressResponseCancelled:
                                return PageProgressResponses.Cancelled;
                            case PageProgressResponseFailed:
                                return PageProgressResponses.Failed;
                            case PageProgressResponseNewRequest:
                                return PageProgressResponses.NewRequest;
                            case PageProgressResponseOverridden:
                                return PageProgressResponses.Overridden;
                            case PageProgressResponseTimeout:
                                return PageProgressResponses.Timeout;
                            case PageProgressResponseTruncated:
                                return PageProgressResponses.Truncated;
                            case PageProgressResponseAutoRepeatWaiting:
                                return PageProgressResponses.AutoRepeatWaiting;
                            case PageProgressResponseAutoRepeatComplete:
                                return PageProgressResponses.AutoRepeatComplete;
                        }
                    }
                }
            }
            return PageProgressResponses.None;
        }

        /// <summary>
        /// Returns the deserialized list, or null when not connected; the reply is read up to the
        /// closing AutoRepeatMessageList tag.
        /// </summary>
        public AutoRepeatMessageList QueryActiveAutoRepeatMessageList()
        {
            if (IsConnected)
            {
                return GenericXmlStreamer.DeserializeXml<AutoRepeatMessageList>(
                    SendCommandToVTPHostWithMultiLineResponse(QueryAutoRepeatingAnnouncements + "\r\n",
                                                              "</AutoRepeatMessageList>"));
            }
            return null;
        }

        public bool CancelAllRepeatingAnnouncements()
        {
            return SendCommandToVTPHost(CancelAllAutoRepeatingAnnouncements + "\r\n");
        }

        /// <summary>
        /// For example, id 42 sends "R C 42".
        /// </summary>
        public bool CancelRepeatingAnnouncement(uint id)
        {
            return SendCommandToVTPHost(CancelSpecificAutoRepeatingAnnouncement + " " + id + "\r\n");
        }

        /// <summary>
        /// Only replies that start with the exact XML prefix are examined. Tokens are scanned in
        /// order, and the first success or failure token decides; anything else, including a null
        /// or empty reply, returns false.
        /// </summary>
        private bool ParseLogInResponse(string response)
        {
            if (String.IsNullOrEmpty(response) == false)
            {
                if (response.StartsWith("<?xml version=\"1.0\"?><Status Command=\"A\"><State>", StringComparison.Ordinal)) //real response string should look like this: <?xml version="1.0"?><Status Command="A"><State>AUTH_SUCCESS</State></Status>
                {
                    string[] tokens = response.Split(new[] { '<', '>' }, StringSplitOptions.RemoveEmptyEntries);

                    foreach (string token in tokens)
                    {
                        if (token == AuthenticationSuccessfulResponse)
                        {
                            AuthenticationFailed = false;
                            return true; //Successful authentication!
                        }

                        if (token == AuthenticationFailedResponse || token == AuthenticationGateFailedResponse)
                        {
                            AuthenticationFailed = true;
                            return false; //Failed attempt!
                        }
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// A parser receives the single reply line read after a command and returns whether that
        /// reply means success.
        /// </summary>
        protected delegate bool ParseResponseDelegate(string response);

        /// <summary>
        /// Raised synchronously with EventArgs.Empty after a write or reply read fails; the
        /// exception itself is only logged, not passed on.
        /// </summary>
        public event EventHandler CommandTxExceptionRaised;
        

        /// <summary>
        /// Sends without reading a reply, so true means only that the write did not throw.
        /// </summary>
        private bool SendCommandToVTPHost(string command)
        {
            return SendCommandToVTPHost(command, null);
        }

        /// <summary>
        /// Writes the command, then reads and parses one reply line only when a parser is given.
        /// Returns false on any caught failure, on an empty reply, or when the parser rejects the
        /// reply.
        /// </summary>
        private bool SendCommandToVTPHost(string command, ParseResponseDelegate responseParser)
        {
            bool success = false;
            var response = string.Empty;
            Exception exceptionToRaise = null;

            //First send the command...
            bool continueWithResponse = true;
            try
            {
                Writer.AutoFlush = true; //Need to have auto flush on to bypass the 'commit'/flush() step
                Writer.Write(command);

                string loggedCommand = command;
                if (command != null &&
                    (command.StartsWith(PasswordCommand + " ", StringComparison.Ordinal) ||
                     command.StartsWith(PasswordHashCommand + " ", StringComparison.Ordinal)))
                {
                    // Password and hash commands keep only their two-character prefix in the log,
                    // e.g. "P abc" is logged as "P ****".
                    loggedCommand = command.Substring(0, 2) + "****";
                }
                Console.WriteLine("Wrote: " + loggedCommand);
            }
            catch (ObjectDisposedException ex)
            {
                // A failed write skips the reply read entirely and leaves success false.
                continueWithResponse = false;

                NetworkServiceConsole.LogToConsole(this, Host + ":" + Port + " --> " + ex);
                exceptionToRaise = ex;
            }
            catch (NotSupportedException ex2)
            {
                continueWithResponse = false;

                NetworkServiceConsole.LogToConsole(this, Host + ":" + Port + " --> " + ex2);
                exceptionToRaise = ex2;
            }
            catch (IOException ex3)
            {
                continueWithResponse = false;

                NetworkServiceConsole.LogToConsole(this, Host + ":" + Port + " --> " + ex3);
                exceptionToRaise = ex3;
            }

            if (continueWithResponse)
            {
                try
                {
                    //Some responses are "standard" responses because the response does not depend on
                    //the command parameter... just evaluate the response to see if it was successful...
                    if (responseParser != null)
                    {
                        // Only one line is read, so a reply spanning several lines leaves the rest
                        // for later reads.
                        response = Reader.ReadLine();
                        Console.WriteLine("Read: " + response);

                        if (string.IsNullOrEmpty(response) == false)
                        {
                            // NUL characters at either end are stripped before the reply is
                            // checked.
                            response = response.Trim('\0');
                            // A "CONNECTION ACCEPTED" greeting in any letter case is skipped, and
                            // the parser sees the next line instead, which may be null.
                            if (response.ToUpper(CultureInfo.InvariantCulture).StartsWith("CONNECTION ACCEPTED",
                                                                                  StringComparison.Ordinal))
                            {
                                response = Reader.ReadLine(); //Ignore the connection accepted message - read the next line
                                Console.WriteLine("Read: " + response);
                            }

                            success = responseParser(response);
                        }
                    }
                    else
                    {
                        success = true;
                    }
                }

                catch (IOException ex)
                {
                    NetworkServiceConsole.LogToConsole(this, Host + ":" + Port + " --> " + ex);
                    exceptionToRaise = ex;
                }
            }

            //If an exception occurred, notify the listeners...
            if (exceptionToRaise != null)
            {
                if (CommandTxExceptionRaised != null)
                {
                    CommandTxExceptionRaised(this, EventArgs.Empty);
                }
            }
            return success;
        }

        private string SendCommandToVTPHostWithMultiLineResponse(string command, string endOfResponse)
        {
            if (IsConnected)
            {
                // The send result is not checked; the reply is read either way.
                SendCommandToVTPHost(command);
                return WaitForResponse(endOfResponse);
            }
            return null;
        }
    }
}
