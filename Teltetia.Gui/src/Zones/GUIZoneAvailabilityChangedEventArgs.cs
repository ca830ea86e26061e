/*
 * Event data telling listeners that a zone became available or unavailable. Both values are fixed
 * when the object is built, since the property setters are private.
 */
using System;

using Teltetia.BusinessLayer;
using Teltetia.Core;

namespace Teltetia.Gui.Zones
{
    public class GUIZoneAvailabilityChangedEventArgs : EventArgs
    {
        private Zone          _zone;
        private bool          _isAvailable;

        /// <summary>
        /// The values are stored as given, and a null zone is not rejected.
        /// </summary>
        public GUIZoneAvailabilityChangedEventArgs(Zone zone, bool isAvailable)
        {
            Zone = zone;
            IsAvailable = isAvailable;
        }

        public Zone Zone 
        {
            get 
            {
                return _zone; 
            }
            private set 
            {
                _zone = value; 
            }
        }

        public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }
            private set
            {
                _isAvailable = value;
            }
        }
    }
}
