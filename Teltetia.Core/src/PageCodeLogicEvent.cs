/*
 * A logic event that wraps one page code. Initialise clears it to null, and ToString shows the
 * page code's own text, or the shared "none" resource text when no page code is set.
 */
using Teltetia.Resource;
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class PageCodeLogicEvent : LogicEventBase
    {
        private PageCode pageCode;

        public PageCodeLogicEvent(PageCode pageCode)
        {
            this.pageCode = pageCode;
        }

        #region Properties

        public PageCode PageCode
        {
            get { return this.pageCode; }
            set { this.pageCode = value; }
        }

        #endregion // Properties

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            base.Initialise();
            this.pageCode = null;
        }

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            if ( this.pageCode != null )
            {
                return this.pageCode.ToString();
            }

            return Resources.IdNone;
        }
    }
}
