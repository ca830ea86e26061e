/*
 * Compiles one world's device-level configuration into config blocks stored on the
 * WorldCompilation. For each emergency zone it collects the devices that can mute or join
 * emergency paging, each with a bitmask of channels or lines. It also builds one world-wide list
 * of device type and id pairs. The ANC, WR1 and VI6 builders fill a per-device block list through
 * AddToGuidList, hand new blocks to AddWorldConfigBlock, end with the table size and password
 * blocks, and wrap the list in a ConfigBlockRoot. They index blocks and dictionaries already
 * stored on worldCompilation, such as zone BGM lists, zone device lists, ANC monitoring
 * definitions and VI6 configuration blocks, so those must exist first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ICSharpCode.SharpZipLib.Zip;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Core.Xml;
using Teltetia.Resource;
using Teltetia.Firmware;
using Teltetia.Firmware.Package;

namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
        /// <summary>
        /// Builds one ConfigBlockEmergencyZoneDeviceList per emergency zone. Each entry names a
        /// device and two masks: the first passed as the mute list, the second as the add list.
        /// Networked amplifier processors get the same value in both masks, while paging stations,
        /// telco devices and VI8s fill only the first and pass 0 for the second. A device with no
        /// matching channel, line or page code is left out, so a zone with no qualifying devices
        /// still gets a block, just with an empty list.
        /// </summary>
        private void CreateEmergencyZoneDeviceList(WorldCompilation worldCompilation)
        {
            // Create Emergency Zone Device List config blocks
            worldCompilation.EmergencyZoneDeviceListConfigBlocks.Clear();
            foreach(EmergencyZone emergencyZone in worldCompilation.World.EmergencyZones)
            {
                // Rebuilt for each zone. Its order follows the loops below: processors, each
                // primary immediately followed by its secondary, then WS4, WS10, POTS1, VoIP1 and
                // VI8 devices.
                List<ConfigStructureEmergencyDevice> emergencyZoneDeviceList = new List<ConfigStructureEmergencyDevice>();

                // Create a device structure for each DSP device that contains or has a different reference to a zone that
                // belongs to that emergency zone.
                foreach(NetworkedAmplifierProcessor dspNetAmpProc in worldCompilation.World.GetPrimaryNetworkedAmplifierProcessors())
                {
                    // Check for a zone reference in programs that are in a ScheduledPage state so they can be in case of
                    // an emergency.
                    bool foundZone = false;
                    // One bit per output channel, with channel N at bit N-1. It stays 0 unless a
                    // matching program is found.
                    uint outputChannelList = 0;
                    // A program matches only through the emergency zone of its lowest output
                    // channel. When it matches, every output channel of that program is set in the
                    // mask, including channels whose own zone differs.
                    foreach(ANCProgramSource scheduledProgram in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(dspNetAmpProc))
                    {
                        if(scheduledProgram.LowestOutputChannel.EmergencyZone == emergencyZone)
                        {
                            // Setup the output channel bits to be on or off depending on whether the channel is in the list or not.
                            foreach(DeviceAudioOutputChannel outputChannel in scheduledProgram.OutputChannels)
                            {
                                // Example: a program on output channels 1 and 3 adds 1<<0 plus
                                // 1<<2, giving 5. The mask accumulates across all matching
                                // programs of this processor.
                                outputChannelList += (uint)1 << (outputChannel.ChannelNumber - 1);
                            }

                            foundZone = true;
                        }
                    }

                    // foundZone is tracked apart from the mask, so a matching program with no
                    // output channels still lists the device, with a mask of 0.
                    if(foundZone)
                    {
                        // Added the config information for the first DSP device.
                        ConfigStructureEmergencyDevice dspDevice = new ConfigStructureEmergencyDevice(dspNetAmpProc.DeviceType,
                                                                                                      dspNetAmpProc.Id,
                                                                                                      outputChannelList,           // Mute Zone OutputChannelList
                                                                                                      outputChannelList);          // Add Zone OutputChannelList
                        emergencyZoneDeviceList.Add(dspDevice);

                        // The secondary processor receives the same mask as its primary, so both
                        // cover the same channels for this zone. With no secondary, only the
                        // primary is listed.
                        if(dspNetAmpProc.Secondary != null)
                        {
                            // Added the config information for the redundant DPS device.
                            ConfigStructureEmergencyDevice redundantDspDevice = new ConfigStructureEmergencyDevice(dspNetAmpProc.Secondary.DeviceType,
                                                                                                                   dspNetAmpProc.Secondary.Id,
                                                                                                                   outputChannelList,           // Mute Zone OutputChannelList
                                                                                                                   outputChannelList);          // Add Zone OutputChannelList
                            emergencyZoneDeviceList.Add(redundantDspDevice);
                        }
                    }
                }

                // Create a device structure for each WS4 device that has a different reference to a zone that
                // belongs to that emergency zone.
                foreach(WS4 ws4 in worldCompilation.World.WS4s)
                {
                    // Only add the device if it is emergency capable.
                    if(ws4.IsEmergencyPagingStation)
                    {
                        // A paging station qualifies either because its aux port is in
                        // SecurityAccess mode or because one of its emergency page codes targets
                        // this zone. The page code scan is skipped once the first condition holds.
                        bool foundZone = false;

                        // WS4 can mute zones when placed in emergency mode
                        if (ws4.AuxPortMode == PagingStationAuxPortModes.SecurityAccess || ws4.AuxPortMode == PagingStationAuxPortModes.SecurityAccess)
                        {
                            foundZone = true;
                        }

                        // Check to see if any of the emergency page codes allow paging to the emergency zone
                        if (!foundZone)
                        {
                            foreach (DeviceEmergencyPageCode emergencyPageCode in ws4.EmergencyPageCodes)
                            {
                                // Each WS4 entry wraps an EmergencyPageCode that may be null, and
                                // such entries are passed over. The loop stops at the first code
                                // whose zone list contains this zone.
                                if (emergencyPageCode.EmergencyPageCode != null && emergencyPageCode.EmergencyPageCode.EmergencyZones.Contains(emergencyZone))
                                {
                                    foundZone = true;
                                    break;
                                }
                            }
                        }

                        if (foundZone)
                        {
                            // Setup the output channel byte to indicate that programs can be muted for emergency paging
                            // and added to the emergency page.
                            uint outputChannelList = 1;

                            // Unlike the processor entries, the device type here is the constant
                            // DeviceType.WS4 rather than a value read from the device, and the
                            // first mask is a fixed 1 instead of channel bits.
                            ConfigStructureEmergencyDevice emergencyDevice = new ConfigStructureEmergencyDevice(DeviceType.WS4,
                                                                                                                ws4.Id,
                                                                                                                outputChannelList,      // Mute Zone OutputChannelList
                                                                                                                0);                     // Add Zone OutputChannelList
                            emergencyZoneDeviceList.Add(emergencyDevice);
                        }
                    }
                }

                // Create a device structure for each WS10 device that has a different reference to a zone that
                // belongs to that emergency zone.
                foreach(WS10 ws10 in worldCompilation.World.WS10s)
                {
                    // Only add the device if it is emergency capable.
                    if(ws10.IsEmergencyPagingStation)
                    {
                        // Mirrors the WS4 test, except that WS10 EmergencyPageCodes holds
                        // EmergencyPageCode objects directly, so each one's zone list is read with
                        // no inner code to unwrap.
                        bool foundZone = false;
                        if (ws10.AuxPortMode == PagingStationAuxPortModes.SecurityAccess || ws10.AuxPortMode == PagingStationAuxPortModes.SecurityAccess)
                        {
                            foundZone = true;
                        }

                        // Check to see if any of the emergency page codes allow paging to the emergency zone
                        if (!foundZone)
                        {
                            foreach (EmergencyPageCode emergencyPageCode in ws10.EmergencyPageCodes)
                            {
                                if (emergencyPageCode.EmergencyZones.Contains(emergencyZone))
                                {
                                    foundZone = true;
                                    break;
                                }
                            }
                        }

                        if (foundZone)
                        {
                            // Setup the output channel byte to indicate that programs can be muted for emergency paging
                            // and added to the emergency page.
                            uint outputChannelList = 1;

                            // Same fixed masks as the WS4 entries: 1 for mute, 0 for add.
                            ConfigStructureEmergencyDevice emergencyDevice = new ConfigStructureEmergencyDevice(DeviceType.WS10,
                                                                                                                ws10.Id,
                                                                                                                outputChannelList,           // Mute Zone OutputChannelList
                                                                                                                0);                 // Add Zone OutputChannelList
                            emergencyZoneDeviceList.Add(emergencyDevice);
                        }
                    }
                }

                // Telco devices get one bit per line, with line N at bit N-1. A bit is set when
                // TelcoDeviceManager reports that the line is configured to page this emergency
                // zone, and only the mute mask is filled.
                foreach (POTS1 pots1 in worldCompilation.World.POTS1s)
                {
                    bool foundZone = false;
                    uint outputChannelList = 0;
                    foreach (TelcoLine telcoLine in pots1.Lines)
                    {
                        if (TelcoDeviceManager<POTS1>.IsLineConfiguredToMakeEmergencyPage(telcoLine, emergencyZone))
                        {
                            outputChannelList += (uint)1 << (telcoLine.LineNumber - 1);
                            foundZone = true;
                        }
                    }

                    if (foundZone)
                    {
                        ConfigStructureEmergencyDevice pots1Device = new ConfigStructureEmergencyDevice(pots1.DeviceType,
                                                                                                        pots1.Id,
                                                                                                        outputChannelList,                  // Mute Zone OutputChannelList
                                                                                                        0);                                 // Add Zone OutputChannelList
                        emergencyZoneDeviceList.Add(pots1Device);
                    }
                }

                // VoIP1 devices follow the same per-line rule as POTS1, through TelcoDeviceManager
                // specialized for VoIP1.
                foreach (VoIP1 voip1 in worldCompilation.World.VoIP1s)
                {
                    bool foundZone = false;
                    uint outputChannelList = 0;
                    foreach (TelcoLine telcoLine in voip1.Lines)
                    {
                        if (TelcoDeviceManager<VoIP1>.IsLineConfiguredToMakeEmergencyPage(telcoLine, emergencyZone))
                        {
                            outputChannelList += (uint)1 << (telcoLine.LineNumber - 1);
                            foundZone = true;
                        }
                    }

                    if (foundZone)
                    {
                        ConfigStructureEmergencyDevice voip1Device = new ConfigStructureEmergencyDevice(voip1.DeviceType,
                                                                                                        voip1.Id,
                                                                                                        outputChannelList,                  // Mute Zone OutputChannelList
                                                                                                        0);                                 // Add Zone OutputChannelList
                        emergencyZoneDeviceList.Add(voip1Device);
                    }
                }

                // VI8 devices get one bit per input channel, with channel N at bit N-1, for each
                // channel whose emergency page code is set and lists this zone. Channels without a
                // page code never set a bit.
                foreach (VI8 vi8 in worldCompilation.World.VI8s)
                {
                    bool foundZone = false;
                    uint outputChannelList = 0;
                    foreach (DeviceAudioInputChannel inputChannel in vi8.InputChannels)
                    {
                        if (inputChannel.EmergencyPageCode != null && inputChannel.EmergencyPageCode.EmergencyZones.Contains(emergencyZone))
                        {
                            // Example: matching input channels 2 and 4 give 2 plus 8, a mask of
                            // 10.
                            outputChannelList += (uint)1 << (inputChannel.ChannelNumber - 1);
                            foundZone = true;
                        }
                    }

                    if (foundZone)
                    {
                        ConfigStructureEmergencyDevice vi8Device = new ConfigStructureEmergencyDevice(vi8.DeviceType,
                                                                                                        vi8.Id,
                                                                                                        outputChannelList,                  // Mute Zone OutputChannelList
                                                                                                        0);                                 // Add Zone OutputChannelList
                        emergencyZoneDeviceList.Add(vi8Device);
                    }
                }

                // Create the ConfigBlock for the specific Emergency Zone     
                ConfigBlockEmergencyZoneDeviceList configBlock = new ConfigBlockEmergencyZoneDeviceList((byte)(emergencyZone.Id + worldCompilation.World.MaxZoneId), emergencyZoneDeviceList, Project.IsTeltetiaReleaseVersion);
                // The block built above is numbered emergencyZone.Id plus the world's MaxZoneId,
                // cast to byte. For example, Id 3 with MaxZoneId 100 gives 103, and any sum above
                // 255 wraps modulo 256. The same block is stored under the emergency zone id and
                // also registered with the world.
                worldCompilation.EmergencyZoneDeviceListConfigBlocks.Add(emergencyZone.Id, configBlock);
                AddWorldConfigBlock(worldCompilation, configBlock);
            }
        }

        /// <summary>
        /// Builds one ConfigBlockWorldDeviceList that names each device in the world by type and
        /// id. Entries are grouped by device type in the fixed order of the loops below. The block
        /// is kept on worldCompilation.WorldDeviceListBlock and also registered with the world.
        /// </summary>
        private void CreateWorldDeviceLists(WorldCompilation worldCompilation)
        {
            // Each listed collection contributes one entry per device, with no filtering. The
            // length is therefore the device count of these types plus one for each processor that
            // has a secondary.
            List<ConfigStructureDevice> worldDeviceList = new List<ConfigStructureDevice>();

            // Get a list of objects that we need to create table entries for.
            //   DS4, WS4, DS10, WS10, DSP1's, Routers redundant DSP's
            foreach(DS4 ds4 in worldCompilation.World.DS4s)
            {
                // The DS4, WS4, DS10 and WS10 entries use constant device types, whereas processor
                // entries take DeviceType from the device itself.
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.DS4, ds4.Id));
            }

            foreach (WS4 ws4 in worldCompilation.World.WS4s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.WS4, ws4.Id));
            }

            foreach(DS10 ds10 in worldCompilation.World.DS10s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.DS10, ds10.Id));
            }

            foreach(WS10 ws10 in worldCompilation.World.WS10s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.WS10, ws10.Id));
            }

            foreach(NetworkedAmplifierProcessor dspNetAmpProc in worldCompilation.World.GetPrimaryNetworkedAmplifierProcessors())
            {
                worldDeviceList.Add(new ConfigStructureDevice(dspNetAmpProc.DeviceType, dspNetAmpProc.Id));

                // A secondary is listed right after its primary, so redundant pairs stay adjacent
                // in the list.
                if (dspNetAmpProc.Secondary != null)
                {
                    worldDeviceList.Add(new ConfigStructureDevice(dspNetAmpProc.Secondary.DeviceType, dspNetAmpProc.Secondary.Id));
                }
            }

            foreach (VO4 vo4 in worldCompilation.World.VO4s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.VO4, vo4.Id));
            }

            foreach (VI6 vi6 in worldCompilation.World.VI6s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.VI6, vi6.Id));
            }

            foreach (GPIO1 gpio1 in worldCompilation.World.GPIO1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.GPIO1, gpio1.Id));
            }

            foreach (MS1 ms1 in worldCompilation.World.MS1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.MS1, ms1.Id));
            }

            foreach (WR1 wr1 in worldCompilation.World.WR1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.WR1, wr1.Id));
            }

            foreach (LSI lsi in worldCompilation.World.LSIs)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.LSI, lsi.Id));
            }

            foreach (ANC anc in worldCompilation.World.ANCs)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.ANC, anc.Id));
            }

            foreach (TTS1 tts1 in worldCompilation.World.TTS1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.TTS1, tts1.Id));
            }

            foreach (VI8 vi8 in worldCompilation.World.VI8s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.VI8, vi8.Id));
            }

            foreach (VoIP1 voip1 in worldCompilation.World.VoIP1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.VoIP1, voip1.Id));
            }

            foreach (POTS1 pots1 in worldCompilation.World.POTS1s)
            {
                worldDeviceList.Add(new ConfigStructureDevice(DeviceType.POTS1, pots1.Id));
            }

            worldCompilation.WorldDeviceListBlock = new ConfigBlockWorldDeviceList(worldCompilation.World.Id, worldDeviceList, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, worldCompilation.WorldDeviceListBlock);
        }

        /// <summary>
        /// Removes the first entry whose device type and id both match the given DeviceTypeId.
        /// Later duplicates stay, and a device that is not present leaves the list unchanged.
        /// </summary>
        private void RemoveDeviceFromList(DeviceTypeId device, List<ConfigStructureDevice> list)
        {
            for (int i = 0; i < list.Count; i++)
            {
                ConfigStructureDevice structure = list[i];
                if (structure.DeviceType == device.DeviceType && structure.Id == device.DeviceId)
                {
                    // The break ends the scan after one removal, so the indices shifted by
                    // RemoveAt are never revisited.
                    list.RemoveAt(i);
                    break;
                }
            }
        }

        /// <summary>
        /// Linear scan using the same type-and-id test as RemoveDeviceFromList. It returns false
        /// for an empty list.
        /// </summary>
        private bool DoesListContainDevice(List<ConfigStructureDevice> list, DeviceTypeId device)
        {
            foreach (ConfigStructureDevice structure in list)
            {
                if (structure.DeviceType == device.DeviceType && structure.Id == device.DeviceId)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Creates one root config block per ANC device. Each device list gets description, general
        /// timeout and emergency priority threshold blocks, then the ANC settings block and every
        /// monitoring definition stored for that ANC. A table size block and the system password
        /// block follow, and the list is wrapped in a ConfigBlockRoot under configId.
        /// </summary>
        private void CreateANCConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            foreach (ANC anc in worldCompilation.World.ANCs)
            {
                // A fresh list per device. The order in which blocks are added here is the order
                // handed to ConfigBlockRoot.
                List<ConfigBlockBase> deviceConfigBlockBaseList = new List<ConfigBlockBase>();

                AddDescriptionBlock(worldCompilation, anc, DeviceType.ANC, deviceConfigBlockBaseList);
                AddGeneralTimeoutBlocks(deviceConfigBlockBaseList);
                AddEmergencyPagingPriorityThresholdBlock(deviceConfigBlockBaseList);

                // The settings block is keyed by the device's DeviceTypeId and copies its
                // microphone, noise, compensation and ramp settings as they stand. No value is
                // range-checked here.
                ConfigBlockANC ancConfigBlock = new ConfigBlockANC(anc.GetDeviceTypeId(),
                                                                   anc.Bypass,
                                                                   anc.Microphone1Gain,
                                                                   anc.Microphone2Gain,
                                                                   anc.EnableMicrophone1,
                                                                   anc.EnableMicrophone2,
                                                                   anc.PhantomPower1,
                                                                   anc.PhantomPower2,
                                                                   anc.NoiseWeighting,
                                                                   anc.NoiseFloor,
                                                                   anc.NoiseThreshold,
                                                                   anc.MinimumCompensation,
                                                                   anc.MaximumCompensation,
                                                                   anc.RampInGainTau,
                                                                   anc.RampOutGainTau,
                                                                   anc.Ratio,
                                                                   anc.MaximumRampInRate,
                                                                   anc.MaximumRampOutRate,
                                                                   anc.RT60InMilliseconds,
                                                                   Project.IsTeltetiaReleaseVersion);
                // The settings block is new, so it goes both into this device's list and to
                // AddWorldConfigBlock. The monitoring definitions below are only listed, not
                // registered again.
                AddToGuidList(deviceConfigBlockBaseList, ancConfigBlock);
                AddWorldConfigBlock(worldCompilation, ancConfigBlock);

                // Add all the ANC Monitoring definitions to the Root Config Block
                foreach (ConfigBlockANCMonitoringDefinition ancMonitoringDefinition in worldCompilation.ANCMonitoringDefinitions[anc.GetDeviceTypeId()])
                {
                    // The dictionary lookup above needs an entry for this ANC's DeviceTypeId, or
                    // the loop cannot start.
                    AddToGuidList(deviceConfigBlockBaseList, ancMonitoringDefinition);
                }

                // Called once all the content blocks are listed, so only the password block
                // follows it.
                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.ANC, anc.Id, deviceConfigBlockBaseList);
                AddSystemPasswordBlock(deviceConfigBlockBaseList);

                // Create the device structure config block and register it as a world config block
                ConfigBlockRoot rootBlock = new ConfigBlockRoot(configId,
                                                                anc.Name,
                                                                DeviceType.ANC,
                                                                anc.Id,
                                                                deviceConfigBlockBaseList,
                                                                Project.IsTeltetiaReleaseVersion);

                // Each ANC therefore registers two blocks with the world: its settings block and
                // this root.
                AddWorldConfigBlock(worldCompilation, rootBlock);
            }
        }

        /// <summary>
        /// Creates one root config block per WR1 device. A WR1 with a zone also references that
        /// zone's BGM list and zone device list, and gets a one-entry zone definition list. The WR1
        /// settings block takes the zone id and volume limits, or zero values when there is no
        /// zone. Every WR1 references the shared system mute text block.
        /// </summary>
        private void CreateWR1ConfigBlocks(WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            foreach (WR1 wr1 in worldCompilation.World.WR1s)
            {
                List<ConfigBlockBase> deviceConfigBlockBaseList = new List<ConfigBlockBase>();

                AddDescriptionBlock(worldCompilation, wr1, DeviceType.WR1, deviceConfigBlockBaseList);
                AddGeneralTimeoutBlocks(deviceConfigBlockBaseList);
                AddEmergencyPagingPriorityThresholdBlock(deviceConfigBlockBaseList);

                // The three lookups by zone id need entries for this zone to exist already on
                // worldCompilation. The BGM and device lists are only referenced, while the zone
                // definition list is new and so is also registered with the world.
                if (wr1.Zone != null)
                {
                    AddToGuidList(deviceConfigBlockBaseList, worldCompilation.ZoneBGMListConfigBlocks[wr1.Zone.Id]);
                    AddToGuidList(deviceConfigBlockBaseList, worldCompilation.ZoneDeviceListConfigBlocks[wr1.Zone.Id]);

                    List<ConfigStructureZoneInfo> zoneInfoList = new List<ConfigStructureZoneInfo>();
                    zoneInfoList.Add(worldCompilation.ZoneIdNameAndDefaultStateDictionary[wr1.Zone.Id]);
                    // The definition list holds just this remote's zone and is keyed by the WR1's
                    // DeviceTypeId.
                    ConfigBlockZoneDefinitionList configBlockZoneDefinitionList = new ConfigBlockZoneDefinitionList(wr1.GetDeviceTypeId(), zoneInfoList, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, configBlockZoneDefinitionList);
                    AddToGuidList(deviceConfigBlockBaseList, configBlockZoneDefinitionList);
                }

                // In the settings block, 0 stands for a WR1 without a zone.
                byte zoneId = 0;
                if (wr1.Zone != null)
                {
                    zoneId = wr1.Zone.Id;
                }

                // The volume limits come from the remote's zone, or are 0 with no zone, and are
                // converted to 16-bit values. Convert throws on values that are negative or above 65535.
                ConfigBlockWR1 configBlockWR1 = new ConfigBlockWR1(wr1.Id,
                                                                   zoneId,
                                                                   false,       // No longer used
                                                                   false,       // No longer used
                                                                   0x0000,      // No longer used
                                                                   wr1.Zone != null ? System.Convert.ToUInt16(wr1.Zone.VolumeRangeMin) : (ushort)0,
                                                                   wr1.Zone != null ? System.Convert.ToUInt16(wr1.Zone.VolumeRangeMax) : (ushort)0,
                                                                   false,       // No longer used
                                                                   true,        // No longer used
                                                                   Project.IsTeltetiaReleaseVersion);
                // The settings block is new, so it is registered with the world as well as listed
                // for the device.
                AddWorldConfigBlock(worldCompilation, configBlockWR1);
                AddToGuidList(deviceConfigBlockBaseList, configBlockWR1);

                // A single block shared from worldCompilation, referenced by every WR1 but not
                // registered here.
                AddToGuidList(deviceConfigBlockBaseList, worldCompilation.SystemMuteTextConfigBlock);

                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.WR1, wr1.Id, deviceConfigBlockBaseList);
                AddSystemPasswordBlock(deviceConfigBlockBaseList);

                // Create the device structure config block and register it as a world config block
                ConfigBlockRoot rootBlock = new ConfigBlockRoot(configId,
                                                                wr1.Name,
                                                                DeviceType.WR1,
                                                                wr1.Id,
                                                                deviceConfigBlockBaseList,
                                                                Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, rootBlock);
            }
        }

        /// <summary>
        /// Creates one root config block per VI6 device. For each of six inputs it adds input
        /// channel blocks, and for paging inputs also page code blocks and a page number slot. It
        /// then adds the page number block, preambles, shared MS1, message server and page limit
        /// blocks, timeouts, control I/O and zone definitions, and the BGM lists of zones that use
        /// this device's inputs. The table size and password blocks and the ConfigBlockRoot come
        /// last.
        /// </summary>
        private void CreateVI6ConfigBlocks(Universe universe, WorldCompilation worldCompilation, ConfigStructureConfigID configId)
        {
            foreach (VI6 vi6 in worldCompilation.World.VI6s)
            {
                List<ConfigBlockBase> deviceConfigBlockBaseList = new List<ConfigBlockBase>();

                AddDescriptionBlock(worldCompilation, vi6, DeviceType.VI6, deviceConfigBlockBaseList);

                // Build an array of page numbers that are configured to trigger emergency paging
                ushort[] emergencyPageCodes = new ushort[4];
                // Slots of inputs that are not paging inputs keep the array default of 0, and the
                // block below is made even when no slot is filled.
                bool foundEmergencyPageCodes = false;

                // The loop is fixed at six inputs, so vi6.InputChannels must hold at least six
                // entries. The channel numbers passed on are x + 1, that is 1 to 6.
                for (int x = 0; x < 6; x++)
                {
                    DeviceAudioInputChannel vi6Input = vi6.InputChannels[x];
                    CreateInputChannelConfigBlocks(worldCompilation, vi6.Id, DeviceType.VI6, Convert.ToByte(x + 1), vi6Input, deviceConfigBlockBaseList);

                    // A paging input's page number goes in the slot at ChannelNumber - 1. For
                    // example, channel 2 with page number 15 writes 15 into slot 1.
                    if (vi6Input.InputChannelType == InputChannelType.Paging)
                    {
                        // Create the page code config blocks for the ConfigID input channel.
                        AddConfigurationBlocksForPageCode(worldCompilation, deviceConfigBlockBaseList, vi6Input.PageCode);

                        // Keep track of the list of EmergencyPageCodes.
                        emergencyPageCodes[vi6Input.ChannelNumber-1] = vi6Input.PageCode.PageNo;
                        // This flag only decides whether the playback duration timeout block is
                        // added below.
                        foundEmergencyPageCodes = true;
                    }
                }

                // One such block per VI6, registered with the world and listed for the device.
                ConfigBlockxS4 emergencyPagingConfigBlock = new ConfigBlockxS4(emergencyPageCodes, DeviceType.VI6, vi6.Id, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, emergencyPagingConfigBlock);
                AddToGuidList(deviceConfigBlockBaseList, emergencyPagingConfigBlock);

                // The preambles assigned to this VI6 come from PreambleManager and are compiled
                // with the device's PreambleMode into this device's list.
                SortedPreambleList assignedPreambles = PreambleManager.GetAssignedPreambles(vi6);
                CreatePreambleConfiguration(universe, worldCompilation, vi6, 0, assignedPreambles, vi6.PreambleMode, deviceConfigBlockBaseList);

                // Every MS1 block in the world is referenced by every VI6, not only those tied to
                // its inputs.
                foreach (ConfigBlockMS1 configBlockMS1 in worldCompilation.MS1ConfigBlocks)
                {
                    AddToGuidList(deviceConfigBlockBaseList, configBlockMS1);
                }

                AddToGuidList(deviceConfigBlockBaseList, worldCompilation.MessageServersConfigBlock);
                AddToGuidList(deviceConfigBlockBaseList, worldCompilation.PageLimitConfigBlock);

                // Only a VI6 with at least one paging input gets a timeout block here, and only
                // the first PlaybackDuration block found in pagingDeviceTimeoutConfigBlocks is
                // taken.
                if (foundEmergencyPageCodes)
                {
                    foreach (ConfigBlockTimeOut ct in pagingDeviceTimeoutConfigBlocks)
                    {
                        if (ct.TimeoutId == TimeoutTypes.PlaybackDuration)
                        {
                            AddToGuidList(deviceConfigBlockBaseList, ct);
                            break;
                        }
                    }
                }

                // Here the general timeout and priority threshold blocks come after the
                // device-specific blocks, unlike ANC and WR1, where they follow the description
                // block.
                AddGeneralTimeoutBlocks(deviceConfigBlockBaseList);
                AddEmergencyPagingPriorityThresholdBlock(deviceConfigBlockBaseList);
                // The lookup needs a VI6 configuration block already stored for this device's
                // DeviceTypeId.
                AddToGuidList(deviceConfigBlockBaseList, worldCompilation.VI6ConfigurationBlocks[vi6.GetDeviceTypeId()]);

                // Create the Zone definition blocks using the list of zones from the Control Inputs and Control Outputs.
                List<ConfigStructureZoneInfo> zoneInfoList = new List<ConfigStructureZoneInfo>();
                // zoneInfoList goes in empty and is read afterwards, so any zones the helper adds
                // to it decide whether a zone definition list is made.
                CreateControlIOConfigBlocksForADevice(worldCompilation,
                                                        configId,
                                                        deviceConfigBlockBaseList,
                                                        zoneInfoList,
                                                        vi6,
                                                        vi6.ControlInputs,
                                                        vi6.ControlOutputs);
                // With no zones, no zone definition block is created or registered.
                if (zoneInfoList.Count > 0)
                {
                    ConfigBlockZoneDefinitionList configBlockZoneDefinitionList = new ConfigBlockZoneDefinitionList(vi6.GetDeviceTypeId(), zoneInfoList, Project.IsTeltetiaReleaseVersion);
                    AddToGuidList(deviceConfigBlockBaseList, configBlockZoneDefinitionList);
                    AddWorldConfigBlock(worldCompilation, configBlockZoneDefinitionList);
                }

                // Add the Background Music Lists for all zones that reference this device.  That is contained in the Input Channel Config Blocks.
                foreach (ConfigBlockBGMList configBlockBGMList in worldCompilation.ZoneBGMListConfigBlocks.Values)
                {
                    // Each BGM block stores its zone id. The zone found here is used without a
                    // check, so each id must name a zone in this world.
                    Zone zone = worldCompilation.World.FindZoneById(configBlockBGMList.Zone);
                    foreach (DeviceAudioInputChannel inputChannel in vi6.InputChannels)
                    {
                        // The block is listed once for this VI6 if any of its input channels is a
                        // background channel of that zone. The break stops a second matching
                        // channel from adding it again.
                        if (zone.BackgroundChannels.Contains(inputChannel))
                        {
                            AddToGuidList(deviceConfigBlockBaseList, configBlockBGMList);
                            break;
                        }
                    }
                }

                // The table size and password blocks close the list, as they do for ANC and WR1.
                GenerateDeviceTableSizeConfigBlock(worldCompilation, DeviceType.VI6, vi6.Id, deviceConfigBlockBaseList);
                AddSystemPasswordBlock(deviceConfigBlockBaseList);

                // Create the device structure config block and register it as a world config block
                ConfigBlockRoot rootBlock = new ConfigBlockRoot(configId,
                                                                vi6.Name,
                                                                DeviceType.VI6,
                                                                vi6.Id,
                                                                deviceConfigBlockBaseList,
                                                                Project.IsTeltetiaReleaseVersion);
                // Each VI6 adds this root to the world alongside the blocks registered above.
                AddWorldConfigBlock(worldCompilation, rootBlock);
            }
        }
    }
}
