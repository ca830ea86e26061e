/*
 * Paste operations for one BaseEntity type: paste a source into a World, test whether pasting is
 * allowed in a context, and apply paste-special items, either whole or for one line.
 */
using Teltetia.Core;
using System.Collections.Generic;

namespace Teltetia.BusinessLayer.Clipboard
{
    public interface IPasteEntity<T> : IPasteContext where T : BaseEntity
    {
        T Paste(T source, World targetWorld);

        bool CanPaste(T source, T target, PasteContexts pasteContext);

        void PasteSpecial(List<PasteSpecialItem> pasteSpecialItems, T source, T target, PasteContexts pasteContext);

        void PasteSpecialLine(List<PasteSpecialItem> pasteSpecialItems, T source, T target, PasteContexts pasteContext, int lineNumber);
    }
}
