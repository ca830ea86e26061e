using System;
using Teltetia.Gui.Services;
using Teltetia.Resource;
using Teltetia.Gui.Config.Comparison;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A container for Config Comparison results pertaining to a device MS1.  Full representation of an device's comparison will occur through this
   /// class and its contained entities
   /// </summary>
   public class MS1ConfigComparisonEntity : DeviceConfigComparisonEntity
   {
      #region Construction

      /// <summary>
      /// Creates a container used to hold devices comparison results.  Can contains one
      /// or more DeviceConfigComparisonEntity
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="ms1configStatus">The comparison results for this MS1's configuration</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public MS1ConfigComparisonEntity(ConfigComparisonEntity parent, MS1ConfigComparisonStatus ms1configStatus, EntityCommandList commandList)
         : base(parent, ms1configStatus, commandList)
      {
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets/sets the comparison results for this MS1's configuration.
      /// </summary>
      public MS1ConfigComparisonStatus MS1ConfigStatus
      {
         // This is a typed view over the base DeviceConfigStatus. It yields null if the stored
         // status is some other device-status type.
         get { return DeviceConfigStatus as MS1ConfigComparisonStatus; }
         // Writing here replaces the base device status, so the two properties always refer to the
         // same object.
         set { DeviceConfigStatus = value; }
      }

      #endregion
   }
}
