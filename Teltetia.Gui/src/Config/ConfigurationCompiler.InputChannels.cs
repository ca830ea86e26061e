/*
 * Builds the configuration blocks for a device's audio input channels, and the block that sizes
 * its device table. Each created block is first added to the world compilation through
 * AddWorldConfigBlock and then appended to the per-device guid list through AddToGuidList.
 * GenerateDeviceTableSizeConfigBlock counts the device-list blocks and amplifier blocks already in
 * that guid list, so it only counts what has been added before it runs. Amplifier channels get
 * floating-point EQ and compressor blocks addressed at channelId + 4. Other devices get
 * fixed-point or IIR EQ, a compressor from a helper, and vox and AGC blocks, all at channelId.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.Network.Config;
using Teltetia.Network;
using Teltetia.BusinessLayer;
using Teltetia.Framework;
using Teltetia.Gui.Controls;
using System.Windows.Forms;
using Teltetia.Gui.Config;
using Teltetia.Resource;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Gets the table size by collecting each distinct DeviceTypeId referenced in guidList and
        /// then adjusting that count for the device type. The resulting block is appended to
        /// guidList only after counting.
        /// </summary>
        private void GenerateDeviceTableSizeConfigBlock(WorldCompilation worldCompilation, DeviceType type, byte id, List<ConfigBlockBase> guidList)
        {
            // Acts as a set: each id is checked with Contains before it is added, so an id named
            // by several blocks is counted once.
            List<DeviceTypeId> internalDeviceList = new List<DeviceTypeId>();

            foreach (ConfigBlockBase item in guidList)
            {
                IConfigBlockContainingADeviceList devicelistBlock = item as IConfigBlockContainingADeviceList;
                if (devicelistBlock != null)
                {
                    bool shouldIncludeBlock = true;
                    // Emergency device lists count only when the device being compiled is an LSI.
                    // For any other type their devices are left out of the total.
                    if ((devicelistBlock is ConfigBlockEmergencyDeviceList) && (type != DeviceType.LSI))
                        shouldIncludeBlock = false;

                    if (shouldIncludeBlock)
                    {
                        foreach (ConfigStructureDevice device in devicelistBlock.Devices)
                        {
                            if (!internalDeviceList.Contains(device.DeviceTypeId))
                            {
                                internalDeviceList.Add(device.DeviceTypeId);
                            }
                        }
                    }
                }
                else if (item is ConfigBlockTeltetiaAmplifier)
                {
                    ConfigBlockTeltetiaAmplifier backupAmp = item as ConfigBlockTeltetiaAmplifier;
                    // The backup id is paired with the type being compiled, not with a type taken
                    // from the amplifier block. For example, type VI6 with BackupDeviceId 3 adds
                    // the entry (VI6, 3) if it is not already present.
                    DeviceTypeId backupDeviceTypeId = new DeviceTypeId(type, backupAmp.BackupDeviceId);
                    if (!internalDeviceList.Contains(backupDeviceTypeId))
                        internalDeviceList.Add(backupDeviceTypeId);
                }
            }

            int activeTotalDevices = internalDeviceList.Count;
            // VI6 and VI8 devices that carry at least one input channel block reserve one extra
            // entry, unless an LSI id is already among the collected ids. For example, two non-LSI
            // ids plus an input channel give 3. A list that holds an LSI id stays at its plain
            // count.
            if (type == DeviceType.VI6 || type == DeviceType.VI8)
            {
                if (guidList.Find(match => match is ConfigBlockInputChannel) != null)
                {
                    bool bFound = false;
                    foreach (DeviceTypeId deviceTypeId in internalDeviceList)
                    {
                        if (deviceTypeId.DeviceType == DeviceType.LSI)
                        {
                            bFound = true;
                            break;
                        }
                    }
                    if (!bFound)
                        activeTotalDevices++;
                }
            }

            // MS1 adds two entries on top of the collected ids, whatever the guid list holds. With
            // nothing collected, the table size is 2.
            if (type == DeviceType.MS1)
            {
                activeTotalDevices += 2;
            }

            ConfigBlockDeviceTableSize tableSize = new ConfigBlockDeviceTableSize(type, id, activeTotalDevices, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, tableSize);
            AddToGuidList(guidList, tableSize);
        }

        /// <summary>
        /// Emits six blocks in a fixed order: channel, phantom power, pre-gain, room EQ,
        /// compressor/limiter, and final level. The phantom power state comes from the phantomPower
        /// argument, not from the channel.
        /// </summary>
        private void CreateAmplifierInputChannelConfigBlocks(WorldCompilation worldCompilation, byte id, DeviceType deviceType, byte channelId, DeviceAudioInputChannel channel, List<ConfigBlockBase> guidList, bool phantomPower)
        {
            ConfigBlockInputChannel inputChannel = new ConfigBlockInputChannel(channel.Name, channel.Description, deviceType, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, inputChannel);
            AddToGuidList(guidList, inputChannel);

            ConfigBlockMicPhantomPower phantomPowerBlock = new ConfigBlockMicPhantomPower(phantomPower, deviceType, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, phantomPowerBlock);
            AddToGuidList(guidList, phantomPowerBlock);

            ConfigBlockDSPMicPreGain preGainLevel = new ConfigBlockDSPMicPreGain(channel.InputGainTrim, deviceType, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, preGainLevel);
            AddToGuidList(guidList, preGainLevel);

            // The same conversion feeds both EQ paths, so both builders send the channel's
            // BiquadEqs in the same form.
            List<BiquadEq> biquadEqList = ConvertToBiquadEqList(channel.BiquadEqs);

            // The EQ and compressor are addressed at channelId + 4, while the other blocks use
            // channelId. For example, channel 1 maps to 5. The byte cast wraps, so channelId 252
            // becomes 0.
            ConfigBlockFloatingPointDSPRoomEQ roomEQ = new ConfigBlockFloatingPointDSPRoomEQ(biquadEqList, deviceType, id, (byte)(channelId + 4), Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, roomEQ);
            AddToGuidList(guidList, roomEQ);

            // Ratio, threshold, attack and release are cast to float before they are passed in.
            ConfigBlockFloatingPointDSPCompressorLimiter compLimiter = new ConfigBlockFloatingPointDSPCompressorLimiter(
                channel.CompLimiterSoftKnee,
                channel.CompLimiterEnabled,
                (float)channel.CompLimiterRatio,
                (float)channel.CompLimiterThreshold,
                (float)channel.CompLimiterAttack,
                (float)channel.CompLimiterRelease,
                deviceType,
                id,
                (byte)(channelId + 4),
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, compLimiter);
            AddToGuidList(guidList, compLimiter);

            // The final level trim uses the plain channelId, like the channel and pre-gain blocks.
            ConfigBlockDSPLevelTrim finalLevel = new ConfigBlockDSPLevelTrim(channel.FinalLevelTrim, deviceType, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, finalLevel);
            AddToGuidList(guidList, finalLevel);
        }

        /// <summary>
        /// Non-amplifier input channel. Every block uses channelId unchanged. Beyond the amplifier
        /// set, it adds vox and AGC blocks, and the phantom power block is emitted last instead of
        /// second.
        /// </summary>
        private void CreateInputChannelConfigBlocks(WorldCompilation worldCompilation, byte id, DeviceType deviceTypeId, byte channelId, DeviceAudioInputChannel channel, List<ConfigBlockBase> guidList)
        {
            ConfigBlockInputChannel inputChannel = new ConfigBlockInputChannel(channel.Name, channel.Description, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, inputChannel);
            AddToGuidList(guidList, inputChannel);

            ConfigBlockDSPMicPreGain preGainLevel = new ConfigBlockDSPMicPreGain(channel.InputGainTrim, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, preGainLevel);
            AddToGuidList(guidList, preGainLevel);

            List<BiquadEq> biquadEqList = ConvertToBiquadEqList(channel.BiquadEqs);

            ConfigBlockBase roomEQ = null;
            // VI8 channels get an IIR filter block built from the biquads. Every other type gets
            // the fixed-point room EQ.
            if (deviceTypeId == DeviceType.VI8)
            {
                roomEQ = new ConfigBlockDSPIIRFilter(biquadEqList, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            }
            else
            {
                roomEQ = new ConfigBlockFixedPointDSPRoomEQ(biquadEqList, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            }
            if (roomEQ != null)
            {
                AddWorldConfigBlock(worldCompilation, roomEQ);
                AddToGuidList(guidList, roomEQ);
            }

            // Same casts to float as the amplifier path. The block is built by
            // GetDSPCompressorInputLimiterBlock rather than constructed here.
            var compLimiter = GetDSPCompressorInputLimiterBlock(channel.CompLimiterSoftKnee, channel.CompLimiterEnabled, (float)channel.CompLimiterRatio, (float)channel.CompLimiterThreshold, (float)channel.CompLimiterAttack, (float)channel.CompLimiterRelease, deviceTypeId, id, channelId);
            AddWorldConfigBlock(worldCompilation, compLimiter);
            AddToGuidList(guidList, compLimiter);

            ConfigBlockDSPLevelTrim finalLevel = new ConfigBlockDSPLevelTrim(channel.FinalLevelTrim, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, finalLevel);
            AddToGuidList(guidList, finalLevel);

            // Vox settings are passed through from the channel's Vox object field by field.
            ConfigBlockVox vox = new ConfigBlockVox(
                channel.Vox.PeakEnabled,
                channel.Vox.DetectorAttack,
                channel.Vox.DetectorRelease,
                channel.Vox.HoldAttack,
                channel.Vox.HoldRelease,
                channel.Vox.Threshold,
                channel.Vox.DebouncerDelayOn,
                channel.Vox.DebouncerDelayOff,
                deviceTypeId,
                id,
                channelId,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, vox);
            AddToGuidList(guidList, vox);

            // The AGC on/off state comes from channel.AGCDynamicsEnabled. The limiter enable and
            // voicing switch are separate values read from AGCDynamics.
            ConfigBlockAGCDynamics agc = new ConfigBlockAGCDynamics(
                channel.AGCDynamicsEnabled,
                channel.AGCDynamics.ThresholddBFullScale,
                channel.AGCDynamics.NoiseFloorSensitivitydB,
                channel.AGCDynamics.TargetLeveldBFullScale,
                channel.AGCDynamics.HoldTimeSamples,
                channel.AGCDynamics.MaximumRateSamples,
                channel.AGCDynamics.MaximumGainChangedB,
                channel.AGCDynamics.MaximumGainChangedBNegative,
                channel.AGCDynamics.LimiterThresholdLinear,
                channel.AGCDynamics.LimiterEnable,
                channel.AGCDynamics.VoicingSwitch,
                channel.AGCDynamics.NoiseFloorMinimumdBFullScale,
                deviceTypeId,
                id,
                channelId,
                Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, agc);
            AddToGuidList(guidList, agc);

            // Phantom power here is read from channel.PhantomPower, unlike the amplifier path,
            // which takes it as an argument.
            ConfigBlockMicPhantomPower phantomPower = new ConfigBlockMicPhantomPower(channel.PhantomPower, deviceTypeId, id, channelId, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, phantomPower);
            AddToGuidList(guidList, phantomPower);
        }
    }
}
