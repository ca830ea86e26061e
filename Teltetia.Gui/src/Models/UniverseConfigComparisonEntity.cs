using System;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A generic container for Config Comparison results.  Full representation of an Universe Config Comparison will occur through this
   /// class and its contained entities
   /// </summary>
   public class UniverseConfigComparisonEntity : FolderConfigComparisonEntity
   {
      #region Construction

      /// <summary>
      /// Creates a container used to hold Universe configurations comparison results.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="name">The name displayed to the user in the container's tree view.</param>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public UniverseConfigComparisonEntity(String name, ConfigComparisonEntity parent, EntityCommandList commandList)
         : base(name, parent, commandList)
      {
         // Entities of this kind show the universe icon; the base class gets the display name,
         // parent and context-menu commands, and this constructor only picks the icon.
         ImageIndex = ImageService.GetUniverseImageIndex();
      }
      #endregion
   }
}
