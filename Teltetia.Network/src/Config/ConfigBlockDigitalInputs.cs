using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Base for per-device digital input blocks. The input count is not stored in the byte
    /// stream, so the records read back are as many as the block length in the header holds.
    /// </summary>
    public abstract class ConfigBlockDigitalInputs : ConfigBlockBase
    {
        /// <summary>
        /// Fixed part after the base header: threshold, monitor and active state, 2 bytes each.
        /// </summary>
        protected const int StaticSize = 6;
        
        private ushort threshold;
        public ushort Threshold { get { return threshold; } }

        private ushort monitor;
        public ushort Monitor { get { return monitor; } }

        private ushort activeState;
        public ushort ActiveState { get { return activeState; } }

        private List<ConfigStructureLSIInputConfig> inputs = new List<ConfigStructureLSIInputConfig>();
        public List<ConfigStructureLSIInputConfig> Inputs { get { return inputs; } }


        public ConfigBlockDigitalInputs(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockDigitalInputs(DeviceType deviceType, byte id, ushort threshold, ushort monitor, ushort activeState, ConfigStructureLSIInputConfig[] inputs, bool generatedByReleaseBuild, ConfigBlockTypes configBlockType)
            : base(configBlockType, CreateSpecificIdForDevice(deviceType, id), generatedByReleaseBuild)
        {

            {
                this.threshold = threshold;
                this.monitor = monitor;
                this.activeState = activeState;

                // Throws if inputs is null. The order of the array is the order written to the
                // buffer.
                this.inputs.AddRange(inputs);

                // The CRC is computed once, after all fields are set, so it covers the final
                // contents.
                ComputeCRC();
            }
        }

        /// <summary>
        /// Number of inputs of this block's device type.
        /// </summary>
        public abstract int GetAudioInputsCount();


        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            // The base header goes first. Its returned length moves the cursor for every field
            // after it.
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);

            offset += BigEndian.InsertBytes(threshold, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(monitor, bytes, offsetToBlock + offset);
            offset += BigEndian.InsertBytes(activeState, bytes, offsetToBlock + offset);

            // Only the records are written, with no count. The reader relies on the block length
            // instead.
            foreach (var input in inputs)
            {
                offset += input.ConvertBlockToBytes(bytes, offsetToBlock + offset);
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            ConfigBlockHeaderStructure header = new ConfigBlockHeaderStructure(bytes, offsetToBlock);

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);

            threshold = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            monitor = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;
            activeState = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            // The loop stops at the last record the block length holds. Records are added to the
            // existing list, so loading twice duplicates them.
            int inputCount = ((int)header.BlockLength - offset) / ConfigStructureLSIInputConfig.StaticSize;
            for (int index = 0; index < inputCount; index++)
            {
                var input = new ConfigStructureLSIInputConfig(bytes, offsetToBlock + offset);
                offset += input.GetByteLength();
                inputs.Add(input);
            }

            return offset;
        }


        public override int GetByteLength()
        {
            int inputsSize = 0;
            foreach (var input in inputs)
            {
                inputsSize += input.GetByteLength();
            }

            int size = StaticSize + inputsSize + base.GetByteLength();

            // Rounds up to an even length. For example, a total of 27 gives 28.
            return size + (size % 2);
        }


        public override string ToString()
        {
            StringBuilder builder = new StringBuilder();

            builder.Append(base.ToString());

            for (int index = 0; index < inputs.Count; index++)
            {
                builder.Append(string.Format("\t Input {0}: {1}\r\n", index, inputs[index]));
            }

            return builder.ToString();
        }
    }
}
