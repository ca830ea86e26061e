using System;
using System.Collections.Generic;

using Teltetia.Framework;
using Teltetia.Devices;
using Resource = Teltetia.Resource.Resources;

namespace Teltetia.Core
{
    /// <summary>
    /// A rule matches incoming nurse-call fields and plays its sequence to the zones listed.
    /// </summary>
    [Serializable]
    public class NurseCallRule : UniverseEntity
    {
        #region Private Members

        private List<NurseCallTapTransaction> tapTransactions;
        private List<NurseCallSequenceElement> elements;
        private SortedZoneList zones;
        private PageCode pageCode;
        private byte pagingPriority;
        private int ruleId;
        private bool enabled = true;
        private bool playPreamble;
        private bool autoRepeatEnabled;
        /// <summary>
        /// Starts at one; repeat timing is held as separate hour, minute and second parts.
        /// </summary>
        private int repeatCount = 1;
        private int repeatIntervalHours;
        private int repeatIntervalMinutes;
        private int repeatIntervalSeconds;
        private TTSVoice voice;
        #endregion Private Members

        #region Public Properties

        public List<NurseCallTapTransaction> TapTransactions
        {
            get { return (tapTransactions); }
            set { tapTransactions = value; }
        }

        /// <summary>
        /// Gets/Sets the list of sequence elements making up the routine announcement sequence for the rule.
        /// </summary>
        public List<NurseCallSequenceElement> SequenceElements
        {
            get { return (elements); }
            set { elements = value; }
        }

        public SortedZoneList Zones
        {
            get { return (zones); }
            set { zones = value; }
        }

        public PageCode PageCode
        {
            get { return (pageCode); }
            set { pageCode = value; }
        }

        public byte PagingPriority
        {
            get { return (pagingPriority); }
            set { pagingPriority = value; }
        }

        /// <summary>
        /// Gets/sets the Rule ID, which is the index corresponding with the order of
        /// a rule as it appears in the list of rules in the Nurse Call Configurator Tool.
        /// </summary>
        public int RuleId
        {
            get { return (ruleId); }
            set { ruleId = value; }
        }

        public bool Enabled
        {
            get { return (enabled); }
            set { enabled = value; }
        }
        
        public bool PlayPreamble
        {
            get { return (playPreamble); }
            set { playPreamble = value; }
        }

        /// <summary>
        /// Gets/Sets the value of whether or not the rule should be immediately repeated
        /// for the repeat count specified
        /// </summary>
        public bool AutoRepeatEnabled
        {
            get { return (autoRepeatEnabled); }
            set { autoRepeatEnabled = value; }
        }

        /// <summary>
        /// Gets/sets the value indicating if the call should be automatically
        /// repeated n-many times immediately.
        /// </summary>
        public int RepeatCount
        {
            get { return (repeatCount); }
            set { repeatCount = value; }
        }

        /// <summary>
        /// Gets/Sets the number of hours to wait between subsequent
        /// automatic repeats.
        /// </summary>
        public int RepeatIntervalHours
        {
            get { return (repeatIntervalHours); }
            set { repeatIntervalHours = value; }
        }

        /// <summary>
        /// Gets/Sets the number of minutes to wait between subsequent
        /// automatic repeats.
        /// </summary>
        public int RepeatIntervalMinutes
        {
            get { return (repeatIntervalMinutes); }
            set { repeatIntervalMinutes = value; }
        }

        /// <summary>
        /// Gets/Sets the number of seconds to wait between subsequent
        /// automatic repeats.
        /// </summary>
        public int RepeatIntervalSeconds
        {
            get { return (repeatIntervalSeconds); }
            set { repeatIntervalSeconds = value; }
        }

        /// <summary>
        /// Gets/sets the value indicating the global voice preference for each
        /// text-to-speech element in the rule.
        /// </summary>
        public TTSVoice Voice
        {
            get { return (voice); }
            set { voice = value; }
        }
        #endregion Public Properties

        #region Construction and Destruction

        public NurseCallRule()
            : base()
        {
            tapTransactions = new List<NurseCallTapTransaction>();
            elements = new List<NurseCallSequenceElement>();
            zones = new SortedZoneList();
        }

        #endregion Construction and Destruction

        #region Public API

        /// <summary>
        /// Gets the nth field within the rule based on its assigned field index.
        /// </summary>
        /// <param name="absoluteFieldIndex">The index of the field to get, i.e.: give me the 7th field</param>
        /// <returns>The field, or null if the field index does not exist.</returns>
        public NurseCallField GetField(int absoluteFieldIndex)
        {
            int currentIndex = 0;
            foreach (NurseCallTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallField field in tap.Fields)
                {
                    if (currentIndex == absoluteFieldIndex)
                    {
                        return (field);
                    }
                    ++currentIndex;
                }
            }
            // Null for an index past the end or below zero.
            return (null);
        }

        /// <summary>
        /// Gets the absolute field index of the given field within the rule.
        /// </summary>
        /// <param name="field">The field for which to obtain an absolute field index</param>
        /// <returns>The integer field index or -1 if the field object was not found</returns>
        public int GetFieldIndex(NurseCallField field)
        {
            int currentIndex = 0;
            foreach (NurseCallTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallField f in tap.Fields)
                {
                    // Reference comparison; a copy of a field returns -1.
                    if (field == f)
                    {
                        return (currentIndex);
                    }
                    ++currentIndex;
                }
            }
            return (-1);
        }

        #endregion Public API
    }
}
