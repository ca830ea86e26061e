/*
 * Event data carrying one page code; the parameterless constructor leaves it null, to be set
 * through the public setter.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class PageCodeEventArgs : EventArgs
    {
        private PageCode pageCode;

        public PageCodeEventArgs()
        {
        }

        public PageCodeEventArgs(PageCode pageCode)
        {
            this.pageCode = pageCode;
        }

        public PageCode PageCode
        {
            get { return this.pageCode; }
            set { this.pageCode = value; }
        }
    }
}
