/*
 * Serialises, parses, prints and compares a live-control configuration block describing the
 * end-of-line setup of one device channel. It holds centre frequency, nominal impedance,
 * tolerance, ELD type, a configured flag, level, a location text, an ELD count and a list of ELD
 * locations. ConvertBlockToBytes and LoadBytesToBlock walk the same field order after the base
 * header, so any change to a field must be made in both. GetByteLength reports a fixed size that
 * does not depend on the list. ContainsTheSameLiveContents decides whether another block carries
 * identical values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Compression;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEOL : ConfigBlockLiveControl
    {
        #region Constructors

        /// <summary>
        /// Packs device type, id and channel into the block's specific id; numberOfEndOfLineDevices
        /// is stored as given and is not checked against the list's length.
        /// </summary>
        public ConfigBlockEOL(DeviceType deviceType, byte deviceId, byte channel, float centreFrequency, float nominalImpedance, float tolerance, ELDType eldType, string location, bool configured, float level, byte numberOfEndOfLineDevices, List<ConfigStructureELDLocation> eldsAssignedToChannel, bool generatedByReleaseBuild) :
            base(ConfigBlockTypes.BLOCK_EOL, ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
            this.centreFrequency = centreFrequency;
            this.nominalImpedance = nominalImpedance;
            this.tolerance = tolerance;
            this.eldType = eldType;

            this.location = location;

            this.configured = configured;
            this.level = level;

            this.numberOfEndOfLineDevices = numberOfEndOfLineDevices;
            this.eldsAssignedToChannel = eldsAssignedToChannel;

            // Runs after every field is assigned, so anything ComputeCRC reads from this block is
            // already set.
            ComputeCRC();
        }

        public ConfigBlockEOL(byte[] bytes, int offset) : base(bytes, offset)
        {
        }
        #endregion

        /// <summary>
        /// Matches the bytes LoadBytesToBlock steps over after the header: three 4-byte floats, a
        /// byte, a one-byte flag, a float, 41 bytes of location, then two count bytes, so 12 + 1 +
        /// 1 + 4 + 41 + 1 + 1 = 61.
        /// </summary>
        private const int StaticSize = 61;

        public float CentreFrequency
        {
            get { return centreFrequency; }
            set { centreFrequency = value; }
        }
        public float NominalImpedance { get { return nominalImpedance; } }
        public float Tolerance { get { return tolerance; } }
        public ELDType EldType { get { return eldType; } set { eldType = value; } }
        public string Location
        {
            get { return location; }
        }

        public bool Configured
        {
            get { return configured; }
        }
        public float Level
        {
            get { return level; }
            set { level = value; }
        }

        public byte NumberOfEndOfLineDevices
        {
            get { return numberOfEndOfLineDevices; }
            private set { numberOfEndOfLineDevices = value; }
        }

        public List<ConfigStructureELDLocation> ELDsAssignedToChannel
        {
            get { return eldsAssignedToChannel; }
        }

        #region Members

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            // The base header is written first, and count then tracks the offset of each field
            // after it.
            count += base.ConvertBlockToBytes(bytes, offsetToBlock + count);

            count += BigEndian.InsertBytes(centreFrequency, bytes, offsetToBlock + count);
            count += BigEndian.InsertBytes(nominalImpedance, bytes, offsetToBlock + count);
            count += BigEndian.InsertBytes(tolerance, bytes, offsetToBlock + count);
            // ELDType is cast to byte for writing and cast back from a byte on load.
            count += BigEndian.InsertBytes((byte)eldType, bytes, offsetToBlock + count);

            count += BigEndian.InsertBytes(configured, bytes, offsetToBlock + count);
            count += BigEndian.InsertBytes(level, bytes, offsetToBlock + count);
            // Location occupies a fixed 41-byte field, so the loader can advance by 41 whatever
            // the length of the text.
            count += BigEndian.InsertBytes(Location, bytes, offsetToBlock + count, 41);

            // Two separate count bytes follow: first the stored ELD count, then the real list
            // length, which the loader uses to decide how many entries to read.
            count += BigEndian.InsertBytes(numberOfEndOfLineDevices, bytes, offsetToBlock + count); // Room for eld counts
            // We also need to write out the number of arrays in the list.
            count += BigEndian.InsertBytes((byte)eldsAssignedToChannel.Count(), bytes, offsetToBlock + count);

            // Then for each array we can write out the eld name and mac address.
            foreach (ConfigStructureELDLocation eldLoc in eldsAssignedToChannel)
            {
                count += eldLoc.ConvertBlockToBytes(bytes, offsetToBlock + count);
            }

            // The returned count is the number of bytes actually written; it is unpadded and
            // varies with the list length.
            return count;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int count = 0;
            count += base.LoadBytesToBlock(bytes, offsetToBlock + count);

            centreFrequency = BigEndian.ExtractFloat(bytes, offsetToBlock + count);
            count += sizeof(float);
            nominalImpedance = BigEndian.ExtractFloat(bytes, offsetToBlock + count);
            count += sizeof(float);
            tolerance = BigEndian.ExtractFloat(bytes, offsetToBlock + count);
            count += sizeof(float);
            eldType = (ELDType)BigEndian.ExtractByte(bytes, offsetToBlock + count);
            count += sizeof(byte);

            // The flag takes one byte in the layout, as the offset step shows.
            configured = BigEndian.ExtractBool(bytes, offsetToBlock + count);
            count += sizeof(byte);
            level = BigEndian.ExtractFloat(bytes, offsetToBlock + count);
            count += sizeof(float);
            location = BigEndian.ExtractString(bytes, offsetToBlock + count, 41, true);
            count += 41;

            // Assigned through the private setter. This count is kept apart from noELDs, which
            // alone decides how many entries are parsed.
            NumberOfEndOfLineDevices = BigEndian.ExtractByte(bytes, offsetToBlock + count);
            count += 1;
            // Then the number of eld assignments in the list.
            byte noELDs = BigEndian.ExtractByte(bytes, offsetToBlock + count);
            count += sizeof(byte);
            eldsAssignedToChannel = new List<ConfigStructureELDLocation>((int)noELDs);

            // Then for each array we can read out the eld name and mac address.
            if (noELDs > 0)
            {
                for (int index = 0; index < noELDs; ++index)
                {
                    // Entries are read back to back, each advancing the offset by its own
                    // GetByteLength, so the writer's order and sizes must match.
                    ConfigStructureELDLocation eldLoc = new ConfigStructureELDLocation(bytes, offsetToBlock + count);
                    eldsAssignedToChannel.Add(eldLoc);
                    count += eldLoc.GetByteLength();
                }
            }

            return count;
        }

        public override int GetByteLength()
        {
            // config block size plus the part in the endofline block.
            int count = StaticSize + base.GetByteLength() + 705;
            // The length does not vary with the number of ELD entries held; an odd total such as
            // 767 is padded to 768.
            return count + count % 2;
        }
        #endregion

        public override string ToString()
        {
            var builder = new StringBuilder("Config Block EOL:");

            // Reads the device back out of the specific id built by the constructor.
            DeviceTypeId deviceType = ConfigBlockBase.GetDeviceFromSpecificId(ConfigBlockHeader.GUID.BlockId.SpecificBlockId);
            builder.AppendLine("\t DeviceType: " + deviceType);
            builder.AppendLine(base.ToString());

            builder.AppendLine("\t CentreFrequency: " + centreFrequency);
            builder.AppendLine("\t NominalImpedance: " + nominalImpedance);
            builder.AppendLine("\t Tolerance: " + tolerance);
            builder.AppendLine("\t ELD Type: " + eldType);
            builder.AppendLine("\t Configured: " + configured);
            builder.AppendLine("\t Level: " + level);
            builder.AppendLine("\t Location: " + location);

            // Prints the stored ELD count, which can differ from the number of entries listed
            // below it.
            builder.AppendLine("\t ELD counts: " + numberOfEndOfLineDevices);
            foreach (ConfigStructureELDLocation loc in ELDsAssignedToChannel)
            {
                string macAddressString = "";
                macAddressString = NetworkInterface.MACAddress.ToString(loc.MACAddress);
                builder.AppendLine(String.Format("\t- ELD MAC {0} Location {1}", macAddressString, loc.Location));
            }

            return builder.ToString();
        }

        #region ConfigBlockLiveControl
        /// <summary>
        /// Returns false for null or for a block of another type. Every scalar field must be
        /// exactly equal, floats included. The ELD lists must have the same length, with equal
        /// Location and MACAddress at each index, so the same entries in a different order count as
        /// different.
        /// </summary>
        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockEOL eolControl = liveControlBlock as ConfigBlockEOL;

            if (eolControl != null)
            {
                // Floats are compared with ==, so a NaN in either block makes the blocks differ.
                if (eolControl.centreFrequency == this.centreFrequency)
                {
                    if (eolControl.nominalImpedance == this.nominalImpedance)
                    {
                        if (eolControl.tolerance == this.tolerance)
                        {
                            if (eolControl.eldType == this.eldType)
                            {
                                if (eolControl.configured == this.configured)
                                {
                                    if (eolControl.level == this.level)
                                    {
                                        if (eolControl.location == this.location)
                                        {
                                            if (eolControl.numberOfEndOfLineDevices == this.numberOfEndOfLineDevices)
                                            {
                                                // This is a bit messy. Check all eld structs have the same location and MAC.
                                                if (eolControl.eldsAssignedToChannel.Count == this.eldsAssignedToChannel.Count)
                                                {
                                                    for (int index = 0; index < this.eldsAssignedToChannel.Count; ++index)
                                                    {
                                                        if (this.eldsAssignedToChannel[index].Location != eolControl.eldsAssignedToChannel[index].Location)
                                                        {
                                                            return false;
                                                        }
                                                        if (this.eldsAssignedToChannel[index].MACAddress != eolControl.eldsAssignedToChannel[index].MACAddress)
                                                        {
                                                            return false;
                                                        }
                                                    }

                                                    return true;
                                                }
                                            }
                                        }                                        
                                    }
                                }
                            }
                        }
                    }
                }
            }

            return false;
        }
        #endregion

        private float centreFrequency;
        private float nominalImpedance;
        private float tolerance;
        private ELDType eldType;
        private bool configured;
        private string location;
        private float level;
        /// <summary>
        /// Written and read separately from the list, so it need not equal
        /// eldsAssignedToChannel.Count.
        /// </summary>
        private byte numberOfEndOfLineDevices;
        /// <summary>
        /// Replaced by a new list on each load, sized from the count byte read from the buffer.
        /// </summary>
        private List<ConfigStructureELDLocation> eldsAssignedToChannel;
    }
}
