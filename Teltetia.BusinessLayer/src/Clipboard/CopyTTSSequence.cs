/*
 * Copies a TTS sequence in four ways: scalar settings directly, Voice and AutoRepeat through their
 * copiers when present, zones by copying each Zone and rewrapping it, and elements through the
 * element copier's collection overload. The four nested copiers are built once in the constructor
 * and reused.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyTTSSequence : CopyBaseEntity<TTSSequence>
    {
        private CopyZone copyZone;
        private CopyTTSElement copyTTSElement;
        private CopyTTSVoice copyTTSVoice;
        private CopyAutoRepeat copyAutoRepeat;

        public CopyTTSSequence()
            : base()
        {
            copyZone = new CopyZone();
            copyTTSElement = new CopyTTSElement();
            copyTTSVoice = new CopyTTSVoice();
            copyAutoRepeat = new CopyAutoRepeat();
        }

        public override void Copy(TTSSequence source, TTSSequence target)
        {
            target.Name = source.Name;
            target.Priority = source.Priority;
            target.Colour = source.Colour;
            target.Preamble = source.Preamble;
            target.Scrolling = source.Scrolling;
            target.SignageEnabled = source.SignageEnabled;
            target.SignageText = source.SignageText;

            if(source.Voice != null)
            {
                target.Voice = copyTTSVoice.Copy(source.Voice);
            }

            if(source.AutoRepeat != null)
            {
                target.AutoRepeat = copyAutoRepeat.Copy(source.AutoRepeat);
            }

            // Each source entry is a link object. The Zone it holds is copied and wrapped in a new
            // TTSSequenceZone tied to the target, so the copy never shares link objects with the
            // source.
            target.Zones.Clear();
            for (int i = 0; i < source.Zones.Count; i++)
            {
                Zone z = copyZone.Copy(source.Zones[i].Zone);
                TTSSequenceZone ttsz = new TTSSequenceZone(target, z);
                target.Zones.Add(ttsz);
            }

            copyTTSElement.Copy(source.Elements, target.Elements);
        }
    }
}
