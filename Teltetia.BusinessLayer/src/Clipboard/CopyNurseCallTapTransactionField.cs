/*
 * Copies a NurseCallTapTransaction's index and replaces its field list with the result of
 * CopyNurseCallField.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNurseCallTapTransactionField : CopyBaseEntity<NurseCallTapTransaction>
    {
        public CopyNurseCallTapTransactionField() : base()
        {
        }

        public override void Copy(NurseCallTapTransaction source, NurseCallTapTransaction target)
        {
            target.Index = source.Index;
            // A null Fields on the source keeps the target's current fields.
            if (source.Fields != null)
            {
                target.Fields = new CopyNurseCallField().Copy(source.Fields);
            }
        }
    }
}
