/*
 * Turns one serialized config block inside a byte array into its typed live-control object. The
 * byte at the given offset selects which block class parses the bytes. The parsed block then
 * reports its own byte length, which is checked against the bytes remaining and used to compute a
 * CRC over the raw data. That CRC must equal the one carried in the block's GUID, and a second CRC
 * over the block re-serialized through ConvertBlockToBytes serves as a consistency check. Unknown
 * types, short buffers and CRC mismatches give null, while undersized arrays and index errors
 * during parsing raise ConfigBlockInvalidBytesException.
 */
using System;
using System.Linq;
using Teltetia.Network.Config;

namespace Teltetia.Network.LiveControl
{
    /// <summary>
    /// A factory class to generate a config block from a byte array
    /// </summary>
    public static class LiveControlBlockFactory
    {
        /// <summary>
        /// Generates the config block.
        /// </summary>
        /// <param name="bytes">An array of bytes for one config block</param>
        /// <param name="offset">Start of block being created</param>
        /// <returns>
        /// The config block or null if an invalid block is given
        /// </returns>
        public static ConfigBlockLiveControl GenerateLiveControlConfigBlock(byte[] bytes, int offset)
        {
            // Starts as null so that an unrecognized type byte, which no case assigns, falls
            // through every later check and is returned as null.
            ConfigBlockLiveControl liveCtrlBlock = null;

            // Only null arrays and arrays shorter than two bytes are rejected up front; whether
            // offset lies inside the array is not checked here.
            if (bytes != null && bytes.Length > 1)
            {
                try
                {
                    // Casting a byte to the enum never fails, so a value with no named member is
                    // not caught here but reaches the default case below.
                    ConfigBlockTypes blockTypeForConfig = (ConfigBlockTypes)bytes[offset];
                    // Each case hands the whole array and the offset to the constructor for that
                    // type; the CRC check further down covers the bytes from offset onward, type
                    // byte included.
                    switch (blockTypeForConfig)
                    {
                        // Fixed-point and floating-point variants of the same DSP function have
                        // separate type codes and separate classes, so both families are listed.
                        case ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPCompressorLimiter(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_CROSSOVER:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPCrossover(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_DELAY:
                            liveCtrlBlock = new ConfigBlockDSPDelay(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_DUCKER:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPDucker(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPRoomEQ(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS:
                            liveCtrlBlock = new ConfigBlockDSPIIRFilter(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPSpeakerEQ(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FEATUREENABLE:
                            liveCtrlBlock = new ConfigBlockDSPFeatureEnable(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                            liveCtrlBlock = new ConfigBlockDSPLevelTrim(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL:
                            liveCtrlBlock = new ConfigBlockDSPOutputLevel(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPCompressorLimiter(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPCompressorLimiterTesira(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPCrossover(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPDucker(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPRoomEQ(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ:
                            liveCtrlBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM:
                            liveCtrlBlock = new ConfigBlockDSPPromptTrim(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_OUTPUT_SENSITIVITY:
                            liveCtrlBlock = new ConfigBlockDSPOutputSensitivity(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                            liveCtrlBlock = new ConfigBlockDSPMicPreGain(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                            liveCtrlBlock = new ConfigBlockMicPhantomPower(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_VA_GAIN:
                            liveCtrlBlock = new ConfigBlockDSPTeltetiaAmplifierGain(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL:
                            liveCtrlBlock = new ConfigBlockFixedPointDSPPreambleLevel(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_ANC:
                            liveCtrlBlock = new ConfigBlockANC(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_VOX:
                            liveCtrlBlock = new ConfigBlockVox(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_DSP_AGC:
                            liveCtrlBlock = new ConfigBlockAGCDynamics(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE:
                            liveCtrlBlock = new ConfigBlockVoIP1LineVoiceFeatures(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES:
                            liveCtrlBlock = new ConfigBlockVoIP1LineTones(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL:
                            liveCtrlBlock = new ConfigBlockVoIP1LineCallFeatures(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE:
                            liveCtrlBlock = new ConfigBlockPOTS1GeneralLine(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoring(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoringBand(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoringScheduledTest(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoringManualTest(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoringV2ScheduledTest(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_MANUALTEST:
                            liveCtrlBlock = new ConfigBlockImpedanceMonitoringV2ManualTest(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_EOL:
                            liveCtrlBlock = new ConfigBlockEOL(bytes, offset);
                            break;
                        case ConfigBlockTypes.BLOCK_PLD_CHIRP:
                            liveCtrlBlock = new ConfigBlockPLDChirp(bytes, offset);
                            break;
                        default:
                            // An unknown type is logged rather than thrown, and the method then
                            // returns null.
                            NetworkServiceConsole.LogToConsole(typeof(LiveControlBlockFactory), "Unknown live control config block type: " + (ConfigBlockTypes)bytes[offset]);
                            break;
                    }
                }
                catch (IndexOutOfRangeException e)
                {
                    // Index errors raised while a block constructor reads past the end of the
                    // array are rethrown as ConfigBlockInvalidBytesException, with the type byte
                    // in the message and the original exception kept as inner.
                    throw new ConfigBlockInvalidBytesException(String.Format("The Live Control Config block type {0} is unkown or was unexpected.", bytes[offset]), e);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    // ArgumentOutOfRangeException from parsing is wrapped the same way, keeping
                    // the original as the inner exception.
                    throw new ConfigBlockInvalidBytesException(String.Format("The Live Control Config block type {0} is unkown or was unexpected.", bytes[offset]), e);
                }
            }
            else
            {
                // A null or one-byte array is treated as a caller error and throws, unlike an
                // unknown type or a bad CRC, which return null.
                throw new ConfigBlockInvalidBytesException("The byte Array passed into GenerateLiveControlConfigBlock was not a valid size.");
            }

            // Length and CRC checks run only for a recognized block type.
            if (liveCtrlBlock != null)
            {
                // The block's reported length must fit in the bytes left after offset. For a
                // 40-byte array with offset 10 and a block reporting 24 bytes, 30 ≥ 24 passes; a
                // block reporting 32 bytes would fail and be dropped.
                if (bytes.Length - offset >= liveCtrlBlock.GetByteLength())
                {
                    // Computes the CRC over exactly the reported length starting at offset, so any
                    // trailing bytes beyond the block do not affect the result.
                    UInt32 crc = ConfigBlockBase.ComputeCRCForConfigBlock(bytes, offset, liveCtrlBlock.GetByteLength());
                    
                    // The stored CRC comes from the block's GUID as parsed from the same bytes; a
                    // mismatch means the raw data and its checksum disagree.
                    if (crc != liveCtrlBlock.GUID.CRC)
                    {
                        NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "CRC failed on block: Stored 0x" + liveCtrlBlock.GUID.CRC.ToString("x8") + " vs Computed 0x" + crc.ToString("x8"));
                        NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), liveCtrlBlock.ToString());
                        // A block whose CRC does not match is discarded after its contents are
                        // logged, so the caller receives null.
                        liveCtrlBlock = null;
                    }
                    else
                    {
                        // Re-serializes the parsed block into a scratch buffer of its reported
                        // length to check that parsing and ConvertBlockToBytes agree.
                        byte[] bytesTemp = new byte[liveCtrlBlock.GetByteLength()];

                        liveCtrlBlock.ConvertBlockToBytes(bytesTemp, 0);
                        UInt32 recomputedCRC = ConfigBlockBase.ComputeCRCForConfigBlock(bytesTemp, 0, bytesTemp.Length);
                        // A round-trip mismatch is only logged; the block is kept and still
                        // returned.
                        if (recomputedCRC != crc)
                        {
                            NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "CRC failed on block once converted to bytes: Stored 0x" + liveCtrlBlock.GUID.CRC.ToString("x8") + " vs Computed 0x" + crc.ToString("x8") + " vs Recomputed 0x" + recomputedCRC.ToString("x8"));
                            NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), liveCtrlBlock.ToString());
                        }
                    }
                }
                else
                {
                    // Taken when the array ends before the block's reported length; the shortfall
                    // is logged with both sizes before the block is dropped.
                    int reportedSize = liveCtrlBlock.GetByteLength();
                    NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "Length of Block is BAD!!! (Actual: " + (bytes.Length - offset).ToString() + " vs Supposed:" + reportedSize.ToString() + "): " + liveCtrlBlock.ToString());

                    //Drop the block if it is not large enough.
                    //NOTE: Valid blocks can be bigger than what is being reported so only throw this when block is actually not large enough
                    liveCtrlBlock = null;
                }
            }

            // Returns null for an unknown type, a short buffer or a stored CRC mismatch; a
            // returned block has passed the length and stored CRC checks, though the round-trip
            // check may have failed, since it only logs.
            return liveCtrlBlock;
        }

    }
}
