using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Utilities;

namespace Teltetia.Network.Config
{
	///---------------------------------------------------------------------------------------------
	/// <summary>	Config block LSI remote interface legacy v 16. </summary>
	///---------------------------------------------------------------------------------------------
	public class ConfigBlockLSIRemoteInterfaceLegacyV16 : ConfigBlockBase
    {
        /// <summary>
        /// Three fixed bytes: the RS232 flag, the TCP flag and the count of names.
        /// </summary>
        private const int StaticSize = 3;

        #region Properties

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the remote enable RS 232 . </summary>
		///
		/// <value>	true if remote enable RS 232, false if not. </value>
		///---------------------------------------------------------------------------------------------
		public bool RS232Enabled
        {
            get { return rs232Enabled; }
            set { rs232Enabled = value; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets or sets the remote enable TCP. </summary>
		///
		/// <value>	true if remote enable TCP, false if not. </value>
		///---------------------------------------------------------------------------------------------
		public bool TCPEnabled
        {
            get { return tcpEnabled; }
            set { tcpEnabled = value; }
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the names. </summary>
		///
		/// <value>	The names. </value>
		///---------------------------------------------------------------------------------------------
		public List<string> Names
        {
            get { return names; }
        }

		#endregion

		#region Private members

		/// <summary>
		/// Empty slots are kept in the list so that each name's list position serves as its index
		/// on the wire.
		/// </summary>
		List<string> names = new List<string>();

        private bool rs232Enabled;
        private bool tcpEnabled;
		#endregion

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="bytes">		 [in,out] Array of byte values. </param>
		/// <param name="offsetToBlock"> The offset to block. </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockLSIRemoteInterfaceLegacyV16(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Initializes a new instance of the class. </summary>
		///
		/// <param name="id">						The identifier. </param>
		/// <param name="rs232">					true to remote enable enable. </param>
		/// <param name="tcp">						true to remote enable tcp. </param>
		/// <param name="names">					The names. </param>
		/// <param name="generatedByReleaseBuild">  The GeneratedByReleaseBuild flag </param>
		///---------------------------------------------------------------------------------------------
		public ConfigBlockLSIRemoteInterfaceLegacyV16(
            byte id, 
            bool rs232, 
            bool tcp, 
            string[] names,
            bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DEPRECATED_V16_LSI16_REMOTE_INTERFACE, CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            this.rs232Enabled = rs232;
            this.tcpEnabled = tcp;
            // A null array is ignored here and then replaced below by a single empty entry.
            if (names != null)
            {
                this.names.AddRange(names);
            }
            // An empty or null input leaves one empty slot. Empty names are never serialized, so
            // this block writes a count of 0 and no name entries.
            if (names == null || names.Length == 0)
            {
                this.names = new List<string>();
                this.names.Add(string.Empty);
            }

            ComputeCRC();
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

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offset += BigEndian.InsertBytes(rs232Enabled, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(tcpEnabled, bytes, offsetToBlock + offset);

            // Only non-empty names are counted, which keeps the count byte in line with the
            // entries written below. The count is a byte, so more than 255 names would wrap
            // around.
            byte count = 0;
            for (int i = 0; i < names.Count; i++)
            {
                if(!string.IsNullOrEmpty(names[i]))
                {
                    count++;
                }
            }

            offset += BigEndian.InsertBytes(count, bytes, offsetToBlock + offset);

            for(int i = 0; i < names.Count; i++)
            {
                if(!string.IsNullOrEmpty(names[i]))
                {
                    // The list position i is written as a 4-byte int, so a gapped list such as [a,
                    // "", c] keeps the indices 0 and 2 after a round trip.
                    offset += BigEndian.InsertBytes(i, bytes, offsetToBlock + offset);
                    // Each name takes a fixed 41-byte field, the same width used by
                    // LoadBytesToBlock and GetByteLength.
                    offset += BigEndian.InsertBytes(names[i], bytes, offsetToBlock + offset, 41);
                }
            }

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

            rs232Enabled = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;

            tcpEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset++;

            byte namesCount = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset++;

            names = new List<string>();

            // Four slots are preset on load because the indices read below go straight into the
            // list. An index outside 0..3 is still consumed, but its name is discarded.
            for(int i= 0; i < 4; i++)
            {
                names.Add(string.Empty);
            }

            for(int i = 0; i < namesCount; i++)
            {
                int index = BigEndian.ExtractInt32(bytes, offsetToBlock + offset);
                offset += 4;

                string name = BigEndian.ExtractString(bytes, offsetToBlock + offset, 41, true);
                offset += 41;

                // A duplicate index silently overwrites the earlier name.
                if (index >= 0 && index < names.Count)
                {
                    names[index] = name;
                }
            }

            return offset;
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Gets the byte length. </summary>
		///
		/// <returns>	The byte length. </returns>
		///---------------------------------------------------------------------------------------------
		public override int GetByteLength()
        {
            int length = 0;
            for(int i = 0; i < names.Count; i++)
            {
                if(!string.IsNullOrEmpty(names[i]))
                {
                    // Each non-empty name takes 4 + 41 = 45 bytes. For example, two names with a
                    // base of 8 give 3 + 90 + 8 = 101, which is padded to 102.
                    length += 4;
                    length += 41;
                }
            }

            int byteLength = StaticSize + length + base.GetByteLength();
            return byteLength + (byteLength % 2);
        }

		///---------------------------------------------------------------------------------------------
		/// <summary>	Convert this object into a string representation. </summary>
		///
		/// <returns>	A string that represents this object. </returns>
		///---------------------------------------------------------------------------------------------
		public override string ToString()
        {
            StringBuilder print = new StringBuilder("Connection Names: \r\n");


            print.Append(base.ToString());

            for (int i = 0; i < names.Count; i++)
            {
                print.Append(string.Format("\t Connection {0}: {1}\r\n", i, names[i]));
            }

            print.Append(string.Format("\t RS232Enabled : {0}\r\n", this.rs232Enabled));
            print.Append(string.Format("\t TCP Enabled : {0}\r\n", this.tcpEnabled));

            return print.ToString();
        }
    }
}
