using System;
using Teltetia.BinaryUtils;
using Teltetia.Network;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config structure legacy emergency zone information. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigStructureLegacyEmergencyZoneInfo : ConfigStructure
    {
		/// <summary>
		/// The static size
		/// </summary>
		public const int StaticSize = 3;
		
		/// <summary>
		/// Three bytes are laid out in the order zone, availability flag, zone state, with no
		/// header.
		/// </summary>
		private byte _zone;
		
		private bool _isAvailable;
		
		private Devices.EmergencyZoneStates _emergencyZoneState;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigStructureLegacyEmergencyZoneInfo">
		/// 			ConfigStructureLegacyEmergencyZoneInfo</see> class. </summary>
		///
		/// <param name="zone">			   	The zone. </param>
		/// <param name="isAvailable">	   	True if this object is available. </param>
		/// <param name="emergencyZoneState">	State of the emergency zone. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureLegacyEmergencyZoneInfo(byte zone, bool isAvailable, Devices.EmergencyZoneStates emergencyZoneState)
        {
            // The private setters are used here, so the zone data can be set only in construction
            // or loading.
            this.Zone = zone;
            this.IsAvailable = isAvailable;
            this.EmergencyZoneState = emergencyZoneState;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the
		/// 			<see cref="T:Teltetia.Network.Config.ConfigStructureLegacyEmergencyZoneInfo">
		/// 			ConfigStructureLegacyEmergencyZoneInfo</see> class. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureLegacyEmergencyZoneInfo(byte[] bytes, int offsetToBlock): base(bytes, offsetToBlock)
		{
		}


		#region properties

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the zone. </summary>
		///
		/// <value>	The zone. </value>
		///---------------------------------------------------------------------------------------------
		public byte Zone
        {
            get
            {
                return _zone;
            }

            // The setter stays private so the struct cannot change after it has been built or
            // loaded.
            private set
            {
                _zone = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets a value indicating whether this object is available. </summary>
		///
		/// <value>	True if this object is available, false if not. </value>
		///---------------------------------------------------------------------------------------------
		public bool IsAvailable
        {
            get
            {
                return _isAvailable;
            }

            private set
            {
                _isAvailable = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the state of the emergency zone. </summary>
		///
		/// <value>	The state of the emergency zone. </value>
		///---------------------------------------------------------------------------------------------
		public Devices.EmergencyZoneStates EmergencyZoneState
        {
            get
            {
                return _emergencyZoneState;
            }

            private set
            {
                _emergencyZoneState = value;
            }
        }


		#endregion


		#region overridden members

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
            int byteOffset = 0;
            byteOffset += BigEndian.InsertBytes(this.Zone, bytes, offsetToBlock + byteOffset);
            // The flag is written as one byte, which is what ExtractBool reads back.
            byteOffset += BigEndian.InsertBytes(this.IsAvailable, bytes, offsetToBlock + byteOffset);
            // The state is narrowed to a byte, so enum values above 255 would be truncated.
            byteOffset += BigEndian.InsertBytes((byte)this.EmergencyZoneState, bytes, offsetToBlock + byteOffset);
            return byteOffset;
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

            this.Zone = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            this.IsAvailable = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;

            // The state is cast to the enum without a range check.
            this.EmergencyZoneState = (Devices.EmergencyZoneStates)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            return offset;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
        {
            // The length is fixed at 3. Each field is a single byte, so no padding is needed.
            return StaticSize;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Converts this object into the regular emergency zone info structure. </summary>
		///
		/// <returns>	The regular emergency zone info structure. </returns>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureEmergencyZoneInfo ConvertToRegularConfigStructureEmergencyZoneInfo()
        {
            // This maps field for field onto the current format, so it carries no data beyond
            // these three values.
            return new ConfigStructureEmergencyZoneInfo(this.Zone, this.IsAvailable, this.EmergencyZoneState);
        }
		#endregion

	}
}
