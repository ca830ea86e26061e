/*
 * Copies a nurse call group's name and id, and replaces its rules with the result of
 * CopyNurseCallRule.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallGroup : CopyBaseEntity<NurseCallGroup>
    {
        public CopyNurseCallGroup() : base()
        {
        }

        public override void Copy(NurseCallGroup source, NurseCallGroup target)
        {
            target.Name = source.Name;
            target.GroupId = source.GroupId;
            // When the source has no rules, the target's rules stay as they were.
            if (source.Rules != null)
            {
                target.Rules = new CopyNurseCallRule().Copy(source.Rules);
            }
        }
    }
}
