/*
 * Base for resolvers that swap a universe entity for the match returned by Find, which returns
 * null unless a subclass overrides it. The list overload replaces each element in place and, by
 * default, drops those that resolve to null.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class UniverseEntityResolver<T> where T : UniverseEntity
    {
        #region Protected Methods

        protected virtual T Find(T item)
        {
            return null;
        }

        #endregion

        #region Public Methods

        public virtual T Resolve(T item)
        {
            if (item == null)
                return item;

            return this.Find(item);
        }

        public virtual void Resolve(IList<T> items, bool removeNullReferences = true)
        {
            // Going from the end keeps the indices still to be visited valid after a RemoveAt.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                T relatedItem = this.Resolve(items[i]);
                items[i] = relatedItem;

                // Remove null references so we don't break another universe entity referencing it.
                if (relatedItem == null && removeNullReferences)
                    items.RemoveAt(i);
            }
        }

        #endregion
    }
}
