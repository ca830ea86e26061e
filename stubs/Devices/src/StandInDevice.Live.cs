// Stand-in for the hardware: not part of the product. The device's live control values: a request
// is answered with the value the device holds for each block asked for (the one last written,
// else the one in its configuration, else the one asked about, which it then keeps); a write is
// kept and acknowledged block by block.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using Teltetia.Network.Config;
    using Teltetia.Network.Protocols;
    using Teltetia.Network.Protocols.LiveControlProtocol;
    using Teltetia.Network.Protocols.Sections;

    public partial class StandInDevice
    {
        /// <summary>The live values written to the device, by block type and id.</summary>
        private readonly Dictionary<string, ConfigBlockLiveControl> _live = new Dictionary<string, ConfigBlockLiveControl>();

        private static string LiveKey(ConfigBlockGUIDStructure guid)
        {
            return String.Format("{0:x2}{1:x8}", (byte)guid.BlockId.BlockType, guid.BlockId.Id);
        }

        /// <summary>The block of that type and id in the device's configuration: the one its root block lists.</summary>
        private ConfigBlockLiveControl ConfiguredLive(string key)
        {
            return _blocks.Values.Concat(_ftpConfigBlocks.Values).OfType<ConfigBlockLiveControl>()
                .FirstOrDefault(b => LiveKey(b.GUID) == key && (_rootBlock == null || _rootBlock.GUIDs.Any(g => Key(g) == Key(b.GUID))));
        }

        /// <summary>Whether a live value the device holds differs from the one in its configuration.</summary>
        private bool LiveDiffersFromConfig
        {
            get { return _live.Values.Any(v => ConfiguredLive(LiveKey(v.GUID)) != null && !ConfiguredLive(LiveKey(v.GUID)).ContainsTheSameLiveContents(v)); }
        }

        internal void OnLiveControlRequest(LiveControlRequestPacket request)
        {
            lock (_lock)
            {
                var values = new List<ConfigBlockLiveControl>();
                foreach (LiveControlSection section in request.LiveControlReqSection.Where(s => s.LiveControlBlock != null))
                {
                    string key = LiveKey(section.LiveControlBlock.GUID);
                    ConfigBlockLiveControl value;
                    if (!_live.TryGetValue(key, out value))
                    {
                        value = ConfiguredLive(key);
                        if (value == null)
                            _live[key] = value = section.LiveControlBlock;
                    }
                    values.Add(value);
                }
                SendFromDevice(new LiveControlValuesPacket(_peer, values), request.Source, bytes => new LiveControlValuesPacket(bytes));
            }
        }

        internal void OnLiveControlValues(LiveControlValuesPacket packet)
        {
            lock (_lock)
            {
                if (packet.DeviceSection != null)
                    _peer = packet.DeviceSection.DeviceTypeId;
                var taken = packet.LiveControlSections.Where(s => s.LiveControlBlock != null).Select(s => s.LiveControlBlock).ToList();
                foreach (ConfigBlockLiveControl block in taken)
                {
                    _live[LiveKey(block.GUID)] = block;
                    WriteLog("Live control value set: " + block.GUID);
                    OnManualTest(block as ConfigBlockImpedanceMonitoringManualTest);
                }
                SendFromDevice(new LiveControlAckPacket(_peer, taken), packet.Source, bytes => new LiveControlAckPacket(bytes));
            }
        }

        /// <summary>
        /// 015 builds these packets as the program sends them: its own id as their source, the
        /// present time as their sequence. The device names itself there instead, and puts in any
        /// other sections given (such as the sequence it answers) in place of those of their tag.
        /// </summary>
        private void SendFromDevice(BaseKermitPacket packet, byte[] destination, Func<byte[], BaseKermitPacket> parse, params BaseSection[] sections)
        {
            packet.Source = MACAddress;
            packet.Destination = destination;
            byte[] frame = packet.Bytes;
            var replacements = sections.Concat(new[] { new SourceDeviceSection(Id) }).ToList();
            for (int i = 18; i + 4 <= frame.Length; i += 2 * BaseSection.ExtractSectionLength(frame, i))
            {
                byte tag = BaseSection.ExtractSectionTag(frame, i);
                if (tag == (byte)KermitSectionTags.EndMarkSection)
                    break;
                BaseSection replacement = replacements.FirstOrDefault(r => r.SectionTag == tag);
                if (replacement != null)
                    replacement.ConvertSectionToBytes(frame, i);
            }
            Send(parse(frame), destination);
        }
    }
}
