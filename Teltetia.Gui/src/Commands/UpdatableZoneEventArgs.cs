using System;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Event data carrying the updatable zone concerned by the event.
    /// </summary>
    public class UpdatableZoneEventArgs : EventArgs
    {
        private UpdatableZone mUpdatableZone;

        /// <summary>
        /// Gets or sets the updatable zone.
        /// </summary>
        public UpdatableZone UpdatableZone
        {
            get { return mUpdatableZone; }
            set { mUpdatableZone = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZoneEventArgs"/> class.
        /// </summary>
        /// <param name="updatableZone">Updatable zone.</param>
        public UpdatableZoneEventArgs(UpdatableZone updatableZone)
        {
            mUpdatableZone = updatableZone;
        }
    }
}
