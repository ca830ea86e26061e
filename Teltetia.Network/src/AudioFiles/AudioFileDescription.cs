/*
 * Pairs an audio file type with a path relative to a remote root, and derives the bare file name
 * from that path on each read.
 */
using System.IO;
using Teltetia.Devices;

namespace Teltetia.Network.AudioFiles
{
	public class AudioFileDescription
	{
		public AudioFileDescription(AudioFileTypes type, string filenameAndRelativePath)
		{
			AudioFileType = type;
			FilenameAndRelativePath = filenameAndRelativePath;
		}

		public AudioFileTypes AudioFileType
		{
			get { return _audioFileType; }
			set { _audioFileType = value; }
		}

		/// <summary>
		/// Filename and relative path should look like:
		/// /TeltetiaVoices/MyVoice1.wav
		/// or
		/// /TeltetiaMessages/PW2-01_Ch_1/MyAudioFile.wav
		/// </summary>
		public string FilenameAndRelativePath
		{
			get { return _filenameAndRelativePath; }
			set { _filenameAndRelativePath = value; }
		}

        public string Filename
        {
            // Path.GetFileName keeps the text after the last separator, so
            // /TeltetiaVoices/MyVoice1.wav gives MyVoice1.wav; a null path gives null.
            get { return Path.GetFileName(FilenameAndRelativePath); }
        }

		private string _filenameAndRelativePath;
		private AudioFileTypes _audioFileType;
	}
}
