/*
 * Registers an emergency zone with a world by setting its World back-reference and adding it to
 * World.EmergencyZones. It then raises the generic and zone-specific added notifications, in that
 * order.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class AddEmergencyZoneCommand : WorldBaseCommand
    {
        private readonly EmergencyZone emergencyZone;

        public AddEmergencyZoneCommand(World world, EmergencyZone emergencyZone) : base(world)
        {
            this.emergencyZone = emergencyZone;
        }

        public override void Execute()
        {
            emergencyZone.World = World;
            World.EmergencyZones.Add(emergencyZone);
            OnEntityAdded(this, emergencyZone);
            ObserverService.OnEmergencyZoneAdded(this, emergencyZone);
        }


    }
}
