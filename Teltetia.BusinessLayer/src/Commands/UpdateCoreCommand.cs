/*
 * Runs one entity-updated notification for a universe entity as a command. The static Execute
 * builds and runs one in a single call, and its config-change flag defaults to true.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class UpdateCoreCommand : BaseCommand
    {
        private UniverseEntity universeEntity;
        /// <summary>
        /// Passed through to OnEntityUpdated to say whether the update counts as a configuration
        /// change.
        /// </summary>
        private bool configChangeMade;

        public UpdateCoreCommand(UniverseEntity universeEntity, bool configChangeMade)
        {
            this.universeEntity = universeEntity;
            this.configChangeMade = configChangeMade;
        }

        public override void Execute()
        {
            OnEntityUpdated(this, this.universeEntity, this.configChangeMade);
        }

        public static void Execute(UniverseEntity universeEntity, bool configChangeMade = true)
        {
            new UpdateCoreCommand(universeEntity, configChangeMade).Execute();
        }
    }
}
