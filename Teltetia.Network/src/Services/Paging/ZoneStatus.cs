/*
 * Tracks every page currently sent to one zone and which of them is active. Adding and removing
 * both match pages with Page.IsTheSamePage, and the active page is chosen again by priority as the
 * list changes.
 */
using System.Collections.Generic;

namespace Teltetia.Network.Services.Paging
{
    public class ZoneStatus
    {
        private byte world;
        private byte zone;
        private Page activePage;
        /// <summary>
        /// The list is created here so it is never null, even before the first page arrives.
        /// </summary>
        private List<Page> pagesToThisZone = new List<Page>();

        public ZoneStatus(byte world, byte zone)
        {
            this.world = world;
            this.zone = zone;
        }

        public byte World
        {
            get { return world; }
        }

        public byte Zone
        {
            get { return zone; }
        }

        public List<Page> PagesToThisZone
        {
            get { return pagesToThisZone; }
        }

        public Page ActivePage
        {
            get { return activePage; }
            private set { activePage = value; }
        }

        /// <returns>Returns "true" if page was not previously in the list.</returns>
        public bool UpdatePagingActivityInThisZone(Page newPage)
        {
            // A page already present is left untouched and is not refreshed here; only new pages
            // are added.
            foreach (Page page in PagesToThisZone)
            {
                if (page.IsTheSamePage(newPage))
                {
                    return false;
                }
            }
            PagesToThisZone.Add(newPage);

            // A new page takes over unless the active one strictly outranks it, so on equal
            // priority the newer page wins: with the active page at priority 3 and a new page at
            // 3, the new one becomes active.
            if ( ActivePage == null || (!ActivePage.HasHigherPriorityThan(newPage)))
                ActivePage = newPage;

            return true;
        }

        public bool RemovePageToThisZone(Page pageToRemove)
        {
            foreach (Page page in PagesToThisZone)
            {
                if (page.IsTheSamePage(pageToRemove))
                {
                    // Every path after this removal returns at once, so the enumeration never
                    // continues over the changed list.
                    PagesToThisZone.Remove(page);
                    
                    // This is a reference comparison, so only the exact instance stored as active
                    // matches.
                    if (ActivePage == page) // If I was the active page
                    {
                        // Find the most imporant page..
                        Page pressentPage = null;
                        // The strict comparison keeps the first page found among equals, and an
                        // empty list leaves ActivePage null.
                        foreach (Page thePage in PagesToThisZone)
                        {
                            if ( pressentPage == null || thePage.HasHigherPriorityThan(pressentPage))
                                pressentPage = thePage; 
                        }
                        
                        ActivePage = pressentPage;
                        // True is returned only when the removed page was the active one; removing
                        // any other page, or finding no match, returns false.
                        return true;
                    }

                    return false;
                }
            }

            return false;
        }
    }

}
