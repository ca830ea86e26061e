/*
 * Copies a POTS1 device through the telco device copier, which is built with Manager.POTS1, and
 * adds line copying. The target's lines are rebuilt from the source's lines before the shared
 * telco data is copied.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPOTS1 : CopyTelcoDevice<POTS1>
    {
        private CopyPOTS1Line copyPOTS1Line;
        private CopyTelcoLine copyTelcoLine;

        public CopyPOTS1(POTS1 source)
            : base(source, Manager.POTS1)
        {
            copyPOTS1Line = new CopyPOTS1Line();
            copyTelcoLine = new CopyTelcoLine();
        }

        /// <summary>
        /// Copies the data of the source to the target.
        /// </summary>
        /// <param name="target">The target.</param>
        protected override void CopyData(POTS1 target)
        {
            // Clearing first replaces the target's lines instead of appending to them. Each source
            // line is cast with as, so a line that is not a POTS1Line reaches the copier as null.
            target.Lines.Clear();
            for (int i = 0; i < this.Source.Lines.Count; i++)
            {
                target.Lines.Add(copyPOTS1Line.Copy(this.Source.Lines[i] as POTS1Line, target));
            }

            base.CopyData(target);
        }
    }
}
