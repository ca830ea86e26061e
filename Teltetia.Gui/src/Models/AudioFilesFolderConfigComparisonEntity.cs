using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// Container for Config Comparison results pertaining to AudioFiles.  Full representation of the AudioFiles comparison status will 
   /// occur through this class and its contained entities
   /// </summary>
   public class AudioFilesFolderConfigComparisonEntity : FolderConfigComparisonEntity
   {
      #region Construction

      /// <summary>
      /// Creates a container used to hold AudioFile comparison results.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual AudioFiles
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public AudioFilesFolderConfigComparisonEntity(ConfigComparisonEntity parent, EntityCommandList commandList)
         : base(Resources.IdAudioFiles, parent, commandList)
      {
      }
      #endregion
   }
}
