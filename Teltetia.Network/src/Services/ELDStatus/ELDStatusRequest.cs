/*
 * Pairs a world number with an ELD MAC address for a status request; both are set once by the
 * constructor, and the MAC array is kept as passed.
 */
namespace Teltetia.Network.Services.ELDStatus
{
    class ELDStatusRequest
    {
        public ELDStatusRequest(byte world, byte[] macAddress)
        {
            this.world = world;
            this.macAddress = macAddress;
        }

        public byte World
        {
            get{return this.world;}
        }

        public byte[] MACAddress
        {
            get{return this.macAddress;}
        }

        private byte world;
        private byte[] macAddress;
    }
}
