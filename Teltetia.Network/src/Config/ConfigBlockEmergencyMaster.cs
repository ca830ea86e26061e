/*
 * Holds and serializes the emergency master settings: the device acting as master plus a username
 * and a password, each in a fixed-width field. The create constructor uses specific id 0 and
 * computes the CRC only after all three properties are set. Writing and reading share one layout
 * after the base header: the device type byte, the device id byte, then 17 bytes of username and
 * 17 bytes of password.
 */
using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEmergencyMaster:ConfigBlockBase
    {
        /// <summary>
        /// 1 device type byte + 1 device id byte + 17 username bytes + 17 password bytes = 36.
        /// </summary>
        private const int StaticSize = 36;
        DeviceTypeId _masterDevice;
        string _username;
        string _password;

        public ConfigBlockEmergencyMaster(DeviceTypeId masterDevice, string username, string password, bool generatedByReleaseBuild)
            :base (ConfigBlockTypes.BLOCK_EMERG_MASTER, (UInt32)0, generatedByReleaseBuild)
        {
            MasterDevice = masterDevice;
            Username = username;
            Password = password;
            ComputeCRC();
        }

        public ConfigBlockEmergencyMaster(byte[] bytes, int offset)
            : base(bytes, offset)
        { }

        public DeviceTypeId MasterDevice
        {
            get { return _masterDevice; }
            private set { _masterDevice = value; }
        }
        public string Username
        {
            get { return _username; }
            private set { _username = value; }
        }
        public string Password
        {
            get { return _password; }
            private set { _password = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The device type enum is cast to a single byte, so only values up to 255 survive a
            // round trip.
            bytes[offsetToBlock + offset] = (byte)MasterDevice.DeviceType;
            offset++;
            bytes[offsetToBlock + offset] = MasterDevice.DeviceId;
            offset++;
            // Each string takes exactly 17 bytes whatever its length, so the offset advances by
            // the fixed width rather than by what InsertBytes returns.
            BigEndian.InsertBytes(Username, bytes, offsetToBlock + offset, 17);
            offset += 17;    
            BigEndian.InsertBytes(Password, bytes, offsetToBlock + offset, 17);
            offset += 17;

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Both bytes are read before the offset advances, so it moves by 2 in a single step.
            MasterDevice = new DeviceTypeId((DeviceType)bytes[offsetToBlock + offset], bytes[offsetToBlock + offset + 1]);
            offset += 2;

            Username = BigEndian.ExtractString(bytes, offsetToBlock + offset, 17, true);
            offset += 17;
            Password = BigEndian.ExtractString(bytes, offsetToBlock + offset, 17, true);
            offset += 17;

            return offset;
        }

        public override int GetByteLength()
        {
            // For example, an 11-byte base gives 47, which is padded to 48.
            int tempSize = ConfigBlockEmergencyMaster.StaticSize + base.GetByteLength();
            // Make sure it's padded thus divisible by 2!
            return tempSize + (tempSize % 2);
        }
    }
}
