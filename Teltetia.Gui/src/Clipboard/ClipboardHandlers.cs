using Teltetia.Gui.Services;

namespace Teltetia.Gui.Clipboard
{
    /// <summary>
    /// Handles cut and copy clipboard operations.
    /// </summary>
    public interface ICopyClipboardHandler
    {
        /// <summary>
        /// Each Can flag says whether the matching action may run now, so menu commands can be
        /// enabled or greyed out.
        /// </summary>
        bool CanCut { get; }
        bool CanCopy { get; }
        bool CanSelectAll { get; }
        void Cut();
        void Copy();
        void SelectAll();
    }

    /// <summary>
    /// Handles copying of configuration to the clipboard.
    /// </summary>
    public interface ICopyConfigClipboardHandler
    {
        /// <summary>
        /// Copies configuration data as distinct from ordinary cut and copy.
        /// </summary>
        bool CanCopyConfig { get; }
        void CopyConfig();
    }

    /// <summary>
    /// Handles paste clipboard operations.
    /// </summary>
    public interface IPasteClipboardHandler
    {
        /// <summary>
        /// CanDuplicate is the flag shown for the paste operation.
        /// </summary>
        bool CanDuplicate { get; }
        void Paste();
    }

    /// <summary>
    /// Handles pasting of configuration from the clipboard.
    /// </summary>
    public interface IPasteConfigClipboardHandler
    {
        /// <summary>
        /// Pastes configuration data that CopyConfig placed on the clipboard.
        /// </summary>
        bool CanPasteConfig { get; }
        void PasteConfig();
    }

    /// <summary>
    /// Handles paste special clipboard operations.
    /// </summary>
    public interface IPasteSpecialClipboardHandler
    {
        /// <summary>
        /// PasteSpecial receives the data object to paste.
        /// </summary>
        bool CanPasteSpecial { get; }
        void PasteSpecial(SpecialDataObject sdo);
    }
}
