/*
 * Holds the settings for one codec as a fixed 13-byte big-endian structure, with no base header
 * and no padding. The settings are which codec, whether it is enabled, and maximum and minimum
 * jitter buffer values. ConvertBlockToBytes and LoadBytesToBlock walk the fields in the same
 * order: codec as a 32-bit value, enable as one byte, then the maximum and minimum jitter buffer
 * as 32-bit values. EqualsTo compares the four settings field by field.
 */
using System;
using System.Linq;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineCodec : ConfigStructure
    {
        #region Private Constants and Statics
            /// <summary>
            /// The size is 4 + 1 + 4 + 4 = 13 bytes, matching the four writes and reads below.
            /// </summary>
            private const int StaticSize = sizeof(UInt32) +
                                           sizeof(Boolean) +
                                           sizeof(UInt32) +
                                           sizeof(UInt32);
        #endregion

        #region Private Fields
            private VoIP1Codec                  codec;
            private Boolean                     enable;
            private UInt32                      maxJitterBuffer;
            private UInt32                      minJitterBuffer;
        #endregion
        #region Public Constructors
        /// <summary>
        /// Every field keeps its default: codec value 0, disabled, and both jitter buffers 0.
        /// </summary>
        public ConfigStructureVoIP1LineCodec()
            : base()
        {
        }
        public ConfigStructureVoIP1LineCodec(Byte[] bytes, Int32 offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }
        #endregion

        #region Public Properties
        public VoIP1Codec Codec
        {
            get
            {
                return this.codec;
            }
            set
            {
                this.codec = value;
            }
        }
        public Boolean Enable
        {
            get
            {
                return this.enable;
            }
            set
            {
                this.enable = value;
            }
        }
        public UInt32 MaxJitterBuffer
        {
            get
            {
                return this.maxJitterBuffer;
            }
            set
            {
                this.maxJitterBuffer = value;
            }
        }
        public UInt32 MinJitterBuffer
        {
            get
            {
                return this.minJitterBuffer;
            }
            set
            {
                this.minJitterBuffer = value;
            }
        }
        #endregion

        #region Public Methods
            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                // The enum is written through a UInt32 cast, so its numeric value goes into the
                // buffer.
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes((UInt32)this.codec, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.enable, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.maxJitterBuffer, bytes, offsetToBlock + offset);
                offset += Teltetia.BinaryUtils.BigEndian.InsertBytes(this.minJitterBuffer, bytes, offsetToBlock + offset);

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                // The stored number is cast back to the enum without a check, so a value with no
                // named member is kept as it is.
                this.codec = (VoIP1Codec)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += sizeof(UInt32);
                this.enable = BigEndian.ExtractBool(bytes, offsetToBlock + offset); offset++;
                // Maximum is stored before minimum, and the write order above matches. Swapping
                // only one side would exchange the two values on every round trip.
                this.maxJitterBuffer = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += sizeof(UInt32);
                this.minJitterBuffer = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += sizeof(UInt32);

                return offset;
            }

            override public Int32 GetByteLength()
            {
                // The length is fixed and not padded to even, unlike the config blocks.
                return StaticSize;
            }

            public override String ToString()
            {
                StringBuilder builder = new StringBuilder("Config Structure Codec Info: " + Environment.NewLine);

                builder.Append(base.ToString() + Environment.NewLine);
                builder.Append("\t Codec: " + this.codec.ToString() + Environment.NewLine);
                builder.Append("\t Enable: " + this.enable.ToString() + Environment.NewLine);
                builder.Append("\t Max Jitter Buffer: " + this.maxJitterBuffer + Environment.NewLine);
                builder.Append("\t Min Jitter Buffer: " + this.minJitterBuffer + Environment.NewLine);

                return builder.ToString();
            }

            /// <summary>
            /// Only the four settings are compared, not any base structure state. A null argument
            /// throws NullReferenceException on the first property access.
            /// </summary>
            public bool EqualsTo(ConfigStructureVoIP1LineCodec codecStructure)
            {
                if (this.Codec == codecStructure.Codec &&
                    this.Enable == codecStructure.Enable &&
                    this.MaxJitterBuffer == codecStructure.MaxJitterBuffer &&
                    this.MinJitterBuffer == codecStructure.MinJitterBuffer)
                {
                    return true;
                }

                return false;
            }
        #endregion
    }
}
