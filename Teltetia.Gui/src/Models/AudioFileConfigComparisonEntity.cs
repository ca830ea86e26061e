using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// Container for Config Comparison results pertaining an AudioFile for a given project.  Full representation of the AudioFile's comparison status will 
   /// occur through this class and its contained entities
   /// </summary>
   public class AudioFileConfigComparisonEntity : ConfigComparisonEntity
   {
      #region Fields
      /// <summary>
      /// This holds the per-file comparison result, and Name is read from it.
      /// </summary>
      private AudioFileConfigComparisonStatus _audioFileConfigStatus;
      #endregion

      #region Construction

      /// <summary>
      /// Creates a container used to hold comparison results of an AudioFile configuration.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="audioFileConfigStatus">The audio file config comparison status object.</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public AudioFileConfigComparisonEntity(ConfigComparisonEntity parent, AudioFileConfigComparisonStatus audioFileConfigStatus,
         EntityCommandList commandList)
         : base(parent, commandList)
      {
         // This must be set before Name is read, because the Name getter dereferences it.
         AudioFileConfigStatus = audioFileConfigStatus;
         // Unlike the MS1 and world entities, an audio file is not tied to a parent status here;
         // it carries only its own status.
         ImageIndex = ImageService.GetAudioFileImageIndex();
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
            // The label is the file's relative path, which tells apart same-named files in
            // different folders. It throws if the status is null.
            return AudioFileConfigStatus.AudioFileNameAndRelativePath;
         }

         // Writes are ignored; the name always follows AudioFileConfigStatus.
         protected set
         {
            // Not settable
         }
      }
      #endregion

      #region Properties
      /// <summary>
      /// Gets or sets the object that represents the comparison results
      /// of the AudioFile represented by this entity.
      /// </summary>
      public AudioFileConfigComparisonStatus AudioFileConfigStatus
      {
         get
         {
            return _audioFileConfigStatus;
         }
         // The setter is public, so the status can be replaced; the tree label then changes with
         // it.
         set
         {
            _audioFileConfigStatus = value;
         }
      }
      #endregion
   }
}
