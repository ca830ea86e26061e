using System.Collections.Generic;
using Teltetia.Framework;

namespace Teltetia.Core
{
    /// <summary>
    /// Collects the fields of a rule that make up a single TAP transaction.
    /// </summary>
    public class NurseCallTapTransaction : BaseEntity
    {
        /// <summary>
        /// Fields start empty; a rule's field indices count across all its transactions in order.
        /// </summary>
        private int index;
        private List<NurseCallField> fields;

        public int Index
        {
            get { return (index); }
            set { index = value; }
        }

        public List<NurseCallField> Fields
        {
            get { return (fields); }
            set { fields = value; }
        }

        public NurseCallTapTransaction()
            : base()
        {
            fields = new List<NurseCallField>();
        }
    }
}
