/*
 * Compiles one audio output channel into the DSP configuration blocks its device needs.
 * CreateOutputChannelConfigBlocks works through the channel's settings one stage at a time. For
 * each stage it builds a block for the main device, and also for the paired backup channel and the
 * backup unit when they exist. Each block is passed to AddWorldConfigBlock and then added to
 * either the main or the backup per-device list. Zone, background music and emergency zone data
 * are read from the world compilation and must already be compiled there, and the caller's zone
 * lists are appended to along the way. GetDSPCompressorOutputLimiterBlock chooses the
 * floating-point compressor block type from the device type.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Devices.DspStructures;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Handles the compiling of the world configuration, including the device network configuration.
    /// </summary>
    public partial class ConfigurationCompiler
    {
        #region Private Functions

        /// <summary>
        /// Emits every output-stage block for one channel. Each block is built for up to four
        /// targets: the main device on the main channel, the main device on the paired backup
        /// channel, the backup unit on the main channel, and the backup unit on the paired backup
        /// channel. Main-device blocks go to guidList and backup-unit blocks go to backupGUIDList.
        /// The zone, emergency zone and definition lists are appended to, never cleared. Stages are
        /// emitted in a fixed order: output channel, ducker, room EQ, compressor, crossover,
        /// speaker EQ, delay, level trim, output level, limiter enable.
        /// </summary>
        private void CreateOutputChannelConfigBlocks(WorldCompilation worldCompilation, byte deviceId, byte backupDeviceId, DeviceType deviceType, DeviceAudioOutputChannel channel, DeviceAudioOutputChannel backupChannel, List<ConfigBlockBase> guidList, List<ConfigBlockBase> backupGUIDList, List<byte> zones, List<ConfigStructureZoneInfo> localZoneIdNameAndDefaultStateBlocks, List<byte> emergencyZones, List<ConfigStructureEmergencyZoneDefinition> localEmergencyZoneDefinitionBlocks, bool fixedPointDSP, bool channelSupportsLevelTrim, bool groundFaultTriggersAlarm)
        {
            // Zero means "no zone". It is passed as-is to the output channel block when the
            // channel has no zone.
            byte zone = 0;
            // A channel with no zone adds nothing to zones, the zone info list or either GUID list
            // here, and every output channel block built below carries zone 0.
            if (channel.Zone != null)
            {
                // Zone.Id is read once into a byte, and that value goes into all four output
                // channel blocks below. A paired backup channel or a backup unit therefore always
                // ends up in the same zone as the main channel.
                zone = channel.Zone.Id;
                // The id is added before the two dictionary lookups. If a lookup throws, zones
                // already holds this id while the zone info list does not.
                zones.Add(zone);
                // Both dictionary lookups need the zone to be compiled already, because the
                // indexer throws KeyNotFoundException on a missing zone. The same zone id is added
                // once for each channel that uses it, so the lists can hold duplicates.
                localZoneIdNameAndDefaultStateBlocks.Add(worldCompilation.ZoneIdNameAndDefaultStateDictionary[zone]);

                // The background music list is looked up by the same zone id. A missing zone also
                // throws here, after the zone info block has already been added to its list.
                ConfigBlockBGMList bgmList = worldCompilation.ZoneBGMListConfigBlocks[zone];
                // Unlike every other block in this method, the background music list goes only to
                // AddToGuidList and never to AddWorldConfigBlock. It is added once per channel,
                // ahead of the output channel block, even when a paired backup channel exists.
                AddToGuidList(guidList, bgmList);

                // A backup device id of zero means there is no backup unit. The same test guards
                // every backup-unit block below.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    // The backup unit gets the same background music list object as the main unit.
                    // It goes into the backup list instead of the main one.
                    AddToGuidList(backupGUIDList, bgmList);
                }
            }

            // Zero means "no emergency zone". It is sent as 0 rather than shifted, so a channel
            // without one never points at MaxZoneId.
            byte emergencyZone = 0;
            // Unlike the zone branch, nothing here goes into guidList or backupGUIDList. The
            // emergency zone reaches the devices only through the shifted id inside the output
            // channel blocks.
            if (channel.EmergencyZone != null)
            {
                // The raw id is kept in emergencyZone. Each output channel block below recomputes
                // the shifted value from it instead of reading the value stored in emergencyZones.
                emergencyZone = channel.EmergencyZone.Id;
                // Emergency zones share one id space with ordinary zones, so each emergency zone
                // id is shifted past the highest zone id. For example, with MaxZoneId 32,
                // emergency zone 3 is recorded as 35. The sum is cast to byte, so it only stays
                // distinct while it is 255 or less.
                emergencyZones.Add((byte)(emergencyZone + worldCompilation.World.MaxZoneId));
                // The dictionary lookup uses the unshifted emergency zone id. A missing entry
                // throws KeyNotFoundException, so every assigned emergency zone must already be
                // compiled into EmergencyZoneDefinitionDictionary.
                localEmergencyZoneDefinitionBlocks.Add(worldCompilation.EmergencyZoneDefinitionDictionary[channel.EmergencyZone.Id]);
            }

            // Output Channel Configuration
            ConfigBlockOutputChannel outputChannel = new ConfigBlockOutputChannel(deviceId, deviceType, channel.ChannelNumber, zone, emergencyZone == 0 ? Convert.ToByte(0) : (byte)(emergencyZone + worldCompilation.World.MaxZoneId), channel.Name, channel.Description,
                channel.PerformANC, groundFaultTriggersAlarm, channel.ReactivateWhenFaultInputClears, channel.MuteWhileFaultActive, channel.FaultInputActiveHigh, channel.OutputChannelType,
                channel.ClusterElement, channel.LocalCobraNetInputEnabled, Project.IsTeltetiaReleaseVersion);
            // Each block is registered with the world compilation and also listed for its target
            // device. Dropping either step leaves the two out of step.
            AddWorldConfigBlock(worldCompilation, outputChannel);
            // For this channel, the main output channel block is the first block passed to
            // AddWorldConfigBlock. In guidList it comes first as well, after the optional
            // background music list.
            AddToGuidList(guidList, outputChannel);
            // backupChannel is a second output on the same device, so its blocks still use
            // deviceId and go to guidList. When backupChannel is null, every stage below emits one
            // block per device instead of two.
            if (backupChannel != null)
            {
                // The paired backup channel keeps its own channel number and its own fault-input
                // behaviour: reactivate, mute and active-high. Its name, zones, ANC, type and
                // cluster settings come from the main channel, so both outputs act as one logical
                // channel.
                outputChannel = new ConfigBlockOutputChannel(deviceId, deviceType, backupChannel.ChannelNumber, zone, emergencyZone == 0 ? Convert.ToByte(0) : (byte)(emergencyZone + worldCompilation.World.MaxZoneId), channel.Name, channel.Description,
                    channel.PerformANC, groundFaultTriggersAlarm, backupChannel.ReactivateWhenFaultInputClears, backupChannel.MuteWhileFaultActive, backupChannel.FaultInputActiveHigh, channel.OutputChannelType,
                    channel.ClusterElement, channel.LocalCobraNetInputEnabled, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, outputChannel);
                AddToGuidList(guidList, outputChannel);
            }
            // The backup unit is a separate device. Its blocks use backupDeviceId and go only to
            // backupGUIDList, never to guidList.
            if (backupDeviceId != Convert.ToByte(0))
            {
                // The backup unit reuses the main channel's number and fault settings. Only the
                // device id changes.
                outputChannel = new ConfigBlockOutputChannel(backupDeviceId, deviceType, channel.ChannelNumber, zone, emergencyZone == 0 ? Convert.ToByte(0) : (byte)(emergencyZone + worldCompilation.World.MaxZoneId), channel.Name, channel.Description,
                    channel.PerformANC, groundFaultTriggersAlarm, channel.ReactivateWhenFaultInputClears, channel.MuteWhileFaultActive, channel.FaultInputActiveHigh, channel.OutputChannelType,
                    channel.ClusterElement, channel.LocalCobraNetInputEnabled, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, outputChannel);
                // The main and backup lists grow in step. For a zoned channel with both a paired
                // backup channel and a backup unit, each list gets 2 blocks per stage plus one
                // background music list: 2 × 10 + 1 = 21 when level trim is supported.
                AddToGuidList(backupGUIDList, outputChannel);
                // This test is nested inside the backup-unit test, so the paired backup channel
                // gets a backup-unit copy only when a backup unit exists.
                if (backupChannel != null)
                {
                    // This is the backup unit's copy of the paired backup channel. As on the main
                    // device, the fault-input flags come from backupChannel.
                    outputChannel = new ConfigBlockOutputChannel(backupDeviceId, deviceType, backupChannel.ChannelNumber, zone, emergencyZone == 0 ? Convert.ToByte(0) : (byte)(emergencyZone + worldCompilation.World.MaxZoneId), channel.Name, channel.Description,
                        channel.PerformANC, groundFaultTriggersAlarm, backupChannel.ReactivateWhenFaultInputClears, backupChannel.MuteWhileFaultActive, backupChannel.FaultInputActiveHigh, channel.OutputChannelType,
                        channel.ClusterElement, channel.LocalCobraNetInputEnabled, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, outputChannel);
                    AddToGuidList(backupGUIDList, outputChannel);
                }
            }

            // Ducker Configuration
            if (fixedPointDSP)
            {
                // The fixed-point and floating-point DSPs need different block types. Their
                // parameters are the same: depth, attack and release narrowed from the channel's
                // values to float.
                ConfigBlockFixedPointDSPDucker duckerBlock = new ConfigBlockFixedPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                // The fixedPointDSP flag picks the block class for the ducker, room EQ,
                // compressor, crossover and speaker EQ stages. The delay, level trim, output level
                // and limiter enable stages use a single class for both DSP kinds.
                AddWorldConfigBlock(worldCompilation, duckerBlock);
                AddToGuidList(guidList, duckerBlock);
                // Without a paired backup channel, the main device gets a single ducker block for
                // channel.ChannelNumber.
                if (backupChannel != null)
                {
                    // The paired backup channel always gets the main channel's ducker settings.
                    // Only the channel number differs.
                    duckerBlock = new ConfigBlockFixedPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, duckerBlock);
                    AddToGuidList(guidList, duckerBlock);
                }
                // The backup-unit ducker blocks differ from the main ones only in their device id.
                // Every later stage follows this same pattern.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    duckerBlock = new ConfigBlockFixedPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, duckerBlock);
                    AddToGuidList(backupGUIDList, duckerBlock);
                    if (backupChannel != null)
                    {
                        duckerBlock = new ConfigBlockFixedPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, duckerBlock);
                        AddToGuidList(backupGUIDList, duckerBlock);
                    }                    
                }
            }
            else
            {
                // Floating-point ducker blocks take exactly the same arguments as the fixed-point
                // ones. Switching fixedPointDSP changes only the block class, not the values sent.
                ConfigBlockFloatingPointDSPDucker duckerBlock = new ConfigBlockFloatingPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, duckerBlock);
                AddToGuidList(guidList, duckerBlock);
                if (backupChannel != null)
                {
                    duckerBlock = new ConfigBlockFloatingPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, duckerBlock);
                    AddToGuidList(guidList, duckerBlock);
                }
                if (backupDeviceId != Convert.ToByte(0))
                {
                    duckerBlock = new ConfigBlockFloatingPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, duckerBlock);
                    AddToGuidList(backupGUIDList, duckerBlock);
                    if (backupChannel != null)
                    {
                        duckerBlock = new ConfigBlockFloatingPointDSPDucker((float)channel.DuckerDepth, (float)channel.DuckerAttack, (float)channel.DuckerRelease, channel.DuckerEnabled, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, duckerBlock);
                        AddToGuidList(backupGUIDList, duckerBlock);
                    }
                }
            }

            // Room EQ Configuration
            List<BiquadEq> biquadEqList = ConvertToBiquadEqList(channel.RoomEqs);
            // biquadEqList is built once from channel.RoomEqs, and the same list object is passed
            // to all four room EQ constructors. The conversion therefore runs once per channel,
            // however many targets there are.
            if (fixedPointDSP)
                {
                // Room EQ has no enable flag here. Whatever ConvertToBiquadEqList returns for
                // RoomEqs is what every target receives.
                ConfigBlockFixedPointDSPRoomEQ roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(biquadEqList, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, roomEqBlock);
                AddToGuidList(guidList, roomEqBlock);
                if (backupChannel != null)
                {
                    // Only the channel number changes for the paired output. Both outputs on the
                    // main device get identical room EQ filters.
                    roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(biquadEqList, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, roomEqBlock);
                    AddToGuidList(guidList, roomEqBlock);
                }
                if (backupDeviceId != Convert.ToByte(0))
                {
                    // This is the backup unit's room EQ. Like the main device, it also gets a
                    // block for the paired channel number when backupChannel is set.
                    roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(biquadEqList, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, roomEqBlock);
                    AddToGuidList(backupGUIDList, roomEqBlock);
                    if (backupChannel != null)
                    {
                        roomEqBlock = new ConfigBlockFixedPointDSPRoomEQ(biquadEqList, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, roomEqBlock);
                        AddToGuidList(backupGUIDList, roomEqBlock);
                    }
                }
            }
            else
            {
                // The floating-point room EQ takes the same biquad list. Only the block class
                // differs from the fixed-point branch.
                ConfigBlockFloatingPointDSPRoomEQ roomEqBlock = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqList, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, roomEqBlock);
                AddToGuidList(guidList, roomEqBlock);
                if (backupChannel != null)
                {
                    roomEqBlock = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqList, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, roomEqBlock);
                    AddToGuidList(guidList, roomEqBlock);
                }
                // The backup test is the same as in the fixed-point branch, so both DSP kinds emit
                // the same number of room EQ blocks for the same inputs.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    roomEqBlock = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqList, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, roomEqBlock);
                    AddToGuidList(backupGUIDList, roomEqBlock);
                    if (backupChannel != null)
                    {
                        roomEqBlock = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqList, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, roomEqBlock);
                        AddToGuidList(backupGUIDList, roomEqBlock);
                    }
                }
            }


            // Compressor/Limiter Configuration
            if (fixedPointDSP)
                {
                // All six compressor settings come from the main channel. Ratio, threshold, attack
                // and release are cast to float, while soft knee and enabled are passed through
                // unchanged.
                ConfigBlockFixedPointDSPCompressorLimiter compressorBlock = new ConfigBlockFixedPointDSPCompressorLimiter(channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, compressorBlock);
                AddToGuidList(guidList, compressorBlock);
                if (backupChannel != null)
                {
                    compressorBlock = new ConfigBlockFixedPointDSPCompressorLimiter(channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, compressorBlock);
                    AddToGuidList(guidList, compressorBlock);
                }
                // The backup unit's fixed-point compressor blocks reuse every setting of the main
                // channel. Only the device id, and for the nested block the channel number,
                // differ.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    compressorBlock = new ConfigBlockFixedPointDSPCompressorLimiter(channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, compressorBlock);
                    AddToGuidList(backupGUIDList, compressorBlock);
                    if (backupChannel != null)
                    {
                        compressorBlock = new ConfigBlockFixedPointDSPCompressorLimiter(channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, compressorBlock);
                        AddToGuidList(backupGUIDList, compressorBlock);
                    }
                }
            }
            else
            {
                // On floating-point DSPs the compressor block type also depends on the device
                // type. The helper picks it, so all four targets stay consistent.
                ConfigBlockDSPCompressorLimiterBase compressorBlock = GetDSPCompressorOutputLimiterBlock(
                    channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio,
                    (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease,
                    deviceType, deviceId, channel.ChannelNumber);
                // compressorBlock is declared as the base class because
                // GetDSPCompressorOutputLimiterBlock can return either floating-point variant.
                AddWorldConfigBlock(worldCompilation, compressorBlock);
                AddToGuidList(guidList, compressorBlock);
                if (backupChannel != null)
                {
                    // The helper is called again for each target instead of reusing one block,
                    // because each block carries its own device id and channel number.
                    compressorBlock = GetDSPCompressorOutputLimiterBlock(
                        channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold,
                        (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, 
                        deviceType, deviceId, backupChannel.ChannelNumber);
                    AddWorldConfigBlock(worldCompilation, compressorBlock);
                    AddToGuidList(guidList, compressorBlock);
                }
                // The helper chooses by deviceType, not by the backup id. The backup unit
                // therefore always gets the same compressor variant as the main device.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    compressorBlock = GetDSPCompressorOutputLimiterBlock(
                        channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold,
                        (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, 
                        deviceType, backupDeviceId, channel.ChannelNumber);
                    AddWorldConfigBlock(worldCompilation, compressorBlock);
                    AddToGuidList(backupGUIDList, compressorBlock);
                    if (backupChannel != null)
                    {
                        compressorBlock = GetDSPCompressorOutputLimiterBlock(
                            channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold,
                            (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, 
                            deviceType, backupDeviceId, backupChannel.ChannelNumber);
                        AddWorldConfigBlock(worldCompilation, compressorBlock);
                        AddToGuidList(backupGUIDList, compressorBlock);
                    }
                }
            }

            // The crossover bands are converted once and reused for each target. Low and high are
            // passed as a pair to every crossover block.
            CrossoverEq crossOverLow = channel.CrossOverLow.ConvertToDspType();
            // Both crossover bands are converted before the fixedPointDSP branch. Both crossover
            // block classes take the same low/high pair.
            CrossoverEq crossOverHigh = channel.CrossOverHigh.ConvertToDspType();
            if (fixedPointDSP)
                {
                    // Crossover blocks take the converted bands first, then the usual device type,
                    // device id and channel number arguments. The paired output and the backup
                    // unit reuse crossOverLow and crossOverHigh unchanged.
                    ConfigBlockFixedPointDSPCrossover crossoverDSPBlock = new ConfigBlockFixedPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                    AddToGuidList(guidList, crossoverDSPBlock);
                    if (backupChannel != null)
                    {
                        crossoverDSPBlock = new ConfigBlockFixedPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                        AddToGuidList(guidList, crossoverDSPBlock);
                    }
                    // The backup unit's crossover uses the same two converted bands as the main
                    // device, so both units split the signal the same way.
                    if (backupDeviceId != Convert.ToByte(0))
                    {
                        crossoverDSPBlock = new ConfigBlockFixedPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                        AddToGuidList(backupGUIDList, crossoverDSPBlock);
                        if (backupChannel != null)
                        {
                            crossoverDSPBlock = new ConfigBlockFixedPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                            AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                            AddToGuidList(backupGUIDList, crossoverDSPBlock);
                        }
                    }
            }
            else
                {
                    // The floating-point crossover takes the same arguments as the fixed-point
                    // branch and is built for at most four targets.
                    ConfigBlockFloatingPointDSPCrossover crossoverDSPBlock = new ConfigBlockFloatingPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                    AddToGuidList(guidList, crossoverDSPBlock);
                    if (backupChannel != null)
                    {
                        crossoverDSPBlock = new ConfigBlockFloatingPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                        AddToGuidList(guidList, crossoverDSPBlock);
                    }
                // As in every stage, the backup-unit blocks are built only after the main device's
                // blocks. Within each list, the main channel's block comes before the paired
                // channel's block.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    crossoverDSPBlock = new ConfigBlockFloatingPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                    AddToGuidList(backupGUIDList, crossoverDSPBlock);
                    if (backupChannel != null)
                    {
                        crossoverDSPBlock = new ConfigBlockFloatingPointDSPCrossover(crossOverLow, crossOverHigh, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, crossoverDSPBlock);
                        AddToGuidList(backupGUIDList, crossoverDSPBlock);
                    }
                }
            }

            // Speaker EQ Configuration
            List<BiquadEq> speakerEqList = ConvertToBiquadEqList(channel.SpeakerEqs);
            // speakerEqList is converted once from channel.SpeakerEqs, like the room EQ list, and
            // shared by all the speaker EQ blocks.
            if (fixedPointDSP)
                {
                // Speaker EQ is emitted after the crossover, so in each GUID list it follows this
                // channel's crossover blocks.
                ConfigBlockFixedPointDSPSpeakerEQ speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(speakerEqList, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                AddToGuidList(guidList, speakerEqBlock);
                if (backupChannel != null)
                {
                    speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(speakerEqList, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                    AddToGuidList(guidList, speakerEqBlock);
                }
                // Backup-unit speaker EQ blocks receive the same list object as the main device.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(speakerEqList, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                    AddToGuidList(backupGUIDList, speakerEqBlock);
                    if (backupChannel != null)
                    {
                        speakerEqBlock = new ConfigBlockFixedPointDSPSpeakerEQ(speakerEqList, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                        AddToGuidList(backupGUIDList, speakerEqBlock);
                    }
                }
            }
            else
            {
                // The floating-point speaker EQ takes the same list and targets as the fixed-point
                // branch. Only the class differs.
                ConfigBlockFloatingPointDSPSpeakerEQ speakerEqBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(speakerEqList, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                AddToGuidList(guidList, speakerEqBlock);
                if (backupChannel != null)
                {
                    speakerEqBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(speakerEqList, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                    AddToGuidList(guidList, speakerEqBlock);
                }
                if (backupDeviceId != Convert.ToByte(0))
                {
                    speakerEqBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(speakerEqList, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                    AddToGuidList(backupGUIDList, speakerEqBlock);
                    if (backupChannel != null)
                    {
                        speakerEqBlock = new ConfigBlockFloatingPointDSPSpeakerEQ(speakerEqList, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, speakerEqBlock);
                        AddToGuidList(backupGUIDList, speakerEqBlock);
                    }
                }
            }

            // Post Delay Configuration
            ConfigBlockDSPDelay postDelayBlock = new ConfigBlockDSPDelay(channel.PostDelay, channel.PostDelayEnabled, deviceType, deviceId, channel.ChannelNumber, channel.PostDelayUnit, Project.IsTeltetiaReleaseVersion);
            // From here on, the block classes no longer depend on fixedPointDSP. The delay block
            // takes the delay value, its enabled flag and its unit, all from the main channel.
            AddWorldConfigBlock(worldCompilation, postDelayBlock);
            AddToGuidList(guidList, postDelayBlock);
            // PostDelayUnit also comes from the main channel for the paired output, so both
            // outputs are delayed by the same amount in the same unit.
            if (backupChannel != null)
            {
                postDelayBlock = new ConfigBlockDSPDelay(channel.PostDelay, channel.PostDelayEnabled, deviceType, deviceId, backupChannel.ChannelNumber, channel.PostDelayUnit, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, postDelayBlock);
                AddToGuidList(guidList, postDelayBlock);
            }
            // The backup unit's delay is built from the same three channel values, so a failover
            // device plays with the same timing.
            if (backupDeviceId != Convert.ToByte(0))
            {
                postDelayBlock = new ConfigBlockDSPDelay(channel.PostDelay, channel.PostDelayEnabled, deviceType, backupDeviceId, channel.ChannelNumber, channel.PostDelayUnit, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, postDelayBlock);
                AddToGuidList(backupGUIDList, postDelayBlock);
                if (backupChannel != null)
                {
                    postDelayBlock = new ConfigBlockDSPDelay(channel.PostDelay, channel.PostDelayEnabled, deviceType, backupDeviceId, backupChannel.ChannelNumber, channel.PostDelayUnit, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, postDelayBlock);
                    AddToGuidList(backupGUIDList, postDelayBlock);
                }
            }

            // Level Trim before the final Output Level (after dynamics)
            if (channelSupportsLevelTrim)
            {
                // Level trim is the only stage that can be skipped entirely. When
                // channelSupportsLevelTrim is false, no trim block reaches either list, and each
                // target gets 9 stage blocks instead of 10.
                ConfigBlockDSPLevelTrim levelTrimBlock = new ConfigBlockDSPLevelTrim(channel.PostDynamicsLevelTrim, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, levelTrimBlock);
                AddToGuidList(guidList, levelTrimBlock);
                // The paired output gets the main channel's PostDynamicsLevelTrim, not a value of
                // its own.
                if (backupChannel != null)
                {
                    levelTrimBlock = new ConfigBlockDSPLevelTrim(channel.PostDynamicsLevelTrim, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, levelTrimBlock);
                    AddToGuidList(guidList, levelTrimBlock);
                }
                // The backup unit's trim blocks use the same PostDynamicsLevelTrim value as the
                // main device.
                if (backupDeviceId != Convert.ToByte(0))
                {
                    levelTrimBlock = new ConfigBlockDSPLevelTrim(channel.PostDynamicsLevelTrim, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, levelTrimBlock);
                    AddToGuidList(backupGUIDList, levelTrimBlock);
                    if (backupChannel != null)
                    {
                        levelTrimBlock = new ConfigBlockDSPLevelTrim(channel.PostDynamicsLevelTrim, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, levelTrimBlock);
                        AddToGuidList(backupGUIDList, levelTrimBlock);
                    }
                }
            }

            // Final Output Level Configuration
            ConfigBlockDSPOutputLevel outputLevelBlock = new ConfigBlockDSPOutputLevel(channel.FinalLevelTrim, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
            // FinalLevelTrim feeds the output level block, which is separate from the
            // post-dynamics trim above. This block is emitted whether or not level trim is
            // supported.
            AddWorldConfigBlock(worldCompilation, outputLevelBlock);
            AddToGuidList(guidList, outputLevelBlock);
            // The paired output gets the same final level as the main channel.
            if (backupChannel != null)
            {
                outputLevelBlock = new ConfigBlockDSPOutputLevel(channel.FinalLevelTrim, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, outputLevelBlock);
                AddToGuidList(guidList, outputLevelBlock);
            }
            // The backup unit receives the final level block in the same position in
            // backupGUIDList that the main device has in guidList.
            if (backupDeviceId != Convert.ToByte(0))
            {
                outputLevelBlock = new ConfigBlockDSPOutputLevel(channel.FinalLevelTrim, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, outputLevelBlock);
                AddToGuidList(backupGUIDList, outputLevelBlock);
                if (backupChannel != null)
                {
                    outputLevelBlock = new ConfigBlockDSPOutputLevel(channel.FinalLevelTrim, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, outputLevelBlock);
                    AddToGuidList(backupGUIDList, outputLevelBlock);
                }
            }

            //Limiter enable
            ConfigBlockDSPFeatureEnable relayEnableBlock = new ConfigBlockDSPFeatureEnable(channel.OutputLimiterEnabled, dsp_feature_t.DSP_OUTPUT_LIMITER, deviceType, deviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
            // The feature-enable block names DSP_OUTPUT_LIMITER as its feature and
            // channel.OutputLimiterEnabled as its state. It is the last block emitted for the
            // channel.
            AddWorldConfigBlock(worldCompilation, relayEnableBlock);
            AddToGuidList(guidList, relayEnableBlock);
            if (backupChannel != null)
            {
                relayEnableBlock = new ConfigBlockDSPFeatureEnable(channel.OutputLimiterEnabled, dsp_feature_t.DSP_OUTPUT_LIMITER, deviceType, deviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, relayEnableBlock);
                AddToGuidList(guidList, relayEnableBlock);
            }
            // After this block both lists are complete for the channel. The method returns
            // nothing, so callers see the results only through the lists and the world
            // compilation.
            if (backupDeviceId != Convert.ToByte(0))
            {
                relayEnableBlock = new ConfigBlockDSPFeatureEnable(channel.OutputLimiterEnabled, dsp_feature_t.DSP_OUTPUT_LIMITER, deviceType, backupDeviceId, channel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, relayEnableBlock);
                AddToGuidList(backupGUIDList, relayEnableBlock);
                // This is the final backup-unit block, built only when both a backup unit and a
                // paired backup channel exist.
                if (backupChannel != null)
                {
                    relayEnableBlock = new ConfigBlockDSPFeatureEnable(channel.OutputLimiterEnabled, dsp_feature_t.DSP_OUTPUT_LIMITER, deviceType, backupDeviceId, backupChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, relayEnableBlock);
                    AddToGuidList(backupGUIDList, relayEnableBlock);
                }
            }
        }

        /// <summary>
        /// Chooses the floating-point compressor/limiter block for a device. TesiraDSP_AVB gets its
        /// own block type and every other device type gets the general one. Both take the same
        /// arguments, so callers can treat the result through the base type.
        /// </summary>
        private ConfigBlockDSPCompressorLimiterBase GetDSPCompressorOutputLimiterBlock(bool softKnee, bool enabled, float ratio, float threshold, float attack, float release,
            DeviceType deviceType, byte deviceId, byte channel)
        {
            // Only this exact device type takes the Tesira variant. Any new device type falls
            // through to the general block.
            if (deviceType == DeviceType.VA8150CV)
            {
                // This variant takes exactly the same arguments as the general block, so the
                // caller does not need to know which one it got.
                return new ConfigBlockFloatingPointDSPCompressorLimiterTesira(softKnee, enabled, ratio, threshold, attack, release,
                            deviceType, deviceId, channel, Project.IsTeltetiaReleaseVersion);                
            }
            else
            {
                // Every other device type reaches this branch. The fixed-point path never calls
                // this helper, because it builds ConfigBlockFixedPointDSPCompressorLimiter
                // directly.
                return new ConfigBlockFloatingPointDSPCompressorLimiter(softKnee, enabled, ratio, threshold, attack, release,
                            deviceType, deviceId, channel, Project.IsTeltetiaReleaseVersion);
            }
        }
        #endregion Private Functions
    }
}
