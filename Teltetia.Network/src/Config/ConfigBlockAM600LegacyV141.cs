/*
 * Reads and writes an amplifier configuration block that follows the common header handled by
 * ConfigBlockBase. The payload is one byte each for impedance, power level and the ANC flag,
 * optionally followed by a 4-byte big-endian float tone level. LoadBytesToBlock decides from the
 * header's block length whether the float is present and records that in is141Block.
 * ConvertBlockToBytes and GetByteLength then consult the same flag, so a parsed block is written
 * back and measured in the form it was read. The value constructor sets the three fields before
 * calling ComputeCRC.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {
    #region Added in build 1006
    public class ConfigBlockAM600LegacyV141 : ConfigBlockBase
        {
        /// <summary>
        /// The optional 4-byte tone level is not part of this count; GetByteLength adds it
        /// separately when is141Block is set.
        /// </summary>
        private const int StaticSize = 3; // size of all attributes: 1 for impedance, 1 for power level, 1 for ANC

        #region Attributes

        private AmplifierImpedances _impendance;
        private AmplifierPowerLevels _powerLevel;
        private Boolean _performANC;
        /// <summary>
        /// Has no property; it is filled only in LoadBytesToBlock and written back by
        /// ConvertBlockToBytes only when is141Block is set.
        /// </summary>
        private float _eldToneLevel;
        /// <summary>
        /// Set only by LoadBytesToBlock, so it stays false for blocks built by the value
        /// constructor, and those are written and measured without the tone level.
        /// </summary>
        private bool is141Block = false;
        #endregion

        #region Constructors

        /// <summary>
        /// Fields are assigned before ComputeCRC so the checksum is taken over the final values;
        /// the channel is packed into the specific block id rather than stored in a field.
        /// </summary>
        public ConfigBlockAM600LegacyV141( DeviceType deviceType, byte deviceId, byte channel, AmplifierImpedances impendance, AmplifierPowerLevels powerLevel, Boolean performANC, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_AM600_DEPRECATED141, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel ), generatedByReleaseBuild )
            {
            this.Impendance = impendance;
            this.PowerLevel = powerLevel;
            this.PerformANC = performANC;
            this.ComputeCRC();
            }

        public ConfigBlockAM600LegacyV141( Byte[] bytes, int offset )
            : base( bytes, offset )
            {
            }
        #endregion Constructors

        #region Properties

        public bool PerformANC
            {
            get { return _performANC; }
            private set { _performANC = value; }
            }
        public AmplifierImpedances Impendance
            {
            get { return _impendance; }
            private set { _impendance = value; }
            }

        public AmplifierPowerLevels PowerLevel
            {
            get { return _powerLevel; }
            private set { _powerLevel = value; }
            }
        public byte Channel
            {
            get
                {
                // Decoded from the specific block id, which the value constructor built with
                // CreateSpecificIdForDeviceChannel.
                return ConfigBlockBase.GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId);
                }
            }

        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            // The header comes first, and its length is the offset where the payload starts; the
            // total returned is the header plus 3, or plus 7 when the tone level is also written.
            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            bytes[offsetToBlock + byteCount] = (Byte)this.Impendance;
            byteCount += 1;
            bytes[offsetToBlock + byteCount] = (Byte)this.PowerLevel;
            byteCount += 1;
            // Convert.ToByte on a bool gives 1 for true and 0 for false.
            bytes[offsetToBlock + byteCount] = Convert.ToByte( this.PerformANC );
            byteCount += 1;
            if (is141Block)
                {
                byteCount += BigEndian.InsertBytes( this._eldToneLevel, bytes, offsetToBlock + byteCount );
                }
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            ConfigBlockHeaderStructure header = new ConfigBlockHeaderStructure(bytes, offsetToBlock);
            // The header is parsed here, ahead of base.LoadBytesToBlock, because the flag must be
            // known before the optional float is read; a reported length of exactly 22 selects the
            // form with the tone level, and any other length selects the 3-byte form.
            is141Block = header.BlockLength == 22;
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            this.Impendance = (AmplifierImpedances)bytes[offsetToBlock + byteCount];
            byteCount += 1;
            this.PowerLevel = (AmplifierPowerLevels)bytes[offsetToBlock + byteCount];
            byteCount += 1;
            // Convert.ToBoolean treats any nonzero byte as true.
            this.PerformANC = Convert.ToBoolean( bytes[offsetToBlock + byteCount] );
            byteCount += 1;
            if (is141Block)
                {
                this._eldToneLevel = BigEndian.ExtractFloat( bytes, offsetToBlock + byteCount );
                byteCount += 4;
                }
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            int byteLength = StaticSize + base.GetByteLength();
            if (is141Block)
                byteLength += 4;
            // Rounds an odd length up to even, so 19 becomes 20 and 20 stays 20; the count
            // returned by ConvertBlockToBytes does not include this pad byte.
            byteLength += (byteLength % 2);
            return byteLength;
            }

        #endregion ConfigBlockBase Implementation
        }

    #endregion added in build 1006
    }
