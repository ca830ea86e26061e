using System;
using System.Collections.Generic;


namespace Teltetia.Core
{
    /// <summary>
    /// Defines a list of entities that keeps itself in the order given by Compare. Add puts an
    /// item after the items that compare equal to it, so equal items keep the order they came in.
    /// Between BeginUpdate and EndUpdate, Add only appends.
    /// </summary>
    [Serializable]
    public abstract class SortedBaseList<T> : BaseList<T> where T : BaseEntity
    {
        private bool updating;

        /// <summary>
        /// Constructor.
        /// </summary>
        protected SortedBaseList()
        {
        }

        /// <summary>
        /// Compares two items; a negative result places x before y.
        /// </summary>
        protected abstract int Compare(T x, T y);

        /// <summary>
        /// Inserts the item at its sorted position.
        /// </summary>
        public new void Add(T item)
        {
            if (updating)
            {
                base.Add(item);
                return;
            }
            int index = Count;
            while (index > 0 && Compare(this[index - 1], item) > 0)
            {
                index--;
            }
            Insert(index, item);
        }

        /// <summary>
        /// Adds each item at its sorted position.
        /// </summary>
        public new void AddRange(IEnumerable<T> items)
        {
            foreach (T item in new List<T>(items))
            {
                Add(item);
            }
        }

        /// <summary>
        /// Sorts the list again, for when the values Compare reads have changed.
        /// </summary>
        public new void Sort()
        {
            List<T> items = ToList();
            Clear();
            AddRange(items);
        }

        /// <summary>
        /// Starts a bulk load: items are appended as they come until EndUpdate.
        /// </summary>
        public void BeginUpdate()
        {
            updating = true;
        }

        /// <summary>
        /// Ends a bulk load, and sorts the list when sort is true.
        /// </summary>
        public void EndUpdate(bool sort)
        {
            updating = false;
            if (sort)
            {
                Sort();
            }
        }

        /// <summary>
        /// Returns the items, in order, as a new list.
        /// </summary>
        public List<T> ToList()
        {
            return new List<T>(this);
        }
    }
}
