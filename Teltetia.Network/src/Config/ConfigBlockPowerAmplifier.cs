/*
 * Reads and writes one power amplifier channel's settings in a byte array, placed after the base
 * block header. The building constructor stores impedance, power level, flags and tone level, then
 * calls ComputeCRC. The loading constructor leaves the fields to be filled from the byte array.
 * ConvertBlockToBytes and LoadBytesToBlock walk the same seven payload bytes in the same order,
 * and each returns the header length plus 7. GetByteLength adds one pad byte when that total is
 * odd.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Power amplifier settings for one channel: impedance, power level and flags take one byte
    /// each, followed by a float tone level.
    /// </summary>
    public class ConfigBlockPowerAmplifier : ConfigBlockBase
    {
        /// <summary>
        /// 3 single bytes plus a 4-byte float = 7 bytes.
        /// </summary>
        private const int StaticSize = 7; // 56 bit

        private AmplifierImpedances _impendance;
        private AmplifierPowerLevels _powerLevel;
        private byte _powerAmpFlags;
        private float _eldToneLevel;

        /// <summary>
        /// The channel goes only into the specific id and is not kept in a field of its own.
        /// ComputeCRC is the last step, after all four payload fields are assigned.
        /// </summary>
        public ConfigBlockPowerAmplifier(DeviceType deviceType, byte deviceId, byte channel,
                                         AmplifierImpedances impendance, AmplifierPowerLevels powerLevel,
                                         byte powerAmpFlags, float eldToneLevel, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_POWERAMP, CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            _impendance = impendance;
            _powerLevel = powerLevel;
            _powerAmpFlags = powerAmpFlags;
            _eldToneLevel = eldToneLevel;
            ComputeCRC();
        }

        /// <summary>
        /// Assigns no fields itself and does not call ComputeCRC.
        /// </summary>
        public ConfigBlockPowerAmplifier(byte[] bytes, int offset) : base(bytes, offset)
        {
        }

        public byte PowerAmpFlags
        {
            get
            {
                return _powerAmpFlags;
            }
        }


        public AmplifierImpedances Impendance
        {
            get
            {
                return _impendance;
            }
            private set
            {
                _impendance = value;
            }
        }

        public AmplifierPowerLevels PowerLevel
        {
            get
            {
                return _powerLevel;
            }
            private set
            {
                _powerLevel = value;
            }
        }

        public float EldToneLevel
        {
            get
            {
                return _eldToneLevel;
            }
        }

        public byte Channel
        {
            get
            {
                // Channel is not stored as a field; it is recovered from the block's specific id.
                return GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId);
            }
        }

        #region Overrides of ConfigBlockBase

        /// <summary>
        /// Writes the header and then the payload starting at offsetToBlock, and returns the total
        /// number of bytes written. The caller's array must have room for all of them.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);

            //24bit
            bytes[offsetToBlock + length] = (byte)this._impendance;
            length++;
            // The enums are narrowed to one byte each, so only underlying values 0 to 255 survive
            // a round trip.
            bytes[offsetToBlock + length] = (byte)this._powerLevel;
            length++;
            bytes[offsetToBlock + length] = this._powerAmpFlags;
            length++;

            //32bit
            length += BinaryUtils.BigEndian.InsertBytes(_eldToneLevel, bytes, offsetToBlock + length);
            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);

            //24bit
            _impendance = (AmplifierImpedances)bytes[offsetToBlock + length];
            length++;//8bit
            // Both enum bytes are cast without a range check, so an unknown value loads as an
            // undefined member.
            _powerLevel = (AmplifierPowerLevels)bytes[offsetToBlock + length];
            length++;//8bit
            _powerAmpFlags = bytes[offsetToBlock + length];
            length++;//8bit
            
            //32bit
            _eldToneLevel = BinaryUtils.BigEndian.ExtractFloat(bytes, offsetToBlock + length);
            // The read always steps by four, so InsertBytes for the float must also write four
            // bytes for the two methods to stay aligned.
            length += 4;
            return length;
        }

        public override int GetByteLength()
        {
            var length = StaticSize + base.GetByteLength();
            // Example with a 9-byte header: 7 + 9 = 16, which is already even.
            return length + length % 2; // align 16bit
        }

        #endregion
    }
}
