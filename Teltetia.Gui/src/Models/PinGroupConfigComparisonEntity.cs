using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// Container for Config Comparison results pertaining to a project's PinGroups.  Full representation of the station's PinGroup comparison status will 
   /// occur through this class and its contained entities
   /// </summary>
   public class PinGroupConfigComparisonEntity : ConfigComparisonEntity
   {
      #region Fields
      private PinGroupConfigComparisonStatus _pinGroupConfigStatus;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold comparison results of pin group configuration.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="pinGroupComparison">The object containing comparison information about the pin group</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public PinGroupConfigComparisonEntity(ConfigComparisonEntity parent, PinGroupConfigComparisonStatus pinGroupComparison, 
         EntityCommandList commandList)
         : base(parent, commandList)
      {
         // The setter is private, so the pin-group status is fixed at construction.
         PinGroupConfigStatus = pinGroupComparison;
         ImageIndex = ImageService.GetPinGroupsImageIndex();
      }
      #endregion

      #region Overrides
      /// <summary>
      /// Gets the name to be displayed in the tree 
      /// </summary>
      public override String Name
      {
         get
         {
            // Name ignores the status; every pin-group node shows the same resource label.
            return Resources.IdPinGroups;
         }

         // Writes are ignored so the resource label always wins.
         protected set
         {
            // Not settable
         }
      }
      #endregion

      #region Properties
      public PinGroupConfigComparisonStatus PinGroupConfigStatus
      {
         get
         {
            return _pinGroupConfigStatus;
         }
         private set
         {
            _pinGroupConfigStatus = value;
         }
      }
      #endregion
   }
}
