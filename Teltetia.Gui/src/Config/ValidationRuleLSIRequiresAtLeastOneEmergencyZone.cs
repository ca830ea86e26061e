using Teltetia.Core;
using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Validation rule to check that a world with LSIs has at least one Emergency Zone.
    /// </summary>
    public static class ValidationRuleLSIRequiresAtLeastOneEmergencyZone
    {
        /// <summary>
        /// Validates the specified world.
        /// </summary>
        /// <param name="world">The world.</param>
        /// <returns>Null if valid, or a validation message if not.</returns>
        public static ValidationMessage Validate(World world)
        {
            // A world with no LSIs never needs an emergency zone.
            if (world.LSIs.Count > 0 && world.EmergencyZones.Count == 0)
            {
                // There are no resolvers, so the report can neither be opened nor auto-corrected.
                return new ValidationMessage(ValidationMessageType.Error,
                                                world,
                                                Resources.IdErrLSIRequiresAtLeastOneEmergencyZone,
                                                null,
                                                null);
            }
            return null;
        }
    }
}
