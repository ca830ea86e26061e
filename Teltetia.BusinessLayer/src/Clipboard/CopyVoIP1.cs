using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Copy the data from the passed in VoIP1 to a new instance.
    /// </summary>
    public class CopyVoIP1 : CopyTelcoDevice<VoIP1>
    {
        #region Private members

        private CopyVoIP1Card copyCard;
        private CopyVoIP1Line copyVoIPLine;
        private CopyTelcoLine copyTelcoLine;

        #endregion

        public CopyVoIP1(VoIP1 source) : base(source, Manager.VoIP1)
        {
            copyCard = new CopyVoIP1Card();
            copyVoIPLine = new CopyVoIP1Line();
            copyTelcoLine = new CopyTelcoLine();
        }

        #region Overridden methods

        /// <summary>
        /// Perform the copy of the passed in data.
        /// </summary>
        /// <param name="target"></param>
        protected override void CopyData(VoIP1 target)
        {
            // Cards go first because the copied lines are built against the target, and PasteVoIP1
            // likewise links each line to a card of the target.
            copyCard.Copy(Source.Cards, target.Cards, target);

            // Clears before adding so the target ends with exactly one copied line per source
            // line, with none left over from before.
            target.Lines.Clear();
            for (int i = 0; i < Source.Lines.Count; i++)
            {
                // A source line that is not a VoIP1Line reaches the copier as null.
                target.Lines.Add(copyVoIPLine.Copy(Source.Lines[i] as VoIP1Line, target));
            }

            // The shared telco data is copied last, after the cards and lines.
            base.CopyData(target);
        } 

        #endregion
    }
}
