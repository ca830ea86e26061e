// Stand-in for the hardware: not part of the product. One networked device (MS1, VI8, amplifier, ...)
// as far as the program's jobs see it over raw Ethernet: it announces itself to discovery, answers
// interrogation, takes and keeps the configuration blocks it is sent and hands them back when asked.
// Every answer is computed from what it was sent; only its type, id, MAC and firmware are its own.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.BinaryUtils;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.ConfigProtocol;
    using Teltetia.Network.Protocols.DeviceInterrogationProtocol;
    using Teltetia.Network.Protocols.DiscoveryProtocol;
    using Teltetia.Network.Settings;

    public partial class StandInDevice
    {
        private const int RetryLimit = 10;

        /// <summary>Seconds before a block request the program has not answered is sent again.</summary>
        private const double RequestInterval = 3;

        private readonly StandIn _host;
        private readonly object _lock = new object();

        /// <summary>The blocks this device was sent, by GUID (without the size indicator).</summary>
        private readonly Dictionary<string, ConfigBlockBase> _blocks = new Dictionary<string, ConfigBlockBase>();
        private ConfigBlockRoot _rootBlock;
        private ConfigId _configId;

        /// <summary>The program's device id and MAC, as seen in the last packet it sent.</summary>
        private DeviceTypeId _peer = new DeviceTypeId(DeviceType.GUI, 1);
        private byte[] _peerMAC;

        private IncomingTransfer _incoming;
        /// <summary>Large blocks being sent, by the MAC they go to (the program, or a device the MS1 configures).</summary>
        private readonly Dictionary<string, OutgoingTransfer> _outgoing = new Dictionary<string, OutgoingTransfer>();
        private readonly Dictionary<string, PendingRequest> _requested = new Dictionary<string, PendingRequest>();

        internal StandInDevice(StandIn host, DeviceTypeId id, byte world, string firmware, byte number)
        {
            _host = host;
            Id = id;
            World = world;
            Firmware = firmware;
            // Locally administered address made from the device's own type and id, and its number on
            // the stand-in's list (so that two devices given the same id are two devices: duplicates).
            MACAddress = new byte[] { 0x02, 0x60, 0x2B, (byte)id.DeviceType, id.DeviceId, number };
        }

        public DeviceTypeId Id { get; private set; }
        public byte World { get; private set; }
        public string Firmware { get; private set; }
        public byte[] MACAddress { get; private set; }

        public ConfigBlockRoot RootBlock { get { lock (_lock) return _rootBlock; } }

        public IList<ConfigBlockBase> Blocks { get { lock (_lock) return _blocks.Values.ToList(); } }

        private OperatingModes OpMode
        {
            get
            {
                OperatingModes mode = OperatingModes.Operational | OperatingModes.OnNetwork;
                // A TTS1 holds no root block: it is configured once its files are in force ("UC").
                if ((_rootBlock != null && !_rootBlock.IsInactiveNullRCB) || (Id.DeviceType == DeviceType.TTS1 && _configId != null))
                    mode |= OperatingModes.Configured;
                else
                    mode |= OperatingModes.ID0;
                if (LiveDiffersFromConfig)
                    mode |= OperatingModes.LiveControlDirty;
                if (ChassisActive)
                    mode |= OperatingModes.ChassisIsActive;
                return mode;
            }
        }

        internal void Stop()
        {
        }

        private void Send(BaseKermitPacket packet, byte[] destination)
        {
            _host.Send(this, packet, destination);
        }

        private static string Key(ConfigBlockGUIDStructure guid)
        {
            // Type, id and CRC: the size indicator is left out, as the program does when it matches a block.
            return String.Format("{0:x2}{1:x8}{2:x8}", (byte)guid.BlockId.BlockType, guid.BlockId.Id, guid.CRC);
        }

        #region Discovery and interrogation

        /// <summary>
        /// A request naming this device, or naming its type with id 0 without listing this device
        /// among those already found, is answered with a discovery reply to the sender.
        /// </summary>
        internal void OnDiscoveryRequest(DiscoveryRequestPacket request)
        {
            if (request.DeviceListSection == null)
                return;

            List<DeviceTypeId> list = request.DeviceListSection.DeviceList;
            bool typeWide = list.Contains(new DeviceTypeId(Id.DeviceType, 0));
            bool listed = list.Contains(Id);
            if (typeWide ? listed : !listed)
                return;

            lock (_lock)
            {
                if (request.DeviceSection != null)
                    _peer = request.DeviceSection.DeviceTypeId;
                _peerMAC = request.Source;

                var reply = new DiscoveryReplyPacket(request.Source, World, Id, _configId, Firmware, _flashBank, OpMode);
                Send(reply, request.Source);
            }
        }

        /// <summary>Tells the world of a change of its operating mode: a discovery reply to the control multicast address.</summary>
        private void Announce()
        {
            Send(new DiscoveryReplyPacket(null, World, Id, _configId, Firmware, _flashBank, OpMode), KermitMACAddress.ControlMulticastMACAddress);
        }

        /// <summary>
        /// Acknowledges (that is: asks to be reconfigured) unless the root block it holds has the
        /// length and CRC the program sent.
        /// </summary>
        internal void OnInterrogationRequest(DeviceInterrogationRequestPacket request)
        {
            lock (_lock)
            {
                bool upToDate = false;
                if (_rootBlock != null && request.CRC32Section != null && request.ScalarSection != null)
                {
                    uint length = (uint)_rootBlock.GetBytes().Length;
                    upToDate = _rootBlock.RCBGUIDCRC32 == request.CRC32Section.CRC32
                        && (request.ScalarSection.Scalar == length || request.ScalarSection.Scalar == _rootBlock.TotalConfigSize);
                }

                Send(new DeviceInterrogationResponsePacket(Id, !upToDate), request.Source);
            }
        }

        #endregion

        #region Configuration sent to the device

        internal void OnDeviceConfig(DeviceConfigPacket packet)
        {
            lock (_lock)
            {
                _peerMAC = packet.Source;
                if (packet.DeviceSection != null)
                    _peer = packet.DeviceSection.DeviceTypeId;
                if (packet.ConfigIdSection != null)
                {
                    _configId = packet.ConfigIdSection.ConfigId;
                    World = packet.ConfigIdSection.World;
                }

                if (packet.LargeHeaderSection != null)
                {
                    // First packet of a large block: its 10-byte GUID, then the length, start the image.
                    var header = packet.LargeHeaderSection;
                    var image = new byte[header.Length];
                    packet.ConfigBlockSection.ConfigBlock.ConvertBlockToBytes(image, 0);
                    BigEndian.InsertBytes(header.Length, image, 10);
                    _incoming = new IncomingTransfer { Handle = header.Handle, Image = image, Count = 14, Sequence = 0 };
                    Send(new ConfigSequenceAckPacket(Id), packet.Source);
                }
                else if (packet.LargeBlockSection != null)
                {
                    OnLargeBlock(packet);
                }
                else if (packet.ConfigBlockSection != null && packet.ConfigBlockSection.ConfigBlock is ConfigBlockBase)
                {
                    // A block small enough for one packet; the program does not wait for an answer.
                    Keep((ConfigBlockBase)packet.ConfigBlockSection.ConfigBlock);
                }
            }
        }

        private void OnLargeBlock(DeviceConfigPacket packet)
        {
            var block = packet.LargeBlockSection;
            var transfer = _incoming;
            if (transfer == null || transfer.Handle != block.Handle)
                return;
            transfer.LastPacket = DateTime.Now;

            if (block.Sequence == transfer.Sequence)
            {
                if (block.Length == 0)
                {
                    // The zero-length packet ends the transfer; it is not acknowledged.
                    _incoming = null;
                    if (transfer.Count >= transfer.Image.Length)
                        Keep(ConfigBlockFactory.GenerateConfigBlock(transfer.Image, 0));
                    return;
                }

                if (transfer.Count + block.Length > transfer.Image.Length)
                    return;

                Array.Copy(block.BinaryData, (int)block.OffsetToBinaryData, transfer.Image, transfer.Count, block.Length);
                transfer.Count += block.Length;
                transfer.Sequence++;
                Send(new ConfigSequenceAckPacket(Id, DateTime.Now, block.Sequence), packet.Source);
            }
            else if (block.Sequence + 1 == transfer.Sequence)
            {
                // Our acknowledgement was lost: acknowledge the repeat again.
                Send(new ConfigSequenceAckPacket(Id, DateTime.Now, block.Sequence), packet.Source);
            }
        }

        /// <summary>
        /// Keeps a block. A root block for this device replaces the one held and the device then
        /// asks the program for each block the root lists that it does not hold yet.
        /// </summary>
        private void Keep(ConfigBlockBase block)
        {
            string key = Key(block.GUID);
            _blocks[key] = block;
            if (_requested.Remove(key))
            {
                SendPendingRequests();
                // The configuration is whole: the primary of a chassis pair now carries its chassis.
                if (_requested.Count == 0 && ChassisActive)
                    Announce();
            }
            Console.WriteLine("{0}: keeps {1}", Id, block.GUID);
            WriteLog("Configuration block received: " + block.GUID);

            var root = block as ConfigBlockRoot;
            if (root == null)
                return;

            _rootBlock = root;
            _configId = _configId ?? new ConfigId();
            foreach (ConfigBlockGUIDStructure guid in root.GUIDs)
            {
                string childKey = Key(guid);
                if (!_blocks.ContainsKey(childKey) && !_requested.ContainsKey(childKey))
                {
                    _requested[childKey] = new PendingRequest { GUID = guid };
                }
            }
            SendPendingRequests();
        }

        private void SendPendingRequests()
        {
            // One request at a time: the program answers each with its own transfer.
            if (_incoming != null && (DateTime.Now - _incoming.LastPacket).TotalSeconds < RequestInterval)
                return;

            foreach (var pending in _requested.Values.Where(p => (DateTime.Now - p.SentAt).TotalSeconds >= RequestInterval).Take(1).ToList())
            {
                pending.SentAt = DateTime.Now;
                if (pending.Tries++ > RetryLimit)
                {
                    _requested.Remove(Key(pending.GUID));
                    continue;
                }
                Send(new ConfigRequestPacket(Id, pending.GUID, false), _peerMAC ?? KermitMACAddress.ControlMulticastMACAddress);
            }
        }

        #endregion

        #region Configuration acquired from the device

        /// <summary>
        /// The program asks for the root block (no block section) or for one block by GUID.
        /// </summary>
        internal void OnConfigRequest(ConfigRequestPacket request)
        {
            lock (_lock)
            {
                _peerMAC = request.Source;

                ConfigBlockBase block;
                if (request.ConfigBlockSection == null)
                {
                    block = _rootBlock;
                }
                else
                {
                    var guid = request.ConfigBlockSection.ConfigBlock as ConfigBlockGUIDStructure;
                    if (guid == null)
                        return;
                    // The MS1 also serves the blocks of the configuration sent to its file server.
                    if (!_blocks.TryGetValue(Key(guid), out block))
                        _ftpConfigBlocks.TryGetValue(Key(guid), out block);
                }

                if (block == null)
                {
                    Console.WriteLine("{0}: holds no block for that request", Id);
                    return;
                }

                SendBlock(block, _peer, request.Source);
            }
        }

        /// <summary>
        /// A block small enough goes in one packet; a larger one is announced by a handshake (its
        /// header), then sent in numbered parts from byte 14 on, each waiting for its acknowledgement.
        /// </summary>
        private void SendBlock(ConfigBlockBase block, DeviceTypeId to, byte[] destination)
        {
            byte[] bytes = block.GetBytes();
            if (bytes.Length <= NetworkSettingsProvider.Settings.ConfigBlockDownloadImageDataPerPacketSizeInBytes)
            {
                Send(new DeviceConfigPacket(World, Id, _configId ?? new ConfigId(), to, block), destination);
                return;
            }

            var transfer = new OutgoingTransfer
            {
                Block = block,
                Image = bytes,
                Handle = (ushort)(DateTime.Now.Ticks & 0xFFFF | 1),
                Count = 0,
                Sequence = 0,
                Destination = destination,
                To = to
            };
            _outgoing[BitConverter.ToString(destination)] = transfer;
            SendOutgoing(transfer);
        }

        internal void OnConfigAck(ConfigSequenceAckPacket ack)
        {
            lock (_lock)
            {
                OutgoingTransfer transfer;
                if (!_outgoing.TryGetValue(BitConverter.ToString(ack.Source), out transfer))
                    return;

                if (transfer.Count == 0)
                {
                    // The handshake is answered without a sequence number.
                    if (ack.SequenceNumberSection == null)
                    {
                        transfer.Count = 14;
                        transfer.Tries = 0;
                        SendOutgoing(transfer);
                    }
                }
                else if (ack.SequenceNumberSection != null && ack.SequenceNumberSection.Index == transfer.Sequence)
                {
                    transfer.Count += transfer.LastLength;
                    transfer.Sequence++;
                    transfer.Tries = 0;
                    SendOutgoing(transfer);
                }
            }
        }

        private void SendOutgoing(OutgoingTransfer t)
        {
            t.SentAt = DateTime.Now;
            if (t.Count == 0)
            {
                Send(new DeviceConfigPacket(World, Id, 0, (uint)t.Image.Length, t.Handle, _configId ?? new ConfigId(), t.To, t.Block), t.Destination);
                return;
            }

            int size = NetworkSettingsProvider.Settings.ConfigBlockDownloadImageDataPerPacketSizeInBytes;
            t.LastLength = (ushort)Math.Min(size, t.Image.Length - t.Count);
            if (t.LastLength == 0)
            {
                // The program takes the zero-length packet as the end and does not acknowledge it.
                Send(new DeviceConfigPacket(World, Id, t.Handle, t.Sequence, 0, new byte[1], 0, _configId ?? new ConfigId(), t.To), t.Destination);
                _outgoing.Remove(BitConverter.ToString(t.Destination));
                return;
            }

            Send(new DeviceConfigPacket(World, Id, t.Handle, t.Sequence, t.LastLength, t.Image, (uint)t.Count, _configId ?? new ConfigId(), t.To), t.Destination);
        }

        #endregion

        /// <summary>
        /// Resends what is still unanswered: block requests, and the last packet of a large transfer.
        /// </summary>
        internal void Tick()
        {
            lock (_lock)
            {
                if (_requested.Count > 0)
                    SendPendingRequests();

                TickMetering();
                TickPld();

                foreach (var t in _outgoing.Values.Where(o => (DateTime.Now - o.SentAt).TotalMilliseconds > 1000).ToList())
                {
                    if (t.Tries++ > RetryLimit)
                        _outgoing.Remove(BitConverter.ToString(t.Destination));
                    else
                        SendOutgoing(t);
                }
            }
        }

        private class IncomingTransfer
        {
            public ushort Handle;
            public byte[] Image;
            public int Count;
            public ushort Sequence;
            public DateTime LastPacket = DateTime.Now;
        }

        private class OutgoingTransfer
        {
            public ConfigBlockBase Block;
            public byte[] Image;
            public ushort Handle;
            public int Count;
            public ushort Sequence;
            public ushort LastLength;
            public byte[] Destination;
            public DeviceTypeId To;
            public DateTime SentAt;
            public int Tries;
        }

        private class PendingRequest
        {
            public ConfigBlockGUIDStructure GUID;
            public int Tries;
            public DateTime SentAt;
        }
    }
}
