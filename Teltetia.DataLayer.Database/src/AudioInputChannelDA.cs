namespace Teltetia.DataLayer.Database
{
    /// <summary>
    /// Responsible for JuiceMore Audio Input Channel functions
    /// </summary>
    internal static class AudioInputChannelDA
    {
        /// <summary>
        /// Gets the JuiceMore audio input channel's primary key
        /// </summary>
        /// <param name="audioInputChannel"></param>
        /// <returns></returns>
        public static int GetPrimaryKey(Core.IAudioInputChannel audioInputChannel)
        {
            // Only the two concrete channel kinds carry a primary key; any other implementation of
            // the interface falls through to -1.
            var javaAudioInputChannel = audioInputChannel as Core.DeviceAudioInputChannel;

            if (javaAudioInputChannel != null)
            {
                return javaAudioInputChannel.PrimaryKey;
            }
            else
            {
                var juiceMoreAudioInputChannelBundleChannel =
                    audioInputChannel as Core.CobraNetAudioInputBundleChannel;

                if (juiceMoreAudioInputChannelBundleChannel != null)
                {
                    return juiceMoreAudioInputChannelBundleChannel.PrimaryKey;
                }
            }

            // -1 means the channel type is not recognised, not that the row is missing; callers
            // must check for it before using the key.
            return -1;
        }
    }
}
