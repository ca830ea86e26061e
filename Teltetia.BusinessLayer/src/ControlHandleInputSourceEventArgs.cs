/*
 * Event data pairing a control handle with its input source; both are fixed at construction
 * because the setters are private.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer
{
    public class ControlHandleInputSourceEventArgs : EventArgs
    {
        private ControlHandle controlHandle;
        private ControlHandleInputSource inputSource;

        /// <summary>
        /// Assigns through the private setters, so event handlers cannot change either value after
        /// creation.
        /// </summary>
        public ControlHandleInputSourceEventArgs(ControlHandle handle, ControlHandleInputSource inputSource)
        {
            ControlHandle = handle;
            InputSource = inputSource;
        }
        
        public ControlHandle ControlHandle
        {
            get { return controlHandle; }
            private set { this.controlHandle = value; }
        }

        public ControlHandleInputSource InputSource
        {
            get { return inputSource; }
            private set { this.inputSource = value; }
        }
    }
}
