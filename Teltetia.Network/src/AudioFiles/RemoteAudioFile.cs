/*
 * Describes one file held on the remote side by its relative path, its length in bytes and its
 * CRC32, all freely settable.
 */
namespace Teltetia.Network.AudioFiles
{
	public class RemoteAudioFile
	{
		#region Constructors
		public RemoteAudioFile()
		{
		}

		public RemoteAudioFile(string filename, uint lengthInBytes, uint crc)
		{
			FilenameAndRelativePath = filename;
			LengthInBytes = lengthInBytes;
			CRC = crc;
		}
        #endregion

        #region Properties

        public uint CRC
		{
			get { return _crc32; }
			set { _crc32 = value; }
		}

        public string FilenameAndRelativePath
        {
            get { return _filenameAndRelativePath; }
            set { _filenameAndRelativePath = value; }
        }

        public uint LengthInBytes
		{
			get { return _lengthInBytes; }
			set { _lengthInBytes = value; }
		}

        public override string ToString()
		{
			// The CRC prints as eight upper-case hex digits, so a.wav with CRC 0x1A and length
			// 1024 shows as a.wav | 0x0000001A - 1024 bytes.
			return FilenameAndRelativePath + " | 0x" + CRC.ToString("X8") + " - " + LengthInBytes + " bytes";
		}
		#endregion

		private string _filenameAndRelativePath;
		private uint _lengthInBytes;
		private uint _crc32;
	}
}
