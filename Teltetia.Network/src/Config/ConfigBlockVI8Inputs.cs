using System;
using System.Linq;
using System.Text;

using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Config
{
    /// <summary>
    /// A class to contain input config parameters on a VI8 device
    /// </summary>
    public class ConfigBlockVI8Inputs : ConfigBlockDigitalInputs
    {
        /// <summary>
        /// Constructs a block from the byte array
        /// </summary>
        /// <param name="bytes"></param>
        /// <param name="offsetToBlock"></param>
        public ConfigBlockVI8Inputs(byte[] bytes, int offsetToBlock)
            : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Constructs a VI8 inputs block from with the specified inputs
        /// </summary>
        /// <param name="deviceType">The type of device this block represents</param>
        /// <param name="id">The id of the device on the network</param>
        /// <param name="threshold">The active current threshold of the activity monitor fault.</param>
        /// <param name="monitor">Specifies the window duration (in amounts of 100ms) that the threshold must exceed.</param>
        /// <param name="activeState">Specifies if the input will be active when open or closed</param>
        /// <param name="inputs">An array containing the input configuration information.</param>
        /// <param name="generatedByReleaseBuild">True if this block has been generated with the release build</param>
        public ConfigBlockVI8Inputs(DeviceType deviceType,
                                     byte id,
                                     UInt16 threshold,
                                     UInt16 monitor,
                                     UInt16 activeState,
                                     ConfigStructureLSIInputConfig[] inputs,
                                     bool generatedByReleaseBuild)
            : base(deviceType, id, threshold, monitor, activeState, inputs, generatedByReleaseBuild, ConfigBlockTypes.BLOCK_VI8_INPUTS)
        {
        }

        #region Overridden Methods

        /// <summary>
        /// Generates a string describing the block attributes.
        /// </summary>
        /// <returns>The string representation of the block.</returns>
        public override String ToString()
        {
            // The text opens with a header line, then the base class's description of the inputs.
            System.Text.StringBuilder textBuilder = new System.Text.StringBuilder("VI8 Inputs: \r\n");
            // The input details all come from the base class.
            textBuilder.Append(base.ToString());

            // The base text is appended unchanged.
            return textBuilder.ToString();
        }

        /// <summary>
        /// Returns the number of audio inputs relevant to this type of block.
        /// </summary>
        /// <returns></returns>
        public override int GetAudioInputsCount()
        {
            // This is fixed at 9 for this block type, one more than the 8 in the VI8 name.
            return 9;
        }

        #endregion // Overridden Methods
    }
}
