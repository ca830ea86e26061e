/*
 * Runs a device discovery exchange as a state machine. It builds a discovery request, hands itself
 * to NetworkService for sending, then blocks on WaitHandle until the receive timeout or an abort
 * before deciding whether to resend. Replies come in through DiscoveryService's DeviceDiscovered
 * event, which can run on another thread, so the device lists and the reply flag are read and
 * written under actionLock. In broadcast mode it collects every responding device of one type; in
 * list mode it moves listed devices from offline to online until none remain. The constructors
 * register the action with DiscoveryService, and the loop unregisters it and unsubscribes once the
 * action is finished.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Threading;

namespace Teltetia.Network.NetworkActions;

public class DiscoverDevicesAction : NetworkAction, IAbortable
{
    public enum DiscoverDevicesState
    {
        WaitingToExecute,
        WaitingForDeviceReplies,
        Aborting,
        Done
    }

    protected enum DiscoveryTypes
    {
        AllDevicesOfSpecifiedType,
        OnlyDevicesSpecifiedInList
    }

    /// <summary>
    /// Broadcast mode. The id part is 0 because no single device is targeted, and
    /// OnDeviceDiscovered compares only the device type of each reply.
    /// </summary>
    public DiscoverDevicesAction(byte world, DeviceType deviceType)
    {
        World = world;
        _discoveryMode = DiscoveryTypes.AllDevicesOfSpecifiedType;
        _broadcastDeviceType = deviceType;
        _broadcastDeviceTypeId = new DeviceTypeId(deviceType, 0); // init, device is unknown at the moment
        SetStatusBit(NetworkActionStatus.Initialised);
        DiscoveryService.RegisterDiscoveryAction(this);
    }

    /// <summary>
    /// List mode. The entries are copied, so later changes to the caller's list do not reach this
    /// action. A null list throws in the foreach before the action is registered.
    /// </summary>
    public DiscoverDevicesAction(byte world, List<DeviceTypeId> devices)
    {
        World = world;
        _discoveryMode = DiscoveryTypes.OnlyDevicesSpecifiedInList;
        foreach (var t in devices)
            _offlineDevices.Add(t);

        SetStatusBit(NetworkActionStatus.Initialised);
        DiscoveryService.RegisterDiscoveryAction(this);
    }

    /// <summary>
    /// Wraps the single device in a one-element list so it can be passed to the chained list
    /// constructor.
    /// </summary>
    public DiscoverDevicesAction(byte world, DeviceTypeId deviceToDiscover)
        : this(world, CreateListOfDevices(deviceToDiscover))
    {
    }

    private static List<DeviceTypeId> CreateListOfDevices(DeviceTypeId deviceToDiscover)
    {
        return new List<DeviceTypeId>() { deviceToDiscover };
    }

    private List<DeviceTypeId> _offlineDevices = new List<DeviceTypeId>();
    private List<DeviceTypeId> _onlineDevices = new List<DeviceTypeId>();

    /// <summary>
    /// The loop reads this on every pass, and Abort writes it, possibly from another thread. It
    /// starts as WaitingToExecute, the enum default.
    /// </summary>
    public DiscoverDevicesState _discoverDevicesState;

    protected DiscoveryTypes DiscoveryMode
    {
        get { return _discoveryMode; }
    }

    public event DeviceOnlineHandler NewDeviceFoundOnline;

    public List<DeviceTypeId> OnlineDevices
    {
        get
        {
            return _onlineDevices;
        }
    }

    public List<DeviceTypeId> OfflineDevices
    {
        get { return _offlineDevices; }
    }

    public DeviceType BroadcastDeviceType
    {
        get { return _broadcastDeviceType; }
    }

    private DiscoveryTypes _discoveryMode;
    private DeviceType _broadcastDeviceType;
    private DeviceTypeId _broadcastDeviceTypeId;
    /// <summary>
    /// OnDeviceDiscovered sets this when a new device answers, and each send clears it. When it is
    /// set, the retry counter is reset, so only rounds without any new reply count toward
    /// DiscoverOneDeviceRetryLimit.
    /// </summary>
    private bool _receivedAResponseToLastTransmission;
    /// <summary>
    /// Counts every transmission and is never reset. Once it exceeds DiscoverDeviceListRetryLimit,
    /// discovery ends as complete rather than failed. For example, with a limit of 3, the check
    /// after the fourth send returns true.
    /// </summary>
    private int _transmitAttemptCount;
    private bool _abortDiscoveryAction = false;

    /// <summary>
    /// The id list is copied under the lock and the packet is built outside it. When nothing is
    /// left to ask for, which happens in list mode once every device is online, PacketToSend
    /// becomes null, and the loop uses this to skip the wait.
    /// </summary>
    private void SendDiscoveryRequestPacket()
    {
        var devicesToDiscover = new List<DeviceTypeId>();
        lock (actionLock)
        {
            if (DiscoveryMode == DiscoveryTypes.AllDevicesOfSpecifiedType)
            {
                devicesToDiscover.Add(_broadcastDeviceTypeId);
                foreach (var device in OnlineDevices)
                    devicesToDiscover.Add(device);
            }
            else
            {
                foreach (var device in OfflineDevices)
                    devicesToDiscover.Add(device);
            }
        }

        if (devicesToDiscover.Count > 0)
        {
            _receivedAResponseToLastTransmission = false;
            _transmitAttemptCount++;
            PacketToSend = new DiscoveryRequestPacket(NetworkService.GUIDeviceTypeId, devicesToDiscover);
            ReceiveTimeout = NetworkSettingsProvider.Settings.DiscoverDeviceListTimeoutInMilliseconds;
            RetryCount++;
        }
        else
        {
            PacketToSend = null;
        }
    }

    /// <summary>
    /// Broadcast mode ends here only when the transmit limit is passed. Otherwise it stops through
    /// the retry limit or through Abort.
    /// </summary>
    private bool HandleDiscoveryRepliesAndCheckIfComplete()
    {
        lock (actionLock)
        {
            if (_receivedAResponseToLastTransmission)
                ResetRetryCounter();

            if (DiscoveryMode == DiscoveryTypes.OnlyDevicesSpecifiedInList && _offlineDevices.Count == 0)
                return true;

            if (_transmitAttemptCount > NetworkSettingsProvider.Settings.DiscoverDeviceListRetryLimit)
                return true;
        }

        return false;
    }

    protected override void RunNetworkActionStateMachine()
    {
        // The thread gets a descriptive name only when the action runs asynchronously on its own
        // thread.
        if (_thread != null && _wasRunAsynchronously)
        {
            switch (_discoveryMode)
            {
                case DiscoveryTypes.AllDevicesOfSpecifiedType:
                    {
                        _thread.Name = "Discovering: " + _broadcastDeviceTypeId + " @ " + DateTime.Now.ToLongTimeString();
                        break;
                    }
                case DiscoveryTypes.OnlyDevicesSpecifiedInList:
                    {
                        _thread.Name = "Discovering List of Devices: " + OfflineDevices.Count + " @ " + DateTime.Now.ToLongTimeString();
                        break;
                    }
            }
        }

        while (_discoverDevicesState != DiscoverDevicesState.Done)
        {
            switch (_discoverDevicesState)
            {
                case DiscoverDevicesState.WaitingToExecute:
                    {
                        // The handler is subscribed before the first send, so replies to that send
                        // are not missed.
                        DiscoveryService.DeviceDiscovered += OnDeviceDiscovered;
                        ResetRetryCounter();
                        SendDiscoveryRequestPacket();
                        ChangeDiscoverDeviceState(DiscoverDevicesState.WaitingForDeviceReplies);
                    }
                    break;

                case DiscoverDevicesState.WaitingForDeviceReplies:
                    {
                        if (HandleDiscoveryRepliesAndCheckIfComplete())
                        {
                            ResetRetryCounter();
                            ChangeDiscoverDeviceState(DiscoverDevicesState.Done);
                            SetStatusBit(NetworkActionStatus.Finished);
                        }
                        else
                        {
                            // didn't hear back from ALL devices in list
                            NetworkServiceConsole.LogToConsole(this, "Re-sending the discovery packet");
                            SendDiscoveryRequestPacket();
                            // The continue skips the retry check, the transmit registration and
                            // the wait. The next pass finds the offline list empty and finishes.
                            if (PacketToSend == null)
                                continue;
                        }
                    }
                    break;

                case DiscoverDevicesState.Aborting:
                    {
                        // An aborted action is marked both Finished and Failed. The IsFinished
                        // check below then unregisters it and returns.
                        SetStatusBit(NetworkActionStatus.Finished | NetworkActionStatus.Failed);
                        ChangeDiscoverDeviceState(DiscoverDevicesState.Done);
                    }
                    break;
            }

            // RetryCount grows on each send and is reset after any round with a reply. The
            // too-many-retries bit is not added when the action has already been marked as failing
            // because the destination is offline.
            if (RetryCount > NetworkSettingsProvider.Settings.DiscoverOneDeviceRetryLimit && _discoverDevicesState != DiscoverDevicesState.Done)
            {
                if (IsStatusBitClear(NetworkActionStatus.FailedDestinationOffline))
                    SetStatusBit(NetworkActionStatus.FailedTooManyRetries);

                SetStatusBit(NetworkActionStatus.Finished);
            }

            if (IsFinished)
            {
                // Unregistering and removing the handler stop further replies from changing the
                // lists after completion.
                DiscoveryService.UnregisterDiscoveryAction(this);
                DiscoveryService.DeviceDiscovered -= OnDeviceDiscovered;
                return;
            }
            else
            {
                NetworkService.RegisterTransmitAction(this);
                // Blocks for at most ReceiveTimeout milliseconds, or until Abort calls Set.
                WaitHandle.WaitOne(ReceiveTimeout);
                if (_abortDiscoveryAction)
                {
                    // Abort may have set Aborting while a branch above was running, and that
                    // branch's own state change would then overwrite it. The flag restores
                    // Aborting so the next pass handles it.
                    if (_discoverDevicesState != DiscoverDevicesState.Aborting)
                    {
                        ChangeDiscoverDeviceState(DiscoverDevicesState.Aborting);
                    }
                }
            }
        }
    }

    /// <summary>
    /// Runs on the thread that raises DeviceDiscovered. The event is raised after the lock is
    /// released, so subscribers do not run while actionLock is held. Devices that are already
    /// online are ignored, so each device is reported once.
    /// </summary>
    private void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
    {
        var sendNotification = false;
        lock (actionLock)
        {
            if (DiscoveryMode == DiscoveryTypes.AllDevicesOfSpecifiedType)
            {
                if (e.Device.DeviceType == _broadcastDeviceTypeId.DeviceType) // don't care about the Id we are targeting the device type, everything else is ignored
                {
                    if (!OnlineDevices.Contains(e.Device))
                    {
                        _receivedAResponseToLastTransmission = true;
                        OnlineDevices.Add(e.Device);
                        sendNotification = true;
                    }
                }
            }
            else if (DiscoveryMode == DiscoveryTypes.OnlyDevicesSpecifiedInList)
            {
                if (OfflineDevices.Contains(e.Device))
                {
                    _receivedAResponseToLastTransmission = true;
                    OfflineDevices.Remove(e.Device);
                    OnlineDevices.Add(e.Device);
                    sendNotification = true;
                }
            }
        }

        if (sendNotification)
            OnNewDeviceOnline(e.Device);
    }

    /// <summary>
    /// Raises the event with this action as the sender, if anyone is subscribed.
    /// </summary>
    private void OnNewDeviceOnline(DeviceTypeId device)
    {
        if (NewDeviceFoundOnline != null)
            NewDeviceFoundOnline(this, device);
    }

    private void ChangeDiscoverDeviceState(DiscoverDevicesState newState)
    {
        _discoverDevicesState = newState;
    }

    /// <summary>
    /// Can be called from any thread. It sets the state and the flag, then signals WaitHandle so
    /// the loop wakes without waiting out the timeout.
    /// </summary>
    public void Abort()
    {
        ChangeDiscoverDeviceState(DiscoverDevicesState.Aborting);
        _abortDiscoveryAction = true;
        WaitHandle.Set();
    }
}
