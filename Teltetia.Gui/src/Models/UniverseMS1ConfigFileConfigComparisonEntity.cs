using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A generic container for Config Comparison results.  Full representation of an config comparison pertaining to a ms1 config file will occur through this
   /// class and its contained entities
   /// </summary>
   public abstract class UniverseMS1ConfigFileConfigComparisonEntity : ConfigComparisonEntity
   {
      #region Fields
      /// <summary>
      /// This base is for files shared across the whole universe, not tied to one world or MS1.
      /// </summary>
      protected MS1ConfigFileComparisonStatus _comparisonStatus;
      /// <summary>
      /// The universe-level status, for nodes whose config exists once per universe.
      /// </summary>
      protected UniverseConfigComparisonStatus _universeComparison;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold comparison results of configurations that are part of a universe.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="universeComparison">The comparison state of the universe</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public UniverseMS1ConfigFileConfigComparisonEntity(ConfigComparisonEntity parent, UniverseConfigComparisonStatus universeComparison,
         MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, commandList)
      {
         // Both are stored without validation, and neither can be changed afterwards.
         UniverseComparison = universeComparison;
         MS1ConfigFileComparison = comparisonStatus;
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the comparison state of the universe
      /// </summary>
      public UniverseConfigComparisonStatus UniverseComparison
      {
         // The setter is private; the value is fixed by the constructor.
         get { return _universeComparison; }
         private set { _universeComparison = value; }
      }
      /// <summary>
      /// Gets the comparison state of the ms1 config file 
      /// </summary>
      public MS1ConfigFileComparisonStatus MS1ConfigFileComparison
      {
         // The setter is private; the value is fixed by the constructor.
         get { return _comparisonStatus; }
         private set { _comparisonStatus = value; }
      }
      #endregion
   }
}
