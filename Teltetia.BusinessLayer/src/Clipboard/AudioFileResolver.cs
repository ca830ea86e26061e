/*
 * Maps a pasted audio file to the universe's audio file that has the same filename and relative
 * path.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class AudioFileResolver : UniverseEntityResolver<AudioFile>
    {
        protected override AudioFile Find(AudioFile item)
        {
            return AudioFileManager.FindAudioFileByFilenameAndRelativePath(item.FilenameAndRelativePath);
        }
    }
}
