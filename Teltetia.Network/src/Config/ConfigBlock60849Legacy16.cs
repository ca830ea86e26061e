using System;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Utilities;


namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config block 60849 legacy 16. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigBlock60849Legacy16 : ConfigBlockBase
	{
		/// <summary>
		/// StaticSize is not used by GetByteLength below, which adds a literal 3 even though only
		/// one payload byte is written and read.
		/// </summary>
		private const int StaticSize = 1;

		private bool _emergencyDevice;

		/// <summary>
		/// This records which block type the object was built as, because the padding and the
		/// constructor's CRC both depend on it.
		/// </summary>
		private ConfigBlockTypes _configType;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlock60849Legacy16">
		/// 			ConfigBlock60849Legacy16</see> class. </summary>
		///
		/// <param name="emergencyDevice">  	True if the device is an emergency device. </param>
		/// <param name="deviceType">		 	Type of the device. </param>
		/// <param name="id">				 	The identifier. </param>
		/// <param name="generatedByReleaseBuild">  The GeneratedByReleaseBuild flag </param>
		/// <param name="configType">		 	(Optional) Type of the configuration. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlock60849Legacy16(
			bool emergencyDevice,
			DeviceType deviceType,
			byte id,
            bool generatedByReleaseBuild,
			ConfigBlockTypes configType = ConfigBlockTypes.BLOCK_60849_DEPRECATED16)
			: base(configType, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
		{
			_emergencyDevice = emergencyDevice;
			_configType = configType;

			// The CRC is computed here only for the default type. Subclasses that pass another
			// type are expected to add their fields and call ComputeCRC themselves.
			if (configType == ConfigBlockTypes.BLOCK_60849_DEPRECATED16)
			{
				ComputeCRC();
			}

		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlock60849Legacy16">
		/// 			ConfigBlock60849Legacy16</see> class. </summary>
		///
		/// <param name="bytes">		   	[in,out] Array of byte values. </param>
		/// <param name="offsetToBlock">   	The offset to block. </param>
		/// <param name="configType">	   	(Optional) Type of the configuration. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlock60849Legacy16(byte[] bytes, int offsetToBlock, ConfigBlockTypes configType = ConfigBlockTypes.BLOCK_60849_DEPRECATED16)
			: base(bytes, offsetToBlock)
		{
			// The byte-array path never sets _emergencyDevice here. It is filled in by
			// LoadBytesToBlock, if the base constructor calls it.
			_configType = configType;
		}


		#region properties

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets a value indicating whether this object is emergency device. </summary>
		///
		/// <value>	True if this object is emergency device, false if not. </value>
		///---------------------------------------------------------------------------------------------
		public bool IsEmergencyDevice
		{
			get
			{
				return _emergencyDevice;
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
			int offset = 0;

			offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
			// The flag goes out as a single byte, which matches the offset++ in LoadBytesToBlock.
			offset += BigEndian.InsertBytes(IsEmergencyDevice, bytes, offsetToBlock + offset);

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

			_emergencyDevice = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
			offset++;

			return offset;

		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
		{
			// For example, a base length of 10 gives 13, which is padded to 14 for the default
			// type. Other types keep 13 so that a subclass can pad after adding its own fields.
			int byteLength = 3 + base.GetByteLength();

			if (_configType == ConfigBlockTypes.BLOCK_60849_DEPRECATED16)
			{
				byteLength += (byteLength % 2);
			}

			return byteLength;
		}

		#endregion

	}
}
