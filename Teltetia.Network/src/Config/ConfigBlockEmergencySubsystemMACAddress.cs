/*
 * Represents a config block carrying the MAC address of an emergency subsystem for one device. The
 * block id is built from the device type and id alone, with no channel, and the address is
 * serialized after the base block fields as raw bytes. GetByteLength reports the base length plus
 * six address bytes, rounded up to an even number.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEmergencySubsystemMACAddress : ConfigBlockBase
    {
        private const int StaticSize = 6 * sizeof(byte);

        private Byte[] macAddress;

        public ConfigBlockEmergencySubsystemMACAddress(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockEmergencySubsystemMACAddress(DeviceType deviceType, byte id, byte[] macAddress, Boolean generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_EMERG_SUBSYSTEM_MAC, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            // The address is assigned before ComputeCRC, so the checksum step sees the final
            // address.
            this.MACAddress = macAddress;

            this.ComputeCRC();
        }

        public Byte[] MACAddress
        {
            get { return this.macAddress; }
            private set { this.macAddress = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offsetFromBlock += BigEndian.InsertBytes(this.MACAddress, bytes, offsetToBlock + offsetFromBlock);

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;

            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Always reads exactly six bytes, matching StaticSize.
            this.MACAddress = BigEndian.ExtractBytes(bytes, offsetToBlock + offsetFromBlock, 6);

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            int byteLength = StaticSize + base.GetByteLength();
            // Adding the remainder of division by 2 rounds an odd length up by one: 17 becomes 18,
            // while 18 stays 18.
            byteLength += byteLength % 2;
            return byteLength;
        }

        public override string ToString()
        {
            StringBuilder configString = new StringBuilder("Config Block Emergency Subsystem MAC Address : \r\n");
            configString.Append(base.ToString());
            // Fully qualified because inside this class the name MACAddress refers to the
            // property, which would hide the NetworkInterface type.
            configString.Append(Teltetia.Network.NetworkInterface.MACAddress.ToString(this.MACAddress));
            return configString.ToString();
        }
    }
}
