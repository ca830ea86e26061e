/*
 * Exposes a set of PasteContexts flags for a paste implementation.
 */
namespace Teltetia.BusinessLayer.Clipboard
{
    public interface IPasteContext
    {
        PasteContexts Contexts { get; }
    }
}
