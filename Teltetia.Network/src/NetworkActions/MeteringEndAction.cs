/*
 * Sends one MeteringEndPacket to a device and does not wait for a reply.
 * RunNetworkActionStateMachine builds the packet, replaces its destination when a MAC address was
 * given, registers the action with NetworkService, and returns.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkActions
{
    public class MeteringEndAction : NetworkAction
    {
        #region ----- Private Members -----

        private DeviceTypeId device;
        /// <summary>
        /// Optional; while it is null the packet keeps the destination that MeteringEndPacket gives
        /// it.
        /// </summary>
        private byte[] destinationMACAddress;

        #endregion // ----- Private Members -----

        #region ----- Construction -----

        public MeteringEndAction(byte world, DeviceTypeId device)
            : base()
        {
            this.World = world;
            this.device = device;
            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        public MeteringEndAction(byte world, DeviceTypeId device, byte[] macAddress)
            : base()
        {
            this.World = world;
            this.device = device;
            this.destinationMACAddress = macAddress;
            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        #endregion // ----- Construction -----

        #region ----- Public Properties -----

        public DeviceTypeId Device
        {
            get { return device; }
        }

        public byte[] DestinationMACAddress
        {
            get { return destinationMACAddress; }
        }

        #endregion // ----- Public Properties -----

        #region ----- Private Methods -----

        /// <summary>
        /// A ReceiveTimeout of 0 and ResponseRequired set to false mark this as a send with no
        /// reply expected.
        /// </summary>
        private void SendMeteringEndPacket()
        {
            this.PacketToSend = new MeteringEndPacket(this.Device);

            if (this.DestinationMACAddress  != null)
            {
                this.PacketToSend.Destination = this.DestinationMACAddress;
            }

            this.ReceiveTimeout = 0;
            this.ResponseRequired = false;
        }

        #endregion // ----- Private Methods -----

        #region ----- Overrides -----

        #region ----- NetworkAction Related -----

        /// <summary>
        /// Runs once, with no loop, wait or retry, and sets no Finished bit itself.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            this.SendMeteringEndPacket();

            NetworkService.RegisterTransmitAction(this);
        }

        #endregion // ----- NetworkAction Related -----

        #endregion // ----- Overrides -----
    }
}
