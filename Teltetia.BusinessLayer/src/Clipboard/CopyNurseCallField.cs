/*
 * Copies a NurseCallField's index and name, and replaces its match list with one produced by
 * CopyNurseCallFieldMatch.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallField : CopyBaseEntity<NurseCallField>
    {
        public CopyNurseCallField() : base()
        {
        }

        public override void Copy(NurseCallField source, NurseCallField target)
        {
            target.Index = source.Index;
            target.Name = source.Name;
            // When the source has no matches, the target keeps whatever Matches it already had.
            if (source.Matches != null)
            {
                target.Matches = new CopyNurseCallFieldMatch().Copy(source.Matches);
            }
        }
    }
}
