namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Enumerations that describe the name of the project file.
    /// </summary>
    public enum DatabaseName
    {
        /// <summary>
        /// The project file name.
        /// </summary>
        Teltetia = 0,
        /// <summary>
        /// The security file name.
        /// </summary>
        Security,
        /// <summary>
        /// The log service file name.
        /// </summary>
        LogService
    }
}
