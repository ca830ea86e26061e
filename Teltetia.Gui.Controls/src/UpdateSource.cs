namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Defines the method that actually triggered an update event.
    /// </summary>
    public enum UpdateSource
    {
        /// <summary>
        /// Identifies which input path raised an update, so handlers can react differently.
        /// </summary>
        None,
        ValueSet,
        NumericUpDown,
        MouseMoved
    }
}
