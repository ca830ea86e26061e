/*
 * Copies a nurse call rule in three stages. First come its paging, preamble, repeat, voice, id and
 * enabled settings. Then its tap transactions and sequence elements go through their own copiers,
 * and finally its zones go into a fresh list. CopyNurseCallGroup calls it for a group's rules.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallRule : CopyBaseEntity<NurseCallRule>
    {
        public CopyNurseCallRule()
            : base()
        {
        }

        public override void Copy(NurseCallRule source, NurseCallRule target)
        {
            target.Name = source.Name;
            target.PageCode = source.PageCode;
            target.PagingPriority = source.PagingPriority;
            target.PlayPreamble = source.PlayPreamble;
            target.AutoRepeatEnabled = source.AutoRepeatEnabled;
            target.RepeatCount = source.RepeatCount;
            target.RepeatIntervalHours = source.RepeatIntervalHours;
            target.RepeatIntervalMinutes = source.RepeatIntervalMinutes;
            target.RepeatIntervalSeconds = source.RepeatIntervalSeconds;
            target.Voice = source.Voice;
            target.RuleId = source.RuleId;
            target.Enabled = source.Enabled;
            // Each nested collection is replaced only when the source has one; a null leaves the
            // target's collection untouched.
            if (source.TapTransactions != null)
            {
                target.TapTransactions = new CopyNurseCallTapTransactionField().Copy(source.TapTransactions);
            }
            if (source.SequenceElements != null)
            {
                target.SequenceElements = new CopyNurseCallSequenceElement().Copy(source.SequenceElements);
            }
            // Zones work differently: the target always gets a new SortedZoneList. A null source
            // therefore gives an empty list, and the two rules never share one list object. The
            // entries themselves are added as they are.
            target.Zones = new SortedZoneList();
            if (source.Zones != null)
            {
                target.Zones.AddRange(source.Zones);
            }
        }
    }
}
