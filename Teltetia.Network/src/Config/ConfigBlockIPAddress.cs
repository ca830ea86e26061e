/*
 * Serializes a device's IPv4 settings: address, net mask and gateway, each stored as four raw
 * bytes after the base header. The block id is built from the device type and id. The CRC is
 * computed once all three addresses are set. Loading and writing follow the same order, and the
 * 12-byte StaticSize relies on every address giving exactly four bytes.
 */
using System.Net;
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigBlockIPAddress : ConfigBlockBase
    {
        /// <summary>
        /// Three 4-byte IPv4 addresses.
        /// </summary>
        public const int StaticSize = 12;
        private IPAddress _ipAddr;
        private IPAddress _netMask;
        private IPAddress _gateway;

        public ConfigBlockIPAddress(DeviceType deviceType, byte id, IPAddress ipAddr, IPAddress netMask, IPAddress gateway, bool generatedByReleaseBuild) 
          : base(ConfigBlockTypes.BLOCK_IPADDRESS, ConfigBlockBase.CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            _ipAddr = ipAddr;
            _netMask = netMask;
            _gateway = gateway;
            ComputeCRC();
        }
        public ConfigBlockIPAddress(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock) { }
        //Properties
        public IPAddress IPAddress
        {
            get { return _ipAddr; }
        }
        public IPAddress NetMask
        {
            get { return _netMask; }
        }
        public IPAddress Gateway
        {
            get { return _gateway; }
        }
        #region Base Methods
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // Each write advances by the count InsertBytes returns, while loading advances a fixed
            // 4 per address. The addresses must therefore be IPv4; a 16-byte IPv6 address would
            // not fit StaticSize.
            offset += BigEndian.InsertBytes(_ipAddr.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(_netMask.GetAddressBytes(), bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(_gateway.GetAddressBytes(), bytes, offsetToBlock + offset);
            return offset;
        }
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            // Reads back in the same order they were written: address, then mask, then gateway.
            _ipAddr = BigEndian.ExtractIPAddress(bytes, offsetToBlock + offset);
            offset += 4;
            _netMask = BigEndian.ExtractIPAddress(bytes, offsetToBlock + offset);
            offset += 4;
            _gateway = BigEndian.ExtractIPAddress(bytes, offsetToBlock + offset);
            offset += 4;
            return offset;
        }
        public override int GetByteLength()
        {
            // For example, a 9-byte base gives 21, which is padded to 22.
            int tempSize = ConfigBlockIPAddress.StaticSize +
                base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
        #endregion
    }
}
