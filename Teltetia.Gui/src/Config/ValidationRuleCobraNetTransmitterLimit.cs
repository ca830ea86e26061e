/*
 * Turns the CobraNet transmitter-limit flag from a world's compiled network audio resources into
 * one Error message on that world. It returns null when the limit was not exceeded, so callers
 * must handle a null result.
 */
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public static class ValidationRuleCobraNetTransmitterLimit
    {
        #region Public Methods

        public static ValidationMessage ValidateNumberOfActiveTransmittersInTheWorld(ResultsOfNetworkAudioResourceCompilation resultsOfNetworkAudioResourceCompilationForWorld)
        {
            if (resultsOfNetworkAudioResourceCompilationForWorld.CobraNetNetworkTransmitterLimitBeenExceeded)
            {
                return (new ValidationMessage(ValidationMessageType.Error, resultsOfNetworkAudioResourceCompilationForWorld.World, Resources.IdNumberOfActiveTransmittersExceededLimit));
            }
            return null;
        }

        #endregion Public Methods
    }
}
