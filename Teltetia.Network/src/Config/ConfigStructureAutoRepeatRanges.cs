/*
 * Holds a default, minimum and maximum for a repetition count and for a repetition interval, and
 * converts them to and from a fixed 12-byte big-endian block. ConvertBlockToBytes and
 * LoadBytesToBlock walk the six values in the same order, each moving a running offset forward by
 * two bytes. GetByteLength reports the same fixed size, so callers can reserve space before
 * writing. Values come either from the six-value constructor or from a byte buffer handed to the
 * base class constructor.
 */
using Teltetia.Devices;
using Teltetia.BinaryUtils;

namespace Teltetia.Network.Config
{
    public class ConfigStructureAutoRepeatRanges : ConfigStructure
    {
        /// <summary>
        /// Six big-endian 16-bit values, 12 bytes in total: default, minimum and maximum count,
        /// then default, minimum and maximum interval.
        /// </summary>
        public const int StaticSize = 12;
        /// <summary>
        /// The three counts fill bytes 0 to 5 of the block, in default, minimum, maximum order.
        /// </summary>
        private ushort defaultRepetitionCount;
        private ushort minimumRepetitionCount;
        private ushort maximumRepetitionCount;

        /// <summary>
        /// The three intervals fill bytes 6 to 11, after the counts.
        /// </summary>
        private ushort defaultRepetitionInterval;
        private ushort minimumRepetitionInterval;
        private ushort maximumRepetitionInterval;
        
        /// <summary>
        /// No check is made that the minimum is at most the default and the default at most the
        /// maximum; values are stored as given.
        /// </summary>
        public ConfigStructureAutoRepeatRanges(ushort defaultRepetitionCount, ushort minimumRepetitionCount, ushort maximumRepetitionCount, ushort defaultRepetitionInterval, ushort minimumRepetitionInterval, ushort maximumRepetitionInterval)
        {
            this.defaultRepetitionCount = defaultRepetitionCount; 
            this.minimumRepetitionCount = minimumRepetitionCount; 
            this.maximumRepetitionCount = maximumRepetitionCount;

            this.defaultRepetitionInterval = defaultRepetitionInterval; 
            this.minimumRepetitionInterval = minimumRepetitionInterval; 
            this.maximumRepetitionInterval = maximumRepetitionInterval;
        }

        /// <summary>
        /// No fields are set here; the buffer and offset go to the base class unchanged.
        /// </summary>
        public ConfigStructureAutoRepeatRanges(byte[] bytes, int offsetToBlock)
            : base(bytes,offsetToBlock)
        {
        }
         
        /// <summary>
        /// The setters are private, so outside code can read these six values but can set them only
        /// through a constructor.
        /// </summary>
        public ushort DefaultRepetitionCount
        {
            get { return defaultRepetitionCount; }
            private set { defaultRepetitionCount = value; }
        }

        public ushort MinimumRepetitionCount
        {
            get { return minimumRepetitionCount; }
            private set { minimumRepetitionCount = value; }
        }

        public ushort MaximumRepetitionCount
        {
            get { return maximumRepetitionCount; }
            private set { maximumRepetitionCount = value; }
        }

        public ushort DefaultRepetitionInterval
        {
            get { return defaultRepetitionInterval; }
            private set { defaultRepetitionInterval = value; }
        }

        public ushort MinimumRepetitionInterval
        {
            get { return minimumRepetitionInterval; }
            private set { minimumRepetitionInterval = value; }
        }

        public ushort MaximumRepetitionInterval
        {
            get { return maximumRepetitionInterval; }
            private set { maximumRepetitionInterval = value; }
        }

        /// <summary>
        /// Returns the number of bytes written, which is the sum of the InsertBytes results; at two
        /// bytes per value that is 12, matching StaticSize. The caller must leave room for 12 bytes
        /// from offsetToBlock.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;

            // Write order must match the read order in LoadBytesToBlock: counts first, then
            // intervals.
            offset += BigEndian.InsertBytes(defaultRepetitionCount, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(minimumRepetitionCount, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(maximumRepetitionCount, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(defaultRepetitionInterval, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(minimumRepetitionInterval, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(maximumRepetitionInterval, bytes, offsetToBlock + offset);

            return offset;
        }

        /// <summary>
        /// Reads six big-endian 16-bit values from offsetToBlock, moving two bytes each time, and
        /// always returns 12. For example, if the block starts with 00 03 00 01 00 0A, the counts
        /// load as default 3, minimum 1 and maximum 10.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int 
                offset = 0;
            
            defaultRepetitionCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            minimumRepetitionCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            maximumRepetitionCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            defaultRepetitionInterval = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            minimumRepetitionInterval = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            maximumRepetitionInterval = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            
            return offset;
        }

        /// <summary>
        /// The size is fixed and does not depend on the stored values, so it can be called before
        /// any field is set.
        /// </summary>
        public override int GetByteLength()
        {
            return StaticSize;
        }
    }
}
