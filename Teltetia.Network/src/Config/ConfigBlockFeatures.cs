/*
 * Stores one-byte feature keys mapped to 32-bit values, either for a single device or for a whole
 * world, and converts them to and from big-endian bytes. After the base header, the layout is a
 * one-byte entry count followed by five bytes per entry: the key byte, then the value. The two
 * subclasses only choose the block type and id, and they compute the CRC once the fields are set.
 * The base class does all of the reading, writing and sizing.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockFeaturesBase : ConfigBlockBase
    {
        /// <summary>
        /// One byte for the entry count.
        /// </summary>
        private const int StaticSize = 1;

        private Dictionary<byte, uint> features = new Dictionary<byte, uint>();
        public Dictionary<byte, uint> Features { get { return features; } set { features = value; } }


        public ConfigBlockFeaturesBase(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }


        //For device config blocks
        public ConfigBlockFeaturesBase(ConfigBlockTypes configBlockType, byte id, DeviceType deviceType, Dictionary<byte, uint> features, bool generatedByReleaseBuild)
            : base(configBlockType, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {
            // The dictionary reference itself is kept, so the caller and the block share the same
            // instance.
            this.features = features;
        }


        //For world config blocks
        public ConfigBlockFeaturesBase(ConfigBlockTypes configBlockType, uint id, Dictionary<byte, uint> features, bool generatedByReleaseBuild)
            : base(configBlockType, id, generatedByReleaseBuild)
        {
            this.features = features;
        }


        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offset += BigEndian.InsertBytes((byte)features.Keys.Count, bytes, offsetToBlock + offset);
            // Entries are written in the dictionary's enumeration order, which is not sorted by
            // key, so two equal dictionaries may not produce identical bytes.
            foreach (var key in features)
            {
                offset += BigEndian.InsertBytes(key.Key, bytes, offsetToBlock + offset);
                offset += BigEndian.InsertBytes(key.Value, bytes, offsetToBlock + offset);
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            // Clearing first keeps a repeated load from mixing with earlier entries.
            // Dictionary.Add still throws if the stream holds the same key twice.
            features.Clear();

            int arraySize = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
            offset += 1;

            for (int index = 0; index < arraySize; index++)
            {
                byte key = BigEndian.ExtractByte(bytes, offsetToBlock + offset);
                offset += 1;
                // The value is read as a signed 32-bit int and cast to uint, which keeps the same
                // bit pattern.
                uint value = (uint)BigEndian.ExtractInt32(bytes, offsetToBlock + offset);
                offset += 4;
               
                features.Add(key, value);
            }

            return offset;
        }

        public override int GetByteLength()
        {
            // Each entry takes 1 key byte plus 4 value bytes. For example, 3 entries give 1 + 3 +
            // 12 = 16 bytes; the header size is then added and the total is padded to even.
            int keySize = features.Keys.Count * 1;
            int valueSize = features.Keys.Count * 4;
            int size = StaticSize + keySize + valueSize + base.GetByteLength();

            return size + (size % 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Features: \r\n");

            builder.Append(base.ToString());

            foreach (var key in features)
            {
                builder.Append(string.Format("\t Key : Value {0}: {1}\r\n", key.Key, key.Value));
            }

            return builder.ToString();
        }
    }


    public class ConfigBlockDeviceFeatures : ConfigBlockFeaturesBase
    {
        public ConfigBlockDeviceFeatures(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockDeviceFeatures(byte id, DeviceType deviceType, Dictionary<byte, uint> features, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_DEVICE_FEATURES, id, deviceType, features, generatedByReleaseBuild)
        {
            ComputeCRC();
        }
    }


    public class ConfigBlockWorldFeatures : ConfigBlockFeaturesBase
    {
        public ConfigBlockWorldFeatures(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }


        /// <summary>
        /// The world number becomes the block id directly, with no device type folded in.
        /// </summary>
        public ConfigBlockWorldFeatures(byte world, Dictionary<byte, uint> features, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_WORLD_FEATURES, System.Convert.ToUInt32(world), features, generatedByReleaseBuild)
        {
            ComputeCRC();
        }
    }
}
