using ICSharpCode.SharpZipLib.Zip;
using System;
using System.IO;
using System.Linq;

namespace Teltetia.Compression
{
    /// <summary>
    /// Progress is a whole percentage from 0 to 100 for the named file.
    /// </summary>
    public delegate void ZipProgressChangedHandler(object src, int progress, string filename);

    public static class Zip
    {
        public const string ZipExtension = ".zip";

        private const int DefaultBufferSize = 4096;

        /// <summary>
        /// Adds the data in itemToAdd to a zip stream.
        /// </summary>
        /// <param name="zipStream">Stream representing an open ZIP file.</param>
        /// <param name="itemToAdd">Stream of data to add into the zip.</param>
        /// <param name="filenameAndRelativePathInZip">Name to save the file as, in the zip.</param>
        /// <param name="progressCallback">Callback method to invoke as progress is made.</param>
        /// <returns>true if successful</returns>
        public static bool AddToZip(ZipOutputStream zipStream, Stream itemToAdd,
                                    string filenameAndRelativePathInZip,
                                    ZipProgressChangedHandler progressCallback)
        {
            int filesRead = 0;
            // Length is taken once up front, so the stream must support seeking, and sizes above
            // int.MaxValue overflow the cast.
            int fileTotal = (int)itemToAdd.Length;

            var entry = new ZipEntry(filenameAndRelativePathInZip) {DateTime = DateTime.Now};
            zipStream.PutNextEntry(entry);

            byte[] buffer = new byte[DefaultBufferSize];
            // Seeded with a positive value so the loop runs at least once; a zero-byte read then
            // ends it.
            int read = DefaultBufferSize;
            while (itemToAdd.CanRead && read > 0)
            {
                read = itemToAdd.Read(buffer, 0, DefaultBufferSize);
                if (read > 0)
                {
                    zipStream.Write(buffer, 0, read);
                    filesRead += read;

                    if (progressCallback != null)
                    {
                        // Percent is computed from bytes copied so far, e.g. 2048 of 8192 gives
                        // 25; an empty source never reaches this call.
                        progressCallback(zipStream,
                                         (int)((100.0f*filesRead/fileTotal)),
                                         filenameAndRelativePathInZip);
                    }
                }
            }

            // Always true here; failures surface as exceptions rather than a false result.
            bool bRet = true;
            buffer = null;

            return bRet;
        }

        /// <summary>
        /// Adds the data in a file on disk into a zip file. 
        /// </summary>
        /// <param name="zipStream">Stream object representing an open ZIP file.</param>
        /// <param name="filenameAndFullPathOnDisk">Filename and absolute path of file on disk to add.</param>
        /// <param name="filenameAndRelativePathInZip">Filename and relative path to store the file as.</param>
        /// <param name="progressCallback">Progress callback to let listeners know of current progress in saving the zip file.</param>
        public static bool AddFileToZip(ZipOutputStream zipStream,
                                        string      filenameAndFullPathOnDisk,
                                        string      filenameAndRelativePathInZip,
                                        ZipProgressChangedHandler progressCallback = null)
        {
            // The file is disposed after copying, but the zip stream stays open for further
            // entries.
            using (FileStream fileStream = File.OpenRead(filenameAndFullPathOnDisk))
            {
                return AddToZip(zipStream, fileStream, filenameAndRelativePathInZip, progressCallback);
            }
        }

        /// <summary>
        /// Extracts a file from a zip file on disk, saving it to disk. 
        /// </summary>
        /// <param name="zipFile">Object representing an open Zip file.</param>
        /// <param name="fileToSave">Filename and relative path in zip to read from.</param>
        /// <param name="filenameAndAbsolutePath">Filename and full path on disk to save to.</param>
        /// <param name="progressCallback">Progress callback to let listeners know of current progress in extracting the zip file.</param>
        public static bool ExtractFileFromZipToDisk(ZipFile     zipFile,
                                                    ZipEntry    fileToSave,
                                                    string      filenameAndAbsolutePath,
                                                    ZipProgressChangedHandler progressCallback = null)
        {
            bool bRet = false;

            // A null or empty target path writes nothing and returns false.
            if (string.IsNullOrEmpty(filenameAndAbsolutePath) == false)
            {
                string outputPath = Path.GetDirectoryName(filenameAndAbsolutePath);
                // Missing parent folders are created so File.Create does not throw on a new path.
                if (Directory.Exists(outputPath) == false)
                {
                    Directory.CreateDirectory(outputPath);
                }

                // File.Create truncates any existing file, so an empty entry still yields a
                // zero-length file.
                using (FileStream outputFile = File.Create(filenameAndAbsolutePath))
                {
                    // Entries of size zero skip reading, which also avoids dividing by a zero
                    // total below.
                    if (fileToSave.Size > 0)
                    {
                        using (Stream outputZip = zipFile.GetInputStream(fileToSave))
                        {
                            int filesRead = 0;
                            // Uses the entry's recorded uncompressed size, so the percentage
                            // depends on that header being accurate.
                            int fileTotal = (int)fileToSave.Size;

                            byte[] buffer = new byte[DefaultBufferSize];
                            int read = DefaultBufferSize;
                            while (outputZip.CanRead && read > 0)
                            {
                                read = outputZip.Read(buffer, 0, DefaultBufferSize);
                                if (read > 0)
                                {
                                    outputFile.Write(buffer, 0, read);
                                    filesRead += read;

                                    if (progressCallback != null)
                                    {
                                        int percent = (int)(100.0f * filesRead / fileTotal);
                                        progressCallback(zipFile, percent, fileToSave.Name);
                                    }
                                }
                            }
                            outputZip.Close();
                            buffer = null;
                        }
                    }

                    bRet = true;

                    outputFile.Close();
                }
            }

            return bRet;
        }
    }
}
