/*
 * Asks the timesync master to check a system password hash by sending a request packet. From the
 * reply it records whether the device can be trusted, whether a system password is set, and
 * whether that password matched. The state machine loop registers the action for transmission and
 * waits on WaitHandle for up to ReceiveTimeout. If no packet has arrived, it reports a timeout and
 * resends. On the response side, AttemptToProcessResponsePacket stores a matching reply under
 * actionLock and sets WaitHandle to wake the loop. Abort also sets WaitHandle, so a waiting loop
 * sees Aborting without waiting out the timeout.
 */
using System;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.TimesyncProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;
using Teltetia.Network.Time;

namespace Teltetia.Network.NetworkActions
{
	public class ValidateSystemPasswordUsingCobraNetAction : NetworkAction, IAbortable
	{
		enum ValidateSystemPasswordState
		{
			WaitingToExecute,
			WaitingForReply,
			Done,
			Aborting
		}

		private ValidateSystemPasswordState	_validateSystemPasswordState;
		private bool				        _deviceCanBeTrusted;
		private bool				        _systemPasswordVerified;
		private bool				        _systemIsSecured;
		private byte[]				        _systemPasswordHash;
		private DeviceTypeId				_timeSyncMaster;

		public ValidateSystemPasswordUsingCobraNetAction(byte world, DeviceTypeId timeSyncMaster, byte[] systemPasswordHash)
		{
            World = world;
			TimeSyncMaster = timeSyncMaster;
			if (systemPasswordHash == null)
			{
				// A null hash is replaced by a new 16-byte array, so the request packet is never
				// built with null.
				SystemPasswordHash = new byte[16];
			}
			else
			{
				SystemPasswordHash = systemPasswordHash;
			}
			SetStatusBit(NetworkActionStatus.Initialised);
		}

		public byte[]	SystemPasswordHash
		{
			get { return _systemPasswordHash; }
			private set { _systemPasswordHash = value; }
		}

		public DeviceTypeId	TimeSyncMaster
		{
			get { return _timeSyncMaster; }
			private set { _timeSyncMaster = value; }
		}

		public bool	SystemPasswordVerified
		{
			get { return _systemPasswordVerified; }
			private set { _systemPasswordVerified = value; }
		}

		public bool	SystemIsSecured
		{
			get { return _systemIsSecured; }
			private set { _systemIsSecured = value; }
		}

		public bool	DeviceCanBeTrusted
		{
			get { return _deviceCanBeTrusted; }
			private set { _deviceCanBeTrusted = value; }
		}

		private bool HandleSystemPasswordReply(SystemPasswordReplyPacket replyPacket)
		{
			// Returns true only when a reply settles the outcome, whether the device is trusted or
			// not. A missing, unmatched or section-less reply returns false and causes a resend.
			if (replyPacket != null)
			{
				if (replyPacket.DeviceSection != null)
                {
                    //Check not needed at the moment: the sender doesn't know the ID of the timesync master.
                    if (TimeSyncMaster.DeviceType == DeviceType.NONE || 
                        replyPacket.DeviceSection.DeviceTypeId == TimeSyncMaster)
                    {
                        if (replyPacket.DeviceCanBeTrusted)
                        {
                            DeviceCanBeTrusted = true;
                            // A trusted device without a system password counts as verified, and
                            // SystemIsSecured stays false.
                            if (replyPacket.DeviceHasASystemPassword)
                            {
                                SystemPasswordVerified = replyPacket.PasswordMatches;
                                SystemIsSecured = true;
                            }
                            else
                            {
                                SystemPasswordVerified = true;
                            }
                            return true;
                        }

                        // An untrusted reply still ends the action. SystemPasswordVerified and
                        // SystemIsSecured stay false, because only the paths that end the action
                        // set them.
                        DeviceCanBeTrusted = false;
                        NetworkServiceConsole.LogToConsole(this, "Device cannot be trusted (ie. Timesync Master has changed)");
                        return true;
                    }
                    NetworkServiceConsole.LogToConsole(this, "Ignoring System Password Response from mismatched device: " + replyPacket.DeviceSection.DeviceTypeId + " @ " + DateTime.Now.ToLongTimeString());
                }
				else
				{
					NetworkServiceConsole.LogToConsole(this, "Ignoring System Password Response without Device Section from: " + TimeSyncMaster + " @ " + DateTime.Now.ToLongTimeString());
				}
			}
			else
			{
				NetworkServiceConsole.LogToConsole(this, "Got NO System Password Response from: " + TimeSyncMaster + " @ " + DateTime.Now.ToLongTimeString());
			}
			return false;
		}
		
		private void SendSystemPasswordRequest()
		{
			PacketToSend	= new SystemPasswordRequestPacket(TimeSyncMaster, SystemPasswordHash);
			ResponseRequired	= true;
			ReceiveTimeout		= NetworkSettingsProvider.Settings.DefaultTimeoutInMilliseconds;
			// Every send counts, including the first. With a limit of 3, the fourth request pushes
			// RetryCount to 4 and the action finishes before that request is registered.
			RetryCount++;
		}

		protected override void RunNetworkActionStateMachine()
		{
			while (_validateSystemPasswordState != ValidateSystemPasswordState.Done)
			{
				switch (_validateSystemPasswordState)
				{
					case ValidateSystemPasswordState.WaitingToExecute:
						SendSystemPasswordRequest();
						ChangeValidateSystemPasswordActionState(ValidateSystemPasswordState.WaitingForReply);
						break;
					case ValidateSystemPasswordState.WaitingForReply:
						// Any other packet type casts to null and is handled like a missing reply.
						if (HandleSystemPasswordReply(PacketReceived as SystemPasswordReplyPacket))
						{
							SetStatusBit(NetworkActionStatus.Finished);
							ChangeValidateSystemPasswordActionState(ValidateSystemPasswordState.Done);
						}
						else
						{
							NetworkServiceConsole.LogToConsole(this, "Retrying CobraNet Based System Password Request from: " + TimeSyncMaster + " @ " + DateTime.Now.ToLongTimeString());
							// The resend happens in the same pass, and the loop then waits for its
							// reply.
							SendSystemPasswordRequest();
						}
						break;
					case ValidateSystemPasswordState.Aborting:
						ChangeValidateSystemPasswordActionState(ValidateSystemPasswordState.Done);
						// Reached after Abort; Finished makes the IsFinished check below leave the
						// loop.
						SetStatusBit(NetworkActionStatus.Finished);
						break;
				}
				if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
				{
					// An already-recorded offline reason is kept, and FailedTooManyRetries is not
					// added on top of it.
					if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
					{
						SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
					}
					SetStatusBit(NetworkActionStatus.Finished);
				}
				if (IsFinished)
				{
					break;
				}
				NetworkService.RegisterTransmitAction(this);
				// Blocks for up to ReceiveTimeout milliseconds, or until a reply or Abort sets the
				// handle.
				WaitHandle.WaitOne(ReceiveTimeout, false);
				// Taking the lock stops this check from running at the same moment as
				// AttemptToProcessResponsePacket stores a packet.
				lock (actionLock)
				{
					// If no reply arrived, the service is told about the timeout. The next pass
					// then passes null to HandleSystemPasswordReply, which logs the miss and
					// resends.
					if (ResponseRequired && PacketReceived == null)
					{
						NetworkService.ReceiveActionTimedout(this);
					}
				}
			}
		}

		internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
		{
			if (packet is SystemPasswordReplyPacket)
			{
				//Check not needed at the moment: the sender doesn't know the ID of the timesync master.
				if (TimeSyncMaster.DeviceType == DeviceType.NONE ||
				    sourceDevice == TimeSyncMaster)
				{
					// TryEnter does not block: if the loop holds the lock, the packet is declined
					// and false is returned.
					if (Monitor.TryEnter(actionLock))
					{
						PacketReceived = packet;
                        ClearStatusBit(NetworkActionStatus.WaitingForResponse);
						// Wakes the WaitOne in the state machine loop so the reply is handled at
						// once.
						WaitHandle.Set();
                        Monitor.Exit(actionLock);
						return true;
					}
				}
			}
            return false;
		}

		private void ChangeValidateSystemPasswordActionState(ValidateSystemPasswordState newState)
		{
			_validateSystemPasswordState = newState;
		}
    
		#region IAbortable Members
		public void Abort()
		{
			RemoveEventHandlers();
            ChangeValidateSystemPasswordActionState(ValidateSystemPasswordState.Aborting);
			// Setting the handle ends any wait at once, and the loop's next pass sees Aborting.
			WaitHandle.Set();
		}
		#endregion
	}
}
