/*
 * Holds a schedule event that shows text on digital signage for a number of seconds across a set
 * of zones, together with a flat XML proxy form of the same data. The proxy copies the text and
 * duration, and turns each live zone entry into a zone proxy that keeps only a byte zone id.
 * IsTheSameAs later compares a proxy against a live event. It checks the base fields, then the
 * event type, text and duration, then the zone count, and finally matches each proxy zone against
 * the live zones.
 */
using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Network;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    [Serializable]
    public class DigitalSignageEvent : ScheduleEvent
    {
        int duration;
        string signageText;
        DigitalSignageEventZoneCollection zones;

        /// <summary>
        /// The digital signage Zone List
        /// </summary>
        public DigitalSignageEventZoneCollection ZoneList
        {
            get
            {
                return this.zones;
            }
            set { this.zones = value; }
        }

        /// <summary>
        /// The duration in seconds of of digital signage
        /// </summary>
        public int Duration
        {
            get { return this.duration; }
            set { this.duration = value; }
        }

        /// <summary>
        /// The text that will be displayed in the digital signage
        /// </summary>
        public string SignageText
        {
            get
            {
                return this.signageText;
            }
            set { this.signageText = value; }
        }

        /// <summary>
        /// The type of the event is Sets the EventType property for the type of event it is.
        /// </summary>
        public DigitalSignageEvent()
            : base()
        {
            this.EventType = ScheduleEventType.DigitalSignage;
            // The collection receives this event as its owner, so ZoneList starts out empty rather
            // than null; it is null only if a caller sets it to null later.
            this.zones = new DigitalSignageEventZoneCollection(this);
        }
    }

    #region Xml Proxy classes for the DigitalSignageEvent classes

    [Serializable]
    public class DigitalSignageEventXmlProxy : ScheduleEventXmlProxy
    {
        /// <summary>
        /// The list is created at declaration so that the parameterless constructor used by XML
        /// deserialization, and the Add calls in the copy constructor, always have a list to work
        /// with.
        /// </summary>
        List<DigitalSignageEventZoneXmlProxy> zones = new List<DigitalSignageEventZoneXmlProxy>();

        int duration;
        string signageText;

        public string SignageText
        {
            get { return this.signageText; }
            set { this.signageText = value; }
        }

        public int Duration
        {
            get
            {
                return this.duration;
            }
            set { this.duration = value; }
        }

        public List<DigitalSignageEventZoneXmlProxy> DigitalSignageZoneList
        {
            get
            {
                return this.zones;
            }
            set
            {
                this.zones = value;
            }
        }

        /// <summary>
        /// This parameterless form is needed for XML deserialization; it only passes the event type
        /// to the base.
        /// </summary>
        public DigitalSignageEventXmlProxy()
            : base(ScheduleEventType.DigitalSignage)
        {

        }

        /// <summary>
        /// Builds one zone proxy for each live zone entry, in the collection's order.
        /// </summary>
        public DigitalSignageEventXmlProxy(DigitalSignageEvent signageEvent) : base(signageEvent)
        {
            this.signageText = signageEvent.SignageText;
            this.duration = signageEvent.Duration;

            foreach (DigitalSignageEventZone dSignageZone in signageEvent.ZoneList)
            {
                this.DigitalSignageZoneList.Add(new DigitalSignageEventZoneXmlProxy(dSignageZone));
            }
        }

        public override bool IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            if (!base.IsTheSameAs(scheduleEvent))
            {
                return false;
            }

            // The base check can pass for an event of another type, so any event that is not a
            // signage event is rejected here.
            DigitalSignageEvent signageEvent = scheduleEvent as DigitalSignageEvent;
            if (signageEvent == null)
            {
                return false;
            }

            // C# compares strings by value here, and a null text matches only another null text.
            if (this.signageText != signageEvent.SignageText)
            {
                return false;
            }

            if (this.duration != signageEvent.Duration)
            {
                return false;
            }

            // The count check comes first because the loop below only looks for some matching live
            // zone for each proxy zone. For example, proxy ids {3,3} against live ids {3,5} return
            // true: both counts are 2, and each 3 finds the live 3.
            if (this.DigitalSignageZoneList.Count != signageEvent.ZoneList.Count)
            {
                return false;
            }

            // The nested search does not depend on order; its cost grows with the product of the
            // two list sizes.
            foreach (DigitalSignageEventZoneXmlProxy thisZoneProp in this.DigitalSignageZoneList)
            {
                bool foundZone = false;
                foreach (DigitalSignageEventZone dsez in signageEvent.ZoneList)
                {
                    if (thisZoneProp.IsTheSameAs(dsez))
                    {
                        foundZone = true;
                        break;
                    }
                }

                if (foundZone == false)
                {
                    return false;
                }
            }

            return true;
        }
    }
    #endregion
}
