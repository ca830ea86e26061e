/*
 * Carries the input records of an LSI device and moves them to and from big-endian bytes. No count
 * is written: ConvertBlockToBytes emits the header followed by the records. LoadBytesToBlock works
 * out how many records to read from the block length in the header, after subtracting StaticSize
 * and the header size. That pairs it with GetByteLength, which adds the same StaticSize after the
 * records.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// Input blocks for this device type. No record count is written; the read side takes it
    /// from the block length in the header.
    /// </summary>
    public class ConfigBlockLSIInputs : ConfigBlockBase
    {
        private List<ConfigStructureLSIInputConfig> inputs = new List<ConfigStructureLSIInputConfig>();
        /// <summary>
        /// Bytes added to the length after the records.
        /// </summary>
        private const int StaticSize = 8;

        public ConfigBlockLSIInputs(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {

        }


        public ConfigBlockLSIInputs(byte id, ConfigStructureLSIInputConfig[] inputs,
                                    bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_LSI_INPUTS, CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            // Every record passed in is written, and reading reconstructs as many as the block
            // length holds.
            this.inputs.AddRange(inputs);

            ComputeCRC();
        }

        public List<ConfigStructureLSIInputConfig> Inputs
            { get { return inputs; } }

        #region - Access -

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;
            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            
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
            // The header size is already in offset. For example, if BlockLength equals the header
            // size plus 8 plus three record sizes, inputCount is 3; any remainder smaller than one
            // record is dropped by the integer division.
            int inputCount = ((int)header.BlockLength - StaticSize - offset) / ConfigStructureLSIInputConfig.StaticSize;

            for (int index = 0; index < inputCount; index++)
            {
                // Records are appended to the existing list. Each one advances offset by its own
                // length, and the count above assumes that length equals
                // ConfigStructureLSIInputConfig.StaticSize.
                inputs.Add(new ConfigStructureLSIInputConfig(bytes, offsetToBlock + offset));
                offset += inputs[index].GetByteLength();
            }

            return offset;
        }

        public override int GetByteLength()
        {
            int inputsSize = 0;
            foreach (var input in inputs)
                inputsSize += input.GetByteLength();

            int size = StaticSize + inputsSize + base.GetByteLength();
            // Odd totals are padded up to an even byte count.
            return size + (size % 2);
        }

        #endregion

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("LSI Inputs: \r\n");
            builder.Append(base.ToString());

            for (int index = 0; index < inputs.Count; index++)
            {
                builder.Append("\t Input 1             : " + Inputs[index].ToString() + "\r\n");
            }

            return builder.ToString();
        }
    }
}
