/*
 * Imports per-device configuration blocks for VO4, VO4e, networked amplifier processor and MS1
 * devices into the world model held by a WorldConfigExtraction. Most methods get the device from
 * the world, run shared root-block helpers for descriptions, background inputs, zones and
 * channels, then walk the root block's child GUIDs and dispatch on block type. A block is skipped
 * when CheckIfProcessed reports it, and MarkAsProcessed is called once its data is applied. VO4e
 * handling runs the networked amplifier pass first, so the failover mode and feature blocks are
 * read before the VO4e-only steps. Each process method ends by passing the device, or the world
 * and device, to UpdateCoreCommand.Execute.
 */
using System;
using System.IO;
using Teltetia.Core;
using Teltetia.Network.Config;
using DevExpress.Utils;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Managers;
using System.Linq;
using Teltetia.Core.Xml;
using Teltetia.BusinessLayer;
using System.Runtime.Remoting;
using System.Runtime.Remoting.Lifetime;
using Teltetia.BusinessLayer.Commands;
using Teltetia.Compression;
using Teltetia.Network;
using Teltetia.Network.NetworkInterface;
using Path = System.IO.Path;
using ICSharpCode.SharpZipLib.Zip;
using System.Diagnostics;
using System.Xml.Serialization;
using DevExpress.XtraEditors;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class that contains properties and methods for extracting Teltetia configuration
    /// </summary>
    public partial class ConfigImporter
    {
        /// <summary>
        /// Fills a VO4 from its root block: descriptions, background inputs, zones, output
        /// channels, control inputs and outputs, then the page-active-relay and bundle child
        /// blocks.
        /// </summary>
        private void ProcessVO4Config ( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
        {
            World world = worldConfigExtraction.World;
            // The VO4 is looked up by the root device id alone, whereas the networked amplifier
            // lookups below build a DeviceTypeId from the device type and id.
            VO4 vo4 = GetWorldVO4 ( world, rootBlock.Device.Id, true );

            // These root-block helpers run before any per-channel or child-block step, so their
            // results are in the world by the time channels and relays are handled.
            ProcessDescriptionsInRootConfigBlock ( worldConfigExtraction, vo4, rootBlock );
            ProcessAudiaBackgroundInputsInRootConfigBlock ( worldConfigExtraction, rootBlock );
            ProcessZonesInRootConfigBlock ( worldConfigExtraction, rootBlock );

            // Process OutputChannels            
            foreach ( var devChan in vo4.OutputChannels )
                ProcessAudioOutputChannel ( worldConfigExtraction, rootBlock, devChan, devChan.ChannelNumber );

            // Process ControlInputs
            for ( int i = 0; i < vo4.ControlInputs.Count; i++ )
            {
                var controlInput = vo4.ControlInputs[i];
                // Each control input is processed under its own ChannelNumber, not its position in
                // the list.
                ProcessControlInput ( worldConfigExtraction, rootBlock, controlInput, controlInput.ChannelNumber );
            }

            // Process ControlOutputs
            for ( int i = 0; i < vo4.ControlOutputs.Count; i++ )
            {
                var controlOutput = vo4.ControlOutputs[i];
                // Control outputs also pass the whole list and the current index i, so the helper
                // receives both the channel number and the list position.
                ProcessControlOutput ( worldConfigExtraction, rootBlock, controlOutput, controlOutput.ChannelNumber, vo4.ControlOutputs, i, true );
            }

            // Process relays
            foreach ( ConfigBlockGUIDStructure childGuid in rootBlock.GUIDs )
            {
                // Only page-active-relay and bundle blocks are handled in this loop; child blocks
                // of any other type are neither read nor marked here.
                if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGE_ACTIVE_RELAYS )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        // The as cast gives null when the fetched block is of another class, and
                        // such a block is then left unmarked.
                        ConfigBlockPageActiveRelays block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockPageActiveRelays;
                        if ( block != null )
                        {
                            // i is the position in PagingPriorities and selects the ControlOutputs
                            // entry at the same index; it advances on zero entries too, so
                            // positions stay aligned. For priorities [0, 4, 0], only
                            // ControlOutputs[1] gets a paging-activity event, with priority 4.
                            int i = 0;
                            foreach ( var priority in block.PagingPriorities )
                            {
                                // A zero priority leaves that relay without a paging event; any
                                // nonzero entry needs ControlOutputs to have an entry at the same
                                // position.
                                if ( priority != 0 )
                                {
                                    var relay = vo4.ControlOutputs[i];                                    
                                    // The event records the priority, an AudioOutput source, the
                                    // VO4's own device type id and audio channel 0.
                                    PagingActivityLogicEvent logicEvent = new PagingActivityLogicEvent ( priority );
                                    logicEvent.PagingActivitySource = PagingActivitySource.AudioOutput;
                                    logicEvent.DeviceTypeId = vo4.GetDeviceTypeId ();
                                    logicEvent.AudioChannelNumber = 0;
                               
                                    relay.AssignEvent ( LogicOutputEventType.PagingActivity, logicEvent );
                                }

                                i++;
                            }

                            // The block is marked only after every priority is applied.
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockBundle block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockBundle;
                        // A bundle number of zero leaves CobraNet output unchanged and the block
                        // unmarked; any positive bundle enables it, whatever channel the block
                        // names.
                        if ( block != null && block.Bundle > 0 )
                        {
                            vo4.CobraNetOutputEnabled = true;
                            MarkAsProcessed ( block );
                        }
                    }
                }

            }

            // All VO4 changes made above are passed to UpdateCoreCommand.Execute in a single call
            // after the loop.
            UpdateCoreCommand.Execute ( vo4, true );
        }

        /// <summary>
        /// Linear search of the VO4's output channels by ChannelNumber; the first match is
        /// returned, and null when none matches, for example asking for channel 5 on a device with
        /// channels 1 to 4.
        /// </summary>
        private DeviceAudioOutputChannel GetVO4OutputChannel ( VO4 vo4, byte channelNumber )
        {
            DeviceAudioOutputChannel outputChannel = null;

            foreach ( DeviceAudioOutputChannel devChan in vo4.OutputChannels )
            {
                if ( devChan.ChannelNumber == channelNumber )
                {
                    outputChannel = devChan;
                    break;
                }
            }

            return outputChannel;
        }

        /// <summary>
        /// Configures a VO4e by running the full networked amplifier pass, then page codes, control
        /// inputs and outputs, channel-active control outputs, and the relay and bundle blocks.
        /// </summary>
        private void ProcessVO4eConfig ( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, VO4e device )
        {
            // This must run first: it is where FailoverMode is read from the amplifier block, and
            // that value decides below whether control outputs are tied to channel activity.
            ProcessNetworkedAmplifierProcessorConfig ( worldConfigExtraction, rootBlock, device );
            // Page codes are imported only for the VO4e; the VO4 and generic amplifier paths do
            // not call this helper.
            ProcessPageCodesInRootConfigBlock ( worldConfigExtraction, rootBlock );

            // Process ControlInputs
            for ( int i = 0; i < device.ControlInputs.Count; i++ )
            {
                var controlInput = device.ControlInputs[i];
                // As with the VO4, control inputs are processed under their own channel numbers.
                ProcessControlInput ( worldConfigExtraction, rootBlock, controlInput, controlInput.ChannelNumber );
            }

            // Process ControlOutputs
            for ( int i = 0; i < device.ControlOutputs.Count; i++ )
            {
                var controlOutput = device.ControlOutputs[i];
                ProcessControlOutput ( worldConfigExtraction, rootBlock, controlOutput, controlOutput.ChannelNumber, device.ControlOutputs, i, true );
            }

            // Set the enable flags for control outputs linked to each channel
            if ( device.FailoverMode != AmplifierFailoverMode.Standalone )
                Manager.VO4e.SetControlOutputsToChannelActive ( device );
            
            // Process relays
            foreach ( ConfigBlockGUIDStructure childGuid in rootBlock.GUIDs )
            {
                // The relay and bundle handling mirrors the VO4 loop, with the extra channel check
                // on bundle blocks.
                if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGE_ACTIVE_RELAYS )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockPageActiveRelays block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockPageActiveRelays;
                        if ( block != null )
                        {
                            // Same position mapping as in the VO4 loop: entry i of
                            // PagingPriorities drives device.ControlOutputs[i], and zero entries
                            // are skipped but still counted.
                            int i = 0;
                            foreach ( var priority in block.PagingPriorities )
                            {
                                if ( priority != 0 )
                                {
                                    var relay = device.ControlOutputs[i];
                                    PagingActivityLogicEvent logicEvent = new PagingActivityLogicEvent ( priority );
                                    logicEvent.PagingActivitySource = PagingActivitySource.AudioOutput;
                                    logicEvent.DeviceTypeId = device.GetDeviceTypeId ();
                                    logicEvent.AudioChannelNumber = 0;
                                    
                                    relay.AssignEvent ( LogicOutputEventType.PagingActivity, logicEvent );
                                }

                                i++;
                            }

                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_BUNDLE )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockBundle block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockBundle;
                        // Unlike the VO4, a VO4e bundle block enables CobraNet output only when it
                        // belongs to channel 1 and has a positive bundle number; other bundle
                        // blocks stay unmarked.
                        if ( block != null && block.Channel == 1 && block.Bundle > 0 )
                        {
                            device.CobraNetOutputEnabled = true;
                            MarkAsProcessed ( block );
                        }
                    }
                }

            }

            // The VO4e is committed once, after the amplifier pass and all VO4e-specific steps.
            UpdateCoreCommand.Execute ( device, true );
        }

        /// <summary>
        /// Handles only the root record of a networked amplifier: the device is fetched by type and
        /// id, given the root block's name and committed.
        /// </summary>
        private void ProcessNetworkedAmplifierProcessorRoot ( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
        {
            // Create the device and set the name
            World world = worldConfigExtraction.World;
            // The lookup key combines the root block's device type with its device id.
            NetworkedAmplifierProcessor device = GetWorldNetworkedAmplifierProcessor ( world, new DeviceTypeId ( rootBlock.Device.DeviceType, rootBlock.Device.Id ), true );

            device.Name = rootBlock.Name;
            UpdateCoreCommand.Execute ( device, true );
        }

        /// <summary>
        /// Applies a networked amplifier's root-block helpers and channels, then walks its child
        /// blocks for failover, emergency zones, power, gain, end-of-line devices, relay
        /// priorities, impedance monitoring and device features.
        /// </summary>
        private void ProcessNetworkedAmplifierProcessorConfig ( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock, NetworkedAmplifierProcessor amp )
        {
            World world = worldConfigExtraction.World;

            // Unlike the VO4 path, emergency messages are imported here as well, and background
            // inputs are processed before descriptions.
            ProcessAudiaBackgroundInputsInRootConfigBlock ( worldConfigExtraction, rootBlock );
            ProcessDescriptionsInRootConfigBlock ( worldConfigExtraction, amp, rootBlock );
            ProcessZonesInRootConfigBlock ( worldConfigExtraction, rootBlock );
            ProcessEmergencyMessagesInRootConfigBlock ( worldConfigExtraction, rootBlock );

            // Process OutputChannels
            foreach ( var devChan in amp.OutputChannels )
                ProcessAudioOutputChannel ( worldConfigExtraction, rootBlock, devChan, devChan.ChannelNumber );

            // Small Amplifier specific data
            SmallAmplifier smallAmp = amp as SmallAmplifier;
            // Input channels exist only on SmallAmplifier instances, so other amplifier types skip
            // this step.
            if ( smallAmp != null )
            {
                // Process InputChannels
                foreach ( var devChan in smallAmp.InputChannels )
                    ProcessAudioInputChannel ( worldConfigExtraction, rootBlock, devChan, devChan.ChannelNumber );
            }

            // Process device features
            foreach ( ConfigBlockGUIDStructure childGuid in rootBlock.GUIDs )
            {
                if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_TELTETIA_AMP )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockTeltetiaAmplifier block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockTeltetiaAmplifier;
                        if ( block != null )
                        {
                            // FailoverMode is copied whenever an amplifier block is found; the
                            // redundancy flags then pair adjacent output channels by list
                            // position.
                            amp.FailoverMode = block.FailoverMode;
                            // Flag 12 makes list entry 0 fail over to entry 1, flag 34 makes entry
                            // 2 fail over to entry 3, and so on; a cleared flag leaves the
                            // existing FailoverChannel as it is, and a set flag needs the list to
                            // reach that position.
                            if ( block.Chans12AreRedundant ) amp.OutputChannels[0].FailoverChannel = amp.OutputChannels[1];
                            if ( block.Chans34AreRedundant ) amp.OutputChannels[2].FailoverChannel = amp.OutputChannels[3];
                            if ( block.Chans56AreRedundant ) amp.OutputChannels[4].FailoverChannel = amp.OutputChannels[5];
                            if ( block.Chans78AreRedundant ) amp.OutputChannels[6].FailoverChannel = amp.OutputChannels[7];

                            // In chassis mode the partner is fetched with this amplifier's
                            // DeviceType and the block's BackupDeviceId; Primary only decides the
                            // argument order, which is primary first and secondary second.
                            if ( amp.FailoverMode == AmplifierFailoverMode.Chassis )
                            {
                                // If it's flagged primary, this device is the primary of the pair, otherwise it's the secondary
                                if ( block.Primary )
                                {
                                    NetworkedAmplifierProcessor secondaryDevice = GetWorldNetworkedAmplifierProcessor ( world,
                                        new DeviceTypeId ( amp.DeviceType, block.BackupDeviceId ), true );
                                    Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair ( amp, secondaryDevice );
                                }
                                else
                                {
                                    NetworkedAmplifierProcessor primaryDevice = GetWorldNetworkedAmplifierProcessor ( world,
                                        new DeviceTypeId ( amp.DeviceType, block.BackupDeviceId ), true );
                                    Teltetia.BusinessLayer.Managers.NetworkedAmplifierProcessorManager.LinkDeviceFailoverPair ( primaryDevice, amp );
                                }
                            }

                            // These alarm and failover flags are copied for every amplifier type,
                            // before the type-specific fields below.
                            amp.ELDFaultTriggersFailover = block.ELDFaultTriggersFailover;
                            amp.SecondaryNetworkFaultTriggersAlarm = block.SecondaryNetworkFaultTriggersAlarm;
                            amp.StopEmergencyMessageNoNetwork = block.StopEmergencyMessageNoNetwork;
                            // Process SmallAmplifier first by referencing the smallAmp object, then directly if of type VO4e, as VO4e is not derived from
                            // Smallamplifier type.
                            if ( smallAmp != null )
                            {
                                smallAmp.Aux1PowerFaultTriggersAlarm = block.Aux1FaultTriggersAlarm;
                                smallAmp.Aux2PowerFaultTriggersAlarm = block.Aux2FaultTriggersAlarm;
                                smallAmp.PsuFaultTriggersAlarm = block.PsuFaultTriggersAlarm;
                            }

                            // The PoE fault flags are stored only on a VO4e.
                            VO4e amp4e = amp as VO4e;
                            if ( amp4e != null )
                            {
                                amp4e.Aux1FaultTriggersAlarm = block.Aux1FaultTriggersAlarm;
                                amp4e.Aux2FaultTriggersAlarm = block.Aux2FaultTriggersAlarm;
                                amp4e.PoE1FaultTriggersAlarm = block.PoE1FaultTriggersAlarm;
                                amp4e.PoE2FaultTriggersAlarm = block.PoE2FaultTriggersAlarm;
                            }

                            // The amplifier block is marked only after the type-specific flags are
                            // applied.
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_EMERG_ZONEDEF_LIST )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockEmergencyZoneDefinitionList block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockEmergencyZoneDefinitionList;
                        if ( block != null )
                        {
                            foreach ( ConfigStructureEmergencyZoneDefinition structure in block.EmergencyZones )
                            {
                                // Convert in to a emergency zone id
                                byte id = ( byte ) ( structure.Zone - world.MaxZoneId);

                                // An existing emergency zone with this id is reused and
                                // overwritten, so a repeated id in the list leaves the last
                                // entry's name and delay.
                                EmergencyZone emergencyZone = world.FindEmergencyZoneById ( id );
                                if ( emergencyZone == null )
                                {
                                    // Create emergency zone using the default emergency zone category
                                    emergencyZone = new EmergencyZone ();
                                    emergencyZone.World = world;
                                    emergencyZone.Id = id;
                                    emergencyZone.Category = world.EmergencyZoneCategories.DefaultCategory;
                                    world.EmergencyZones.Add ( emergencyZone );
                                }

                                // Set the name
                                emergencyZone.Name = structure.Name;
                                // Set the phased evac delay
                                emergencyZone.PhasedEvacDelay = ( ushort ) structure.PhasedEvacuationDelay;

                                // Each emergency zone is committed inside the loop, one
                                // UpdateCoreCommand call per list entry.
                                UpdateCoreCommand.Execute ( emergencyZone, true );
                            }

                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_AM600_DEPRECATED141 )
                {
                    if ( CheckIfProcessed ( childGuid ) == false && CheckIfProcessed ( childGuid ) == false )
                    {
                        // The legacy AM600 block sets the same Impedance and PowerLevel fields as
                        // the power amplifier block below.
                        ConfigBlockAM600LegacyV141 block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockAM600LegacyV141;
                        if ( block != null )
                        {
                            // Channels are matched by channel number; when none matches, the block
                            // is still marked, so its data is dropped.
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, block.Channel );
                            if ( outputChannel != null )
                            {
                                outputChannel.Impedance = block.Impendance;
                                outputChannel.PowerLevel = block.PowerLevel;
                                UpdateCoreCommand.Execute ( outputChannel, true );
                            }

                            // The block is marked whether or not a matching output channel was
                            // found.
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_POWERAMP )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockPowerAmplifier block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockPowerAmplifier;
                        if ( block != null )
                        {
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, block.Channel );
                            if ( outputChannel != null )
                            {
                                outputChannel.Impedance = block.Impendance;
                                outputChannel.PowerLevel = block.PowerLevel;
                                UpdateCoreCommand.Execute ( outputChannel, true );
                            }

                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DSP_VA_GAIN )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockDSPTeltetiaAmplifierGain block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockDSPTeltetiaAmplifierGain;
                        if ( block != null )
                        {
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, block.Channel );
                            if ( outputChannel != null )
                            {
                                // Gain is cast to sbyte; a value outside -128 to 127 keeps only
                                // its low eight bits in an unchecked context.
                                outputChannel.Gain = ( sbyte ) block.Gain;

                                UpdateCoreCommand.Execute ( outputChannel, true );
                            }
                            MarkAsProcessed ( block );
                        }

                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ELD_COUNT_DEPRECATED16 )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockEndOfLineDeviceCountLegacyV16 block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockEndOfLineDeviceCountLegacyV16;
                        if ( block != null )
                        {
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, block.Channel );
                            if ( outputChannel != null )
                            {
                                // A positive end-of-line device count sets the ELD type to PLD2
                                // and a zero count sets None; no per-channel UpdateCoreCommand
                                // call is made for this block.
                                outputChannel.EldCount = block.NumberOfEndOfLineDevices;
                                outputChannel.ELDType = ( outputChannel.EldCount > 0 ) ? ELDType.PLD2 : ELDType.None;
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_ELD_LOCATIONS_DEPRECATED16 )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockELDLocationsLegacyV16 block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockELDLocationsLegacyV16;
                        if ( block != null )
                        {
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, block.Channel );
                            if ( outputChannel != null )
                            {
                                // first remove all eld locations we already know
                                outputChannel.ELDs.Clear();
                                // add eld locations from config file
                                foreach ( ConfigStructureELDLocation item in block.ELDsAssignedToChannel )
                                {
                                    ELD eld = new ELD();
                                    // Each raw MAC address from the block is turned into a string
                                    // with MACAddress.ToString before it is stored.
                                    eld.MACAddress = Teltetia.Network.NetworkInterface.MACAddress.ToString ( item.MACAddress );
                                    eld.Location = item.Location;
                                    outputChannel.ELDs.Add ( eld );
                                }
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_PAGE_ACTIVE_RELAYS )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockPageActiveRelays block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockPageActiveRelays;
                        if ( block != null )
                        {
                            // Relay priorities here go to output channels by channel number,
                            // starting at 1. For priorities [5, 0, 3], channels 1, 2 and 3 get 5,
                            // 0 and 3; unlike the VO4 relay loop, zero entries are stored too, and
                            // numbers with no matching channel are skipped.
                            byte i = 1;
                            foreach ( var priority in block.PagingPriorities )
                            {
                                // No index by channel, simply increment the channel number
                                DeviceAudioOutputChannel backgroundChannel = GetAmplifierOutputChannel ( amp, i++ );
                                if ( backgroundChannel != null )
                                {
                                    backgroundChannel.PageActiveRelayPriority = priority;
                                }
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockImpedanceMonitoring block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockImpedanceMonitoring;
                        if ( block != null )
                        {
                            // The block supplies its own channel number, which is matched against
                            // ChannelNumber rather than used as a list position.
                            byte channelNumber = block.GetChannelNumber ();
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, channelNumber );
                            // Channels without impedance monitoring data are skipped, but the
                            // block is still marked below.
                            if ( ( outputChannel != null ) && ( outputChannel.ImpedanceMonitoringData != null ) )
                            {
                                outputChannel.ImpedanceMonitoringData.EnableMonitoring = block.EnableMonitoring;
                                outputChannel.ImpedanceMonitoringData.EnableAlarms =  block.EnableAlarms;
                                outputChannel.ImpedanceMonitoringData.AveragingLengthInSamples = block.AveragingLengthInSamples;
                                outputChannel.ImpedanceMonitoringData.SpeakerType = block.SpeakerType;
                                outputChannel.ImpedanceMonitoringData.AdvancedSettings = block.AdvancedSettings;
                                outputChannel.ImpedanceMonitoringData.AssistedCommissioning = block.AssistedCommissioning;
                                outputChannel.ImpedanceMonitoringData.CommissioningEnable = block.CommissioningEnabled;
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_SCHEDULEDTEST ||
                          childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockImpedanceMonitoringScheduledTest block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockImpedanceMonitoringScheduledTest;
                        if ( block != null )
                        {
                            byte channelNumber = block.GetChannelNumber ();
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, channelNumber );
                            if ( ( outputChannel != null ) && ( outputChannel.ImpedanceMonitoringData != null ) )
                            {
                                outputChannel.ImpedanceMonitoringData.ScheduleEnable = block.ScheduleEnable;
                                outputChannel.ImpedanceMonitoringData.ScheduleOccurrence = block.ScheduleOccurrence;
                                // Schedule days are copied element by element into the channel's
                                // own array only when both arrays have the same length; otherwise
                                // the channel's existing days are kept.
                                if ( outputChannel.ImpedanceMonitoringData.ScheduleDays.Length == block.ScheduleDays.Length )
                                {
                                    for ( int i = 0; i < block.ScheduleDays.Length; i++ )
                                    {
                                        outputChannel.ImpedanceMonitoringData.ScheduleDays[i] = block.ScheduleDays[i];
                                    }
                                }
                                outputChannel.ImpedanceMonitoringData.ScheduleStartTime = block.ScheduleStartTime;
                                outputChannel.ImpedanceMonitoringData.ScheduleFinishTime = block.ScheduleFinishTime;
                                outputChannel.ImpedanceMonitoringData.ScheduleRepeatHours = block.ScheduleRepeatHours;
                                outputChannel.ImpedanceMonitoringData.ScheduleRepeatMinutes = block.ScheduleRepeatMinutes;
                                outputChannel.ImpedanceMonitoringData.SchedulePinkNoiseLevel = block.UISchedulePinkNoiseLevel;
                                // The first three tone levels are written only when the channel
                                // has at least as many bands as GetBandCount returns for the
                                // amplifier's device type.
                                if(outputChannel.ImpedanceMonitoringData.Bands.Count >= ImpedanceMonitoringDefaultAndLimits.GetBandCount(amp.DeviceType))
                                {
                                    outputChannel.ImpedanceMonitoringData.Bands[0].ToneGeneratorLevel = block.UIScheduleTone1Level;
                                    outputChannel.ImpedanceMonitoringData.Bands[1].ToneGeneratorLevel = block.UIScheduleTone2Level;
                                    outputChannel.ImpedanceMonitoringData.Bands[2].ToneGeneratorLevel = block.UIScheduleTone3Level;

                                }
                                // The fourth band's tone level comes only from the version 2 block
                                // type, and only when the channel has more than three bands.
                                if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORINGV2_SCHEDULEDTEST && outputChannel.ImpedanceMonitoringData.Bands.Count > 3 )
                                {
                                    //Set band 4 values
                                    ConfigBlockImpedanceMonitoringV2ScheduledTest blockv2 = block as ConfigBlockImpedanceMonitoringV2ScheduledTest;
                                    // The version 2 schedule also sets the fourth band, when the
                                    // channel has one.
                                    outputChannel.ImpedanceMonitoringData.Bands[3].ToneGeneratorLevel = blockv2.UIScheduleTone4Level;
                                }
                                outputChannel.ImpedanceMonitoringData.StimulusSource = block.StimulusSource;
                                outputChannel.ImpedanceMonitoringData.BackgroundEffect = block.BackgroundEffect;
                                outputChannel.ImpedanceMonitoringData.SuspendForHighPriorityAudio = block.SuspendForHighPriorityAudio;
                                outputChannel.ImpedanceMonitoringData.ProgramAudioFirst = block.ProgramAudioFirst;
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_IMPEDANCE_MONITORING_BAND )
                {
                    if ( CheckIfProcessed ( childGuid ) == false )
                    {
                        ConfigBlockImpedanceMonitoringBand block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockImpedanceMonitoringBand;
                        if ( block != null )
                        {
                            byte channelNumber = block.GetChannelNumber ();
                            DeviceAudioOutputChannel outputChannel = GetAmplifierOutputChannel ( amp, channelNumber );
                            // A band index beyond the channel's band list is ignored, and the
                            // block is still marked.
                            if ( ( outputChannel != null ) && ( outputChannel.ImpedanceMonitoringData != null )
                                && ( block.BandIndex < outputChannel.ImpedanceMonitoringData.Bands.Count) )
                            {
                                var band = outputChannel.ImpedanceMonitoringData.Bands[block.BandIndex];

                                band.Enabled = block.EnabledBand;
                                band.CentreFrequency = block.CenterFrequency;
                                band.BandWidth = block.BandWidth;
                                band.NominalImpedance = block.NominalImpedance;
                                band.Tolerance = block.Tolerance;
                            }
                            MarkAsProcessed ( block );
                        }
                    }
                }
                else if ( childGuid.BlockId.BlockType == ConfigBlockTypes.BLOCK_DEVICE_FEATURES )
                {
                    // Unlike the other branches, this block is read without a CheckIfProcessed
                    // check, so it is applied and marked each time it appears.
                    ConfigBlockDeviceFeatures block = GetConfigBlock ( worldConfigExtraction, childGuid ) as ConfigBlockDeviceFeatures;
                    if ( block != null )
                    {
                        if ( block.Features.ContainsKey ( ( byte ) AmplifierFeaturesType.ImpedanceMonitoringMode ) )
                        {
                            // Features is keyed by the feature type as a byte; a positive value
                            // turns the flag on, zero turns it off, and a missing key leaves the
                            // flag unchanged.
                            amp.ImpedanceMonitoringFaultTriggersFailover = ( block.Features[( byte ) AmplifierFeaturesType.ImpedanceMonitoringMode] > 0 ) ? true : false;
                        }
                        // Soft overload detection is read only for device types that
                        // NetworkedAmplifierProcessorManager reports as supporting it.
                        if ( NetworkedAmplifierProcessorManager.SupportsSoftOverloadDetection(amp.DeviceType) && block.Features.ContainsKey ( ( byte ) AmplifierFeaturesType.SoftOverloadDetection ) )
                        {
                            amp.EnableSoftOverloadDetection = ( block.Features[( byte ) AmplifierFeaturesType.SoftOverloadDetection] > 0 ) ? true : false;
                        }
                        MarkAsProcessed ( block );
                    }
                }

            }

            // The amplifier is committed once after every child block has been applied.
            UpdateCoreCommand.Execute ( amp, true );
        }

        /// <summary>
        /// Same search as GetVO4OutputChannel but for any networked amplifier: the first channel
        /// whose ChannelNumber matches is returned, or null when none does.
        /// </summary>
        private DeviceAudioOutputChannel GetAmplifierOutputChannel ( NetworkedAmplifierProcessor amp, byte channelNumber )
        {
            DeviceAudioOutputChannel outputChannel = null;

            foreach ( DeviceAudioOutputChannel devChan in amp.OutputChannels )
            {
                if ( devChan.ChannelNumber == channelNumber )
                {
                    outputChannel = devChan;
                    break;
                }
            }

            return outputChannel;
        }

        /// <summary>
        /// Handles only an MS1 root record: the device is fetched by the root's DeviceTypeId and
        /// given the root block's name.
        /// </summary>
        private void ProcessMS1Root ( WorldConfigExtraction worldConfigExtraction, ConfigBlockRoot rootBlock )
        {
            World world = worldConfigExtraction.World;
            MS1 device = GetWorldMS1(world, rootBlock.Device.DeviceTypeId, true);
            device.Name = rootBlock.Name;

            // Unlike the other root handlers, the world itself is passed to UpdateCoreCommand
            // before the device.
            UpdateCoreCommand.Execute ( world, true );

            UpdateCoreCommand.Execute ( device, true );
        }

    }
}
