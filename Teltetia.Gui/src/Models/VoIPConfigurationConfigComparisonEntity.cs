using System;
using Teltetia.Resource;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// The comparison state of an ms1's configuration settings pertaining to VoIP
   /// </summary>
   public class VoIPConfigurationConfigComparisonEntity : MS1ConfigFileConfigComparisonEntity
   {
      /// <summary>
      /// Creates a comparison entity for an ms1's voip configuration
      /// </summary>
      /// <param name="parent">The parent ms1 entity</param>
      /// <param name="ms1Comparison">The comparison status for the ms1 this entity is a part of</param>
      /// <param name="comparisonStatus">The comparison status for the configuration this entity represents</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public VoIPConfigurationConfigComparisonEntity(ConfigComparisonEntity parent,
         MS1ConfigComparisonStatus ms1Comparison, MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList) : 
         base(parent, ms1Comparison, comparisonStatus, commandList)
      {
         // VoIP settings belong to one MS1, so this entity derives from the MS1-scoped base and
         // not the world-scoped one.
         ImageIndex = ImageService.GetVOIPImageIndex();
      }

      /// <summary>
      /// Gets the name to be displayed in the tree 
      /// </summary>
      public override String Name
      {
         get
         {
            // The label is a fixed resource string; it does not come from the compared data.
            return Resources.IdVoIPConfiguration;
         }

         // Assignments are ignored so the label always stays the resource string.
         protected set
         {
            // Not settable
         }
      }
   }
}
