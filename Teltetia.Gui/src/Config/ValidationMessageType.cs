namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Types of validation messages.
    /// </summary>
    public enum ValidationMessageType
    {
        /// <summary>
        /// No message was defined for this enum.
        /// </summary>
        None = 0,
        /// <summary>
        /// This message is informational.
        /// </summary>
        Message,
        /// <summary>
        /// This message is a warning.
        /// </summary>
        Warning,
        /// <summary>
        /// This message is an error.
        /// </summary>
        Error,
        /// <summary>
        /// This validation item was autocorrected.
        /// </summary>
        Corrected
    }
}
