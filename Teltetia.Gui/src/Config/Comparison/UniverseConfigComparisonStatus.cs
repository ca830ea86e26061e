using System.Collections.Generic;
using Teltetia.Gui.Config.Extraction;
using System;

namespace Teltetia.Gui.Config.Comparison
{
    /// <summary>
    /// Class UniverseConfigComparisonStatus.
    /// </summary>
    public class UniverseConfigComparisonStatus
    {
        /// <summary>
        /// The world comparisons
        /// </summary>
        private List<WorldConfigComparisonStatus> _worldComparisons;
        /// <summary>
        /// The paging timeouts import action
        /// </summary>
        private ConfigImportActionTypes _pagingTimeoutsImportAction;
        /// <summary>
        /// The general timeouts import action
        /// </summary>
        private ConfigImportActionTypes _generalTimeoutsImportAction;
        /// <summary>
        /// The audio file comparison
        /// </summary>
        private ConfigComparisonStatus _audioFileComparison;
        /// <summary>
        /// The paging timeouts comparison
        /// </summary>
        private ConfigComparisonStatus _pagingTimeoutsComparison;
        /// <summary>
        /// The general timeouts comparison
        /// </summary>
        private ConfigComparisonStatus _generalTimeoutsComparison;
        /// <summary>
        /// The etap user list comparison
        /// </summary>
        private MS1ConfigFileComparisonStatus _etapUserListComparison;
        /// <summary>
        /// The pin group comparisons
        /// </summary>
        private List<PinGroupConfigComparisonStatus> _pinGroupComparisons;
        /// <summary>
        /// The audio file comparisons
        /// </summary>
        private List<AudioFileConfigComparisonStatus> _audioFileComparisons;

        /// <summary>
        /// Initializes a new instance of the <see cref="UniverseConfigComparisonStatus" /> class.
        /// </summary>
        public UniverseConfigComparisonStatus()
        {
        }

        /// <summary>
        /// Gets or sets the world comparisons.
        /// </summary>
        /// <value>The world comparisons.</value>
        public List<WorldConfigComparisonStatus> WorldComparisons
        {
            get
            {
                // The three comparison lists are created lazily so each reads as empty rather than
                // null.
                if (_worldComparisons == null)
                {
                    _worldComparisons = new List<WorldConfigComparisonStatus>();
                }
                return _worldComparisons;
            }
            set { _worldComparisons = value; }
        }

        /// <summary>
        /// Gets or sets the audio file comparisons.
        /// </summary>
        /// <value>The audio file comparisons.</value>
        public List<AudioFileConfigComparisonStatus> AudioFileComparisons
        {
            get
            {
                if (_audioFileComparisons == null)
                {
                    _audioFileComparisons = new List<AudioFileConfigComparisonStatus>();
                }
                return _audioFileComparisons;
            }
            set { _audioFileComparisons = value; }
        }

        /// <summary>
        /// Gets or sets the pin group comparisons.
        /// </summary>
        /// <value>The pin group comparisons.</value>
        public List<PinGroupConfigComparisonStatus> PinGroupComparisons
        {
            get
            {
                if (_pinGroupComparisons == null)
                {
                    _pinGroupComparisons = new List<PinGroupConfigComparisonStatus>();
                }
                return _pinGroupComparisons;
            }
            set { _pinGroupComparisons = value; }
        }

        /// <summary>
        /// Gets or sets the general timeouts comparison.
        /// </summary>
        /// <value>The general timeouts comparison.</value>
        public ConfigComparisonStatus GeneralTimeoutsComparison
        {
            // The comparison and import-action enums start at value 0 until they are assigned.
            get { return _generalTimeoutsComparison; }
            set { _generalTimeoutsComparison = value; }
        }

        /// <summary>
        /// Gets or sets the paging timeouts comparison.
        /// </summary>
        /// <value>The paging timeouts comparison.</value>
        public ConfigComparisonStatus PagingTimeoutsComparison
        {
            get { return _pagingTimeoutsComparison; }
            set { _pagingTimeoutsComparison = value; }
        }

        /// <summary>
        /// Gets or sets the audio file comparison.
        /// </summary>
        /// <value>The audio file comparison.</value>
        public ConfigComparisonStatus AudioFileComparison
        {
            get { return _audioFileComparison; }
            set { _audioFileComparison = value; }
        }

        /// <summary>
        /// Gets or sets the etap user list comparison.
        /// </summary>
        /// <value>The etap user list comparison.</value>
        public MS1ConfigFileComparisonStatus VTPUserListComparison
        {
            // Exposed as VTPUserListComparison over the _etapUserListComparison field. It is null
            // until assigned.
            get { return _etapUserListComparison; }
            set { _etapUserListComparison = value; }
        }

        /// <summary>
        /// Gets or sets the general timeouts import action.
        /// </summary>
        /// <value>The general timeouts import action.</value>
        public ConfigImportActionTypes GeneralTimeoutsImportAction
        {
            get { return _generalTimeoutsImportAction; }
            set { _generalTimeoutsImportAction = value; }
        }

        /// <summary>
        /// Gets or sets the paging timeouts import action.
        /// </summary>
        /// <value>The paging timeouts import action.</value>
        public ConfigImportActionTypes PagingTimeoutsImportAction
        {
            get { return _pagingTimeoutsImportAction; }
            set { _pagingTimeoutsImportAction = value; }
        }
    }
}
