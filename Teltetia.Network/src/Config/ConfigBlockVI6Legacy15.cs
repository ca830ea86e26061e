using System;
using System.Text;
using System.Linq;
using Teltetia.BinaryUtils;
using Teltetia.Network.Utilities;
using Teltetia.Devices;


namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config block vi 6 legacy 15. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigBlockVI6Legacy15 : ConfigBlockBase
	{
		/// <summary>
		/// Six payload bytes, one per input channel, follow the base header in the order CH1 to
		/// CH6.
		/// </summary>
		private const int StaticSize = 6;

		/// <summary>
		/// Each channel type goes on the wire as one byte, so its value must fit in 0..255 or
		/// Convert.ToByte throws an OverflowException.
		/// </summary>
		private InputChannelType _ch1Type;
		private InputChannelType _ch2Type;
		private InputChannelType _ch3Type;
		private InputChannelType _ch4Type;
		private InputChannelType _ch5Type;
		private InputChannelType _ch6Type;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockVI6Legacy15">ConfigBlockVI6Legacy15</see>
		/// 			class. </summary>
		///
		/// <param name="bytes">		  	[in,out] Array of byte values. </param>
		/// <param name="offsetToBlock">   	The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockVI6Legacy15(byte[] bytes, int offsetToBlock)
			: base(bytes, offsetToBlock)
		{
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockVI6Legacy15">ConfigBlockVI6Legacy15</see>
		/// 			class. </summary>
		///
		/// <param name="deviceType">		 	Type of the device. </param>
		/// <param name="id">				 	The identifier. </param>
		/// <param name="ch1Type">			 	The first type. </param>
		/// <param name="ch2Type">			 	The second type. </param>
		/// <param name="ch3Type">			 	The third type. </param>
		/// <param name="ch4Type">			 	The fourth type. </param>
		/// <param name="ch5Type">			 	The fifth type. </param>
		/// <param name="ch6Type">			 	The six type. </param>
		/// <param name="generatedByReleaseBuild">  The GeneratedByReleaseBuild flag </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockVI6Legacy15(
			DeviceType deviceType,
			byte id,
			InputChannelType ch1Type,
			InputChannelType ch2Type,
			InputChannelType ch3Type,
			InputChannelType ch4Type,
			InputChannelType ch5Type,
			InputChannelType ch6Type,
            bool generatedByReleaseBuild)
			: base(ConfigBlockTypes.BLOCK_VI6_DEPRECATED, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
		{
			// All six channel types must be set before ComputeCRC below, or the checksum would
			// cover stale values.
			CH1Type = ch1Type;
			CH2Type = ch2Type;
			CH3Type = ch3Type;
			CH4Type = ch4Type;
			CH5Type = ch5Type;
			CH6Type = ch6Type;

			// The checksum is computed last, once the payload is complete; a setter added later
			// would need to recompute it.
			ComputeCRC();
		}


		#region properties

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the first channel. </summary>
		///
		/// <value>	The type of the first channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH1Type
		{
			// The setter stays private so the channel types change only through construction or
			// LoadBytesToBlock, which keeps the stored CRC in step with the payload.
			private set
			{
				_ch1Type = value;
			}
			get
			{
				return _ch1Type;
			}
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the second channel. </summary>
		///
		/// <value>	The type of the second channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH2Type
		{
			private set
			{
				_ch2Type = value;
			}
			get
			{
				return _ch2Type;
			}
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the third channel. </summary>
		///
		/// <value>	The type of the third channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH3Type
		{
			private set
			{
				_ch3Type = value;
			}
			get
			{
				return _ch3Type;
			}
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the fourth channel. </summary>
		///
		/// <value>	The type of the fourth channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH4Type
		{
			private set
			{
				_ch4Type = value;
			}
			get
			{
				return _ch4Type;
			}
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the fifth channel. </summary>
		///
		/// <value>	The type of the fifth channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH5Type
		{
			private set
			{
				_ch5Type = value;
			}
			get
			{
				return _ch5Type;
			}
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the determines the type of the sixth channel. </summary>
		///
		/// <value>	The type of the sixth channel. </value>
		///---------------------------------------------------------------------------------------------
		public InputChannelType CH6Type
		{
			private set
			{
				_ch6Type = value;
			}
			get
			{
				return _ch6Type;
			}
		}

		#endregion

		#region override functions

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
			// Offsets here are relative to offsetToBlock. The returned total is what the caller
			// uses to advance to the next block.
			int offset = 0;

			// The base header is written first, because the channel bytes are placed right after
			// whatever length it reports.
			offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

			// The write order CH1..CH6 must match the read order in LoadBytesToBlock byte for
			// byte.
			offset += BigEndian.InsertBytes(Convert.ToByte(CH1Type), bytes, offsetToBlock + offset);
			offset += BigEndian.InsertBytes(Convert.ToByte(CH2Type), bytes, offsetToBlock + offset);
			offset += BigEndian.InsertBytes(Convert.ToByte(CH3Type), bytes, offsetToBlock + offset);
			offset += BigEndian.InsertBytes(Convert.ToByte(CH4Type), bytes, offsetToBlock + offset);
			offset += BigEndian.InsertBytes(Convert.ToByte(CH5Type), bytes, offsetToBlock + offset);
			offset += BigEndian.InsertBytes(Convert.ToByte(CH6Type), bytes, offsetToBlock + offset);

			// This is the count actually written and holds no padding byte. GetByteLength may be
			// one larger when it rounds up to an even size.
			return offset;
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
			int offset = 0;

			offset += base.LoadBytesToBlock(bytes, offsetToBlock);

			// The byte is cast straight to the enum without a range check, so an unknown wire
			// value is kept as an undefined enum value rather than rejected.
			CH1Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;
			CH2Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;
			CH3Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;
			CH4Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;
			CH5Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;
			CH6Type = (InputChannelType)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
			offset += 1;

			// This returns header plus 6 bytes and skips any padding byte. The caller should
			// advance by GetByteLength when blocks are packed back to back.
			return offset;

		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
		{
			// The length is rounded up to an even number. For example, a base of 9 gives 15, and
			// 15 % 2 = 1, so the result is 16. An already even sum stays as it is.
			int byteLength = StaticSize + base.GetByteLength();
			return byteLength + (byteLength % 2);
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Convert this object into a string representation. </summary>
		///
		/// <returns>	A string that represents this object. </returns>
		///---------------------------------------------------------------------------------------------
		public override string ToString()
		{
			StringBuilder print;

			print = new StringBuilder("Config Block WI6 : \r\n");
			print.Append(base.ToString());

			return print.ToString();
		}

		#endregion

	}
}
