/*
 * Event data reporting whether a control handle on a hardware device is available, carrying the
 * device, the handle and a flag.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class ControlHandleAvailabilityEventArgs : EventArgs
    {
        private ControlHandle handle;
        private bool available;
        private HardwareDevice hardwareDevice;

        /// <summary>
        /// Leaves all three fields at their defaults (null, null, false), so callers fill them in
        /// through the setters.
        /// </summary>
        public ControlHandleAvailabilityEventArgs()
        {
        }

        /// <summary>
        /// Arguments come in the order device, handle, flag, which differs from the field order.
        /// </summary>
        public ControlHandleAvailabilityEventArgs(HardwareDevice hardwareDevice, ControlHandle handle, bool available)
        {
            this.handle = handle;
            this.available = available;
            this.hardwareDevice = hardwareDevice;
        }

        public HardwareDevice HardwareDevice
        {
            get { return this.hardwareDevice; }
            set { this.hardwareDevice = value; }
        }

        public ControlHandle ControlHandle
        {
            get { return this.handle; }
            set { this.handle = value; }
        }

        public bool Available
        {
            get { return this.available; }
            set { this.available = value; }
        }
    }
}
