/*
 * A named TTS sequence that gathers a voice, an ordered element list, target zones, and display
 * and repeat settings. SequenceName reads and writes the inherited Name. The constructor creates
 * the element list, the zone list and the auto-repeat object so all three start non-null.
 */
using System;
using Teltetia.Core.Xml;

namespace Teltetia.Core
{
    [Serializable]
    public class TTSSequence : WorldEntity
    {
        private TTSVoice voice;
        private SortedTTSElementList elements;
        private BaseList<TTSSequenceZone> zones;
        private int colour;
        private bool preamble;
        private bool scrolling;
        private bool signageEnabled;
        private string signageText;
        private AutoRepeat autoRepeat;
        /// <summary>
        /// New sequences start at priority 1; the byte setter accepts any value from 0 to 255
        /// without checks.
        /// </summary>
        private Byte priority = 1;

        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Reads and writes the base Name, so renaming through either property changes both.
        /// </summary>
        public String SequenceName
        {
            get { return Name; }
            set { Name = value; }
        }

        public TTSVoice Voice
        {
            get { return voice; }
            set { voice = value; }
        }

        public int Colour
        {
            get { return colour; }
            set { colour = value; }
        }

        public bool Preamble
        {
            get { return preamble; }
            set { preamble = value; }
        }

        public bool Scrolling
        {
            get { return scrolling; }
            set { scrolling = value; }
        }

        public bool SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }

        public String SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }

        public AutoRepeat AutoRepeat
        {
            get { return autoRepeat; }
            set { autoRepeat = value; }
        }

        /// <summary>
        /// The setter can replace the sorted list with any value, including null, discarding the
        /// list the constructor created.
        /// </summary>
        public SortedTTSElementList Elements
        {
            get { return elements; }
            set { elements = value; }
        }

        public BaseList<TTSSequenceZone> Zones
        {
            get { return zones; }
            set { zones = value; }
        }

        public TTSSequence()
            : base()
        {
            elements = new SortedTTSElementList();
            zones = new BaseList<TTSSequenceZone>();
            autoRepeat = new AutoRepeat();
        }
    }
}
