/*
 * Applies edited world settings as a command. Execute copies Name, Description and Id onto the
 * wrapped World, then passes it to UpdateCoreCommand.Execute with true. Set all three properties
 * before Execute, because it overwrites the world's values unconditionally, even with null or 0.
 */
using Teltetia.BusinessLayer.Commands;
using Teltetia.Core;
using Teltetia.Framework;

namespace Teltetia.Gui.Commands
{
    public class UpdatableWorld : ICommand
    {
        private World mWorld;

        public World World
        {
            get { return mWorld; }
        }

        public string Name { get; set; }

        public string Description { get; set; }

        public byte Id { get; set; }

        public UpdatableWorld(string text, World world)
        {
            mWorld = world;
        }

        #region ICommand Members

        public void Execute()
        {
            mWorld.Name = Name;
            mWorld.Description = Description;
            mWorld.Id = Id;

            UpdateCoreCommand.Execute(mWorld, true);
        }

        #endregion ICommand Members
    }
}
