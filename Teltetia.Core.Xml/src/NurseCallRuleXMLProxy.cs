/*
 * Holds one nurse-call rule as an XML element named NurseCallRule: its name, group and rule
 * numbers, request type, paging priority and page code, preamble and auto-repeat settings, and
 * three lists of zones, rule fields and sequence elements. The rule is filled either by
 * XmlSerializer or by the full constructor, and its lists are stored as given. IsEqual compares
 * two rules, and NurseCallConfigXMLProxy relies on it when comparing its rule lists. Zones and
 * fields are matched without regard to order, while sequence elements must match position by
 * position.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    /// <summary>
    /// XmlInclude registers the three list element types with XmlSerializer as known types for this
    /// element.
    /// </summary>
    [XmlType("NurseCallRule"),
    XmlInclude(typeof(TTSSequenceZoneXMLProxy)),
    XmlInclude(typeof(NurseCallRuleFieldXMLProxy)),
    XmlInclude(typeof(NurseCallRuleSeqElementXMLProxy))]
    [Serializable]
    public class NurseCallRuleXMLProxy
    {
        private string                              name;
        private string                              groupName;
        private bool                                enabled;
        private int                                 requestType;
        private int                                 groupId;
        private int                                 ruleId;
        /// <summary>
        /// Because these are a byte and a ushort, the types alone limit PagingPriority to 0–255 and
        /// PageCodeNo to 0–65535.
        /// </summary>
        private byte                                pagingPriority;
        private ushort                              pageCodeNo;
        private bool                                playPreamble;
        private bool                                autoRepeatEnabled;
        private int                                 repetitionCount;
        private int                                 repetitionInterval;
        /// <summary>
        /// All three lists stay null after the parameterless constructor until a setter or
        /// deserialization assigns them, and IsEqual reads their Count.
        /// </summary>
        private List<TTSSequenceZoneXMLProxy>       zones;
        private List<NurseCallRuleFieldXMLProxy>    fields;
        private List<NurseCallRuleSeqElementXMLProxy>    elements;

        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it then fills the rule through the
        /// property setters.
        /// </summary>
        public NurseCallRuleXMLProxy()
        {

        }

        /// <summary>
        /// The argument order (name, requestType, groupId, ruleId, enabled, groupName, and so on)
        /// does not follow the field order, so positional calls must follow this signature. The
        /// lists are kept by reference, not copied.
        /// </summary>
        public NurseCallRuleXMLProxy(string name, int requestType, int groupId, int ruleId,  bool enabled, string groupName, byte pagingPriority, ushort pageCodeNo, 
            bool playPreamble, bool autoRepeatEnabled, int repetitionCount, int repetitionInterval,
            List<TTSSequenceZoneXMLProxy> zones, List<NurseCallRuleFieldXMLProxy> fields, List<NurseCallRuleSeqElementXMLProxy> elements)
        {
            this.name               = name;
            this.groupName          = groupName;
            this.enabled            = enabled;
            this.requestType        = requestType;
            this.groupId            = groupId;
            this.ruleId             = ruleId;
            this.pagingPriority     = pagingPriority;
            this.pageCodeNo         = pageCodeNo;
            this.playPreamble       = playPreamble;
            this.autoRepeatEnabled  = autoRepeatEnabled;
            this.repetitionCount    = repetitionCount;
            this.repetitionInterval = repetitionInterval;
            this.zones              = zones;
            this.fields             = fields;
            this.elements           = elements;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public string GroupName
        {
            get 
            {
                return groupName; 
            }
            set
            {
                groupName = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return enabled;
            }
            set
            {
                enabled = value;
            }
        }

        public int RequestType
        {
            get
            {
                return requestType;
            }
            set
            {
                requestType = value;
            }
        }

        public int GroupId
        {
            get
            {
                return groupId;
            }
            set
            {
                groupId = value;
            }
        }

        public int RuleId
        {
            get
            {
                return ruleId;
            }
            set
            {
                ruleId = value;
            }
        }

        public byte PagingPriority
        {
            get
            {
                return pagingPriority;
            }
            set
            {
                pagingPriority = value;
            }
        }

        public ushort PageCodeNo
        {
            get
            {
                return pageCodeNo;
            }
            set
            {
                pageCodeNo = value;
            }
        }

        public bool PlayPreamble
        {
            get
            {
                return playPreamble;
            }
            set
            {
                playPreamble = value;
            }
        }

        public bool AutoRepeatEnabled
        {
            get
            {
                return autoRepeatEnabled;
            }
            set
            {
                autoRepeatEnabled = value;
            }
        }

        public int RepetitionCount
        {
            get
            {
                return repetitionCount;
            }
            set
            {
                repetitionCount = value;
            }
        }

        public int RepetitionInterval
        {
            get
            {
                return repetitionInterval;
            }
            set
            {
                repetitionInterval = value;
            }
        }

        /// <summary>
        /// The getters return the stored lists themselves, so a caller who edits them edits this
        /// rule.
        /// </summary>
        public List<TTSSequenceZoneXMLProxy> Zones
        {
            get
            {
                return zones;
            }
            set
            {
                zones = value;
            }
        }

        public List<NurseCallRuleFieldXMLProxy> Fields
        {
            get
            {
                return fields;
            }
            set
            {
                fields = value;
            }
        }

        public List<NurseCallRuleSeqElementXMLProxy> Elements
        {
            get
            {
                return elements;
            }
            set
            {
                elements = value;
            }
        }

        /// <summary>
        /// Returns true only when every scalar setting matches and all three list comparisons
        /// succeed, and rule must not be null. The scalar checks come first, so the list
        /// comparisons run only once all of them agree.
        /// </summary>
        public bool IsEqual(NurseCallRuleXMLProxy rule)
        {
            if (Name == rule.Name &&
                    GroupName == rule.GroupName &&
                    Enabled == rule.Enabled &&
                    RuleId == rule.RuleId &&
                    RequestType == rule.RequestType &&
                    GroupId == rule.GroupId &&
                    RuleId == rule.RuleId &&
                    PagingPriority == rule.PagingPriority &&
                    PageCodeNo == rule.PageCodeNo &&
                    PlayPreamble == rule.PlayPreamble &&
                    AutoRepeatEnabled == rule.AutoRepeatEnabled &&
                    RepetitionCount == rule.RepetitionCount &&
                    RepetitionInterval == rule.RepetitionInterval &&
                    CompareZoneList(rule.Zones)           &&
                    CompareFieldList(rule.Fields)         &&
                    CompareElementList(rule.Elements)     )
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Compares the sequence elements in order: the counts must be equal, and for each index i,
        /// Elements[i].IsEqual(list[i]) must hold. So [X, Y] and [Y, X] differ here, unlike zones
        /// and fields.
        /// </summary>
        private bool CompareElementList(List<NurseCallRuleSeqElementXMLProxy> list)
        {
            bool same = true;

            // Compare count.
            if (Elements.Count == list.Count)
            {
                // Loop through all the elements.
                for (int elementIndex = 0; elementIndex < Elements.Count; elementIndex++)
                {
                    // The loop ends at the first index whose elements differ.
                    if (!Elements[elementIndex].IsEqual(list[elementIndex]))
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }

        /// <summary>
        /// Compares without regard to order: the counts must match, and each field of this rule
        /// must have an IsEqual match somewhere in list. Matches are not removed, so [A, A, B] and
        /// [A, B, B] count as the same, and two empty lists are equal.
        /// </summary>
        private bool CompareFieldList(List<NurseCallRuleFieldXMLProxy> list)
        {
            bool same = true;

            // Compare count.
            if (Fields.Count == list.Count)
            {
                foreach (NurseCallRuleFieldXMLProxy field in Fields)
                {
                    // Find returns null when no field satisfies the predicate, which ends the loop
                    // with a mismatch.
                    if (list.Find(f => f.IsEqual(field)) == null)
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }

        /// <summary>
        /// Uses the same unordered check as CompareFieldList, but matches zones through
        /// TTSSequenceZoneXMLProxy.IsEqualTo.
        /// </summary>
        private bool CompareZoneList(List<TTSSequenceZoneXMLProxy> list)
        {
            bool same = true;

            // Compare count.
            if (Zones.Count == list.Count)
            {
                // Loop through all the zones.
                foreach (TTSSequenceZoneXMLProxy zone in Zones)
                {
                    // IsEqualTo is called on the candidate from list, with this rule's zone as the
                    // argument.
                    if (list.Find(z => z.IsEqualTo(zone)) == null)
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }
    }
}
