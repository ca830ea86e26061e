using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Matches emergency zones by ID and re-links their category by name.
    /// </summary>
    public class EmergencyZoneResolver : WorldEntityResolver<EmergencyZone>
    {
        protected override EmergencyZone Find(EmergencyZone item, World world)
        {
            // Find by ID.
            return world.FindEmergencyZoneById(item.Id);
        }

        public override EmergencyZone Resolve(EmergencyZone item, World targetWorld)
        {
            EmergencyZone targetZone = base.Resolve(item, targetWorld);
            if (targetZone != null && item.Category != null)
            {
                // The category comes from the source item's category name. If no match is found,
                // it becomes null.
                targetZone.Category = targetWorld.FindEmergencyZoneCategoryByName(item.Category.Name);
                // We dont need to reset it to zero, since the old zone must have ben zero. also the 0 zone does not have a world.
            }

            return targetZone;
        }
    }
}
