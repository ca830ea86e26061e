/*
 * Holds a sequence's settings in plain read/write properties so XmlSerializer can write and read
 * it as a "Sequence" type, with a voice, a list of elements and a list of zones nested inside. The
 * initialising constructor fills every field at once, while the parameterless one lets the
 * serializer build an empty instance and then set each property from the XML. IsEqualTo compares
 * two instances field by field. It hands the voice to TTSVoiceXMLProxy.IsEqualTo, the elements to
 * CompareElementLists, which pairs them by position, and the zones to CompareZoneList, which
 * ignores order.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// Used for XML serialisation process of Sequence. 
    /// The data is copied to member variables to maintain encapsulation.
    /// </summary>
    [Serializable, XmlInclude(typeof(TTSVoiceXMLProxy)), XmlInclude(typeof(TTSElementXMLProxy))]
    [XmlInclude(typeof(TTSSequenceZoneXMLProxy))]
    [XmlType("Sequence")]
    public class TTSSequenceXMLProxy
    {
        #region Member Variables

        /// <summary>
        /// Every field is read and written only through its matching property, and none is
        /// validated or clamped, so any values are stored exactly as given.
        /// </summary>
        private uint sequenceId;
        private string name;
        private int priority;

        private int colour;
        private bool preamble;
        private bool scrolling;

        private TTSVoiceXMLProxy voice;
        private List<TTSElementXMLProxy> elements;
        private List<TTSSequenceZoneXMLProxy> zones;

        private bool autoRepeatEnabled;
        private int repetitionCount;
        private int repetitionInterval;

        private bool allowInfinitePlayback;
        private bool isInfinitePlayback;
        private bool canModifyRepetitionCount;
        private bool canModifyRepetitionInterval;
        private bool isRepetitionIntervalSecondBased;

        /// <summary>
        /// These four bounds sit beside repetitionCount and repetitionInterval, but nothing in this
        /// class checks the current count or interval against them.
        /// </summary>
        private int minimumRepetitionCount;
        private int maximumRepetitionCount;
        private int minimumRepetitionInterval;
        private int maximumRepetitionInterval;

        #endregion


        #region Constructors

        /// <summary>
        /// XmlSerializer creates the object through this constructor and then assigns each public
        /// property it finds in the XML. Anything absent keeps its default: null for the lists and
        /// voice, zero for the numbers and false for the flags.
        /// </summary>
        public TTSSequenceXMLProxy() 
        {
        }


        /// <summary>
        /// The parameter order differs from the field order, with elements and zones before voice
        /// and scrolling before preamble, so arguments must be matched carefully by position.
        /// </summary>
        public TTSSequenceXMLProxy(uint sequenceId, List<TTSElementXMLProxy> elements, List<TTSSequenceZoneXMLProxy> zones,
            TTSVoiceXMLProxy voice, string name, int priority, int colour, bool scrolling, bool preamble,
            bool autoRepeatEnabled, int repetitionCount, int repetitionInterval,
            bool allowInfinitePlayback, bool isInfinitePlayback, bool canModifyRepetitionCount,
            bool canModifyRepetitionInterval, bool isRepetitionIntervalSecondBased, int minimumRepetitionCount,
            int maximumRepetitionCount, int minimumRepetitionInterval, int maximumRepetitionInterval)
        {
            this.sequenceId = sequenceId;
            this.name = name;
            this.colour = colour;
            this.scrolling = scrolling;
            this.preamble = preamble;
            this.voice = voice;
            this.priority = priority;

            // The caller's list objects are stored, not copied, so later changes to those lists
            // show through Elements and Zones, and the reverse.
            this.elements = elements;
            this.zones = zones;

            this.autoRepeatEnabled = autoRepeatEnabled;
            this.repetitionCount = repetitionCount;
            this.repetitionInterval = repetitionInterval;
            this.allowInfinitePlayback = allowInfinitePlayback;
            this.isInfinitePlayback = isInfinitePlayback;
            this.canModifyRepetitionCount = canModifyRepetitionCount;
            this.canModifyRepetitionInterval = canModifyRepetitionInterval;
            this.isRepetitionIntervalSecondBased = isRepetitionIntervalSecondBased;
            this.minimumRepetitionCount = minimumRepetitionCount;
            this.maximumRepetitionCount = maximumRepetitionCount;
            this.minimumRepetitionInterval = minimumRepetitionInterval;
            this.maximumRepetitionInterval = maximumRepetitionInterval;
        }
        #endregion


        #region Public Properties

        public uint SequenceId
        {
            get => sequenceId;
            set => sequenceId = value;
        }


        public string Name
        {
            get => name;
            set => name = value;
        }

        
        public int Priority
        {
            get => priority;
            set => priority = value;
        }


        public int Colour
        {
            get => colour;
            set => colour = value;
        }


        public bool Preamble
        {
            get => preamble;
            set => preamble = value;
        }

        
        public bool Scrolling
        {
            get => scrolling;
            set => scrolling = value;
        }

        
        public TTSVoiceXMLProxy Voice
        {
            get => voice;
            set => voice = value;
        }


        /// <summary>
        /// Order matters here, because CompareElementLists pairs items by index when two sequences
        /// are compared.
        /// </summary>
        public List<TTSElementXMLProxy> Elements
        {
            get => elements;
            set => elements = value;
        }


        /// <summary>
        /// Order does not matter here, because CompareZoneList matches zones regardless of
        /// position.
        /// </summary>
        public List<TTSSequenceZoneXMLProxy> Zones
        {
            get => zones;
            set => zones = value;
        }


        public bool AutoRepeatEnabled
        {
            get => autoRepeatEnabled;
            set => autoRepeatEnabled = value;
        }


        public int RepetitionCount
        {
            get => repetitionCount;
            set => repetitionCount = value;
        }


        public int RepetitionInterval
        {
            get => repetitionInterval;
            set => repetitionInterval = value;
        }


        public bool AllowInfinitePlayback
        {
            get => allowInfinitePlayback;
            set => allowInfinitePlayback = value;
        }


        public bool IsInfinitePlayback
        {
            get => isInfinitePlayback;
            set => isInfinitePlayback = value;
        }


        public bool CanModifyRepetitionCount
        {
            get => canModifyRepetitionCount;
            set => canModifyRepetitionCount = value;
        }


        public bool CanModifyRepetitionInterval
        {
            get => canModifyRepetitionInterval;
            set => canModifyRepetitionInterval = value;
        }


        public bool IsRepetitionIntervalSecondBased
        {
            get => isRepetitionIntervalSecondBased;
            set => isRepetitionIntervalSecondBased = value;
        }


        public int MinimumRepetitionCount
        {
            get => minimumRepetitionCount;
            set => minimumRepetitionCount = value;
        }


        public int MaximumRepetitionCount
        {
            get => maximumRepetitionCount;
            set => maximumRepetitionCount = value;
        }


        public int MinimumRepetitionInterval
        {
            get => minimumRepetitionInterval;
            set => minimumRepetitionInterval = value;
        }


        public int MaximumRepetitionInterval
        {
            get => maximumRepetitionInterval;
            set => maximumRepetitionInterval = value;
        }
        #endregion


        /// <summary>
        /// Returns true only when every field matches. The argument must be non-null, and so must
        /// Voice, Elements and Zones on both instances, because each is dereferenced without a
        /// check.
        /// </summary>
        public bool IsEqualTo(TTSSequenceXMLProxy ttsSequenceXMLProxy)
        {
            // Voice.IsEqualTo is called without its checkPlaybackSpeed argument, so two voices
            // count as equal when language, name and description match, even if PlaybackSpeed
            // differs. The && chain stops at the first mismatch, so the list comparisons run only
            // when every scalar check before them has passed.
            if (SequenceId == ttsSequenceXMLProxy.SequenceId && Name == ttsSequenceXMLProxy.Name &&
                Priority == ttsSequenceXMLProxy.Priority && Colour == ttsSequenceXMLProxy.Colour &&
                Preamble == ttsSequenceXMLProxy.Preamble && Scrolling == ttsSequenceXMLProxy.Scrolling &&
                Voice.IsEqualTo(ttsSequenceXMLProxy.Voice) && CompareElementLists(Elements,ttsSequenceXMLProxy.Elements) &&
                CompareZoneList(Zones,ttsSequenceXMLProxy.Zones) && AutoRepeatEnabled == ttsSequenceXMLProxy.AutoRepeatEnabled && 
                RepetitionCount == ttsSequenceXMLProxy.RepetitionCount && RepetitionInterval == ttsSequenceXMLProxy.RepetitionInterval && 
                AllowInfinitePlayback == ttsSequenceXMLProxy.AllowInfinitePlayback && IsInfinitePlayback == ttsSequenceXMLProxy.IsInfinitePlayback && 
                CanModifyRepetitionCount == ttsSequenceXMLProxy.CanModifyRepetitionCount && 
                CanModifyRepetitionInterval == ttsSequenceXMLProxy.CanModifyRepetitionInterval && 
                IsRepetitionIntervalSecondBased == ttsSequenceXMLProxy.IsRepetitionIntervalSecondBased && 
                MinimumRepetitionCount == ttsSequenceXMLProxy.MinimumRepetitionCount && 
                MaximumRepetitionCount == ttsSequenceXMLProxy.MaximumRepetitionCount && 
                MinimumRepetitionInterval == ttsSequenceXMLProxy.MinimumRepetitionInterval && 
                MaximumRepetitionInterval == ttsSequenceXMLProxy.MaximumRepetitionInterval)
            {
                return true;
            }
            return false;
        }


        /// <summary>
        /// Compares zones without regard to order. Once the counts agree, each zone in listA must
        /// equal some zone in listB. For example, zones with ids [1,2] against [2,1] give true.
        /// Matching is one-way, so one listB zone may satisfy several listA zones: [1,1] against
        /// [1,2] also gives true.
        /// </summary>
        private static bool CompareZoneList(List<TTSSequenceZoneXMLProxy> listA, List<TTSSequenceZoneXMLProxy> listB)
        {
            // A count mismatch ends the comparison at once. Two empty lists compare equal, because
            // the loop below then never runs.
            if (listA.Count != listB.Count)
                return false;

            foreach (TTSSequenceZoneXMLProxy itemA in listA)
            {
                bool hasFound = false;
                // The inner scan stops at the first match, so the whole comparison takes at most
                // listA.Count × listB.Count checks.
                foreach (TTSSequenceZoneXMLProxy itemB in listB)
                {
                    if (itemA.IsEqualTo(itemB))
                    {
                        hasFound = true;
                        break;
                    }
                }
                if (!hasFound)
                    return false;
            }
            return true;
        }


        /// <summary>
        /// Compares elements by position, so the same elements in a different order compare
        /// unequal. Checking the counts first keeps listB[count] within range in the loop.
        /// </summary>
        private static bool CompareElementLists(List<TTSElementXMLProxy> listA, List<TTSElementXMLProxy> listB)
        {
            if (listA.Count != listB.Count)
                return false;

            for (int count = 0; count < listA.Count; count++)
            {
                if (!listA[count].IsEqualTo(listB[count]))
                    return false;
            }
            return true;
        }
    }
}
