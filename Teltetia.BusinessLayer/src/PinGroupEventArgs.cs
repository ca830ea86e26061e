/*
 * Event data carrying one pin group; it starts null with the parameterless constructor and can be
 * replaced through the public setter.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class PinGroupEventArgs : EventArgs
    {
        private PinGroup pinGroup;

        public PinGroupEventArgs()
        {
        }

        public PinGroupEventArgs(PinGroup pinGroup)
        {
            this.pinGroup = pinGroup;
        }

        public PinGroup PinGroup
        {
            get { return this.pinGroup; }
            set { this.pinGroup = value; }
        }
    }
}
