using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Devices;

using Teltetia.BinaryUtils;


namespace Teltetia.Network.Config
{
    /// <summary>
    /// Defines a single Call Action List Config Block
    /// </summary>
    public class ConfigBlockCallActionList : ConfigBlockBase
    {
        #region Private Variables
        /// <summary>
        /// These 4 bytes are the two flag bytes plus the 2-byte action count. The actions
        /// themselves are sized separately.
        /// </summary>
        private const int StaticSize = 4;

        private bool welcomePromptEnable;
        private bool continuousActionsEnable;
        List<ConfigStructureCallAction> callActions;

        #endregion

        #region Construction
        /// <summary>
        /// Constructs a Call Action List config block
        /// </summary>
        /// <param name="deviceType">The type of the device associated with this block</param>
        /// <param name="deviceId">The ID of the device associated with this block</param>
        /// <param name="lineNumber">The line number associated with this block</param>
        /// <param name="welcomePromptEnable">True if the welcome prompt is enabled, else false</param>
        /// <param name="continuousActionsEnable">true if continous actions are enabled, else false</param>
        /// <param name="callActions">The list of call action configuration blocks</param>
        /// <param name="generatedByReleaseBuild">True if the block is being created by a release build, else false</param>
        public ConfigBlockCallActionList(DeviceType deviceType, byte deviceId, byte lineNumber, bool welcomePromptEnable, bool continuousActionsEnable,
            List<ConfigStructureCallAction> callActions, bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_CALL_ACTION_LIST, CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.welcomePromptEnable = welcomePromptEnable;
            this.continuousActionsEnable = continuousActionsEnable;
            // The caller's list is kept by reference, not copied. Adding to or removing from it
            // later changes what is serialised, but the CRC is not recomputed.
            this.callActions = callActions;

            ComputeCRC();
        }

        /// <summary>
        /// Constructs a Call Action List config block from bytes
        /// </summary>
        /// <param name="bytes">Bytes to load from</param>
        /// <param name="offset">Offset in bytes to begin loading from</param>
        public ConfigBlockCallActionList(byte[] bytes, int offset) : base(bytes, offset) { }
        #endregion

        #region Public Properties
        /// <summary>
        /// Gets setting of the welcome prompt
        /// </summary>
        public bool WelcomePromptEnable
        {
            get { return welcomePromptEnable; }
        }

        /// <summary>
        /// Gets setting of the continuous actions enable flag
        /// </summary>
        public bool ContinuousActionsEnable
        {
            get { return continuousActionsEnable; }
        }

        /// <summary>
        /// Gets list of call action blocks
        /// </summary>
        public List<ConfigStructureCallAction> CallActions
        {
            get { return callActions; }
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

            bytesInserted += BigEndian.InsertBytes(welcomePromptEnable, bytes, offsetToBlock + bytesInserted);
            bytesInserted += BigEndian.InsertBytes(continuousActionsEnable, bytes, offsetToBlock + bytesInserted);
            // The count is written as a UInt16. Convert.ToUInt16 throws an OverflowException above
            // 65535 actions. An empty list writes a count of 0 and no entries.
            bytesInserted += BigEndian.InsertBytes(Convert.ToUInt16(callActions.Count), bytes, offsetToBlock + bytesInserted);
            foreach (ConfigStructureCallAction configStructureCallAction in callActions)
            {
                // Each action writes its own variable length, and the running offset follows that
                // length.
                bytesInserted += configStructureCallAction.ConvertBlockToBytes(bytes, offsetToBlock + bytesInserted);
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
            UInt16 callActionCount;

            bytesLoaded += base.LoadBytesToBlock(bytes, offsetToBlock);

            welcomePromptEnable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 1;
            continuousActionsEnable = BigEndian.ExtractBool(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 1;
            // This count decides how many actions are read next. Each action's offset depends on
            // the lengths of the actions before it, so they must be parsed in order.
            callActionCount = BigEndian.ExtractUInt16(bytes, offsetToBlock + bytesLoaded);
            bytesLoaded += 2;

            // Populate the configuration blocks from the byte array
            callActions = new List<ConfigStructureCallAction>(callActionCount);
            for (int callActionBlockIndex = 0; callActionBlockIndex < callActionCount; callActionBlockIndex++)
            {
                ConfigStructureCallAction callActionBlock = new ConfigStructureCallAction(bytes, offsetToBlock + bytesLoaded);
                bytesLoaded += callActionBlock.GetByteLength();
                callActions.Add(callActionBlock);
            }
            return bytesLoaded;
        }

        /// <summary>
        /// Gets the total length in bytes of this Config Block when represented in bytes
        /// </summary>
        /// <returns>Number of Bytes long</returns>
        public override int GetByteLength()
        {
            int totalCallActionBlockSize = 0;
            // A null action list throws here, so the list must be set before the length is asked
            // for.
            foreach (ConfigStructureCallAction callAction in callActions)
            {
                totalCallActionBlockSize += callAction.GetByteLength();
            }
            int length = StaticSize + totalCallActionBlockSize + base.GetByteLength();

            // This rounds an odd total up to even for the CRC routine. For example, 4 + 10 + 21 =
            // 35 becomes 36.
            return length + (length % 2); // padding for CRC routine
        }

        /// <summary>
        /// Provides a string representation of this object
        /// </summary>
        /// <returns>String representation of object</returns>
        public override string ToString()
        {
            StringBuilder result = new StringBuilder("Config Block Call Action List: \r\n");
            result.Append(base.ToString());

            return result.ToString();
        }
        #endregion
    }
}
