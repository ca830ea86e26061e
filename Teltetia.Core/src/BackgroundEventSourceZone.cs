/*
 * Links a background event to one zone and the input channel that feeds it. CompareTo treats two
 * links as equal when they use the same channel and the same zone, whatever their BackgroundEvent
 * is.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class BackgroundEventSourceZone : BaseEntity
    {
        private BackgroundEvent backgroundEvent;
        private IAudioInputChannel backgroundSource;
        private Zone zone;

        public BackgroundEvent BackgroundEvent
        {
            get { return backgroundEvent; }
            set { backgroundEvent = value; }
        }

        public Zone Zone
        {
            get { return zone; }
            set { zone = value; }
        }

        public IAudioInputChannel BackgroundSourceChannel
        {
            get { return backgroundSource; }
            set { backgroundSource = value; }
        }

        public BackgroundEventSourceZone()
        {
            // Nothing to do here.
        }

        /// <summary>
        /// Leaves BackgroundEvent null; the owning event has to be set separately.
        /// </summary>
        public BackgroundEventSourceZone(Zone zone, IAudioInputChannel source)
        {
            this.Zone = zone;
            this.BackgroundSourceChannel = source;
        }

        /// <summary>
        /// zbsa must not be null. The channel is compared through an interface, so this is
        /// reference identity, and the zone is compared with Zone's != operator.
        /// </summary>
        public bool CompareTo(BackgroundEventSourceZone zbsa)
        {
            if (zbsa.BackgroundSourceChannel != this.BackgroundSourceChannel)
                return false;

            if (zbsa.Zone != this.Zone)
                return false;

            return true;
        }
    }
}
