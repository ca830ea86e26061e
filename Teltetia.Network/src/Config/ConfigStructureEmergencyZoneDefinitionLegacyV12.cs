using System;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config structure emergency zone definition legacy v 12. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigStructureEmergencyZoneDefinitionLegacyV12  : ConfigStructure
    {
        //// zone				[1]
		//// phased evac delay	[4]
		//// Name 				[31]
		private const int StaticSize = 36;

        /// <summary>
        /// The layout is 1 + 4 + 31 = 36 bytes. This version has no state or message id fields.
        /// </summary>
        private byte zone = 0;

        /// <summary>
        /// The name may be null when built from the first constructor.
        /// </summary>
        private string name = null;

        private uint phasedEvacuationDelay = 0;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the zone. </summary>
		///
		/// <value>	The zone. </value>
		///---------------------------------------------------------------------------------------------
		public byte Zone
        {
            get { return zone; }
        }


		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the phased evacuation delay. </summary>
		///
		/// <value>	The phased evacuation delay. </value>
		///---------------------------------------------------------------------------------------------
		public uint PhasedEvacuationDelay
        {
            get { return phasedEvacuationDelay; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the name. </summary>
		///
		/// <value>	The name. </value>
		///---------------------------------------------------------------------------------------------
		public string Name
        {
            get { return name; }
        }


		///---------------------------------------------------------------------------------------------
		/// <summary>	
		/// 			Initializes a new instance of the class.
		/// 			</summary>
		///
		/// <param name="zone">					 	The zone. </param>
		/// <param name="name">					 	The zone name. </param>
		/// <param name="phasedEvacuationDelay">	 The phased evacuation delay. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureEmergencyZoneDefinitionLegacyV12(byte zone, string name, uint phasedEvacuationDelay)
        {
            this.zone = zone;
            this.name = name;
            this.phasedEvacuationDelay = phasedEvacuationDelay;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureEmergencyZoneDefinitionLegacyV12(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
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
            int offset = 0;

            // The delay comes straight after the zone byte, and LoadBytesToBlock reads it at
            // offset 1.
            offset += BigEndian.InsertBytes(this.zone, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.phasedEvacuationDelay, bytes, offsetToBlock + offset);
            // The name is padded or truncated to a fixed 31 bytes so that the structure keeps its
            // constant size.
            offset += BigEndian.InsertBytes(this.name, bytes, offsetToBlock + offset, 31);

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

            this.zone = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            this.phasedEvacuationDelay = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;

            this.name = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true);
            offset += 31;

            return offset;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
        {
            // This must stay equal to 1 + 4 + 31.
            return StaticSize;
        }
    }
}
