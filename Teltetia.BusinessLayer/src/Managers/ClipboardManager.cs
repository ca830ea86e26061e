namespace Teltetia.BusinessLayer.Managers
{
    using Teltetia.BusinessLayer.Clipboard;
    using Teltetia.Core;
    using System.Collections.Generic;

    /// <summary>
    /// UniverseEntity and PasteSpecialItem holder
    /// </summary>
    public static class ClipboardManager
    {
        /// <summary>
        /// The original UniverseEntity.
        /// </summary>
        private static UniverseEntity original;

        /// <summary>
        /// The copy of the original UniverseEntity.
        /// </summary>
        private static UniverseEntity copy;

        /// <summary>
        /// The Paste Special items.
        /// </summary>
        private static List<PasteSpecialItem> pasteItems;

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="originalEntity">The original entity.</param>
        /// <param name="copyEntity">The copy entity.</param>
        public static void SetData(UniverseEntity originalEntity, UniverseEntity copyEntity)
        {
            // This overload leaves the paste special items as they were, so a list from an earlier
            // call stays in place.
            original = originalEntity;
            copy = copyEntity;
        }

        /// <summary>
        /// Sets the data.
        /// </summary>
        /// <param name="originalEntity">The original entity.</param>
        /// <param name="copyEntity">The copy entity.</param>
        /// <param name="pasteSpecialItems">The paste special items.</param>
        public static void SetData(UniverseEntity originalEntity, UniverseEntity copyEntity, List<PasteSpecialItem> pasteSpecialItems)
        {
            original = originalEntity;
            copy = copyEntity;
            pasteItems = pasteSpecialItems;
        }

        /// <summary>
        /// Clears the clipboard and the PasteSpecialItem list.
        /// </summary>
        public static void Clear()
        {
            original = null;
            copy = null;
            if (pasteItems != null)
            {
                // The list is emptied in place, not dropped, so any caller holding PasteItems sees
                // it become empty. PasteItems stays null if it was never set.
                pasteItems.Clear();
            }
        }

        /// <summary>
        /// Gets the paste special items.
        /// </summary>
        public static List<PasteSpecialItem> PasteItems
        {
            get
            {
                return pasteItems;
            }
        }

        /// <summary>
        /// Gets the original.
        /// </summary>
        public static UniverseEntity Original
        {
            get
            {
                return original;
            }
        }

        /// <summary>
        /// Gets the copy.
        /// </summary>
        public static UniverseEntity Copy
        {
            get
            {
                return copy;
            }
        }
    }
}
