namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Possible types of scheduler updates.
    /// </summary>
    public enum ScheduleUpdateTypes
    {
        /// <summary>
        /// Update both the schedule and the state of the scheduler.
        /// </summary>
        ScheduleAndSchedulerState,

        /// <summary>
        /// Update just the state of the scheduler.
        /// </summary>
        SchedulerStateOnly
    }
}
