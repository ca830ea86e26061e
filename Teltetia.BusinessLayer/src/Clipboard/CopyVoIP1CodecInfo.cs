/*
 * Copies a VoIP1 codec entry's codec, enable flag and minimum and maximum jitter buffer onto
 * another entry.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1CodecInfo : CopyBaseEntity<VoIP1CodecInfo>
    {
        public CopyVoIP1CodecInfo()
        {
        }

        public override void Copy(VoIP1CodecInfo source, VoIP1CodecInfo target)
        {
            target.Codec = source.Codec;
            target.Enable = source.Enable;
            target.MinJitterBuffer = source.MinJitterBuffer;
            target.MaxJitterBuffer = source.MaxJitterBuffer;
        }
    }
}
