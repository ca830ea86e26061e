/*
 * Base for actions that talk to device servers through a short line-based ASCII TCP session. Each
 * send opens a new connection to IP and Port, which subclasses must set first. After connecting,
 * it answers a GUID challenge through GenerateNonce, writes commands and hands each reply line to
 * a parser delegate. It ends the session with ".\r\n". Every send raises RetryCount, and subclass
 * state machines compare RetryCount with the retry limit. Connection and stream errors do not
 * propagate; they turn into a false result. The static Extract helpers turn hex tokens from
 * replies into numbers, times and flags.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using Teltetia.Devices;
using Teltetia.Encryption;
using Teltetia.Network.Settings;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
    public abstract class TCPSocketProtocolAction : NetworkAction
    {
        /// <summary>
        /// Receives one reply line, which can be null, and returns true when it counts as an answer
        /// that should end retrying.
        /// </summary>
        protected delegate Boolean ParseResponseDelegate(String response);

        /// <summary>
        /// The one-word replies of the device servers, and the line end every command carries.
        /// </summary>
        protected const String OK = "OK";
        protected const String FAILED = "FAILED";
        protected const String BAD = "BAD";
        protected const String RETURN_NEWLINE = "\r\n";

        private DeviceTypeId _device;
        private IPAddress _ip;
        private Int32 _port;

        /// <summary>
        /// Read from settings when the action is created; subclasses can change them through the
        /// protected properties before sending.
        /// </summary>
        private Int32 _tcpReadTimeout = NetworkSettingsProvider.Settings.TCPSocketReadTimeoutInMilliseconds;
        private Int32 _tcpWriteTimeout = NetworkSettingsProvider.Settings.TCPSocketWriteTimeoutInMilliseconds;

        public TCPSocketProtocolAction()
        {

        }

        public DeviceTypeId Device
        {
            get { return _device; }
            protected set { _device = value; }
        }

        public IPAddress IP
        {
            get { return _ip; }
            protected set { _ip = value; }
        }

        public Int32 Port
        {
            get { return _port; }
            protected set { _port = value; }
        }

        protected Int32 TCPSocketReadTimeoutInMilliseconds
        {
            get { return _tcpReadTimeout; }
            set { _tcpReadTimeout = value; }
        }

        protected Int32 TCPSocketWriteTimeoutInMilliseconds
        {
            get { return _tcpWriteTimeout; }
            set { _tcpWriteTimeout = value; }
        }

        /// <summary>
        /// Convenience overload that always ends the session with the ".\r\n" terminator.
        /// </summary>
        protected Boolean SendSingleCommand(String command, ParseResponseDelegate responseParser)
        {
            return SendSingleCommand(command, responseParser, true);
        }

        protected Boolean SendSingleCommand(String command, ParseResponseDelegate responseParser, Boolean closeSession)
        {
            Boolean result = false;
            String buffer = String.Empty;

            // Counted before connecting, so attempts that fail to connect still use up the retry
            // budget.
            RetryCount++;

            using (TcpClient client = new TcpClient())
            {
                try
                {
                    // On close, the socket lingers up to 5 seconds to send the final terminator
                    // line.
                    client.LingerState = new LingerOption(true, 5);
                    // Disables Nagle buffering so each short command line goes out at once instead
                    // of waiting to be combined.
                    client.NoDelay = true;
                    client.ReceiveBufferSize = 2000;
                    client.SendBufferSize = 2000;
                    client.ReceiveTimeout = TCPSocketReadTimeoutInMilliseconds;
                    client.SendTimeout = TCPSocketWriteTimeoutInMilliseconds;
                    client.Connect(IP, Port);

                    using (NetworkStream networkStream = client.GetStream())
                    {
                        networkStream.ReadTimeout = TCPSocketReadTimeoutInMilliseconds;
                        networkStream.WriteTimeout = TCPSocketWriteTimeoutInMilliseconds;

                        using (StreamWriter writer = new StreamWriter(networkStream, Encoding.ASCII))
                        using (StreamReader reader = new StreamReader(networkStream, Encoding.ASCII))
                        {
                            // Every Write reaches the socket immediately; the reply is read
                            // straight after writing, so buffered output would never be answered.
                            writer.AutoFlush = true;
                            // The challenge exchange must come before the command, because the
                            // first line the server sends is the GUID, not the reply.
                            GenerateNonce(writer, reader);
                            writer.Write(command);

                            // With a null parser, no reply is read and the result stays false even
                            // when the command was sent.
                            if (responseParser != null)
                            {
                                try
                                {
                                    // ReadLine returns null when the server closes the connection;
                                    // that and an empty line leave the result false.
                                    buffer = reader.ReadLine();
                                    if (!String.IsNullOrEmpty(buffer))
                                    {
                                        // Strips NUL characters from both ends of the reply before
                                        // it is compared or parsed.
                                        buffer = buffer.Trim(new Char[] { '\0' });

                                        // A leading banner line is skipped and the next line is
                                        // parsed instead; that line can be null, and the shown
                                        // parsers return false for null.
                                        if (buffer.ToUpper(CultureInfo.InvariantCulture).StartsWith("CONNECTION ACCEPTED", StringComparison.Ordinal))
                                        {
                                            // skip over connection line
                                            buffer = reader.ReadLine();
                                        }

                                        if (responseParser != null)
                                        {
                                            result = responseParser(buffer);
                                        }
                                    }
                                }
                                catch (IOException ioe)
                                {
                                    // A read timeout or broken stream is only logged, and the
                                    // session still goes on to send the terminator.
                                    NetworkServiceConsole.LogToConsole(this, IP.ToString() + ":" + Port.ToString() + " --> " + ioe.ToString());
                                }
                            }

                            // When closeSession is false, the terminator is not sent, but the
                            // using blocks still close the connection.
                            if (closeSession)
                            {
                                // close write stream
                                writer.Write(".\r\n");
                            }
                        }

                        networkStream.Close();
                    }

                    client.Close();
                }
                catch (ArgumentNullException)
                {
                    result = false;
                }
                catch (SocketException)
                {
                    result = false;
                }
                catch (ArgumentOutOfRangeException)
                {
                    result = false;
                }
                catch (ObjectDisposedException)
                {
                    result = false;
                }
                catch (InvalidOperationException)
                {
                    result = false;
                }
                catch (ArgumentException)
                {
                    result = false;
                }
                catch (IOException)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Uses one connection and one challenge exchange for a whole list of commands.
        /// responseParsers is read by the same index, so it needs at least as many entries as
        /// commands. A shorter list throws ArgumentOutOfRangeException, which is caught and returns
        /// false.
        /// </summary>
        protected Boolean SendMultipleCommandsInOneSession(List<String> commands, List<ParseResponseDelegate> responseParsers)
        {
            Boolean result = false;
            String buffer = String.Empty;

            RetryCount++;

            using (TcpClient client = new TcpClient())
            {
                try
                {
                    client.LingerState = new LingerOption(true, 5);
                    client.NoDelay = true;
                    client.ReceiveBufferSize = 2000;
                    client.SendBufferSize = 2000;
                    client.ReceiveTimeout = TCPSocketReadTimeoutInMilliseconds;
                    client.SendTimeout = TCPSocketWriteTimeoutInMilliseconds;
                    client.Connect(IP, Port);

                    using (NetworkStream networkStream = client.GetStream())
                    {
                        networkStream.ReadTimeout = TCPSocketReadTimeoutInMilliseconds;
                        networkStream.WriteTimeout = TCPSocketWriteTimeoutInMilliseconds;

                        using (StreamWriter writer = new StreamWriter(networkStream, Encoding.ASCII))
                        using (StreamReader reader = new StreamReader(networkStream, Encoding.ASCII))
                        {
                            writer.AutoFlush = true;

                            GenerateNonce(writer, reader);

                            // Commands go out strictly in list order. A null parser entry sends
                            // that command without reading a reply for it.
                            for (Int32 index = 0; index < commands.Count; index++)
                            {
                                String command = commands[index];
                                ParseResponseDelegate responseParser = responseParsers[index];

                                writer.Write(command);

                                if (responseParser != null)
                                {
                                    try
                                    {
                                        buffer = reader.ReadLine();
                                        if (!String.IsNullOrEmpty(buffer))
                                        {
                                            buffer = buffer.Trim(new Char[] { '\0' });

                                            if (buffer.ToUpper(CultureInfo.InvariantCulture).StartsWith("CONNECTION ACCEPTED", StringComparison.Ordinal))
                                            {
                                                // skip over connection line
                                                buffer = reader.ReadLine();
                                            }

                                            if (responseParser != null)
                                            {
                                                // Each parsed reply overwrites result, so the return
                                                // value reflects only the last reply that was
                                                // parsed. An empty command list sends only the
                                                // terminator and returns false.
                                                result = responseParser(buffer);
                                            }
                                        }
                                    }
                                    catch (IOException ioe)
                                    {
                                        NetworkServiceConsole.LogToConsole(this, IP.ToString() + ":" + Port.ToString() + " --> " + ioe.ToString());
                                    }
                                }
                            }

                            // close write stream
                            writer.Write(".\r\n");
                        }

                        networkStream.Close();
                    }

                    client.Close();
                }
                catch (ArgumentNullException)
                {
                    result = false;
                }
                catch (SocketException)
                {
                    result = false;
                }
                catch (ArgumentOutOfRangeException)
                {
                    result = false;
                }
                catch (ObjectDisposedException)
                {
                    result = false;
                }
                catch (InvalidOperationException)
                {
                    result = false;
                }
                catch (ArgumentException)
                {
                    result = false;
                }
                catch (IOException)
                {
                    result = false;
                }
            }

            return result;
        }

        /// <summary>
        /// Answers the server's opening challenge: a GUID line goes to
        /// CryptoManager.GetEncryptedPasswordString with _challengeResponse, and the result is
        /// written back with CRLF.
        /// </summary>
        private void GenerateNonce(StreamWriter writer, StreamReader reader)
        {
            // Change our timeout to a more restricted timeout for when we wait for the first line of
            // data sent to us from the device, because that data is our randomized nonce value
            reader.BaseStream.ReadTimeout = NetworkSettingsProvider.Settings.TCPSocketNonceReadGuidTimeoutInMilliseconds;

            try
            {
                String guid = reader.ReadLine();
                Guid result;
                // If the first line is not a GUID, nothing is written and the command that follows
                // is sent anyway.
                if (Guid.TryParse(guid, out result))
                {
                    String nonce = CryptoManager.GetEncryptedPasswordString(_challengeResponse, guid);
                    writer.Write(nonce + "\r\n");
                }
            }
            catch (IOException)
            {
                // squelch
            }

            // Restores the normal read timeout so later reply reads do not use the shorter
            // challenge limit.
            reader.BaseStream.ReadTimeout = TCPSocketReadTimeoutInMilliseconds;
        }

        protected static UInt32 ExtractUInt32(String str)
        {
            UInt32 result;

            // Tokens are plain hex without a "0x" prefix: "1A" gives 26 and "FFFFFFFF" gives
            // 4294967295. "100000000" overflows and gives 0, as does any non-hex or null token.
            if (!UInt32.TryParse(str, NumberStyles.HexNumber, null, out result))
            {
                result = 0;
            }

            return result;
        }

        protected static DateTime ExtractDateTime(String str)
        {
            // An unparsable token becomes 0 before conversion, so it produces the time that
            // KermitTime maps 0 to rather than an error.
            return KermitTime.ConvertToDateTimeFromTimeT(ExtractUInt32(str));
        }

        protected static Boolean ExtractYesOrNo(String str)
        {
            // Only "Y" in either case is true; any other token is false. str must not be null.
            if (str.ToUpperInvariant() == "Y")
                return true;

            return false;
        }

        protected static Byte ExtractByte(String str)
        {
            Byte result;

            // Hex like ExtractUInt32 but limited to one byte: "FF" gives 255, while "100" or bad
            // input gives 0.
            if (!Byte.TryParse(str, NumberStyles.HexNumber, null, out result))
            {
                result = 0;
            }

            return result;
        }
    }
}
