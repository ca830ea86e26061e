using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Handle pasting of <see cref="POTS1"/> data.
    /// </summary>
    public class PastePOTS1 : PasteTelcoDevice<POTS1>
    {
        #region Private members
        
        /// <summary>
        /// Pastes a POTS1 unit, passing per-line configuration and live control through the shared
        /// telco paste steps.
        /// </summary>
        private readonly CopyPOTS1Line copyLine;

        #endregion

        public PastePOTS1() : base(Manager.POTS1)
        {
            copyLine = new CopyPOTS1Line();
        }

        #region Overridden methods

        /// <summary>
        /// Copy the configuration properties for the passed in line.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected override void CopyLineConfig(POTS1 source, POTS1 target, int lineIndex)
        {
            // Lines are matched by index, so the source and target must have the same line layout;
            // a line that is not a POTS1Line becomes null.
            POTS1Line line = target.Lines[lineIndex] as POTS1Line;
            copyLine.CopyConfig(source.Lines[lineIndex] as POTS1Line, line, target);
        }

        /// <summary>
        /// Copy the live control properties for the passed in line.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected override void CopyLineLiveControl(POTS1 source, POTS1 target, int lineIndex)
        {
            // Only live control values are copied here; configuration is handled apart in
            // CopyLineConfig.
            copyLine.CopyLiveControl(source.Lines[lineIndex] as POTS1Line, target.Lines[lineIndex] as POTS1Line);
        }        

        #endregion
    }
}
