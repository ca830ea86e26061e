/*
 * Base for copiers of device-owned entities that may need the owning hardware device. Subclasses
 * supply only the single-item Copy into an existing target. The overloads here build new items and
 * whole lists on top of it, passing hardwareDevice down unchanged.
 */
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Clipboard
{
    public abstract class CopyDeviceEntity<T> where T : Core.DeviceEntity, new()
    {
        public abstract void Copy(T source, T target, Core.HardwareDevice hardwareDevice = null);

        /// <summary>
        /// Clears the target first, so the result replaces the old contents rather than appending
        /// to them. Each element is a fresh T, so source and target never share items. An empty
        /// source leaves an empty target.
        /// </summary>
        public void Copy(IList<T> source, IList<T> target, Core.HardwareDevice hardwareDevice = null)
        {
            target.Clear();

            for (int i = 0; i < source.Count; i++)
            {
                target.Add(Copy(source[i], hardwareDevice));
            }
        }

        /// <summary>
        /// The result is a Core.BaseList&lt;T&gt;, returned as List&lt;T&gt;.
        /// </summary>
        public List<T> Copy(IList<T> source, Core.HardwareDevice hardwareDevice = null)
        {
            var list = new Core.BaseList<T>();
            Copy(source, list, hardwareDevice);
            return list;
        }

        /// <summary>
        /// Relies on the new() constraint to create a blank T, which the abstract overload then
        /// fills.
        /// </summary>
        public T Copy(T source, Core.HardwareDevice hardwareDevice = null)
        {
            var target = new T();
            Copy(source, target, hardwareDevice);
            return target;
        }
    }
}
