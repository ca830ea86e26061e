/*
 * Holds an input channel user block stored after the base header. Its fields are a channel id, a
 * 32-bit duration, a priority, a BGM mode byte and a list of zone bytes. Serialisation writes the
 * four scalars, a one-byte zone count, then one byte per zone. Loading reads them back in the same
 * order and appends each zone to Zones. GetByteLength is the eight fixed bytes plus one per zone
 * plus the header, rounded up to even. The value constructor ends with ComputeCRC.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockInputChannelUserLegacyV13 : ConfigBlockBase
    {
        #region Private Constants and Statics
            /// <summary>
            /// The eight fixed bytes are channel id, duration, priority, BGM mode and the zone
            /// count. The zones themselves are added per entry in GetByteLength.
            /// </summary>
            private const Int32         StaticSize = sizeof(Byte) + sizeof(UInt32) + sizeof(Byte) + sizeof(Byte) + sizeof(Byte);
        #endregion

        #region Private Fields
            private Byte                _channelId;
            private UInt32              _duration;
            private Byte                _priority;
            private Byte                _bgmmode;
            /// <summary>
            /// The list is initialised at its declaration, which runs before the base constructor,
            /// so Zones is never null.
            /// </summary>
            private List<Byte>          _zones = new List<byte>();
        #endregion

        #region Public Constructors
            public ConfigBlockInputChannelUserLegacyV13(DeviceType type, Byte id, Byte channel, Byte channelId, UInt32 duration, Byte priority, Byte bgmmode, List<byte> zones, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_INCHAN_USER_DEPRECATED13, ConfigBlockBase.CreateSpecificIdForDeviceChannel(type, id, channel), generatedByReleaseBuild)
            {
                _channelId = channelId;
                _duration = duration;
                _priority = priority;
                _bgmmode = bgmmode;
                // Zones are copied one by one into the block's own list, so later changes to the
                // caller's list do not affect it.
                foreach (Byte zone in zones)
                {
                    _zones.Add(zone);
                }

                this.ComputeCRC();
            }
            public ConfigBlockInputChannelUserLegacyV13(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
        #endregion

        #region Public Properties
            public Byte ChannelId
            {
                get { return _channelId; }
                set { _channelId = value; }
            }
            public UInt32 Duration
            {
                get { return _duration; }
                set { _duration = value; }
            }
            public Byte Priority
            {
                get { return _priority; }
                set { _priority = value; }
            }
            public Byte BGMMode
            {
                get { return _bgmmode; }
                set { _bgmmode = value; }
            }
            /// <summary>
            /// The property has no setter, but callers can still add or remove entries in the
            /// returned list.
            /// </summary>
            public List<Byte> Zones
            {
                get { return _zones; }
            }
        #endregion

        #region Public Methods

            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

                offset += BigEndian.InsertBytes(this.ChannelId, bytes, offsetToBlock + offset);
                offset += BigEndian.InsertBytes(this.Duration, bytes, offsetToBlock + offset);
                offset += BigEndian.InsertBytes(this.Priority, bytes, offsetToBlock + offset);
                offset += BigEndian.InsertBytes(this.BGMMode, bytes, offsetToBlock + offset);
                // The count is a single byte, so Convert.ToByte throws OverflowException for more
                // than 255 zones.
                offset += BigEndian.InsertBytes(Convert.ToByte(Zones.Count), bytes, offsetToBlock + offset);

                foreach (Byte b in Zones)
                {
                    offset += BigEndian.InsertBytes(b, bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;
                Int32 length;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock);

                this.ChannelId = BigEndian.ExtractByte(bytes, offsetToBlock + offset);  offset += sizeof(Byte);
                this.Duration = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += sizeof(UInt32);
                this.Priority = bytes[offsetToBlock + offset]; offset++;
                this.BGMMode = bytes[offsetToBlock + offset]; offset++;
                // The zone count is one byte, so at most 255 zone bytes follow.
                length = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;
                for (int zoneCount = 0; zoneCount < length; zoneCount++)
                {
                    // Zones are added to the existing list rather than replacing it; a freshly
                    // loaded block starts with an empty list.
                    Zones.Add(bytes[offsetToBlock + offset]);
                    offset++;
                }

                return offset;
            }

            public override Int32 GetByteLength()
            {
                int bytes = StaticSize + base.GetByteLength() + Zones.Count;

                // For example, three zones with a 20-byte header give 8 + 20 + 3 = 31, which is
                // padded to 32.
                return bytes + (bytes % 2);
            }

            public override String ToString()
            {
                // The text covers the header and the four scalar fields but not the zones.
                StringBuilder builder = new StringBuilder("Input Channle User Block : \r\n");

                builder.Append(base.ToString());
                builder.Append("\t ChannelWorldd: " + this.ChannelId.ToString() + "\r\n");
                builder.Append("\t Duration: " + this.Duration.ToString() + "\r\n");
                builder.Append("\t Priority: " + this.Priority.ToString() + "\r\n");
                builder.Append("\t BGMMode: " + this.BGMMode.ToString() + "\r\n");

                return builder.ToString();
            }
        #endregion
    }
}
