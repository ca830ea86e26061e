using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config structure preamble legacy version 15. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigStructurePreambleLegacyV15 : ConfigStructure
    {
        //// priority		[1]
		//// audio file id	[4]
		private const int StaticSize = 5;

        /// <summary>
        /// The layout is one priority byte and then a big-endian uint audio file id, 5 bytes in
        /// all.
        /// </summary>
        private uint _audioFileId = 0;

        /// <summary>
        /// The priority defaults to 1 rather than 0 for instances that are built without going
        /// through the loader.
        /// </summary>
        private byte _priority = 1;


		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="priority"> 	The priority. </param>
		/// <param name="audioFileId">  Identifier for the audio file. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructurePreambleLegacyV15(byte priority, uint audioFileId)
        {
            this.Priority = priority;
            this.AudioFileId = audioFileId;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="bytes">	[in,out] Array of byte values. </param>
		/// <param name="offsetToBlock">   	The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructurePreambleLegacyV15(byte[] bytes, int offsetToBlock)
        {
            // The fields are read directly here, so construction from bytes fills Priority and
            // AudioFileId.
            this.LoadBytesToBlock(bytes, offsetToBlock);
        }


		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the priority. </summary>
		///
		/// <value>	The priority. </value>
		///---------------------------------------------------------------------------------------------
		public byte Priority
        {
            get
            {
                return _priority;
            }
            set
            {
                _priority = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the identifier of the audio file. </summary>
		///
		/// <value>	The identifier of the audio file. </value>
		///---------------------------------------------------------------------------------------------
		public uint AudioFileId
        {
            get
            {
                return _audioFileId;
            }
            set
            {
                _audioFileId = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Converts a block to bytes. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///
		/// <returns>	offsetToBlock. </returns>
		///---------------------------------------------------------------------------------------------
		public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytePtr = 0;

            bytePtr += BigEndian.InsertBytes(this.Priority, bytes, offsetToBlock + bytePtr);
            bytePtr += BigEndian.InsertBytes(this.AudioFileId, bytes, offsetToBlock + bytePtr);

            return bytePtr;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Loads bytes to block. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///
		/// <returns>	block length. </returns>
		///---------------------------------------------------------------------------------------------
		internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytePtr = 0;

            // A single byte needs no byte-order handling, so it is indexed directly.
            this.Priority = bytes[offsetToBlock + bytePtr];
            bytePtr += 1;

            this.AudioFileId = BigEndian.ExtractUInt32(bytes, offsetToBlock + bytePtr);
            bytePtr += 4;

            return bytePtr;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
        {
            // The length is fixed at 5 and matches the two writes in ConvertBlockToBytes.
            return StaticSize;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Convert this object into a string representation. </summary>
		///
		/// <returns>	A string that represents this object. </returns>
		///---------------------------------------------------------------------------------------------
		public override string ToString()
        {
            StringBuilder print = new StringBuilder("Config Block Preamble : \r\n");

            print.Append("\t Priority   : " + this.Priority.ToString() + "\r\n");
            print.Append("\t AudioFileId : " + this.AudioFileId.ToString() + "\r\n");

            return print.ToString();
        }

    }
}
