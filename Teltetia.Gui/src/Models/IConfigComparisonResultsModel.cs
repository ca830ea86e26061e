using Teltetia.Gui.Config.Comparison;
using Teltetia.Core;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Interface for the config comparison results model.
    /// </summary>
    public interface IConfigComparisonResultsModel
    {
        /// <summary>
        /// Is the model loaded?
        /// </summary>
        bool IsModelLoaded { get; }

        /// <summary>
        /// Load the config comparison model.
        /// </summary>
        ConfigComparisonEntity LoadConfigComparisonModel(UniverseConfigComparisonStatus configComparisionResults);

        /// <summary>
        /// Unload the config comparison model.
        /// </summary>
        void UnloadConfigComparisonModel();
    }
}
