using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Reports a world that defines emergency zones but has no LSI. Returns null when there are no
    /// emergency zones or at least one LSI exists.
    /// </summary>
    public static class ValidationRuleWorldWithEmergencyZonesRequiresLSI
    {
        // Validate the entire world (since the emergency zones are in the world object for the world in which
        // they are defined, while they may be used in other worlds). If a world conains at least one emergency
        // zone, it must also contain an LSI.
        public static ValidationMessage Validate(World world)
        {
            if (world.EmergencyZones.Count > 0)
            {
                if (world.LSIs.Count == 0)
                {
                    return new ValidationMessage(ValidationMessageType.Error, world, 
                        // "Emergency zones require LSI."
                        string.Format(Resources.IdEmergencyZonesRequireA, Resources.IdLSI), null, null);
                }
            }

            return null;
        }
    }
}
