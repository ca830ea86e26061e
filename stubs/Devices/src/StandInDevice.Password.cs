// Stand-in for the hardware: not part of the product. The system password as a device holds it: the
// password block of the configuration it holds (none until a configuration with one is sent, so the
// system is unsecured then). It checks the hash it is sent, over raw Ethernet (time sync master)
// and on the MS1's control line ("P <hash>"). A lost-password unlock code is checked like any hash:
// the stand-in knows no rule that would make one unlock it.
namespace Teltetia.DeviceStandIn
{
    using System;
    using System.Linq;
    using Teltetia.Devices;
    using Teltetia.Network.Config;
    using Teltetia.Network.Protocols.TimesyncProtocol;

    public partial class StandInDevice
    {
        /// <summary>The hash of the system password in the configuration held, or null.</summary>
        private byte[] SystemPasswordHash
        {
            get
            {
                if (_rootBlock == null)
                    return null;
                foreach (ConfigBlockGUIDStructure guid in _rootBlock.GUIDs)
                {
                    ConfigBlockBase block;
                    if (_blocks.TryGetValue(Key(guid), out block) || _ftpConfigBlocks.TryGetValue(Key(guid), out block))
                    {
                        var password = block as ConfigBlockSystemPassword;
                        if (password != null)
                            return password.SystemPasswordHash;
                    }
                }
                return null;
            }
        }

        /// <summary>
        /// The time sync master can be trusted; it says whether the hash sent matches, or, holding
        /// no password, leaves the answer's flag out.
        /// </summary>
        internal void OnSystemPasswordRequest(SystemPasswordRequestPacket request, bool timeSyncMaster)
        {
            lock (_lock)
            {
                if (request.SystemPasswordSection == null)
                    return;
                byte[] hash = SystemPasswordHash;
                bool matches = hash != null && hash.SequenceEqual(request.SystemPasswordSection.SystemPasswordHash);
                Send(hash == null ? new UnsecuredPasswordReply(Id, timeSyncMaster) : new SystemPasswordReplyPacket(Id, timeSyncMaster, matches), request.Source);
            }
        }

        /// <summary>"P" with 32 hex digits: S (set and matches), U (no password), F (does not match).</summary>
        private string CheckSystemPassword(string[] tokens)
        {
            if (tokens.Length != 2 || tokens[1].Length != 32)
                return "BAD";
            var sent = new byte[16];
            for (int i = 0; i < sent.Length; i++)
            {
                if (!byte.TryParse(tokens[1].Substring(i * 2, 2), System.Globalization.NumberStyles.HexNumber, null, out sent[i]))
                    return "BAD";
            }
            byte[] hash = SystemPasswordHash;
            if (hash == null)
                return "U";
            return hash.SequenceEqual(sent) ? "S" : "F";
        }

        /// <summary>
        /// 015's reply always carries the flag; a device without a password sends it without one
        /// (the flag's place holds the end mark instead).
        /// </summary>
        private class UnsecuredPasswordReply : SystemPasswordReplyPacket
        {
            public UnsecuredPasswordReply(DeviceTypeId device, bool trusted) : base(device, trusted, true)
            {
            }

            protected override byte[] GetBytes()
            {
                byte[] bytes = base.GetBytes();
                int flag = 18 + 2 * (DeviceSection.SectionLength + AckSection.SectionLength);
                Array.Clear(bytes, flag, 2 * FlagSection.SectionLength);
                return bytes;
            }
        }
    }
}
