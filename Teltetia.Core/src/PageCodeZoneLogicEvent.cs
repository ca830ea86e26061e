using System;

using Teltetia.Resource;
using Teltetia.Framework;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Defines a PageCodeLogic event
    /// </summary>
    [Serializable]
    public class PageCodeZoneLogicEvent : LogicEventBase
    {
        /// <summary>
        /// Either field may be null after Initialise; ToString needs the page code to show anything
        /// but the resource "none" text.
        /// </summary>
        private PageCode pageCode;
        private Zone zone;

        /// <summary>
        /// Constructs a new PageCodeLogic event
        /// </summary>
        /// <param name="pageCode">The paging code number.</param>
        /// <param name="zone">The paging zone assigned to the page code.</param>
        public PageCodeZoneLogicEvent(PageCode pageCode, Zone zone)
        {
            this.pageCode = pageCode;
            this.zone = zone;
        }

        #region Public Properties

        /// <summary>
        /// Gets or Sets the paging code number.
        /// </summary>
        public PageCode PageCode
        {
            get { return pageCode; }
            set { pageCode = value; }
        }

        /// <summary>
        /// Gets or Sets the zone related to the paging code.
        /// </summary>
        public Zone Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        #endregion

        /// <summary>
        /// Implements the IInitialise.Initialise() method.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();

            pageCode = null;
            zone = null;
        }

        /// <summary>
        /// Returns a string respresentation of the Page Code report.
        /// </summary>
        /// <returns>A string representation of the page code report.</returns>
        public override string ToString()
        {
            if (pageCode != null)
            {
                if (zone != null)
                {
                    // Both values use their own ToString, while the single case below uses Name.
                    return(string.Format("{0}; {1}", pageCode, zone));
                }
                else
                {
                    return (pageCode.Name);
                }
            }

            return (Resources.IdNone);
        }
    }
}
