using System;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// Represents a simple time zone object.
    /// </summary>
    [Serializable]
    public class TelcoTimeZone : BaseEntity
    {
        /// <summary>
        /// The parameterless constructor leaves the zone name null, so ToString returns null until
        /// it is set.
        /// </summary>
        private int zoneNumber;
        private string zoneName;
        /// <summary>
        /// Offset in hours, held as a float, so fractional offsets such as 5.5 fit.
        /// </summary>
        private float hoursDiff;

        /// <summary>
        /// Constructor.
        /// </summary>
        public TelcoTimeZone()
        {

        }

        public TelcoTimeZone(int zoneNumber, string zoneName, float hoursDiff)
        {
            this.zoneNumber = zoneNumber;
            this.zoneName = zoneName;
            this.hoursDiff = hoursDiff;
        }

        /// <summary>
        /// Shows the zone name rather than the inherited entity name.
        /// </summary>
        public override string ToString()
        {
            return zoneName;
        }

        public int ZoneNumber
        {
            get { return zoneNumber; }
            set { zoneNumber = value; }
        }

        /// <summary>
        /// Gets or sets the zone's name.
        /// </summary>
        public string ZoneName
        {
            get { return zoneName; }
            set { zoneName = value; }
        }

        /// <summary>
        /// Gets or sets the zone's hoursDiff.
        /// </summary>
        public float HoursDiff
        {
            get { return hoursDiff; }
            set { hoursDiff = value; }
        }
    }
}
