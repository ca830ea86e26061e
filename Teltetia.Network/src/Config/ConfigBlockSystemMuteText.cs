using System.Text;
using Teltetia.BinaryUtils;


// Namespace holds configuration block for sending and receiving
namespace Teltetia.Network.Config
{
    /// <summary>
    /// "ConfigBlock" to hold the configuration items for the System Mute Text
    /// </summary>
    public class ConfigBlockSystemMuteText : ConfigBlockBase
    {
        // Size of all elements in the configuration block.
        private const int StaticSize = 31;

        /// <summary>
        /// Constructor to pack the fields into a block for serialization to bytes.
        /// </summary>
        /// <param name="sytemMuteText"></param>
        /// <param name="generatedByReleaseBuild">true : built for release, false : built for debug</param>
        public ConfigBlockSystemMuteText(string sytemMuteText, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_SYSTEM_MUTE_TEXT, 0, generatedByReleaseBuild)
        {
            // The text is kept as given. It is fixed to StaticSize bytes only when packed.
            SystemMuteText = sytemMuteText;
            ComputeCRC();
        }

        /// <summary>
        /// Constructor to unpack a config block from a byte array. 
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockSystemMuteText(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Get the System Mute Text from the block
        /// </summary>
        public string SystemMuteText { get; private set; }
        
        /// <summary>
        /// Packs all the block elements to an array of bytes
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes occupied by block/returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int staticAux = 0;
            staticAux += base.ConvertBlockToBytes(bytes, offsetToBlock);
            // The text is written into a fixed 31-byte field, so its length on the wire does not
            // depend on the string length.
            staticAux += BigEndian.InsertBytes(SystemMuteText, bytes, offsetToBlock + staticAux, StaticSize);
            return staticAux;
        }

        /// <summary>
        /// Loads the packed bytes into a config block to unpack
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        /// <returns><Bytes processed by block/returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int staticAux = 0;
            staticAux += base.LoadBytesToBlock(bytes, offsetToBlock);
            // The read covers the same fixed 31 bytes. The offset then advances by the full field
            // width, whatever the text length.
            SystemMuteText = BigEndian.ExtractString(bytes, offsetToBlock + staticAux, StaticSize, true);
            staticAux += StaticSize;
            return staticAux;
        }

        /// <summary>
        /// Get the total size of the block once packed into bytes
        /// </summary>
        /// <returns>Byte length of the block</returns>
        public override int GetByteLength()
        {
            int returnByteLength = StaticSize + base.GetByteLength();
            // Example: a base length of 12 plus 31 gives 43, which is odd, so it is padded to 44.
            return returnByteLength + (returnByteLength % 2);
        }

        /// <summary>
        /// Returns a human readable string with the block fields and contents
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            var returnString = new StringBuilder("Config Block System Mute Text : \r\n");
            returnString.Append(base.ToString());
            returnString.Append("\t System Mute Text : " + SystemMuteText + "\r\n");
            return returnString.ToString();
        }
    }
}
