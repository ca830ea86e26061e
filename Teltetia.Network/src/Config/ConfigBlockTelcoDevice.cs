/*
 * Carries a telco device's card count and three on/off settings between objects and a byte buffer.
 * The value constructor stores the four fields and then computes the CRC, while the byte
 * constructor passes the buffer to the base class. ConvertBlockToBytes and LoadBytesToBlock both
 * handle the base part first and then the four fields in one fixed order, one byte each on load.
 * GetByteLength counts those four bytes as the static size.
 */
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{ 
    /// <summary>
    /// Telco device settings config block.
    /// </summary>
    public class ConfigBlockTelcoDevice : ConfigBlockBase
    {
        /// <summary>
        /// One byte for the card count plus one for each of the three flags.
        /// </summary>
        private const int StaticSize = 4;
        private byte cardQty;

        private bool powerSupply1FaultTriggersAlarm;
        private bool powerSupply2FaultTriggersAlarm;
        private bool secondaryNetworkPortEnable;

        public ConfigBlockTelcoDevice(DeviceType deviceType, byte deviceId, byte cardQty, bool powerSupply1FaultTriggersAlarm,
                                      bool powerSupply2FaultTriggersAlarm, bool secondaryNetworkPortEnable, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_TELCO_DEVICE, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, deviceId), generatedByReleaseBuild)
        {
            this.cardQty = cardQty;
            this.powerSupply1FaultTriggersAlarm = powerSupply1FaultTriggersAlarm;
            this.powerSupply2FaultTriggersAlarm = powerSupply2FaultTriggersAlarm;
            this.secondaryNetworkPortEnable = secondaryNetworkPortEnable;
            // Called last so the checksum reflects all four assigned fields.
            ComputeCRC();
        }

        public ConfigBlockTelcoDevice(byte[] bytes, int offset)
            : base(bytes, offset)
        {
        }

        public byte CardQty
        {
            get { return cardQty; }
        }
        public bool PowerSupply1FaultTriggersAlarm
        {
            get { return powerSupply1FaultTriggersAlarm; }
        }
        public bool PowerSupply2FaultTriggersAlarm
        {
            get { return powerSupply2FaultTriggersAlarm; }
        }
        public bool SecondaryNetworkPortEnable
        {
            get { return secondaryNetworkPortEnable; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;

            // The base part comes first, and the fields follow in the order LoadBytesToBlock reads
            // them back.
            staticaux += base.ConvertBlockToBytes(bytes, offsetToBlock);

            staticaux += BigEndian.InsertBytes(cardQty, bytes, offsetToBlock + staticaux);
            staticaux += BigEndian.InsertBytes(powerSupply1FaultTriggersAlarm, bytes, offsetToBlock + staticaux);
            staticaux += BigEndian.InsertBytes(powerSupply2FaultTriggersAlarm, bytes, offsetToBlock + staticaux);
            staticaux += BigEndian.InsertBytes(secondaryNetworkPortEnable, bytes, offsetToBlock + staticaux);

            return staticaux;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticaux = 0;
            staticaux += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Each field is read one byte after the previous one. Changing the order here without
            // changing ConvertBlockToBytes would assign every later value to the wrong field.
            cardQty = BigEndian.ExtractByte(bytes, offsetToBlock + staticaux);
            staticaux += 1;
            powerSupply1FaultTriggersAlarm = BigEndian.ExtractBool(bytes, offsetToBlock + staticaux);
            staticaux += 1;
            powerSupply2FaultTriggersAlarm = BigEndian.ExtractBool(bytes, offsetToBlock + staticaux);
            staticaux += 1;
            secondaryNetworkPortEnable = BigEndian.ExtractBool(bytes, offsetToBlock + staticaux);
            staticaux += 1;


            return staticaux;
        }

        public override int GetByteLength()
        {
            int returnByteLength = StaticSize + base.GetByteLength();
            // Rounds an odd total up by one byte and leaves an even total unchanged. A total of 11
            // reports 12.
            return returnByteLength + (returnByteLength % 2);
        }

        public override string ToString()
        {
            // Only the base fields are printed; the card count and the three flags are not
            // included.
            var returnString = new StringBuilder("Config Block Telco Device: \r\n");
            returnString.Append(base.ToString());
            return returnString.ToString();
        }
    }
}
