/*
 * Attaches an emergency page code category to a world. Execute first points the category at the
 * world, then appends it to the world's EmergencyPageCodeCategories, and only then raises the
 * generic entity-added notification followed by the category-added one.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Commands
{
    public class AddEmergencyPageCodeCategoryCommand : WorldBaseCommand
    {
        private Category emergencyPageCodeCategory;

        public AddEmergencyPageCodeCategoryCommand(World world, Category emergencyPageCodeCategory) : base(world)
        {
            this.emergencyPageCodeCategory = emergencyPageCodeCategory;
        }

        public override void Execute()
        {
            emergencyPageCodeCategory.World = World;
            World.EmergencyPageCodeCategories.Add(emergencyPageCodeCategory);
            OnEntityAdded(this, emergencyPageCodeCategory);
            ObserverService.OnEmergencyPageCodeCategoryAdded(this, emergencyPageCodeCategory);
        }
    }
}
