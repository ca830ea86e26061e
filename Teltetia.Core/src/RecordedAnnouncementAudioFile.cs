/*
 * Ties one audio file to a recorded announcement event at a given playback position. This is the
 * live object that RecordedAnnouncementAudioFileXMLProxy saves and later checks against.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class RecordedAnnouncementAudioFile : BaseEntity
    {
        private RecordedAnnouncementEvent recordedAnnouncementEvent;
        private AudioFile audioFile;
        /// <summary>
        /// placing the announcement in the playback order
        /// </summary>
        private int order;

        public RecordedAnnouncementEvent RecordedAnnouncementEvent
        {
            get { return recordedAnnouncementEvent; }
            set { recordedAnnouncementEvent = value; }
        }

        public AudioFile AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        public int Order
        {
            get { return order; }
            set { order = value; }
        }

        public RecordedAnnouncementAudioFile()
        {
        }

        /// <summary>
        /// Leaves RecordedAnnouncementEvent null, so the owning event must be assigned separately
        /// if code needs it. waveFile may be null; the proxy saves that case as an empty path.
        /// </summary>
        public RecordedAnnouncementAudioFile(AudioFile waveFile, int order)
        {
            this.audioFile = waveFile;
            this.order = order;
        }
    }
}
