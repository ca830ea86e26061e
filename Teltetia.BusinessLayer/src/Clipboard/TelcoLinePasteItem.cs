/*
 * Carries telco lines and a card quantity for paste-special. Unlike the emergency item, it keeps
 * the caller's list object itself, so changes to that list are visible through TelcoLines.
 */
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class TelcoLinePasteItem : PasteSpecialItem
    {
        private readonly List<TelcoLine> telcoLines;
        private readonly int cardsQty;

        public TelcoLinePasteItem(List<TelcoLine> telcoLines, int cardsQty)
        {
            this.telcoLines = telcoLines;
            this.cardsQty = cardsQty;
        }

        public List<TelcoLine> TelcoLines
        {
            get { return telcoLines; }
        }

        public int CardsQty
        {
            get { return cardsQty; }
        }
    }
}
