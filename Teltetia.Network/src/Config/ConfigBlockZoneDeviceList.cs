using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores the device IDs associated with the deivces in a specific zone
    /// </summary>
    public class ConfigBlockZoneDeviceList : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        /// <summary>
        /// The fixed size of a deivce list block
        /// </summary>
        private const int StaticSize = sizeof(UInt16);

        /// <summary>
        /// This list holds copies of the references passed to the constructor; the devices
        /// themselves are shared.
        /// </summary>
        private List<ConfigStructureDevice> _devices;

        /// <summary>
        /// The devices that belong to this zone
        /// </summary>
        public List<ConfigStructureDevice> Devices
        {
            get
            {
                return _devices;
            }
            private set
            {
                _devices = value;
            }
        }

        /// <summary>
        /// The central controller zone that these devices belong to
        /// </summary>
        public Byte Zone
        {
            get
            {
                // The zone is byte 3 of the specific id, which is the position
                // CreateSpecificIdForSingleByte is expected to fill.
                return GUID.BlockId.SpecificBlockId[3];
            }
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockZoneDeviceList(byte zone,
                                         List<ConfigStructureDevice> devices,
                                         bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_ZONE_DEVICE_LIST, CreateSpecificIdForSingleByte(zone), generatedByReleaseBuild)
        {
            // Devices are copied into a new list so later changes to the caller's list do not
            // alter this block or invalidate its CRC.
            Devices = new List<ConfigStructureDevice>();

            // A null devices list throws here.
            foreach (var device in devices)
            {
                Devices.Add(device);
            }

            // The CRC is computed after the list is filled so that it covers the devices.
            ComputeCRC();
        }

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockZoneDeviceList(byte[] bytes, int offsetToBlock)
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

            // The device count is written as a UInt16; more than 65535 devices makes
            // Convert.ToUInt16 throw.
            parsingIndex += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + parsingIndex );

            foreach(var device in Devices)
            {
                // Each device writes itself, and the offset advances by whatever that device
                // reports.
                parsingIndex += device.ConvertBlockToBytes(bytes, offsetToBlock + parsingIndex);
            }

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

            // A new list is created before reading, because the byte-array constructor leaves
            // Devices unset.
            Devices = new List<ConfigStructureDevice>();
         
            // The count read here decides how many device structures are parsed next.
            UInt16 deviceCount = Teltetia.BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            // Two bytes are consumed for the count.
            parsingIndex += 2;

            for(int i=0; i<deviceCount; i++)
            {
                // Each device parses its own bytes from the current offset.
                var device = new ConfigStructureDevice(bytes, offsetToBlock + parsingIndex);
                // The offset advances by GetByteLength, which must equal what the device consumed
                // or every later device is misread.
                parsingIndex += device.GetByteLength();

                // Devices are kept in stored order.
                Devices.Add(device);
            }

            // return the index of the buffer that's immediately following this block
            return parsingIndex;
        }

        /// <summary>
        /// Returns the number of bytes required to write this block to a byte array
        /// </summary>
        /// <returns>The byte count</returns>
        public override int GetByteLength()
        {
            // The length is summed from each device's own reported length.
            int childListLength = 0;
            // Devices must be non-null here, or the loop throws.
            foreach (var device in Devices)
            {
                // Per-device lengths are used as reported, so any padding they include carries
                // through.
                childListLength+= device.GetByteLength();
            }

            // StaticSize covers only the 2-byte count.
            int length = StaticSize + childListLength + base.GetByteLength();
            // An odd total gets one pad byte to keep the block length even.
            int pad = length % 2;

            // This is the length the caller reserves, including the pad.
            return length + pad;
        }
    }
}
