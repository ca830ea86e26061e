using System;


namespace Teltetia.Core
{
    /// <summary>
    /// This class represents a telco (TELCO) device TELCO prompt.
    /// </summary>
    [Serializable]
    public class VoicePrompt : BaseEntity
    {
        /// <summary>
        /// PromptName is separate from the inherited Name, and AudioFilePath is stored
        /// independently of AudioFile. Nothing here keeps them in step.
        /// </summary>
        private ushort promptNumber;
        private string promptName;
        private string audioFilePath;
        /// <summary>
        /// Null until assigned.
        /// </summary>
        private AudioFile audioFile;

        /// <summary>
        /// Constructor.
        /// </summary>
        public VoicePrompt()
        {
        }

        /// <summary>
        /// Gets or sets the audio file of this voice prompt.
        /// </summary>
        public AudioFile AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        /// <summary>
        /// Gets or sets the full path of the audio file associated with this prompt.
        /// </summary>
        public string AudioFilePath
        {
            get { return audioFilePath; }
            set { audioFilePath = value; }
        }

        /// <summary>
        /// Gets or sets the name of the prompt.
        /// </summary>
        public string PromptName
        {
            get { return promptName; }
            set { promptName = value; }
        }

        /// <summary>
        /// Gets or sets the number of the prompt.
        /// </summary>
        public ushort PromptNumber
        {
            get { return promptNumber; }
            set { promptNumber = value; }
        }
    }
}
