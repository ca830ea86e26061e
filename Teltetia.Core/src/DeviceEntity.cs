using System;


namespace Teltetia.Core
{
    /// <summary>
    /// The DeviceEntity class is abstract base class for all objects that can have
    /// a network device associated with it.
    /// </summary>
    [Serializable]
    public abstract class DeviceEntity : UniverseEntity
    {
        /// <summary>
        /// Null until a device is associated.
        /// </summary>
        private HardwareDevice hardwareDevice;

        /// <summary>
        /// Gets or sets the hardware device.
        /// </summary>
        public HardwareDevice HardwareDevice
        {
            get { return hardwareDevice; }
            set { hardwareDevice = value; }
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        protected DeviceEntity()
            : base()
        {
        }
    }
}
