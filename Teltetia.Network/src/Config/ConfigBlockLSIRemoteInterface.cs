/*
 * Holds the remote-interface settings of an LSI device: flags for RS232, RS232 locality and TCP,
 * plus connection names indexed by connection slot. Only non-empty names are serialized, each as a
 * 4-byte slot index followed by a fixed 41-byte string, after a one-byte count of such names, so
 * empty slots cost no bytes. Reading rebuilds a fixed list of four slots and puts each name back
 * at its stored index. This is why the index is written alongside each name.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockLSIRemoteInterface : ConfigBlockBase
    {
        /// <summary>
        /// Three one-byte flags plus the one-byte name count.
        /// </summary>
        private const int StaticSize = 4;

        private List<string> names = new List<string>();
        public List<string> Names { get { return names; } }

        private bool rs232Enabled;
        public bool RS232Enabled { get { return rs232Enabled; } set { rs232Enabled = value; } }

        private bool rs232IsLocal;
        public bool RS232IsLocal { get { return rs232IsLocal; } set { rs232IsLocal = value; } }

        private bool tcpEnabled;
        public bool TCPEnabled { get { return tcpEnabled; } set { tcpEnabled = value; } }


        public ConfigBlockLSIRemoteInterface(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockLSIRemoteInterface(byte id, bool rs232, bool rs232IsLocal, bool tcp, string[] names, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_LSI16_REMOTE_INTERFACE, CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            this.rs232Enabled = rs232;
            this.rs232IsLocal = rs232IsLocal;
            this.tcpEnabled = tcp;

            if (names != null)
                this.names.AddRange(names);

            // With no names given, the list holds a single empty string. ConvertBlockToBytes skips
            // it, so a count of zero is written.
            if ((names == null) || (names.Length == 0))
            {
                this.names = new List<string>();
                this.names.Add(string.Empty);
            }

            ComputeCRC();
        }

        #region - Access -

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            offset += BigEndian.InsertBytes(rs232Enabled, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(rs232IsLocal, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(tcpEnabled, bytes, offsetToBlock + offset);

            // The count precedes the entries, so this first pass counts only the names the second
            // loop will actually write.
            byte validNameCount = 0;
            for (int index = 0; index < names.Count; index++)
            {
                if (!string.IsNullOrEmpty(names[index]))
                    validNameCount++;
            }

            offset += BigEndian.InsertBytes(validNameCount, bytes, offsetToBlock + offset);

            for (int index = 0; index < names.Count; index++)
            {
                if (!string.IsNullOrEmpty(names[index]))
                {
                    // index is an int, so the slot takes 4 bytes, matching ExtractInt32 on load.
                    // For example, names with slot 0 empty and slot 1 set write a count of 1, then
                    // slot 1 and its 41-byte name.
                    offset += BigEndian.InsertBytes(index, bytes, offsetToBlock + offset);
                    offset += BigEndian.InsertBytes(names[index], bytes, offsetToBlock + offset, 41);
                }
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            this.rs232Enabled = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            this.rs232IsLocal = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;
            this.tcpEnabled = BigEndian.ExtractBool(bytes, offsetToBlock + offset);
            offset += 1;

            byte validConnectionCount = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;
            names = new List<string>();
            // Loading always yields four slots, whatever number of names the constructor was
            // given, and slots not named in the stream stay empty.
            const int MaxConnectionCount = 4;

            for (int index = 0; index < MaxConnectionCount; index++)
            {
                names.Add(string.Empty);
            }

            for (int index = 0; index < validConnectionCount; index++)
            {
                // Stops before any entry whose 45 bytes would run past the end of the buffer, so
                // the remaining slots stay empty.
                if (offsetToBlock + offset + 4 + 41 > bytes.Length)
                    break;

                int connectionID = BigEndian.ExtractInt32(bytes, offsetToBlock + offset);
                offset += 4;
                string connectionName = BigEndian.ExtractString(bytes, offsetToBlock + offset, 41, true);
                offset += 41;

                // Slot indices outside 0 to 3 are read and then ignored; offset has already moved
                // past them.
                if (connectionID >= 0 && connectionID < names.Count)
                    names[connectionID] = connectionName;
            }

            return offset;
        }

        public override int GetByteLength()
        {
            int size = 0;
            for (int index = 0; index < names.Count; index++)
            {
                if (!string.IsNullOrEmpty(names[index]))
                {
                    size += 4; // For "index".
                    size += 41; // For name.
                }
            }

            // This applies the same non-empty filter as ConvertBlockToBytes, at 45 bytes per name.
            // For example, two names give 90 + 4 plus the header size, padded to even.
            size += StaticSize + base.GetByteLength();

            return size + (size % 2);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Connection Names: \r\n");

            builder.Append(base.ToString());

            for (int index = 0; index < names.Count; index++)
            {
                builder.Append(string.Format("\t Connection {0}: {1}\r\n", index, names[index]));
            }

            builder.Append(string.Format("\t RS232 Enabled : {0}\r\n", rs232Enabled));
            builder.Append(string.Format("\t RS232 Is Local? : {0}\r\n", rs232IsLocal));
            builder.Append(string.Format("\t TCP Enabled : {0}\r\n", tcpEnabled));

            return builder.ToString();
        }
    }
}
