/*
 * Serializes a control handle (a name, an initial value, an input source, a device list and a
 * description) as a configuration block keyed by the handle id. After the base block the layout is
 * fixed except for the devices: 31 name bytes, a 4-byte initial value, one source byte, a 2-byte
 * device count, each device's own bytes, then 100 description bytes. ConvertBlockToBytes and
 * LoadBytesToBlock walk this layout in the same order, and GetByteLength sums the fixed part, the
 * devices and the base size, rounded up to even. The constructor assigns every field before
 * ComputeCRC.
 */
using System;
using System.Text;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockControlHandle : ConfigBlockBase, IConfigBlockContainingADeviceList
    {
        #region Static Members

        /// <summary>
        /// Sum of the fixed fields: 31 name + 4 initial value + 1 input source + 2 device count +
        /// 100 description = 138.
        /// </summary>
        const int StaticSize = 138;

        #endregion

        #region Members

        private String _name;
        private List<ConfigStructureDevice> _devices;
        private UInt32 _initialValue;
        private Byte _inputSource;
        private String _description;

        #endregion

        #region Construction/Destruction

        /// <summary>
        /// Control handle constructor
        /// </summary>
        /// <param name="controlHandleId">the handle ID</param>
        /// <param name="name">the name of this handle</param>
        /// <param name="devices">The devices this handle is mapped to</param>
        /// <param name="initialValue">The initial value of the handle</param>
        /// <param name="inputSource">The selected input source</param>
        /// <param name="generatedByReleaseBuild">Just to make sure the server-side CRC calculation matches the client-side</param>
        public ConfigBlockControlHandle(UInt32 controlHandleId, String name, List<ConfigStructureDevice> devices, uint initialValue, byte inputSource, bool generatedByReleaseBuild, String description)
            : base(ConfigBlockTypes.BLOCK_CONTROL_HANDLE, controlHandleId, generatedByReleaseBuild)
        {
            _name = name;
            // The list passed in is kept as the Devices list itself, so later changes made through
            // either reference are visible to this block.
            _devices = devices;
            _initialValue = initialValue;
            _inputSource = inputSource;
            _description = description;
            ComputeCRC();
        }

        public ConfigBlockControlHandle(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #endregion

        #region Properties

        public String Name
        {
            get
            {
                return _name;
            }

            private set
            {
                _name = value;
            }
        }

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

        public UInt32 InitialValue
        {
            get
            {
                return _initialValue;
            }

            private set
            {
                _initialValue = value;
            }
        }

        public Byte InputSource
        {
            get
            {
                return _inputSource;
            }

            private set
            {
                _inputSource = value;
            }
        }

        /// <summary>
        /// The handle id is the block id given to the base constructor.
        /// </summary>
        public UInt32 ControlHandleId
        {
            get
            {
                return GUID.BlockId.Id;
            }
        }

        public String Description
        {
            get 
            { 
                return _description;
            }
            private set
            {
                _description = value;
            }
            
        }

        #endregion

        #region ConfigBlock Overrides

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;

            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);
            
            // Only the first 31 characters of the name are written, and the offset always advances
            // by 31, so a shorter name occupies the same field width.
            System.Text.Encoding.ASCII.GetBytes(Name, 0, Math.Min(Name.Length, 31), bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 31;

            // InitialValue is written in the value field.
            offsetFromBlock += BigEndian.InsertBytes(InitialValue, bytes, offsetToBlock + offsetFromBlock);
            bytes[offsetToBlock + offsetFromBlock] = InputSource;
            offsetFromBlock += 1;

            // The count is written as a UInt16; Convert.ToUInt16 throws OverflowException for more
            // than 65535 devices.
            offsetFromBlock += BigEndian.InsertBytes(Convert.ToUInt16(Devices.Count), bytes, offsetToBlock + offsetFromBlock);
            foreach (ConfigStructureDevice configDevice in Devices)
            {
                // Each device writes itself and returns its byte count, which moves the offset to
                // the next device.
                offsetFromBlock += configDevice.ConvertBlockToBytes(bytes, offsetToBlock + offsetFromBlock);
            }

            // The description always takes a 100-byte field, which is part of StaticSize.
            offsetFromBlock += BigEndian.InsertBytes(_description, bytes, offsetToBlock + offsetFromBlock, 100);
            // The returned count covers only the bytes written here and leaves out the padding
            // byte that GetByteLength adds for odd sizes.
            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Reads the fixed 31-byte name field and strips NUL characters from both ends.
            Name = System.Text.Encoding.ASCII.GetString(bytes, offsetToBlock + offsetFromBlock, 31).Trim(new char[] { Convert.ToChar(0) });
            offsetFromBlock += 31;

            InitialValue = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += 4;

            InputSource = bytes[offsetToBlock + offsetFromBlock];
            offsetFromBlock += 1;

            int deviceCount = (int)BigEndian.ExtractUInt16(bytes, offsetToBlock + offsetFromBlock);
            Devices = new List<ConfigStructureDevice>(deviceCount);
            offsetFromBlock += 2;

            for (int i = 0; i < deviceCount; i++)
            {
                ConfigStructureDevice newDevice = new ConfigStructureDevice(bytes, offsetToBlock + offsetFromBlock);
                // Each device is decoded from the current offset, and its GetByteLength decides
                // where the next one begins, so device sizes must match what ConvertBlockToBytes
                // wrote.
                offsetFromBlock += newDevice.GetByteLength();

                Devices.Add(newDevice);
            }

            _description = BigEndian.ExtractString(bytes,offsetToBlock + offsetFromBlock, 100, true);
            offsetFromBlock += 100;

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            int deviceByteLength = 0;
            foreach (ConfigStructureDevice device in Devices)
            {
                deviceByteLength += device.GetByteLength();
            }


            int byteLength = StaticSize + deviceByteLength + base.GetByteLength();
            // Worked example: a base length of 21, StaticSize 138 and two 10-byte devices sum to
            // 179, rounded up to 180.
            byteLength = byteLength + (byteLength % 2);
            return byteLength;
        }
        #endregion

        #region Overrides

        /// <summary>
        /// Lists the name, initial value, input source and devices; the description is not
        /// included.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Control Handle : \r\n");

            sb.Append(base.ToString());

            sb.Append("\t Name: " + Name + "\r\n");
            sb.Append("\t Initial Value: " + InitialValue + "\r\n");
            sb.Append("\t Input Source: " + InputSource + "\r\n");
            sb.Append("\t Device List: " + "\r\n");
            foreach(ConfigStructureDevice d in Devices)
            {
                sb.Append(d.ToString());
            }

            return sb.ToString();
        }

        #endregion
    }
}
