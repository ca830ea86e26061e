using System;

namespace Teltetia.Gui.Commands.AudioFiles
{
    /// <summary>
    /// This class model's a file & relative path - used for external resources.
    /// </summary>
    class AudioFileNameAndRelativePath
    {
        private string fileName;
        private string relativeFilePath;

        /// <summary>
        /// Creates an AudioFileNameAndRelativePath Object
        /// </summary>
        /// <param name="fileName">The file name</param>
        /// <param name="relativeFilePath">The path to the file (excluding the file name)</param>
        public AudioFileNameAndRelativePath(string fileName, string relativeFilePath)
        {
            this.fileName = fileName;
            this.relativeFilePath = relativeFilePath;
        }

        /// <summary>
        /// Gets and sets the file name.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.fileName;
            }
            set
            {
                this.fileName = value;
            }
        }

        /// <summary>
        /// Gets and sets the relative path to the file (excluding the file name).
        /// </summary>
        public string RelativeFilePath
        {
            get
            {
                return this.relativeFilePath;
            }
            set
            {
                this.relativeFilePath = value;
            }
        }
    }
}
