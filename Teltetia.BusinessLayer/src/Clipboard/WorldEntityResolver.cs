/*
 * Base for resolvers that map a copied world entity to its counterpart in a target world through
 * Find, which returns null unless overridden, and set that world on the match. The list overload
 * replaces elements in place and, by default, removes entries that have no match.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class WorldEntityResolver<T> where T : WorldEntity
    {
        #region Protected Methods

        protected virtual T Find(T item, World targetWorld)
        {
            return null;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Sets World on every entry without looking anything up or replacing any entry.
        /// </summary>
        public static void SetWorldReference(IList<T> worldEntities, World targetWorld)
        {
            foreach (T worldEntity in worldEntities)
                worldEntity.World = targetWorld;
        }

        public virtual T Resolve(T item, World targetWorld)
        {
            if (item == null)
                return item;

            T relatedItem = this.Find(item, targetWorld);

            if (relatedItem != null)
                relatedItem.World = targetWorld;

            return relatedItem;
        }

        public virtual void Resolve(IList<T> items, World targetWorld, bool removeNullReferences = true)
        {
            // Walking backwards means a RemoveAt at index i does not shift the items still to be
            // visited.
            for (int i = items.Count - 1; i >= 0; i--)
            {
                T relatedItem = this.Resolve(items[i], targetWorld);
                items[i] = relatedItem;

                // Remove null references so we don't break another world entity referencing it.
                if (relatedItem == null && removeNullReferences)
                    items.RemoveAt(i);
            }
        }

        #endregion
    }
}
