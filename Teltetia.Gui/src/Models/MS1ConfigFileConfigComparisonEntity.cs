using System;
using Teltetia.Gui.Config.Comparison;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A generic container for Config Comparison results.  Full representation of an config comparison pertaining to an ms1 config file will occur through this
   /// class and its contained entities
   /// </summary>
   public abstract class MS1ConfigFileConfigComparisonEntity : ConfigComparisonEntity
   {
      #region Fields
      /// <summary>
      /// Unlike the world- and universe-scoped bases, this file status sits under an MS1 device
      /// status.
      /// </summary>
      protected MS1ConfigFileComparisonStatus _comparisonStatus;
      /// <summary>
      /// The device-level status, kept so that per-device config nodes can reach the comparison of
      /// the MS1 they belong to.
      /// </summary>
      protected MS1ConfigComparisonStatus _ms1Comparison;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold comparison results of ms1 configurations.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="ms1ConfigComparisonStatus">The comparison state of the ms1</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public MS1ConfigFileConfigComparisonEntity(ConfigComparisonEntity parent, MS1ConfigComparisonStatus ms1ConfigComparisonStatus, MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, commandList)
      {
         // Both statuses are stored exactly as passed; a null status is not rejected.
         MS1Comparison = ms1ConfigComparisonStatus;
         MS1ConfigFileComparison = comparisonStatus;
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets the comparison state of the ms1
      /// </summary>
      public MS1ConfigComparisonStatus MS1Comparison
      {
         // Read-only from outside; it is set once, from the constructor.
         get { return _ms1Comparison; }
         private set { _ms1Comparison = value; }
      }
      /// <summary>
      /// Gets the comparison state of the ms1 config file 
      /// </summary>
      public MS1ConfigFileComparisonStatus MS1ConfigFileComparison
      {
         // Read-only from outside; it is set once, from the constructor.
         get { return _comparisonStatus; }
         private set { _comparisonStatus = value; }
      }
      #endregion
   }
}
