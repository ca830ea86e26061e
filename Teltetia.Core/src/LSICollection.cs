using System;

namespace Teltetia.Core
{
    /// <summary>
    /// Collection of live switchers (LSI)
    /// </summary>
    [Serializable]
    public class LSICollection : BaseList<LSI>
    {
        /// <summary>
        /// Find the merge master, or null if there is none.
        /// </summary>
        /// <returns></returns>
        public LSI FindMaster()
        {
            // Returns the first master found; if several are flagged, later ones are ignored. An
            // empty list gives null.
            foreach (LSI switcher in this)
            {
                if (switcher.IsMaster)
                {
                    return switcher;
                }
            }
            return null;
        }
    }
}
