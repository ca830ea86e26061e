/*
 * Copies the four values of a nurse call range record (count, numeric flag, lower and upper bound)
 * onto an existing target. CopyNurseCallFieldMatch uses it for a match's range.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallRangeRecord : CopyBaseEntity<NurseCallRangeRecord>
    {
        public CopyNurseCallRangeRecord() : base()
        {
        }

        public override void Copy(NurseCallRangeRecord source, NurseCallRangeRecord target)
        {
            target.Count = source.Count;
            target.IsNumeric = source.IsNumeric;
            target.Lower = source.Lower;
            target.Upper = source.Upper;
        }

    }
}
