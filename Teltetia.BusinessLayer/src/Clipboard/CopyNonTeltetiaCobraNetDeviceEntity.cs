/*
 * Provides copy helpers for entities owned by a non-Teltetia CobraNet device. A subclass supplies
 * the field copy, and the overloads build single copies or list copies with it. Each copy is bound
 * to the device passed in.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public abstract class CopyNonTeltetiaCobraNetDeviceEntity<T> where T : BaseEntity, new()
    {
        public abstract void Copy(T source, T target, NonTeltetiaCobraNetDevice device = null);

        /// <summary>
        /// Clears the target first, then appends a new copy of each source item in order. All
        /// copies are tied to the same device.
        /// </summary>
        public void Copy(IList<T> source, IList<T> target, NonTeltetiaCobraNetDevice device = null)
        {
            target.Clear();
            for (int i = 0; i < source.Count; i++)
            {
                target.Add(Copy(source[i], device));
            }
        }

        /// <summary>
        /// The result is a BaseList&lt;T&gt; returned as a List&lt;T&gt;, so BaseList&lt;T&gt; must
        /// derive from List&lt;T&gt;.
        /// </summary>
        public List<T> Copy(IList<T> source, NonTeltetiaCobraNetDevice device = null)
        {
            BaseList<T> target = new BaseList<T>();
            Copy(source, target, device);
            return target;
        }

        /// <summary>
        /// The new() constraint lets a fresh T be created before the abstract Copy fills it in.
        /// </summary>
        public T Copy(T source, NonTeltetiaCobraNetDevice device = null)
        {
            T target = new T();
            Copy(source, target, device);
            return target;
        }
    }
}
