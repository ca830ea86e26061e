/*
 * Sends one timesync timestamp packet and finishes without waiting for an answer. The packet is
 * addressed with DeviceType.NONE and carries the epoch time. The state machine moves from
 * WaitingToExecute to WaitingForPacketToTransmit and then to Done. The first pass builds the
 * packet and registers the action with the network service for transmission; the second pass sets
 * Finished and returns.
 */
using Teltetia.Devices;
using Teltetia.Network.Protocols.TimesyncProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
	public class GetWorldTimeAction : NetworkAction
	{
		enum GetWorldTimeActionState
		{
			WaitingToExecute,
            WaitingForPacketToTransmit,
			Done,
		}

		private GetWorldTimeActionState _getWorldTimeActionState;

		public GetWorldTimeAction(byte world)
		{ 
			World = world;
			SetStatusBit(NetworkActionStatus.Initialised);
		}

        private void SendTimesyncTimestampPacket()
        {
            // DeviceType.NONE addresses every device. The epoch time marks the packet as a request
            // rather than a time to set.
            PacketToSend = new TimesyncTimestampPacket(new DeviceTypeId(DeviceType.NONE, 0), KermitTime.TheEpoch);
            // No response is required, so nothing waits for a reply and the next pass of the state
            // machine marks the action finished.
            ResponseRequired = false;
        }

		protected override void RunNetworkActionStateMachine()
		{
			while (_getWorldTimeActionState != GetWorldTimeActionState.Done)
			{
		        switch(_getWorldTimeActionState)
		        {
		            case GetWorldTimeActionState.WaitingToExecute:
		                {
		                    SendTimesyncTimestampPacket();
		                    ChangeGetWorldTimeActionState(GetWorldTimeActionState.WaitingForPacketToTransmit);
		                    break;
		                }

                    case GetWorldTimeActionState.WaitingForPacketToTransmit:
		                {
		                    ChangeGetWorldTimeActionState(GetWorldTimeActionState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                            break;
		                }
		        }


				if (IsFinished)
				{
				    return;
				}
                // Reached only once, after the first pass; on the second pass the Finished check
                // returns above this line.
                NetworkService.RegisterTransmitAction(this);
            }
		}

		private void ChangeGetWorldTimeActionState(GetWorldTimeActionState newState)
		{
   			_getWorldTimeActionState = newState;
		}
	}
}
