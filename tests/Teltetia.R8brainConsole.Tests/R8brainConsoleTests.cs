/*
 * Runs the resampling console as a separate mono process and checks what it writes and what it
 * prints. Each test instance creates its own temp folder in the constructor and deletes it in
 * Dispose. WriteTone writes a hand-built WAV input there. Run quotes the arguments, captures
 * standard output and returns the exit code, and the tests then parse the output WAV header field
 * by field.
 */
using System;
using System.IO;
using System.Diagnostics;
using Xunit;

namespace Teltetia.R8brainConsole.Tests
{
    public class R8brainConsoleTests : IDisposable
    {
        /// <summary>
        /// xUnit builds a new instance for each test, so each test gets its own folder, removed
        /// with its contents in Dispose.
        /// </summary>
        private readonly string dir = Path.Combine(Path.GetTempPath(), "r8b-" + Guid.NewGuid().ToString("N"));

        public R8brainConsoleTests()
        {
            Directory.CreateDirectory(dir);
        }

        public void Dispose()
        {
            Directory.Delete(dir, true);
        }

        /// <summary>
        /// Runs the console as the README starts it (mono Teltetia.R8brainConsole.exe ...) and returns its exit code
        /// (Main's -1 reaches the shell as 255) and what it printed.
        /// </summary>
        private static int Run(out string output, params string[] args)
        {
            string exe = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Teltetia.R8brainConsole.exe");
            // Each argument is wrapped in double quotes, so a path with spaces stays one argument.
            ProcessStartInfo info = new ProcessStartInfo("mono", "\"" + exe + "\" \"" + string.Join("\" \"", args) + "\"");
            info.UseShellExecute = false;
            info.RedirectStandardOutput = true;
            using (Process process = Process.Start(info))
            {
                // Reading all output before waiting keeps the child from stalling on a full output
                // pipe.
                output = process.StandardOutput.ReadToEnd();
                process.WaitForExit();
                return process.ExitCode;
            }
        }

        /// <summary>
        /// A mono 16-bit PCM WAV file holding a sine tone.
        /// </summary>
        private string WriteTone(int rate, double frequency, double seconds)
        {
            string path = Path.Combine(dir, "in.wav");
            // For example, 48000 Hz × 0.5 s gives 24000 frames; each 16-bit mono frame takes 2
            // bytes.
            int frames = (int)(rate * seconds);
            using (BinaryWriter w = new BinaryWriter(File.Create(path)))
            {
                // The RIFF size counts everything after its own 8 bytes: the 36 header bytes that
                // follow plus the sample data.
                w.Write("RIFF".ToCharArray()); w.Write(36 + frames * 2); w.Write("WAVEfmt ".ToCharArray());
                // fmt chunk of 16 bytes: format 1 (PCM), 1 channel, the sample rate, a byte rate
                // of rate × 2, a block align of 2 and 16 bits per sample.
                w.Write(16); w.Write((short)1); w.Write((short)1); w.Write(rate); w.Write(rate * 2); w.Write((short)2); w.Write((short)16);
                w.Write("data".ToCharArray()); w.Write(frames * 2);
                for (int i = 0; i < frames; i++)
                    w.Write((short)(16000 * Math.Sin(2 * Math.PI * frequency * i / rate)));
            }
            return path;
        }

        [Fact]
        public void ConvertsToneTo22050Hz16BitKeepingItsFrequency()
        {
            string input = WriteTone(48000, 1000, 0.5), output = Path.Combine(dir, "out.wav"), text;
            Assert.True(0 == Run(out text, input, output, "22050", "16", "2", "0", "0"), text);

            using (BinaryReader r = new BinaryReader(File.OpenRead(output)))
            {
                Assert.Equal("RIFF", new string(r.ReadChars(4)));
                r.ReadInt32();
                Assert.Equal("WAVEfmt ", new string(r.ReadChars(8)));
                r.ReadInt32();
                Assert.Equal(1, r.ReadInt16());
                Assert.Equal(1, r.ReadInt16());
                Assert.Equal(22050, r.ReadInt32());
                r.ReadInt32(); r.ReadInt16();
                Assert.Equal(16, r.ReadInt16());
                Assert.Equal("data", new string(r.ReadChars(4)));
                int frames = r.ReadInt32() / 2;
                // 24000 input frames × 22050 / 48000 gives 11025 output frames; the range leaves a
                // little room either way.
                Assert.InRange(frames, 11000, 11050);

                // Sign changes of the 1 kHz tone: two per cycle, 500 cycles in 0.5 s.
                int crossings = 0;
                short last = r.ReadInt16();
                for (int i = 1; i < frames; i++)
                {
                    short s = r.ReadInt16();
                    // Zero counts as positive, so only a true change of sign is counted.
                    if ((s >= 0) != (last >= 0))
                        crossings++;
                    last = s;
                }
                // 500 cycles give about 1000 sign changes. The loop compares from the second
                // sample onward, and the range allows for the ends of the tone.
                Assert.InRange(crossings, 995, 1002);
            }
        }

        [Fact]
        public void MissingInputAndBadRateFail()
        {
            string missing = Path.Combine(dir, "missing.wav"), output = Path.Combine(dir, "out.wav"), text;
            // Each failure is expected to come back as 255, the shell's value for Main's -1,
            // together with a message on standard output.
            Assert.Equal(255, Run(out text, missing, output, "22050", "16", "2", "0", "0"));
            Assert.Contains(missing + " does not exist!", text);

            string input = WriteTone(48000, 1000, 0.1);
            Assert.Equal(255, Run(out text, input, output, "fast", "16", "2", "0", "0"));
            Assert.Contains("fast is not a valid output sample rate!", text);

            // A rate that parses but the resampler refuses comes back through the error buffer.
            Assert.Equal(255, Run(out text, input, output, "0", "16", "2", "0", "0"));
            Assert.Contains("r8b_execute failed: Invalid output sample rate", text);
        }
    }
}
