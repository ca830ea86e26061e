/*
 * Defines the fixed binary header that starts a config block and the pieces inside it; each piece
 * can report its size, write itself at an offset and read itself back. The header is a 10-byte
 * GUID followed by a 4-byte big-endian block length. The GUID is a 6-byte block id followed by a
 * 4-byte CRC, and the id is a block-type byte, a release marker byte and 4 id bytes. Each outer
 * piece writes or reads its inner piece first and then advances by that piece's length, so offsets
 * chain from the outermost call. The GUID also has a 20-digit hex text form that ToString produces
 * and CreateFromString parses.
 */
using System;
using System.Diagnostics;
using Teltetia.BinaryUtils;
using Teltetia.Compression;

namespace Teltetia.Network.Config
{
    public abstract class ConfigStructure
    {
        /// <summary>
        /// Each subclass reports its encoded size. Its writer and reader return the number of bytes
        /// they handled so callers can advance an offset.
        /// </summary>
        public abstract int    GetByteLength();
        public abstract int    ConvertBlockToBytes(byte[] bytes, int offsetToBlock);
        internal abstract int  LoadBytesToBlock(byte[] bytes, int offsetToBlock);

        protected ConfigStructure()
        {
        }

        /// <summary>
        /// Calls the virtual LoadBytesToBlock before any subclass constructor body runs. Subclass
        /// field initializers have already run, but anything a subclass sets in its own constructor
        /// body is not yet set when the read happens.
        /// </summary>
        protected ConfigStructure(byte[] bytes, int offsetToBlock)
        {
            LoadBytesToBlock(bytes, offsetToBlock);
        }

        protected byte[]  _buffer;
    }


    public class ConfigBlockHeaderStructure : ConfigStructure
    {
        /// <summary>
        /// 10 bytes of GUID plus the 4-byte block length. GetByteLength returns this constant
        /// rather than measuring the GUID.
        /// </summary>
        public const int ConfigBlockHeaderSizeInBytes = 14;
        private const int StaticSize = 2;


        public ConfigBlockHeaderStructure(ConfigBlockGUIDStructure guid, uint blockLength)
        {
            _guid = guid;
            // blockLength is stored as given; nothing here checks it against the GUID or any
            // content.
            _blockLength = blockLength;
        }

        public ConfigBlockHeaderStructure(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockGUIDStructure GUID
        {
            get
            {
                return _guid;
            }
            set
            {
                _guid = value;
            }
        }

        public uint BlockLength
        {
            get
            {
                return _blockLength;
            }
            set
            {
                _blockLength = value;
            }
        }

        /// <summary>
        /// GUID must be set first, since its bytes are written before the length; a null GUID
        /// throws.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += GUID.ConvertBlockToBytes(bytes, offsetToBlock + dataLengthConverted);

            dataLengthConverted += BigEndian.InsertBytes(BlockLength, bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            // Reads the GUID at the header's start, then steps past it by its own length of 10 to
            // reach the length field.
            GUID = new ConfigBlockGUIDStructure(bytes, offsetToBlock);

            dataLengthConverted += GUID.GetByteLength();

            BlockLength = BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 4;

            return dataLengthConverted;
        }

        public override int GetByteLength()
        {
            return ConfigBlockHeaderSizeInBytes;
        }

        public override string ToString()
        {
            return GUID.ToString() + " " + BlockLength.ToString() + " bytes";
        }

        private ConfigBlockGUIDStructure _guid;
        private uint _blockLength;
    }

    /// <summary>
    /// The debugger shows an instance's block type instead of its type name.
    /// </summary>
    [DebuggerDisplay("{_blockId.BlockType}")]
    public class ConfigBlockGUIDStructure : ConfigStructure
    {
        private const int StaticSize = 4;
        /// <summary>
        /// Six bytes of block id plus the 4-byte CRC, the same total that GetByteLength gives from
        /// StaticSize + BlockId.GetByteLength().
        /// </summary>
        public const int SizeInBytes = 10;

        public ConfigBlockGUIDStructure(ConfigBlockTypes blockType, uint id, bool generatedByReleaseBuild)
        {
            _blockId = new ConfigBlockIdStructure(blockType, id, generatedByReleaseBuild);
        }

        public ConfigBlockGUIDStructure(ConfigBlockTypes blockType, byte[] specificId, bool generatedByReleaseBuild)
        {
            _blockId = new ConfigBlockIdStructure(blockType, specificId, generatedByReleaseBuild);
        }

        public ConfigBlockGUIDStructure(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Takes the raw release marker as parsed from text; the id's setter keeps only whether it
        /// equals 0xFF.
        /// </summary>
        private ConfigBlockGUIDStructure(ConfigBlockTypes blockType, byte releaseTypeMarker, uint id, uint crc32)
        {
            _blockId = new ConfigBlockIdStructure(blockType, releaseTypeMarker, id);
            _crc = crc32;
        }


        public ConfigBlockIdStructure BlockId
        {
            get
            {
                return _blockId;
            }
        }
        public uint CRC
        {
            get
            {
                return _crc;
            }
            set
            {
                _crc = value; 
            }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            dataLengthConverted += BlockId.ConvertBlockToBytes(bytes, offsetToBlock + dataLengthConverted);

            dataLengthConverted += BigEndian.InsertBytes(CRC, bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;

            _blockId = new ConfigBlockIdStructure(bytes, offsetToBlock);

            dataLengthConverted += _blockId.GetByteLength();

            CRC = BigEndian.ExtractUInt32(bytes, offsetToBlock + dataLengthConverted);
            dataLengthConverted += 4;

            return dataLengthConverted;
        }

        public override int GetByteLength()
        {
            return StaticSize + BlockId.GetByteLength();
        }

        public override string ToString()
        {
            // Twenty lower-case hex digits: type (2), release marker (2), id (8) and CRC (8). For
            // example, type 3, a release build, id 42 and CRC 0x1234 give 03ff0000002a00001234.
            return String.Format("{0:x2}{1:x2}{2:x8}{3:x8}", (byte)BlockId.BlockType, BlockId.ReleaseTypeMarker, BlockId.Id, CRC);
        }

        /// <summary>
        /// Reads the same four fixed-width fields from the first 20 characters, in either letter
        /// case. A shorter string makes Substring throw, non-hex text makes Parse throw, and
        /// anything after the 20th character is ignored. A marker other than ff, such as 7f, comes
        /// back as 00 on the next ToString.
        /// </summary>
        public static ConfigBlockGUIDStructure CreateFromString(String configBlockGUIDString)
        {
            byte  theblockType                  = byte.Parse(configBlockGUIDString.Substring(0, 2), System.Globalization.NumberStyles.HexNumber);
            byte  theReleaseTypeMarker          = byte.Parse(configBlockGUIDString.Substring(2, 2), System.Globalization.NumberStyles.HexNumber);
            uint  theId                         = uint.Parse(configBlockGUIDString.Substring(4, 8), System.Globalization.NumberStyles.HexNumber);
            uint  theCRC                        = uint.Parse(configBlockGUIDString.Substring(12, 8), System.Globalization.NumberStyles.HexNumber);

            return new ConfigBlockGUIDStructure((ConfigBlockTypes)theblockType, theReleaseTypeMarker, theId, theCRC);
        }

        /// <summary>
        /// Matches block type, id and CRC but not the release marker, so a release GUID and a
        /// non-release GUID with the same three values compare equal. Two nulls match; a single
        /// null does not.
        /// </summary>
        public static bool CompareGUIDsExcludingSizeIndicator(ConfigBlockGUIDStructure guidA, ConfigBlockGUIDStructure guidB)
        {
            if(guidA == null || guidB == null)
            {
                return (guidA == null && guidB == null);
            }

            if (guidA.BlockId.BlockType == guidB.BlockId.BlockType && guidA.BlockId.Id == guidB.BlockId.Id && guidA.CRC == guidB.CRC)
            {
                return true;
            }

            return false;
        }

        private ConfigBlockIdStructure _blockId;
        private uint  _crc;
    }

    public class ConfigBlockIdStructure : ConfigStructure
    {
        /// <summary>
        /// One type byte, one release marker byte and four id bytes.
        /// </summary>
        internal const int  StaticSize = 6;
        public const byte   ReleaseBuildIdentifier = 0xFF;


        /// <summary>
        /// A specificId that is null or not exactly four bytes long is ignored, and the id stays
        /// all zeros.
        /// </summary>
        public ConfigBlockIdStructure(ConfigBlockTypes blockType, byte[] specificId, bool generatedByReleaseBuild)
        {
            BlockType = blockType;
            SpecificBlockId = specificId;
            GeneratedByReleaseBuild = generatedByReleaseBuild;
        }

        public ConfigBlockIdStructure(ConfigBlockTypes blockType, uint id, bool generatedByReleaseBuild)
        {
            BlockType = blockType;
            Id = id;
            GeneratedByReleaseBuild = generatedByReleaseBuild;
        }

        public ConfigBlockIdStructure(ConfigBlockTypes blockType, byte releaseTypeMarker, uint id)
        {
            BlockType = blockType;
            Id = id;
            ReleaseTypeMarker = releaseTypeMarker;
        }

        public ConfigBlockIdStructure(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public ConfigBlockTypes BlockType
        {
            get
            {
                return _blockType;
            }
            private set
            {
                this._blockType = value;
            }
        }
        public bool GeneratedByReleaseBuild
        {
            get
            {
                return _generatedByReleaseBuild;
            }
            private set
            {
                _generatedByReleaseBuild = value;
            }
        }
        /// <summary>
        /// Stored only as a flag: reads give 0xFF for a release build and 0 otherwise, and writing
        /// any value but 0xFF clears the flag.
        /// </summary>
        public byte ReleaseTypeMarker
        {
            get
            {
                if(GeneratedByReleaseBuild)
                {
                    return ReleaseBuildIdentifier;
                }

                return 0;
            }
            set
            {
                if(value == ReleaseBuildIdentifier)
                {
                    GeneratedByReleaseBuild = true;
                }
                else
                {
                    GeneratedByReleaseBuild = false;
                }
            }
        }
        /// <summary>
        /// Id and SpecificBlockId share the same four-byte array: Id 0x01020304 reads as the bytes
        /// 01 02 03 04, and the reverse.
        /// </summary>
        public UInt32 Id
        {
            get
            {
                return BigEndian.ExtractUInt32(_idUnion, 0);
            }
            private set
            {
                BigEndian.InsertBytes(value, _idUnion, 0);
            }
        }
        public byte[] SpecificBlockId
        {
            get
            {
                // Returns the backing array itself, so a caller that changes its bytes changes Id
                // as well.
                return _idUnion;
            }
            private set
            {
                // Copies into the existing array instead of replacing it, so Id keeps reading the
                // same storage.
                if( value != null && value.Length == 4 )
                {
                    for (int idIndex = 0; idIndex < 4; idIndex++)
                    {
                        _idUnion[idIndex] = value[idIndex];
                    }
                }
            }
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;
            // The block type is narrowed to a single byte.
            bytes[offsetToBlock + dataLengthConverted] = (byte)BlockType;
            dataLengthConverted++;
            bytes[offsetToBlock + dataLengthConverted] = ReleaseTypeMarker;
            dataLengthConverted++;

            dataLengthConverted += BigEndian.InsertBytes(SpecificBlockId, bytes, offsetToBlock + dataLengthConverted);

            return dataLengthConverted;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int dataLengthConverted = 0;
            // Any byte is cast to ConfigBlockTypes, even one that names no member.
            BlockType = (ConfigBlockTypes)bytes[offsetToBlock + dataLengthConverted];
            dataLengthConverted++;
            ReleaseTypeMarker = bytes[offsetToBlock + dataLengthConverted];
            dataLengthConverted++;
            // Takes the four id bytes as they are; Id then reads them big-endian.
            SpecificBlockId = BigEndian.ExtractBytes(bytes, offsetToBlock + dataLengthConverted, 4);
            dataLengthConverted += 4;

            return dataLengthConverted;
        }

        public override string ToString()
        {
            return String.Format("{0:x2}:{1:x8}", (byte)BlockType, Id);
        }

        private ConfigBlockTypes    _blockType;
        private bool        _generatedByReleaseBuild;


        /// <summary>
        /// Created by a field initializer, so it already exists when the base constructor's
        /// LoadBytesToBlock call copies the id bytes into it.
        /// </summary>
        private byte[] _idUnion = new byte[4];
    }
}
