/*
 * Averages the samples of each frame of a 16-bit multi-channel wave file into one channel. The new
 * buffer goes to a temporary file through WriteWaveFile, and ReplaceWaveFile then copies it over
 * the original and reloads it, so callers read the result from WaveFile afterwards.
 */
using Teltetia.Resource;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// Mixes a 16-bit multi-channel wave file down to mono (the mean of the channels of each
    /// frame). A mono file is left as it is; other sample sizes fail (WaveFile null).
    /// </summary>
    public class SteroToMonoAction : AudioFileAction
    {
        public SteroToMonoAction(TeltetiaWaveFile waveFile, string displayFileName)
            : base(waveFile, displayFileName)
        {
        }

        public void Execute()
        {
            ushort channels = WaveFile.FormatSubchunk.NumChannels;
            if (channels == TeltetiaWaveFile.NumChannels)
            {
                return;
            }

            byte[] samples = WaveFile.GetAudioData(false);
            if (samples == null || WaveFile.FormatSubchunk.BitsPerSample != TeltetiaWaveFile.BitsPerSample)
            {
                WaveFile = null;
                return;
            }

            OnProgress(AudioProgressState.MixDown, 0, Resources.IdConvertingStereoToMono, true);
            // Integer division drops a trailing partial frame: 10 bytes of stereo give 2 frames,
            // leaving 2 bytes unused.
            int frames = samples.Length / (2 * channels);
            byte[] mono = new byte[frames * 2];
            for (int frame = 0; frame < frames; frame++)
            {
                int sum = 0;
                for (int channel = 0; channel < channels; channel++)
                {
                    int index = (frame * channels + channel) * 2;
                    // The low byte comes first, and the cast to short restores the sign, so the
                    // bytes 0x00 and 0x80 give -32768.
                    sum += (short)(samples[index] | (samples[index + 1] << 8));
                }
                // Division truncates toward zero, so a sum of -3 over two channels gives -1; the
                // mean of shorts always fits in a short.
                short mean = (short)(sum / channels);
                mono[frame * 2] = (byte)mean;
                mono[frame * 2 + 1] = (byte)(mean >> 8);
            }

            ReplaceWaveFile(WriteWaveFile(mono, TeltetiaWaveFile.NumChannels, WaveFile.FormatSubchunk.SampleRate, TeltetiaWaveFile.BitsPerSample));
            OnProgress(AudioProgressState.MixDown, 100, Resources.IdConvertingStereoToMono, false);
        }
    }
}
