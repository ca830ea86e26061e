/*
 * Turns a serialized configuration block back into an object. The type byte at the given offset
 * selects which ConfigBlockBase subclass parses the bytes. The result is then checked against the
 * array's remaining length and against the CRC stored in its header. A block failing either check
 * is logged through NetworkServiceConsole and dropped by returning null. A null or too-short
 * array, an unknown type byte, or an index or argument range error during parsing raises an
 * exception instead. After a good CRC check, the block is written back to bytes and its CRC
 * recomputed, so a subclass whose serialization differs from what it read gets logged.
 */
namespace Teltetia.Network.Config
{
    using System;
    using Devices;

    using Framework;

    /// <summary>
    /// Has no fields. Each call works only on the array it is given and the block it builds.
    /// </summary>
    public static class ConfigBlockFactory
    {



        #region Methods

        /// <summary>
        /// Returns the parsed block, or null when the length or CRC check fails, so callers must
        /// handle null as well as exceptions. The offset points at the block's type byte, and the
        /// array may go on past this block. Only bytes.Length - offset is used as an upper bound,
        /// so trailing data belonging to later blocks does not cause a failure.
        /// </summary>
        public static ConfigBlockBase GenerateConfigBlock(byte[] bytes, int offset)
        {
            // Stays null only until a case assigns it. Every path out of the switch either assigns
            // a new block or throws.
            ConfigBlockBase generatedConfigBlock = null;

            // Get the configblock type from the byte array.
            // then create it
            // for now, just panic if its unexpected.
            if(bytes != null && bytes.Length > 1)
            {
                // Only IndexOutOfRangeException and ArgumentOutOfRangeException (and types derived
                // from them) raised during parsing become ConfigBlockInvalidBytesException. Other
                // exception types leave the method as they are.
                try
                {
                    // The block type is the single byte at offset. Casting a byte to an enum never
                    // throws, even for values the enum does not define, so such bytes reach
                    // default.
                    switch ((ConfigBlockTypes)bytes[offset])
                    {
                        // Every case passes the whole array and this block's offset. A subclass
                        // that chains to ConfigBlockBase's byte constructor therefore reads its
                        // header starting at the type byte.
                        case ConfigBlockTypes.BLOCK_ROOTCONFIG:
                            generatedConfigBlock = new ConfigBlockRoot(bytes, offset);
                            break;

                        // Each list block type has its own subclass. A new block type needs both a
                        // ConfigBlockTypes member and a case in this switch, or its bytes hit the
                        // default exception.
                        case ConfigBlockTypes.BLOCK_BGM_LIST:
                            generatedConfigBlock = new ConfigBlockBGMList(bytes, offset);
                            break;

						case ConfigBlockTypes.BLOCK_GROUP_DEFN:
							generatedConfigBlock = new ConfigBlockGroupDefinition(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_AUDIA_BACKGROUND_INPUT:
							generatedConfigBlock = new ConfigBlockAudiaBackgroundInput(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_SYSTEM_PASSWORD:
							generatedConfigBlock = new ConfigBlockSystemPassword(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_MSGSERVER_LIST:
                            generatedConfigBlock = new ConfigBlockMSGServerList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGECODE_AUDIOFILE_LIST:
                            generatedConfigBlock = new ConfigBlockPageCodeAudioFileList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGECODE_WORLDZONE_LIST:
                            generatedConfigBlock = new ConfigBlockPageCodeWorldZoneList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_REMOTEWORLD:
                            generatedConfigBlock = new ConfigBlockRemoteWorld(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGE_ACTIVE_RELAYS:
                            generatedConfigBlock = new ConfigBlockPageActiveRelays(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_WORLD_DEVICE_LIST:
                            generatedConfigBlock = new ConfigBlockWorldDeviceList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ZONE_DEVICE_LIST:
                            generatedConfigBlock = new ConfigBlockZoneDeviceList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ZONEDEF_LIST:
                            generatedConfigBlock = new ConfigBlockZoneDefinitionList(bytes, offset);
                            break;

                        // Device-level blocks. Each parses the bytes from the same offset as the
                        // type byte.
                        case ConfigBlockTypes.BLOCK_MS1:
                            generatedConfigBlock = new ConfigBlockMS1(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_VI8:
                            generatedConfigBlock = new ConfigBlockVI8(bytes, offset);
                            break;

                        // BLOCK_PX6 is parsed by ConfigBlockxS4, and BLOCK_PX12 further down by
                        // ConfigBlockxS10, so for these two the class name does not follow the
                        // type name.
                        case ConfigBlockTypes.BLOCK_PX6:
                            generatedConfigBlock = new ConfigBlockxS4(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_WR1:
                            generatedConfigBlock = new ConfigBlockWR1(bytes, offset);
                            break;

                        // Bundle blocks are parsed like any other case here. This method does not
                        // iterate over any nested blocks itself.
                        case ConfigBlockTypes.BLOCK_BUNDLE:
                            generatedConfigBlock = new ConfigBlockBundle(bytes, offset);
                            break;

                        // Input and output channel blocks, followed by per-channel audio settings,
                        // all parsed from this block's offset.
                        case ConfigBlockTypes.BLOCK_INCHAN_BASIC:
                            generatedConfigBlock = new ConfigBlockInputChannel(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_OUTCHAN_BASIC:
                            generatedConfigBlock = new ConfigBlockOutputChannel(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PREAMBLE_LEVEL:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPPreambleLevel(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_RAWAUDIO:
                            generatedConfigBlock = new ConfigBlockRawAudio(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_AUDIOFILE:
                            generatedConfigBlock = new ConfigBlockAudioFile(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_MIC_PHANTOM:
                            generatedConfigBlock = new ConfigBlockMicPhantomPower(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_OUTPUT_SENSITIVITY:
                            generatedConfigBlock = new ConfigBlockDSPOutputSensitivity(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_MICPRE_GAIN:
                            generatedConfigBlock = new ConfigBlockDSPMicPreGain(bytes, offset);
                            break;

                        // Fixed-point DSP functions have separate block types and classes from
                        // their floating-point counterparts further down, such as
                        // BLOCK_DSP_COMPLIM here and BLOCK_DSP_FLOAT_COMPLIM. A block is decoded
                        // in the format its type byte names.
                        case ConfigBlockTypes.BLOCK_DSP_COMPLIM:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPCompressorLimiter(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_CROSSOVER:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPCrossover(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_DELAY:
                            generatedConfigBlock = new ConfigBlockDSPDelay(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_DUCKER:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPDucker(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS:
                            generatedConfigBlock = new ConfigBlockDSPIIRFilter(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_ROOMEQ:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPRoomEQ(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ:
                            generatedConfigBlock = new ConfigBlockFixedPointDSPSpeakerEQ(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FEATUREENABLE:
                            generatedConfigBlock = new ConfigBlockDSPFeatureEnable(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_LEVELTRIM:
                            generatedConfigBlock = new ConfigBlockDSPLevelTrim(bytes, offset);
                            break;

						case ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL:
							generatedConfigBlock = new ConfigBlockDSPOutputLevel(bytes, offset);
							break;

						// Page code, preamble and emergency threshold blocks. Each type byte maps
						// to exactly one current class.
						case ConfigBlockTypes.BLOCK_PAGECODE_BASIC:
                            generatedConfigBlock = new ConfigBlockPageCode(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PREAMBLE_MAP:
                            generatedConfigBlock = new ConfigBlockPreambleMap(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERGENCY_PRIORITY_THRESHOLD:
                            generatedConfigBlock = new ConfigBlockEmergencyPagingPriorityThreshold(bytes, offset);
                            break;

                        // Control and event blocks. The older control handle, input and output
                        // layouts are listed under their own deprecated type bytes below.
                        case ConfigBlockTypes.BLOCK_CONTROL_HANDLE:
                            generatedConfigBlock = new ConfigBlockControlHandle(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_INPUT:
                            generatedConfigBlock = new ConfigBlockControlInput(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_OUTPUT:
                            generatedConfigBlock = new ConfigBlockControlOutput(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGING_ACTIVITY_OUTPUT_EVENT:
                            generatedConfigBlock = new ConfigBlockPagingActivityOutputEvent(bytes, offset);
                            break;

						case ConfigBlockTypes.BLOCK_ZONE_STATE_INPUT_EVENT:
							generatedConfigBlock = new ConfigBlockZoneStateInputEvent(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT:
                            generatedConfigBlock = new ConfigBlockEmergencyIndicatorOutputEvents(bytes, offset);
                            break;

						case ConfigBlockTypes.BLOCK_EMERGENCY_MESSAGES_OUTPUT_EVENT:
							generatedConfigBlock = new ConfigBlockEmergencyMessageOutputEvent(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_INCHAN_USER:
                            generatedConfigBlock = new ConfigBlockChannelUserInput(bytes, offset);
                            break;

                        // Emergency zone and device lists. Older emergency zone definition layouts
                        // are mapped to the LegacyV11 and LegacyV12 classes further down.
                        case ConfigBlockTypes.BLOCK_EMERG_ZONEDEF_LIST:
                            generatedConfigBlock = new ConfigBlockEmergencyZoneDefinitionList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERG_ZONE_DEVICE_LIST:
                            generatedConfigBlock = new ConfigBlockEmergencyZoneDeviceList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERG_DEVICE_LIST:
                            generatedConfigBlock = new ConfigBlockEmergencyDeviceList(bytes, offset);
                            break;

                        // LSI inputs, outputs, virtual inputs and remote interface blocks. The
                        // remote interface has a LegacyV16 counterpart below, under a separate
                        // type byte.
                        case ConfigBlockTypes.BLOCK_LSI_INPUTS:
                            generatedConfigBlock = new ConfigBlockLSIInputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_LSI_OUTPUTS:
                            generatedConfigBlock = new ConfigBlockLSIOutputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_VIRTUAL_INPUTS:
                            generatedConfigBlock = new ConfigBlockLSIVirtualInputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_LSI16_REMOTE_INTERFACE:
                            generatedConfigBlock = new ConfigBlockLSIRemoteInterface(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DEVICE_FEATURES:
                            generatedConfigBlock = new ConfigBlockDeviceFeatures(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_WORLD_FEATURES:
                            generatedConfigBlock = new ConfigBlockWorldFeatures(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_IM16_INPUTS:
                            generatedConfigBlock = new ConfigBlockIM16Inputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_VI8_INPUTS:
                            generatedConfigBlock = new ConfigBlockVI8Inputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_VOX:
                            generatedConfigBlock = new ConfigBlockVox(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_AGC:
                            generatedConfigBlock = new ConfigBlockAGCDynamics(bytes, offset);
                            break;

                        // Identification and system-limit blocks, each with its own subclass.
                        case ConfigBlockTypes.BLOCK_60849:
                            generatedConfigBlock = new ConfigBlock60849(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DESCRIPTION:
                            generatedConfigBlock = new ConfigBlockDescription(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_IPADDRESS:
                            generatedConfigBlock = new ConfigBlockIPAddress(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_TIMEOUT:
                            generatedConfigBlock = new ConfigBlockTimeOut(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DEVTABLESIZE:
                            generatedConfigBlock = new ConfigBlockDeviceTableSize(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_LSI16e_INDICATOR_GROUPS:
                            generatedConfigBlock = new ConfigBlockLSI16eIndicatorGroups(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGE_LIMIT:
                            generatedConfigBlock = new ConfigBlockPageLimit(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERG_MESSAGE:
                            generatedConfigBlock = new ConfigBlockEmergencyMessage(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERG_MASTER:
                            generatedConfigBlock = new ConfigBlockEmergencyMaster(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ADJACENT_EPS:
                            generatedConfigBlock = new ConfigBlockAdjacentEmergencyPagingStations(bytes, offset);
                            break;

                        // Floating-point DSP blocks. BLOCK_DSP_FLOAT_COMPLIM_TESIRA is a separate
                        // type from BLOCK_DSP_FLOAT_COMPLIM and gets its own class.
                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPCompressorLimiter(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPCompressorLimiterTesira(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPCrossover(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPDucker(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPRoomEQ(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ:
                            generatedConfigBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_POWERAMP:
                            generatedConfigBlock = new ConfigBlockPowerAmplifier(bytes, offset);
                            break;

						// BLOCK_DSP_VA_GAIN is parsed by ConfigBlockDSPTeltetiaAmplifierGain, so
						// the class name does not follow the type name here either.
						case ConfigBlockTypes.BLOCK_DSP_VA_GAIN:
							generatedConfigBlock = new ConfigBlockDSPTeltetiaAmplifierGain(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_TELTETIA_AMP:
							generatedConfigBlock = new ConfigBlockTeltetiaAmplifier(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_PINS:
                            generatedConfigBlock = new ConfigBlockPins(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ANC:
                            generatedConfigBlock = new ConfigBlockANC(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ANC_MONITORING_DEFN:
                            generatedConfigBlock = new ConfigBlockANCMonitoringDefinition(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_MIXER:
                            generatedConfigBlock = new ConfigBlockDSPMixer(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DSP_ROUTER:
                            generatedConfigBlock = new ConfigBlockDSPRouter(bytes, offset);
                            break;

						case ConfigBlockTypes.BLOCK_PAGING_STATION_AUX_PORT:
							generatedConfigBlock = new ConfigBlockPagingStationAuxPort(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_SYSTEM_MUTE_TEXT:
							generatedConfigBlock = new ConfigBlockSystemMuteText(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_GPIO1:
							generatedConfigBlock = new ConfigBlockGPIO1(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_PX12:
							generatedConfigBlock = new ConfigBlockxS10(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_DSP_PROMPTTRIM:
							generatedConfigBlock = new ConfigBlockDSPPromptTrim(bytes, offset);
							break;

						// Telephony blocks. Card, line and per-line feature settings are separate
						// block types.
						case ConfigBlockTypes.BLOCK_TELCO_DEVICE:
							generatedConfigBlock = new ConfigBlockTelcoDevice(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOIP1_CARD:
							generatedConfigBlock = new ConfigBlockVoIP1Card(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOIP1_LINE:
							generatedConfigBlock = new ConfigBlockVoIP1Line(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOIP1_LINE_VOICE:
							generatedConfigBlock = new ConfigBlockVoIP1LineVoiceFeatures(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOIP1_LINE_TONES:
							generatedConfigBlock = new ConfigBlockVoIP1LineTones(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOIP1_LINE_CALL:
							generatedConfigBlock = new ConfigBlockVoIP1LineCallFeatures(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_CALL_ACTION_LIST:
							generatedConfigBlock = new ConfigBlockCallActionList(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VOICE_PROMPT_LIST:
							generatedConfigBlock = new ConfigBlockVoicePromptList(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_POTS1_LINE:
							generatedConfigBlock = new ConfigBlockPOTS1Line(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_POTS1_GENERAL_LINE:
							generatedConfigBlock = new ConfigBlockPOTS1GeneralLine(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_PAGING_INPUT:
							generatedConfigBlock = new ConfigBlockPagingInput(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_CONTACTCLOSURE:
							generatedConfigBlock = new ConfigBlockContactClosure(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_ACTIVE_AUDIOFILES:
							generatedConfigBlock = new ConfigBlockActiveAudioFiles(bytes, offset);
							break;

						// Impedance monitoring has both original and V2 test block types. Each is
						// parsed by its own class, so the type byte alone decides which layout is
						// read.
						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoring(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoringBand(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoringScheduledTest(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_MANUALTEST:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoringManualTest(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoringV2ScheduledTest(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_MANUALTEST:
							generatedConfigBlock = new ConfigBlockImpedanceMonitoringV2ManualTest(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_VI6:
							generatedConfigBlock = new ConfigBlockVI6(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_EOL:
							generatedConfigBlock = new ConfigBlockEOL(bytes, offset);
							break;

						case ConfigBlockTypes.BLOCK_EMERG_SUBSYSTEM_MAC:
							generatedConfigBlock = new ConfigBlockEmergencySubsystemMACAddress(bytes, offset);
							break;

						//////////////Deprecated Blocks//////////////
						case ConfigBlockTypes.BLOCK_DEPRECATED_EMERG_ZONEDEF_LIST:
                            generatedConfigBlock = new ConfigBlockEmergencyZoneDefinitionListLegacyV11(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DEPRECATED_LSI_INPUTS:
                            generatedConfigBlock = new ConfigBlockLegacyLSIInputs(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DEPRECATED_EDS_INPUT_ZONES:
                            generatedConfigBlock = new ConfigBlockLegacyEDSInputZones(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED:
                            generatedConfigBlock = new ConfigBlockLegacyZoneDefinitionList(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_DEPRECATED_V12_EMERG_ZONEDEF_LIST:
                            generatedConfigBlock = new ConfigBlockEmergencyZoneDefinitionListLegacyV12(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_HANDLE_DEPRECATEDV12:
                            generatedConfigBlock = new ConfigBlockControlHandleLegacyV12(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_IO_SPECIFICS_DEPRECATED13:
                            generatedConfigBlock = new ConfigBlockControlIOSpecificsLegacyV13(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_INPUT_DEPRECATED13:
                            generatedConfigBlock = new ConfigBlockControlInputLegacyV13(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_CONTROL_OUTPUT_DEPRECATED13:
                            generatedConfigBlock = new ConfigBlockControlOutputLegacyV13(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_INCHAN_USER_DEPRECATED13:
                            generatedConfigBlock = new ConfigBlockInputChannelUserLegacyV13(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PAGECODE_BASIC_DEPRECATED14:
                            generatedConfigBlock = new ConfigBlockPageCodeLegacyV14(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_AM600_DEPRECATED141:
                            generatedConfigBlock = new ConfigBlockAM600LegacyV141(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ZONEDEF_LIST_DEPRECATED15:
                            generatedConfigBlock = new ConfigBlockZoneDefinitionListLegacy15(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PREAMBLE_MAP_DEPRECATED15:
                            generatedConfigBlock = new ConfigBlockPreambleMapLegacyV15(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_PINS_DEPRECATEDV15:
                            generatedConfigBlock = new ConfigBlockPinsLegacy15(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_RAWAUDIO_DEPRECATED15:
                            generatedConfigBlock = new ConfigBlockRawAudioLegacy15(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_VI6_DEPRECATED:
                            generatedConfigBlock = new ConfigBlockVI6Legacy15(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16:
                            // Unlike the other cases, this and the BLOCK_60849_DEPRECATED16 case
                            // also pass the block type to the constructor.
                            generatedConfigBlock = new ConfigBlockEmergencyIndicatorOutputEventsLegacyV16(bytes, offset, ConfigBlockTypes.BLOCK_EMERGENCY_INDICATOR_OUTPUT_EVENT_DEPRECATED16);
                            break;

                        case ConfigBlockTypes.BLOCK_60849_DEPRECATED16:
                            generatedConfigBlock = new ConfigBlock60849Legacy16(bytes, offset, ConfigBlockTypes.BLOCK_60849_DEPRECATED16);
                            break;

                        case ConfigBlockTypes.BLOCK_DEPRECATED_V16_LSI16_REMOTE_INTERFACE:
                            generatedConfigBlock = new ConfigBlockLSIRemoteInterfaceLegacyV16(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ELD_COUNT_DEPRECATED16:
                            generatedConfigBlock = new ConfigBlockEndOfLineDeviceCountLegacyV16(bytes, offset);
                            break;

                        case ConfigBlockTypes.BLOCK_ELD_LOCATIONS_DEPRECATED16:
                            generatedConfigBlock = new ConfigBlockELDLocationsLegacyV16(bytes, offset);
                            break;

                        // {0} with a byte argument formats in decimal, so a type byte of 0x1F
                        // shows as 31 in the message.
                        default:
                            throw new ConfigBlockUnknownTypeException(
                                String.Format("The Config block type {0} is unknown or was unexpected.", bytes[offset]));
                    }
                }
                catch (IndexOutOfRangeException e)
                {
                    // Keeps the original exception as the inner exception. The message is the same
                    // unknown-type text even though the cause is a failed read during parsing.
                    throw new ConfigBlockInvalidBytesException(
                        String.Format("The Config block type {0} is unknown or was unexpected.", bytes[offset]), e);
                }
                catch (ArgumentOutOfRangeException e)
                {
                    // Same wrapping as above, for range errors raised as
                    // ArgumentOutOfRangeException.
                    throw new ConfigBlockInvalidBytesException(
                        String.Format("The Config block type {0} is unkown or was unexpected.", bytes[offset]), e);
                }
            }
            else
            {
                // Reached for a null array or one of length 0 or 1, before any type byte is read.
                throw new ConfigBlockInvalidBytesException(
                    "The byte Array passed into GenerateConfigBlock was not a valid size.");
            }

            if (generatedConfigBlock != null)
            {

                // The array must hold the whole block from offset. For example, with 100 bytes,
                // offset 40 and a block length of 80, only 60 bytes remain, so the block is logged
                // and dropped.
                if ((bytes.Length - offset) >= generatedConfigBlock.GetByteLength())
                {
                    // Check the CRC of the generated block
                    uint computedCRC = ConfigBlockBase.ComputeCRCForConfigBlock(bytes, offset, generatedConfigBlock.GetByteLength());

                    // ComputeCRCForConfigBlock skips the header constant, so this compares the
                    // stored CRC against the block's body only.
                    if (computedCRC != generatedConfigBlock.GUID.CRC)
                    {
                        // x8 prints eight lowercase hex digits, so a CRC of 0xABCD is logged as
                        // 0x0000abcd.
                        NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "CRC failed on block: Stored 0x" + generatedConfigBlock.GUID.CRC.ToString("x8") + " vs Computed 0x" + computedCRC.ToString("x8"));
                        NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), generatedConfigBlock.ToString());
                        // A CRC mismatch returns null rather than throwing, so the caller sees the
                        // failure only as a null result and the log.
                        generatedConfigBlock = null;
                    }
                    else
                    {
                        // Re-serializes the parsed block into a fresh array at offset 0. This
                        // shows whether the subclass writes back the same body bytes it read.
                        byte[] testBytes = new byte[generatedConfigBlock.GetByteLength()];
                        generatedConfigBlock.ConvertBlockToBytes(testBytes, 0);
                        // Matches computedCRC only when the body written back is byte-for-byte the
                        // body received.
                        uint recomputedCRC = ConfigBlockBase.ComputeCRCForConfigBlock(testBytes, 0, testBytes.Length);

                        // A round-trip mismatch is only logged. The block is still returned as
                        // parsed.
                        if (recomputedCRC != computedCRC)
                        {
                            NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "CRC failed on block once converted to bytes: Stored 0x" + generatedConfigBlock.GUID.CRC.ToString("x8") + " vs Computed 0x" + computedCRC.ToString("x8") + " vs Recomputed 0x" + recomputedCRC.ToString("x8"));
                            NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), generatedConfigBlock.ToString());
                        }

                    }
                }
                else
                {
                    // The length that failed the check comes from the parsed block itself, while
                    // the actual length is what remains in the array after offset.
                    int receivedblockLen = generatedConfigBlock.GetByteLength();
                    NetworkServiceConsole.LogToConsole(typeof(ConfigBlockFactory), "Length of Block is BAD!!! (Actual: " + (bytes.Length - offset) + " vs Supposed:" + receivedblockLen + "): " + generatedConfigBlock.ToString());
                    // A block too long for the array is dropped after logging, with no exception.
                    generatedConfigBlock = null;
                }
            }

            // Non-null only when the length and CRC checks passed.
            return generatedConfigBlock;
        }

        #endregion
    }
}
