using System;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// Keeps the audio files of the open project's universe: looks a file up by its relative path
    /// and adds or removes files. The universe's AudioFiles list is the only store.
    /// </summary>
    public static class AudioFileManager
    {
        /// <summary>
        /// Called when a project is created or loaded. Files with the same relative path are one
        /// file, so any repeat left in the list is dropped.
        /// </summary>
        public static void Initialise()
        {
            if (Project.Universe == null)
            {
                return;
            }

            AudioFileCollection audioFiles = Project.Universe.AudioFiles;
            for (int i = audioFiles.Count - 1; i > 0; i--)
            {
                if (IndexOf(audioFiles[i].FilenameAndRelativePath) < i)
                {
                    audioFiles.RemoveAt(i);
                }
            }
        }

        /// <summary>
        /// Paths compare without regard to case, as on the file system they name. Null when the
        /// universe holds no such file.
        /// </summary>
        public static AudioFile FindAudioFileByFilenameAndRelativePath(string filenameAndRelativePath)
        {
            int index = IndexOf(filenameAndRelativePath);
            return index < 0 ? null : Project.Universe.AudioFiles[index];
        }

        /// <summary>
        /// A file whose path is already in the universe is not added twice. An added file takes the
        /// next free number of its type, numbers running from 1 as those of converted prompts.
        /// </summary>
        public static void AddAudioFileToUniverse(AudioFile audioFile)
        {
            if (audioFile != null && IndexOf(audioFile.FilenameAndRelativePath) < 0)
            {
                audioFile.AudioFileNo = 1;
                foreach (AudioFile file in Project.Universe.AudioFiles)
                {
                    if (file.AudioFileType == audioFile.AudioFileType && file.AudioFileNo >= audioFile.AudioFileNo)
                    {
                        audioFile.AudioFileNo = (ushort)(file.AudioFileNo + 1);
                    }
                }
                Project.Universe.AudioFiles.Add(audioFile);
            }
        }

        public static void RemoveAudioFileFromUniverse(AudioFile audioFile)
        {
            if (audioFile != null)
            {
                int index = IndexOf(audioFile.FilenameAndRelativePath);
                if (index >= 0)
                {
                    Project.Universe.AudioFiles.RemoveAt(index);
                }
            }
        }

        private static int IndexOf(string filenameAndRelativePath)
        {
            if (Project.Universe == null || filenameAndRelativePath == null)
            {
                return -1;
            }

            AudioFileCollection audioFiles = Project.Universe.AudioFiles;
            for (int i = 0; i < audioFiles.Count; i++)
            {
                if (string.Equals(audioFiles[i].FilenameAndRelativePath, filenameAndRelativePath, StringComparison.OrdinalIgnoreCase))
                {
                    return i;
                }
            }

            return -1;
        }
    }
}
