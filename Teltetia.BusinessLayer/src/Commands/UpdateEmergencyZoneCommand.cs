using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Updates an emergency zone
    /// </summary>
    public class UpdateEmergencyZoneCommand : BaseCommand
    {
        private EmergencyZone emergencyZone;

        /// <summary>
        /// Initialises a new <see cref="UpdateEmergencyZoneCommand"/>
        /// </summary>
        public UpdateEmergencyZoneCommand(EmergencyZone emergencyZone)
        {
            this.emergencyZone = emergencyZone;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // There is no World dependency; only the update and the observer notification happen.
            OnEntityUpdated(this, emergencyZone, true);

            // notify observers
            ObserverService.OnEmergencyZoneUpdated(this, emergencyZone);
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public static void Execute(EmergencyZone emergencyZone)
        {
            // This is a shortcut for building and running the command in one call.
            new UpdateEmergencyZoneCommand(emergencyZone).Execute();
        }
    }
}
