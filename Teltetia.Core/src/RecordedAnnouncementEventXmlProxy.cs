/*
 * Turns recorded announcement events into XML-serialisable form and checks saved data against a
 * live event. The base class holds the fields shared by both derived classes: repeat mode and
 * rate, preamble, signage, and lists of audio-file and zone proxies. The 1.6 class copies a live
 * event into those fields plus a byte priority, and its IsTheSameAs walks the same fields back.
 * The other derived class stores priority as a PagingPriority and has only a parameterless
 * constructor, so its values come from property setters.
 */
using System;
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /******** This class represents the Recorded Announcement Event for the 1.6 file version ********/
    [Serializable]
    public class RecordedAnnouncementEventXmlProxy1Point6 : RecordedAnnouncementEventXmlProxyBase
    {
        // Version 1.6
        private byte priority = 0x01;

        /// <summary>
        /// XmlSerializer needs a parameterless constructor. Fields keep their defaults here, with
        /// priority 1 and empty lists.
        /// </summary>
        public RecordedAnnouncementEventXmlProxy1Point6()
            : base()
        {

        }

        /// <summary>
        /// Copies the live event into its saveable form.
        /// </summary>
        public RecordedAnnouncementEventXmlProxy1Point6(RecordedAnnouncementEvent raeEvent)
            : base(raeEvent)
        {
            // The base constructor has already copied the shared schedule fields, so only the
            // announcement-specific values are set here.
            RepeatMode = raeEvent.RepeatMode;
            RepetitionRate = raeEvent.RepetitionRate;

            // Added for version 1.6
            Priority = raeEvent.Priority;
            
            // Added for version 1.6
            PreambleFlag = raeEvent.PreambleFlag;

            SignageEnabled = raeEvent.SignageEnabled;
            SignageText = raeEvent.SignageText;

            // Adds one path-and-order proxy per audio file, in the order the event's list yields
            // them.
            foreach (RecordedAnnouncementAudioFile rawf in raeEvent.AnnouncementList)
                AudioFileList.Add(new RecordedAnnouncementAudioFileXMLProxy(rawf));

            // Updated for 1.6
            foreach (RecordedAnnouncementEventZone raez in raeEvent.ZoneList)
                ZoneList.Add(new RecordedAnnouncementEventZoneXmlProxy(raez));
        }

        // Added for version 1.6
        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Checks run from cheapest to costliest and stop at the first difference: the shared
        /// schedule fields, the event type, the scalar settings, then the two lists.
        /// </summary>
        public override bool IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            if (!base.IsTheSameAs(scheduleEvent))
                return false;

            // A schedule event of another type gives null and so never matches.
            RecordedAnnouncementEvent raeEvent = scheduleEvent as RecordedAnnouncementEvent;

            if (raeEvent == null)
                return false;

            if (RepeatMode != raeEvent.RepeatMode)
                return false;

            if (RepetitionRate != raeEvent.RepetitionRate)
                return false;

            if (Priority != raeEvent.Priority)
                return false;

            if (PreambleFlag != raeEvent.PreambleFlag)
                return false;

            if (SignageEnabled != raeEvent.SignageEnabled)
                return false;

            if (SignageText != raeEvent.SignageText)
                return false;

            // Comparing counts first means that two lists that differ only by extra entries fail
            // here, before any search.
            if (AudioFileList.Count != raeEvent.AnnouncementList.Count)
                return false;

            // Each saved entry searches the whole live list, so matching ignores list position,
            // and Order is checked inside IsTheSameAs. Entries are not paired one to one: saved
            // [A, A] against live [A, B] passes because each saved A finds a live A.
            foreach (RecordedAnnouncementAudioFileXMLProxy raafx in AudioFileList)
            {
                bool foundIt = false;
                foreach (RecordedAnnouncementAudioFile new_announcement in raeEvent.AnnouncementList)
                {
                    if (raafx.IsTheSameAs(new_announcement))
                    {
                        foundIt = true;
                        break;
                    }
                }
                if (!foundIt)
                    return false;
            }

            // Zones follow the same count-then-membership rule as the audio files, comparing saved
            // zone ids with the live zones.
            if (ZoneList.Count != raeEvent.ZoneList.Count)
                return false;
            if (ZoneList.Count > 0)
            {
                foreach (RecordedAnnouncementEventZoneXmlProxy raezxp in ZoneList)
                {
                    bool foundIt = false;
                    foreach (RecordedAnnouncementEventZone new_raez in raeEvent.ZoneList)
                    {
                        if (raezxp.IsTheSameAs(new_raez))
                        {
                            foundIt = true;
                            break;
                        }
                    }
                    if (!foundIt)
                        return false;
                }
            }
            return true;
        }
    }

    [Serializable]
    public class RecordedAnnouncementEventXmlProxy : RecordedAnnouncementEventXmlProxyBase
    {
        /// <summary>
        /// Defaults to PagingPriority.Low when the XML holds no priority.
        /// </summary>
        private PagingPriority priority = PagingPriority.Low;

        public RecordedAnnouncementEventXmlProxy()
            : base()
        {

        }

        public PagingPriority Priority
        {
            get { return priority; }
            set { priority = value; }
        }
    }

    /// <summary>
    /// Not abstract, so it can be created directly, but it stores only shared data. Each derived
    /// class adds the priority field in its own type.
    /// </summary>
    [Serializable]
    public class RecordedAnnouncementEventXmlProxyBase : ScheduleEventXmlProxy
    {
        private ScheduleEventRepeatMode repeatMode;
        private int repetitionRate;
        private bool preambleFlag;
        private string signageText;
        private bool signageEnabled;

        /************** This list cannot be sorted as the Enhanced Aggrecates.SortedList is in the Teltetia.Global assembly **************/
        private List<RecordedAnnouncementAudioFileXMLProxy> announcementList = new List<RecordedAnnouncementAudioFileXMLProxy>();
        /******** In this version the zone list can also be included in the XML data, so the file fingerprint check can check the entire data ********/
        private List<RecordedAnnouncementEventZoneXmlProxy> zones = new List<RecordedAnnouncementEventZoneXmlProxy>();

        /// <summary>
        /// Tags the proxy as a recorded announcement event and sets up the schedule arrays at their
        /// fixed sizes.
        /// </summary>
        public RecordedAnnouncementEventXmlProxyBase()
            : base(ScheduleEventType.RecordedAnnouncement)
        {

        }

        /// <summary>
        /// Copies only the shared schedule fields. The derived constructor fills in the rest and
        /// the two lists.
        /// </summary>
        public RecordedAnnouncementEventXmlProxyBase(RecordedAnnouncementEvent raeEvent)
            : base(raeEvent)
        {
        }

        public ScheduleEventRepeatMode RepeatMode
        {
            get { return repeatMode; }
            set { repeatMode = value; }
        }

        public int RepetitionRate
        {
            get { return repetitionRate; }
            set { repetitionRate = value; }
        }

        public bool PreambleFlag
        {
            get { return preambleFlag; }
            set { preambleFlag = value; }
        }

        public string SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }

        public bool SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }

        /// <summary>
        /// This is a list of the recorded announcment filenames
        /// Need to use Proxy as SortedList is in the global assembly, not this one.
        /// </summary>
        public List<RecordedAnnouncementAudioFileXMLProxy> AudioFileList
        {
            // The setter replaces the whole list, so anything added to the old one before the swap
            // is lost.
            get { return announcementList; }
            set { announcementList = value; }
        }

        /// <summary>
        /// Zone Id list without global flags.
        /// </summary>
        public List<RecordedAnnouncementEventZoneXmlProxy> ZoneList
        {
            get { return zones; }
            set { zones = value; }
        }
    }
}
