/*
 * Holds one emergency input of a device. It keeps a free-text description, the emergency zone and
 * the emergency message it is tied to, each in a plain field behind a get/set property, and it can
 * be serialized.
 */
using System;
using Teltetia.Resource;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// An emergency input for a DSP device.
    /// </summary>
    [Serializable]
    public class DeviceEmergencyZoneInput : UniverseEntity
    {
        private string description;
        private EmergencyZone emergencyZone;
        private EmergencyMessage emergencyMessage;

        public string Description
        {
            get { return this.description; }
            set { this.description = value; }
        }

        public EmergencyZone EmergencyZone
        {
            get { return this.emergencyZone; }
            set { this.emergencyZone = value; }
        }

        public EmergencyMessage EmergencyMessage
        {
            get { return this.emergencyMessage; }
            set { this.emergencyMessage = value; }
        }

        public DeviceEmergencyZoneInput()
            : base()
        {
        }

        /// <summary>
        /// Shows the input by its inherited Name; the description is not part of the text.
        /// </summary>
        public override string ToString()
        {
            return this.Name;
        }
    }
}
