using System;
using System.IO;
using Teltetia.Resource;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// Scales a 16-bit wave file so that its RMS level (silence left out) is the target level in
    /// dBFS. Execute returns false, leaving the file unchanged, when the scaling would clip.
    /// </summary>
    public class NormaliseAction : AudioFileAction
    {
        private readonly float targetLevelInDBFS;

        public NormaliseAction(TeltetiaWaveFile waveFile, float targetLevelInDBFS, string displayFileName)
            : base(waveFile, displayFileName)
        {
            this.targetLevelInDBFS = targetLevelInDBFS;
        }

        public bool Execute()
        {
            OnProgress(AudioProgressState.Normalising, 0, Resources.IdNormalising, true);
            string normalisedFileName = null;
            using (BinaryReader reader = new BinaryReader(File.OpenRead(WaveFile.FileName)))
            {
                double rmsInDBFS;
                short maxSample;
                short minSample;
                // A file with nothing above the silence level has no level to adjust.
                if (WaveFile.ComputeRMSOfAudioData(out rmsInDBFS, out maxSample, out minSample, reader))
                {
                    double scalingFactor = Math.Pow(10.0, (targetLevelInDBFS - rmsInDBFS) / 20.0);
                    if (WaveFile.WillNormalisationClip(scalingFactor, maxSample, minSample))
                    {
                        return false;
                    }
                    normalisedFileName = WaveFile.NormaliseAudioData(scalingFactor, reader);
                }
            }

            if (normalisedFileName != null)
            {
                ReplaceWaveFile(normalisedFileName);
            }
            OnProgress(AudioProgressState.Normalising, 100, Resources.IdNormalising, false);
            return true;
        }
    }
}
