/*
 * Event data holding an LSI object and a list of emergency hardware devices, both set at
 * construction.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class EmergencySubsystemEventArgs : EventArgs
    {
        private readonly LSI lsi;
        private readonly List<HardwareDevice> emergencyDevices;

        public EmergencySubsystemEventArgs(LSI lsi, List<HardwareDevice> emergencyDevices)
        {
            this.lsi = lsi;
            // Copies into a new list, so later changes to the caller's list are not seen here; a
            // null argument yields an empty list.
            this.emergencyDevices = new List<HardwareDevice>();
            if (emergencyDevices != null)
                this.emergencyDevices.AddRange(emergencyDevices);
        }

        public LSI LSI
        {
            get { return this.lsi; }
        }
        
        public List<HardwareDevice> EmergencyDevices
        {
            get { return this.emergencyDevices; }
        }
    }
}
