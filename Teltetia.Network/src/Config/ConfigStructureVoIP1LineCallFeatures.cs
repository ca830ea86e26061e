/*
 * Holds two line call-feature flags and copies them to and from a 2-byte block in a shared buffer,
 * one byte per flag, with caller ID first and the single-audio-format flag second.
 * ConvertBlockToBytes and LoadBytesToBlock walk the same order, and GetByteLength returns the
 * fixed size so callers can place the next block.
 */
using System;
using System.Text;
using BigEndian = Teltetia.BinaryUtils.BigEndian;

namespace Teltetia.Network.Config
{
    public class ConfigStructureVoIP1LineCallFeatures : ConfigStructure
    {
        /// <summary>
        /// One byte for each of the two flags that LoadBytesToBlock reads.
        /// </summary>
        private const int StaticSize = 2;

        private bool callerIdEnable;
        private bool useOneAudioFormat;

        public ConfigStructureVoIP1LineCallFeatures() : base()
        {
        }

        public ConfigStructureVoIP1LineCallFeatures(byte[] bytes, int offsetToBlock) : base(bytes, offsetToBlock)
        {
        }

        public bool CallerIdEnable
        {
            get { return callerIdEnable; }
            set { callerIdEnable = value; }
        }

        public bool UseOneAudioFormat
        {
            get { return useOneAudioFormat; }
            set { useOneAudioFormat = value; }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int numBytes = 0;

            numBytes += BigEndian.InsertBytes(callerIdEnable, bytes, offsetToBlock + numBytes);
            numBytes += BigEndian.InsertBytes(useOneAudioFormat, bytes, offsetToBlock + numBytes);

            return numBytes;
        }

        /// <summary>
        /// Reads the two flags at offsetToBlock and offsetToBlock + 1 and returns 2, which matches
        /// StaticSize.
        /// </summary>
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int byteLength = 0;

            this.callerIdEnable = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            this.useOneAudioFormat = BigEndian.ExtractBool(bytes, offsetToBlock + byteLength);
            byteLength += 1;

            return byteLength;
        }

        public override int GetByteLength()
        {
            return StaticSize; 
        }

        /// <summary>
        /// Starts with the base structure's text, then adds one tab-indented line per flag.
        /// </summary>
        public override string ToString()
        {
            StringBuilder bldr = new StringBuilder("Config Structure VoIP-1 Line Call Feature: " + Environment.NewLine);
            bldr.Append(base.ToString() + Environment.NewLine);
            bldr.Append("\t Caller Id Enable: " + callerIdEnable.ToString() + Environment.NewLine);
            bldr.Append("\t Use One Audio Format: " + useOneAudioFormat.ToString() + Environment.NewLine);

            return bldr.ToString();
        }
    }
}
