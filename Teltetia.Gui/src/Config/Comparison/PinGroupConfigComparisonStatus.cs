using Teltetia.Gui.Config.Extraction;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Configuration comparison for pin group configuration
    /// </summary>
    public class PinGroupConfigComparisonStatus
    {

        /// <summary>
        /// The configuration status
        /// </summary>
        private ConfigComparisonStatus _configStatus;
        /// <summary>
        /// The import action
        /// </summary>
        private ConfigImportActionTypes _importAction;
       
        /// <summary>
        /// Gets the comparison status between the local and remote PIn group configurations.
        /// </summary>
        /// <value>The config comparison.</value>
        public ConfigComparisonStatus ConfigComparison
        {
            // There is no constructor. Both values start at their enum default, value 0, until
            // they are assigned.
            get { return _configStatus; }
            set { _configStatus = value; }
        }

        /// <summary>
        /// Gets or sets the action for the local config block in the pin groups configuration indicated by this comparison.
        /// </summary>
        /// <value>The import action.</value>
        public ConfigImportActionTypes ImportAction
        {
            get { return _importAction; }
            set { _importAction = value; }
        }
    }
}
