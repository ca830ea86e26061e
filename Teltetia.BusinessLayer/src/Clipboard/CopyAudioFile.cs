/*
 * Copies an AudioFile's name, number, type, relative path and PrimaryKey onto another instance, so
 * the copy keeps the source's key; other copiers here reuse it for nested audio files.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyAudioFile : CopyBaseEntity<AudioFile>
    {
        public CopyAudioFile()
            : base()
        { }

        public override void Copy(AudioFile source, AudioFile target)
        {
            target.Name = source.Name;
            target.AudioFileNo = source.AudioFileNo;
            target.AudioFileType = source.AudioFileType;
            target.FilenameAndRelativePath = source.FilenameAndRelativePath;
            target.PrimaryKey = source.PrimaryKey;
        }
    }
}
