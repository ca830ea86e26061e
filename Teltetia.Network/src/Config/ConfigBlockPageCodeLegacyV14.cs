/*
 * Reads and writes an older page code block: the ConfigBlockBase header, a 41-byte ASCII label,
 * single bytes for priority, preamble flag, page type and text attribute, two big-endian 16-bit
 * counts, and then one byte per remote world. The page number is not stored in the payload; PageNo
 * takes it from the low 16 bits of the block id given to the value constructor. Both constructors
 * fill RemoteWorlds, the value one by copying the supplied list and LoadBytesToBlock by appending
 * each byte read. RemoteWorldsCount must agree with that list, because GetByteLength and the
 * reader use the count while the writer walks the list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
    {

    #region Added in build 14.0.014
    public class ConfigBlockPageCodeLegacyV14 : ConfigBlockBase
        {
        /// <summary>
        /// Totals 49 bytes of fixed fields; GetByteLength adds the variable remote world bytes on
        /// top.
        /// </summary>
        private const int StaticSize = 41 + 1 + 1 + 1 + 1 + 2 + 2; // size of all attributes: 41 for label, 1 for priority, 1 for preamble, 1 for type, 1 for textAttr, 2 for Num Groups, 2 for remote Worlds count

        #region Attributes

        private String               _label;
        private Byte                 _priority;
        private Boolean              _preamble;
        private PageTypes            _type;
        private Byte                 _textAttr;
        private UInt16               _num_Groups;
        private UInt16               _remoteWorldsCount;
        /// <summary>
        /// Field initializers run before the base constructor, so the list already exists if
        /// LoadBytesToBlock runs during construction; it is only appended to and never replaced.
        /// </summary>
        private List<Byte>           _remoteWorlds = new List<byte>();

        #endregion Attributes

        #region Constructors

        /// <summary>
        /// Copies the worlds into the block's own list, so later changes to the caller's list do
        /// not affect this block; remoteWorldsCount is stored as given.
        /// </summary>
        public ConfigBlockPageCodeLegacyV14( UInt16 pageCodeId, String label, Byte priority, Boolean preamble, PageTypes type, Byte textAttr, UInt16 num_groups, UInt16 remoteWorldsCount, List<Byte> remoteWorlds, Boolean generatedByReleaseBuild )
            : base( ConfigBlockTypes.BLOCK_PAGECODE_BASIC_DEPRECATED14, pageCodeId, generatedByReleaseBuild )
            {
            this.Label = label;
            this.Priority = priority;
            this.Preamble = preamble;
            this.Type = type;
            this.TextAttr = textAttr;
            this.Num_Groups = num_groups;
            this.RemoteWorldsCount = remoteWorldsCount;
            foreach (byte world in remoteWorlds)
                {
                this.RemoteWorlds.Add( world );
                }
            this.ComputeCRC();
            }

        public ConfigBlockPageCodeLegacyV14( Byte[] bytes, Int32 offsetToBlock )
            : base( bytes, offsetToBlock )
            {
            }

        #endregion Constructors

        #region Properties

        public UInt16 PageNo
            {
            // Keeps the low 16 bits of the block id, so an id of 0x00010005 gives page 5.
            get { return Convert.ToUInt16(GUID.BlockId.Id & 0x0000ffff); }
            }

        public String Label
            {
            get { return _label; }
            private set { _label = value; }
            }

        public Byte Priority
            {
            get { return _priority; }
            private set { _priority = value; }
            }

        public Boolean Preamble
            {
            get { return _preamble; }
            private set { _preamble = value; }
            }

        public PageTypes Type
            {
            get { return _type; }
            private set { _type = value; }
            }

        public Byte TextAttr
            {
            get { return _textAttr; }
            private set { _textAttr = value; }
            }

        public UInt16 Num_Groups
            {
            get { return _num_Groups; }
            private set { _num_Groups = value; }
            }

        public UInt16 RemoteWorldsCount
            {
            get { return _remoteWorldsCount; }
            private set { _remoteWorldsCount = value; }
            }
        public List<Byte> RemoteWorlds
            {
            get { return _remoteWorlds; }
            }
        #endregion Properties

        #region ConfigBlockBase Implementation

        public override int ConvertBlockToBytes( byte[] bytes, int offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.ConvertBlockToBytes( bytes, offsetToBlock );
            // The label goes into a fixed 41-byte field, which LoadBytesToBlock reads back as the
            // same 41 ASCII bytes.
            byteCount += BigEndian.InsertBytes( this.Label, bytes, offsetToBlock + byteCount, 41 );
            bytes[offsetToBlock + byteCount] = this.Priority;
            byteCount += 1;
            byteCount += BigEndian.InsertBytes( this.Preamble, bytes, offsetToBlock + byteCount );
            bytes[offsetToBlock + byteCount] = (byte)this.Type;
            byteCount += 1;
            bytes[offsetToBlock + byteCount] = this.TextAttr;
            byteCount += 1;
            byteCount += BigEndian.InsertBytes( this.Num_Groups, bytes, offsetToBlock + byteCount );
            byteCount += BigEndian.InsertBytes( this.RemoteWorldsCount, bytes, offsetToBlock + byteCount );
            // Writes every entry in RemoteWorlds, one byte each, while the count written just
            // before comes from RemoteWorldsCount.
            foreach (byte world in this.RemoteWorlds)
                {
                bytes[offsetToBlock + byteCount] = world;
                byteCount += 1;
                }
            return byteCount;
            }

        internal override int LoadBytesToBlock( Byte[] bytes, Int32 offsetToBlock )
            {
            Int32 byteCount = 0;

            byteCount += base.LoadBytesToBlock( bytes, offsetToBlock );
            // Strips NUL characters from both ends, so a label shorter than 41 bytes comes back
            // without its padding; spaces are kept.
            this.Label = Encoding.ASCII.GetString( bytes, offsetToBlock + byteCount, 41 ).Trim( new char[] { Convert.ToChar(0) } );
            byteCount += 41;
            this.Priority = bytes[offsetToBlock + byteCount];
            byteCount += 1;
            // Any nonzero byte reads as true.
            this.Preamble = (bytes[offsetToBlock + byteCount] != 0);
            byteCount += 1;
            this.Type = (PageTypes)bytes[offsetToBlock + byteCount];
            byteCount += 1;
            this.TextAttr = bytes[offsetToBlock + byteCount];
            byteCount += 1;
            this.Num_Groups = BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            this.RemoteWorldsCount = BigEndian.ExtractUInt16( bytes, offsetToBlock + byteCount );
            byteCount += 2;
            // Reads exactly RemoteWorldsCount bytes and appends them; with a count of 0 nothing
            // follows the two counts.
            for (int i = 0; i < RemoteWorldsCount; i++)
                {
                byte world = bytes[offsetToBlock + byteCount];
                byteCount += 1;
                RemoteWorlds.Add( world );
                }
            return byteCount;
            }

        public override Int32 GetByteLength()
            {
            // With three remote worlds this is 49 + 3 = 52 payload bytes plus the header length,
            // rounded up to even if the sum is odd.
            int byteLength = StaticSize + base.GetByteLength() + this.RemoteWorldsCount;
            return byteLength + (byteLength % 2);
            }

        public override String ToString()
            {
            // Prints only the heading and the base description; none of the page code fields
            // appear.
            StringBuilder sb = new StringBuilder( "Config Block Page Code Basic : \r\n" );
            sb.Append( base.ToString() );
            return sb.ToString();
            }

        #endregion ConfigBlockBase Implementation
        }

    #endregion Added in build 14.0.014
    }
