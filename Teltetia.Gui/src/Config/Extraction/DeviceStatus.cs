using Teltetia.Devices;

namespace Teltetia.Gui.Config.Extraction
{

    /// <summary>
    /// Class DeviceStatus.
    /// </summary>
    public class DeviceStatus
    {

        /// <summary>
        /// The device
        /// </summary>
        private DeviceTypeId _device;
        /// <summary>
        /// The world
        /// </summary>
        private byte _world;
        /// <summary>
        /// The availability flag
        /// </summary>
        private bool _hasBeenTried;

        /// <summary>
        /// Initializes a new instance of the <see cref="DeviceStatus" /> class.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <param name="device">The device.</param>
        /// <param name="available">if set to <c>true</c> [available].</param>
        public DeviceStatus(byte world, DeviceTypeId device, bool available)
        {
            // Every caller in these files passes true for available, so a new status always starts
            // out available.
            World = world;
            Device = device;
            Available = available;
        }

        /// <summary>
        /// Gets or sets the world.
        /// </summary>
        /// <value>The world.</value>
        public byte World
        {
            get { return _world; }
            set { _world = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether [available].
        /// </summary>
        /// <value><c>true</c> if [available]; otherwise, <c>false</c>.</value>
        public bool Available
        {
            // Available reads and writes the _hasBeenTried field; no other member uses that field.
            get { return _hasBeenTried; }
            set { _hasBeenTried = value; }
        }

        /// <summary>
        /// Gets or sets the device.
        /// </summary>
        /// <value>The device.</value>
        public DeviceTypeId Device
        {
            get { return _device; }
            set { _device = value; }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            // Example result: the device text, then " in World: 3 - ", then " Is Available". The
            // device text comes from DeviceTypeId's own ToString.
            string retVal = this.Device + " in World: " + this.World.ToString() + " - ";
            if (this.Available)
            {
                retVal = retVal + " Is Available";
            }
            else
            {
                retVal = retVal + " Is NOT Available";
            }
            return retVal;
        }
    }

}
