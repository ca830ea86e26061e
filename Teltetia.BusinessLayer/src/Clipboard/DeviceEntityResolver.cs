/*
 * Moves device entities onto a target hardware device by setting their HardwareDevice. The list
 * overload calls the overridable single-item overload for each element, from last to first.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class DeviceEntityResolver<T> where T : DeviceEntity
    {
        #region Public Methods

        public virtual void Resolve(T item, HardwareDevice targetDevice)
        {
            item.HardwareDevice = targetDevice;
        }

        public virtual void Resolve(IList<T> items, HardwareDevice targetDevice)
        {
            for (int i = items.Count - 1; i >= 0; i--)
                this.Resolve(items[i], targetDevice);
        }

        #endregion
    }
}
