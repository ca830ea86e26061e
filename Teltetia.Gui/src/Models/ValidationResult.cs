namespace Teltetia.Gui.Models
{
    /// <summary>
    /// The overall result of a validation.
    /// </summary>
    public enum ValidationResult
    {
        /// <summary>
        /// The configuration is valid.
        /// </summary>
        Valid = 0,
        /// <summary>
        /// The configuration is valid but has warnings.
        /// </summary>
        ValidWithWarnings,
        /// <summary>
        /// The configuration is invalid.
        /// </summary>
        Invalid
    }
}
