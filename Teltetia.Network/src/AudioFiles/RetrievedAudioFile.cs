/*
 * Takes downloaded file bytes, writes them to a new temporary file, and keeps only that file's
 * path, its length and the RemoteAudioFile it came from. IsValid becomes true only when the write
 * succeeds. BinaryFileData reads the file back from disk on each access, returning a new array
 * each time. DeleteTempFile removes the file and marks the object invalid, so it must come after
 * the last read.
 */
using System;
using System.IO;

namespace Teltetia.Network.AudioFiles
{
    public class RetrievedAudioFile
    {
        public RetrievedAudioFile(RemoteAudioFile remoteAudioFile, ref byte[] fileData)
        {
            this.RemoteAudioFile = remoteAudioFile;
            isValid = false;

            try
            {
                // GetTempFileName creates an empty file with a unique name. If it or the write
                // fails, the exception is swallowed, IsValid stays false and Length stays 0.
                tempFile = System.IO.Path.GetTempFileName();
                System.IO.File.WriteAllBytes(tempFile, fileData);
                length = fileData.Length;
                isValid = true;
            }

            // File.WriteAllBytes() Exceptions
            catch (System.ArgumentException)
            {
            }
            catch (System.IO.PathTooLongException)
            {
            }
            catch (System.IO.DirectoryNotFoundException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            catch (System.Security.SecurityException)
            {
            }
            // Clears the caller's array through the ref parameter on success and failure alike, so
            // the caller must not use its buffer afterwards.
            fileData = null;
        }

        public bool IsValid
        {
            get { return isValid; }
        }

        public byte[] BinaryFileData
        {
            get { return System.IO.File.ReadAllBytes(tempFile); }
        }

        public int Length
        {
            get { return length; }
        }

        public RemoteAudioFile RemoteAudioFile
        {
            get { return _remoteAudioFile; }
            private set { _remoteAudioFile = value; }
        }

        public void DeleteTempFile()
        {
            isValid = false;
            try
            {
                if (System.IO.File.Exists(tempFile))
                {
                    System.IO.File.Delete(tempFile);
                }
            }
            catch (System.ArgumentException)
            {
            }
            catch (System.IO.DirectoryNotFoundException)
            {
            }
            catch (System.IO.IOException)
            {
            }
            catch (System.NotSupportedException)
            {
            }
            catch (System.UnauthorizedAccessException)
            {
            }
        }

        private RemoteAudioFile _remoteAudioFile;
        private string tempFile;
        private int length;
        private bool isValid;
    }
}
