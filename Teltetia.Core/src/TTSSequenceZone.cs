/*
 * Links a TTS sequence to a zone it targets, with a parameterless constructor and one that takes
 * both references.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class TTSSequenceZone : BaseEntity
    {
        private TTSSequence sequence;
        private Zone zone;

        public TTSSequenceZone()
            : base()
        {
        }

        /// <summary>
        /// Stores both references as given, with no null checks, and does not add itself to
        /// sequence.Zones.
        /// </summary>
        public TTSSequenceZone(TTSSequence sequence, Zone zone)
        {
            this.sequence = sequence;
            this.Zone = zone;
        }

        public TTSSequence Sequence
        {
            get { return sequence; }
            set { sequence = value; }
        }

        public Zone Zone
        {
            get { return zone; }
            set { zone = value; }
        }
    }
}
