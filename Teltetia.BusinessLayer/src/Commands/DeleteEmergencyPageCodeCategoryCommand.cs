using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    /// <summary>
    /// Deletes an emergency page code category
    /// </summary>
    public class DeleteEmergencyPageCodeCategoryCommand : WorldBaseCommand
    {
        private Category emergencyPageCodeCategory;

        /// <summary>
        /// Initialises a new <see cref="DeleteEmergencyPageCodeCategoryCommand"/>
        /// </summary>
        public DeleteEmergencyPageCodeCategoryCommand(World world, Category emergencyPageCodeCategory)
            : base(world)
        {
            this.emergencyPageCodeCategory = emergencyPageCodeCategory;
        }

        /// <summary>
        /// Executes the command.
        /// </summary>
        public override void Execute()
        {
            // Remove returns false when the category is absent, so deleting twice raises no
            // events.
            if (World.EmergencyPageCodeCategories.Remove(emergencyPageCodeCategory))
            {
                // Deletion is reported to the base command before observers are notified.
                OnEntityDeleted(this, emergencyPageCodeCategory);

                // notify observers
                ObserverService.OnEmergencyPageCodeCategoryDeleted(this, emergencyPageCodeCategory);
            }
        }
    }
}
