/*
 * Copies an AutoRepeat's repetition settings from a source onto an existing target, including the
 * minimum and maximum bounds and the flags that say which values may be edited.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyAutoRepeat : CopyBaseEntity<AutoRepeat>
    {
        public CopyAutoRepeat()
            : base()
        {
        }

        /// <summary>
        /// Limits and edit permissions travel with the values, so the target gets the source's
        /// count and interval together with the bounds they were chosen within. No range check is
        /// made here.
        /// </summary>
        public override void Copy(AutoRepeat source, AutoRepeat target)
        {
            target.Enabled = source.Enabled;
            target.RepetitionInterval = source.RepetitionInterval;
            target.RepetitionCount = source.RepetitionCount;
            target.IsInfinitePlayback = source.IsInfinitePlayback;
            target.AllowInfinitePlayback = source.AllowInfinitePlayback;
            target.CanModifyRepetitionCount = source.CanModifyRepetitionCount;
            target.CanModifyRepetitionInterval = source.CanModifyRepetitionInterval;
            target.IsRepetitionIntervalSecondBased = source.IsRepetitionIntervalSecondBased;
            target.MinimumRepetitionCount = source.MinimumRepetitionCount;
            target.MaximumRepetitionCount = source.MaximumRepetitionCount;
            target.MinimumRepetitionInterval = source.MinimumRepetitionInterval;
            target.MaximumRepetitionInterval = source.MaximumRepetitionInterval;
        }
    }
}
