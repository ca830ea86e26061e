using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    // Universal Settings:
    // --------------------
    // In V8 all of the files are stored at the root level. This will cause conflicts if the user has files
    // named the same under separate folders. For example, these don't get put on the VTP:
    //      \TELTETIA_In_Store\background.mp3
    //      \TELTETIA_In_Store\Folder\background.mp3
    //
    // Therefore we restrict the filenames to be unique at the Universal level. This is OK because a user 
    // shouldn't have an unwieldy number of announcements...
    public static class ValidationRuleAudioFileNames
    {
        #region Public Methods

        /// <summary>
        /// Reports each bad file name once per file, but each bad folder only once, against the
        /// first file found in it.
        /// </summary>
        public static List<ValidationMessage> Validate()
        {
            List<ValidationMessage> messagesToReturn = new List<ValidationMessage>();
            // A null value marks a folder already checked and found valid, so it is not split and
            // checked again.
            Dictionary<string, ValidationMessage> foldersWithInvalidNames = new Dictionary<string, ValidationMessage>();

            foreach (AudioFile file in Project.Universe.AudioFiles)
            {
                if (DoesThisAudioFileNameContainInvalidCharacters(file.Filename))
                {
                    messagesToReturn.Add(new ValidationMessage(ValidationMessageType.Error, file, Resources.IdAudioFileNameContainsNonInvalidCharacters));
                }

                // This is the relative path's directory. A file at the root gives an empty string,
                // and an empty string splits into no parts, so a root file never fails this check.
                string directory = System.IO.Path.GetDirectoryName(file.FilenameAndRelativePath);

                if (!foldersWithInvalidNames.ContainsKey(directory))
                {
                    if (DoesPathForThisAudioFileContainInvalidCharacters(directory))
                    {
                        ValidationMessage message = new ValidationMessage(ValidationMessageType.Error, file, Resources.IdAudioFileFoldernameContainsNonInvalidCharacters);
                        messagesToReturn.Add(message);
                        foldersWithInvalidNames.Add(directory, message);
                    }
                    else
                    {
                        foldersWithInvalidNames.Add(directory, null);
                    }
                }
            }

            return messagesToReturn;
        }

        public static bool DoesThisAudioFileNameContainInvalidCharacters(string filename)
        {
            return !ValidationToolCheckStringCharacters.Validate(filename, false);
        }

        /// <summary>
        /// Checks each folder level on its own, so separators are not taken as invalid characters.
        /// Empty segments from doubled separators are skipped.
        /// </summary>
        public static bool DoesPathForThisAudioFileContainInvalidCharacters(string directory)
        {
            string[] array = directory.Split(new char[] { System.IO.Path.DirectorySeparatorChar }, System.StringSplitOptions.RemoveEmptyEntries);
            foreach (string folderOrDrive in array)
            {
                if (!ValidationToolCheckStringCharacters.Validate(folderOrDrive, false))
                {
                    return true;
                }
            }
            return false;
        }

        #endregion Public Methods
    }
}
