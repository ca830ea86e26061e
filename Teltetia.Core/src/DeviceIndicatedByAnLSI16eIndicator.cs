/*
 * Pairs a GPIO1 device with a byte order value that is fixed at construction. The device can be
 * replaced through its setter, but Order has no setter.
 */
namespace Teltetia.Core
{
    public class DeviceIndicatedByAnLSI16eIndicator : DeviceEntity
    {
        #region Member Variables

        private byte order;
        private GPIO1 device;

        #endregion

        public DeviceIndicatedByAnLSI16eIndicator(byte order, GPIO1 device)
        {
            this.order = order;
            this.device = device;
        }

        #region Public Interface

        public GPIO1 Device
        {
            get { return device; }
            set { device = value; }
        }

        public byte Order
        {
            get { return order; }
        }

        #endregion
    }
}
