/*
 * Copies a VTP audio entry's name and order, plus a copy of its AudioFile when there is one. That
 * copy is made by a readonly CopyAudioFile created once per copier.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVTPAudioFile : CopyBaseEntity<VTPAudioFile>
    {
        private readonly CopyAudioFile copyAudioFile;

        public CopyVTPAudioFile()
            : base()
        {
            copyAudioFile = new CopyAudioFile();
        }

        public override void Copy(VTPAudioFile source, VTPAudioFile target)
        {
            target.Name = source.Name;
            target.Order = source.Order;

            if(source.AudioFile != null)
            {
                target.AudioFile = copyAudioFile.Copy(source.AudioFile);
            }
        }
    }
}
