/*
 * Base for commands that act within a single world, keeping that world for subclasses such as
 * DeleteZoneCommand.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
   public class WorldBaseCommand : BaseCommand
   {
        private World world;

        public WorldBaseCommand(World world)
        {
            this.world = world;
        }

        public World World { get { return this.world; } set { this.world = value; } }
   }
}
