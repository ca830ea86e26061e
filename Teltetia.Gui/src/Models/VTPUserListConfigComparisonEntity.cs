using System;
using System.Collections.Generic;
using Teltetia.Resource;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A container for Config Comparison results pertaining to the VTP User List.  Full representation of the VTP User List will occur through this
   /// class and its contained entities
   /// </summary>
   public class VTPUserListConfigComparisonEntity : UniverseMS1ConfigFileConfigComparisonEntity
   {
      /// <summary>
      /// Creates a container used to hold VTP User List comparison results.  To date, only a single VTP User List per Universe is supported.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="universeComparison">The universe comparison status for this world that this VTPUserList is a part of</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public VTPUserListConfigComparisonEntity(ConfigComparisonEntity parent, UniverseConfigComparisonStatus universeComparison,
        MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, universeComparison, comparisonStatus, commandList)
      {
         // VTP users are held once per universe, so this uses the universe-scoped base.
         ImageIndex = ImageService.GetVTPUsersImageIndex();
      }

      /// <summary>
      /// Gets the name to be displayed in the tree 
      /// </summary>
      public override String Name
      {
         get
         {
            // The label comes from the IdEtapUsers resource.
            return Resources.IdEtapUsers;
         }

         // Writes are ignored; the label is fixed.
         protected set
         {
            // Not settable
         }
      }
   }
}
