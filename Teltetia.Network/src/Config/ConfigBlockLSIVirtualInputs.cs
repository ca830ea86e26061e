/*
 * Holds LSI virtual input records, each paired with an input channel number kept at the same index
 * in a parallel list. After the header, the byte layout is a 16-bit record count, then for each
 * record its 2-byte channel number followed by the record itself. GetByteLength counts those same
 * 2 extra bytes per record. Loading appends to both lists together, so they stay the same length
 * when filled from bytes.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    public class ConfigBlockLSIVirtualInputs : ConfigBlockBase
    {
        /// <summary>
        /// Two bytes for the record count.
        /// </summary>
        private const int StaticSize = 2;

        private List<ConfigStructureLSIInputConfig> inputs = new List<ConfigStructureLSIInputConfig>();
        public List<ConfigStructureLSIInputConfig> Inputs { get { return inputs; } }

        private List<ushort> inputChannelNumbers = new List<ushort>();
        public List<ushort> InputChannelNumbers { get { return inputChannelNumbers; } }


        public ConfigBlockLSIVirtualInputs(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }


        public ConfigBlockLSIVirtualInputs(byte id, ushort[] inputChannelNumbers, ConfigStructureLSIInputConfig[] inputs, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VIRTUAL_INPUTS, CreateSpecificIdForDevice(DeviceType.LSI, id), generatedByReleaseBuild)
        {
            {
                this.inputs.AddRange(inputs);
                // The two arrays are not checked against each other. Serialization walks inputs
                // and reads inputChannelNumbers at the same index, so the channel array needs at
                // least as many entries.
                this.inputChannelNumbers.AddRange(inputChannelNumbers);

                ComputeCRC();
            }
        }


        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.ConvertBlockToBytes(bytes, offsetToBlock);
            offset += BigEndian.InsertBytes((ushort)inputs.Count, bytes, offsetToBlock + offset);

            for (int index = 0; index < inputs.Count; index++)
            {
                offset += BigEndian.InsertBytes(inputChannelNumbers[index], bytes, offsetToBlock + offset);
                offset += inputs[index].ConvertBlockToBytes(bytes, offsetToBlock + offset);
            }

            return offset;
        }

        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int offset = 0;

            offset += base.LoadBytesToBlock(bytes, offsetToBlock);
            ushort inputCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
            offset += 2;

            // Records are added to the existing lists, so loading into a block that already has
            // entries adds to them.
            for (int index = 0; index < inputCount; index++)
            {
                var inputChannelNumber = BigEndian.ExtractUInt16(bytes, offsetToBlock + offset);
                inputChannelNumbers.Add(inputChannelNumber);
                offset += 2;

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
                // Each record adds its own length plus 2 for its channel number. For example, two
                // records of R bytes give 2 + 2(R + 2) plus the header size, padded to even.
                inputsSize += input.GetByteLength() + 2;
            }

            int size = StaticSize + inputsSize + base.GetByteLength();

            return size + (size % 2);
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Virtual Inputs: \r\n");

            builder.Append(base.ToString());

            for (int index = 0; index < inputs.Count; index++)
            {
                // Each line is labelled with the record's channel number, not its list position.
                builder.Append(string.Format("\t Input {0}: {1}\r\n", inputChannelNumbers[index], inputs[index]));
            }

            return builder.ToString();
        }
    }
}
