namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Progress changed handler for a command.
    /// </summary>
    /// <param name="sender">The command that fired the event.</param>
    /// <param name="progress">Percent complete.</param>
    /// <param name="message">The status message.</param>
    /// <param name="state">The state of the command.</param>
    public delegate void CommandProgressChangedEventHandler(object sender, int progress, string message, CommandStates state);

    /// <summary>
    /// The possible states of a command.
    /// </summary>
    public enum CommandStates
    {
        /// <summary>
        /// The command has been initialised.
        /// </summary>
        Initialised = 0,
        /// <summary>
        /// The command is running.
        /// </summary>
        Running,
        /// <summary>
        /// The command failed.
        /// </summary>
        Failed,
        /// <summary>
        /// The command has finished.
        /// </summary>
        Finished
    }
}
