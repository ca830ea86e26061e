namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// A command that can be executed.
    /// </summary>
    public interface ICommand
    {
        /// <summary>
        /// Execute the command.
        /// </summary>
        void Execute();
    }

    /// <summary>
    /// An object that holds a command.
    /// </summary>
    public interface ICommandHolder
    {
        /// <summary>
        /// The held command.
        /// </summary>
        ICommand Command { get; set; }
    }
}
