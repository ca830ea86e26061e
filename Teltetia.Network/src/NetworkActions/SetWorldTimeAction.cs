/*
 * Sets the time of a world by sending a single TimesyncTimestampPacket through NetworkService,
 * without waiting for a reply. The state machine builds the packet on its first pass and registers
 * the action once for transmission. On the next pass it marks the action Finished.
 */
using System;
using Teltetia.Network.Time;
using Teltetia.Network.Services;
using Teltetia.Network.Protocols.TimesyncProtocol;

namespace Teltetia.Network.NetworkActions
{
    public class SetWorldTimeAction : NetworkAction
    {
        private enum SetWorldTimeActionState
        {
            WaitingToExecute,
            WaitingForPacketToTransmit,
            Done
        }

        private SetWorldTimeActionState _setWorldTimeActionState = SetWorldTimeActionState.WaitingToExecute;
        /// <summary>
        /// KermitTime.TheEpoch acts as a marker for "no time given"; the one-argument constructor
        /// leaves it in place.
        /// </summary>
        private DateTime _newTimeForWorld = KermitTime.TheEpoch;

        public SetWorldTimeAction(Byte world)
        {
            World = world;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public SetWorldTimeAction(Byte world, DateTime newTimeForWorld)
        {
            World = world;
            NewTimeForWorld = newTimeForWorld;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DateTime NewTimeForWorld
        {
            get { return _newTimeForWorld; }
            private set { _newTimeForWorld = value; }
        }

        private void SendTimesyncTimestampPacket()
        {
            DateTime timeToSet = NewTimeForWorld;
            // A time equal to TheEpoch, whether left unset or passed in explicitly, is replaced by
            // the local clock at the moment the packet is built.
            if (timeToSet == KermitTime.TheEpoch) timeToSet = DateTime.Now;

            NetworkServiceConsole.LogToConsole(this, "Timesyncing the time to: " + timeToSet.ToString());

            PacketToSend = new TimesyncTimestampPacket(NetworkService.GUIDeviceTypeId, timeToSet);
            // With no response expected, nothing waits for an answer once the packet is handed
            // over.
            ResponseRequired = false;
        }

        protected override void RunNetworkActionStateMachine()
        {
            while (_setWorldTimeActionState != SetWorldTimeActionState.Done)
            {
                switch (_setWorldTimeActionState)
                {
                    case SetWorldTimeActionState.WaitingToExecute:
                        SendTimesyncTimestampPacket();
                        ChangeSetWorldTimeActionState(SetWorldTimeActionState.WaitingForPacketToTransmit);
                        break;
                    case SetWorldTimeActionState.WaitingForPacketToTransmit:
                        // Reached on the second pass, straight after the single registration, so
                        // Finished means the packet was queued, not that delivery was confirmed.
                        ChangeSetWorldTimeActionState(SetWorldTimeActionState.Done);
                        SetStatusBit(NetworkActionStatus.Finished);
                        break;
                }

                // The check comes before RegisterTransmitAction, so the action is registered on
                // the first pass only and never again once Finished.
                if (IsFinished)
                {
                    break;
                }

                NetworkService.RegisterTransmitAction(this);
            }
        }

        private void ChangeSetWorldTimeActionState(SetWorldTimeActionState newState)
        {
            _setWorldTimeActionState = newState;
        }
    }
}
