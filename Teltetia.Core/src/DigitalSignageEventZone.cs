/*
 * Links a digital signage event to one zone, and supplies an XML proxy that keeps only the zone's
 * byte id, storing 0 when no zone is set. The proxy's IsTheSameAs applies the same rule of 0 for a
 * missing zone, so a proxy built from a live entry compares equal to that entry.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class DigitalSignageEventZone : UniverseEntity
    {
        #region Properties

        public DigitalSignageEvent DigitalSignageEvent
        {
            get { return this.digitalSignageEvent; }
            set { this.digitalSignageEvent = value; }
        }

        public Zone Zone
        {
            get { return this.zone; }
            set { this.zone = value; }
        }


        DigitalSignageEvent digitalSignageEvent;
        Zone zone;

        #endregion


        public DigitalSignageEventZone()
        {
        }
        
        public DigitalSignageEventZone(Zone signageZone)
        {
            this.zone = signageZone;
        }
        
        public override string ToString()
        {
            // This throws NullReferenceException if no zone has been set, as is the case after the
            // parameterless constructor.
            return this.zone.Name;
        }
    }

    [Serializable]
    public class DigitalSignageEventZoneXmlProxy
    {
        /// <summary>
        /// Default constructor to allow serialization of this class.
        /// </summary>
        public DigitalSignageEventZoneXmlProxy()
        {
        }

        public DigitalSignageEventZoneXmlProxy(DigitalSignageEventZone dsez)
        {
            if (dsez.Zone != null)
            {
                this.Zone = dsez.Zone.Id;
            }
            else
            {
                this.Zone = 0;
            }
        }
        
        #region Properties

        public byte Zone
        {
            get { return this.zone; }
            set { this.zone = value; }
        }


        byte zone;

        public bool IsTheSameAs(DigitalSignageEventZone desz)
        {
            // This mirrors the constructor's mapping: a null zone matches only a stored 0, so an
            // absent zone and a real zone whose Id is 0 compare the same way.
            if (desz.Zone != null)
            {
                if (this.Zone != desz.Zone.Id)
                {
                    return false;
                }
            }
            else
            {
                if (this.Zone != 0)
                {
                    return false;
                }
            }
            return true;
        }
        #endregion    
    }
}
