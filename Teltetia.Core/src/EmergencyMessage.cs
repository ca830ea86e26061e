/*
 * An emergency message made of ordered audio file entries, with optional signage text. A flag set
 * once at construction marks it as a mute message.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class EmergencyMessage : WorldEntity
    {
        /// <summary>
        /// Cannot be changed after construction: only the bool constructor sets it, and the
        /// parameterless one leaves it false.
        /// </summary>
        private Boolean isMuteMessage;
        private UInt16 messageId;
        private BaseList<EmergencyMessageAudioFile> emergencyMessageAudioFiles;

        private Boolean signageEnabled;
        private String signageText;

        public Boolean IsMuteMessage
        {
            get { return isMuteMessage; }
        }

        /// <summary>
        /// A settable 16-bit id; nothing in this class checks it for uniqueness.
        /// </summary>
        public UInt16 MessageId
        {
            get { return messageId; }
            set { messageId = value; }
        }

        public BaseList<EmergencyMessageAudioFile> EmergencyMessageAudioFiles
        {
            get { return emergencyMessageAudioFiles; }
            set { emergencyMessageAudioFiles = value; }
        }

        public Boolean SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }

        public String SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }

        public EmergencyMessage()
            : base()
        {
            emergencyMessageAudioFiles = new BaseList<EmergencyMessageAudioFile>();
        }

        /// <summary>
        /// Chains to this() so the audio file list is created before the mute flag is stored.
        /// </summary>
        public EmergencyMessage(Boolean isMuteMessage)
            : this()
        {
            this.isMuteMessage = isMuteMessage;
        }

        public override string ToString()
        {
            return Name;
        }
    }
}
