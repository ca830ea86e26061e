/*
 * Checks the wave-file helpers on files generated from raw sample data. The tests cover reading a
 * file's format, length and text tag and saving a changed tag and type, driving the player through
 * its states, the icon list's indices, and RMS and normalisation over 16-bit samples. Every file
 * goes in a fresh folder from TestFiles.NewFolder, so tests do not touch each other's files.
 */
using System.IO;
using Teltetia.AudioFiles;
using Teltetia.RIFF.Wave;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class AudioFileTests
    {
        [Fact]
        public void GeneratedWaveFileIsReadBackAndRetagged()
        {
            // 8000 mono 16-bit samples at 16 kHz: 500 ms. The raw data is big-endian, as from a device.
            byte[] raw = TestFiles.Bytes(16000);
            // A copy is passed so that raw stays as it was for the comparisons below, whatever the
            // generator does with its input.
            byte[] bigEndian = (byte[])raw.Clone();
            string fileName = Path.Combine(TestFiles.NewFolder(), "a.wav");
            File.WriteAllBytes(fileName, TeltetiaWaveFile.GenerateWaveFileFromRawData(bigEndian, true, 16000, 3, "Fire alarm"));

            var wave = new TeltetiaWaveFile(fileName);
            Assert.Equal(16000u, wave.FormatSubchunk.SampleRate);
            // BlockAlign 2 is one channel of 2-byte samples, and 8000 samples at 16000 Hz give 500
            // ms.
            Assert.Equal(2, wave.FormatSubchunk.BlockAlign);
            Assert.Equal(500, wave.LengthInMilliseconds);
            Assert.Equal(3u, wave.SgpsSubchunk.AudioFileType);
            Assert.Equal("Fire alarm", wave.TextAssociation);
            // GetAudioData(true) must give back the same big-endian bytes that went in.
            Assert.Equal(raw, wave.GetAudioData(true));

            wave.SetTextAssociation("Evacuate");
            // Save takes the new audio file type, 5, and writes the changed text tag with it.
            wave.Save(5);

            var saved = new TeltetiaWaveFile(fileName);
            Assert.Equal(5u, saved.SgpsSubchunk.AudioFileType);
            Assert.Equal("Evacuate", saved.TextAssociation);
            Assert.Equal(raw, saved.GetAudioData(true));
            // The RIFF chunk size excludes the chunk's own 8-byte ID and size header, so the file
            // length must be ChunkSize + 8.
            Assert.Equal(new FileInfo(fileName).Length, saved.RIFFChunk.ChunkSize + 8);
        }

        [Fact]
        public void WaveFileIsPlayedPausedAndStopped()
        {
            string fileName = Path.Combine(TestFiles.NewFolder(), "preview.wav");
            // 160000 bytes are 80000 samples, which at 16000 Hz play for 5000 ms; that is the
            // Length expected below.
            File.WriteAllBytes(fileName, TeltetiaWaveFile.GenerateWaveFileFromRawData(TestFiles.Bytes(160000), true, 16000, 3, "Preview"));
            var player = new WaveFilePlayer();

            Assert.True(player.Open(fileName));
            Assert.Equal(5000, player.Length);
            Assert.True(player.Play());
            Assert.True(player.IsPlaying);
            Assert.True(player.Pause());
            Assert.True(player.IsPaused);
            Assert.True(player.Stop());
            Assert.True(player.IsStopped);
            Assert.True(player.Close());
            Assert.False(player.IsOpen);
            // Opening a file that does not exist returns false instead of throwing.
            Assert.False(player.Open(Path.Combine(TestFiles.NewFolder(), "missing.wav")));
        }

        [Fact]
        public void WaveImagesHoldTheFileAndFolderIcons()
        {
            // Each image constant must be the index under which its key was added.
            var images = new WaveImages().Images;
            Assert.Equal(WaveImages.FolderImage, images.Images.IndexOfKey(WaveImages.FolderKey));
            Assert.Equal(WaveImages.FileImage, images.Images.IndexOfKey(WaveImages.FileKey));
        }

        [Fact]
        public void RmsAndNormalisationOnlyCoverTheSamples()
        {
            // Every sample is 3277 (about -20 dBFS); the tags after the data must not count.
            byte[] raw = new byte[2000];
            for (int i = 0; i < raw.Length; i += 2)
            {
                // Bytes 0xCD then 0x0C, with the low byte first, give the sample 0x0CCD = 3277.
                // 2000 bytes hold 1000 samples.
                raw[i] = 0xCD;
                raw[i + 1] = 0x0C;
            }
            string fileName = Path.Combine(TestFiles.NewFolder(), "b.wav");
            File.WriteAllBytes(fileName, TeltetiaWaveFile.GenerateWaveFileFromRawData(raw, false, 8000, 1, "some text after the data"));

            var wave = new TeltetiaWaveFile(fileName);
            using (var reader = new BinaryReader(File.OpenRead(fileName)))
            {
                double rms;
                short max, min;
                // With every sample equal, the maximum and minimum are both 3277.
                Assert.True(wave.ComputeRMSOfAudioData(out rms, out max, out min, reader));
                Assert.Equal(-20.0, rms, 2);
                Assert.Equal(3277, max);
                Assert.Equal(3277, min);

                // Gain 2 gives 6554, well inside 16 bits. Gain 10 gives 32770, above 32767, so it
                // clips.
                Assert.False(wave.WillNormalisationClip(2.0, max, min));
                Assert.True(wave.WillNormalisationClip(10.0, max, min));

                // Normalising writes a new file and returns its name. Its 1000 samples must each
                // be 3277 × 2 = 6554, and the text tag after the data must be carried over. The
                // file is deleted afterwards.
                string normalised = wave.NormaliseAudioData(2.0, reader);
                var doubled = new WaveFileContainer(normalised, true).GetAudioData(false);
                Assert.Equal(1000, doubled.Length / 2);
                Assert.Equal(6554, System.BitConverter.ToInt16(doubled, 0));
                Assert.Equal("some text after the data", new TeltetiaWaveFile(normalised).TextAssociation);
                File.Delete(normalised);
            }
        }
    }
}
