using System;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config structure zone information legacy version 15. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigStructureZoneInfoLegacyV15 : ConfigStructure
    {
        //// id				[1]
        //// default state 	[4]
        //// name				[31]
        //// description		[100]
        //// Local Audio		[BOOL]
        //// Local Audio Name	[41]
        private const int StaticSize = 178;

        /// <summary>
        /// The layout is 1 + 4 + 31 + 100 + 1 + 41 = 178 bytes, with fixed-width strings and no
        /// padding.
        /// </summary>
        private byte id = 0;

        /// <summary>
        /// The default state is a raw uint here and not an enum, so any four-byte value round-trips
        /// unchanged.
        /// </summary>
        private uint defaultState;

        /// <summary>
        /// The name and description may be null unless they are set or loaded. The local input name
        /// starts as empty.
        /// </summary>
        private string name = null;

        private string description = null;

        private bool localInput = false;

        private string localInputName = string.Empty;

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureZoneInfoLegacyV15()
        {
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigStructureZoneInfoLegacyV15(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the identifier. </summary>
		///
		/// <value>	The identifier. </value>
		///---------------------------------------------------------------------------------------------
		public byte Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the state of the default. </summary>
		///
		/// <value>	The state of the default. </value>
		///---------------------------------------------------------------------------------------------
		public uint DefaultState
        {
            get
            {
                return defaultState;
            }
            set
            {
                defaultState = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the name. </summary>
		///
		/// <value>	The name. </value>
		///---------------------------------------------------------------------------------------------
		public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the description. </summary>
		///
		/// <value>	The description. </value>
		///---------------------------------------------------------------------------------------------
		public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets a value indicating whether the local input is enabled. </summary>
		///
		/// <value>	true if local input is enabled, false if not. </value>
		///---------------------------------------------------------------------------------------------
		public bool LocalInput
        {
            get
            {
                return localInput;
            }
            set
            {
                localInput = value;
            }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the name of the local input. </summary>
		///
		/// <value>	The name of the local input. </value>
		///---------------------------------------------------------------------------------------------
		public string LocalInputName
        {
            get
            {
                return localInputName;
            }
            set
            {
                localInputName = value;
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
            int byteOffset = 0;

            byteOffset += BigEndian.InsertBytes(this.id, bytes, offsetToBlock + byteOffset);
            byteOffset += BigEndian.InsertBytes(this.defaultState, bytes, offsetToBlock + byteOffset);
            // The widths 31, 100 and 41 must match the load side and StaticSize. Longer text does
            // not fit its fixed field.
            byteOffset += BigEndian.InsertBytes(this.name, bytes, offsetToBlock + byteOffset, 31);
            byteOffset += BigEndian.InsertBytes(this.description, bytes, offsetToBlock + byteOffset, 100);
            // The local input flag sits between the description and its name, and takes one byte.
            byteOffset += BigEndian.InsertBytes(this.localInput, bytes, offsetToBlock + byteOffset);
            byteOffset += BigEndian.InsertBytes(this.localInputName, bytes, offsetToBlock + byteOffset, 41);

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

            // A single byte needs no byte-order handling, so it is indexed directly.
            this.id = bytes[offsetToBlock + offset];
            offset += 1;

            this.defaultState = BigEndian.ExtractUInt32(bytes, offsetToBlock + offset);
            offset += 4;

            this.name = BigEndian.ExtractString(bytes, offsetToBlock + offset, 31, true);
            offset += 31;

            this.description = BigEndian.ExtractString(bytes, offsetToBlock + offset, 100, true);
            offset += 100;

            // This goes through the property setter. The other fields are assigned directly to
            // their backing fields, with the same effect.
            this.LocalInput = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;

            this.LocalInputName = BigEndian.ExtractString(bytes, offsetToBlock + offset, 41, true);
            offset += 41;
            return offset;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
        {
            // The length is constant, so a table of these structures can be indexed at a stride of
            // 178.
            return StaticSize;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Convert this object into a string representation. </summary>
		///
		/// <returns>	A string that represents this object. </returns>
		///---------------------------------------------------------------------------------------------
		public override string ToString()
        {
            StringBuilder print = new StringBuilder("Config Structure Zone Info: \r\n");

            print.Append(base.ToString());

            print.Append("\t Id : " + this.id.ToString() + "\r\n");
            print.Append("\t Default State : " + this.defaultState.ToString() + "\r\n");
            print.Append("\t Name : " + this.name + "\r\n");
            print.Append("\t Description : " + this.description + "\r\n");
            print.Append("\t Local Audio Enabled : " + this.localInput.ToString() + "\r\n");
            print.Append("\t Local Audio Name : " + this.localInputName + "\r\n");

            return print.ToString();
        }
    }
}
