using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;


namespace Teltetia.Network.Config
{
    /// <summary>
    /// "ConfigBlock" to hold the configuration items for the LSI16 Group params
    /// </summary>
    public class ConfigBlockLSI16eIndicatorGroups : ConfigBlockBase 
    {
        // Size of all elements in the configuration block.
        private const int StaticSize = 2;

        /// <summary>
        /// The outer list index is the group slot, and each inner list holds the devices shown in
        /// that group.
        /// </summary>
        private List<List<DeviceTypeId>> indicatorMappings;
        private byte highestGroupToBeMonitored;
        private List<ConfigStructureGroupMap> indicatorGroupMappings;


        /// <summary>
        /// Constructor to pack the fields into a block for serialization to bytes.
        /// </summary>
        /// <param name="indicatorMappings"></param>
        /// <param name="generatedByReleaseBuild">true : built for release, false : built for debug</param>
        public ConfigBlockLSI16eIndicatorGroups(DeviceTypeId lsi16, List<List<DeviceTypeId>> indicatorMappings, bool generatedByReleaseBuild) 
            : base(ConfigBlockTypes.BLOCK_LSI16e_INDICATOR_GROUPS, ConfigBlockBase.CreateSpecificIdForDevice(lsi16.DeviceType, lsi16.DeviceId), generatedByReleaseBuild)
        {
            IndicatorMappings = indicatorMappings;
            indicatorGroupMappings = new List<ConfigStructureGroupMap>();
            for (int index = 0; index < indicatorMappings.Count; index++)
            {
                // The group number is derived from the list index: group = StartNum + index - 1.
                // LoadBytesToBlock reverses this formula, so the two must stay in step.
                UInt16 startingDevice = Convert.ToUInt16(LSI16IconGroupNumberConstants.StartNum + index - 1);
                foreach (DeviceTypeId deviceTypeId in indicatorMappings[index])
                {
                    // After the loops this holds the group of the last non-empty slot, which is
                    // the highest used group. If every list is empty it stays 0.
                    highestGroupToBeMonitored = Convert.ToByte(startingDevice);
                    // Each device in a group becomes its own group-map entry, so one group can
                    // produce several entries.
                    indicatorGroupMappings.Add(new ConfigStructureGroupMap(deviceTypeId,startingDevice));
                }
            }
            ComputeCRC();
        }

        /// <summary>
        /// Constructor to unpack a config block from a byte array. 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockLSI16eIndicatorGroups(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Get the DeviceTypeIds in this Indicator Mapping.
        /// </summary>
        public List<List<DeviceTypeId>> IndicatorMappings
        {
            get { return indicatorMappings; }
            private set { indicatorMappings = value; }
        }

        /// <summary>
        /// Packs all the block elements to an array of bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes occupied by block/returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticAux = 0;

            staticAux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            staticAux += BigEndian.InsertBytes(highestGroupToBeMonitored, bytes, offsetToBlock + staticAux);
            // The entry count is sent as a single byte. Convert.ToByte throws on more than 255
            // entries.
            staticAux += BigEndian.InsertBytes(Convert.ToByte(indicatorGroupMappings.Count), bytes, offsetToBlock + staticAux);

            foreach (ConfigStructureGroupMap current in indicatorGroupMappings)
            {
                staticAux += current.ConvertBlockToBytes(bytes, offsetToBlock + staticAux);
            }

            return staticAux;
        }

        /// <summary>
        /// Loads the packed bytes into a config block to unpack
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes processed by block/returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticAux = 0;
            staticAux += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Read in the same order as written: the highest group, then the count, then the
            // entries.
            highestGroupToBeMonitored = bytes[offsetToBlock + staticAux];
            staticAux += 1;
            byte numberOfMappings = bytes[offsetToBlock + staticAux];
            staticAux += 1;

            indicatorGroupMappings = new List<ConfigStructureGroupMap>(numberOfMappings);

            for (int outerCounter = 0; outerCounter < numberOfMappings; outerCounter++)
            {
                // Each entry reports its own length, so the offset advances by that rather than by
                // a fixed stride.
                ConfigStructureGroupMap tempGroupMap = new ConfigStructureGroupMap(bytes, offsetToBlock + staticAux);
                staticAux += tempGroupMap.GetByteLength();
                indicatorGroupMappings.Add(tempGroupMap);
            }

            //Convert the stored group mappings into usage in Teltetia GCC.
            indicatorMappings = new List<List<DeviceTypeId>>();

            // Exactly 15 group slots are rebuilt, whatever the count that was read. A group id
            // that maps outside 0 to 14 will throw here.
            for (int index = 0; index < 15; index++)
            {
                indicatorMappings.Add(new List<DeviceTypeId>());
            }

            foreach (var current in indicatorGroupMappings)
            {
                // Every unpacked device is rebuilt as GPIO1, whatever device type was sent.
                indicatorMappings[(current.GroupId - LSI16IconGroupNumberConstants.StartNum + 1)].Add(new DeviceTypeId(DeviceType.GPIO1, current.DeviceId));
            }

            return staticAux;
        }

        /// <summary>
        /// Get the total size of the block once packed into bytes
        /// </summary>
        /// <returns>Byte length of the block</returns>
        public override int GetByteLength()
        {
            int returnByteLength = StaticSize + base.GetByteLength();
            // The length grows with the number of group-map entries. After unpacking, it uses the
            // entries that were read.
            foreach (ConfigStructureGroupMap current in indicatorGroupMappings)
            {
                returnByteLength += current.GetByteLength();
            }
            returnByteLength += (returnByteLength % 2);
            return returnByteLength;
        }

        /// <summary>
        /// Returns a human readable string with the block fields and contents
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var returnString = new StringBuilder("Config Block LSI16e Indicator Group : \r\n");
            returnString.Append(base.ToString());
            returnString.Append("\t Highest used group : " + highestGroupToBeMonitored.ToString() + "\r\n");
            returnString.Append("\t Group Maps : \r\n");
            foreach (ConfigStructureGroupMap current in indicatorGroupMappings)
            {
                returnString.Append("\t \t  Group: " + current.GroupId.ToString() + " " + current.DeviceId.ToString() + "\r\n");
            }
            
            return returnString.ToString();
        }
    }
}
