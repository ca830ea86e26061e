using Teltetia.Gui.Config;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Models
{
    /// <summary>
    /// Interface for the config comparison results model.
    /// </summary>
    public interface IValidationResultsModel
    {
        /// <summary>
        /// Is the model loaded?
        /// </summary>
        bool IsModelLoaded { get; }

        /// <summary>
        /// Load the config comparison model.
        /// </summary>
        ValidationEntity LoadValidationModel(List<ValidationMessage> validationMessages);

        /// <summary>
        /// Unload the config comparison model.
        /// </summary>
        void UnloadValidationModel();
    }
}
