/*
 * Copies a nurse call field match (its element, prefix and inverse flag) and gives the target a
 * range record produced by CopyNurseCallRangeRecord.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallFieldMatch : CopyBaseEntity<NurseCallFieldMatch>
    {
        public CopyNurseCallFieldMatch()
            : base()
        {
        }

        public override void Copy(NurseCallFieldMatch source, NurseCallFieldMatch target)
        {
            target.MatchElement = source.MatchElement;
            target.Prefix = source.Prefix;
            target.Inverse = source.Inverse;
            // A null source range leaves the target's existing Range in place instead of clearing
            // it.
            if (source.Range != null)
            {
                target.Range = new CopyNurseCallRangeRecord().Copy(source.Range);
            }
        }
    }
}
