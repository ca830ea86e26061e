/*
 * Writes a whole byte array into an open tar stream as one entry at the given path.
 */
using ICSharpCode.SharpZipLib.Tar;

namespace Teltetia.Compression
{
    public static class Tar
    {
        public static void AddToTar(TarOutputStream tarFile,
             string filenameAndRelativePathInTar, byte[] data)
        {
            var te = TarEntry.CreateTarEntry(filenameAndRelativePathInTar);
            // The size must be set before PutNextEntry, because the entry header it writes records
            // the length of the data that follows.
            te.Size = data.Length;
            tarFile.PutNextEntry(te);
            tarFile.Write(data, 0, data.Length);
            tarFile.CloseEntry();
        }
    }
}
