/*
 * Serialises and parses a configuration block that lists the ELD locations assigned to one device
 * channel. The building constructor packs device type, id and channel into the block's specific id
 * and then computes the CRC; the byte-array constructor passes the buffer to the base constructor.
 * After the base header, the layout is a one-byte entry count followed by each
 * ConfigStructureELDLocation. GetByteLength sums the actual entries and pads the total to even.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockELDLocationsLegacyV16 : ConfigBlockBase
    {
        #region Constructors
        public ConfigBlockELDLocationsLegacyV16(DeviceType deviceType, byte id, byte channel, List<ConfigStructureELDLocation> eldsAssignedToChannel, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_ELD_LOCATIONS_DEPRECATED16, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, id, channel), generatedByReleaseBuild)
        {
            // NB Need to use the channel in the Parameters table as it matches the identity of channel within the device.
            this.eldsAssignedToChannel = eldsAssignedToChannel;

            // Runs after the list is assigned, so anything ComputeCRC reads from this block is
            // already set.
            ComputeCRC();
        }

        public ConfigBlockELDLocationsLegacyV16(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        #endregion

        public const int StaticSize = sizeof(byte);

        public List<ConfigStructureELDLocation> ELDsAssignedToChannel
        {
            get { return eldsAssignedToChannel; }
        }

        public byte Channel
        {
            // Recovers the channel from the specific block id that the constructor built from
            // device type, id and channel.
            get { return ConfigBlockBase.GetDeviceChannelFromSpecificId(this.GUID.BlockId.SpecificBlockId); }
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block ELD Location:");

            builder.AppendLine(base.ToString());

            builder.AppendLine("\t ELD Counts: " + eldsAssignedToChannel.Count);
            foreach (ConfigStructureELDLocation loc in ELDsAssignedToChannel)
            {
                string macAddressString = "";
                macAddressString = NetworkInterface.MACAddress.ToString(loc.MACAddress);
                builder.AppendLine(String.Format("\t- ELD MAC {0} Location {1}", macAddressString, loc.Location));
            }


            return builder.ToString();
        }

        #region Members

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            count += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The count is cast to byte, so only lists of up to 255 entries round-trip; 256
            // entries would write a count of 0.
            count += BigEndian.InsertBytes((byte)ELDsAssignedToChannel.Count, bytes, offsetToBlock + count);

            // Then for each array we can write out the eld name and mac address.
            foreach (ConfigStructureELDLocation eldLoc in ELDsAssignedToChannel)
            {
                count += eldLoc.ConvertBlockToBytes(bytes, offsetToBlock + count);
            }

            // The returned count leaves out the even-length padding that GetByteLength adds.
            return count;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            count += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Then the number of eld assignments in the list.
            byte noELDs = BigEndian.ExtractByte(bytes, offsetToBlock + count);
            count += sizeof(byte);
            eldsAssignedToChannel = new List<ConfigStructureELDLocation>((int)noELDs);

            // Then for each array we can read out the eld name and mac address.
            if (noELDs > 0)
            {
                for (int index = 0; index < noELDs; ++index)
                {
                    // Each entry is parsed at the running offset, and the offset then advances by
                    // that entry's own GetByteLength, so entries must lie back to back exactly as
                    // ConvertBlockToBytes writes them.
                    ConfigStructureELDLocation eldLoc = new ConfigStructureELDLocation(bytes, offsetToBlock + count);
                    eldsAssignedToChannel.Add(eldLoc);
                    count += eldLoc.GetByteLength();
                }
            }

            return count;
        }

        public override int GetByteLength()
        {
            int count = StaticSize + base.GetByteLength();
            int eldSize = 0;
            foreach( ConfigStructureELDLocation loc in ELDsAssignedToChannel )
            {
                eldSize += loc.GetByteLength();
            }
            count += eldSize;

            // Pads an odd total to even: with a base length of 20 and two 10-byte entries, 1 + 20
            // + 20 = 41 becomes 42.
            return count + count % 2;
        }
        #endregion

        private List<ConfigStructureELDLocation> eldsAssignedToChannel;
    }
}
