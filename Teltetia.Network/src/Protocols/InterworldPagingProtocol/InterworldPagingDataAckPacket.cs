/*
 * Defines an empty type; its only member is a parameterless constructor that does nothing.
 */
using Teltetia.Network.Config;
using Teltetia.Network.Protocols.Sections;

namespace Teltetia.Network.Protocols.InterworldPagingProtocol
{
    public class InterworldPagingDataAckPacket
    {
        public InterworldPagingDataAckPacket()
        {
        }
    }
}
