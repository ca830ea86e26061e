/*
 * One audio file step inside an emergency message, with a position and a pause duration in
 * seconds. IsEqual compares the playback settings. The copy constructor duplicates all four fields
 * and keeps the same parent message and audio file references.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class EmergencyMessageAudioFile : UniverseEntity
    {
        private EmergencyMessage emergencyMessage;
        private AudioFile audioFile;
        private Int32 order;
        private Int32 pauseDurationInSeconds;

        public EmergencyMessage EmergencyMessage
        {
            get { return emergencyMessage; }
            set { emergencyMessage = value; }
        }

        public AudioFile AudioFile
        {
            get { return audioFile; }
            set { audioFile = value; }
        }

        public Int32 Order
        {
            get { return order; }
            set { order = value; }
        }

        public Int32 PauseDurationInSeconds
        {
            get { return pauseDurationInSeconds; }
            set { pauseDurationInSeconds = value; }
        }

        /// <summary>
        /// Compares AudioFile using !=, then Order and PauseDurationInSeconds. The owning
        /// EmergencyMessage is ignored, so entries that belong to different messages can still be
        /// equal. A null other throws.
        /// </summary>
        public bool IsEqual(EmergencyMessageAudioFile other)
        {
            if (AudioFile != other.AudioFile ||
                Order != other.Order ||
                PauseDurationInSeconds != other.PauseDurationInSeconds)
            {
                return false;
            }
            return true;
        }

        public EmergencyMessageAudioFile()
            : base()
        {
        }

        public EmergencyMessageAudioFile(AudioFile audioFile)
        {
            this.audioFile = audioFile;
        }

        /// <summary>
        /// Shallow copy: the new entry points at the same message and audio file objects as the
        /// source.
        /// </summary>
        public EmergencyMessageAudioFile(EmergencyMessageAudioFile other)
        {
            emergencyMessage = other.emergencyMessage;
            audioFile = other.audioFile;
            order = other.order;
            pauseDurationInSeconds = other.pauseDurationInSeconds;
        }
    }
}
