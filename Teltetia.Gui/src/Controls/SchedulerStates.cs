namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A value indicating the state of the scheduler
    /// </summary>
    public enum SchedulerStates
    {
        /// <summary>
        /// Unknown covers the time before the scheduler state has been read.
        /// </summary>
        Unknown,
        Enabled,
        Disabled
    }

}
