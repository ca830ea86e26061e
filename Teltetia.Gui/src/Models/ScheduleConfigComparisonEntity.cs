using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A container for Config Comparison results pertaining to the MS1 Schedule.  Full representation of the MS1 Schedule will occur through this
   /// class and its contained entities
   /// </summary>
   public class ScheduleConfigComparisonEntity : WorldMS1ConfigFileConfigComparisonEntity
   {
      #region Construction

      /// <summary>
      /// Creates a container used to hold MS1 Schedule comparison results.  To date, only a schedule per ms1 is supported .  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="worldComparison">The comparison state of the universe</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public ScheduleConfigComparisonEntity(ConfigComparisonEntity parent, WorldConfigComparisonStatus worldComparison,
        MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, worldComparison, comparisonStatus, commandList)
      {
         // The schedule is scoped to a world, so it derives from the world-level base and carries
         // only a world status.
         ImageIndex = ImageService.GetSchedulerImageIndex();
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
            // The tree label is a fixed resource string, so every schedule node shows the same
            // name.
            return Resources.IdSchedule;
         }

         // This is left empty on purpose: the name comes from resources, and any value assigned
         // through the base is thrown away.
         protected set
         {
            // Not settable
         }
      }
      #endregion
   }


}
