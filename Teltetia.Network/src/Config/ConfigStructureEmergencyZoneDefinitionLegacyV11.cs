using System;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config structure emergency zone definition legacy v 11. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigStructureEmergencyZoneDefinitionLegacyV11 : ConfigStructure
    {
        //zone					[1]
        //default state			[1]
        //alert state id		[2]
        //evac state id			[2]
        //phased evac delay		[4]
        //Name 					[31]
        private const int StaticSize = 41;

        /// <summary>
        /// The fields are laid out in the order of the layout comment above: 1+1+2+2+4+31 = 41
        /// bytes, with no header and no padding.
        /// </summary>
        private byte _zone = 0;

        /// <summary>
        /// The default state is written as a single byte, so its enum value must fit in 0..255.
        /// </summary>
        private Devices.EmergencyZoneStates _defaultState;

        private ushort _alertStateEmergencyMessageId = 0;

        private ushort _evacuationStateEmergencyMessageId = 0;

        /// <summary>
        /// The name may be null when built from the first constructor. How a null name is written
        /// depends on BigEndian.InsertBytes.
        /// </summary>
        private string _name = null;

        private uint _phasedEvacuationDelay;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the zone. </summary>
		///
		/// <value>	The zone. </value>
		///---------------------------------------------------------------------------------------------
		public byte Zone
        {
            get { return _zone; }
        }


		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the state of the default. </summary>
		///
		/// <value>	The state of the default. </value>
		///---------------------------------------------------------------------------------------------
		public Devices.EmergencyZoneStates DefaultState
        {
            get { return _defaultState; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the identifier of the alert state emergency message. </summary>
		///
		/// <value>	The identifier of the alert state emergency message. </value>
		///---------------------------------------------------------------------------------------------
		public ushort AlertStateEmergencyMessageId
        {
            get { return _alertStateEmergencyMessageId; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the identifier of the evacuation state emergency message. </summary>
		///
		/// <value>	The identifier of the evacuation state emergency message. </value>
		///---------------------------------------------------------------------------------------------
		public ushort EvacuationStateEmergencyMessageId
        {
            get { return _evacuationStateEmergencyMessageId; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the name. </summary>
		///
		/// <value>	The name. </value>
		///---------------------------------------------------------------------------------------------
		public string Name
        {
            get { return _name; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the phased evacuation delay. </summary>
		///
		/// <value>	The phased evacuation delay. </value>
		///---------------------------------------------------------------------------------------------
		public uint PhasedEvacuationDelay
        {
            get { return _phasedEvacuationDelay; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="zone">						  	The zone. </param>
		/// <param name="name">						  	The zone name. </param>
		/// <param name="defaultState">					State of the default. </param>
		/// <param name="alertStateEmergencyMessageId">	Identifier of the alert state emergency message. </param>
		/// <param name="evacuationStateEmergencyMessageId"> Identifier of the evacuation state emergency message. </param>
		/// <param name="phasedEvacuationDelay">	 The evacuation delay. </param>
		///---------------------------------------------------------------------------------------------		
		public ConfigStructureEmergencyZoneDefinitionLegacyV11(
            byte zone, 
            string name, 
            Devices.EmergencyZoneStates defaultState, 
            ushort alertStateEmergencyMessageId, 
            ushort evacuationStateEmergencyMessageId, 
            uint phasedEvacuationDelay)
        {
            _zone = zone;
            _defaultState = defaultState;
            _alertStateEmergencyMessageId = alertStateEmergencyMessageId;
            _evacuationStateEmergencyMessageId = evacuationStateEmergencyMessageId;
            _name = name;
            _phasedEvacuationDelay = phasedEvacuationDelay;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureEmergencyZoneDefinitionLegacyV11(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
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

            // The write order here must match LoadBytesToBlock exactly, because the structure has
            // no field tags.
            offset += BigEndian.InsertBytes(this.Zone, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes((byte)this.DefaultState, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.AlertStateEmergencyMessageId, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(this.EvacuationStateEmergencyMessageId, bytes, offsetToBlock + offset);
            // The delay is written before the name even though it is declared after it, and the
            // offsets depend on that order.
            offset += BigEndian.InsertBytes(this.PhasedEvacuationDelay, bytes, offsetToBlock + offset);
            // The name is padded or truncated to a fixed 31 bytes, so that every structure has the
            // same size and can be placed at index × 41.
            offset += BigEndian.InsertBytes(this.Name, bytes, offsetToBlock + offset, 31);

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

            _zone = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            // The default state is cast to the enum without a range check, so unknown values are
            // kept as they are.
            _defaultState = (Devices.EmergencyZoneStates)BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            _alertStateEmergencyMessageId = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            _evacuationStateEmergencyMessageId = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            _phasedEvacuationDelay = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;

            // The true argument is passed the same way in every fixed-width string read in these
            // files, so all of them are loaded alike.
            _name = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true);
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
            // The length is constant, and it must equal the sum of the field widths written in
            // ConvertBlockToBytes (41).
            return StaticSize;
        }
    }
}
