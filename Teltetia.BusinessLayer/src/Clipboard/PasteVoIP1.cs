using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Handle pasting of <see cref="VoIP1"/> data.
    /// </summary>
    public class PasteVoIP1 : PasteTelcoDevice<VoIP1>
    {
        #region Private members
        
        private readonly CopyVoIP1Card copyCard;
        private readonly CopyVoIP1Line copyLine;

        #endregion

        public PasteVoIP1() : base(Manager.VoIP1)
        {
            copyCard = new CopyVoIP1Card();
            copyLine = new CopyVoIP1Line();
        }

        #region Overridden methods

        /// <summary>
        /// Copy the card configuration property for the passed in line.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="cardIndex"></param>
        protected override void CopyCardConfig(VoIP1 source, VoIP1 target, int cardIndex)
        {
            copyCard.Copy(source.Cards[cardIndex], target.Cards[cardIndex], target);
        }

        /// <summary>
        /// Copy the configuration properties for the passed in line.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected override void CopyLineConfig(VoIP1 source, VoIP1 target, int lineIndex)
        {
            VoIP1Line line = target.Lines[lineIndex] as VoIP1Line;
            copyLine.CopyConfig(source.Lines[lineIndex] as VoIP1Line, line, target);

            // Two lines per card: lines 0 and 1 go to card 0, lines 2 and 3 to card 1. This link
            // must be set after CopyConfig so the line points to the target's card, which
            // CopyCardConfig has already filled.
            int cardIndex = lineIndex / 2;
            line.VoIPCard = target.Cards[cardIndex];
        }

        /// <summary>
        /// Copy the live control properties for the passed in line.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        /// <param name="lineIndex"></param>
        protected override void CopyLineLiveControl(VoIP1 source, VoIP1 target, int lineIndex)
        {
            // Indexes must line up between source and target; a line that is not a VoIP1Line
            // becomes null.
            copyLine.CopyLiveControl(source.Lines[lineIndex] as VoIP1Line, target.Lines[lineIndex] as VoIP1Line);
        } 

        #endregion
    }
}
