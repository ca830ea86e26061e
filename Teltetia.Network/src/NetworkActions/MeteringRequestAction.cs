/*
 * Sends one MeteringRequestPacket carrying a metering mask to a device, and does not wait for a
 * reply. RunNetworkActionStateMachine builds the packet, replaces its destination when a MAC
 * address was given, and registers the action with NetworkService before returning. There is no
 * loop, timeout or retry.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.MeteringProtocol;
using Teltetia.Network.Services;

namespace Teltetia.Network.NetworkActions
{
    public class MeteringRequestAction : NetworkAction
    {
        #region ----- Private Members -----

        private DeviceTypeId device;
        private byte[] destinationMACAddress;
        /// <summary>
        /// Passed unchanged into MeteringRequestPacket; its bits are not read here.
        /// </summary>
        private uint meteringMask;

        #endregion // ----- Private Members -----

        #region ----- Construction -----

        public MeteringRequestAction(byte world, DeviceTypeId device, byte[] macAddress, uint meteringMask)
            : base()
        {
            this.World = world;
            this.device = device;
            this.meteringMask = meteringMask;
            this.destinationMACAddress = macAddress;
            this.SetStatusBit(NetworkActionStatus.Initialised);
        }

        /// <summary>
        /// Without a MAC address the packet keeps the destination that MeteringRequestPacket gives
        /// it.
        /// </summary>
        public MeteringRequestAction(byte world, DeviceTypeId device, uint meteringMask)
            : base()
        {
            this.World = world;
            this.device = device;
            this.meteringMask = meteringMask;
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

        public uint MeteringMask
        {
            get { return meteringMask; }
        }

        #endregion // ----- Public Properties -----

        #region ----- Private Methods -----

        /// <summary>
        /// A ReceiveTimeout of 0 and ResponseRequired set to false mean no reply is awaited, which
        /// is why AttemptToProcessResponsePacket keeps the base behaviour.
        /// </summary>
        private void SendMeteringRequestPacket()
        {
            this.PacketToSend = new MeteringRequestPacket(this.Device, this.MeteringMask);

            if (this.DestinationMACAddress != null)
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
        /// Sends and returns at once; this method sets no Finished bit.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
            this.SendMeteringRequestPacket();

            NetworkService.RegisterTransmitAction(this);
        }
        #endregion // ----- NetworkAction Related -----

        #endregion // ----- Overrides -----
    }
}
