/*
 * Describes one match condition on a nurse call field: the element it tests, a prefix string, a
 * range record and an inverse flag. ToString joins the prefix with the range text, so a prefix "B"
 * with a counted range of "1" to "9" prints "B[1..9]".
 */
using System;
using System.Xml.Serialization;
using Teltetia.Framework;

namespace Teltetia.Core
{
    [Serializable]
    public class NurseCallFieldMatch : BaseEntity
    {
        /// <summary>
        /// Starts as an empty string rather than null, so ToString and IsEmpty work on a new
        /// instance.
        /// </summary>
        private string prefix = string.Empty;
        private NurseCallMatchElement matchElement;
        private NurseCallRangeRecord range;
        private bool inverse;

        public NurseCallFieldMatch() : base()
        {
            range = new NurseCallRangeRecord();
        }

        public NurseCallMatchElement MatchElement
        {
            get { return (matchElement); }
            set { matchElement = value; }
        }

        public string Prefix
        {
            get { return (prefix); }
            set { prefix = value; }
        }

        public NurseCallRangeRecord Range
        {
            get { return (range); }
            set { range = value; }
        }

        public bool Inverse
        {
            get { return (inverse); }
            set { inverse = value; }
        }

        /// <summary>
        /// Empty only when the prefix is null or empty and the range count is zero. The lower and
        /// upper bounds are not checked.
        /// </summary>
        public bool IsEmpty
        {
            get { return (string.IsNullOrEmpty(prefix) && range.Count == 0); }
        }

        public override string ToString()
        {
            string returnString = prefix;
            if (range != null)
            {
                returnString = string.Format("{0}{1}", returnString, range);
            }

            return (returnString);
        }
    }
}
