/*
 * Holds one control handle configuration block and converts it to and from a byte buffer after the
 * shared base header. The block carries a name, an initial value, an input source byte and a list
 * of device structures. Serialising and loading use the same field order: base header, a fixed
 * 31-byte ASCII name, a big-endian 32-bit initial value, one input-source byte, a 16-bit device
 * count, then each device's own bytes. GetByteLength adds up the same pieces and rounds the total
 * up to an even number. The value constructor calls ComputeCRC last, once every field is set.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockControlHandleLegacyV12 : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        #region Private Constants and Statics
            /// <summary>
            /// The four terms are the name field, initial value, input source and device count, in
            /// byte order. Device entries vary in size, so GetByteLength adds them separately.
            /// </summary>
            private const Int32 StaticSize = 38;  // 31 + 4 + 1 + 2
        #endregion

        #region Private Fields
            private String _name;
            private List<ConfigStructureDevice> _devices;
            private UInt32 _initialValue;
            private Byte _inputSource;
        #endregion

        #region Public Constructors
            public ConfigBlockControlHandleLegacyV12(UInt32 controlHandleId, String name, List<ConfigStructureDevice> devices, UInt32 initialValue, Byte inputSource, bool generatedByReleaseBuild)
             : base(ConfigBlockTypes.BLOCK_CONTROL_HANDLE_DEPRECATEDV12, controlHandleId, generatedByReleaseBuild)
            {
                _name = name;
                // The list is kept by reference, so later changes to the caller's list show up in
                // Devices and in the serialised bytes.
                _devices = devices;
                _initialValue = initialValue;
                _inputSource = inputSource;

                // ComputeCRC runs after all four fields are assigned. The bytes-loading
                // constructor does not call it.
                this.ComputeCRC();
            }
            // for loading off the array of bytes..
            public ConfigBlockControlHandleLegacyV12(Byte[] bytes, Int32 offsetToBlock)
                : base(bytes, offsetToBlock)
            {
            }
        #endregion

        #region Public Properties
            public String Name
            {
                get { return _name; }
                private set { _name = value; }
            }
            
            public List<ConfigStructureDevice> Devices
            {
                get { return _devices; }
                private set { _devices = value; }
            }

            public UInt32 InitialValue
            {
                get { return _initialValue; }
                private set { _initialValue = value; }
            }

            public Byte InputSource
            {
                get { return _inputSource; }
                private set { _inputSource = value; }
            }

            /// <summary>
            /// The id is read back from the block's GUID rather than kept in a field here.
            /// </summary>
            public UInt32 ControlHandleId
            {
                get
                {
                    return this.GUID.BlockId.Id;
                }
            }
        #endregion

        #region Public Methods

            public override Int32 ConvertBlockToBytes(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
                // At most 31 characters are encoded, and the offset always advances by 31. A
                // 40-character name keeps only its first 31 characters, and a shorter name leaves
                // the rest of the field holding whatever bytes the buffer already had.
                Encoding.ASCII.GetBytes(this.Name, 0, Math.Min(this.Name.Length, 31), bytes, offsetToBlock + offset); offset += 31;

                offset += BigEndian.InsertBytes(this.InitialValue, bytes, offsetToBlock + offset);
                bytes[offsetToBlock + offset] = (this.InputSource); offset++;

                // Convert.ToUInt16 throws OverflowException if there are more than 65535 devices.
                offset += BigEndian.InsertBytes(Convert.ToUInt16(this.Devices.Count), bytes, offsetToBlock + offset);

                foreach (ConfigStructureDevice device in this.Devices)
                {
                    // Each device writes itself at the running position, and its returned count
                    // moves the offset past it.
                    offset += device.ConvertBlockToBytes(bytes, offsetToBlock + offset);
                }

                return offset;
            }

            internal override Int32 LoadBytesToBlock(Byte[] bytes, Int32 offsetToBlock)
            {
                Int32 offset = 0;

                offset += base.LoadBytesToBlock(bytes, offsetToBlock);                
                // All 31 bytes are read, then NUL characters are trimmed from both ends, so a
                // zero-padded field yields just the name.
                this.Name = Encoding.ASCII.GetString(bytes, offsetToBlock + offset, 31).Trim(new Char[] { Convert.ToChar(0x00) }); offset += 31;

                this.InitialValue = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset); offset += sizeof(UInt32);
                this.InputSource = bytes[offsetToBlock + offset]; offset++;

                UInt16 numberOfDevices = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);

                // Capacity is preallocated for the declared count, and the loop then fills the
                // list in stored order.
                this.Devices = new List<ConfigStructureDevice>(numberOfDevices);
                offset += sizeof(UInt16);

                for (int deviceCount = 0; deviceCount < numberOfDevices; deviceCount++)
                {
                    ConfigStructureDevice device = new ConfigStructureDevice(bytes, offsetToBlock + offset);

                    // The offset advances by the length each device reports, so the next device
                    // starts right after it.
                    offset += device.GetByteLength();

                    this.Devices.Add(device);
                }

                return offset;
            }

            public override Int32 GetByteLength()
            {
                Int32 bytes = 0;
                foreach (ConfigStructureDevice device in this.Devices)
                {
                    bytes += device.GetByteLength();
                }

                Int32 totalBytes = StaticSize + bytes + base.GetByteLength();

                // An odd total is padded by one byte: 51 becomes 52, while 50 stays 50.
                return totalBytes + (totalBytes % 2);
            }

            public override String ToString()
            {
                StringBuilder builder = new StringBuilder("Config Block Control Handle : \r\n");

                builder.Append(base.ToString());
                builder.Append("\t Name: " + this.Name + "\r\n");
                builder.Append("\t Initial Value: " + this.InitialValue.ToString() + "\r\n");
                builder.Append("\t Input Source: " + this.InputSource.ToString() + "\r\n");
                builder.Append("\t Device List: \r\n");

                foreach (ConfigStructureDevice device in this.Devices)
                {
                    builder.Append(device.ToString());
                }

                return builder.ToString();
            }
        #endregion
    }
}
