/*
 * Copies a CobraNet background input onto another. Its name, description and Bundle are assigned
 * directly, and the input-channel collection is handed to a nested channel copier.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCobraNetBackgroundInput : CopyBaseEntity<CobraNetBackgroundInput>
    {
        /// <summary>
        /// Created once in the constructor and reused for every Copy call on this instance.
        /// </summary>
        private CopyCobranetAudioInputChannel copyCobranetAudioInputChannel;

        public CopyCobraNetBackgroundInput()
            : base()
        {
            copyCobranetAudioInputChannel = new CopyCobranetAudioInputChannel();
        }

        public override void Copy(CobraNetBackgroundInput source, CobraNetBackgroundInput target)
        {
            target.Name = source.Name;
            target.Description = source.Description;
            target.Bundle = source.Bundle;

            copyCobranetAudioInputChannel.Copy(source.InputChannels, target.InputChannels);
        }
    }
}
