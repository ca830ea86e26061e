/*
 * Reads and writes an older raw audio block: the ConfigBlockBase header, a big-endian 32-bit
 * sample count, a 32-bit CRC of the audio data, and then the audio bytes. The sample count is the
 * byte length divided by two, and the reader multiplies it back by two. Audio file type and number
 * are not in the payload; ConfigBlockAudioFile packs them into the block id, and the properties
 * unpack them from it. The value constructor computes the audio CRC before ComputeCRC, so that
 * field is already set when ComputeCRC runs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {
    #region Block Version 1.5
/// <summary>
    /// Basic audio file block.
    /// </summary>
    public class ConfigBlockRawAudioLegacy15 : ConfigBlockBase
        {
        /// <summary>
        /// The audio bytes themselves are not included; GetByteLength adds their length separately.
        /// </summary>
        private const int StaticSize = 8; // size of all attributes: 4 for sample count, 4 for audio data CRC

        #region Attributes
        private byte[] _audioData;
        private UInt32 _audioDataCRC;
        #endregion
        #region Constructors
        public ConfigBlockRawAudioLegacy15( Byte[] bytes, Int32 offsetToBlock )
            : base( bytes, offsetToBlock )
            {
            }
        public ConfigBlockRawAudioLegacy15( AudioFileTypes audioFileType, UInt16 audioFileNo, Byte[] audioData, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15, ConfigBlockAudioFile.CreateSpecificIdForAudioFile(audioFileType, audioFileNo ), generatedByReleaseBuild )
            {
            // Keeps the caller's array rather than copying it.
            this._audioData = audioData;
            this._audioDataCRC = this.ComputeAudioDataCRC();
            this.ComputeCRC();
            }
        #endregion Constructors

        #region Properties
        public Byte[] AudioData
            {
            get { return _audioData; }
            }
        public UInt16 AudioFileNo
            {
            get { return ConfigBlockAudioFile.ExtractAudioFileNo(this.GUID.BlockId.Id); }
            }
        public AudioFileTypes AudioFileType
            {
            get { return ConfigBlockAudioFile.ExtractAudioFileType(this.GUID.BlockId.Id); }
            }
        public UInt32 AudioDataCRC
            {
            get { return _audioDataCRC; }
            }
        #endregion Properties

        #region ConfigBlockBase Implementation

        public override Int32 ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            // Writes a count of 2-byte samples, so 4000 audio bytes are written as 2000.
            byteCount += BigEndian.InsertBytes( Convert.ToUInt32(this.AudioData.Length / 2), bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( this.AudioDataCRC, bytes, offsetToBlock + byteCount );
            this.AudioData.CopyTo( bytes, offsetToBlock + byteCount );
            byteCount += this.AudioData.Length;
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            UInt32 dataLength;
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            // Turns the sample count back into bytes, so 2000 becomes 4000.
            dataLength = BigEndian.ExtractUInt32( bytes, offsetToBlock + byteCount ) * 2;
            byteCount += 4;
            this._audioDataCRC = BigEndian.ExtractUInt32( bytes, offsetToBlock + byteCount );
            byteCount += 4;
            // Caps the copy at the bytes left in the buffer: if 4000 are claimed but only 3000
            // remain past this offset, 3000 are copied and byteCount advances by 3000.
            int realDataLength = bytes.Length - (offsetToBlock + byteCount);
            if (dataLength > realDataLength)
                dataLength = (UInt32)realDataLength;
            this._audioData = new byte[dataLength];
            Array.Copy( bytes, offsetToBlock + byteCount, this._audioData, 0, dataLength );
            byteCount += (Int32)dataLength;
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            // Uses the array's actual length, which after a capped load is the shortened length.
            int attributesSize = this._audioData.Length;
            int byteLength = StaticSize + attributesSize + base.GetByteLength();
            return byteLength + (byteLength % 2);
            }

        #endregion ConfigBlockBase Implementation

        /// <summary>
        /// The CRC is taken over the audio padded with zero bytes to a multiple of four, so 10
        /// bytes become a 12-byte buffer whose last two bytes are zero; a length already divisible
        /// by four uses the array as is.
        /// </summary>
        private UInt32 ComputeAudioDataCRC()
            {
            byte[] crcData = this.AudioData;
            if (this.AudioData.Length % 4 != 0)
                {
                crcData = new byte[((this.AudioData.Length / 4) + 1) * 4];
                Array.Copy( this.AudioData, crcData, this.AudioData.Length );
                }
            return (Teltetia.BinaryUtils.CRC32.ComputeCRCInLittleEndian( crcData, false ));
            }

        public override String ToString()
            {
            StringBuilder sb = new StringBuilder( "Config Block Raw Audio : \r\n" );
            sb.Append( base.ToString() );
            // Prints the stored CRC, which after loading is the value read from the buffer, not
            // one recomputed from the data.
            sb.Append( "\t Audio Data CRC : " + this.AudioDataCRC.ToString() + "\r\n" );
            sb.Append( "\t AudioFileType : " + this.AudioFileType.ToString() + "\r\n" );
            sb.Append( "\t AudioFileNo : " + this.AudioFileNo.ToString() + "\r\n" );

            return sb.ToString();
            }
        }
    #endregion Block Version 1.5
    }
