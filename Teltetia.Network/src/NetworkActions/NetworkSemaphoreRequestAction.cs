/*
 * Network action that broadcasts a request for a network semaphore on behalf of a source device.
 * With waiting disabled, it queues the request once and finishes at once. Otherwise it queues the
 * request, waits one ReceiveTimeout, asks NetworkSemaphoreService for the semaphore's current
 * status, and raises NetworkSemaphoreUpdated if the semaphore is now leased by us. Either way the
 * request is sent once and not retried.
 */
using Teltetia.Devices;
using Teltetia.Network.NetworkSemaphores;
using Teltetia.Network.Protocols.NetworkSemaphoreProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;

namespace Teltetia.Network.NetworkActions
{
    public class NetworkSemaphoreRequestAction : NetworkAction
    {
        private enum NetworkSemaphoreRequestState
        {
            WaitingToExecute,
            WaitingForResponses,
            Done,
        }

        private bool _semaphoreAcquired;
        private NetworkSemaphore _semaphore;
        private DeviceTypeId _sourceDevice;
        private NetworkSemaphoreRequestState _networkSemaphoreRequestState;

        public NetworkSemaphoreRequestAction(byte world, DeviceTypeId sourceDevice, NetworkSemaphore semaphore)
            : this(world, sourceDevice, semaphore, true)
        {
        }

        /// <summary>
        /// Set by the constructors: the three-argument constructor passes true, so it always waits
        /// for the lease result.
        /// </summary>
        private bool _waitForResponse = true;
        public NetworkSemaphoreRequestAction(byte world, DeviceTypeId sourceDevice, NetworkSemaphore semaphore,bool waitForRequestResponse)
        {
            World = world;
            _semaphore = semaphore;
            _sourceDevice = sourceDevice;
            _waitForResponse = waitForRequestResponse;
            SetStatusBit(NetworkActionStatus.Initialised);
        }

        public DeviceTypeId SourceDevice
        {
            get
            {
                return _sourceDevice;
            }
        }

        public NetworkSemaphore NetworkSemaphore
        {
            get
            {
                return _semaphore;
            }
        }

        public bool SemaphoreAcquired
        {
            get
            {
                return _semaphoreAcquired;
            }
        }

        public bool WaitForResponse
        {
            get
            {
                return _waitForResponse;
            }
        }

        /// <summary>
        /// Builds a new request packet on each call. ResponseRequired is false because no reply is
        /// matched to this action; the outcome is read from NetworkSemaphoreService instead.
        /// </summary>
        private void SendNetworkSemaphoreRequest()
        {
            PacketToSend=new NetworkSemaphorePacket(SourceDevice,NetworkSemaphore); ;
            // The 100 ms timeout is how long the action waits before checking the semaphore
            // status.
            ReceiveTimeout = 100;
            ResponseRequired = false;
            RetryCount++;
        }

        /// <summary>
        /// On the waiting path the loop runs twice: the first pass queues the request and waits,
        /// and the second reads the result and finishes.
        /// </summary>
        protected override void RunNetworkActionStateMachine()
        {
                while (_networkSemaphoreRequestState != NetworkSemaphoreRequestState.Done)
                {
                    switch (_networkSemaphoreRequestState)
                    {
                        case NetworkSemaphoreRequestState.WaitingToExecute:
                            SendNetworkSemaphoreRequest();

                            // Fire-and-forget requests must be queued here, because they finish in
                            // this pass and return before the transmit call after the switch.
                            if(WaitForResponse)
                            {
                                ChangeNetworkSemaphoreRequestState(NetworkSemaphoreRequestState.WaitingForResponses);
                            }
                            else
                            {
                                NetworkService.RegisterTransmitAction(this);
                                ChangeNetworkSemaphoreRequestState(NetworkSemaphoreRequestState.Done);
                                SetStatusBit(NetworkActionStatus.Finished);
                            }
                            break;
                        case NetworkSemaphoreRequestState.WaitingForResponses:

                            // The status comes from the shared semaphore service, not from a reply
                            // packet, so this depends on that service having handled any grants
                            // that arrived during the wait.
                            NetworkSemaphore semaphore = NetworkSemaphoreService.GetCurrentStatusOfSemaphore(NetworkSemaphore);

                            if(semaphore!=null)
                            {
                                if(semaphore.IsLeasedByUs)
                                {
                                    if (NetworkSemaphoreUpdated != null)
                                    {
                                        NetworkSemaphoreUpdated(this.World,semaphore);
                                    }
                                }
                            }

                            // Finishes whatever the status is, so a semaphore held by someone
                            // else, or not known at all, simply ends the action without raising
                            // the event.
                            ChangeNetworkSemaphoreRequestState(NetworkSemaphoreRequestState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                            break;

                    }
                    // Only one send increments RetryCount, so this ends the action only when
                    // DefaultRetryLimit is below 1.
                    if (RetryCount > NetworkSettingsProvider.Settings.DefaultRetryLimit)
                    {
                        if(IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                        {
                            SetStatusBit(NetworkActionStatus.FailedTooManyRetries);
                        }
                        SetStatusBit(NetworkActionStatus.Finished);
                        ChangeNetworkSemaphoreRequestState(NetworkSemaphoreRequestState.Done);
                    }
                    if (IsFinished)
                    {
                        return;
                    }
                    else
                    {
                        // Reached only on the first pass of the waiting path: it queues the
                        // request, then pauses for the 100 ms timeout before the status check.
                        NetworkService.RegisterTransmitAction(this);
                        WaitHandle.WaitOne(ReceiveTimeout, false);
                    } //end of else claus	
                }
        }
        private void ChangeNetworkSemaphoreRequestState(NetworkSemaphoreRequestState newState)
        {
            _networkSemaphoreRequestState = newState;
        }

        /// <summary>
        /// Raised with the action's world and the current semaphore, only when the semaphore is
        /// leased by us after the wait.
        /// </summary>
        public event NetworkSemaphoreUpdatedHandler NetworkSemaphoreUpdated;
    }
}
