/*
 * A base for logic events that act on a sorted zone list, which only derived classes can
 * construct. ToString joins the text of each non-null zone with commas, or gives the "none" text
 * when the list is null or empty.
 */
using Teltetia.Resource;
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class ZoneLogicEventBase : LogicEventBase
    {
        private SortedZoneList zones;

        protected ZoneLogicEventBase(SortedZoneList zones)
        {
            this.zones = zones;
        }

        #region Properties

        public SortedZoneList Zones
        {
            get { return this.zones; }
            set { this.zones = value; }
        }

        #endregion // Properties

        /// <summary>
        /// Initialises this instance.
        /// </summary>
        public override void Initialise()
        {
            // This does not call base.Initialise; the LogicEventBase version is empty, so only the
            // zone list is cleared.
            this.zones = null;
        }

        /// <summary>
        /// Return a string summarising the event.
        /// </summary>
        public override string ToString()
        {
            if (this.zones != null && this.zones.Count > 0)
            {
                System.Collections.Generic.List<string> stringList = new System.Collections.Generic.List<string>();
                foreach (Zone zone in this.zones)
                {
                    if (zone != null)
                    {
                        stringList.Add(zone.ToString());
                    }
                }

                // A list holding only null zones gives an empty string here, not the "none" text.
                return string.Join(", ", stringList.ToArray());
            }

            return Resources.IdNone;
        }
    }
}
