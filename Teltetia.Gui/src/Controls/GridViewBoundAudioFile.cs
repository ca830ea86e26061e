/*
 * Holds one grid row's values: a position, display text and length strings, and the
 * AudioFileElement they describe, all settable after construction.
 */
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public class GridViewBoundAudioFile
    {
        public int Position { get; set; }
        public string AudioFileText { get; set; }
        /// <summary>
        /// The length is stored as already formatted text, not a number.
        /// </summary>
        public string AudioFileLength { get; set; }
        public AudioFileElement AudioFileElement { get; set; }

        /// <summary>
        /// Assigns each argument unchecked, so nulls pass straight through.
        /// </summary>
        public GridViewBoundAudioFile(int position, string audioFileText, string audioFileLength,
            AudioFileElement audioFileElement)
        {
            Position = position;
            AudioFileText = audioFileText;
            AudioFileLength = audioFileLength;
            AudioFileElement = audioFileElement;
        }
    }
}
