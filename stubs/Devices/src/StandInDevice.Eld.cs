// Stand-in for the hardware: not part of the product. An ELD (--device ELD:ID) answers the program's
// status request: the amplifier and channel whose end-of-line block, held by a stand-in amplifier
// on the same link, lists its MAC (it is then known there), and whether it is in fault (it has an
// alarm given with --alarm). The answer carries the request's sequence, as the program matches it.
namespace Teltetia.DeviceStandIn
{
    using System.Linq;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Protocols.ELDProtocol;

    public partial class StandInDevice
    {
        internal void OnELDStatusRequest(ELDStatusRequestPacket request)
        {
            if (request.SequenceNumberSection == null)
                return;

            var line = _host.Devices.Where(d => d != this).SelectMany(d => d.EndOfLineBlocks())
                .FirstOrDefault(b => b.ELDsAssignedToChannel.Any(e => e.MACAddress.SequenceEqual(MACAddress)));

            lock (_lock)
            {
                DeviceTypeId device = line == null ? default(DeviceTypeId) : line.GetDeviceTypeId();
                byte channel = line == null ? (byte)0 : line.GetChannelNumber();
                var reply = new ELDStatusReplyPacket(request.Source, device, channel, line != null, _alarms.Any(a => a.State == AlarmStates.ALARM_BAD));
                SendFromDevice(reply, request.Source, bytes => new ELDStatusReplyPacket(bytes), request.SequenceNumberSection);
            }
        }

        /// <summary>The end-of-line blocks the device holds: written live, else from its configuration.</summary>
        private ConfigBlockEOL[] EndOfLineBlocks()
        {
            lock (_lock)
            {
                var live = _live.Values.OfType<ConfigBlockEOL>().ToList();
                return live.Concat(_blocks.Values.Concat(_ftpConfigBlocks.Values).OfType<ConfigBlockEOL>()
                    .Where(b => !live.Any(l => LiveKey(l.GUID) == LiveKey(b.GUID)))).ToArray();
            }
        }
    }
}
