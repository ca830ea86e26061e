using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Updates a <see cref="Zone"/>
    /// </summary>
    public class UpdateZoneCommand : BaseCommand
    {
        private Zone zone;

        /// <summary>
        /// Initialises a new <see cref="UpdateZoneCommand"/>
        /// </summary>
        public UpdateZoneCommand(Zone zone)
        {
            this.zone = zone;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // This only reports the update and notifies observers; no dependent references are
            // adjusted.
            OnEntityUpdated(this, zone, true);

            // notify observers
            ObserverService.OnZoneUpdated(this, zone);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(Zone zone)
        {
            // This is a shortcut for building and running the command in one call.
            new UpdateZoneCommand(zone).Execute();
        }
    }
}
