/*
 * A list of signage zone entries that can record the event owning it. Only code in this assembly
 * can set that owner, through the internal constructor; the public parameterless form leaves the
 * owner null.
 */
using System;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    [Serializable]
    public class DigitalSignageEventZoneCollection : BaseList<DigitalSignageEventZone>
    {
        DigitalSignageEvent digitalSignageEvent;

        public DigitalSignageEvent DigitalSignageEvent
        {
            get
            {
                return this.digitalSignageEvent;
            }
        }

        public DigitalSignageEventZoneCollection()
        {

        }

        internal DigitalSignageEventZoneCollection(DigitalSignageEvent dse)
        {
            this.digitalSignageEvent = dse;
        }
        
    }

}
