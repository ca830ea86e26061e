/*
 * Holds a control I/O specifics block whose only own field is a logic input event type, stored as
 * one byte after the base header. Input versus output is encoded into the block's specific id at
 * construction, with item 0x00 for inputs and 0xF0 for outputs. The properties read that choice
 * back from the id. GetByteLength counts the header plus one byte, rounded up to even.
 */
using System;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockControlIOSpecificsLegacyV13 : ConfigBlockBase
    {
        #region Private Constants and Statics
            public const Int32 StaticSize = sizeof(Byte);

            /// <summary>
            /// This value is both the item passed for outputs and the mask that IsForAnInputChannel
            /// tests against the first specific-id byte.
            /// </summary>
            public const byte OutputChannelItem = 0xF0;
        #endregion

        #region Private Fields
            private LogicInputEventType             logicEventType;
        #endregion

        #region Public Constructors
            public ConfigBlockControlIOSpecificsLegacyV13(DeviceType deviceType, Byte id, Byte channel, Boolean isAnInput, LogicInputEventType logicEventType, bool generatedByReleaseBuild)
             : base(ConfigBlockTypes.BLOCK_CONTROL_IO_SPECIFICS_DEPRECATED13,
                    ConfigBlockBase.CreateSpecificIdForDeviceChannelAndItem(deviceType, id, channel, (byte)(isAnInput ? 0x00 : OutputChannelItem)),
                    generatedByReleaseBuild)
             {
                this.logicEventType = logicEventType;

                this.ComputeCRC();
             }
            // for loading off the array of bytes..
            public ConfigBlockControlIOSpecificsLegacyV13(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
        #endregion

        #region Public Properties
        public Boolean IsForAnInputChannel
        {
            get
            {
                // Returns true only when none of the upper four bits of the first specific-id byte
                // are set. For example, 0x0F gives true and 0xF3 gives false.
                return ((this.GUID.BlockId.SpecificBlockId[0] & OutputChannelItem) == 0x00);
            }
        }

        public Byte Channel
        {
            get
            {
                return ConfigBlockBase.GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId);
            }
        }

        public LogicInputEventType LogicEventType
        {
            get
            {
                return this.logicEventType;
            }
        }

        #endregion

        #region Public Methods
            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

                offset += BigEndian.InsertBytes((Byte) this.LogicEventType, bytes, offsetToBlock + offset);
                
                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock);

                // The byte is cast straight to the enum, so a value with no named member is kept
                // as it is.
                this.logicEventType = (LogicInputEventType)BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset += sizeof(Byte);

                return offset;
            }


            public override Int32 GetByteLength()
            {
                int bytes = StaticSize + base.GetByteLength();

                // The count is the one-byte field plus the header, made even. For example, a
                // 20-byte header gives 21, which rounds to 22.
                return bytes + (bytes % 2);
            }
        #endregion
    }
}
