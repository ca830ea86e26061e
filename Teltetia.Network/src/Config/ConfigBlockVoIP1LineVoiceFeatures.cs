/*
 * Serializes one voice line's settings: a voice-activity-detection flag, a float threshold and an
 * ordered list of codec structures, with device type, device id and line number packed into the
 * block's specific id. ConvertBlockToBytes writes the base block, then the flag, the threshold, a
 * 16-bit codec count and each codec in list order. LoadBytesToBlock reads the same fields in the
 * same order, so the two must change together. GetByteLength and ContainsTheSameLiveContents both
 * walk the codec list in that same order.
 */
using System;
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;


namespace Teltetia.Network.Config
{
    /// <summary>
    /// Summary description for ConfigBlockVoIP1LineVoiceFeatures.
    /// </summary>
    public class ConfigBlockVoIP1LineVoiceFeatures : ConfigBlockLiveControl
    {
        /// <summary>
        /// Fixed payload bytes: 1 for the bool flag, 4 for the float threshold and 2 for the ushort
        /// codec count; codec bytes are added separately.
        /// </summary>
        private const int StaticSize = 7;


        private bool vadEnable;
        private float vadThreshold;
        private List<ConfigStructureVoIP1LineCodec> codecs;

        public ConfigBlockVoIP1LineVoiceFeatures(DeviceType deviceType, byte deviceId, byte lineNumber, 
                                                 bool vadEnable, float vadThreshold,
                                                 List<ConfigStructureVoIP1LineCodec> codecs,
                                                 bool generatedByReleaseBuild)
            : base(ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE,
            ConfigBlockBase.CreateSpecificIdForDeviceChannel(deviceType, deviceId, lineNumber), generatedByReleaseBuild)
        {
            this.vadEnable = vadEnable;
            this.vadThreshold = vadThreshold;
            // The caller's list reference is kept rather than copied, so later edits to that list
            // change what this block serializes, reports as its length and compares.
            this.codecs = codecs;
            // Called after every field is set, because the CRC is computed over the block's
            // contents.
            ComputeCRC();
        }

        /// <summary>
        /// Defaults to detection enabled with a threshold of 0.
        /// </summary>
        public ConfigBlockVoIP1LineVoiceFeatures(DeviceTypeId deviceTypeId, byte lineNumber, 
                                                  List<ConfigStructureVoIP1LineCodec> codecs, 
                                                  bool generatedByReleaseBuild)
            : this(deviceTypeId.DeviceType, deviceTypeId.DeviceId, lineNumber, true, 0, codecs, generatedByReleaseBuild)
        { }

        public ConfigBlockVoIP1LineVoiceFeatures(byte[] bytes, int offset)
            : base(bytes, offset)
        { }


        public bool VadEnable
        {
            get { return vadEnable; }
        }

        public float VadThreshold
        {
            get { return vadThreshold; }
        }

        public List<ConfigStructureVoIP1LineCodec> Codecs
        {
            get { return codecs;  }
        }

        public override int ConvertBlockToBytes(byte[] bytes, int offsetToBlock)
        {
            int written = 0;
            written += base.ConvertBlockToBytes(bytes, offsetToBlock);
            written += BigEndian.InsertBytes(vadEnable, bytes, offsetToBlock + written);
            written += BigEndian.InsertBytes(vadThreshold, bytes, offsetToBlock + written);
            // The count is written ahead of the codecs so the reader knows how many to parse;
            // Convert.ToUInt16 throws OverflowException if there are more than 65535 codecs.
            written += BigEndian.InsertBytes(Convert.ToUInt16(codecs.Count), bytes, offsetToBlock + written);
            foreach (ConfigStructureVoIP1LineCodec c in codecs)
            {
                written += c.ConvertBlockToBytes(bytes, offsetToBlock + written);
            }
            return written;
        }

        [Obsolete("This method should only be called from ConfigBlockBase")]
        internal override int LoadBytesToBlock(byte[] bytes, int offsetToBlock)
        {
            int read = 0;
            read += base.LoadBytesToBlock(bytes, offsetToBlock);
            vadEnable = BigEndian.ExtractBool(bytes, offsetToBlock + read);
            read++;
            vadThreshold = BigEndian.ExtractFloat(bytes, offsetToBlock + read);
            read += 4;
            ushort size = BigEndian.ExtractUInt16(bytes, offsetToBlock + read);
            read += 2;
            // A count of 0 gives an empty list and no further bytes are read.
            codecs = new List<ConfigStructureVoIP1LineCodec>(size);
            for (int i = 0; i < size; i++)
            {
                ConfigStructureVoIP1LineCodec codec = new ConfigStructureVoIP1LineCodec(bytes, offsetToBlock + read);
                // Each codec reports its own length, so the next codec starts right after it
                // whatever its size.
                read += codec.GetByteLength();
                codecs.Add(codec);
            }
            return read;
        }

        public override int GetByteLength()
        {
            int codecsLength = 0;
            foreach (ConfigStructureVoIP1LineCodec c in codecs )
            {
                codecsLength += c.GetByteLength();
            }
            // Odd totals are padded by one byte, for example 27 becomes 28, while 28 stays 28.
            int len = StaticSize + codecsLength + base.GetByteLength();
            return (len + (len % 2));
        }

        public override string ToString()
        {
            StringBuilder builder = new StringBuilder("Config Block VoIP-1 Line Tones: \r\n");
            builder.Append(base.ToString());
            builder.Append("\t VAD Enable: " + vadEnable.ToString() + "\r\n");
            builder.Append("\t VAD Threshold: " + vadThreshold + "\r\n");
            foreach (ConfigStructureVoIP1LineCodec c in codecs )
            {
                builder.AppendFormat("\t Use: {0}, Name: {1}, Buffer Min: {2}, Buffer Max: {3}\r\n",
                                      c.Enable, c.Codec.ToString(), c.MinJitterBuffer, c.MaxJitterBuffer);
            }
            return builder.ToString();
        }

        public override bool ContainsTheSameLiveContents(ConfigBlockLiveControl liveControlBlock)
        {
            ConfigBlockVoIP1LineVoiceFeatures block = liveControlBlock as ConfigBlockVoIP1LineVoiceFeatures;
            if (block != null )
            {
                bool contentsTheSame = true;
                // The float thresholds must match exactly, and unequal codec counts end the check
                // before any codecs are compared.
                if (block.VadEnable == this.VadEnable && block.VadThreshold == this.VadThreshold 
                    && block.Codecs.Count == this.Codecs.Count )
                {
                    
                    for (int i = 0; i < this.Codecs.Count; i++)
                    {
                        // Codecs are matched by index, so the same codecs in a different order
                        // count as different contents.
                        if (!block.Codecs[i].EqualsTo(this.Codecs[i]))
                        {
                            contentsTheSame = false;
                            break;
                        }
                    }
                }
                else
                {
                    contentsTheSame = false;
                }
                return contentsTheSame;
            }
            return false;
        }
    }
}
