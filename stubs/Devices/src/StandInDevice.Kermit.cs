// Stand-in for the hardware: not part of the product. The device's answers to the program's other
// raw-Ethernet requests: IP settings, world time, its log, and metering.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Devices;
    using Teltetia.Network.Logging;
    using Teltetia.Network.Metering;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.IPConfigProtocol;
    using Teltetia.Network.Protocols.LoggingProtocol;
    using Teltetia.Network.Protocols.MeteringProtocol;
    using Teltetia.Network.Protocols.Sections;
    using Teltetia.Network.Protocols.TimesyncProtocol;
    using Teltetia.Network.Time;

    public partial class StandInDevice
    {
        /// <summary>How long metering goes on after the last request for it.</summary>
        private static readonly TimeSpan MeteringHold = TimeSpan.FromSeconds(5);

        private uint _meteringMask;
        private DateTime _meteringUntil;
        private byte[] _meteringDestination;
        private DeviceTypeId _meteringPeer;

        /// <summary>
        /// A query (no update flag) is answered with the addresses held; an update takes the
        /// addresses sent first. The answer carries the request's time so the program can match it.
        /// </summary>
        internal void OnConfigIPAddress(ConfigIPAddressPacket request)
        {
            lock (_lock)
            {
                var ip = request.IPAddressSection;
                if (request.AcknowledgeSection != null && request.AcknowledgeSection.IsAck && ip != null)
                {
                    ControlIPAddress = new System.Net.IPAddress(ip.ControlIPAddress.Take(4).ToArray());
                    _subnetMask = ip.ControlSubnetMask.Take(4).ToArray();
                    _gateway = ip.Gateway.Take(4).ToArray();
                    _dns1 = ip.DNS1.Take(4).ToArray();
                    _dns2 = ip.DNS2.Take(4).ToArray();
                    WriteLog("IP settings changed to " + ControlIPAddress);
                    StartNurseCallService();
                }

                byte[] control = ControlIPAddress == null ? new byte[4] : ControlIPAddress.GetAddressBytes();
                DateTime time = request.SequenceNumberSection == null ? DateTime.Now : request.SequenceNumberSection.Time;
                DeviceTypeId asker = request.DeviceSection == null ? _peer : request.DeviceSection.DeviceTypeId;
                var reply = new ConfigIPResponsePacket(time, Id, asker, control, _subnetMask, new byte[4], new byte[4], _gateway, _dns1, _dns2, true);
                Send(reply, request.Source);
            }
        }

        /// <summary>
        /// A timestamp at the epoch asks for the world time, which is answered to all; any other
        /// timestamp from the program sets it.
        /// </summary>
        internal void OnTimesyncTimestamp(TimesyncTimestampPacket packet)
        {
            lock (_lock)
            {
                if (packet.TimesyncSection == null)
                    return;

                if (packet.TimesyncSection.Seconds != 0)
                {
                    DateTime time = KermitTime.ConvertToDateTimeFromTimeT(packet.TimesyncSection.Seconds).AddMilliseconds(packet.TimesyncSection.Microseconds / 1000);
                    _worldTimeOffset = time - DateTime.Now;
                    WriteLog("World time set to " + time.ToString("yyyy-MM-dd HH:mm:ss"));
                    return;
                }

                SendWorldTime();
            }
        }

        /// <summary>The world time, with the configuration version held, to all.</summary>
        private void SendWorldTime()
        {
            bool configured = _rootBlock != null || _ftpConfigBlocks.Count > 0;
            var reply = new TimesyncTimestampPacket(World, Id, WorldTime, _configId ?? new Teltetia.Network.Config.ConfigId(), configured);
            Send(reply, KermitMACAddress.ControlMulticastMACAddress);
        }

        /// <summary>
        /// Answers with the first entry of its log after the sequence number asked for, or says
        /// the log holds nothing more.
        /// </summary>
        internal void OnLogRetrieve(LogRetrievePacket request)
        {
            lock (_lock)
            {
                uint after = request.LogEntrySection == null ? 0 : request.LogEntrySection.SequenceNumber;
                LogLine next = _log.FirstOrDefault(l => l.Sequence > after);
                if (next == null)
                {
                    Send(new LogEmptyPacket(Id, 0), request.Source);
                    return;
                }

                Send(new LoggedEventPacket(Id, next.Time, 0, next.Sequence, LogEventSeverity.Normal, 0, next.Message), request.Source);
            }
        }

        /// <summary>
        /// Starts (or renews) metering of the data types named in the request's mask, one bit per
        /// type; MeteringEnd stops it.
        /// </summary>
        internal void OnMeteringRequest(MeteringRequestPacket request)
        {
            lock (_lock)
            {
                _meteringMask = request.MeteringMask;
                _meteringDestination = request.Source;
                _meteringPeer = request.DeviceSection == null ? _peer : request.DeviceSection.DeviceTypeId;
                _meteringUntil = DateTime.Now + MeteringHold;
                SendMetering();
            }
        }

        internal void OnMeteringEnd()
        {
            lock (_lock)
            {
                _meteringUntil = DateTime.MinValue;
            }
        }

        /// <summary>
        /// The stand-in has no audio: every channel of every type asked for reports silence (0).
        /// </summary>
        private void SendMetering()
        {
            var data = new List<BaseMeteringData>();
            for (int bit = 0; bit < 32; bit++)
            {
                if ((_meteringMask & (1u << bit)) != 0 && Enum.IsDefined(typeof(MeteringDataTypes), (byte)bit))
                    data.Add(new SimpleMeteringData((MeteringDataTypes)bit, Enumerable.Repeat(0u, 8).ToList()));
            }
            if (data.Count == 0)
                data.Add(new SimpleMeteringData(MeteringDataTypes.AudioOutput, Enumerable.Repeat(0u, 8).ToList()));

            Send(new MeteringDataPacket(_meteringPeer, data), _meteringDestination);
            SendImpedanceMetering();
        }

        /// <summary>
        /// A metering section 015 reads but does not build, after the header of a metering packet
        /// 015 builds and the device's own section; the frame is read back with 015's packet class.
        /// </summary>
        private void SendMeteringSection(byte[] section, DeviceTypeId to, byte[] destination)
        {
            var packet = new MeteringDataPacket(to, new List<BaseMeteringData> { new SimpleMeteringData(MeteringDataTypes.PLDData, new List<uint>()) });
            packet.Source = MACAddress;
            packet.Destination = destination;
            var device = new SourceDeviceSection(Id);
            var end = new EndMarkSection();
            var frame = new byte[18 + 2 * device.SectionLength + section.Length + 2 * end.SectionLength];
            Array.Copy(packet.Bytes, frame, 18);
            device.ConvertSectionToBytes(frame, 18);
            Array.Copy(section, 0, frame, 18 + 2 * device.SectionLength, section.Length);
            end.ConvertSectionToBytes(frame, frame.Length - 2 * end.SectionLength);
            Send(new MeteringDataPacket(frame), destination);
        }

        private void TickMetering()
        {
            TickImpedance();
            if (_meteringDestination != null && DateTime.Now < _meteringUntil)
                SendMetering();
        }
    }
}
