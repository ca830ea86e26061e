using System;
using System.Linq;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A class to represent when a block that identifies a single output channel
    /// </summary>
    public class ConfigBlockOutputChannel : ConfigBlockBase
    {
        /// <summary>
        /// The number of bytes that will be written to the output buffer to store the output channel identifier
        /// </summary>
        private const int StaticSize =
            // The name byte array
            31 +
            // the description length
            sizeof(UInt16) +
            // the zone
            sizeof(Byte) +
            // the emergency zone
            sizeof(Byte) +
            // the audio channel options
            sizeof(Byte) +
            // the output channel type
            sizeof(Byte) +
            // the cluster element type
            sizeof(Byte);

        /// <summary>
        /// The identifier for this channel's name field
        /// </summary>
        private string name;

        /// <summary>
        /// A verbose description for this field.
        /// </summary>
        private string description;

        /// <summary>
        /// The configured zone for this output channel.
        /// </summary>
        private byte zone;

        /// <summary>
        /// The configured emergency alarm zone for this output channel.
        /// </summary>
        private byte emergencyZone;

        /// <summary>
        /// Specifies if this channel will participate in ANC.
        /// </summary>
        private bool performANC;

        /// <summary>
        /// Specifies that a ground fault alarm is supported on this channel.
        /// </summary>
        private bool groundFaultTriggersAlarm;

        /// <summary>
        /// Specified that this channel will reset itself if the fault goes away.
        /// </summary>
        private bool reactivateWhenFaultInputClears;

        /// <summary>
        /// Specifies that this channel will be muted when then fault is active.
        /// </summary>
        private bool muteWhileFaultActive;

        /// <summary>
        /// Specifies that the fault input is active high instead of active low.
        /// </summary>
        private bool faultInputActiveHigh;

        /// <summary>
        /// Specifies the type of audio channels that exist on this channel.
        /// </summary>
        private AudioOutputChannelTypes outputChannelType;

        /// <summary>
        /// Identifies what element of cluster that this channel represents.
        /// </summary>
        private ClusterElements clusterElement;

        /// <summary>
        /// Specifies if this channel will support CobraNet input.
        /// </summary>
        private bool cobranetInputEnabled;

        /// <summary>
        /// The zone of this output channel
        /// </summary>
        public byte Zone
        {
            // Zone is written as the first byte after the common header.
            get
            {
                return zone;
            }
        }

        /// <summary>
        /// The emergency alarm zone of this output channel
        /// </summary>
        public byte EmergencyZone
        {
            get
            {
                return emergencyZone;
            }
        }

        /// <summary>
        /// The verbose description of this channel
        /// </summary>
        public string Description
        {
            get
            {
                return description;
            }
        }

        /// <summary>
        /// The name of the channel to be displayed in the interface
        /// </summary>
        public string Name
        {
            get
            {
                return name;
            }
        }

        /// <summary>
        /// The channel that I represent on the device
        /// </summary>
        public byte Channel
        {
            get
            {
                // The channel is not stored in the body and is recovered from the block id built
                // in the constructor.
                return ConfigBlockBase.GetDeviceChannelFromSpecificId(GUID.BlockId.SpecificBlockId);
            }
        }


        /// <summary>
        /// True if this channel will participate in ANC measurements.
        /// </summary>
        public bool PerformANC
        {
            get
            {
                return performANC;
            }
        }

        /// <summary>
        /// Specifies if ground faults on this channel will trigger an alarm
        /// </summary>
        public bool GroundFaultTriggersAlarm
        {
            get
            {
                return groundFaultTriggersAlarm;
            }
        }

        /// <summary>
        /// Set to true to make this channel clear a ground fault when the desired condition exist
        /// </summary>
        public bool ReactivateWhenFaultInputClears
        {
            get
            {
                return reactivateWhenFaultInputClears;
            }
        }

        /// <summary>
        /// Specifies that this channel will mute in the presence of a fault
        /// </summary>
        public bool MuteWhileFaultActive
        {
            get
            {
                return muteWhileFaultActive;
            }
        }

        /// <summary>
        /// True to trigger a fault on this channel on a high input, false to trigger a fault on a low input
        /// </summary>
        public bool FaultInputActiveHigh
        {
            get
            {
                return faultInputActiveHigh;
            }
        }

        /// <summary>
        /// The type of output channel this channel is
        /// </summary>
        public AudioOutputChannelTypes OutputChannelType
        {
            get
            {
                return outputChannelType;
            }
        }

        /// <summary>
        /// Identifies what element of cluster that this channel represents.
        /// </summary>
        public ClusterElements ClusterElement
        {
            get
            {
                return clusterElement;
            }
        }

        /// <summary>
        /// True to support cobranet input
        /// </summary>
        public bool CobranetInputEnabled
        {
            get
            {
                return cobranetInputEnabled;
            }
        }

        /// <summary>
        /// Creates a block constructed with the specified output channel information
        /// </summary>
        /// <param name="deviceId">The id of the device this output channel belongs to.</param>
        /// <param name="deviceType">The type of the device this output channel belongs to.</param>
        /// <param name="channel">The channel of this output channel.</param>
        /// <param name="zone">The zone of this output channel.</param>
        /// <param name="emergencyZone">The emergency alarm zone of this output channel.</param>
        /// <param name="name">The name of  this channel.</param>
        /// <param name="description">The verbose description of this channel</param>
        /// <param name="performANC">True if this channel will participate in ANC measurements</param>
        /// <param name="groundFaultTriggersAlarm">True if a ground fault on this channel will cause an alarm</param>
        /// <param name="reactivateWhenFaultClears">True if this channel will reactivate when the fault goes away.</param>
        /// <param name="muteWhileFaultActive">True if this channels output will be muted while the fault is active.</param>
        /// <param name="faultInputActiveHigh">True for a high active fault, false for a low active fault</param>
        /// <param name="outputChannelType">The type of audio channels within this output channel.</param>
        /// <param name="clusterElement">The element of cluster that this channel represents.</param>
        /// <param name="cobranetInputEnabled">True if this channel will support cobranet input.</param>
        /// <param name="generatedByReleaseBuild">True if generated by a release build</param>
        public ConfigBlockOutputChannel(byte deviceId,
                                        Teltetia.Devices.DeviceType deviceType,
                                        byte channel,
                                        byte zone,
                                        byte emergencyZone,
                                        string name,
                                        string description,
                                        bool performANC,
                                        bool groundFaultTriggersAlarm,
                                        bool reactivateWhenFaultClears,
                                        bool muteWhileFaultActive,
                                        bool faultInputActiveHigh,
                                        AudioOutputChannelTypes outputChannelType,
                                        ClusterElements clusterElement,
                                        bool cobranetInputEnabled,
                                        bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_OUTCHAN_BASIC,
                   CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel),
                   generatedByReleaseBuild)
        {
            // Every field must be assigned before ComputeCRC runs at the end of the constructor.
            this.zone = zone;
            this.emergencyZone = emergencyZone;
            this.name = name;
            this.description = description;
            this.performANC = performANC;
            this.groundFaultTriggersAlarm = groundFaultTriggersAlarm;
            this.reactivateWhenFaultInputClears = reactivateWhenFaultClears;
            this.muteWhileFaultActive = muteWhileFaultActive;
            this.faultInputActiveHigh = faultInputActiveHigh;
            this.outputChannelType = outputChannelType;
            this.clusterElement = clusterElement;
            this.cobranetInputEnabled = cobranetInputEnabled;

            // compute the CRC
            ComputeCRC();
        }

        /// <summary>
        /// Legacy constructor
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockOutputChannel(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Writes this block's data to the output byte array starting at the specified offset.
        /// </summary>
        /// <returns>The number of bytes written to the output array.</returns>
        /// <param name="bytes">The output array to write to.</param>
        /// <param name="offsetToBlock">The offset to the start of the block in the output array.</param>
        public override int ConvertBlockToBytes(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // write the common header data to the buffer
            parsingIndex += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // write the zone
            bytes[offsetToBlock + parsingIndex] = Zone;
            // The field order here must match LoadBytesToBlock exactly: zone, emergency zone,
            // options, type, cluster, name, then description.
            parsingIndex++;

            // write the emergency zone
            bytes[offsetToBlock + parsingIndex] = EmergencyZone;
            // The emergency zone takes one byte, right after the zone.
            parsingIndex++;

            // write the options
            byte outputChannelOptions = Convert.ToByte(performANC);
            // Flag bits 0 to 5 are ANC, ground fault, reactivate, mute, active high and CobraNet.
            // The top two bits are always zero.
            byte groundFaultTriggersAlarmByte = (byte)(Convert.ToByte(groundFaultTriggersAlarm) << 1);
            // Bit 2 holds the reactivate flag; it is stored in the reactivateWhenFaultInputClears
            // field.
            byte reactivateWhenFaultInputClearsByte = (byte)(Convert.ToByte(reactivateWhenFaultInputClears) << 2);
            // Bit 3 holds the mute-while-fault flag.
            byte muteWhenFaultActiveByte = (byte)(Convert.ToByte(muteWhileFaultActive) << 3);
            // Bit 4 holds the fault-input-active-high flag.
            byte faultInputActiveHighByte = (byte)(Convert.ToByte(faultInputActiveHigh) << 4);
            // Bit 5 holds the CobraNet flag; a block with ANC and CobraNet set writes 0x21.
            byte cobranetInputEnabledByte = (byte)(Convert.ToByte(cobranetInputEnabled) << 5);


            // The shifted values never overlap, so OR-ing them packs each flag into its own bit.
            outputChannelOptions = Convert.ToByte(outputChannelOptions  | 
                                                  groundFaultTriggersAlarmByte |
                                                  reactivateWhenFaultInputClearsByte |
                                                  muteWhenFaultActiveByte |
                                                  faultInputActiveHighByte |
                                                  cobranetInputEnabledByte);
            // The options byte must stay in this position because LoadBytesToBlock reads it third.
            parsingIndex += BigEndian.InsertBytes(outputChannelOptions, bytes, offsetToBlock + parsingIndex);

            //write the output channel type
            parsingIndex += BigEndian.InsertBytes((byte)outputChannelType, bytes, offsetToBlock + parsingIndex);

            // write the cluster element type
            parsingIndex += BigEndian.InsertBytes((byte)clusterElement, bytes, offsetToBlock + parsingIndex);

            // write the name
            parsingIndex += BigEndian.InsertBytes(this.Name, bytes, offsetToBlock + parsingIndex, 31);

            // write the description
            parsingIndex += BigEndian.InsertBytesWithLength(Description, bytes, offsetToBlock + parsingIndex, System.Convert.ToUInt16(Description.Length));

            // return the index of the buffer that's immediately following this block 
            return parsingIndex;
        }

        /// <summary>
        /// Reads data from an array of bytes into the attributes of this class instance.
        /// </summary>
        /// <param name="bytes">An array containing the bytes to read</param>
        /// <param name="offsetToBlock">The offset that this block begins in the array</param>
        /// <returns>The index into the array immediately following the end of the data block.</returns>
        [System.Diagnostics.CodeAnalysis.ExcludeFromCodeCoverage]
        internal override int LoadBytesToBlock(Byte[] bytes, int offsetToBlock)
        {
            // keep track of where we are in the buffer
            int parsingIndex = 0;

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);

            // read the zone
            zone = bytes[offsetToBlock + parsingIndex];
            parsingIndex++;

            // read the emergency zone
            emergencyZone = bytes[offsetToBlock + parsingIndex];
            parsingIndex++;

            // read the options
            byte outputChannelOptions = bytes[offsetToBlock + parsingIndex];
            // Each flag is masked to a single bit, so a set high bit in a stored byte does not
            // affect these values.
            performANC = Convert.ToBoolean(outputChannelOptions & 0x01);
            // Shift and mask positions must mirror the writer's shifts: bit 1 here.
            groundFaultTriggersAlarm = Convert.ToBoolean((outputChannelOptions >> 1) & 0x01);
            // Bit 2 is read back into the reactivate flag.
            reactivateWhenFaultInputClears = Convert.ToBoolean((outputChannelOptions >> 2) & 0x01);
            // Bit 3 is read back into the mute flag.
            muteWhileFaultActive = Convert.ToBoolean((outputChannelOptions >> 3) & 0x01);
            // Bit 4 is read back into the active-high flag.
            faultInputActiveHigh = Convert.ToBoolean((outputChannelOptions >> 4) & 0x01);
            // Bit 5 is read back into the CobraNet flag.
            cobranetInputEnabled = Convert.ToBoolean((outputChannelOptions >> 5) & 0x01);
            // One byte is consumed for all six flags.
            parsingIndex++;

            // read the audio type
            outputChannelType = (AudioOutputChannelTypes)BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            // The enum is cast from the raw byte without a range check, so unknown values pass
            // through.
            parsingIndex++;

            // read the cluster element type
            clusterElement = (ClusterElements)BigEndian.ExtractByte(bytes, offsetToBlock + parsingIndex);
            // The cluster element is cast the same way, with no range check.
            parsingIndex++;

            // read the name
            this.name = BigEndian.ExtractString(bytes, offsetToBlock + parsingIndex, 31, true);
            // The name always occupies 31 bytes regardless of its text length.
            parsingIndex += 31;

            // read the description length
            var descriptionLength = BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            // The description is preceded by a 2-byte big-endian length.
            parsingIndex += 2;

            // read the description
            description = BigEndian.ExtractString(bytes, offsetToBlock + parsingIndex, descriptionLength, false);
            // The read advances by the stored length, not by the length of the decoded string.
            parsingIndex += descriptionLength;

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // Descriptions longer than 65535 characters make Convert.ToUInt16 throw, and a null
            // Description throws here.
            var descriptionLength = System.Convert.ToUInt16(this.Description.Length);
            // For example, a 10-character description gives 37 + 10 plus the header.
            int length = StaticSize + descriptionLength + base.GetByteLength();
            // An odd total gets one pad byte so the block length stays even.
            int pad = length % 2;

            // The padded length can exceed the bytes ConvertBlockToBytes reports by one.
            return length + pad;
        }
    }
}
