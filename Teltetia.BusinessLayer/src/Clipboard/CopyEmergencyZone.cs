/*
 * Copies an emergency zone's Id, name, description, phased evacuation delay and default state onto
 * another zone.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmergencyZone : CopyBaseEntity<EmergencyZone>
    {
        public override void Copy(EmergencyZone source, EmergencyZone target)
        {
            target.Id = source.Id;
            target.Name = source.Name;
            target.Description = source.Description;
            target.PhasedEvacDelay = source.PhasedEvacDelay;
            target.DefaultEmergencyState = source.DefaultEmergencyState;

            // The category is copied to a new object only when the source has one. A null source
            // category leaves the target's category unchanged.
            if (source.Category != null)
            {
                target.Category = new CopyCategory().Copy(source.Category);
            } 
        }               
    }
}
