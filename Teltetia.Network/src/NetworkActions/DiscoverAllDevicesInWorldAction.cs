using System.Collections.Generic;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions
{

    /// <summary>
    /// This action discovers all devices of all types for a given world.
    /// It does this by broadcasting a <see cref="DiscoveryRequestPacket"/> for each device type
    /// that is to be discovered via broadcasting.
    /// This class also monitors for <see cref="DeviceDiscoveredEventArgs"/> events that are fired 
    /// from the <see cref="DiscoveryService"/> class to guage when a device has been discovered.
    /// </summary>
    public class DiscoverAllDevicesInWorldAction : NetworkAction, IAbortable
    {
        #region Fields

        #region DiscoverAllDevicesInWorldStates enum

        /// <summary>
        /// Steps in order WaitingToExecute, DiscoveringAllDevicesOfType, then Done; Abort can
        /// switch to Aborting at any point, and the loop ends at Done.
        /// </summary>
        private enum DiscoverAllDevicesInWorldStates
        {
            WaitingToExecute,

            DiscoveringAllDevicesOfType,

            Aborting,

            Done
        }

        #endregion

        /// <summary>
        /// Built once per process and shared by every instance; it sets the order in which device
        /// types are broadcast for.
        /// </summary>
        private static List<DeviceTypeId> DevicesToDiscoverViaBroadcasting = DeviceService.GetListOfDevicesToDiscoverViaBroadcast();

        private DiscoverAllDevicesInWorldStates _currentState;

        private DeviceTypeId _typeBeingDiscovered;
        /// <summary>
        /// Created lazily by OnlineDevices; every access goes through actionLock because the
        /// discovery event handler writes to it from another thread.
        /// </summary>
        private Dictionary<DeviceType, List<DeviceTypeId>> _onlineDevices;

        #endregion

        /// <summary>
        /// TypeBeingDiscovered starts as DeviceTypeId.Empty, so the first MoveToNextDeviceType call
        /// picks index 0 (IndexOf returns -1 for Empty).
        /// </summary>
        public DiscoverAllDevicesInWorldAction(byte world)
        {
            World = world;

            TypeBeingDiscovered = DeviceTypeId.Empty;
        }

        #region Properties

        /// <summary>
        /// Returns the device type that is currently being discovered.
        /// </summary>
        public DeviceTypeId TypeBeingDiscovered
        {
            get { return _typeBeingDiscovered; }
            private set { _typeBeingDiscovered = value; }
        }

        /// <summary>
        /// Returns a dictionary that contains the devices found for each device type in the world.
        /// This is only accurate once this action has finished executing.
        /// </summary>
        public Dictionary<DeviceType, List<DeviceTypeId>> OnlineDevices
        {
            // Never returns null: the dictionary is created on first read, so callers may index
            // into it straight away.
            get
            {
                if (_onlineDevices == null)
                    _onlineDevices = new Dictionary<DeviceType, List<DeviceTypeId>>();
                return _onlineDevices;
            }
            private set { _onlineDevices = value; }
        }

        /// <summary>
        /// This action is to be reset.
        /// </summary>
        protected override bool CanBeReset { get { return true; } }

        /// <summary>
        /// Exposes the <see cref="EventWaitHandle"/> for this action to other classes.
        /// </summary>
        internal EventWaitHandle EventWaitHandle { get { return WaitHandle; } }

        /// <summary>
        /// Returns true if this action has been aborted.
        /// </summary>
        internal bool HasBeenAborted { get { return _currentState == DiscoverAllDevicesInWorldStates.Aborting; } }

        #endregion

        #region Methods

        /// <summary>
        /// Adds the specified device to the collection of devices that have been discovered to be
        /// online on the network.
        /// </summary>
        /// <param name="device">
        /// The device to be added to the collection.
        /// </param>
        private void AddDeviceToOnlineDeviceList(DeviceTypeId device)
        {
            // Runs on the thread raising DeviceDiscovered, concurrently with the state machine
            // reading the same lists.
            lock (actionLock)
            {
                if (OnlineDevices.ContainsKey(device.DeviceType))
                {
                    List<DeviceTypeId> deviceIdList = OnlineDevices[device.DeviceType];
                    // A device reported more than once is stored only once per type.
                    if (!deviceIdList.Contains(device))
                    {
                        deviceIdList.Add(device);
                    }
                }
                else
                {
                    List<DeviceTypeId> newDeviceIdList = new List<DeviceTypeId>();
                    newDeviceIdList.Add(device);
                    OnlineDevices.Add(device.DeviceType, newDeviceIdList);
                }
            }
        }

        /// <summary>
        /// A missing type gets an empty list that is also stored, so later discoveries append to
        /// the same list object the caller holds.
        /// </summary>
        private List<DeviceTypeId> GetOnlineDevicesForDeviceType(DeviceType deviceType)
        {
            lock (actionLock)
            {
                if (OnlineDevices.ContainsKey(deviceType))
                    return OnlineDevices[deviceType];
                else
                {
                    List<DeviceTypeId> newDeviceIdList = new List<DeviceTypeId>();
                    OnlineDevices.Add(deviceType, newDeviceIdList);
                    return newDeviceIdList;
                }
            }
        }

        private void SendDiscoveryRequestPacket()
        {
            // The request carries the discovering type plus every device of that type already
            // found, so devices already seen stay out of the next reply round.
            List<DeviceTypeId> excludedDevicesList = new List<DeviceTypeId>();
            excludedDevicesList.Add(TypeBeingDiscovered);
            excludedDevicesList.AddRange(GetOnlineDevicesForDeviceType(TypeBeingDiscovered.DeviceType));

            PacketToSend = new DiscoveryRequestPacket(NetworkService.GUIDeviceTypeId, excludedDevicesList);
            // Broadcast only: replies come back through DiscoveryService.DeviceDiscovered, not as
            // a response to this action.
            ResponseRequired = false;
            ReceiveTimeout = 0;
        }

        protected override void RunNetworkActionStateMachine()
        {
            base.RunNetworkActionStateMachine();
            _thread.Name = "Broadcast Discovery for World: " + World.ToString();

            // Each pass of DiscoveringAllDevicesOfType sweeps every type once and counts as one
            // retry; the loop stops after DiscoverDeviceListRetryLimit + 1 sweeps or on abort.
            while (_currentState != DiscoverAllDevicesInWorldStates.Done )
            {
                switch (_currentState)
                {
                    case DiscoverAllDevicesInWorldStates.WaitingToExecute:
                        // Registered before the event handler is attached and before the gate, so
                        // DiscoveryService knows this action when it lets it through.
                        DiscoveryService.RegisterDiscoveryAction(this);
                        AttachEventHandlers();
                        ChangeStateOfAction(DiscoverAllDevicesInWorldStates.DiscoveringAllDevicesOfType);
                        break;

                    case DiscoverAllDevicesInWorldStates.DiscoveringAllDevicesOfType:
                        // May block until this world is allowed to broadcast; Abort can wake it,
                        // so the state is rechecked straight after.
                        DiscoveryService.GoThroughEntireWorldBroadcastDiscoveryGate(this);

                        if (_currentState == DiscoverAllDevicesInWorldStates.Aborting)
                        {
                            DiscoveryService.BroadcastDiscoveryWasAborted(this);
                            break;
                        }

                        // MoveToNextDeviceType returns true after the last type and resets to
                        // Empty, so the next sweep starts from the first type again.
                        while (!MoveToNextDeviceType() && _currentState != DiscoverAllDevicesInWorldStates.Aborting)
                        {
                            // With no active path to the world, the type is skipped but the pause
                            // still happens, so a sweep takes the same time.
                            if (NetworkService.DoesAnActiveNetworkPathExistsToThisWorld(World))
                            {
                                SendDiscoveryRequestPacket();
                                NetworkService.RegisterTransmitAction(this);
                            }
                            Thread.Sleep(NetworkSettingsProvider.Settings.TimeBetweenSuccessiveBroadcastDiscoveriesForAWorld);
                        }

                        RetryCount++;
                        break;

                    // The aborted path returns without removing the DeviceDiscovered handler.
                    case DiscoverAllDevicesInWorldStates.Aborting:
                        ChangeStateOfAction(DiscoverAllDevicesInWorldStates.Done);
                        SetStatusBit( NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        return;

                    case DiscoverAllDevicesInWorldStates.Done:
                        break;
                }

                // Checked after every state step, so the limit can end the action between sweeps
                // but not in the middle of one.
                if (RetryCount > NetworkSettingsProvider.Settings.DiscoverDeviceListRetryLimit)
                {
                    DisplayResultsOfDiscovery();
                    RemoveNetworkEventHandlers();
                    ChangeStateOfAction(DiscoverAllDevicesInWorldStates.Done);
                    SetStatusBit(NetworkActionStatus.Finished);
                    return;
                }
            }
        }

        /// <summary>
        /// Moves the state of this action to the new state.
        /// </summary>
        /// <param name="newState">
        /// The new state to move to.
        /// </param>
        private void ChangeStateOfAction(DiscoverAllDevicesInWorldStates newState)
        {
            _currentState = newState;
        }

        /// <summary>
        /// Clears both state and results under actionLock so the action can be run again from the
        /// start.
        /// </summary>
        public override void ResetAction()
        {
            base.ResetAction();
            lock (actionLock)
            {
                ChangeStateOfAction(DiscoverAllDevicesInWorldStates.WaitingToExecute);
                Status = NetworkActionStatus.Initialised;
                TypeBeingDiscovered = DeviceTypeId.Empty;
                OnlineDevices.Clear();
                ResetRetryCounter();
            }
        }

        /// <summary>
        /// Sets the <see cref="TypeBeingDiscovered"/> to the next device in the list of 
        /// devices to be discovered.  If we reach the end of the 
        /// device list, <see cref="TypeBeingDiscovered"/> is set to <see cref="DeviceTypeId.Empty"/>.
        /// </summary>
        /// <returns>
        /// True if the list of devices has been completely iterated through after calling
        /// this method.  False if we move to the next device in the list.
        /// </returns>
        private bool MoveToNextDeviceType()
        {
            lock (actionLock)
            {
                // IndexOf returns -1 when TypeBeingDiscovered is not in the list (for example
                // Empty), so nextIndex becomes 0.
                int currentIndex = DevicesToDiscoverViaBroadcasting.IndexOf(TypeBeingDiscovered);
                int nextIndex = currentIndex + 1;
                if (nextIndex < DevicesToDiscoverViaBroadcasting.Count)
                {
                    TypeBeingDiscovered = DevicesToDiscoverViaBroadcasting[nextIndex];
                    return false;
                }
                else
                {
                    TypeBeingDiscovered = DeviceTypeId.Empty;
                    return true;
                }
            }
        }

        /// <summary>
        /// One day we may need to display the results of this discovery but
        /// there is no reason to do so now.
        /// </summary>
        private void DisplayResultsOfDiscovery()
        {
        }

        #region Event handling

        /// <summary>
        /// Attach event handlers to the <see cref="DiscoveryService"/>s events.
        /// </summary>
        private void AttachEventHandlers()
        {
            DiscoveryService.DeviceDiscovered += new DeviceDiscoveredHandler(OnDeviceDiscovered);
        }

        /// <summary>
        /// Removes the event handlers attached to the <see cref="DiscoveryService"/>s events.
        /// </summary>
        private void RemoveNetworkEventHandlers()
        {
            // A new delegate for the same instance method compares equal, so this removes the
            // handler added in AttachEventHandlers.
            DiscoveryService.DeviceDiscovered -= new DeviceDiscoveredHandler(OnDeviceDiscovered);
        }

        private void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
        {
            // DiscoveryService raises events for every world; only devices from this action's
            // world are recorded.
            if (e.World == World)
            {
                AddDeviceToOnlineDeviceList(e.Device);
            }
        }

        #endregion

        public void Abort()
        {
            // Setting the state and signalling the wait handle under one lock wakes a thread
            // blocked in the gate, which then sees Aborting.
            lock (actionLock)
            {
                ChangeStateOfAction(DiscoverAllDevicesInWorldStates.Aborting);
                WaitHandle.Set();
            }
        }
        #endregion
    }
}
