/*
 * Copies a page-code audio entry's name and order, plus a copy of its AudioFile when there is one.
 * That copy is made by a CopyAudioFile held for the copier's lifetime.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyPageCodeAudioFile : CopyBaseEntity<PageCodeAudioFile>
    {
        private CopyAudioFile copyAudioFile;

        public CopyPageCodeAudioFile()
            : base()
        {
            copyAudioFile = new CopyAudioFile();
        }

        public override void Copy(PageCodeAudioFile source, PageCodeAudioFile target)
        {
            target.Name = source.Name;
            target.Order = source.Order;

            // If the source file is null, the target keeps whatever AudioFile it already had.
            if(source.AudioFile != null)
            {
                target.AudioFile = copyAudioFile.Copy(source.AudioFile);
            }
        }
    }
}
