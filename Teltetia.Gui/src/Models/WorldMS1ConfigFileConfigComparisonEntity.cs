using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A generic container for Config Comparison results.  Full representation of an config comparison pertaining to a world's ms1 config file will occur through this
   /// class and its contained entities
   /// </summary>
   public abstract class WorldMS1ConfigFileConfigComparisonEntity : ConfigComparisonEntity
   {
      #region Fields
      /// <summary>
      /// The same config-file status is held by the sibling base classes too; subclasses read it
      /// through MS1ConfigFileComparison.
      /// </summary>
      protected MS1ConfigFileComparisonStatus _comparisonStatus;
      /// <summary>
      /// The world-level status, kept so that nodes scoped to a world can reach the comparison of
      /// the world that owns them.
      /// </summary>
      protected WorldConfigComparisonStatus _worldComparison;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold comparison results of configurations that are part of a world.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="worldComparison">The comparison state of the universe</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public WorldMS1ConfigFileConfigComparisonEntity(ConfigComparisonEntity parent, WorldConfigComparisonStatus worldComparison, MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, commandList)
      {
         // Both statuses are stored exactly as passed, null included; no check is made here.
         WorldComparison = worldComparison;
         MS1ConfigFileComparison = comparisonStatus;
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the comparison state of the world
      /// </summary>
      public WorldConfigComparisonStatus WorldComparison
      {
         // The setter is private, so the world status is fixed once the constructor has run.
         get { return _worldComparison; }
         private set { _worldComparison = value; }
      }
      /// <summary>
      /// Gets the comparison state of the ms1 config file 
      /// </summary>
      public MS1ConfigFileComparisonStatus MS1ConfigFileComparison
      {
         // The setter is private, so the file status cannot be swapped after construction.
         get { return _comparisonStatus; }
         private set { _comparisonStatus = value; }
      }
      #endregion
   }
}
