/*
 * Maps an emergency message onto the matching one in a target World: the mute message maps to that
 * world's mute message, and every other message is matched by name.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class EmergencyMessageResolver : WorldEntityResolver<EmergencyMessage>
    {
        private readonly AudioFileResolver audioFileResolver;

        public EmergencyMessageResolver()
        {
            audioFileResolver = new AudioFileResolver();
        }

        protected override EmergencyMessage Find(EmergencyMessage emergencyMessage, World world)
        {
            if (emergencyMessage.IsMuteMessage)
            {
                return world.EmergencyMessages.MuteMessage;
            }

            return world.FindEmergencyMessageByName(emergencyMessage.Name);
        }

        public override EmergencyMessage Resolve(EmergencyMessage item, World targetWorld)
        {
            EmergencyMessage targetEmergencyMessage = base.Resolve(item, targetWorld);

            // Audio files are repointed on the matched message, not the incoming one; a null match
            // skips this and is returned as null.
            if (targetEmergencyMessage != null)
            {
                foreach (EmergencyMessageAudioFile emergencyAudioFile in targetEmergencyMessage.EmergencyMessageAudioFiles)
                {
                    emergencyAudioFile.AudioFile = audioFileResolver.Resolve(emergencyAudioFile.AudioFile);
                }
            }

            return targetEmergencyMessage;
        }
    }
}
