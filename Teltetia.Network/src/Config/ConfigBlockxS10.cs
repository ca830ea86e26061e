using System.Text;
using Teltetia.BinaryUtils;
using System;


namespace Teltetia.Network.Config
{
    /// <summary>
    /// "ConfigBlock" to hold the configuration items for X10
    /// </summary>
    public class ConfigBlockxS10 : ConfigBlockBase
    {
        // Size of all elements in the configuration block.
        private const int StaticSize = 20;
        /// <summary>
        /// Page codes, one 16-bit value each.
        /// </summary>
        private ushort[] pageCodes;

        /// <summary>
        /// Constructor to unpack a config block from a byte array. 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockxS10(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockxS10(ushort[] pageCodes, Teltetia.Devices.DeviceType deviceType, byte id, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_PX12, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
         {
            PageCodes = pageCodes;
            ComputeCRC();
         }

        public ushort[] PageCodes
        {
            get
            {
                return this.pageCodes;
            }
            private set
            {
                this.pageCodes = value;
            }
        }


        /// <summary>
        /// Packs all the block elements to an array of bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes occupied by block/returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;

            staticaux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // All supplied codes are written. StaticSize assumes 10 codes (20 bytes), so any other
            // count makes the written size disagree with GetByteLength.
            for (int i = 0; i < pageCodes.Length; i++)
            {
                staticaux += BigEndian.InsertBytes(pageCodes[i], bytes, offsetToBlock + staticaux);
            }

            return staticaux;
        }

        /// <summary>
        /// Loads the packed bytes into a config block to unpack
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes processed by block/returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;

            staticaux += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Unpacking always reads exactly 10 codes, two bytes each, big-endian.
            pageCodes = new UInt16[10];

            for (int i = 0; i < pageCodes.Length; i++)
            {
                pageCodes[i] = BigEndian.ExtractUInt16(bytes, offsetToBlock + staticaux);
                staticaux += 2;
            }

            return staticaux;
        }

        /// <summary>
        /// Get the total size of the block once packed into bytes
        /// </summary>
        /// <returns>Byte length of the block</returns>
        public override int GetByteLength()
        {
            int returnByteLength = StaticSize + base.GetByteLength();
            // Example: a base length of 12 plus 20 gives 32, so no pad is needed.
            return returnByteLength + (returnByteLength % 2);
        }

        /// <summary>
        /// Returns a human readable string with the block fields and contents
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var returnString = new StringBuilder("Config Block Px10 : \r\n");
            returnString.Append(base.ToString());
            for (int i = 0; i < pageCodes.Length; i++)
            {
                returnString.Append("\t Page "+ i.ToString()+": " + pageCodes[i].ToString()+"\r\n");
            }
            return returnString.ToString();
        }
    }
}
