using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Live recorded-announcement event. Its zone and audio file lists are created by the
    /// constructor, so they are never null unless a setter replaces them.
    /// </summary>
    [Serializable]
    public class RecordedAnnouncementEvent : ScheduleEvent
    {
        private ScheduleEventRepeatMode repeatMode;
        private int repeatRate;
        /// <summary>
        /// Defaults to 0x01, matching the default in RecordedAnnouncementEventXmlProxy1Point6, so a
        /// fresh event and a fresh proxy compare equal on priority.
        /// </summary>
        private byte priority = 0x01;
        private bool preambleFlag;
        private bool signageEnabled;
        private string signageText;
        
        private SortedRecordedAnnouncementAudioFileList announcements;
        private BaseList<RecordedAnnouncementEventZone> zones;

        public ScheduleEventRepeatMode RepeatMode
        {
            get { return repeatMode; }
            set { repeatMode = value; }
        }

        public int RepetitionRate
        {
            get { return repeatRate; }
            set { repeatRate = value; }
        }

        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public bool PreambleFlag
        {
            get { return preambleFlag; }
            set { preambleFlag = value; }
        }

        /// <remarks>
        /// Instead of serialising zone information in a string, as was done in previous file versions, in version 1.6 
        /// and above this has been changed to serialised zone objects. This allowc zone list information to be included in
        /// the fingerprint, so that entire event changes can be checked via the fingerprint</remarks>
        public BaseList<RecordedAnnouncementEventZone> ZoneList
        {
            get { return zones; }
            set { zones = value; }
        }

        /// <summary>
        /// A list of audio files.
        /// This list now has a custom object.
        /// </summary>
        public SortedRecordedAnnouncementAudioFileList AnnouncementList
        {
            get { return announcements; }
            set { announcements = value; }
        }

        public bool SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }

        public string SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }

        public RecordedAnnouncementEvent()
        {
            // EventType is fixed here; the XML proxy base passes the same RecordedAnnouncement
            // type when it is built without an event.
            EventType = ScheduleEventType.RecordedAnnouncement;
            announcements = new SortedRecordedAnnouncementAudioFileList();
            zones = new BaseList<RecordedAnnouncementEventZone>();
        }
    }
}
