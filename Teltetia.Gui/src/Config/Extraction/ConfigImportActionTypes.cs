namespace Teltetia.Gui.Config.Extraction
{
    /// <summary>
    /// Actions that can be taken when importing a configuration.
    /// </summary>
    public enum ConfigImportActionTypes
    {
        /// <summary>
        /// Do nothing.
        /// </summary>
        NoAction = 0,
        /// <summary>
        /// Import into the project.
        /// </summary>
        ImportIntoProject
    }
}
