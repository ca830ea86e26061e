using System;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Utilities;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config block emergency indicator output events. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigBlockEmergencyIndicatorOutputEvents : ConfigBlockEmergencyIndicatorOutputEventsLegacyV16
	{
		/// <summary>
		/// This is the four-byte status of the base payload plus one LSI id byte. The base
		/// GetByteLength already counts those four bytes, so they are counted twice.
		/// </summary>
		private const int staticSize = 5;

		private byte lsiId;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockEmergencyIndicatorOutputEvents">
		/// 			ConfigBlockEmergencyIndicatorOutputEvents</see> class. </summary>
		///
		/// <param name="bytes">		   	[in,out] Array of byte values. </param>
		/// <param name="offsetToBlock">   	The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockEmergencyIndicatorOutputEvents(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock, ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT)
        {
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigBlockEmergencyIndicatorOutputEvents">
		/// 			ConfigBlockEmergencyIndicatorOutputEvents</see> class. </summary>
		///
		/// <param name="deviceType">		 	Type of the device. </param>
		/// <param name="deviceId">			 	Identifier for the device. </param>
		/// <param name="channel">			 	The channel. </param>
		/// <param name="emergencyStatus">	 	The emergency status. </param>
		/// <param name="lsiId">			 	Identifier for the LSI. </param>
		/// <param name="generatedByReleaseBuild">  The GeneratedByReleaseBuild flag </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockEmergencyIndicatorOutputEvents(
            DeviceType deviceType, 
            byte deviceId, 
            byte channel, 
            Emergency.EmergencyStatus emergencyStatus,
            byte lsiId,
            bool generatedByReleaseBuild)
            : base(deviceType, deviceId, channel, emergencyStatus, generatedByReleaseBuild, ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT)
		{
			// lsiId must be assigned before ComputeCRC. The base constructor skips the CRC for
			// this block type for exactly that reason.
			this.lsiId = lsiId;
            ComputeCRC();
        }

        #region properties

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the identifier of the lsi. </summary>
		///
		/// <value>	Identifier of the lsi. </value>
		///---------------------------------------------------------------------------------------------
		public byte LSIId
		{
			get { return lsiId; }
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
			// The LSI id byte comes after the base status field. Reordering it would break
			// LoadBytesToBlock and older readers.
			offset += BigEndian.InsertBytes(lsiId, bytes, offsetToBlock + offset);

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

			// This reads at the offset returned by the base load, which is the header plus 4
			// status bytes with no padding.
			lsiId = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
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
			// The padding is applied only here, after the base returned its unpadded length
			// because of the type it was passed.
			int byteLength = staticSize + base.GetByteLength();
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

			// The base text already ends with a line break, so the LSI line is appended on a new
			// line.
			print = new StringBuilder(base.ToString());
			print.Append("\t LSI Id: " + this.lsiId.ToString() + "\r\n");

			return print.ToString();
		}
		#endregion

	}
}
