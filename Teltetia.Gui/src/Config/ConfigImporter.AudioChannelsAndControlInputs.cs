/*
 * Copies settings from parsed configuration blocks onto in-memory audio input channels, audio
 * output channels and control inputs. Each method walks the GUID list of a root block and branches
 * on the block type. It fetches the block through GetConfigBlock, keeps only blocks whose channel
 * or item number matches the target, copies the fields across and calls MarkAsProcessed. Blocks
 * are visited in the root's GUID order, so when two blocks write the same channel property, the
 * later block's values stand. Zone ids and control handles are resolved against the World held by
 * the extraction, and zones are created when absent.
 */
namespace Teltetia.Gui.Config
{
    using System;
    using System.Diagnostics;
    using System.Linq;
    using System.Windows.Forms;
    using Teltetia.BinaryUtils;
    using Teltetia.Core;
    using Teltetia.Core.Xml;
    using Teltetia.Devices;
    using Teltetia.Devices.DspStructures;
    using Teltetia.Network.Config;
    using Teltetia.Network.NetworkInterface;

    public partial class ConfigImporter
    {
        /// <summary>
        /// Fills one input channel by scanning every GUID under the root and matching first on
        /// block type, then on the block's Channel against channel.ChannelNumber. Blocks that
        /// belong to other channels are fetched but not marked as processed, so another channel's
        /// pass can still claim them.
        /// </summary>
        private void ProcessAudioInputChannel(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, DeviceAudioInputChannel channel, byte channelId)
        {
            // The order of GUIDs decides which block wins when two block types write the same
            // property, such as room EQ and IIR filter blocks that both fill BiquadEqs.
            foreach (var guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_INCHAN_BASIC)
                {
                    // The as cast gives null when the fetched block is not of the expected class,
                    // and the null check then skips the block without marking it.
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockInputChannel;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        channel.Name = block.Name;
                        channel.Description = block.Description;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_MICPRE_GAIN)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPMicPreGain;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // The mic preamp block's Gain becomes the channel's input gain trim.
                        channel.InputGainTrim = block.Gain;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_LEVELTRIM)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPLevelTrim;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // On input channels the level-trim block sets FinalLevelTrim. On output
                        // channels the same block type sets PostDynamicsLevelTrim instead.
                        channel.FinalLevelTrim = block.Trim;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_ROOMEQ)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPRoomEQ;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // Entries are copied by position: EqList entry i lands on BiquadEqs[i].
                        // BiquadEqs must therefore have at least as many slots as the list has
                        // entries, and slots beyond the list keep their earlier values. For
                        // example, a list of 3 fills slots 0 to 2 only.
                        var biquadEqIndex = 0;
                        foreach (var biquadEq in block.EqList)
                        {
                            channel.BiquadEqs[biquadEqIndex].IsActive = biquadEq.IsActive;
                            channel.BiquadEqs[biquadEqIndex].Frequency = biquadEq.Frequency;
                            channel.BiquadEqs[biquadEqIndex].Gain = biquadEq.Gain;
                            channel.BiquadEqs[biquadEqIndex].Order = biquadEq.Order;
                            channel.BiquadEqs[biquadEqIndex].Type = biquadEq.Type;
                            channel.BiquadEqs[biquadEqIndex].Q = biquadEq.Q;
                            biquadEqIndex++;
                        }

                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS)
                {
                    // IIR filter blocks write the same BiquadEqs slots as room EQ blocks. If a
                    // channel has both, the one later in GUID order overwrites the slots they
                    // share.
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPIIRFilter;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        var biquadEqIndex = 0;
                        foreach (var biquadEq in block.EqList)
                        {
                            channel.BiquadEqs[biquadEqIndex].IsActive = biquadEq.IsActive;
                            channel.BiquadEqs[biquadEqIndex].Frequency = biquadEq.Frequency;
                            channel.BiquadEqs[biquadEqIndex].Gain = biquadEq.Gain;
                            channel.BiquadEqs[biquadEqIndex].Order = biquadEq.Order;
                            channel.BiquadEqs[biquadEqIndex].Type = biquadEq.Type;
                            channel.BiquadEqs[biquadEqIndex].Q = biquadEq.Q;
                            biquadEqIndex++;
                        }

                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_COMPLIM)
                {
                    // On inputs only the fixed-point compressor/limiter class is accepted. A block
                    // of this type but another class casts to null and is skipped.
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPCompressorLimiter;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        channel.CompLimiterAttack = block.Attack;
                        channel.CompLimiterEnabled = block.Enabled;
                        channel.CompLimiterRatio = block.Ratio;
                        channel.CompLimiterRelease = block.Release;
                        channel.CompLimiterSoftKnee = block.SoftKnee;
                        channel.CompLimiterThreshold = block.Threshold;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_VOX)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockVox;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // Vox settings go to the channel's Vox object. The threshold and both
                        // debouncer delays are taken from the block's GUI-prefixed properties.
                        channel.Vox.PeakEnabled = block.PeakEnabled;
                        channel.Vox.DetectorAttack = block.DetectorAttack;
                        channel.Vox.DetectorRelease = block.DetectorRelease;
                        channel.Vox.HoldAttack = block.HoldAttack;
                        channel.Vox.HoldRelease = block.HoldRelease;
                        channel.Vox.Threshold = block.GUIThreshold;
                        channel.Vox.DebouncerDelayOff = block.GUIDebouncerDelayOff;
                        channel.Vox.DebouncerDelayOn = block.GUIDebouncerDelayOn;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_AGC)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockAGCDynamics;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // The enabled flag is stored on the channel itself, while the other AGC
                        // settings go onto its AGCDynamics object.
                        channel.AGCDynamicsEnabled = block.Enabled;
                        channel.AGCDynamics.ThresholddBFullScale = block.ThresholddBFullScale;
                        channel.AGCDynamics.NoiseFloorSensitivitydB = block.NoiseFloorSensitivitydB;
                        channel.AGCDynamics.TargetLeveldBFullScale = block.TargetLeveldBFullScale;
                        channel.AGCDynamics.HoldTimeSamples = block.HoldTimeSamples;
                        channel.AGCDynamics.MaximumRateSamples = block.MaximumRateSamples;
                        channel.AGCDynamics.MaximumGainChangedB = block.MaximumGainChangedB;
                        channel.AGCDynamics.MaximumGainChangedBNegative = block.MaximumGainChangedBNegative;
                        channel.AGCDynamics.LimiterThresholdLinear = block.LimiterThresholdLinear;
                        channel.AGCDynamics.LimiterEnable = block.LimiterEnable;
                        channel.AGCDynamics.VoicingSwitch = block.VoicingSwitch;
                        channel.AGCDynamics.NoiseFloorMinimumdBFullScale = block.NoiseFloorMinimumdBFullScale;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_MIC_PHANTOM)
                {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockMicPhantomPower;
                    if (block != null && block.Channel == channel.ChannelNumber)
                    {
                        // The phantom power setting from the block is copied straight onto the
                        // channel.
                        channel.PhantomPower = block.PhantomPower;
                        MarkAsProcessed(block);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one output channel in the same way. Several block types come in fixed-point and
        /// floating-point forms; each form is cast to its own class and then handled through a
        /// shared base type, so one copying path serves both forms.
        /// </summary>
        private void ProcessAudioOutputChannel(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, DeviceAudioOutputChannel channel, byte channelId)
        {
            // The world is needed to turn zone ids from the basic block into zone objects,
            // creating them when they do not exist yet.
            var world = worldConfigExtraction.World;
            foreach (var guid in rootBlock.GUIDs) {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_OUTCHAN_BASIC) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockOutputChannel;
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        channel.Name = block.Name;
                        channel.Description = block.Description;
                        // The zone id from the block is resolved against the world, and a zone is
                        // created for it when none exists.
                        channel.Zone = this.GetZoneReferenceCreatingIfNecessary(world, block.Zone);
                        // The emergency zone is assigned only when its id is above
                        // world.MaxZoneId; otherwise channel.EmergencyZone keeps its prior value.
                        // With MaxZoneId 100, an id of 101 is resolved or created, while an id of
                        // 5 changes nothing.
                        if (block.EmergencyZone > world.MaxZoneId) {
                            channel.EmergencyZone = this.GetEmergencyZoneReferenceCreatingIfNecessary(world, block.EmergencyZone);
                        }

                        channel.PerformANC = block.PerformANC;
                        channel.ReactivateWhenFaultInputClears = block.ReactivateWhenFaultInputClears;
                        channel.MuteWhileFaultActive = block.MuteWhileFaultActive;
                        channel.OutputChannelType = block.OutputChannelType;
                        channel.ClusterElement = block.ClusterElement;
                        channel.LocalCobraNetInputEnabled = block.CobranetInputEnabled;
                        channel.FaultInputActiveHigh = block.FaultInputActiveHigh;
                        
                        // The ground-fault alarm flag is stored on the hardware device, per
                        // channel number, and only when that device is a SmallAmplifier. For any
                        // other device the block's value is not applied.
                        var hwDevice = channel.HardwareDevice as SmallAmplifier;
                        if (hwDevice != null) {
                            hwDevice.SetChannelGroundFaultTriggersAlarm(channel.ChannelNumber, block.GroundFaultTriggersAlarm);
                        }

                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_DUCKER || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER) {
                    // The block starts as null so that a failed cast falls through to the null
                    // check below and is skipped.
                    ConfigBlockDSPDuckerBase block = null;
                    if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_DUCKER) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPDucker;
                    }
                    else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_DUCKER) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFloatingPointDSPDucker;
                    }

                    // Fixed-point and floating-point duckers share the same three channel
                    // properties, so whichever matching block comes last in GUID order sets them.
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        channel.DuckerAttack = block.Attack;
                        channel.DuckerDepth = block.Depth;
                        channel.DuckerRelease = block.Release;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_ROOMEQ || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS|| guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ) {
                    // Three block types feed RoomEqs: fixed-point room EQ, floating-point room EQ
                    // and the IIR filter. Each is cast to its own class.
                    ConfigBlockDSPRoomEQBase block = null;

                    if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_ROOMEQ) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPRoomEQ;
                    }
                    else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_ROOMEQ) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFloatingPointDSPRoomEQ;
                    }
                    else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FILTER_IIR_SS)
                    {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPIIRFilter;
                    }

                    if (block != null && block.Channel == channel.ChannelNumber) {
                        // Copied by position into RoomEqs[i], so RoomEqs needs at least as many
                        // slots as EqList has entries. A later matching block overwrites earlier
                        // entries at the same indices.
                        var biquadEqIndex = 0;
                        foreach (var biquadEq in block.EqList) {
                            channel.RoomEqs[biquadEqIndex].IsActive = biquadEq.IsActive;
                            channel.RoomEqs[biquadEqIndex].Frequency = biquadEq.Frequency;
                            channel.RoomEqs[biquadEqIndex].Gain = biquadEq.Gain;
                            channel.RoomEqs[biquadEqIndex].Order = biquadEq.Order;
                            channel.RoomEqs[biquadEqIndex].Type = biquadEq.Type;
                            channel.RoomEqs[biquadEqIndex].Q = biquadEq.Q;
                            biquadEqIndex++;
                        }

                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ) {
                    // Speaker EQ follows the same positional copy into SpeakerEqs, with its own
                    // fixed-point and floating-point classes.
                    ConfigBlockDSPSpeakerEQBase block = null;
                    if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_SPEAKEREQ) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPSpeakerEQ;
                    }
                    else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_SPEAKEREQ) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFloatingPointDSPSpeakerEQ;
                    }

                    if (block != null && block.Channel == channel.ChannelNumber) {
                        var biquadEqIndex = 0;
                        foreach (var biquadEq in block.EqList) {
                            channel.SpeakerEqs[biquadEqIndex].IsActive = biquadEq.IsActive;
                            channel.SpeakerEqs[biquadEqIndex].Frequency = biquadEq.Frequency;
                            channel.SpeakerEqs[biquadEqIndex].Gain = biquadEq.Gain;
                            channel.SpeakerEqs[biquadEqIndex].Order = biquadEq.Order;
                            channel.SpeakerEqs[biquadEqIndex].Type = biquadEq.Type;
                            channel.SpeakerEqs[biquadEqIndex].Q = biquadEq.Q;
                            biquadEqIndex++;
                        }

                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_COMPLIM || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM_TESIRA || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_COMPLIM) {
                    ConfigBlockDSPCompressorLimiterBase block = null;
                    // A single cast to the base class accepts all three compressor/limiter block
                    // types. A block of this type but an unrelated class gives null and is
                    // skipped.
                    block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPCompressorLimiterBase;

                    if (block != null && block.Channel == channel.ChannelNumber) {
                        channel.CompLimiterAttack = block.Attack;
                        channel.CompLimiterEnabled = block.Enabled;
                        channel.CompLimiterRatio = block.Ratio;
                        channel.CompLimiterRelease = block.Release;
                        channel.CompLimiterSoftKnee = block.SoftKnee;
                        channel.CompLimiterThreshold = block.Threshold;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_CROSSOVER || guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER) {
                    ConfigBlockDSPCrossoverBase block = null;
                    if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_CROSSOVER) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFixedPointDSPCrossover;
                    }
                    else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FLOAT_CROSSOVER) {
                        block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockFloatingPointDSPCrossover;
                    }

                    if (block != null && block.Channel == channel.ChannelNumber) {
                        // The block's HPF settings feed CrossOverHigh and its LPF settings feed
                        // CrossOverLow. SubType is converted to int to match the channel's
                        // property.
                        channel.CrossOverHigh.CrossoverEnabled = block.HPF.IsActive;
                        channel.CrossOverHigh.CrossoverPhaseReverse = block.HPF.Phase180;
                        channel.CrossOverHigh.CrossoverType = block.HPF.Type;
                        channel.CrossOverHigh.CrossoverSubType = (int)block.HPF.SubType;
                        channel.CrossOverHigh.CrossoverFrequency = block.HPF.Frequency;

                        channel.CrossOverLow.CrossoverEnabled = block.LPF.IsActive;
                        channel.CrossOverLow.CrossoverPhaseReverse = block.LPF.Phase180;
                        channel.CrossOverLow.CrossoverType = block.LPF.Type;
                        channel.CrossOverLow.CrossoverSubType = (int)block.LPF.SubType;
                        channel.CrossOverLow.CrossoverFrequency = block.LPF.Frequency;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_DELAY) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPDelay;
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        // The post delay amount, its unit and its enabled flag are copied
                        // together, so Delay is read in the unit given by DelayUnit.
                        channel.PostDelay = block.Delay;
                        channel.PostDelayEnabled = block.Enabled;
                        channel.PostDelayUnit = block.DelayUnit;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_OUTPUTLEVEL) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPOutputLevel;
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        // On output channels the output-level block sets FinalLevelTrim, while the
                        // level-trim block below sets PostDynamicsLevelTrim.
                        channel.FinalLevelTrim = block.Level;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_LEVELTRIM) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPLevelTrim;
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        channel.PostDynamicsLevelTrim = block.Trim;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_FEATUREENABLE) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPFeatureEnable;
                    if (block != null && block.Channel == channel.ChannelNumber) {
                        // The feature-enable block drives only the output limiter's enabled flag.
                        channel.OutputLimiterEnabled = block.Enabled;
                        MarkAsProcessed(block);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_OUTPUT_SENSITIVITY) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockDSPOutputSensitivity;
                    // Sensitivity and end-of-line blocks expose their channel through
                    // GetChannelNumber() rather than a Channel property.
                    if (block != null && block.GetChannelNumber() == channel.ChannelNumber) {
                        channel.OutputSensitivity = block.Sensitivity;
                        MarkAsProcessed(block);
                    }
                } else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EOL) {
                    var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockEOL;
                    if (block != null && block.GetChannelNumber() == channel.ChannelNumber) {
                        // The EOL block fills the channel's ELDType and every Pld field in one
                        // pass.
                        channel.ELDType = block.EldType;
                        channel.Pld.CentreFrequency = block.CentreFrequency;
                        channel.Pld.Location = block.Location;
                        channel.Pld.NominalImpedance = block.NominalImpedance;
                        channel.Pld.Tolerance = block.Tolerance;
                        channel.Pld.IsConfigured = block.Configured;
                        channel.Pld.Level = block.Level;
                        // EldCount comes directly from NumberOfEndOfLineDevices, not from the
                        // number of entries added to ELDs below.
                        channel.EldCount = block.NumberOfEndOfLineDevices;
                        // The list is cleared before rebuilding, so the channel ends up holding
                        // exactly this block's assigned ELDs rather than these added on top of
                        // earlier ones.
                        channel.ELDs.Clear();
                        foreach (var eld in block.ELDsAssignedToChannel) {
                            var e = new ELD();
                            // The MAC address is stored in string form, produced by
                            // MACAddress.ToString.
                            e.MACAddress = MACAddress.ToString(eld.MACAddress);
                            e.Location = eld.Location;
                            channel.ELDs.Add(e);
                        }

                        MarkAsProcessed(block);
                    }
                }
            }
        }

        /// <summary>
        /// Fills one control input. For each relevant block type it decodes a device item from the
        /// GUID's specific id and acts only when that item equals channelId, so blocks for other
        /// inputs are never fetched. The two legacy types are handled inline, and the other three
        /// are passed to their own handlers with the world and input.
        /// </summary>
        private void ProcessControlInput(WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, DeviceControlInput input, ushort channelId)
        {
            var world = worldConfigExtraction.World;
            foreach (var guid in rootBlock.GUIDs)
            {
                if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_INPUT_DEPRECATED13)
                {
                    // Process Control Input By Specific ID (v>10.0)
                    var specificId = guid.BlockId.SpecificBlockId;
                    // The item number is taken from the GUID's specific id before the block is
                    // fetched.
                    var cic = ConfigBlockBase.GetDeviceItemFromSpecificId(specificId);
                    if (cic == channelId)
                    {
                        var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockControlInputLegacyV13;
                        // The legacy block is checked twice: both the decoded item and block.Index
                        // must equal channelId.
                        if (block != null && block.Index == channelId)
                        {
                           input.InputActionType =  block.ControlMode;
                           // The step size is narrowed to byte to fit the input's StepSize.
                           input.StepSize = (byte)block.StepSize; 
                                
                            // The block is marked as processed before the handle is examined, so
                            // it counts as processed even when HandleId is 0.
                            MarkAsProcessed(block);

                            // A HandleId of 0 means no handle, and the input's logic event is then
                            // left as it was.
                            if (block.HandleId != 0)
                            { 
                                var handle = GetControlHandle(world, block.HandleId);

                                // If the input already has a ControlHandle event, only its handle
                                // is replaced and the existing event object is kept. Otherwise a
                                // new ControlHandle event takes the place of whatever event type
                                // was assigned.
                                if (input.LogicEventType != LogicInputEventType.ControlHandle)
                                {
                                    input.AssignEvent(LogicInputEventType.ControlHandle, new ControlHandleLogicEvent(handle));
                                }
                                else
                                {
                                    input.GetLogicEvent<ControlHandleLogicEvent>().ControlHandle = handle;
                                }
                            }
                        }
                    }
                       
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_IO_SPECIFICS_DEPRECATED13) {
                    // Process Control Input By Specific ID (v>10.0)
                    var specificId = guid.BlockId.SpecificBlockId;
                    var cic = ConfigBlockBase.GetDeviceItemFromSpecificId(specificId);
                    if (cic == channelId) {
                        var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockControlIOSpecificsLegacyV13;
                        // This block is never marked as processed. For SystemMute, if the input's
                        // event is not already SystemMute, the event is set to SystemMute.
                        if (block != null) {
                            // Only SystemMute is accepted here. Any other event type makes this
                            // method throw NotImplementedException, which propagates to the
                            // caller.
                            if (block.LogicEventType == LogicInputEventType.SystemMute) {
                                // AssignEvent is called only when the type differs, so an input
                                // that already has SystemMute keeps its existing event.
                                if (block.LogicEventType != input.LogicEventType) {
                                    input.AssignEvent(LogicInputEventType.SystemMute, null);
                                }
                            } else {
                                throw new NotImplementedException("Only System Mute is supported!");
                            }
                        }
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_CONTROL_INPUT)
                {
                    // Process Control Input By Specific ID (v>10.0)
                    var specificId = guid.BlockId.SpecificBlockId;
                    var cic = ConfigBlockBase.GetDeviceItemFromSpecificId(specificId);
                    if (cic == channelId)
                    {
                        // Control input and user audio input blocks are handed to their own
                        // handlers, once the specific-id check above has passed.
                        ProcessControlInputBlock(worldConfigExtraction, guid, world, input);                
                    }                
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_INCHAN_USER) {
                    // Process Control Input By Specific ID (v>10.0)
                    var specificId = guid.BlockId.SpecificBlockId;
                    var cic = ConfigBlockBase.GetDeviceItemFromSpecificId(specificId);
                    if (cic == channelId) {
                        // User audio input event blocks go through the same item check and are
                        // then handed to their own handler.
                        ProcessUserAudioInputEventBlock(worldConfigExtraction, guid, world, input);
                    }
                }
                else if (guid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ZONE_STATE_INPUT_EVENT)
                {
                    // Process Control Input By Specific ID (v>10.0)
                    var specificId = guid.BlockId.SpecificBlockId;
                    var cic = ConfigBlockBase.GetDeviceItemFromSpecificId(specificId);
                    if (cic == channelId)
                    {
                        // Zone-state event blocks for this input are handed to
                        // ProcessZoneStateInputEventBlock.
                        ProcessZoneStateInputEventBlock(worldConfigExtraction, guid, world, input);
                    }
                }
            }
        }

        /// <summary>
        /// Applies one zone-state event block to a control input. It either builds a new zone-state
        /// event or merges the block into the event the input already has.
        /// </summary>
        private void ProcessZoneStateInputEventBlock(WorldConfigExtraction worldConfigExtraction, ConfigBlockGUIDStructure guid, World world, DeviceControlInput input)
        {
            var block = GetConfigBlock(worldConfigExtraction, guid) as ConfigBlockZoneStateInputEvent;
            if (block != null)
            {
                // The block is marked as processed as soon as the cast succeeds, before any event
                // data is built.
                MarkAsProcessed(block);

                // The background source is looked up in the world by bundle number and audio
                // channel number. The result is passed through as given on both the create and
                // update paths.
                var backgroundSource = world.FindAudioInputChannelByBundle(block.BundleNo, block.AudioChannelNo);

                // Any other event type on the input is replaced by a freshly built
                // ZoneStateLogicEvent.
                if (input.LogicEventType != LogicInputEventType.ZoneState)
                {
                    // Duplicate ids in block.Zones collapse to one entry each. For example, ids
                    // [3, 3, 5] give a list of two zones.
                    var zoneList = new SortedZoneList();
                    foreach (var zoneId in block.Zones)
                    {
                        var z = GetZoneReferenceCreatingIfNecessary(world, zoneId);
                        if (!zoneList.Contains(z))
                        {
                            zoneList.Add(z);
                        }
                    }
                    input.AssignEvent(LogicInputEventType.ZoneState, new ZoneStateLogicEvent(zoneList, block.BackgroundSourceEnabled, block.VolumeLevelEnabled, block.ZoneMuteEnabled, block.BgmMuteEnabled, block.PageInhibitEnabled, block.AllowPageInhibitEnabled, backgroundSource, block.VolumeLevel, block.ZoneMuted, block.BgmMuted, block.PageInhibit, block.AllowPageInhibit));
                    
                }
                else 
                {
                    // The existing event is updated in place. Every flag and level is overwritten
                    // from the block, while zones are merged rather than replaced. For example,
                    // existing zones {1, 2} with block zones [2, 3] give {1, 2, 3}, and zones
                    // missing from the block are not removed.
                    var eventData = input.GetLogicEvent<ZoneStateLogicEvent>();
                    eventData.BgmMuteEnabled = block.BgmMuteEnabled;
                    eventData.PageInhibitEnabled = block.PageInhibitEnabled;
                    eventData.ZoneMuteEnabled = block.ZoneMuteEnabled;
                    eventData.AllowPageInhibitEnabled = block.AllowPageInhibitEnabled;
                    eventData.VolumeLevelEnabled = block.VolumeLevelEnabled;
                    eventData.BackgroundSourceEnabled = block.BackgroundSourceEnabled;
                    eventData.BackgroundSource = backgroundSource;
                    eventData.VolumeLevel = block.VolumeLevel;
                    eventData.PageInhibit = block.PageInhibit;
                    eventData.BgmMuted = block.BgmMuted;
                    eventData.AllowPageInhibit = block.AllowPageInhibit;
                    eventData.ZoneMuted = block.ZoneMuted;
                    foreach (var zoneId in block.Zones)
                    {
                        var z = GetZoneReferenceCreatingIfNecessary(world, zoneId);
                        if (!eventData.Zones.Contains(z))
                        {
                            eventData.Zones.Add(z);
                        }
                    }
                }
            }
        }
    }
}
