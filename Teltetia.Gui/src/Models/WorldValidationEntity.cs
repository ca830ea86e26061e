using Teltetia.Core;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A container for validation results pertaining to a world.  Full representation of the world's validation will occur through this
   /// class and its contained entities
   /// </summary>
   public class WorldValidationEntity : FolderValidationEntity
   {
      #region Fields
      private World _world;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold the validation results of a world.
      /// </summary>
      /// <param name="world">The world this entity represents</param>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public WorldValidationEntity(World world, ValidationEntity parent, EntityCommandList commandList)
         : base(world.Name, parent, commandList)
      {
         // The label is taken from world.Name once, in the base call, so a later rename of the
         // world does not update it. A null world throws there.
         World = world;
         ImageIndex = ImageService.GetWorldImageIndex();
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the world this entity represents
      /// </summary>
      public World World
      {
         get { return _world; }
         private set { _world = value; }
      }
      #endregion
   }
}
