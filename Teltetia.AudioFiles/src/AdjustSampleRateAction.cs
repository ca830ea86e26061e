using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using Teltetia.Resource;

namespace Teltetia.AudioFiles
{
    /// <summary>
    /// Resamples a wave file to the given rate and bit depth, through the R8brain console
    /// (Teltetia.R8brainConsole.exe beside the program), which runs the r8b resampler in a process
    /// of its own. A file already in that format is left as it is.
    /// </summary>
    public class AdjustSampleRateAction : AudioFileAction
    {
        public const string R8brainConsoleFileName = "Teltetia.R8brainConsole.exe";
        /// <summary>
        /// r8b quality 0 (shortest filter) to 4 (longest).
        /// </summary>
        private const int Quality = 4;

        private readonly ushort sampleRate;
        private readonly ushort bitsPerSample;

        public AdjustSampleRateAction(TeltetiaWaveFile waveFile, ushort sampleRate, ushort bitsPerSample, string displayFileName)
            : base(waveFile, displayFileName)
        {
            this.sampleRate = sampleRate;
            this.bitsPerSample = bitsPerSample;
        }

        public void Execute()
        {
            if (WaveFile.FormatSubchunk.SampleRate == sampleRate && WaveFile.FormatSubchunk.BitsPerSample == bitsPerSample)
            {
                return;
            }

            OnProgress(AudioProgressState.Sampling, 0, Resources.IdSampleRate, true);
            string outFileName = Path.GetTempFileName();
            string arguments = string.Format(CultureInfo.InvariantCulture, "\"{0}\" \"{1}\" {2} {3} {4} 0 0", WaveFile.FileName, outFileName, sampleRate, bitsPerSample, Quality);
            if (RunR8brainConsole(arguments) == 0)
            {
                ReplaceWaveFile(outFileName);
            }
            else
            {
                File.Delete(outFileName);
                WaveFile = null;
            }
            OnProgress(AudioProgressState.Sampling, 100, Resources.IdSampleRate, false);
        }

        private static int RunR8brainConsole(string arguments)
        {
            string console = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, R8brainConsoleFileName);
            ProcessStartInfo startInfo;
            // Under Mono the console is started through the mono runtime.
            if (Type.GetType("Mono.Runtime") != null)
            {
                startInfo = new ProcessStartInfo("mono", "\"" + console + "\" " + arguments);
            }
            else
            {
                startInfo = new ProcessStartInfo(console, arguments);
            }
            startInfo.UseShellExecute = false;
            startInfo.CreateNoWindow = true;
            startInfo.RedirectStandardOutput = true;

            using (Process process = Process.Start(startInfo))
            {
                process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }
    }
}
