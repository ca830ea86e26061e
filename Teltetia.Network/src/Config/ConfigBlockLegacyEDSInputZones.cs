/*
 * Holds the zone bytes for one LSI device, selected by a byte id, serialised after the base
 * header. The layout is a one-byte count followed by one byte per zone. Loading allocates an array
 * of the stored count and fills it in order. GetByteLength is the header plus the count byte plus
 * the zones, rounded up to even.
 */
using System;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockLegacyEDSInputZones : ConfigBlockBase
    {
        #region Private Constants and Statics
            public const Int32 StaticSize = sizeof(Byte);
        #endregion

        #region Private Fields
            private Byte[]                          mZones;
        #endregion
        #region Public Constructors
            public ConfigBlockLegacyEDSInputZones(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
            public ConfigBlockLegacyEDSInputZones(Byte wd16Id, Byte[] zones, bool generatedByReleaseBuild)
                : base(ConfigBlockTypes.BLOCK_DEPRECATED_EDS_INPUT_ZONES, ConfigBlockBase.CreateSpecificIdForDevice(DeviceType.LSI, wd16Id), generatedByReleaseBuild)
            {
                // The caller's array is kept by reference, not copied, so changing it later
                // changes what gets serialised.
                mZones = zones;
                this.ComputeCRC();
            }
        #endregion        

        #region Public Properties
            public Byte[] Zones
            {
                get
                {
                    return this.mZones;
                }
            }
        #endregion

        #region Public Methods
            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

                // The count is a single byte, so the layout can describe at most 255 zones.
                offset += BigEndian.InsertBytes((Byte)mZones.Length, bytes, offsetToBlock + offset);
                foreach (Byte zone in mZones)
                {
                    offset += BigEndian.InsertBytes(zone, bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock);
                Byte numberOfZones = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;

                // A count of zero gives an empty array, and no further bytes are read.
                this.mZones = new byte[numberOfZones];

                for (int zoneCount = 0; zoneCount < numberOfZones; zoneCount++)
                {
                    this.mZones[zoneCount] = BigEndian.ExtractByte(bytes, offsetToBlock + offset); offset++;
                }

                return offset;
            }

            public override Int32 GetByteLength()
            {
                int bytes = StaticSize + this.Zones.Length + base.GetByteLength();

                // For example, four zones and a 20-byte header give 1 + 4 + 20 = 25, which is
                // padded to 26.
                return bytes + (bytes % 2);
            }
        #endregion
    }
}
