/*
 * Pairs one audio file with an integer order value as a world entity; both constructors leave the
 * order at 0, and the parameterless one also leaves the file null.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public class VTPAudioFile : WorldEntity
    {
        public AudioFile AudioFile
        {
            get { return this.audioFile; }
            set { this.audioFile = value; }
        }

        public int Order
        {
            get { return this.order; }
            set { this.order = value; }
        }

        AudioFile audioFile;
        int order;

        public VTPAudioFile()
        {
        }

        public VTPAudioFile(AudioFile audioFile)
        {
            this.audioFile = audioFile;
        }
    }
}
