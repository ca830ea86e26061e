using Teltetia.Gui.Config.Extraction;
using System;
using Teltetia.Network.Time;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Class MS1ConfigFileComparisonStatus. Comparison status for an arbitrary Multi Stream 1 config file.
    /// </summary>
    public class MS1ConfigFileComparisonStatus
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
        /// Initializes a new instance of the <see cref="MS1ConfigFileComparisonStatus" /> class.
        /// </summary>
        /// <param name="configStatus">The configuration status.</param>
        /// <param name="importAction">The import action.</param>
        public MS1ConfigFileComparisonStatus(ConfigComparisonStatus configStatus, ConfigImportActionTypes importAction)
            : this(configStatus, importAction, KermitTime.TheEpoch)
        {
        }

        /// <summary>
        /// The date of generation
        /// </summary>
        private DateTime _dateOfGeneration = KermitTime.TheEpoch;

        /// <summary>
        /// Initializes a new instance of the <see cref="MS1ConfigFileComparisonStatus" /> class.
        /// </summary>
        /// <param name="configStatus">The configuration status.</param>
        /// <param name="importAction">The import action.</param>
        /// <param name="dateOfGeneration">The date of generation.</param>
        public MS1ConfigFileComparisonStatus(ConfigComparisonStatus configStatus, ConfigImportActionTypes importAction, DateTime dateOfGeneration)
        {
            // The two-argument form passes KermitTime.TheEpoch, so DateOfGeneration equals that
            // value when no date was given. The field initializer uses the same value.
            Status = configStatus;
            ImportAction = importAction;
            DateOfGeneration = dateOfGeneration;
        }

        /// <summary>
        /// Gets or sets the date of generation.
        /// </summary>
        /// <value>The date of generation.</value>
        public DateTime DateOfGeneration
        {
            get { return _dateOfGeneration; }
            private set { _dateOfGeneration = value; }
        }

        /// <summary>
        /// Gets or sets the status of this comparison.
        /// </summary>
        /// <value>The status.</value>
        public ConfigComparisonStatus Status
        {
            // Status and DateOfGeneration are fixed after construction. Only ImportAction has a
            // public setter.
            get { return _configStatus; }
            private set { _configStatus = value; }
        }

        /// <summary>
        /// Gets or sets the import action to be taken.
        /// </summary>
        /// <value>The import action.</value>
        public ConfigImportActionTypes ImportAction
        {
            get { return _importAction; }
            set { _importAction = value; }
        }
    }
}
