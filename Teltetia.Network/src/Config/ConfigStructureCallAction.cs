/*
 * Holds the settings of one call action and moves them between object fields and a fixed 12-byte
 * big-endian block in a shared buffer. ConvertBlockToBytes writes the fields at a caller-given
 * offset, and LoadBytesToBlock reads them back in the same order. The two methods must change
 * together whenever the layout changes. GetByteLength reports the fixed size, so a caller can
 * reserve space or step to the next block. ToString gives a readable dump that starts with the
 * base structure's text.
 */
using System;
using System.Text;
using Teltetia.Devices;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureCallAction : ConfigStructure
    {
        /// <summary>
        /// Sum of the widths LoadBytesToBlock consumes: 1 (action) + 2 (action id) + 4 (control
        /// input id) + 3 one-byte prompt flags + 1 (repeating page action) + 1 (hang-up flag) = 12.
        /// Update it whenever a field is added or resized.
        /// </summary>
        private const int StaticSize = 12;

        private ControlInputAction action;
        private ushort actionId;
        private uint controlInputId;
        private bool pageEndingPromptEnable;
        private bool pageRecordedPromptEnable;
        private bool pageNowPromptEnable;
        private RepeatingPageAction repeatingPageAction;
        private bool transmitWhenHangUpEnable;

        public ControlInputAction Action
        {
            get { return action; }
            set { action = value; }
        }

        public ushort ActionId
        {
            get { return actionId; }
            set { actionId = value; }
        }

        public uint ControlInputId
        {
            get { return controlInputId; }
            set { controlInputId = value; }
        }

        public bool PageEndingPromptEnable
        {
            get { return pageEndingPromptEnable; }
            set { pageEndingPromptEnable = value; }
        }

        public bool PageRecordedPromptEnable
        {
            get { return pageRecordedPromptEnable; }
            set { pageRecordedPromptEnable = value; }
        }

        public bool PageNowPromptEnable
        {
            get { return pageNowPromptEnable; }
            set { pageNowPromptEnable = value; }
        }

        public RepeatingPageAction RepeatingPageAction
        {
            get { return repeatingPageAction; }
            set { repeatingPageAction = value; }
        }

        public bool TransmitWhenHangUpEnable
        {
            get { return transmitWhenHangUpEnable; }
            set { transmitWhenHangUpEnable = value; }
        }

        public ConfigStructureCallAction() : base()
        {
        }

        /// <summary>
        /// Has no body of its own, so any reading of the bytes during construction happens in the
        /// base constructor.
        /// </summary>
        public ConfigStructureCallAction(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        /// <summary>
        /// Writes the fields at offsetToBlock in wire order and returns the running total of the
        /// byte counts each insert reports. The buffer must hold at least GetByteLength bytes past
        /// the offset.
        /// </summary>
        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            // The enum is cast to byte, so only underlying values 0 to 255 keep their meaning; a
            // larger value is truncated by the cast in an unchecked context.
            numBytes += BigEndian.InsertBytes((byte)action, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(actionId, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(controlInputId, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(pageEndingPromptEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(pageRecordedPromptEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(pageNowPromptEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes((byte)repeatingPageAction, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(transmitWhenHangUpEnable, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        /// <summary>
        /// Reads the same layout back, advancing byteLength by each field's fixed width rather than
        /// by a count from the reader, and returns 12.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            // No range check is made, so a byte with no matching ControlInputAction member still
            // becomes that enum value, and ToString then prints it as a number.
            this.action = (ControlInputAction)BigEndian.ExtractByte(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.actionId = BigEndian.ExtractUInt16(bytes, offsetToBlock + byteLength);
            byteLength += 2;

            this.controlInputId = BigEndian.ExtractUInt32(bytes, offsetToBlock + byteLength);
            byteLength += 4;

            this.pageEndingPromptEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.pageRecordedPromptEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.pageNowPromptEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.repeatingPageAction = (RepeatingPageAction)BigEndian.ExtractByte(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.transmitWhenHangUpEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize;
        }

        /// <summary>
        /// Prints the three prompt flags, the hang-up flag and the repeating page action in a
        /// different order from the wire layout, so this output does not show field positions.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure Call Action Info: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Action: " + action.ToString() + Environment.NewLine);
            bldr.Append("\t Action Id: " + actionId + Environment.NewLine);
            bldr.Append("\t Control Input Id: " + controlInputId + Environment.NewLine);
            bldr.Append("\t Page Now Prompt: " + pageNowPromptEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Page Ending Prompt: " + pageEndingPromptEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Page Recorded Prompt: " + pageRecordedPromptEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Transmit When Hang Up: " + transmitWhenHangUpEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Repeating Page Action: " + repeatingPageAction.ToString() + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
