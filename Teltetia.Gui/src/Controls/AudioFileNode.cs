/*
 * Represents one entry in an audio file tree, either a folder or a file. A folder node holds only
 * a name and a link to its parent folder node. A file node wraps an AudioFileStatus and reads its
 * name, path, text and length from it. IsFolder tells the two apart by whether a status is
 * present, and the other properties branch the same way. A folder's RelativePath is built by
 * walking up the parent chain.
 */
using System.IO;

using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Models.Adapters;

namespace Teltetia.Gui.Controls
{
    public class AudioFileNode : Adapter
    {
        /// <summary>
        /// For folder nodes this is the folder name. File nodes also set it from the status, but
        /// FileName reads the status again instead of using this field.
        /// </summary>
        private string fileName;
        private AudioFileStatus audioFileStatus;
        private AudioFileNode parentFolderNode;

        /// <summary>
        /// Builds a folder node. Pass null as the parent for a top-level folder, which gives a path
        /// rooted at the directory separator.
        /// </summary>
        public AudioFileNode(string folderName, AudioFileNode parentFolderNode)
        {
            this.fileName = folderName;
            this.parentFolderNode = parentFolderNode;
        }

        public AudioFileNode(AudioFileStatus audioFileStatus)
        {
            this.audioFileStatus = audioFileStatus;
            this.fileName = Path.GetFileNameWithoutExtension(audioFileStatus.FilenameAndRelativePath);
        }

        public AudioFileStatus AudioFileStatus
        {
            get { return audioFileStatus; }
        }

        public virtual bool IsFolder
        {
            get
            {
                // A node is a folder exactly when it was built without an AudioFileStatus.
                return (audioFileStatus == null);
            }
        }

        
        public string RelativePath
        {
            get
            {
                // A file gives the directory part of its stored path. A folder joins its parent's
                // path with its own name, recursing up the chain. On Windows a root folder "Music"
                // gives "\Music", and its child "Jingles" gives "\Music\Jingles".
                if (audioFileStatus != null)
                {
                    return Path.GetDirectoryName(audioFileStatus.FilenameAndRelativePath);
                }
                else if (parentFolderNode != null)
                {
                    return Path.Combine(parentFolderNode.RelativePath, fileName);
                }
                else
                {
                    char directorySeparatorChar = Path.DirectorySeparatorChar;
                    return Path.Combine(directorySeparatorChar.ToString(), fileName);
                }
            }
        }

        public virtual string FileName
        {
            get
            {
                // File nodes always derive the name from the status, so the setter below changes
                // what FileName returns only for folder nodes.
                if (audioFileStatus != null)
                {
                    return Path.GetFileNameWithoutExtension(audioFileStatus.FilenameAndRelativePath);
                }
                else
                {
                    return fileName;
                }
            }
            set
            {
                fileName = value;
            }
        }

        public string Text
        {
            get
            {
                if (audioFileStatus != null)
                {
                    return audioFileStatus.TextAssociation;
                }
                else
                {
                    return string.Empty;
                }
            }
            set
            {
                
            }
        }

        public virtual int Length
        {
            get
            {
                if (audioFileStatus != null)
                {
                    return audioFileStatus.LengthInMilliseconds;
                }
                else
                {
                    // Folders have no duration, so -1 is returned in place of a length in
                    // milliseconds.
                    return -1;
                }
            }
        }
    }
}
