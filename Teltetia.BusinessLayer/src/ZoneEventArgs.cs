/*
 * Event data carrying one Zone, which can be set after construction and is null when the
 * parameterless constructor is used.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class ZoneEventArgs : EventArgs
    {
        private Zone zone;

        public ZoneEventArgs()
        {
        }
		
        public ZoneEventArgs(Zone zone)
        {
            this.zone = zone;
        }
        public Zone Zone
        {
            get { return zone; }
            set { zone = value; }
        }
    }
}
