/*
 * Carries raw audio samples as a configuration block, using the same type-and-number id layout as
 * ConfigBlockAudioFile so both kinds of block name a file the same way. After the base block it
 * stores the data length in 16-bit units, a CRC of the audio data, the sample rate, and then the
 * raw bytes. The building constructor computes the audio CRC before the block CRC, while
 * LoadBytesToBlock keeps the stored audio CRC as read rather than recomputing it.
 */
using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockRawAudio : ConfigBlockBase
    {
        #region Members

        private uint _sampleRate;
        private byte[] _audioData;
        private uint _audioDataCRC;

        /// <summary>
        /// Three UInt32 fields of 4 bytes each: data length, audio CRC and sample rate.
        /// </summary>
        const int StaticSize = 12;

        #endregion

        #region Construction/Destruction

        public ConfigBlockRawAudio(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockRawAudio(AudioFileTypes audioFileType, UInt16 audioFileNo, byte[] audioData, uint sampleRate, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_RAWAUDIO, ConfigBlockAudioFile.CreateSpecificIdForAudioFile(audioFileType, audioFileNo), generatedByReleaseBuild)
        {
            _sampleRate = sampleRate;
            _audioData = audioData;
            // The audio CRC is set first so that it already holds its value when ComputeCRC runs
            // for the whole block.
            _audioDataCRC = ComputeAudioDataCRC();
            ComputeCRC();
        }

        #endregion

        #region Properties

        public byte[] AudioData
        {
            get
            {
                return _audioData;
            }
        }

        public UInt16 AudioFileNo
        {
            get
            {
                return ConfigBlockAudioFile.ExtractAudioFileNo(GUID.BlockId.Id);
            }
        }

        public AudioFileTypes AudioFileType
        {
            get
            {
                return ConfigBlockAudioFile.ExtractAudioFileType(GUID.BlockId.Id);
            }
        }

        public uint AudioDataCRC
        {
            get
            {
                return _audioDataCRC;
            }
        }

        public uint SampleRate
        {
            get
            {
                return _sampleRate;
            }
        }

        #endregion

        #region ConfigBlock Overrides

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offsetFromBlock = 0;
            offsetFromBlock += base.ConvertBlockToBytes(bytes, offsetToBlock);

            // The length is stored as a count of 16-bit units: 1000 audio bytes are written as
            // 500.
            offsetFromBlock += BigEndian.InsertBytes((((uint)AudioData.Length) / 2), bytes, offsetToBlock + offsetFromBlock);

            offsetFromBlock += BigEndian.InsertBytes(AudioDataCRC, bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += BigEndian.InsertBytes(SampleRate, bytes, offsetToBlock + offsetFromBlock);

            AudioData.CopyTo(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += AudioData.Length;

            return offsetFromBlock;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            UInt32 audioDataByteLength;


            int offsetFromBlock = 0;
            offsetFromBlock += base.LoadBytesToBlock(bytes, offsetToBlock);

            audioDataByteLength = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            // Converts the stored 16-bit unit count back to bytes, so 500 becomes 1000.
            audioDataByteLength *= 2;
            offsetFromBlock += sizeof(UInt32);
            _audioDataCRC = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt32);
            _sampleRate = BigEndian.ExtractUInt32(bytes, offsetToBlock + offsetFromBlock);
            offsetFromBlock += sizeof(UInt32);

            Int32 remainingLength = bytes.Length - (offsetToBlock + offsetFromBlock);
            // If the buffer ends before the stated length, only the bytes that remain are copied:
            // a stated 1000 bytes with 600 left yields a 600-byte array.
            if (audioDataByteLength > remainingLength)
            {
                audioDataByteLength = (UInt32)remainingLength;
            }
            _audioData = new byte[audioDataByteLength];
            Array.Copy(bytes, offsetToBlock + offsetFromBlock, _audioData, 0, audioDataByteLength);
            offsetFromBlock += (int)audioDataByteLength;

            return offsetFromBlock;
        }

        public override int GetByteLength()
        {
            int audioDataByteLength = _audioData.Length;

            int byteLength = StaticSize + audioDataByteLength + base.GetByteLength();
            // Rounds an odd total up to the next even number, as the other blocks do.
            byteLength = byteLength + byteLength % 2;
            return byteLength;
        }

        private UInt32 ComputeAudioDataCRC()
        {
            byte[] audioBytes = AudioData;

            // Data whose length is not a multiple of 4 is copied into a zero-filled buffer of the
            // next multiple; 10 bytes become 12, with two trailing zeros, before the CRC is taken.
            if ((AudioData.Length % 4) != 0)
            {
                audioBytes = new byte[((AudioData.Length / 4) + 1) * 4];
                Array.Copy(AudioData, audioBytes, AudioData.Length);
            }

            return CRC32.ComputeCRCInLittleEndian(audioBytes, false);
        }

        #endregion

        #region Overrides

        /// <summary>
        /// Shows the audio CRC, the type and number decoded from the block id, and the sample rate,
        /// but not the audio bytes.
        /// </summary>
        public override String ToString()
        {
            StringBuilder sb = new StringBuilder("Config Block Raw Audio : \r\n");

            sb.Append(base.ToString());

            sb.Append("\t Audio Data CRC : " + AudioDataCRC.ToString() + "\r\n");
            sb.Append("\t Audio File Type : " + AudioFileType.ToString() + "\r\n");
            sb.Append("\t Audio File No : " + AudioFileNo.ToString() + "\r\n");
            sb.Append("\t Sample Rate : " + SampleRate + "\r\n");

            return sb.ToString();
        }

        #endregion
    }
}
