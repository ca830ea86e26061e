/*
 * Interworld framing: 0xFF marks the start of a packet, 0xFE is the escape byte, and one-byte
 * opcodes 1 to 5 name the requests.
 */
namespace Teltetia.Network.Protocols
{
    public static class InterworldProtocol
    {
        public const byte StartofPacketCharacter = 0xFF;
        public const byte EscapeCharacter = 0xFE;
        public enum OpCodes : byte
        {
            AddProtocol = 0x01,
            RemoveProtocol = 0x02,
            SendPacket = 0x03,
            QueryDeviceTypeId = 0x04,
            CloseSession = 0x05,
        }

    }
}
