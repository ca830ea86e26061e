/*
 * Immutable event data pairing a world with the byte id it had before, both fixed by the
 * constructor.
 */
using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer
{
    public class WorldIdChangedEventArgs : EventArgs
    {
        private readonly World world;
        private readonly byte oldId;

        public WorldIdChangedEventArgs(World world, byte oldId)
        {
            this.world = world;
            this.oldId = oldId;
        }

        public World World => world;

        public byte OldId => oldId;
    }
}
