/*
 * Holds the transmit settings for one bundle as a fixed 13-byte big-endian structure. The settings
 * are a bundle number, a multicast flag, a multi-unicast limit, a channel count and an eight-byte
 * submap. Unlike the config blocks, it writes no base header and does not pad its length, so
 * ConvertBlockToBytes, LoadBytesToBlock and GetByteLength cover the same 13 bytes in the same
 * order. Only Bundle has a setter, so the other values come from a constructor or from loading.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureCobraNetTransmitter : ConfigStructure
    {
        #region Private Constants and Statics
            /// <summary>
            /// The size is 2 + 1 + 1 + 1 + 8 = 13 bytes, since sizeof(Boolean) is 1 in C#.
            /// </summary>
            private const int StaticSize = sizeof(UInt16) +
                                           sizeof(Boolean) +
                                           sizeof(Byte) +
                                           sizeof(Byte) +
                                           (sizeof(Byte) * 8);
        #endregion

        #region Private Fields
            private UInt16                      bundle;
            private Boolean                     multicast;
            private Byte                        multiUnicastLimit;
            private Byte                        channelsInBundle;
            private Byte[]                      subMapForTransmitter;
        #endregion
        #region Public Constructors
            public ConfigStructureCobraNetTransmitter()
                : base()
            {
                this.bundle = 0;
                this.multicast = false;
                this.multiUnicastLimit = 0;
                this.channelsInBundle = 0;
                // The default instance gets an all-zero eight-entry submap, so it serialises to
                // the full 13 bytes.
                this.subMapForTransmitter = new Byte[8];
            }
            public ConfigStructureCobraNetTransmitter(Boolean multicast, Byte multiUnicastLimit, Byte channelsInBundle, Byte[] subMapForTransmitter)
                : base()
            {
                // Bundle starts at 0 here. Outside loading, the Bundle setter is the only way to
                // change it afterwards.
                this.bundle = 0;
                this.multicast = multicast;
                this.multiUnicastLimit = multiUnicastLimit;
                this.channelsInBundle = channelsInBundle;
                // The array is kept by reference and needs exactly eight entries, because
                // GetByteLength and LoadBytesToBlock both assume eight.
                this.subMapForTransmitter = subMapForTransmitter;
            }
            public ConfigStructureCobraNetTransmitter(UInt16 bundle, Boolean multicast, Byte multiUnicastLimit, Byte channelsInBundle, Byte[] subMapForTransmitter)
                : base()
            {
                this.bundle = bundle;
                this.multicast = multicast;
                this.multiUnicastLimit = multiUnicastLimit;
                this.channelsInBundle = channelsInBundle;
                this.subMapForTransmitter = subMapForTransmitter;
            }
            public ConfigStructureCobraNetTransmitter(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
        #endregion

        #region Public Properties
        public UInt16 Bundle
        {
            get
            {
                return this.bundle;
            }
            set
            {
                this.bundle = value;
            }
        }
        public Boolean Multicast
        {
            get
            {
                return this.multicast;
            }
        }
        public Byte MultiUnicastLimit
        {
            get
            {
                return this.multiUnicastLimit;
            }
        }
        public Byte ChannelsInBundle
        {
            get
            {
                return this.channelsInBundle;
            }
        }
        public Byte[] SubMapForTransmitter
        {
            get
            {
                return this.subMapForTransmitter;
            }
        }
        #endregion

        #region Public Methods
            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.bundle, bytes, offsetToBlock + offset);
                // The flag occupies one byte and is read back with ExtractBool.
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.multicast, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.multiUnicastLimit, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.channelsInBundle, bytes, offsetToBlock + offset);

                // Every element of the array is written, one byte each, with no length prefix
                // ahead of them.
                foreach (byte value in this.subMapForTransmitter)
                {
                    offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(value, bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                this.bundle = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset); offset += sizeof(UInt16);
                this.multicast = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
                this.multiUnicastLimit = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;
                this.channelsInBundle = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;
                // Loading allocates a new eight-entry array rather than reusing the previous one.
                this.subMapForTransmitter = new Byte[8];

                for (int index = 0; index < this.subMapForTransmitter.Length; index++)
                {
                    this.subMapForTransmitter[index] = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;
                }

                return offset;
            }

            override public Int32 GetByteLength()
            {
                // The size is fixed and not padded to even, so 13 is returned as it is.
                return StaticSize;
            }

            public override String ToString()
            {
                StringBuilder builder = new StringBuilder("Config Structure CobraNet Transmitter: " + Environment.NewLine);

                builder.Append(base.ToString() + Environment.NewLine);
                builder.Append("\t Bundle: " + this.bundle.ToString() + Environment.NewLine);
                builder.Append("\t Multicast: " + this.multicast.ToString() + Environment.NewLine);
                builder.Append("\t Multiunicast Limit: " + this.multiUnicastLimit + Environment.NewLine);
                builder.Append("\t Channels In Bundle: " + this.channelsInBundle + Environment.NewLine);

                // The index counts every entry, including skipped zeros. A submap of {0, 5, 0, 0,
                // 0, 0, 0, 0} therefore prints only SubMap[1]: 5.
                Int32 index = 0;
                foreach (Byte value in this.subMapForTransmitter)
                {
                    if (value != 0)
                    {
                        builder.Append("\t SubMap[" + index.ToString() + "]: " + value + Environment.NewLine);
                    }

                    index++;
                }

                return builder.ToString();
            }
        #endregion
    }
}
