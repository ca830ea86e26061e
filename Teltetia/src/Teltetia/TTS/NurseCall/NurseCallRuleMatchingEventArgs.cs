/*
 * Carries one matched rule from the service to MessageArrived subscribers: the group and rule ids,
 * the page arrival time and the field data. Every property can be set, so handlers share and can
 * change one instance.
 */
using System;
using System.Collections.Generic;

namespace Teltetia.TTS.NurseCall
{
    public class NurseCallRuleMatchingEventArgs : EventArgs
    {
        private int groupId = 0;
        private int ruleId = 0;
        private DateTime pageArrivalTime;
        /// <summary>
        /// Holds the caller's dictionary by reference, not a copy.
        /// </summary>
        private Dictionary<string, string> fieldData;

        public NurseCallRuleMatchingEventArgs(int groupId, int ruleId, DateTime pageArrivalTime, Dictionary<string, string> fieldData)
        {
            this.groupId = groupId;
            this.ruleId = ruleId;
            this.pageArrivalTime = pageArrivalTime;
            this.fieldData = fieldData;
        }

        /// <summary>
        /// Leaves both ids at 0, the arrival time at DateTime.MinValue and the dictionary null
        /// until they are set through the properties.
        /// </summary>
        public NurseCallRuleMatchingEventArgs()
        {
        }

        public int GroupId
        {
            get { return groupId; }
            set { groupId = value; }
        }

        public int RuleId
        {
            get { return ruleId; }
            set { ruleId = value; }
        }

        public DateTime PageArrivalTime
        {
            get { return pageArrivalTime; }
            set { pageArrivalTime = value; }
        }

        public Dictionary<string, string> FieldData
        {
            get { return fieldData; }
            set { fieldData = value; }
        }
    }
}
