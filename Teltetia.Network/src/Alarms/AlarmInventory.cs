/*
 * Holds three ushort tallies of bad, good and unknown transitions. The constructor sets them once,
 * and afterwards only the internal increment methods change them, so only code in the same
 * assembly can advance them. ToString reports them in the order good, bad, unknown.
 */
namespace Teltetia.Network.Alarms
{
    public class AlarmInventory
    {
        public AlarmInventory(ushort bad, ushort good, ushort unknown)
        {
            BadTransitionCount = bad;
            GoodTransitionCount = good;
            UnknownTransitionCount = unknown;
        }

        public ushort BadTransitionCount
        {
            get { return _badTransitionCount; }
            private set { _badTransitionCount = value; }
        }

        public ushort GoodTransitionCount
        {
            get { return _goodTransitionCount; }
            private set { _goodTransitionCount = value; }
        }

        public ushort UnknownTransitionCount
        {
            get { return _unknownTransitionCount; }
            private set { _unknownTransitionCount = value; }
        }

        internal void IncrementBadTransitionCount()
        {
            // In the default unchecked context the increment wraps, so 65535 becomes 0; the other
            // two counters behave the same way.
            ++BadTransitionCount;
        }

        internal void IncrementGoodTransitionCount()
        {
            ++GoodTransitionCount;
        }

        internal void IncrementUnknownTransitionCount()
        {
            ++UnknownTransitionCount;
        }

        public override string ToString()
        {
            return "Good: " + GoodTransitionCount.ToString() + " Bad: " + BadTransitionCount.ToString() + " Unknown: " + UnknownTransitionCount.ToString();
        }

        private ushort _badTransitionCount;
        private ushort _goodTransitionCount;
        private ushort _unknownTransitionCount;
    }
}
