/*
 * Holds five alarm-enable flags for a GPIO1 device and moves them between objects and a byte
 * buffer. The flag constructor stores the values and then computes the CRC, while the byte
 * constructor passes the buffer to the base class. ConvertBlockToBytes writes the base part first
 * and then packs the flags into one big-endian 32-bit word. LoadBytesToBlock reads them back in
 * the same order. Both must stay in step with GetByteLength, which counts that word as the 4
 * static bytes.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;


namespace Teltetia.Network.Config
{
    public class ConfigBlockGPIO1 : ConfigBlockBase
    {
        /// <summary>
        /// Four bytes, the single UInt32 word that carries all five flags.
        /// </summary>
        private const int StaticSize = 4;

        /// <summary>
        /// Each member is one bit of the packed word, bit 0 through bit 4. The upper 27 bits are
        /// always written as zero, and LoadBytesToBlock never looks at them.
        /// </summary>
        [Flags]
        private enum GPIOConfigBlockBitFields : uint
        {
            SecondaryNetworkGeneratesAlarm = 0x01,
            PrimaryPoEGeneratesAlarm = 0x02,
            SecondaryPoEGeneratesAlarm = 0x04,
            PrimaryAuxPowerGeneratesAlarm = 0x08,
            SecondaryAuxPowerGeneratesAlarm = 0x10
        }

        public ConfigBlockGPIO1(byte id, bool secondaryNetworkGeneratesAlarm, bool primaryPoEGeneratesAlarm, bool secondaryPoEGeneratesAlarm, bool primaryAuxPowerGeneratesAlarm, bool secondaryAuxPowerGeneratesAlarm, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_GPIO1, ConfigBlockBase.CreateSpecificIdForDevice(DeviceType.GPIO1, id), generatedByReleaseBuild)
        {
            this.secondaryNetworkGeneratesAlarm = secondaryNetworkGeneratesAlarm;
            this.primaryPoEGeneratesAlarm = primaryPoEGeneratesAlarm;
            this.secondaryPoEGeneratesAlarm = secondaryPoEGeneratesAlarm;
            this.primaryAuxPowerGeneratesAlarm = primaryAuxPowerGeneratesAlarm;
            this.secondaryAuxPowerGeneratesAlarm = secondaryAuxPowerGeneratesAlarm;

            // Runs after all five fields are assigned, so the checksum is computed from their
            // final values.
            ComputeCRC();
        }

        /// <summary>
        /// Passes the buffer and offset to the base constructor and does no decoding of its own
        /// here.
        /// </summary>
        public ConfigBlockGPIO1(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        #region Properties
        /// <summary>
        /// The backing fields are read-only from outside and change only in the flag constructor or
        /// in LoadBytesToBlock.
        /// </summary>
        bool secondaryNetworkGeneratesAlarm;
        public bool SecondaryNetworkGeneratesAlarm { get { return secondaryNetworkGeneratesAlarm; } }

        bool primaryPoEGeneratesAlarm;
        public bool PrimaryPoEGeneratesAlarm { get { return primaryPoEGeneratesAlarm; } }

        bool secondaryPoEGeneratesAlarm;
        public bool SecondaryPoEGeneratesAlarm { get { return secondaryPoEGeneratesAlarm; } }

        bool primaryAuxPowerGeneratesAlarm;
        public bool PrimaryAuxPowerGeneratesAlarm { get { return primaryAuxPowerGeneratesAlarm; } }

        bool secondaryAuxPowerGeneratesAlarm;
        public bool SecondaryAuxPowerGeneratesAlarm { get { return secondaryAuxPowerGeneratesAlarm; } }
        
        #endregion Properties

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;

            // The base part is written first, and its returned length becomes the offset of the
            // flag word.
            staticaux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // Starts at zero so a false flag contributes no bit. For example, only PrimaryPoE and
            // SecondaryAuxPower true gives 0x02 | 0x10 = 0x12, written as 00 00 00 12.
            GPIOConfigBlockBitFields tempField = 0;
            if (SecondaryNetworkGeneratesAlarm == true)
            {
                tempField |= GPIOConfigBlockBitFields.SecondaryNetworkGeneratesAlarm;
            }
            if (PrimaryPoEGeneratesAlarm == true)
            {
                tempField |= GPIOConfigBlockBitFields.PrimaryPoEGeneratesAlarm;
            }
            if (SecondaryPoEGeneratesAlarm == true)
            {
                tempField |= GPIOConfigBlockBitFields.SecondaryPoEGeneratesAlarm;
            }
            if (PrimaryAuxPowerGeneratesAlarm == true)
            {
                tempField |= GPIOConfigBlockBitFields.PrimaryAuxPowerGeneratesAlarm;
            }
            if (SecondaryAuxPowerGeneratesAlarm == true)
            {
                tempField |= GPIOConfigBlockBitFields.SecondaryAuxPowerGeneratesAlarm;
            }

            // The returned byte count is added, so the caller gets the base length plus the flag
            // word.
            staticaux += BigEndian.InsertBytes((UInt32)(tempField), bytes, offsetToBlock + staticaux);

            return staticaux;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;
            staticaux += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Reads the word from where ConvertBlockToBytes wrote it, directly after the base
            // part.
            UInt32 tempBits = BigEndian.ExtractUInt32(bytes, offsetToBlock + staticaux);

            // Each test compares the masked value with the mask itself, so a flag is true only
            // when its own bit is set. A word of 0x12 makes only the primary PoE and secondary aux
            // power flags true.
            if ((tempBits & 0x01) == 1)
            {
                secondaryNetworkGeneratesAlarm = true;
            }
            else
            {
                secondaryNetworkGeneratesAlarm = false;
            }
            if ((tempBits & 0x02) == 2)
            {
                primaryPoEGeneratesAlarm = true;
            }
            else
            {
                primaryPoEGeneratesAlarm = false;
            }
            if ((tempBits & 0x04) == 4)
            {
                secondaryPoEGeneratesAlarm = true;
            }
            else
            {
                secondaryPoEGeneratesAlarm = false;
            }
            if ((tempBits & 0x08) == 8)
            {
                primaryAuxPowerGeneratesAlarm = true;
            }
            else
            {
                primaryAuxPowerGeneratesAlarm = false;
            }
            if ((tempBits & 0x10) == 16)
            {
                secondaryAuxPowerGeneratesAlarm = true;
            }
            else
            {
                secondaryAuxPowerGeneratesAlarm = false;
            }

            // Accounts for the four bytes of the flag word read above.
            staticaux += 4;

            return staticaux;
        }

        /// <summary>
        /// Get the "GetByteLength" for this configuration block
        /// </summary>
        /// <returns></returns>
        public override int GetByteLength()
        {
            int returnByteLength = StaticSize + base.GetByteLength();
            // Adds one when the sum is odd, so the reported length is always even. A sum of 13
            // reports 14, and a sum of 14 stays 14.
            return returnByteLength + (returnByteLength % 2);
        }

        public override string ToString()
        {
            // Lists the base fields, then each flag as True or False on its own line.
            var returnString = new StringBuilder("Config Block GPIO : \r\n");
            returnString.Append(base.ToString());
            returnString.Append("\t Secondary Network Generates Alarm : " + SecondaryNetworkGeneratesAlarm.ToString() + "\r\n");
            returnString.Append("\t Primary PoE Generates Alarm : " + PrimaryPoEGeneratesAlarm.ToString() + "\r\n");
            returnString.Append("\t Secondary PoE Generates Alarm : " + SecondaryPoEGeneratesAlarm.ToString() + "\r\n");
            returnString.Append("\t Primary Aux Power Generates Alarm : " + PrimaryAuxPowerGeneratesAlarm.ToString() + "\r\n");
            returnString.Append("\t Secondary Aux Power Generates Alarm : " + SecondaryAuxPowerGeneratesAlarm.ToString() + "\r\n");
            return returnString.ToString();
        }
    }
}
