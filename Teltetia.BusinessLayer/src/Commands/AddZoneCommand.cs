/*
 * Adds a zone to a world. It sets the zone's World, appends the zone to World.Zones, then raises
 * the generic and zone-added notifications in that order.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class AddZoneCommand : WorldBaseCommand
    {
        private Zone zone;

        public AddZoneCommand(World world, Zone zone) : base(world)
        {
            this.zone = zone;
        }

        public override void Execute()
        {
            zone.World = World;
            World.Zones.Add(zone);
            OnEntityAdded(this, zone);
            ObserverService.OnZoneAdded(this, zone);
        }


    }
}
