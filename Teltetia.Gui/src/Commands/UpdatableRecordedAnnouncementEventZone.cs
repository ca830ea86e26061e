/*
 * Wraps a recorded-announcement event zone as a command, so an editor can either create one from
 * an UpdatableZone or hold an existing one. A wrapper built from a zone alone is marked new and
 * gets its core zone only when Execute runs. A wrapper built from an existing zone keeps that zone
 * unchanged through Execute.
 */
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    public class UpdatableRecordedAnnouncementEventZone
        : ICommand
    {
        #region Members
        private UpdatableZone mZone;
        private RecordedAnnouncementEventZone mRecordedAnnouncementEventZone;
        private bool mIsNew;
        #endregion

        #region Public properties
        public UpdatableZone Zone { get { return this.mZone; } }

        public RecordedAnnouncementEventZone RecordedAnnouncementEventZone
        {
            get { return this.mRecordedAnnouncementEventZone; }
        }
        #endregion
        #region Constructor
        public UpdatableRecordedAnnouncementEventZone(UpdatableZone zone)
        {
            this.mZone = zone;
            this.mIsNew = true;
        }

        /// <summary>
        /// Leaves mIsNew false, so Execute keeps raez rather than replacing it; the UpdatableZone
        /// is resolved through WorldAdapter from the zone's own world.
        /// </summary>
        public UpdatableRecordedAnnouncementEventZone(World world, RecordedAnnouncementEventZone raez)
        {
            this.mRecordedAnnouncementEventZone = raez;
            this.mZone = WorldAdapter.GetUpdatableZone(world, raez.Zone.World, raez.Zone);
        }
        #endregion
        #region Execute method
        public void Execute()
        {
            if (this.mIsNew)
            {
                this.mRecordedAnnouncementEventZone = new RecordedAnnouncementEventZone(this.mZone.Zone);
            }
        }
        #endregion

        /// <summary>
        /// The copy shares mZone with this wrapper and is marked new, so its Execute replaces the
        /// empty placeholder zone with one built from that shared zone.
        /// </summary>
        public UpdatableRecordedAnnouncementEventZone CreateCopy()
        {
            UpdatableRecordedAnnouncementEventZone cloned = this.MemberwiseClone() as UpdatableRecordedAnnouncementEventZone;
            cloned.mRecordedAnnouncementEventZone = new RecordedAnnouncementEventZone();
            cloned.mIsNew = true;
            return cloned;
        }
    }
}
