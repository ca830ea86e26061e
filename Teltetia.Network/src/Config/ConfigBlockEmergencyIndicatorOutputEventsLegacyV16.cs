using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Utilities;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config block emergency indicator output events legacy v 16. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigBlockEmergencyIndicatorOutputEventsLegacyV16 : ConfigBlockBase
	{
		/// <summary>
		/// The payload is four bytes: the emergency status written as a big-endian uint.
		/// </summary>
		const int staticSize = 4;

		/// <summary>
		/// The emergency status
		/// </summary>
		protected Emergency.EmergencyStatus emergencyStatus;

		/// <summary>
		/// The block type decides whether this class computes the CRC and pads the length. A
		/// subclass passes its own type so that both steps are left to it.
		/// </summary>
		private ConfigBlockTypes configBlockType;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockEmergencyIndicatorOutputEventsLegacyV16">
		/// 			ConfigBlockEmergencyIndicatorOutputEventsLegacyV16</see> class. </summary>
		///
		/// <param name="bytes">		   	[in,out] Array of byte values. </param>
		/// <param name="offsetToBlock">   	The offset to block. </param>
		/// <param name="configBlockType"> 	(Optional) Type of the configuration block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockEmergencyIndicatorOutputEventsLegacyV16(byte[] bytes, int offsetToBlock, ConfigBlockTypes configBlockType = ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16)
			: base(bytes, offsetToBlock)
		{
			this.configBlockType = configBlockType;
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockEmergencyIndicatorOutputEventsLegacyV16">
		/// 			ConfigBlockEmergencyIndicatorOutputEventsLegacyV16</see> class. </summary>
		///
		/// <param name="deviceType">		 	Type of the device. </param>
		/// <param name="deviceId">			 	Identifier for the device. </param>
		/// <param name="channel">			 	The channel. </param>
		/// <param name="emergencyStatus">	 	The emergency status. </param>
		/// <param name="generatedByReleaseBuild">  The GeneratedByReleaseBuild flag </param>
		/// <param name="configBlockType">	 	(Optional) Type of the configuration block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockEmergencyIndicatorOutputEventsLegacyV16(
            DeviceType deviceType, 
            byte deviceId, 
            byte channel, 
            Emergency.EmergencyStatus emergencyStatus,
            bool generatedByReleaseBuild,
            ConfigBlockTypes configBlockType = ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16)
            : base(configBlockType, CreateSpecificIdForDeviceChannel(deviceType, deviceId, channel), generatedByReleaseBuild)
        {
			this.emergencyStatus = emergencyStatus;
			this.configBlockType = configBlockType;

			// For a derived block type the CRC is skipped here, because the subclass has not yet
			// stored its extra fields. Computing it now would checksum an incomplete payload.
			if (configBlockType == ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16)
			{
				ComputeCRC();
			}
		}

		#region properties


		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the emergency status. </summary>
		///
		/// <value>	The emergency status. </value>
		///---------------------------------------------------------------------------------------------
		public Emergency.EmergencyStatus EmergencyStatus
		{
			get { return emergencyStatus; }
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
			// The status is cast to uint so that it always takes exactly four bytes, to match
			// ExtractUInt32 on load.
			offset += BigEndian.InsertBytes((uint)emergencyStatus, bytes, offsetToBlock + offset);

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

			// The value is cast to the enum without validation, so unknown status codes survive a
			// load and save unchanged.
			emergencyStatus = (Emergency.EmergencyStatus)BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
			offset += 4;

			return offset;
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
		{
			int byteLength = staticSize + base.GetByteLength();

			// Padding is applied only for this class's own type. When it is used as a base, the
			// derived GetByteLength adds its fields first and then pads the total once.
			if (configBlockType == ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16)
			{
				byteLength += (byteLength % 2);
			}

			return byteLength;
		}

		///---------------------------------------------------------------------------------------------
		/// <summary>	Convert this object into a string representation. </summary>
		///
		/// <returns>	A string that represents this object. </returns>
		///---------------------------------------------------------------------------------------------
		public override string ToString()
		{
			StringBuilder print;

			print = new StringBuilder("Config Block Emergency Indicator Output Event : \r\n");
			// The base header is left out of this text, unlike in some of the other blocks.
			print.Append("\t Emergency Status: " + emergencyStatus.ToString() + "\r\n");

			return print.ToString();
		}
		#endregion

	}
}
