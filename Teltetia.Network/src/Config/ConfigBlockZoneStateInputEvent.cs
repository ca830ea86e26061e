using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Protocols;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Zone state change event. newState packs flags and values into bits, and changeMask marks
    /// which of them apply.
    /// </summary>
    public class ConfigBlockZoneStateInputEvent : ConfigBlockBase
    {

        #region Static Members

        /// <summary>
        /// Covers the two 4-byte words, newState and changeMask. The zone count byte and the zones
        /// themselves are counted in GetByteLength.
        /// </summary>
        private const int staticSize = 8;

        #endregion

        #region Members

        /// <summary>
        /// Bit 31 of state tells whether or not mute mode is enabled.
        /// </summary>
        public const UInt32 ZoneMuteModeEnabledMask = 0x80000000;

        /// <summary>
        /// Bits 27-20 used for volume level.
        /// </summary>
        public const UInt32 VolumeLevelEnabledMask = 0x0FF00000;

        /// <summary>
        /// Bits 19-0 used for background source ndx.
        /// </summary>
        public const UInt32 BackgroundSourceEnabledMask = 0x000FFFFF;

        /// <summary>
        /// Bit 28 of state tells whether or not page inhibit is enabled.
        /// </summary>
        public const UInt32 PageInhibitEnabledMask = 0x10000000;

        /// <summary>
        /// Bit 30 of state tells whether or not page inhibit is allowed.
        /// </summary>
        public const UInt32 AllowPageInhibitEnabledMask = 0x40000000;

        /// <summary>
        /// Bit 29 of state tells whether or not muting BGM send is enabled.
        /// </summary>
        public const UInt32 BgmMuteEnabledMask = 0x20000000;

        // ChangeMask and NewState use exact same locations for these boolean fields.
        private UInt32 changeMask;              // Tells which of the states (0-5) have changed, but only when sent.
        /// <summary>
        /// Layout from the masks and getters: bit 31 zone mute, bit 30 allow page inhibit, bit 29
        /// BGM mute, bit 28 page inhibit, bits 27 to 20 volume, bits 19 to 4 bundle and bits 3 to 0
        /// audio channel.
        /// </summary>
        private UInt32 newState;                // Tells what the new state of interest is, a bit vector, not index.
        private Byte[] zones;
        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Constructs a ConfigBlockZoneStateInputEvent by decoding a byte array.
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockZoneStateInputEvent(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
            //provided for loading and not much else.
        }

        /// <summary>
        /// Constructs a ConfigBlockZoneStateInputEvent, given its contents.
        /// </summary>
        /// <param name="zones"></param>
        /// <param name="newState"></param>
        /// <param name="changeMask"></param>
        public ConfigBlockZoneStateInputEvent(DeviceType deviceType, byte deviceId, UInt16 channel, UInt32 changeMask, UInt32 newState, Byte[] zones, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_ZONE_STATE_INPUT_EVENT, ConfigBlockBase.CreateSpecificIdForDeviceItem(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            this.changeMask = changeMask;
            this.newState = newState;
            this.zones = zones;

            ComputeCRC();
        }
        #endregion

        #region Utilities

        // Returns, as a Byte, the top four bits of the NewState member.
        private Byte GetStateValueByte()
        {
            // Top nibble: bit 0 is page inhibit, bit 1 BGM mute, bit 2 allow page inhibit and bit
            // 3 zone mute. The getters below test these.
            return Convert.ToByte((newState & 0xF0000000) >> 28);
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets whether or not the state of the background music muted in the new state
        /// compares to the change mask
        /// </summary>
        public bool BgmMuteEnabled
        {
            get
            {
                return ((changeMask & ConfigBlockZoneStateInputEvent.BgmMuteEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the state of the page inhibition in the new state
        /// compares to the change mask
        /// </summary>
        public bool PageInhibitEnabled
        {
            get
            {
                return ((changeMask & ConfigBlockZoneStateInputEvent.PageInhibitEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the state of the zone mute mode in the new state
        /// compares to the change mask
        /// </summary>
        public bool ZoneMuteEnabled
        {
            get
            {
                return ((changeMask & ConfigBlockZoneStateInputEvent.ZoneMuteModeEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the state of allow inhibit in the new state
        /// compares to the change mask
        /// </summary>
        public bool AllowPageInhibitEnabled
        {
            get
            {
                return ((changeMask & ConfigBlockZoneStateInputEvent.AllowPageInhibitEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the volume is enabled in the new state.
        /// </summary>
        public bool VolumeLevelEnabled
        {
            get
            {
                return ((changeMask & ConfigBlockZoneStateInputEvent.VolumeLevelEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets whether or not the background source, if any, is enabled in the new state.
        /// </summary>
        public bool BackgroundSourceEnabled
        {
            get
            {
                // The mask spans bits 19 to 0, so any bundle or channel bit in changeMask makes
                // this true.
                return ((changeMask & ConfigBlockZoneStateInputEvent.BackgroundSourceEnabledMask) != 0);
            }
        }

        /// <summary>
        /// Gets the Audio Channel Number associated with the zone event, a 4-bit number.
        /// </summary>
        public Byte AudioChannelNo
        {
            get
            {
                return Convert.ToByte((newState & 0x0000000F));      // always a 4-bit number.
            }
        }

        /// <summary>
        /// Gets the Music Bundle Number associated with the zone event, a 16-bit number.
        /// This is actually what the device loading protocol calls the "Background Source"
        /// index, even though that value is not a source, but the index to a selectable
        /// list of backgound music bundles.
        /// </summary>
        public UInt16 BundleNo
        {
            get
            {
                // Bits 19 to 4, shifted down by 4. For example, newState 0x00000123 gives bundle
                // 0x12.
                return Convert.ToUInt16((newState & 0x000FFFF0) >>4);    // always a 16-bit number.
            }
        }

        /// <summary>
        /// Gets the Volume Level associated with the zone event, an integer in the range [0,100].
        /// </summary>
        public Byte VolumeLevel
        {
            // Bits 27 to 20 hold a 0 to 255 value, which is rescaled to 0 to 100.
            get
            {
                // Range of values 0-100 are stored in 8 bits, but must translate to the bit positions...
                return ZoneProtocol.ConvertFrom0To255ScaleInto0To100Scale(Convert.ToByte((newState & VolumeLevelEnabledMask) >> 20));
            }
        }

        /// <summary>
        /// Gets whether or not the page inhibit flag is set in the new state.
        /// </summary>
        public bool PageInhibit
        {
            get
            {
                return ((GetStateValueByte() & 0x01) == 0x01);
            }
        }

        /// <summary>
        /// Gets whether or not the background music muted is set in the new state.
        /// </summary>
        public bool BgmMuted
        {
            get
            {
                return ((GetStateValueByte() & 0x02) == 0x02);
            }
        }

        /// <summary>
        /// Gets whether or not the allow page inhibit is set in the new state.
        /// </summary>
        public bool AllowPageInhibit
        {
            get
            {
                return ((GetStateValueByte() & 0x04) == 0x04);
            }
        }

        /// <summary>
        /// Gets whether or not the zone muted is set in the new state.
        /// </summary>
        public bool ZoneMuted
        {
            get
            {
                return ((GetStateValueByte() & 0x08) == 0x08);
            }
        }

        public Byte[] Zones
        {
            get
            {
                return zones;
            }
        }
        #endregion
        #region ConfigBlock Overrides

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offsetFromBlock += BigEndian.InsertBytes(newState, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(changeMask, bytes, offsetToBlock + offsetFromBlock);
            // Zone count fits in one byte, so a list of more than 255 zones is written with a
            // wrapped count.
            offsetFromBlock += BigEndian.InsertBytes((byte)zones.Length, bytes, offsetToBlock + offsetFromBlock);

            foreach (var zone in zones)
            {
                offsetFromBlock += BigEndian.InsertBytes(zone, bytes, offsetToBlock + offsetFromBlock);
            }            
            
            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            newState = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt32);
            changeMask = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt32);

            var zoneCount = BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);            
            offsetFromBlock += sizeof(Byte);
            zones = new Byte[zoneCount];

            for (int i = 0; i < zoneCount; i++)
            {
                zones[i] = BigEndian.ExtractByte(bytes, offsetToBlock + offsetFromBlock);
                offsetFromBlock += sizeof(Byte);
            }

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            // Starts at 1 for the zone count byte.
            int zonesByteLength = sizeof(Byte);
            
            foreach (var zone in zones)
            {
                zonesByteLength += sizeof(Byte);
            }

            int byteLength = staticSize + zonesByteLength + base.GetByteLength();
            // The total is padded to an even byte count.
            byteLength = byteLength + byteLength % 2;
            return byteLength;
        }

        #endregion
        #region Overrides

        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Zone State Input Event : \r\n");

            sb.Append("\t New State: " + newState.ToString() + "\r\n");
            sb.Append("\t Change Mask: " + changeMask.ToString() + "\r\n");

            return sb.ToString();
        }

        #endregion
    }
}
