/*
 * Holds an emergency zone id and a list of 16-bit emergency message states for one device channel.
 * They are serialised after the base header as the zone id byte, a count byte, then each state as
 * two big-endian bytes. LoadBytesToBlock reads them back in the same order and sizes the state
 * array from the count byte. The building constructor derives the specific id from device type, id
 * and channel number, and calls ComputeCRC after both fields are set.
 */
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockEmergencyMessageOutputEvent : ConfigBlockBase
    {
        private const int staticSize = 2; // 8 bit emergency zone id, 8 bit state count

        private byte emergencyZoneId;

        private ushort[] emergencyMessageStates;

        public ConfigBlockEmergencyMessageOutputEvent(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockEmergencyMessageOutputEvent(DeviceType deviceType, byte deviceId,
                                                      byte channelNumber,
                                                      byte emergencyZoneId,
                                                      ushort[] emergencyMessageStates, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_EMERGENCY_MESSAGES_OUTPUT_EVENT,
                   CreateSpecificIdForDeviceChannel(deviceType, deviceId,
                                                    channelNumber), generatedByReleaseBuild)
        {
            this.emergencyZoneId = emergencyZoneId;
            this.emergencyMessageStates = emergencyMessageStates;
            ComputeCRC();
        }

        public byte EmergencyZoneId
        {
            get { return emergencyZoneId; }
        }

        public ushort[] EmergencyMessageStates
        {
            get { return emergencyMessageStates; }
        }


        #region implemented abstract members of ConfigBlockBase

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.ConvertBlockToBytes(bytes, offsetToBlock);

            length += BinaryUtils.BigEndian.InsertBytes(emergencyZoneId, bytes, offsetToBlock + length); //8bit

            // The state count is cast to one byte, so it is held in 8 bits. A null states array
            // throws a NullReferenceException here.
            length += BinaryUtils.BigEndian.InsertBytes((byte)emergencyMessageStates.Length, bytes,
                                                        offsetToBlock + length); //8bit

            foreach (var emergMessStat in emergencyMessageStates)
            {
                // Each state takes two bytes. LoadBytesToBlock advances by 2 per entry to match.
                length += BinaryUtils.BigEndian.InsertBytes(emergMessStat, bytes, offsetToBlock + length); //16bit
            }
            return length;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            var length = 0;
            length += base.LoadBytesToBlock(bytes, offsetToBlock);

            emergencyZoneId = bytes[offsetToBlock + length];
            length++;
            // The count byte sizes the array; 0 gives an empty array and skips the loop.
            var messLength = BinaryUtils.BigEndian.ExtractByte(bytes, offsetToBlock + length);
            length++;
            emergencyMessageStates = new ushort[messLength];
            for (int c = 0; c < messLength; c++)
            {
                emergencyMessageStates[c] = BinaryUtils.BigEndian.ExtractUInt16(bytes, offsetToBlock + length);
                length += 2;
            }
            return length;
        }

        public override int GetByteLength()
        {
            var variableLength = 0;
            // Example: 3 states give 3*2 = 6 bytes. Adding the static 2 gives 8, plus the base
            // length, padded to even.
            foreach (var emergMessStat in emergencyMessageStates)
            {
                variableLength += 2; // 16 bit
            }
            var length = staticSize + variableLength + base.GetByteLength();
            return length + length % 2; // align 16bit
        }

        #endregion
    }
}
