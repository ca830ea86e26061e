// Stand-in for the hardware: not part of the product. Reads each Kermit frame from the link with
// part 015's packet classes and hands it to the stand-in device(s) it is meant for.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Threading;
    using Teltetia.Devices;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.AlarmProtocol;
    using Teltetia.Network.Protocols.CodeUpdateProtocol;
    using Teltetia.Network.Protocols.ConfigProtocol;
    using Teltetia.Network.Protocols.ControlHandleProtocol;
    using Teltetia.Network.Protocols.DeviceInterrogationProtocol;
    using Teltetia.Network.Protocols.DiscoveryProtocol;
    using Teltetia.Network.Protocols.ELDProtocol;
    using Teltetia.Network.Protocols.IPConfigProtocol;
    using Teltetia.Network.Protocols.LiveControlProtocol;
    using Teltetia.Network.Protocols.LoggingProtocol;
    using Teltetia.Network.Protocols.MeteringProtocol;
    using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
    using Teltetia.Network.Protocols.RemoteProtocol;
    using Teltetia.Network.Protocols.TimesyncProtocol;

    /// <summary>
    /// One or more stand-in devices on one network card.
    /// </summary>
    public class StandIn
    {
        private readonly FrameLink _link;
        private readonly List<StandInDevice> _devices = new List<StandInDevice>();
        private Timer _timer;
        private InterworldTunnel _tunnel;

        public StandIn(string interfaceName)
        {
            _link = new FrameLink(interfaceName);
            _link.FrameReceived += frame => OnFrame(frame);
        }

        public IList<StandInDevice> Devices { get { return _devices; } }

        /// <summary>The MS1, else the first device: it keeps the world time and judges the system password.</summary>
        internal StandInDevice TimeSyncMaster
        {
            get { return _devices.FirstOrDefault(d => d.Id.DeviceType == DeviceType.MS1) ?? _devices.FirstOrDefault(); }
        }

        /// <summary>When set, every Kermit frame received and sent is written to the console.</summary>
        public bool Trace { get; set; }

        public StandInDevice AddDevice(DeviceTypeId id, byte world, string firmware)
        {
            var device = new StandInDevice(this, id, world, firmware, (byte)(_devices.Count + 1));
            _devices.Add(device);
            return device;
        }

        public void Start()
        {
            _link.Start();
            foreach (var d in _devices)
            {
                d.StartControlLines();
                d.StartFileServer(21);
                d.StartNurseCallService();
                d.StartAlarmLine();
                d.StartVtpService();
            }
            // The first MS1 with a control address is the program's interworld gateway.
            var gateway = _devices.FirstOrDefault(d => d.Id.DeviceType == DeviceType.MS1 && d.ControlIPAddress != null);
            if (gateway != null)
            {
                _tunnel = new InterworldTunnel(this, gateway);
                _tunnel.Start();
            }
            foreach (var d in _devices)
                d.LogStart();
            // Resends what a device is still waiting on (config block requests, large block transfers).
            _timer = new Timer(o => { foreach (var d in _devices) d.Tick(); }, null, 500, 500);
        }

        public void Stop()
        {
            if (_timer != null)
                _timer.Dispose();
            if (_tunnel != null)
                _tunnel.Stop();
            foreach (var d in _devices)
            {
                d.StopControlLines();
                d.StopFileServer();
                d.StopNurseCallService();
                d.StopAlarmLine();
                d.StopVtpService();
            }
            _link.Stop();
        }

        internal void Send(StandInDevice from, BaseKermitPacket packet, byte[] destination)
        {
            packet.Source = from.MACAddress;
            packet.Destination = destination;
            byte[] frame = packet.Bytes;
            if (frame.Length % 2 == 1)
            {
                // Some of 015's builders count the end mark as one byte; the reader wants it whole.
                Array.Resize(ref frame, frame.Length + 1);
            }
            if (Trace)
                Console.WriteLine("{0} sends {1}", from.Id, BaseKermitPacket.GetKermitProtocolSubType(frame));
            // What one stand-in device sends another (the MS1 configuring the others) stays on this
            // host; the log server MS1 hears every new log entry.
            bool toDevice = _devices.Any(d => d.MACAddress.SequenceEqual(destination));
            if (toDevice || packet is NewLogEntryPacket)
                ThreadPool.QueueUserWorkItem(o => OnFrame(frame, true));
            if (toDevice)
                return;
            _link.Send(frame);
            if (_tunnel != null)
                _tunnel.Forward(frame);
        }

        internal void OnFrame(byte[] frame, bool local = false)
        {
            if (!BaseKermitPacket.IsKermitPacket(frame) || frame.Length < 18)
                return;

            byte[] source = frame.Skip(6).Take(6).ToArray();
            byte[] destination = frame.Take(6).ToArray();

            // Frames the stand-in sent itself come back through the capture.
            if (!local && _devices.Any(d => d.MACAddress.SequenceEqual(source)))
                return;

            if (Trace)
                Console.WriteLine("Received {0} from {1}", BaseKermitPacket.GetKermitProtocolSubType(frame), BitConverter.ToString(source));

            switch (BaseKermitPacket.GetKermitProtocolSubType(frame))
            {
                case KermitProtocolSubtypeNumbers.DiscoveryRequest:
                    // A request sent to one device's MAC is for that device only; a multicast one is for all.
                    var discovery = new DiscoveryRequestPacket(frame);
                    foreach (var d in (destination[0] & 1) == 1 ? _devices : AddressedTo(destination)) d.OnDiscoveryRequest(discovery);
                    break;

                case KermitProtocolSubtypeNumbers.DeviceInterrogationRequest:
                    var interrogation = new DeviceInterrogationRequestPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnInterrogationRequest(interrogation);
                    break;

                case KermitProtocolSubtypeNumbers.DeviceConfig:
                    // Sent to the device's MAC, or to the devices its device list names (015 reads that
                    // list only within the first 510 bytes, so a large block's parts go by MAC).
                    var config = new DeviceConfigPacket(frame);
                    foreach (var d in AddressedOrListed(destination, config.DeviceListSection)) d.OnDeviceConfig(config);
                    break;

                case KermitProtocolSubtypeNumbers.DeviceConfigRequest:
                    // The program names the device it asks in the packet's device section; a device
                    // asks the MS1 that configures it by its MAC.
                    var request = new ConfigRequestPacket(frame);
                    foreach (var d in AddressedOr(destination, BySection(request.DeviceSection))) d.OnConfigRequest(request);
                    break;

                case KermitProtocolSubtypeNumbers.ConfigAck:
                    var ack = new ConfigSequenceAckPacket(frame);
                    foreach (var d in AddressedOr(destination, BySection(ack.DeviceSection))) d.OnConfigAck(ack);
                    break;

                case KermitProtocolSubtypeNumbers.ConfigIPAddress:
                    var ip = new ConfigIPAddressPacket(frame);
                    if (ip.DeviceListSection != null)
                        foreach (var d in _devices.Where(d => ip.DeviceListSection.DeviceList.Contains(d.Id))) d.OnConfigIPAddress(ip);
                    break;

                case KermitProtocolSubtypeNumbers.TimeSyncTimestamp:
                    // Every device takes a time it is sent; the MS1 (else the first device) answers a query.
                    var time = new TimesyncTimestampPacket(frame);
                    var master = _devices.FirstOrDefault(d => d.Id.DeviceType == DeviceType.MS1) ?? _devices.FirstOrDefault();
                    foreach (var d in _devices)
                        if (d == master || time.TimesyncSection == null || time.TimesyncSection.Seconds != 0)
                            d.OnTimesyncTimestamp(time);
                    break;

                case KermitProtocolSubtypeNumbers.LogRetrieve:
                    var log = new LogRetrievePacket(frame);
                    foreach (var d in BySection(log.DeviceSection)) d.OnLogRetrieve(log);
                    break;

                case KermitProtocolSubtypeNumbers.MeteringRequest:
                    var metering = new MeteringRequestPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnMeteringRequest(metering);
                    break;

                case KermitProtocolSubtypeNumbers.CodeUpdateQuery:
                    var query = new CodeUpdateQueryPacket(frame);
                    foreach (var d in AddressedOrListed(destination, query.DeviceListSection)) d.OnCodeUpdateQuery(source);
                    break;

                case KermitProtocolSubtypeNumbers.CodeUpdateRequest:
                    var codeRequest = new CodeUpdateRequestPacket(frame);
                    foreach (var d in AddressedOrListed(destination, codeRequest.DeviceListSection)) d.OnCodeUpdateRequest(codeRequest, source);
                    break;

                case KermitProtocolSubtypeNumbers.CodeUpdateData:
                    var codeData = new CodeUpdateDataPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnCodeUpdateData(codeData, source);
                    break;

                case KermitProtocolSubtypeNumbers.CodeUpdateDone:
                    var done = new CodeUpdateDonePacket(frame);
                    foreach (var d in AddressedOrListed(destination, done.DeviceListSection)) d.OnCodeUpdateDone(source);
                    break;

                case KermitProtocolSubtypeNumbers.AlarmQuery:
                    var alarmQuery = new AlarmRequestPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnAlarmQuery(alarmQuery);
                    break;

                case KermitProtocolSubtypeNumbers.SystemPasswordRequest:
                    var password = new SystemPasswordRequestPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnSystemPasswordRequest(password, d == TimeSyncMaster);
                    break;

                case KermitProtocolSubtypeNumbers.LogNewEntry:
                    var entry = new NewLogEntryPacket(frame);
                    foreach (var d in _devices) d.OnNewLogEntry(entry);
                    break;

                case KermitProtocolSubtypeNumbers.MeteringEnd:
                    foreach (var d in AddressedTo(destination)) d.OnMeteringEnd();
                    break;

                case KermitProtocolSubtypeNumbers.LiveControlRequest:
                    var liveRequest = new LiveControlRequestPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnLiveControlRequest(liveRequest);
                    break;

                case KermitProtocolSubtypeNumbers.LiveControlValues:
                    var liveValues = new LiveControlValuesPacket(frame);
                    foreach (var d in AddressedTo(destination)) d.OnLiveControlValues(liveValues);
                    break;

                case KermitProtocolSubtypeNumbers.ELDStatusRequest:
                    var eldStatus = new ELDStatusRequestPacket(frame);
                    foreach (var d in AddressedTo(destination).Where(d => d.Id.DeviceType == DeviceType.ELD)) d.OnELDStatusRequest(eldStatus);
                    break;

                case KermitProtocolSubtypeNumbers.NetSemaphoreRequest:
                    var semaphore = new NetworkSemaphorePacket(frame);
                    foreach (var d in _devices) d.OnNetworkSemaphore(semaphore);
                    break;

                case KermitProtocolSubtypeNumbers.ControlHandleSet:
                    // Sent to the devices of the control handle, or to one of them by its MAC.
                    var handleSet = new ControlHandleSetPacket(frame);
                    if (handleSet.ControlHandleSection != null)
                        foreach (var d in AddressedOr(destination, _devices.Where(d => d.HasControlHandle(handleSet.ControlHandleSection.ControlHandle)))) d.OnControlHandleSet(handleSet);
                    break;

                case KermitProtocolSubtypeNumbers.ControlHandleRequest:
                    var handleRequest = new ControlHandleRequestPacket(frame);
                    if (handleRequest.ControlHandleSection != null)
                        foreach (var d in _devices.Where(d => d.HasControlHandle(handleRequest.ControlHandleSection.ControlHandle)).ToList()) d.OnControlHandleRequest(handleRequest);
                    break;

                case KermitProtocolSubtypeNumbers.RemoteSet:
                    var remote = new RemoteSetPacket(frame);
                    foreach (var d in AddressedOrListed(destination, remote.DeviceListSection)) d.OnRemoteSet(remote);
                    break;
            }
        }

        private IEnumerable<StandInDevice> AddressedTo(byte[] destination)
        {
            return _devices.Where(d => d.MACAddress.SequenceEqual(destination)).ToList();
        }

        private IEnumerable<StandInDevice> AddressedOr(byte[] destination, IEnumerable<StandInDevice> others)
        {
            var receivers = AddressedTo(destination).ToList();
            return receivers.Count > 0 ? receivers : others;
        }

        private IEnumerable<StandInDevice> AddressedOrListed(byte[] destination, Teltetia.Network.Protocols.Sections.DeviceListSection list)
        {
            var receivers = AddressedTo(destination).ToList();
            if (receivers.Count == 0 && list != null)
                receivers = _devices.Where(d => list.DeviceList.Contains(d.Id)).ToList();
            return receivers;
        }

        private IEnumerable<StandInDevice> BySection(Teltetia.Network.Protocols.Sections.SourceDeviceSection section)
        {
            if (section == null)
                return new StandInDevice[0];
            return _devices.Where(d => d.Id == section.DeviceTypeId).ToList();
        }
    }
}
