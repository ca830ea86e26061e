using System;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Event arguments used for an updatable emergency zone event
    /// </summary>
    public class UpdatableEmergencyZoneEventArgs : EventArgs
    {
        #region Member Variables

        /// <summary>
        /// Updatable emergency zone associated with this event arg
        /// </summary>
        UpdatableEmergencyZone mUpdatableEmergencyZone;

        #endregion
        #region Public Properties

        /// <summary>
        /// Get/set the updatable emergency zone associated with this event arg
        /// </summary>
        public UpdatableEmergencyZone UpdatableEmergencyZone
        {
            get { return mUpdatableEmergencyZone; }
            set { mUpdatableEmergencyZone = value; }
        }

        #endregion
        #region Constructor(s)

        /// <summary>
        /// Carries the zone that the static Deleted event reports.
        /// </summary>
        public UpdatableEmergencyZoneEventArgs(UpdatableEmergencyZone updatableEmergencyZone)
        {
            this.UpdatableEmergencyZone = updatableEmergencyZone;
        }

        #endregion
    }
}
