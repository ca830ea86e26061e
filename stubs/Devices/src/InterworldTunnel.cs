// Stand-in for the hardware: not part of the product. The MS1's interworld tunnel (TCP port 8035 on
// its control address) as part 015's InterworldSocketManager speaks it: a program that knows the
// MS1's address sends its Kermit frames through the tunnel instead of onto the wire, and the MS1
// hands back what the stand-in devices answer.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net.Sockets;
    using System.Threading;
    using Teltetia.BinaryUtils;
    using Teltetia.Network.Protocols;

    /// <summary>
    /// Each message goes as 0xFF, its big-endian length, then its bytes with 0xFE before every 0xFF
    /// or 0xFE (the length counts those). Its first byte says what it is: 1 and 2 enable and disable
    /// protocols, 3 is a frame after its CRC-32, 4 asks the gateway's device type and id, 5 closes.
    /// </summary>
    public class InterworldTunnel
    {
        private readonly StandIn _standIn;
        private readonly StandInDevice _gateway;
        private readonly List<NetworkStream> _clients = new List<NetworkStream>();
        private TcpListener _listener;

        public InterworldTunnel(StandIn standIn, StandInDevice gateway)
        {
            _standIn = standIn;
            _gateway = gateway;
        }

        public void Start()
        {
            _listener = new TcpListener(_gateway.ControlIPAddress, MS1ServersSocketProtocol.InterworldPort);
            _listener.Start();
            new Thread(() =>
            {
                while (true)
                {
                    TcpClient client;
                    try
                    {
                        client = _listener.AcceptTcpClient();
                    }
                    catch (SocketException)
                    {
                        return;
                    }
                    new Thread(() => Serve(client)) { IsBackground = true, Name = "Stand-in tunnel" }.Start();
                }
            }) { IsBackground = true }.Start();
        }

        public void Stop()
        {
            if (_listener != null)
                _listener.Stop();
        }

        /// <summary>Hands a frame a stand-in device sends to the program at the far end of each tunnel.</summary>
        public void Forward(byte[] frame)
        {
            byte[] message = new byte[frame.Length + 5];
            message[0] = (byte)InterworldProtocol.OpCodes.SendPacket;
            BigEndian.InsertBytes(CRC32.ComputeCRC(frame, 0, frame.Length, true), message, 1);
            Array.Copy(frame, 0, message, 5, frame.Length);
            lock (_clients)
            {
                foreach (NetworkStream stream in _clients.ToArray())
                    Write(stream, message);
            }
        }

        private void Serve(TcpClient client)
        {
            NetworkStream stream = client.GetStream();
            try
            {
                // A first line that is no GUID: the tunnel asks no challenge.
                stream.Write(new byte[] { 13, 10 }, 0, 2);
                lock (_clients)
                    _clients.Add(stream);
                byte[] message;
                while ((message = Read(stream)) != null)
                {
                    if (message.Length == 0)
                        continue;
                    if (message[0] == (byte)InterworldProtocol.OpCodes.SendPacket && message.Length > 5)
                    {
                        byte[] frame = new byte[message.Length - 5];
                        Array.Copy(message, 5, frame, 0, frame.Length);
                        _standIn.OnFrame(frame);
                    }
                    else if (message[0] == (byte)InterworldProtocol.OpCodes.QueryDeviceTypeId)
                    {
                        lock (_clients)
                            Write(stream, new byte[] { (byte)InterworldProtocol.OpCodes.QueryDeviceTypeId, (byte)_gateway.Id.DeviceType, _gateway.Id.DeviceId });
                    }
                    else if (message[0] == (byte)InterworldProtocol.OpCodes.CloseSession)
                    {
                        break;
                    }
                }
            }
            catch (IOException)
            {
            }
            finally
            {
                lock (_clients)
                    _clients.Remove(stream);
                client.Close();
            }
        }

        private static byte[] Read(Stream stream)
        {
            int b;
            do
            {
                b = stream.ReadByte();
                if (b < 0)
                    return null;
            } while (b != InterworldProtocol.StartofPacketCharacter);

            int high = stream.ReadByte();
            int low = stream.ReadByte();
            if (high < 0 || low < 0)
                return null;
            int size = (high << 8) | low;
            var message = new List<byte>(size);
            for (int i = 0; i < size; i++)
            {
                b = stream.ReadByte();
                if (b == InterworldProtocol.EscapeCharacter)
                {
                    b = stream.ReadByte();
                    i++;
                }
                if (b < 0)
                    return null;
                message.Add((byte)b);
            }
            return message.ToArray();
        }

        private static void Write(Stream stream, byte[] message)
        {
            var escaped = new List<byte>(message.Length + 8);
            foreach (byte b in message)
            {
                if (b == InterworldProtocol.StartofPacketCharacter || b == InterworldProtocol.EscapeCharacter)
                    escaped.Add(InterworldProtocol.EscapeCharacter);
                escaped.Add(b);
            }
            escaped.InsertRange(0, new byte[] { InterworldProtocol.StartofPacketCharacter, (byte)(escaped.Count >> 8), (byte)escaped.Count });
            try
            {
                stream.Write(escaped.ToArray(), 0, escaped.Count);
            }
            catch (IOException)
            {
            }
            catch (ObjectDisposedException)
            {
            }
        }
    }
}
