/*
 * Waits on a thread-pool thread for one device, matched by world id and device type, to go offline
 * and then come back online, driven by DeviceService.DeviceStatusUpdated notifications. Each phase
 * blocks on an auto-reset wait handle for its own timeout in milliseconds. The status handler sets
 * the handle when the awaited state arrives, and EndWait sets it to abort. The outcome is left in
 * TimedOutGoingOffline, TimedOutGoingOnline and Aborted, and Completed is raised once the wait is
 * over.
 */
using System;
using System.Threading;
using Teltetia.Devices;
using Teltetia.Gui.Services.Firmware;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Firmware
{
    public class PCBasedDeviceRestartAction
    {
        private readonly int offlineTimeoutInterval;
        private readonly int onlineTimeoutInterval;
        private readonly EventWaitHandle waitHandle;
        private readonly DeviceTypeId deviceTypeId;
        private bool waitingToGoOffline;
        private bool waitingToGoOnline;
        private bool aborted;

        private bool timedOutGoingOffline;
        private bool timedOutGoingOnline;

        private byte worldId;

        public event EventHandler<EventArgs> Completed;
        
        public PCBasedDeviceRestartAction(DeviceTypeId deviceTypeId, byte worldId, int offlineTimeoutInterval, int onlineTimeoutInterval)
        {
            this.deviceTypeId = deviceTypeId;
            this.worldId = worldId;

            this.offlineTimeoutInterval = offlineTimeoutInterval;
            this.onlineTimeoutInterval = onlineTimeoutInterval;

            // Auto-reset means each Set releases one WaitOne, and a Set made before the worker
            // reaches WaitOne stays signalled until then.
            waitHandle = new EventWaitHandle(false, EventResetMode.AutoReset);            
        }

        public DeviceTypeId DeviceTypeId
        {
            get
            {
                return deviceTypeId;
            }
        }

        public byte WorldId
        {
            get
            {
                return worldId;
            }
        }

        public bool TimedOutGoingOffline
        {
            get
            {
                return timedOutGoingOffline;
            }
        }

        public bool TimedOutGoingOnline
        {
            get
            {
                return timedOutGoingOnline;
            }
        }

        public bool Aborted
        {
            get
            {
                return aborted;
            }
        }

        public void WaitAsync()
        {
            // Returns at once; the result properties only describe this wait after Completed
            // fires.
            ThreadPool.QueueUserWorkItem(WaitCallback);
        }

        public void EndWait()
        {
            // The flag is set before signalling, so the worker sees it on waking and skips the
            // online phase. An abort during the offline phase also leaves TimedOutGoingOffline
            // true, so check Aborted first.
            aborted = true;
            waitHandle.Set();
        }

        private void WaitCallback(object state)
        {
            waitingToGoOffline = true;
            waitingToGoOnline = false;

            timedOutGoingOffline = false;
            timedOutGoingOnline = false;

            AttachEventHandlers();

            DateTime beganWaiting = DateTime.Now;

            waitHandle.WaitOne(offlineTimeoutInterval);
            // The flag is still set when the wait ended by timeout or EndWait rather than by an
            // offline status; the online phase follows either way unless the wait was aborted.
            if (waitingToGoOffline)
            {
                timedOutGoingOffline = true;
                waitingToGoOffline = false;
            }            

            DateTime finishedOffline = DateTime.Now;

            waitingToGoOnline = true;
            // After an abort the online wait is skipped and TimedOutGoingOnline stays false.
            if (!aborted)
            {
                waitHandle.WaitOne(onlineTimeoutInterval);
                if (waitingToGoOnline)
                {
                    timedOutGoingOnline = true;                    
                }
            }

            DateTime deviceOnline = DateTime.Now;

            // These timestamps serve only the console messages.
            TimeSpan offlineTime = finishedOffline - beganWaiting;
            Console.WriteLine("Time to offline: " + offlineTime.TotalSeconds + " seconds");

            TimeSpan onlineTime = deviceOnline - finishedOffline;
            Console.WriteLine("Time to online: " + onlineTime.TotalSeconds + " seconds");


            // The handler is detached before Completed, so later status updates no longer change
            // the flags once the result is reported.
            RemoveEventHandlers();

            // Raised on the thread-pool thread, so UI subscribers must marshal to their own
            // thread.
            if (Completed != null)
            {
                Completed(this, EventArgs.Empty);
            }
        }

        private void AttachEventHandlers()
        {
            DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;
        }

        private void RemoveEventHandlers()
        {
            DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
        }

        private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
        {
            // Updates for other worlds or device types are ignored, and so are updates that do not
            // match the state being awaited.
            if (e.World == worldId && e.Device == deviceTypeId)
            {
                if (waitingToGoOffline)
                {
                    if (!e.IsOnline)
                    {
                        waitingToGoOffline = false;
                        waitHandle.Set();
                    }
                }
                else if (waitingToGoOnline)
                {
                    if (e.IsOnline)
                    {
                        waitingToGoOnline = false;
                        waitHandle.Set();
                    }
                }
            }
        }        
    }
}
