/*
 * Requests alarms for one device from a given date by sending a single AlarmRequestPacket. No
 * response is awaited and no retry is made.
 */
using System;
using Teltetia.Devices;
using Teltetia.Network.Protocols.AlarmProtocol;
using Teltetia.Network.Services;
namespace Teltetia.Network.NetworkActions
{
    public class AlarmRequestAction : NetworkAction
    {
        /// <summary>
        /// World is a base-class property. The Initialised bit marks the action as ready to run.
        /// </summary>
        public AlarmRequestAction(byte world, DeviceTypeId device, DateTime fromDate)
        {
            World = world;
           Device = device;
          FromDate = fromDate;
            SetStatusBit(NetworkActionStatus.Initialised);
        }
        private DateTime _fromDate;
        public DateTime FromDate
        {
            get { return _fromDate; }
            private set { _fromDate = value; }
        }
        private DeviceTypeId _device;
        public DeviceTypeId Device
        {
            get { return _device; }
            private set { _device = value; }
        }
        
        private void SendAlarmRequestPacket()
        {
            PacketToSend = new AlarmRequestPacket(NetworkService.GUIDeviceTypeId, Device, FromDate);

            // A zero timeout and no required response make this send fire-and-forget, so nothing
            // waits for a reply.
            ReceiveTimeout = 0;
            ResponseRequired = false;
            RetryCount++;
        }
        protected override void RunNetworkActionStateMachine()
        {
            // The counter is reset before the packet is built, so this send counts as the first
            // attempt.
            ResetRetryCounter();
            SendAlarmRequestPacket(); 
            NetworkService.RegisterTransmitAction(this);
        }
    }
}
