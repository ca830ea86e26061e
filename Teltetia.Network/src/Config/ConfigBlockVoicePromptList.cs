using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Devices;

using Teltetia.BinaryUtils;


namespace Teltetia.Network.Config
{
    /// <summary>
    /// Defines a single VoicePromptList Config Block
    /// </summary>
    public class ConfigBlockVoicePromptList : ConfigBlockBase
    {
        #region Private Variables
        /// <summary>
        /// These 5 bytes are the replay flag (1), the response timeout (2) and the prompt count
        /// (2).
        /// </summary>
        private const int StaticSize = 5;

        private bool voicePromptReplayEnable;
        private UInt16 voicePromptResponseTimeout;
        List<ConfigStructureVoicePrompt> voicePrompts;

        #endregion


        #region Construction
        /// <summary>
        /// Constructs a VoicePromptList config block
        /// </summary>
        /// <param name="deviceType">The type of the device associated with this block</param>
        /// <param name="deviceId">The ID of the device associated with this block</param>
        /// <param name="lineNumber">The line number associated with this block</param>
        /// <param name="voicePromptReplayEnable">True if the voice prompt should be replay, else false</param>
        /// <param name="voicePromptResponseTimeout">The voice prompt response timeout</param>
        /// <param name="voicePrompts">The list of voice prompts associated with this block</param>
        /// <param name="generatedByReleaseBuild">True if the block is being created by a release build, else false</param>
        public ConfigBlockVoicePromptList(DeviceType deviceType, byte deviceId, byte lineNumber, bool voicePromptReplayEnable, UInt16 voicePromptResponseTimeout,
            List<ConfigStructureVoicePrompt> voicePrompts, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOICE_PROMPT_LIST, CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.voicePromptReplayEnable = voicePromptReplayEnable;
            this.voicePromptResponseTimeout = voicePromptResponseTimeout;
            // The caller's list is stored by reference, not copied, and the CRC reflects only its
            // contents at this moment. The timeout setter does not refresh the CRC either.
            this.voicePrompts = voicePrompts;

            ComputeCRC();
        }

        /// <summary>
        /// Constructs a VoicePromptList config block from bytes
        /// </summary>
        /// <param name="bytes">Bytes to load from</param>
        /// <param name="offset">Offset in bytes to begin loading from</param>
        public ConfigBlockVoicePromptList(byte[] bytes, int offset) : base(bytes, offset) { }
        #endregion


        #region Public Properties
        /// <summary>
        /// Gets the voice prompt replay enable flag
        /// </summary>
        public bool VoicePromptReplayEnable
        {
            get { return voicePromptReplayEnable; }
        }

        /// <summary>
        /// Gets or sets the voice prompt response timeout
        /// </summary>
        public UInt16 VoicePromptResponseTimeout
        {
            get { return voicePromptResponseTimeout; }
            set { voicePromptResponseTimeout = value; }
        }

        /// <summary>
        /// Gets a list of the voice prompt structures
        /// </summary>
        public List<ConfigStructureVoicePrompt> VoicePrompts
        {
            get { return voicePrompts; }
        }
        #endregion

        #region Public Methods

        /// <summary>
        /// Converts the Config Block data into bytes.  Assumes the correct amount of bytes are available at the offset
        /// </summary>
        /// <param name="bytes">Output Byte Array</param>
        /// <param name="offsetToBlock">The offset into the array to begin writing Config Block bytes</param>
        /// <returns>The number of bytes written</returns>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int bytesInserted = 0;

            bytesInserted += base.ConvertBlockToBytes(bytes, offsetToBlock);

            bytesInserted += BigEndian.InsertBytes(voicePromptReplayEnable, bytes, offsetToBlock + bytesInserted);
            // The timeout is written as a UInt16 between the flag and the count. LoadBytesToBlock
            // reads these fields in the same order.
            bytesInserted += BigEndian.InsertBytes(voicePromptResponseTimeout, bytes, offsetToBlock + bytesInserted);
            // Convert.ToUInt16 throws above 65535 prompts. An empty list is written as a count of
            // 0.
            bytesInserted += BigEndian.InsertBytes(Convert.ToUInt16(voicePrompts.Count), bytes, offsetToBlock + bytesInserted);
            foreach (ConfigStructureVoicePrompt configStructureVoicePrompt in voicePrompts)
            {
                bytesInserted += configStructureVoicePrompt.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
            }
            return bytesInserted;
        }

        /// <summary>
        /// Converts bytes into this blocks configuration.  Be sure to call if using one of the other constructors
        /// </summary>
        /// <param name="bytes">Bytes to convert</param>
        /// <param name="offsetToBlock">Offset to bytes to use</param>
        /// <returns>number of bytes read</returns>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int bytesLoaded = 0;
            UInt16 voicePromptCount;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            voicePromptReplayEnable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 1;
            voicePromptResponseTimeout = BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 2;
            // The prompt count comes after the timeout, and the prompts follow back to back, each
            // moving the offset by its own length.
            voicePromptCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 2;

            // Populate the configuration blocks from the byte array
            voicePrompts = new List<ConfigStructureVoicePrompt>(voicePromptCount);
            for (int voicePromptIndex = 0; voicePromptIndex < voicePromptCount; voicePromptIndex++)
            {
                ConfigStructureVoicePrompt configStructureVoicePrompt = new ConfigStructureVoicePrompt(bytes, offsetToBlock + bytesLoaded);
                bytesLoaded += configStructureVoicePrompt.GetByteLength();
                voicePrompts.Add(configStructureVoicePrompt);
            }

            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            int totalVoicePromptBlockSize = 0;
            // A null prompt list throws here, so one must be present before length or
            // serialisation is asked for.
            foreach (ConfigStructureVoicePrompt voicePrompt in voicePrompts)
            {
                totalVoicePromptBlockSize += voicePrompt.GetByteLength();
            }
            int length = StaticSize + totalVoicePromptBlockSize + base.GetByteLength();

            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Provides a string representation of this object
        /// </summary>
        /// <returns>String representation of object</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Config Block Voice Prompt List: \r\n");
            result.Append(base.ToString());
            result.Append("\t Voice Prompt Replay Enable: " + voicePromptReplayEnable.ToString() + "\r\n");
            result.Append("\t Voice Prompt Response Timeout: " + voicePromptResponseTimeout.ToString() + "\r\n");

            return result.ToString();
        }
        #endregion
    }
}
