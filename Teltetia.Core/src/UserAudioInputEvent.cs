using System;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Live event for a page taken from an audio input channel.
    /// </summary>
    [Serializable]
    public class UserAudioInputEvent : ScheduleEvent
    {
        private IAudioInputChannel inputChannel;
        private int duration;
        /// <summary>
        /// Defaults to 0 here, while recorded announcements default to 0x01. The 1.6 proxy uses the
        /// same 0.
        /// </summary>
        private byte priority = 0;
        private BackGroundMode backgroundMode;
        private float duckLevel;
        private bool signageEnabled;
        private string signageText;

        private BaseList<UserAudioInputEventZone> zones;

        /// <remarks>
        /// Instead of serialising zone information in a string, as was done in Version "1.2.6" of the file generation, 
        /// this has been changed to serialised zone objects. This allowc zone list information to be included in
        /// the fingerprint, so that entire event changes can be checked via the fingerprint</remarks>
        public BaseList<UserAudioInputEventZone> ZoneList
        {
            get { return zones; }
            set { zones = value; }
        }

        public IAudioInputChannel InputChannel
        {
            get { return inputChannel; }
            set { inputChannel = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        public BackGroundMode BackgroundMode
        {
            get { return backgroundMode; }
            set { backgroundMode = value; }
        }

        public float DuckLevel
        {
            get { return duckLevel; }
            set { duckLevel = value; }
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

        public UserAudioInputEvent()
        {
            EventType = ScheduleEventType.UserAudioInput;
            // Only the zone list is created. InputChannel stays null until it is set, and proxies
            // save a null channel as all zeros.
            zones = new BaseList<UserAudioInputEventZone>();
        }
    }
}
