/*
 * Attaches a background source to a zone's BackgroundChannels, then raises the generic and
 * background-source added notifications. The static Execute builds the command and runs it at
 * once.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class AddZoneBackgroundSourceCommand : WorldBaseCommand
    {
        private ZoneBackgroundSourceEntity backgroundSource;
        private Zone zone;

        public AddZoneBackgroundSourceCommand(World world, Zone zone, ZoneBackgroundSourceEntity backgroundSource)
            : base(world)
        {
            this.backgroundSource = backgroundSource;
            this.zone = zone;
        }

        public override void Execute()
        {
            // The source is stored on the given zone, not in a world collection, and no World
            // property is assigned here.
            zone.BackgroundChannels.Add(backgroundSource);
            OnEntityAdded(this, backgroundSource);
            ObserverService.OnZoneBackgroundSourceEntityAdded(this, backgroundSource);
        }

        public static void Execute(World world, Zone zone, ZoneBackgroundSourceEntity backgroundSource)
        {
            new AddZoneBackgroundSourceCommand(world, zone, backgroundSource).Execute();
        }

    }
}
