/*
 * Base class for the per-type copiers. Each subclass writes the field-by-field Copy(source,
 * target), and the other overloads build on it. A single-item copy gets a new target from
 * CreateTarget and then fills it. A list copy adds one such new copy for each source item.
 */
using System.Collections.Generic;

using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public abstract class CopyBaseEntity<T> where T : BaseEntity, new()
    {       
        public abstract void Copy(T source, T target);

        public void Copy(IList<T> source, IList<T> target)
        {
            // Clearing first leaves the target holding exactly the copies of the source items, in
            // source order. An empty source leaves the target empty.
            target.Clear();

            for (int i = 0; i < source.Count; i++)
            {
                target.Add(Copy(source[i]));                
            }
        }

        public List<T> Copy(IList<T> source)
        {
            // BaseList<T> is returned through the List<T> return type, so it must convert to
            // List<T>.
            BaseList<T> target = new BaseList<T>();
            Copy(source, target);
            return target;
        }

        public T Copy(T source)
        {
            T target = CreateTarget(source);
            Copy(source, target);
            return target;
        }

        public virtual T CreateTarget(T source)
        {
            return new T();   
        }         
    }
}
