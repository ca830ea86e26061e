/*
 * Runs one TCP tunnel to a gateway in a remote world on its own thread. After an optional nonce
 * challenge, it asks the far end for its device identity. It then loops reading the stream,
 * feeding each byte to a framing decoder. The decoder yields tunneled packets, which go to
 * KermitPacketReceiver, or the identity reply, which raises the connected or device-mismatch
 * event. Outgoing frames come from the transmit, protocol and request methods and all pass through
 * one locked writer. StopInterworldSocketManager sets the state to Closing and signals the wait
 * handle so the loop can end.
 */
using System;
using System.Net.Sockets;
using System.Security.Principal;
using System.Threading;
using Teltetia.Network.IP;
using Teltetia.Network.Protocols;
using Teltetia.Network.Services;
using Teltetia.Network.Services.Interworld;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.BinaryUtils;
using System.Text;
using Teltetia.Encryption;
using Teltetia.Devices;
using System.IO;

namespace Teltetia.Network.Services.Interworld
{
    internal class InterworldSocketManager : NetworkThread
    {
        private enum InterworldSocketManagerState
        {
            CheckingSocketConnection,
            ReadingFromSocket,
            Closing
        }

        /// <summary>
        /// States of the one-byte-at-a-time decoder in ProcessIncomingByteFromSocket. Its size,
        /// position and buffer fields persist between reads, so one frame may span several socket
        /// reads.
        /// </summary>
        private enum DecodeState
        {
            StartOfPacket,
            GettingSize,
            GettingOpCode,
            GettingCheckSum,
            GettingData,
            GettingDeviceTypeId
        }

        public event IPAddressDeviceMismatchHandler InterworldSocketDeviceMismatch;

        public event EventHandler InterworldSocketError;

        public event EventHandler InterworldSocketConnected;
        
        public event EventHandler InterworldSocketDisconnected;


        /// <summary>
        /// Upper bound for a single socket read. Longer frames are completed over later reads.
        /// </summary>
        private const int ReadBufferSizeInBytes = 2000;

        private NetworkStream _networkStream;

        /// <summary>
        /// Starts in ReadingFromSocket. Only StopInterworldSocketManager moves it to Closing, which
        /// ends the run loop.
        /// </summary>
        private InterworldSocketManagerState _interworldSocketManagerState = InterworldSocketManagerState.ReadingFromSocket;

        private InterworldTunnelableProtocols _protocolBitMask;
        
        private byte[] _receivedPacket;

        private byte _world;

        /// <summary>
        /// Fixed when the manager is constructed.
        /// </summary>
        private DateTime _timeOfConnectionAttempt = System.DateTime.Now;

        DecodeState _decodeState;
        UInt16 _dataSize;
        /// <summary>
        /// Holds the two size bytes while GettingSize runs. Element 0 also serves as the
        /// previous-byte marker checked for 0xFE before a 0xFF is taken as a frame start.
        /// </summary>
        byte[] _last4Bytes = new byte[4];
        /// <summary>
        /// Escaped body of a data frame, sized _dataSize - 1 because the size field also counts the
        /// opcode byte.
        /// </summary>
        byte[] _buffer = null;
        int _position = 0;
        int _bufferPosition = 0;

        private DeviceTypeId _remoteDevice;
        private DeviceTypeId _interworldTunnelDevice;
        
        private object _interworldSocketLock = new object();

        public InterworldSocketManager(byte world, DeviceTypeId interworldTunnelDevice, NetworkStream networkStream)
        {
            this.World = world;
            this.InterworldTunnelDevice = interworldTunnelDevice;
            this.NetworkStream = networkStream;
        }

        public byte World
        {
            get
            {
                return this._world;
            }
            private set
            {
                this._world = value;
            }
        }

        public NetworkStream NetworkStream
        {
            get
            {
                return this._networkStream;
            }
            private set
            {
                this._networkStream = value;
            }
        }

        public InterworldTunnelableProtocols ProtocolMask
        {
            get
            {
                return this._protocolBitMask;
            }
            private set
            {
                this._protocolBitMask = value;
            }
        }

        public DateTime TimeOfConnectionAttempt
        {
            get
            {
                return this._timeOfConnectionAttempt;
            }
        }

        public DeviceTypeId RemoteGatewayDevice
        {
            get
            {
                return this._remoteDevice;
            }
        }

        private byte[] ReceivedPacket
        {
            get
            {
                return this._receivedPacket;
            }
            set
            {
                this._receivedPacket = value;
            }
        }

        public DeviceTypeId InterworldTunnelDevice
        {
            get
            {
                return _interworldTunnelDevice;
            }
            set
            {
                _interworldTunnelDevice = value;
            }
        }

        protected override void RunThread(object state)
        {
            try
            {
                base.RunThread(state);
                _thread.Name = "Interworld Socket Manager For World: " + this.World + " " + this.InterworldTunnelDevice.ToString();

                byte[] readBuffer = new byte[ReadBufferSizeInBytes];
                // A finite timeout bounds the wait for the optional nonce line; the read loop
                // later switches to an infinite timeout.
                NetworkStream.ReadTimeout = NetworkSettingsProvider.Settings.TCPSocketNonceReadGuidTimeoutInMilliseconds;
                StreamWriter sw = new StreamWriter(NetworkStream, Encoding.ASCII);
                StreamReader sr = new StreamReader(NetworkStream, Encoding.ASCII);

                try
                {
                    string nonceGuid = sr.ReadLine();
                    Guid temp;
                    // Only a line that parses as a GUID is answered. Any other line, or an
                    // IOException such as a read timeout, skips the challenge and carries on.
                    if (Guid.TryParse(nonceGuid, out temp))
                    {
                        //The remote device has requested that we use a nonceGuid
                        string response = CryptoManager.GetEncryptedPasswordString(_challengeResponse, nonceGuid);
                        sw.AutoFlush = true;
                        sw.Write(response + "\r\n");
                    }
                }
                catch (IOException)
                {
                }
                

                // Sends opcode 0x04. The reply is decoded in GettingDeviceTypeId and picks between
                // the connected and device-mismatch events.
                RequestInterworldSocketDeviceTypeId();


                while (_interworldSocketManagerState != InterworldSocketManagerState.Closing)
                {
                    switch (_interworldSocketManagerState)
                    {

                        case InterworldSocketManagerState.ReadingFromSocket:

                            NetworkStream.ReadTimeout = System.Threading.Timeout.Infinite;

                            bool beginReadError = false;
                            IAsyncResult iAsyncResult = null;

                            try
                            {
                                // The callback only signals the wait handle. This thread then
                                // blocks on it and finishes the read with EndRead itself.
                                iAsyncResult = NetworkStream.BeginRead(readBuffer, 0, ReadBufferSizeInBytes, new AsyncCallback(OnDataReadFromSocket), null);
                            }
                            catch (ArgumentNullException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "BeginRead: " + error.ToString());
                                beginReadError = true;
                            }
                            catch (ArgumentOutOfRangeException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "BeginRead: " + error.ToString());
                                beginReadError = true;
                            }
                            catch (IOException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "BeginRead: " + error.ToString());
                                beginReadError = true;
                            }
                            catch (ObjectDisposedException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "BeginRead: " + error.ToString());
                                beginReadError = true;
                            }

                            // After a failed read, the error event is raised and the thread waits
                            // for the next signal, such as the one from
                            // StopInterworldSocketManager. The break leaves only the switch; the
                            // while test ends the loop once the state is Closing.
                            if (beginReadError)
                            {
                                OnInterworldSocketError();
                                WaitHandle.WaitOne();
                                break;
                            }

                            WaitHandle.WaitOne();

                            int bytesRead = 0;
                            bool endReadError = false;
                                                        
                            try
                            {
                                bytesRead = NetworkStream.EndRead(iAsyncResult);
                            }
                            catch (ArgumentException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "EndRead: " + error.ToString());
                                endReadError = true;
                            }
                            catch (IOException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "EndRead: " + error.ToString());
                                endReadError = true;
                            }
                            catch (ObjectDisposedException error)
                            {
                                NetworkServiceConsole.LogToConsole(this, "EndRead: " + error.ToString());
                                endReadError = true;
                            }

                            if (endReadError)
                            {
                                OnInterworldSocketError();
                                WaitHandle.WaitOne();
                                break;
                            }

                            // If a stop arrived during the wait, the state is Closing and the
                            // bytes just read are not decoded.
                            if (this._interworldSocketManagerState == InterworldSocketManagerState.ReadingFromSocket)
                            {
                                // A zero-byte read means the remote end closed the connection, so
                                // the error event is raised.
                                if (bytesRead == 0)
                                {
                                    OnInterworldSocketError();
                                }
                                else
                                {
                                    for (int i = 0; i < bytesRead; i++)
                                    {
                                        // Each byte advances the decoder. A non-null result is a
                                        // complete tunneled packet, passed on with this manager's
                                        // world.
                                        this.ReceivedPacket = ProcessIncomingByteFromSocket(readBuffer[i]);
                                        if (this.ReceivedPacket != null)
                                        {
                                            KermitPacketReceiver.ClassifyKermitPacket(null, World, new RawNetworkPacket(this.ReceivedPacket));
                                        }
                                    }
                                }
                            }

                            break;

                        case InterworldSocketManagerState.Closing:

                            break;
                    }
                }
                
                // Subscribers cleared by StopInterworldSocketManager do not get this event.
                // Closing the writer and the reader also closes the NetworkStream they wrap.
                OnInterworldSocketDisconnected();

                sw.Close();
                sr.Close();

                Console.WriteLine("Disconnected for W:" + World.ToString() + " " + this.InterworldTunnelDevice.ToString());
                
            }
            catch (Exception exception)
            {
                // Unexpected exceptions are logged, reported and rethrown. The trailing log line
                // and CleanupEventWaitHandle therefore run only on a normal exit.
                NetworkServiceConsole.LogToConsole(this, exception.ToString());
                NetworkServiceConsole.ReportUnhandledBackgroundThreadException(exception);
                throw;
            }

            Console.WriteLine("Done for W:" + World.ToString() + " " + this.InterworldTunnelDevice.ToString());
            CleanupEventWaitHandle();
        }

        private void OnDataReadFromSocket(IAsyncResult ar)
        {
            this.WaitHandle.Set();
        }

        /// <summary>
        /// Builds a data frame body: opcode 0x03, then the CRC32 of the packet in four bytes at
        /// offset 1, then the packet from offset 5. Example: a 10-byte packet gives a 15-byte body
        /// before escaping.
        /// </summary>
        public void TransmitPacketToRemoteWorld(BaseKermitPacket packet)
        {            
            byte[] buffer = new byte[packet.Bytes.Length + 5];
            buffer[0] = 0x03; //Opcode            
            BigEndian.InsertBytes(CRC32.ComputeCRC(packet.Bytes, 0, packet.Bytes.Length, true), buffer, 1);                
            Array.Copy(packet.Bytes, 0, buffer, 5, packet.Bytes.Length);                

            WriteBufferToRemoteSocket(buffer);           
            buffer = null;
        }

        /// <summary>
        /// A frame is 0xFF, a two-byte length, then the body with 0xFE written before every 0xFF or
        /// 0xFE byte, so a bare 0xFF only ever marks a frame start. The length covers the escaped
        /// body, which is why escapes are counted first. Example: body {0x04} goes out as FF 00 01
        /// 04, and body {0x01, 0xFF} as FF 00 03 01 FE FF. The lock stops frames from concurrent
        /// callers from interleaving. Write failures are swallowed.
        /// </summary>
        private void WriteBufferToRemoteSocket(byte[] buffer)
        {
            lock (_interworldSocketLock)
            {                   
                //check for escape characters

                int escapedBytesCount = 0;

                foreach (byte b in buffer)
                {
                    if ((b == 0xFF) || (b == 0xFE))
                    {
                        escapedBytesCount++;
                    }
                }

                try
                {
                    //Start of packet                           
                    NetworkStream.WriteByte(0xFF);
                    // Writing byte 1 before byte 0 of the BitConverter output sends the high byte
                    // first on a little-endian host. Convert.ToUInt16 throws OverflowException
                    // above 65535, and these catch clauses do not cover that.
                    byte[] buff = BitConverter.GetBytes(Convert.ToUInt16(buffer.Length + escapedBytesCount));
                    NetworkStream.WriteByte(buff[1]);
                    NetworkStream.WriteByte(buff[0]);

                    foreach (byte b in buffer)
                    {
                        if ((b == 0xFF) || (b == 0xFE))
                        {
                            NetworkStream.WriteByte(0xFE);
                        }
                        NetworkStream.WriteByte(b);
                    }

                    NetworkStream.Flush();
                }                
                catch (IOException)
                {
                }
                catch (NotSupportedException)
                {
                }
                catch (ObjectDisposedException)
                {
                } 
            }
        }

        /// <summary>
        /// Sends a body made of opcode 0x05 alone.
        /// </summary>
        private void RequestSocketClose()
        {
            byte[] buffer = new byte[1];

            buffer[0] = 0x05;

            WriteBufferToRemoteSocket(buffer);
        }


        /// <summary>
        /// Adds the bits to the cumulative mask and sends opcode 0x01 followed by the whole
        /// resulting mask, high byte first on a little-endian host.
        /// </summary>
        internal void EnableInterworldProtocols(InterworldTunnelableProtocols protocolMask)
        {
            this.ProtocolMask |= protocolMask;
                        
            byte[] buffer = BitConverter.GetBytes((uint)this.ProtocolMask);

            byte[] protocol = new byte[5];
            protocol[0] = 0x01;
            protocol[1] = buffer[3];
            protocol[2] = buffer[2];
            protocol[3] = buffer[1];
            protocol[4] = buffer[0];

            WriteBufferToRemoteSocket(protocol);            
        }

        /// <summary>
        /// Clears the bits locally but sends opcode 0x02 with only the bits being disabled, not the
        /// remaining mask. Example: with mask 0x5, disabling 0x1 leaves 0x4 and sends 02 00 00 00
        /// 01.
        /// </summary>
        internal void DisableInterworldProtocols(InterworldTunnelableProtocols protocolMask)
        {
            ProtocolMask = (InterworldTunnelableProtocols)(((uint)ProtocolMask) & (~(uint)protocolMask));
            
            byte[] buffer = BitConverter.GetBytes((uint)protocolMask);

            byte[] protocol = new byte[5];
            protocol[0] = 0x02;
            protocol[1] = buffer[3];
            protocol[2] = buffer[2];
            protocol[3] = buffer[1];
            protocol[4] = buffer[0];

            WriteBufferToRemoteSocket(protocol);
        }

        /// <summary>
        /// Unescapes _buffer from packetStart to the end of the body into a new array. The first
        /// pass counts escapes to size the result, and the second copies. A 0xFE is dropped only
        /// when the byte before it was not an escape, and lastByte resets to 0 after an escaped
        /// byte, so FE FE FE FF becomes FE FF. Example: _dataSize 12 (an 11-byte body), packetStart
        /// 5 and one escape after it give 11 - 5 - 1 = 5 bytes.
        /// </summary>
        private byte[] ExtractCobraNetPacketFromBuffer(int packetStart)
        {
            byte[] returnValue;
            //find 0xFE sequences
            byte lastByte = 0;
            int numberOfEscapedChars = 0;

            for (int i = packetStart; i < (_dataSize - 1); i++)
            {
                if ((_buffer[i] == 0xFE) && (lastByte != 0xFE))
                {
                    numberOfEscapedChars++;
                }
                if (lastByte != 0xFE)
                {
                    lastByte = _buffer[i];
                }
                else
                {
                    lastByte = 0;
                }
            }

            returnValue = new byte[_dataSize - 1 - packetStart - numberOfEscapedChars];

            int index = 0;
            lastByte = 0;
            
            for (int i = packetStart; i < (_dataSize - 1); i++)
            {
                if ((_buffer[i] != 0xFE) || (lastByte == 0xFE))
                {
                    returnValue[index] = _buffer[i];
                    index++;
                }
                if (lastByte != 0xFE)
                {
                    lastByte = _buffer[i];
                }
                else
                {
                    lastByte = 0;
                }
            }

            return returnValue;        
        }

        ///<summary>
        /// returns null unless it and all of the previous bytes constitute a complete (and valid if possible) packet
        ///</summary> 
        private byte[] ProcessIncomingByteFromSocket(byte b)
        {
            byte[] returnValue = null;

            switch (_decodeState)
            {
                case DecodeState.StartOfPacket:
                    // While hunting for a frame, every byte other than 0xFF is ignored. A 0xFF
                    // starts a frame unless _last4Bytes[0] holds 0xFE.
                    if (b == 0xFF)
                    {
                        if (_last4Bytes[0] != 0xFE)
                        {
                            _dataSize = 0;
                            _position = 0;
                            _buffer = null;
                            _position++;
                            _decodeState = DecodeState.GettingSize;
                        }
                        _last4Bytes[0] = b;
                    }
                    break;

                case DecodeState.GettingSize:
                    // _position starts at 1, so the two size bytes land in _last4Bytes[0] and [1].
                    // At _position 3 they are read big-endian. Example: 00 06 gives _dataSize 6,
                    // meaning the opcode plus five escaped body bytes.
                    _last4Bytes[_position - 1] = (b);
                    _position++;
                    if (_position == 3)
                    {
                        _dataSize = BigEndian.ExtractUInt16(_last4Bytes, 0);
                        _decodeState = DecodeState.GettingOpCode;
                        break;
                    }
                    break;

                case DecodeState.GettingOpCode:
                    _position++;
                    // Opcode 0x04 is the identity reply, and 0x03 with a body is tunneled data
                    // that gets a buffer for the escaped body. Any other opcode, or a 0x03 frame
                    // with no body, drops back to hunting for the next 0xFF.
                    if (b == 0x04)
                    {
                        _decodeState = DecodeState.GettingDeviceTypeId;
                        _bufferPosition = 0;
                        break;
                    }
                    else
                    {
                        if ((b == 0x03) && (_dataSize > 1))
                        {
                            _bufferPosition = 0;
                            _buffer = new byte[_dataSize - 1];
                            _decodeState = DecodeState.GettingData;
                        }
                        else
                        {
                            _bufferPosition = 0;
                            _position = 0;
                            _last4Bytes[0] = 0;
                            _decodeState = DecodeState.StartOfPacket;
                        }
                    }
                    break;

                case DecodeState.GettingData:
                    _position++;
                    _buffer[_bufferPosition] = b;
                    _bufferPosition++;

                    // The body is complete. Its first four unescaped bytes are the CRC written by
                    // TransmitPacketToRemoteWorld, and this loop finds where they end in the
                    // escaped buffer. Example: 12 FE FF 34 56 unescapes to 12 FF 34 56, so
                    // packetStart is 5.
                    if (_bufferPosition >= (_dataSize - 1))
                    {
                        byte lastByte = 0;
                        byte[] last4BytesCNP = new byte[4];
                        int index = 0;
                        int packetStart = 0;
                        //find end of encapsulation header - using only first size bytes since we know (hope) that will be all of it
                        //takes advantage of fact that the encapsulating layer has already picked off the start of packet and the opCode
                        for (int i = 0; i < (_dataSize - 1); i++)
                        {
                            if ((_buffer[i] != 0xFE) || (lastByte == 0xFE))
                            {
                                last4BytesCNP[index] = _buffer[i];
                                index++;
                            }
                            if (lastByte != 0xFE)
                            {
                                lastByte = _buffer[i];
                            }
                            else
                            {
                                lastByte = 0;
                            }
                            if (index == 4)
                            {
                                packetStart = i + 1;
                                break;
                            }
                        }

                        returnValue = ExtractCobraNetPacketFromBuffer(packetStart);

                        _last4Bytes[0] = 0;
                        _position = 0;
                        _bufferPosition = 0;
                        _decodeState = DecodeState.StartOfPacket;
                    }
                    break;

                case DecodeState.GettingDeviceTypeId:
                    _bufferPosition++;

                    // The first body byte is the device type. A 0xFE as the second byte is an
                    // escape and is skipped, so the byte after it, at position 3, becomes the id;
                    // otherwise the second byte is the id.
                    if (_bufferPosition == 1)
                    {
                        //parse the device ID and see if it matches stored value returned from IP discovery
                        this._remoteDevice.DeviceType = (DeviceType)b;
                    }
                    else if ((_bufferPosition != 2) || (b != 0xFE))
                    {
                        //parse the device ID and see if it matches stored value returned from IP discovery
                        this._remoteDevice.DeviceId = b;

                        // The reported identity picks which event fires. Once the state is
                        // Closing, neither fires and the decoder is not reset.
                        if (_remoteDevice == InterworldTunnelDevice)
                        {
                            if (_interworldSocketManagerState == InterworldSocketManagerState.Closing)
                                break;

                            //  Connection appears valid
                            OnInterworldSocketConnected();                               
                        }
                        else
                        {
                            if (_interworldSocketManagerState == InterworldSocketManagerState.Closing)
                                break;

                            //  Connection appears invalid
                            OnInterworldSocketDeviceMismatch();
                        }

                        _last4Bytes[0] = 0;
                        _position = 0;
                        _bufferPosition = 0;
                        _decodeState = DecodeState.StartOfPacket;
                    }
                    break;
            }

            return returnValue;
        }


        private void RequestInterworldSocketDeviceTypeId()
        {
            byte[] buffer = new byte[1];

            buffer[0] = 0x04;

            WriteBufferToRemoteSocket(buffer);
        }

        /// <summary>
        /// First clears the error, connected and disconnected subscribers, so none of them hears
        /// this shutdown. It then sends the close request, sets Closing and signals the wait handle
        /// to release the socket thread from WaitOne.
        /// </summary>
        public void StopInterworldSocketManager()
        {
            InterworldSocketError = null;
            InterworldSocketConnected = null;
            InterworldSocketDisconnected = null;

            RequestSocketClose();
            
            ChangeInterworldSocketManagerAction(InterworldSocketManagerState.Closing);
            WaitHandle.Set();

            Console.WriteLine("Stopping interworld socket manager for W:" + World.ToString() + " " + this.InterworldTunnelDevice.ToString());            
        }        


        private void ChangeInterworldSocketManagerAction(InterworldSocketManagerState newState)
        {            
            this._interworldSocketManagerState = newState;
        }

        private void OnInterworldSocketDisconnected()
        {
            // Copying the delegate to a local first means an unsubscribe on another thread between
            // the null check and the call cannot cause a NullReferenceException. The other raise
            // methods do the same.
            EventHandler disconnectedEvent = this.InterworldSocketDisconnected;
            if (disconnectedEvent != null)
            {
                disconnectedEvent(this, EventArgs.Empty); 
            }
        }

        private void OnInterworldSocketConnected()
        {
            EventHandler connectedEvent = this.InterworldSocketConnected;
            if (connectedEvent != null)
            {
                connectedEvent(this, EventArgs.Empty); 
            }
        }

        private void OnInterworldSocketError()
        {
            EventHandler errorEvent = this.InterworldSocketError;
            if (errorEvent != null)
            {
                errorEvent(this, EventArgs.Empty); 
            }
        }
        
        private void OnInterworldSocketDeviceMismatch()
        {
            IPAddressDeviceMismatchHandler errorEvent = this.InterworldSocketDeviceMismatch;
            if (errorEvent != null)
            {
                // Passes the world, null, the expected tunnel device and the device the remote end
                // reported, in that order.
                IPAddressDeviceMismatchEventArgs args = new IPAddressDeviceMismatchEventArgs(this.World, null, this._interworldTunnelDevice, this._remoteDevice);
                errorEvent(this, args); 
            }
        }
    }
}
