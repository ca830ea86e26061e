/*
 * Event data pairing a page code with a zone; both are fixed at construction and exposed
 * read-only, so handlers cannot replace them.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class PageCodeZoneEventArgs : EventArgs
    {
        private PageCode pageCode;
        private Zone zone;

        public PageCodeZoneEventArgs(PageCode pageCode, Zone zone)
        {
            this.pageCode = pageCode;
            this.zone = zone;
        }

        public PageCode PageCode
        {
            get { return pageCode; }
        }

        public Zone Zone
        {
            get { return zone; }
        }
    }
}
