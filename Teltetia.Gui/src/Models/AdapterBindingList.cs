/*
 * Extends a binding list of adapters with linear lookups that find an adapter's parent, or find an
 * adapter by ID. Each lookup casts the match to a specific adapter type. Each search holds a lock
 * on the list instance while it walks the items, so other code that locks the same instance is
 * serialised with it.
 */
using System.ComponentModel;
using Teltetia.Gui.Models.Adapters;

namespace Teltetia.Gui.Models
{
    public class AdapterBindingList<T>: BindingList<T> where T: Adapter
    {
        public NetworkedAmplifierProcessorEntityAdapter FindParentAmplifierAdapter(T adapter)
        {
            lock (this)
            {
                foreach (T a in this)
                {
                    if (a.ID == adapter.ParentID)
                    {
                        // Returns on the first ID match. If that item is not an amplifier adapter,
                        // the cast yields null and the search does not go on.
                        return a as NetworkedAmplifierProcessorEntityAdapter;
                    }
                }
            }
            return null;
        }

        public FolderEntityAdapter FindParentFolder(T adapter)
        {
            lock (this)
            {
                foreach (T a in this)
                {
                    if (a.ID == adapter.ParentID)
                    {
                        return a as FolderEntityAdapter;
                    }
                }
            }
            return null;
        }

        public LSIEntityAdapter FindLSIAdapter(int id)
        {
            lock (this)
            {
                foreach (T a in this)
                {
                    if (a.ID == id)
                    {
                        return a as LSIEntityAdapter;
                    }
                }
            }
            return null;
        }
    }
}
