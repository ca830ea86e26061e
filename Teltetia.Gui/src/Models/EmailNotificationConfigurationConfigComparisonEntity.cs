using System;
using Teltetia.Resource;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// The comparison state of an ms1's configuration settings pertaining to email notification.
   /// </summary>
   public class EmailNotificationConfigurationConfigComparisonEntity : MS1ConfigFileConfigComparisonEntity
   {
      /// <summary>
      /// Creates a comparison entity for an ms1's email notification configuration
      /// </summary>
      /// <param name="parent">The parent ms1 entity</param>
      /// <param name="ms1Comparison">The comparison status for the ms1 this entity is a part of</param>
      /// <param name="comparisonStatus">The comparison status for the configuration this entity represents</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public EmailNotificationConfigurationConfigComparisonEntity(ConfigComparisonEntity parent,
         MS1ConfigComparisonStatus ms1Comparison, MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, ms1Comparison, comparisonStatus, commandList)
      {
         // Email notification settings are per MS1, so they take the MS1-scoped base.
         ImageIndex = ImageService.GetEmailNotificationImageIndex();
      }
      /// <summary>
      /// Gets the name to be displayed in the tree
      /// </summary>
      public override String Name
      {
         get
         {
            // The label is a fixed resource string.
            return Resources.IdEmailNotificationConfiguration;
         }

         // Writes are ignored; the label cannot be changed.
         protected set
         {
            // Not settable
         }
      }
   }
}
