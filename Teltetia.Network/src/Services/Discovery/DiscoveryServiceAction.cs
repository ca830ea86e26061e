/*
 * Keeps a list of (world, device) pairs awaiting discovery and runs a loop on the action's thread
 * that sends each pair a discovery request and resends it after
 * DiscoverOneDeviceTimeoutInMilliseconds. A pair leaves the list when DiscoveryService reports it
 * discovered, or when its retries exceed DiscoverOneDeviceRetryLimit, in which case
 * DeviceDiscoveryFailed is raised. Callers on any thread add pairs through
 * AddDeviceToDiscoveryList. The list is shared under _deviceListLock, and each add or stop wakes
 * the loop through WaitHandle. Between passes the loop waits until the earliest pending retry is
 * due, or without limit when nothing is outstanding.
 */
namespace Teltetia.Network.Services.Discovery
{
    using System;
    using System.Collections.Generic;

    using Teltetia.Devices;
    using Teltetia.Network.Settings;
    using Teltetia.Network.NetworkActions;

    internal class DiscoveryServiceAction : NetworkAction
    {

        // Private class
        private class DeviceToDiscover
        {
            private DeviceTypeId _device;
            private byte _world;
            private DateTime _timeLastDiscoveryRequestSent;
            private int _retryCounter;

            public DeviceToDiscover(byte world, DeviceTypeId device)
            {
                Device = device;
                World = world;
                RetryCounter = 0;
            }

            public int RetryCounter
            {
                get { return _retryCounter; }
                set { _retryCounter = value; }
            }

            public DateTime TimeLastDiscoveryRequestSent
            {
                get { return _timeLastDiscoveryRequestSent; }
                set { _timeLastDiscoveryRequestSent = value; }
            }

            public byte World
            {
                get { return _world; }
                set { _world = value; }
            }

            public DeviceTypeId Device
            {
                get { return _device; }
                set { _device = value; }
            }

        }
        
        /// <summary>
        /// Read without a lock at the top of each pass, and again under _stopLock just before each
        /// wait. A stop set between those two points is still seen before the loop blocks.
        /// </summary>
        private bool _stopDiscoveryServiceAction;
        /// <summary>
        /// Held by the loop only while it checks the stop flag and waits on WaitHandle; the setter
        /// probes it to learn whether the loop may be blocked.
        /// </summary>
        private object _stopLock = new object();
        private object _deviceListLock = new object();
        private List<DeviceToDiscover> _devicesToDiscoverList = new List<DeviceToDiscover>();

        public DiscoveryServiceAction()
            : base()
        {
        }

        public bool StopDiscoveryServiceAction
        {
            get { return _stopDiscoveryServiceAction; }
            set { 
                _stopDiscoveryServiceAction = value;
                if (_stopDiscoveryServiceAction)
                {
                    // A failed TryEnter means the loop holds _stopLock and is waiting or about to.
                    // If TryEnter succeeds, the loop is not inside that region and will read the
                    // flag under the lock before its next wait, so the lock is simply released.
                    if (!System.Threading.Monitor.TryEnter(_stopLock))
                    {
                        // We must be inside the main state machine loop.
                        // kick it out of its WaitHandler.
                        WaitHandle.Set();
                    }
                    else
                    {
                        System.Threading.Monitor.Exit(_stopLock);
                    }
                }
            }
        }

        private DeviceToDiscover FindDeviceInList(byte world, DeviceTypeId device)
        {
            foreach (DeviceToDiscover deviceToDiscover in _devicesToDiscoverList)
            {
                if ((deviceToDiscover.World == world) &&
                    (deviceToDiscover.Device == device))
                {
                    return deviceToDiscover;
                }
            }
            return null;
        }

        /// <summary>
        /// A pair already in the list keeps its retry count and send time. WaitHandle is set even
        /// then, which only costs the loop an extra pass.
        /// </summary>
        public void AddDeviceToDiscoveryList(byte world, DeviceTypeId device)
        {
            lock (_deviceListLock)
            {
                // Only add if it is not already there.
                if (FindDeviceInList(world, device) == null)
                {
                    _devicesToDiscoverList.Add(new DeviceToDiscover(world, device));
                }
            }

            // Kick the Main State Machine if it is waiting...
            WaitHandle.Set();
        }

        protected override void RunNetworkActionStateMachine()
        {
            _thread.Name = "Discovery Service Discovery Thread";
            DiscoveryService.DeviceDiscovered += new DeviceDiscoveredHandler(OnDeviceDiscovered);
            // Reused on each pass. Failed pairs are collected here and removed after the
            // enumeration, because removing from _devicesToDiscoverList inside its own foreach
            // would throw.
            List<DeviceToDiscover> timedOutDevices = new List<DeviceToDiscover>();

            while (!StopDiscoveryServiceAction)
            {
                DateTime earliestRetryTime;
                bool hasValidDevicesOutstanding;

                lock (_deviceListLock)
                {
                    timedOutDevices.Clear();
                    // Far-future start value, so the first outstanding pair's send time is always
                    // smaller and replaces it.
                    earliestRetryTime = new DateTime(2100, 01, 01);
                    hasValidDevicesOutstanding = false;

                    foreach (DeviceToDiscover deviceToRequestDiscovery in _devicesToDiscoverList)
                    {
                        bool deviceTimedOut = false;

	                    DateTime currentTime = DateTime.Now;
                        if (currentTime.Subtract(deviceToRequestDiscovery.TimeLastDiscoveryRequestSent).TotalMilliseconds > NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds)
	                    {
                            deviceToRequestDiscovery.RetryCounter++;
                            deviceTimedOut = true;
	                    }

                        // If the limit were 3, the passes that send raise the counter to 1, 2 and
                        // 3; the next timeout makes it 4, and the pair fails after three
                        // unanswered requests.
                        if (deviceToRequestDiscovery.RetryCounter > NetworkSettingsProvider.Settings.DiscoverOneDeviceRetryLimit)
                        {
                            timedOutDevices.Add(deviceToRequestDiscovery);
                        }
                        else
                        {
                            if (deviceTimedOut)
                            {
                                deviceToRequestDiscovery.TimeLastDiscoveryRequestSent = DateTime.Now;
                                DiscoveryService.SendDiscoveryRequestPacketToDevice(deviceToRequestDiscovery.World,
                                                                      deviceToRequestDiscovery.Device);
                            }

                            if (deviceToRequestDiscovery.TimeLastDiscoveryRequestSent < earliestRetryTime)
                            {
                                earliestRetryTime = deviceToRequestDiscovery.TimeLastDiscoveryRequestSent;
                            }
                            hasValidDevicesOutstanding = true;
                        }
                    }
                }

                foreach (DeviceToDiscover timedOutDevice in timedOutDevices)
                {
                    lock(_deviceListLock)
                    {
                        _devicesToDiscoverList.Remove(timedOutDevice);
                    }
                    OnDiscoveryFailed(timedOutDevice);
                }

                if (hasValidDevicesOutstanding)
                {
                    // The next time that we need to retry outstanding discoveries.
                    DateTime nextRetryTime = earliestRetryTime.AddMilliseconds(NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds);

                    // Example: an earliest send at 10:00:00.000 with a 2000 ms timeout gives a
                    // retry time of 10:00:02.000, so at 10:00:00.500 the wait is 1500 ms. A zero
                    // or negative result skips the wait and starts the next pass at once.
                    int nextWaitHandleWaitTime = (int)nextRetryTime.Subtract(DateTime.Now).TotalMilliseconds;
                    if (nextWaitHandleWaitTime > 0)
                    {
                        // Wait until next retry time...
                        lock (_stopLock)
                        {
                            if (!_stopDiscoveryServiceAction)
                            {
                                WaitHandle.WaitOne(nextWaitHandleWaitTime, false);
                            }
                        }
                    }
                    
                }
                else
                {
                    // No valid outstanding devices to discover, so forever wait on the wait handle.
                    lock (_stopLock)
                    {
                        if (!_stopDiscoveryServiceAction)
                        {
                            // With nothing outstanding, this wait ends only when WaitHandle is
                            // set, for example by AddDeviceToDiscoveryList or the stop setter.
                            WaitHandle.WaitOne();
                        }
                    }
                }
            }

            // A new delegate for the same target and method detaches the one added at the start,
            // since delegates compare by target and method.
            DiscoveryService.DeviceDiscovered -= new DeviceDiscoveredHandler(OnDeviceDiscovered);
        }

        private void OnDiscoveryFailed(DeviceToDiscover timedOutDevice)
        {
            if (DeviceDiscoveryFailed != null)
            {
                DeviceDiscoveryFailed(timedOutDevice.World, timedOutDevice.Device);
            }
        }

        /// <summary>
        /// A reply for a pair not in the list, including one that has already failed, is ignored.
        /// This does not set WaitHandle, so the loop recomputes its wait only after the current
        /// wait ends.
        /// </summary>
        private void OnDeviceDiscovered(DeviceDiscoveredEventArgs e)
        {
            lock (_deviceListLock)
            {
                DeviceToDiscover deviceToRemove = FindDeviceInList(e.World, e.Device);
                if (deviceToRemove != null)
                {
                    _devicesToDiscoverList.Remove(deviceToRemove);
                }
            }
        }

        /// <summary>
        /// Raised on the loop thread for each pair whose retries exceed the limit, after the pair
        /// has left the list.
        /// </summary>
        public event DeviceEventHandler DeviceDiscoveryFailed;
    }
}
