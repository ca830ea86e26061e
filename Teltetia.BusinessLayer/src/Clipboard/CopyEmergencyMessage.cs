/*
 * Copies an emergency message and rebuilds its list of audio-file entries, so each entry in the
 * target is a new object that points back at the target message. CreateTarget supplies the mute
 * flag through the constructor, and Copy fills in the remaining fields and the entry list.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyEmergencyMessage : CopyBaseEntity<EmergencyMessage>
    {
        private CopyAudioFile copyAudioFile;

        public CopyEmergencyMessage()
            : base()
        {
            copyAudioFile = new CopyAudioFile();
        }

        public override EmergencyMessage CreateTarget(EmergencyMessage source)
        {
            // IsMuteMessage is only passed in here, because Copy never assigns it.
            return new EmergencyMessage(source.IsMuteMessage);
        }

        public override void Copy(EmergencyMessage source, EmergencyMessage target)
        {
            target.Name = source.Name;
            target.MessageId = source.MessageId;
            target.SignageEnabled = source.SignageEnabled;
            target.SignageText = source.SignageText;

            // Clearing first means the target ends with exactly the source's entries, in source
            // order, even if it already held some.
            target.EmergencyMessageAudioFiles.Clear();
            for (int i = 0; i < source.EmergencyMessageAudioFiles.Count; i++)
            {
                EmergencyMessageAudioFile emergencyMessageAudioFile = new EmergencyMessageAudioFile();
                // An entry without an audio file keeps a null AudioFile instead of failing.
                if(source.EmergencyMessageAudioFiles[i].AudioFile != null)
                {
                    emergencyMessageAudioFile.AudioFile = copyAudioFile.Copy(source.EmergencyMessageAudioFiles[i].AudioFile);
                }
                emergencyMessageAudioFile.PauseDurationInSeconds = source.EmergencyMessageAudioFiles[i].PauseDurationInSeconds;
                emergencyMessageAudioFile.Order = source.EmergencyMessageAudioFiles[i].Order;
                emergencyMessageAudioFile.Name = source.EmergencyMessageAudioFiles[i].Name;
                emergencyMessageAudioFile.EmergencyMessage = target;

                target.EmergencyMessageAudioFiles.Add(emergencyMessageAudioFile);
            }
        }
    }
}
