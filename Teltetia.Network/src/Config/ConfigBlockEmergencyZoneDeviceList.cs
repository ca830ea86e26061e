using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Stores the device IDs associated with the deivces in a specific zone
    /// </summary>
    public class ConfigBlockEmergencyZoneDeviceList : ConfigBlockBase
    {
        /// <summary>
        /// The fixed size of a deivce list block
        /// </summary>
        private const int StaticSize = sizeof(UInt16);

        /// <summary>
        /// The list holds references passed in by the caller or parsed from bytes.
        /// </summary>
        private List<ConfigStructureEmergencyDevice> _devices;

        /// <summary>
        /// The emergency devices that belong to this zone
        /// </summary>
        public List<ConfigStructureEmergencyDevice> EmergencyDevices
        {
            get
            {
                // Callers get the live list, so changes made after construction are not covered by
                // the CRC.
                return _devices;
            }
            private set
            {
                _devices = value;
            }
        }

        /// <summary>
        /// Constructs a block from the values in this object
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockEmergencyZoneDeviceList(byte zone,
                                                  List<ConfigStructureEmergencyDevice> devices,
                                                  bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_EMERG_ZONE_DEVICE_LIST, 
                   CreateSpecificIdForSingleByte(zone), 
                   generatedByReleaseBuild)
        {
            // Devices are copied into a new list so the caller's list can change without altering
            // this block.
            EmergencyDevices = new List<ConfigStructureEmergencyDevice>();

            // A null devices list throws here.
            foreach (ConfigStructureEmergencyDevice device in devices)
            {
                // Devices are kept in the caller's order.
                EmergencyDevices.Add(device);
            }

            // The CRC is computed after the list is filled so it covers the devices.
            ComputeCRC();
        }

        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockEmergencyZoneDeviceList(byte[] bytes, int offsetToBlock)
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

            // The device count is a UInt16; more than 65535 devices makes the write throw.
            parsingIndex += Teltetia.BinaryUtils.BigEndian.InsertBytes(Convert.ToUInt16(this.EmergencyDevices.Count), bytes, offsetToBlock + parsingIndex);

            foreach (var device in this.EmergencyDevices)
            {
                // The offset advances by the number of bytes each device reports having written.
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

            // The list is reset before reading the header, unlike the plain zone list, so a failed
            // header read still leaves an empty list.
            this.EmergencyDevices = new List<ConfigStructureEmergencyDevice>();

            // read the common header data from the buffer
            parsingIndex += base.LoadBytesToBlock(bytes, offsetToBlock);
         
            // The count read here decides how many devices are parsed.
            UInt16 deviceCount = Teltetia.BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + parsingIndex);
            // Two bytes are consumed for the count.
            parsingIndex += 2;

            for(int i=0; i<deviceCount; i++)
            {
                // Each device parses its own bytes from the current offset.
                var device = new ConfigStructureEmergencyDevice(bytes, offsetToBlock + parsingIndex);
                // GetByteLength must match the bytes the device consumed, or later devices are
                // misread.
                parsingIndex += device.GetByteLength();

                // Devices are kept in stored order.
                this.EmergencyDevices.Add(device);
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
            // The length is the sum of each child's reported length.
            int childListLength = 0;
            // A null entry throws here.
            foreach (var device in EmergencyDevices)
            {
                // Child lengths are used as reported, including any padding of their own.
                childListLength+= device.GetByteLength();
            }

            // StaticSize covers only the 2-byte count.
            int length = StaticSize + childListLength + base.GetByteLength();
            // An odd total gets one pad byte to keep the block length even.
            int pad = length % 2;

            // This is the reserved length, including the pad.
            return length + pad;
        }
    }
}
