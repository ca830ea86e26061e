/*
 * Asks one device whether its configuration matches a given length and CRC32, and retries on
 * timeout. The state machine registers with ConfigServerService, queues a
 * DeviceInterrogationRequestPacket through NetworkService and waits on WaitHandle for
 * ReceiveTimeout. AttemptToProcessResponsePacket, called from the receive side, stores a matching
 * reply and wakes the wait. The reply's ack flag becomes RequiresReconfiguration, and running out
 * of retries sets it as well. AbortAction moves the loop to Aborting so that it finishes as
 * Failed.
 */
using Teltetia.Network.Services;
using Teltetia.Network.Protocols;
using Teltetia.Devices;
using Teltetia.Network.Protocols.DeviceInterrogationProtocol;
using Teltetia.Network.Settings;
using System.Threading;

namespace Teltetia.Network.NetworkActions
{
	public class DeviceConfigurationInterrogationAction : NetworkAction, IConfigAction
	{
		public enum InterrogateDevicesStates
		{
			WaitingToExecute,
			WaitingForDeviceReplies,
			Aborting,
			Done
		}

		private InterrogateDevicesStates interrogationState;
		private DeviceTypeId device;
		private object hardwareDevice;
		private bool requiresReconfiguration;
		private bool responded;
		private uint rcbLength;
		private uint crc32;

		public DeviceTypeId Device
		{
			get
			{
				return device;
			}
		}

		public bool RequiresReconfiguration
		{
			get
			{
				return requiresReconfiguration;
			}
		}

		public bool Responded
		{
			get
			{
				return responded;
			}
		}

		public DeviceConfigurationInterrogationAction(byte world, DeviceTypeId device, object hardwareDevice, uint rcbLength, uint crc32)
		{
			World = world;
			this.device = device;
			this.hardwareDevice = hardwareDevice;
			this.crc32 = crc32;
			this.rcbLength = rcbLength;

			interrogationState = InterrogateDevicesStates.WaitingToExecute;
		}

		protected void SendInterrogationRequestPacket()
		{
			PacketToSend = new DeviceInterrogationRequestPacket(device, rcbLength, crc32);

			ResponseRequired = true;

			ReceiveTimeout = NetworkSettingsProvider.Settings.InterrogationRequestTimeoutInMilliseconds;

			// RetryCount counts every request built, including the first.
			RetryCount++;
		}

		protected bool HandleInterrogateRepliesAndCheckIfComplete()
		{
			// PacketReceived is non-null only after AttemptToProcessResponsePacket has stored a
			// reply from this device.
			if (PacketReceived != null)
			{
				DeviceInterrogationResponsePacket packet =
					PacketReceived as DeviceInterrogationResponsePacket;

				// An ack means reconfiguration is needed; a nak leaves it false.
				requiresReconfiguration = packet.AckSection.IsAck;

				responded = true;

				return true;
			}
			else
			{
				return false;
			}
		}

		protected override void RunNetworkActionStateMachine()
		{
			while (interrogationState != InterrogateDevicesStates.Done)
			{
				switch (interrogationState)
				{
					case InterrogateDevicesStates.WaitingToExecute:
						ConfigServerService.RegisterConfigAction(this);
						// The counter is reset before the first send, so the first attempt counts
						// as one.
						ResetRetryCounter();
						SendInterrogationRequestPacket();
						ChangeInterrogationState(InterrogateDevicesStates.WaitingForDeviceReplies);
						break;

					case InterrogateDevicesStates.WaitingForDeviceReplies:
						if (HandleInterrogateRepliesAndCheckIfComplete() == true)
						{
							ResetRetryCounter();
							ChangeInterrogationState(InterrogateDevicesStates.Done);
							SetStatusBit(NetworkActionStatus.Finished);
						}
						else
						{
							// When no reply came within the timeout, the request is rebuilt and
							// RetryCount grows by one.
							SendInterrogationRequestPacket();
						}
						break;

					case InterrogateDevicesStates.Aborting:
						SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
						ChangeInterrogationState(InterrogateDevicesStates.Done);
						break;
				}

				// This is strictly greater, so with a limit of 3 the action gives up when the
				// fourth request is counted, after three unanswered waits, and treats the device
				// as needing reconfiguration.
				if (RetryCount > NetworkSettingsProvider.Settings.InterrogationRequestRetryLimit && interrogationState != InterrogateDevicesStates.Done)
				{
					requiresReconfiguration = true;

					// If FailedDestinationOffline is already set, that reason is kept and
					// FailedTooManyRetries is not added.
					if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
					{
						SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
					}

					SetStatusBit(NetworkActionStatus.Finished);
				}

				if (IsFinished == true)
				{
					ConfigServerService.UnregisterConfigAction(this);
					OnProgressChanged();
					return;
				}

				// Each pass registers the action for transmit again and then waits for a reply, an
				// abort or the timeout.
				NetworkService.RegisterTransmitAction(this);

				WaitHandle.WaitOne(ReceiveTimeout, false);

				lock (actionLock)
				{
					if (ResponseRequired == true && PacketReceived == null)
					{
						NetworkService.ReceiveActionTimedout(this);
					}
				}
			}
		}

		internal override bool AttemptToProcessResponsePacket(DeviceTypeId sourceDevice, BaseKermitPacket packet)
		{
			// TryEnter keeps the receive side from blocking: if the state machine holds
			// actionLock, the packet is declined and false is returned.
			if (packet is DeviceInterrogationResponsePacket
				&& sourceDevice == device
				&& Monitor.TryEnter(actionLock) == true)
			{
				PacketReceived = packet;
				ClearStatusBit(NetworkActionStatus.WaitingForResponse);
				WaitHandle.Set();
				Monitor.Exit(actionLock);

				return true;
			}

			return false;
		}

		private void ChangeInterrogationState(InterrogateDevicesStates newState)
		{
			interrogationState = newState;
		}

		public void AbortAction()
		{
			// Ignored once the action has finished; otherwise Finished is added on the next pass
			// through the Aborting state, not here.
			if (IsFinished == false)
			{
				ChangeInterrogationState(InterrogateDevicesStates.Aborting);
				SetStatusBit(NetworkActionStatus.Failed);
				WaitHandle.Set();
			}
		}
	}
}
