/*
 * Round-trips data through the Zip and Tar helpers. The zip test writes an entry under a subfolder
 * while collecting progress, then extracts it to disk and compares bytes. The tar test writes into
 * a memory stream and reads the entry back with the library's TarInputStream.
 */
using System.Collections.Generic;
using System.IO;
using ICSharpCode.SharpZipLib.Tar;
using ICSharpCode.SharpZipLib.Zip;
using Teltetia.Compression;
using Xunit;

namespace Teltetia.Parts.Tests
{
    public class CompressionTests
    {
        [Fact]
        public void ZipEntryIsWrittenAndExtractedWithProgress()
        {
            string dir = TestFiles.NewFolder();
            string zipName = Path.Combine(dir, "a" + Zip.ZipExtension);
            byte[] data = TestFiles.Bytes(10000);
            var progress = new List<int>();

            using (var zipStream = new ZipOutputStream(File.Create(zipName)))
            {
                // The callback's second argument is a percentage, and the last value reported must
                // be 100.
                Assert.True(Zip.AddToZip(zipStream, new MemoryStream(data), "sub/a.bin", (s, p, f) => progress.Add(p)));
            }
            Assert.Equal(100, progress[progress.Count - 1]);

            string outName = Path.Combine(dir, "out", "a.bin");
            var zipFile = new ZipFile(zipName);
            try
            {
                Assert.True(Zip.ExtractFileFromZipToDisk(zipFile, zipFile.GetEntry("sub/a.bin"), outName));
                // An empty output path makes extraction return false rather than throw.
                Assert.False(Zip.ExtractFileFromZipToDisk(zipFile, zipFile.GetEntry("sub/a.bin"), ""));
            }
            finally
            {
                zipFile.Close();
            }
            Assert.Equal(data, File.ReadAllBytes(outName));
        }

        [Fact]
        public void TarEntryIsWrittenAndReadBack()
        {
            byte[] data = TestFiles.Bytes(1500);
            var stream = new MemoryStream();
            using (var tar = new TarOutputStream(stream, System.Text.Encoding.ASCII))
            {
                // Clearing IsStreamOwner keeps the MemoryStream open when the tar stream is
                // disposed, so it can be read back below.
                tar.IsStreamOwner = false;
                Tar.AddToTar(tar, "dir/file.bin", data);
            }

            // The stream is rewound, because writing left its position at the end.
            stream.Position = 0;
            using (var tarIn = new TarInputStream(stream, System.Text.Encoding.ASCII))
            {
                TarEntry entry = tarIn.GetNextEntry();
                Assert.Equal("dir/file.bin", entry.Name);
                var read = new MemoryStream();
                tarIn.CopyEntryContents(read);
                Assert.Equal(data, read.ToArray());
            }
        }
    }
}
