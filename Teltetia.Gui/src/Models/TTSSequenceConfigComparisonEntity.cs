using System;
using Teltetia.Gui.Config.Comparison;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
   /// <summary>
   /// A container for Config Comparison results pertaining to the TTS Sequences.  Full representation of the TTS Sequences will occur through this
   /// class and its contained entities
   /// </summary>
   public class TTSSequenceConfigComparisonEntity : WorldMS1ConfigFileConfigComparisonEntity
   {
      /// <summary>
      /// Creates a container used to hold TTS Sequences comparison results.  To date, only TTS Sequences per world is supported.  Provides one
      /// or more ConfigComparisonEntity to act as containers to hold comparison results of
      /// individual configs
      /// </summary>
      /// <param name="parent">The parent of this container entity</param>
      /// <param name="worldComparison">The world comparison status for this world that this VTPUserList is a part of</param>
      /// <param name="comparisonStatus">The comparison state of the config file</param>
      /// <param name="commandList">A list of commands that show in the context menu</param>
      public TTSSequenceConfigComparisonEntity(ConfigComparisonEntity parent, WorldConfigComparisonStatus worldComparison,
        MS1ConfigFileComparisonStatus comparisonStatus, EntityCommandList commandList)
         : base(parent, worldComparison, comparisonStatus, commandList)
      {
         // TTS sequences are scoped to a world, so they use the world-level base.
         ImageIndex = ImageService.GetTTSTemplateImageIndex();
      }

      /// <summary>
      /// Gets the name to be displayed in the tree 
      /// </summary>
      public override String Name
      {
         get
         {
            // The label is a fixed resource string.
            return Resources.IdTTSSequences;
         }

         // Writes are ignored so the resource label always wins.
         protected set
         {
            // Not settable
         }
      }
   }
}
