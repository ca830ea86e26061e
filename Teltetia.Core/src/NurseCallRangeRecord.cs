/*
 * Holds a range as lower and upper bound strings, together with a numeric flag and a count. Only
 * the count decides whether the range prints at all.
 */
using System.Xml.Serialization;
using Teltetia.Framework;

namespace Teltetia.Core
{
    public class NurseCallRangeRecord : BaseEntity
    {
        #region Private Members

        private int count;
        private bool numeric;
        private string lower = string.Empty;
        private string upper = string.Empty;

        #endregion Private Members

        #region Public Properties

        public int Count
        {
            get { return (count); }
            set { count = value; }
        }

        public bool IsNumeric
        {
            get { return (numeric); }
            set { numeric = value; }
        }

        public string Lower
        {
            get { return (lower); }
            set { lower = value; }
        }

        public string Upper
        {
            get { return (upper); }
            set { upper = value; }
        }

        #endregion Public Properties

        public override string ToString()
        {
            // A zero or negative count gives an empty string even when bounds are set. With count
            // 3, lower "1" and upper "3", the result is "[1..3]".
            if (count > 0)
            {
                return (string.Format("[{0}..{1}]", Lower, Upper));
            }
            return (string.Empty);
        }
    }
}
