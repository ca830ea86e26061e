namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Defines the valid combinations of message box buttons.
    /// </summary>
    [System.Flags]
    public enum StandardButtons
    {
        /// <summary>
        /// The message box displays an OK button.
        /// </summary>
        Ok = 1,

        /// <summary>
        /// The message box displays a Cancel button.
        /// </summary>
        Cancel = 2,

        /// <summary>
        /// The message box displays a Apply button.
        /// </summary>
        Apply = 4,

        /// <summary>
        /// The message box displays a Help button.
        /// </summary>
        Help = 8,

        /// <summary>
        /// The message box displays OK and Cancel buttons.
        /// </summary>
        OkCancel = Ok | Cancel,

        /// <summary>
        /// The message box displays OK, Apply and Cancel buttons.
        /// </summary>
        OkCancelApply = Ok | Cancel | Apply,

        /// <summary>
        /// The message box displays OK, Cancel and Help buttons.
        /// </summary>
        OkCancelHelp = Ok | Cancel | Help,

        /// <summary>
        /// The message box displays all buttons.
        /// </summary>
        All = Ok | Cancel | Apply | Help
    }
}
