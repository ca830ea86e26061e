/*
 * For each world in the project, adds up the on-disk sizes of all its audio files under the audio
 * repository and reports at most one error per world. The error is either that a file's size could
 * not be read or that the total is above SystemLimits.MaxWorldAudioFileSize. The messages carry no
 * resolver.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Collections.Generic;
    using System.IO;

    using Teltetia.BusinessLayer;
    using Teltetia.Core;
    using Teltetia.Gui.Services;
    using Teltetia.Resource;

    public static class ValidationRuleTotalSizeOfAudioFilesToBeStoredInMS1
    {
        #region Methods

        public static List<ValidationMessage> Validate()
        {
            List<ValidationMessage> validationMessageList = new List<ValidationMessage>();

            long totalSize = 0L;
            string errorFilename = string.Empty;

            foreach (World world in Project.Universe.Worlds)
            {
                // Both values are declared outside the loop, so they must be reset here, or one
                // world's total or failure would carry into the next world.
                totalSize = 0L;
                errorFilename = string.Empty;
                List<AudioFile> audioFileList = AudioFileService.GetAllAudioFilesInWorld(world);
                foreach (AudioFile audioFile in audioFileList)
                {
                    FileInfo fileInfo = null;

                    try
                    {
                        // The path is built by plain concatenation, so RepositoryPath has to end
                        // where the relative path can be appended directly.
                        fileInfo = new FileInfo(AudioFileService.RepositoryPath + audioFile.FilenameAndRelativePath);
                    }
                    catch (UnauthorizedAccessException)
                    {
                        // The first file whose path cannot be turned into a FileInfo stops the
                        // scan for this world, and the partial total is discarded.
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }
                    catch (System.Security.SecurityException)
                    {
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }
                    catch (ArgumentNullException)
                    {
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }
                    catch (PathTooLongException)
                    {
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }
                    catch (NotSupportedException)
                    {
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }
                    catch (ArgumentException)
                    {
                        errorFilename = audioFile.FilenameAndRelativePath;
                        break;
                    }

                    if (fileInfo != null)
                    {
                        // A file that does not exist is reported the same way as a path that
                        // failed.
                        if (!fileInfo.Exists)
                        {
                            errorFilename = audioFile.FilenameAndRelativePath;
                            break;
                        }
                        totalSize += fileInfo.Length;
                    }
                }

                // A file error takes precedence, and the size limit is not checked for that world.
                if (errorFilename != string.Empty)
                {
                    ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdErrorGettingAudioFileLengthInBytes, errorFilename), null);
                    validationMessageList.Add(validationMessage);
                }
                else
                {
                    if (totalSize > SystemLimits.MaxWorldAudioFileSize)
                    {
                        // Bytes are converted to GiB for display; for example 5,368,709,120 bytes
                        // give 5.0.
                        double totalSizeInGigabytes = totalSize / (1024.0 * 1024 * 1024);
                        double maxSizeInGigabytes = SystemLimits.MaxWorldAudioFileSize / (1024.0 * 1024 * 1024);
                        ValidationMessage validationMessage = new ValidationMessage(ValidationMessageType.Error, world, string.Format(Resources.IdMaxWorldAudioFileSizeExceeded, totalSizeInGigabytes, maxSizeInGigabytes), null);
                        validationMessageList.Add(validationMessage);
                    }
                }
            }

            return validationMessageList;
        }

        #endregion
    }
}
