/*
 * Holds a nurse-call group as a device entity: an integer id and the list of rules in the group.
 * Callers edit that list in place or replace it through the Rules setter.
 */
using System.Collections.Generic;

using Teltetia.Framework;
using Resource = Teltetia.Resource.Resources;

namespace Teltetia.Core
{
    /// <summary>
    /// Rules start as an empty list; the setter may replace it, including with null.
    /// </summary>
    public class NurseCallGroup : DeviceEntity
    {
        #region Private Members

        /// <summary>
        /// No default is assigned, so a new group has id 0 until it is set.
        /// </summary>
        private int groupId;
        private List<NurseCallRule> rules;

        #endregion Private Members

        #region Public Properties

        public int GroupId
        {
            get { return (groupId); }
            set { groupId = value; }
        }

        public List<NurseCallRule> Rules
        {
            get { return (rules); }
            set { rules = value; }
        }

        #endregion Public Properties

        #region Construction and Destruction

        public NurseCallGroup()
            : base()
        {
            rules = new List<NurseCallRule>();
        }

        #endregion Construction and Destruction
    }
}
