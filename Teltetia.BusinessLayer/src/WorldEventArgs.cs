/*
 * Event data carrying one World, which can be set after construction and is null when the
 * parameterless constructor is used.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class WorldEventArgs : EventArgs
    {
        private World world;

        public WorldEventArgs()
        {
        }
		
        public WorldEventArgs(World world)
        {
            this.world = world;
        }
        public World World
        {
            get { return world; }
            set { world = value; }
        }
    }
}
