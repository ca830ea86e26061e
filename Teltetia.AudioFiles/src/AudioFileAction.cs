using System;
using System.Collections.Generic;
using System.IO;
using Teltetia.RIFF;
using Teltetia.RIFF.Wave;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// A step of the audio file import that rewrites a wave file in place. WaveFile holds the
    /// (re)loaded file afterwards, or null when the step failed.
    /// </summary>
    public abstract class AudioFileAction
    {
        private readonly string displayFileName;

        protected AudioFileAction(TeltetiaWaveFile waveFile, string displayFileName)
        {
            WaveFile = waveFile;
            this.displayFileName = displayFileName;
        }

        public event EventHandler<AudioFileProgress> Progress;

        public TeltetiaWaveFile WaveFile { get; protected set; }

        protected void OnProgress(AudioProgressState state, int percentage, string text, bool showMarquee)
        {
            EventHandler<AudioFileProgress> handler = Progress;
            if (handler != null)
            {
                handler(this, new AudioFileProgress(state, percentage, text, displayFileName, showMarquee));
            }
        }

        /// <summary>
        /// Moves newFileName over the wave file's own file and loads it again.
        /// </summary>
        protected void ReplaceWaveFile(string newFileName)
        {
            string fileName = WaveFile.FileName;
            File.Copy(newFileName, fileName, true);
            File.Delete(newFileName);
            WaveFile = new TeltetiaWaveFile(fileName);
        }

        /// <summary>
        /// Writes a PCM wave file holding samples in the given format, keeping the wave file's
        /// audio file type and text subchunks.
        /// </summary>
        protected string WriteWaveFile(byte[] samples, ushort channels, uint sampleRate, ushort bitsPerSample)
        {
            List<Subchunk> subchunks = new List<Subchunk>();
            subchunks.Add(new FormatSubchunk(1, channels, sampleRate, bitsPerSample));
            subchunks.Add(new DataSubchunk(samples));
            if (WaveFile.SgpsSubchunk != null)
            {
                subchunks.Add(WaveFile.SgpsSubchunk);
            }
            if (WaveFile.TextAssociationSubchunk != null)
            {
                subchunks.Add(WaveFile.TextAssociationSubchunk);
            }

            WaveFileRIFFChunk riffChunk = new WaveFileRIFFChunk(subchunks);
            string newFileName = Path.GetTempFileName();
            using (BinaryWriter writer = new BinaryWriter(File.Create(newFileName)))
            {
                riffChunk.WriteBytes(writer);
                foreach (Subchunk subchunk in riffChunk.Subchunks)
                {
                    subchunk.WriteBytes(writer);
                }
            }
            return newFileName;
        }
    }
}
