using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// This class represents a telco (phone/paging) device. For example, this
    /// may be a POTS1 interface, a PSTN interface etc. 
    /// </summary>
    [Serializable]
    public abstract class TelcoDevice : HardwareDevice
    {
        /// <summary>
        /// Starts at 0 until set.
        /// </summary>
        private uint country;
        /// <summary>
        /// A byte, so the card count is limited to 0–255.
        /// </summary>
        private byte cardQty;
        private bool secondaryNetworkPortEnabled;
        private bool powerSupply1FaultTriggersAlarms;
        private bool powerSupply2FaultTriggersAlarms;
        /// <summary>
        /// Both collections are created in the constructor and exposed read-only, so callers change
        /// their contents but never replace them.
        /// </summary>
        private BaseList<TelcoLine> lines;
        private BaseList<DeviceControlInput> controlInputs;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected TelcoDevice() : base()
        {
            controlInputs = new BaseList<DeviceControlInput>();
            lines = new BaseList<TelcoLine>();
        }

        /// <summary>
        /// Gets a collection of the device's control inputs.
        /// </summary>
        public BaseList<DeviceControlInput> ControlInputs
        {
            get { return controlInputs; }
        }

        /// <summary>
        /// Gets the list of the device lines.
        /// </summary>
        public BaseList<TelcoLine> Lines
        {
            get { return lines; }
        }

        /// <summary>
        /// Gets or sets the TELCO "country".
        /// </summary>
        public uint Country
        {
            get { return country; }
            set { country = value; }
        }

        /// <summary>
        /// Gets or sets the number of fitted cards in chassis.
        /// </summary>
        public byte CardQty
        {
            get { return cardQty; }
            set { cardQty = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether the secondary network port should be enabled or not.
        /// </summary>
        public bool SecondaryNetworkPortEnabled
        {
            get { return secondaryNetworkPortEnabled; }
            set { secondaryNetworkPortEnabled = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether power supply 1 fault generates alarms.
        /// </summary>
        public bool PowerSupply1FaultTriggersAlarms
        {
            get { return powerSupply1FaultTriggersAlarms; }
            set { powerSupply1FaultTriggersAlarms = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether power supply 2 fault generates alarms.
        /// </summary>
        public bool PowerSupply2FaultTriggersAlarms
        {
            get { return powerSupply2FaultTriggersAlarms; }
            set { powerSupply2FaultTriggersAlarms = value; }
        }

        /// <summary>
        /// Gets the device's family.
        /// </summary>
        /// <returns>DeviceFamily.Input</returns>
        public override DeviceFamily GetDeviceFamily()
        {
            // Every telco device reports the Telco family.
            return DeviceFamily.Input;
        }
    }
}
