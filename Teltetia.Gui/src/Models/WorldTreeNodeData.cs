/*
 * Tree row for a world that shows its name and numeric ID. world must not be null, because both
 * values are read in the base call.
 */
using Teltetia.Core;

namespace Teltetia.Gui.Models
{
    public class WorldTreeNodeData : TreeNodeData
    {
        private readonly World world;

        public WorldTreeNodeData(World world) : base(world.Name, world.Id.ToString())
        {
            this.world = world;
        }

        public World World
        {
            get { return world; }
        }

        /// <summary>
        /// Re-reads the world's ID and notifies only if the text changed.
        /// </summary>
        public void UpdateIdText()
        {
            DeviceIdText = world.Id.ToString();
        }
    }
}
