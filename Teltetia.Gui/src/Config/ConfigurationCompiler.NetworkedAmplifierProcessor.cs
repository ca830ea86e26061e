/*
 * Compiles one networked amplifier processor, and its optional secondary unit, into configuration
 * blocks. Each block is registered with the world compilation and added to one of two id lists:
 * guidList for the primary and failoverGuidList for the secondary, which get nap.Id/nap.DeviceType
 * and failoverId/failoverDeviceType respectively. The method first walks the output channels once,
 * emitting per-channel power, gain, end-of-line, sensitivity and impedance blocks while collecting
 * relay priorities, zone list indices and emergency zone data through lists it passes to helpers.
 * It then builds three 8-entry routing arrays from the world's ANC program sources. Last come the
 * device-wide feature, emergency, LED/alarm, relay, timeout, table-size and password blocks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Teltetia.AudioFiles;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Firmware.Package;
using Teltetia.Network.NetworkInterface;
using Teltetia.Resource;


namespace Teltetia.Gui.Config
{
    public partial class ConfigurationCompiler
    {
    /// <summary>
    /// Adds every configuration block for nap and, when nap.Secondary is set, a mirrored block for
    /// the secondary to failoverGuidList. Blocks created here are passed to AddWorldConfigBlock
    /// before AddToGuidList. Blocks that already live in worldCompilation (ANC definitions, zone
    /// device lists, emergency messages, MAC addresses, background inputs) are only added to the
    /// lists. Several lists created here (efemZone, deviceListReferenced, bucketIndicesAlreadyUsed)
    /// are handed to CreateOutputChannelConfigBlocks during the channel pass and read back
    /// afterwards. The order of that pass matters.
    /// </summary>
    private void CreateConfigBlocksForNetworkedAmplifierProcessor(WorldCompilation worldCompilation, ConfigStructureConfigID configId, NetworkedAmplifierProcessor nap,
      List<ConfigBlockBase> guidList, List<ConfigBlockBase> failoverGuidList, byte failoverId, DeviceType failoverDeviceType, List<ConfigStructureZoneInfo> localZoneInfo)
    {
      // if there are any emergency zones at all, write the emergency zone info
      List<ConfigStructureEmergencyZoneDefinition> efemZone = new List<ConfigStructureEmergencyZoneDefinition>();

      // One relay priority per output channel, indexed by ChannelNumber - 1, so channel numbers
      // are 1-based and must not exceed the channel count. Channels the loop skips keep priority
      // 0.
      byte[] pageActiveRelayPriorities = new byte[nap.OutputChannels.Count];

      // Both casts yield null when nap is not that type, and those nulls switch off the VO4e-only
      // and small-amplifier-only sections below.
      VO4e vO4e = nap as VO4e;
      SmallAmplifier smallAmplifier = nap as SmallAmplifier;
      // Create the description blocks
      AddDescriptionBlock(worldCompilation, nap, nap.DeviceType, guidList);
            if (nap.Secondary != null) AddDescriptionBlock(worldCompilation, nap.Secondary, failoverDeviceType, failoverGuidList);
      
      // Create a whole lot of lists, or initialise values that are needed a bit later
      List<byte> deviceListReferenced = new List<byte>();
      // Handed to CreateOutputChannelConfigBlocks. Its byte values are read back in the emergency
      // section as bundle numbers that sit above World.MaxZoneId.
      System.Collections.Generic.List<byte> bucketIndicesAlreadyUsed = new System.Collections.Generic.List<byte>();
      List<Teltetia.Core.DeviceAudioOutputChannel> failoverCopies = new List<DeviceAudioOutputChannel>();
      // Passed as-is to every ConfigBlockPowerAmplifier. It starts at -55 and only small
      // amplifiers change it per channel.
      float implObjTraceASIServiceFailure;

      // Pre-seeds failoverCopies with channels that must not get their own blocks in the channel
      // loop. Only the Chassis and Three2One modes seed anything.
      if (nap.FailoverMode == AmplifierFailoverMode.Chassis || nap.FailoverMode == AmplifierFailoverMode.Three2One)
      {
        foreach (DeviceAudioOutputChannel channel in nap.OutputChannels)
        {
          switch (nap.FailoverMode)
          {
            case AmplifierFailoverMode.Chassis:
              // In Chassis mode every fourth channel is held back. On an 8-channel unit that is
              // channels 4 and 8.
              if (channel.ChannelNumber % 4 == 0)
              {
                failoverCopies.Add(channel);
              }
              break;
            // In Three2One mode only channel numbers divisible by 8 are held back, so on an
            // 8-channel unit only channel 8.
            case AmplifierFailoverMode.Three2One:
              if (channel.ChannelNumber % 8 == 0)
              {
                failoverCopies.Add(channel);
              }
              break;
          }
        }
      }
     
      // Set once, outside the loop, so a small-amplifier channel with an impedance not listed
      // below inherits whatever value the previous channel left. For example, a 70 V channel 1
      // sets -50, and an unlisted impedance on channel 2 also gets -50.
      implObjTraceASIServiceFailure = -55;
      foreach (DeviceAudioOutputChannel outputChannel in nap.OutputChannels)
      {
        // A channel is compiled only if neither it nor its failover partner has been handled yet.
        // After channel 1 with partner 2 is compiled, both are added to failoverCopies, so channel
        // 2 is skipped when the loop reaches it. Its blocks were already emitted under channel 1
        // using channel 1's settings.
        if (!failoverCopies.Contains(outputChannel) && !failoverCopies.Contains(outputChannel.FailoverChannel))
        {
            // Small amplifiers choose the value per impedance. -50 is used for 25 V, 4 Ω and 70 V,
            // and -57 for 100 V and 8 Ω.
            if (smallAmplifier != null)
            {
              switch (outputChannel.Impedance)
              {
                case AmplifierImpedances.TwentyFiveVolts:
                case AmplifierImpedances.FourOhms:
                case AmplifierImpedances.SeventyVolts:
                  // use -50
                  implObjTraceASIServiceFailure = -50;
                  break;

                case AmplifierImpedances.OneHundredVolts:
                case AmplifierImpedances.EightOhms:
                  // use -57
                  implObjTraceASIServiceFailure = -57;
                  break;

                // Any other impedance leaves the current value unchanged.
                default:
                  break;
              }
            }

            // Ground-fault alarms are a small-amplifier setting. Every other device type passes
            // false.
            bool isGroundFaultAlarmEnabled = false;
            if (smallAmplifier != null)
            {
                isGroundFaultAlarmEnabled = smallAmplifier.GetChannelGroundFaultTriggersAlarm(outputChannel.ChannelNumber);
            }

            // Besides creating the channel's routing blocks, this call is the only place in this
            // method that fills deviceListReferenced, bucketIndicesAlreadyUsed and efemZone. The
            // zone list, emergency mode and message sections later depend on what it adds.
            CreateOutputChannelConfigBlocks(worldCompilation, nap.Id, failoverId, nap.DeviceType, outputChannel, outputChannel.FailoverChannel, guidList, failoverGuidList, deviceListReferenced, localZoneInfo, bucketIndicesAlreadyUsed, efemZone, false, false, isGroundFaultAlarmEnabled);

            // Compile the power amplifiers
            ConfigBlockPowerAmplifier powerAmp;
            // The primary gets one power amplifier block for this channel. When a failover partner
            // exists, the partner gets a second block that reuses this channel's impedance and
            // power level.
            powerAmp = new ConfigBlockPowerAmplifier(nap.DeviceType, nap.Id, outputChannel.ChannelNumber, outputChannel.Impedance, outputChannel.PowerLevel, 0, implObjTraceASIServiceFailure,
              Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, powerAmp);
            AddToGuidList(guidList, powerAmp);
            // We need to compile also for the failover channels.
            if(outputChannel.FailoverChannel != null)
            {
                powerAmp = new ConfigBlockPowerAmplifier(nap.DeviceType, nap.Id, outputChannel.FailoverChannel.ChannelNumber, outputChannel.Impedance, outputChannel.PowerLevel, 0, implObjTraceASIServiceFailure,
                  Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, powerAmp);
                AddToGuidList(guidList, powerAmp);

            }
            if (nap.Secondary != null)
            {
              // The secondary unit gets the same power blocks under failoverId and
              // failoverDeviceType, with the same channel numbers, including the partner channel.
              powerAmp = new ConfigBlockPowerAmplifier(failoverDeviceType, failoverId, outputChannel.ChannelNumber, outputChannel.Impedance, outputChannel.PowerLevel, 0, implObjTraceASIServiceFailure,
              Project.IsTeltetiaReleaseVersion);
              AddWorldConfigBlock(worldCompilation, powerAmp);
              AddToGuidList(failoverGuidList, powerAmp);
                if (outputChannel.FailoverChannel != null)
                {
                    powerAmp = new ConfigBlockPowerAmplifier(failoverDeviceType, failoverId, outputChannel.FailoverChannel.ChannelNumber, outputChannel.Impedance, outputChannel.PowerLevel, 0, implObjTraceASIServiceFailure,
                  Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, powerAmp);
                    AddToGuidList(failoverGuidList, powerAmp);
                }
            }

            // Compile the gain processing blocks
            ConfigBlockDSPTeltetiaAmplifierGain gainDSP;
            // The gain block follows the same pattern as the power blocks: this channel, then its
            // partner with this channel's gain, then both again for the secondary.
            gainDSP = new ConfigBlockDSPTeltetiaAmplifierGain(outputChannel.Gain, nap.DeviceType, nap.Id, outputChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, gainDSP);
            AddToGuidList(guidList, gainDSP);
                // We need to compile also for the failover channels.
                if(outputChannel.FailoverChannel != null)
                {
                gainDSP = new ConfigBlockDSPTeltetiaAmplifierGain(outputChannel.Gain, nap.DeviceType, nap.Id, outputChannel.FailoverChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, gainDSP);
                    AddToGuidList(guidList, gainDSP);
                }
                
            if (nap.Secondary != null)
            {
              gainDSP = new ConfigBlockDSPTeltetiaAmplifierGain(outputChannel.Gain, failoverDeviceType, failoverId, outputChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
              AddWorldConfigBlock(worldCompilation, gainDSP);
              AddToGuidList(failoverGuidList, gainDSP);
                    if (outputChannel.FailoverChannel != null)
                    {
                        gainDSP = new ConfigBlockDSPTeltetiaAmplifierGain(outputChannel.Gain, failoverDeviceType, failoverId, outputChannel.FailoverChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, gainDSP);
                        AddToGuidList(failoverGuidList, gainDSP);
                    }


                }

            // Compile the ELD section
            if (ELDDefaultAndLimits.GetSupportedELDType(nap.DeviceType).Count > 0)
            {
              // Separate location lists are kept for this channel and for its failover partner.
              // The partner's list is filled only when a partner exists.
              List<ConfigStructureELDLocation> eldLocations = new List<ConfigStructureELDLocation>(outputChannel.ELDs.Count);
              List<ConfigStructureELDLocation> eldLocationsFailover = new List<ConfigStructureELDLocation>(outputChannel.ELDs.Count);
              foreach (ELD eld in outputChannel.ELDs)
              {
                // The ELD MAC string is parsed with MACAddress.FromString, and the result is
                // paired with the ELD's location.
                ConfigStructureELDLocation eldLoc = new ConfigStructureELDLocation(MACAddress.FromString(eld.MACAddress), eld.Location);
                eldLocations.Add(eldLoc);
              }

              ConfigBlockEOL eolDSPConfig = new ConfigBlockEOL(nap.DeviceType, nap.Id, outputChannel.ChannelNumber, outputChannel.Pld.CentreFrequency, outputChannel.Pld.NominalImpedance, outputChannel.Pld.Tolerance, 
                outputChannel.ELDType, outputChannel.Pld.Location, outputChannel.Pld.IsConfigured, outputChannel.Pld.Level, outputChannel.EldCount, eldLocations, Project.IsTeltetiaReleaseVersion);
              AddWorldConfigBlock(worldCompilation, eolDSPConfig);
              AddToGuidList(guidList, eolDSPConfig);
                // We need to compile also for the failover channels.
                if(outputChannel.FailoverChannel != null)
                {
                    // The partner's EOL block uses the partner's own PLD settings, ELD type, count
                    // and ELD locations, unlike the power and gain blocks, which copy this
                    // channel's values.
                    DeviceAudioOutputChannel foChannel = outputChannel.FailoverChannel;
                    foreach (ELD eld in foChannel.ELDs)
                    {
                        ConfigStructureELDLocation eldLoc = new ConfigStructureELDLocation(MACAddress.FromString(eld.MACAddress), eld.Location);
                        eldLocationsFailover.Add(eldLoc);
                    }
                    eolDSPConfig = new ConfigBlockEOL(nap.DeviceType, nap.Id, foChannel.ChannelNumber, foChannel.Pld.CentreFrequency, foChannel.Pld.NominalImpedance, foChannel.Pld.Tolerance,
                      foChannel.ELDType, foChannel.Pld.Location, foChannel.Pld.IsConfigured, foChannel.Pld.Level, foChannel.EldCount, eldLocationsFailover, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, eolDSPConfig);
                    AddToGuidList(guidList, eolDSPConfig);
                }
                    if (nap.Secondary != null)
                {
                    // The secondary's matching channel is found by position (ChannelNumber - 1),
                    // so the secondary must have at least as many output channels as this channel
                    // number. Only its ELD locations are used. The PLD settings in the block below
                    // come from the primary's channel.
                    DeviceAudioOutputChannel foOutputChannel = nap.Secondary.OutputChannels[outputChannel.ChannelNumber - 1];
                    List<ConfigStructureELDLocation> foLocations = new List<ConfigStructureELDLocation>(foOutputChannel.ELDs.Count);
                foreach (ELD eld in foOutputChannel.ELDs)
                {
                    ConfigStructureELDLocation eldLoc = new ConfigStructureELDLocation(MACAddress.FromString(eld.MACAddress), eld.Location);
                    foLocations.Add(eldLoc);
                }
                eolDSPConfig = new ConfigBlockEOL(failoverDeviceType, failoverId, outputChannel.ChannelNumber, outputChannel.Pld.CentreFrequency, outputChannel.Pld.NominalImpedance, outputChannel.Pld.Tolerance, outputChannel.ELDType, outputChannel.Pld.Location, 
                  outputChannel.Pld.IsConfigured, outputChannel.Pld.Level, outputChannel.EldCount, foLocations, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, eolDSPConfig);
                AddToGuidList(failoverGuidList, eolDSPConfig);
                    if (outputChannel.FailoverChannel != null)
                    {
                        DeviceAudioOutputChannel foOCChannel = outputChannel.FailoverChannel;
                        // The secondary's partner-channel EOL block takes its settings from the
                        // primary's partner channel and reuses the location list built for that
                        // partner above.
                        eolDSPConfig = new ConfigBlockEOL(failoverDeviceType, failoverId, foOCChannel.ChannelNumber, foOCChannel.Pld.CentreFrequency, foOCChannel.Pld.NominalImpedance, foOCChannel.Pld.Tolerance, foOCChannel.ELDType, foOCChannel.Pld.Location,
                  foOCChannel.Pld.IsConfigured, foOCChannel.Pld.Level, foOCChannel.EldCount, eldLocationsFailover, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, eolDSPConfig);
                        AddToGuidList(failoverGuidList, eolDSPConfig);

                    }


                }
              
            }

            // VO4e units also get an output sensitivity block per compiled channel. For the
            // primary, the device type is fixed to DeviceType.VO4e rather than taken from nap.
            if (vO4e != null)
            {
                // Compile the output sensitivity DSP
                ConfigBlockDSPOutputSensitivity outputSensitivity = new ConfigBlockDSPOutputSensitivity(outputChannel.OutputSensitivity, DeviceType.VO4e, vO4e.Id, outputChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, outputSensitivity);
                AddToGuidList(guidList, outputSensitivity);

                // We need to compile also for the failover channels.
                if(outputChannel.FailoverChannel != null)
                {
                    outputSensitivity = new ConfigBlockDSPOutputSensitivity(outputChannel.OutputSensitivity, DeviceType.VO4e, vO4e.Id, outputChannel.FailoverChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, outputSensitivity);
                    AddToGuidList(guidList, outputSensitivity);
                }
                if (nap.Secondary != null)
                {
                    outputSensitivity = new ConfigBlockDSPOutputSensitivity(outputChannel.OutputSensitivity, failoverDeviceType, failoverId, outputChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                    AddWorldConfigBlock(worldCompilation, outputSensitivity);
                    AddToGuidList(failoverGuidList, outputSensitivity);
                    // We need to compile also for the failover channels.
                    if(outputChannel.FailoverChannel != null)
                    {
                        outputSensitivity = new ConfigBlockDSPOutputSensitivity(outputChannel.OutputSensitivity, failoverDeviceType, failoverId, outputChannel.FailoverChannel.ChannelNumber, Project.IsTeltetiaReleaseVersion);
                        AddWorldConfigBlock(worldCompilation, outputSensitivity);
                        AddToGuidList(failoverGuidList, outputSensitivity);
                    }
                    

                }
            }

            


            //Mix up the priority relay.  Two priorities could have come from 
            //a failover channel.
            pageActiveRelayPriorities[outputChannel.ChannelNumber - 1] = outputChannel.PageActiveRelayPriority;
            // The partner channel's relay gets the same priority. For example, if channel 1 has
            // priority 5 and partner 2, then entries 0 and 1 both become 5.
            if (outputChannel.FailoverChannel != null)
            {
                pageActiveRelayPriorities[outputChannel.FailoverChannel.ChannelNumber - 1] = outputChannel.PageActiveRelayPriority;
            }

            // Marking this channel and its partner as done is what makes the partner skip its own
            // pass. The pre-seeded Chassis/Three2One channels stay skipped because they were added
            // before the loop.
            failoverCopies.Add(outputChannel);
            if (outputChannel.FailoverChannel != null)
            {
              failoverCopies.Add(outputChannel.FailoverChannel);
            }
          }

          // Impedance monitoring - the other compilation code are including the output 
          // channels with no failover so don't lose them.
          if (ImpedanceMonitoringDefaultAndLimits.IsSupportingImpedanceMonitoring(nap.DeviceType))
          {
            // Impedance monitoring blocks
            CreateImpedanceMonitoringConfigBlocks(worldCompilation, nap.DeviceType, nap.Id, outputChannel, guidList);

            // Impedance monitoring blocks (the failover)
            if (nap.Secondary != null)
            {
              // This check sits outside the failoverCopies test, so every output channel gets
              // impedance monitoring, including skipped ones. The secondary's blocks are built
              // from the primary's channel object.
              CreateImpedanceMonitoringConfigBlocks(worldCompilation, failoverDeviceType, failoverId, outputChannel, failoverGuidList);
            }
          }
        }

        // Compile ConfigBlockDeviceFeatures
        Dictionary<byte, UInt32> status = new Dictionary<byte,UInt32>();
        // Feature 0 is always written, as 1 or 0 for whether an impedance monitoring fault
        // triggers failover.
        status.Add((byte)0, nap.ImpedanceMonitoringFaultTriggersFailover ? (UInt32)1 : (UInt32)0);  
        // Feature 1 is added only for device types that support soft overload detection, so the
        // dictionary holds one or two entries.
        if (NetworkedAmplifierProcessorManager.SupportsSoftOverloadDetection(nap.DeviceType))
        {
            status.Add((byte)1, nap.EnableSoftOverloadDetection ? (UInt32)1 : (UInt32)0);
        }
        ConfigBlockDeviceFeatures deviceFeature = new ConfigBlockDeviceFeatures(nap.Id, nap.DeviceType , status, Project.IsTeltetiaReleaseVersion);
        
        AddWorldConfigBlock(worldCompilation, deviceFeature);
        AddToGuidList(guidList, deviceFeature);
        // The secondary's features block reuses the same status dictionary instance as the
        // primary's.
        if (nap.Secondary != null)
        {
          deviceFeature = new ConfigBlockDeviceFeatures(failoverId, failoverDeviceType , status, Project.IsTeltetiaReleaseVersion);
          AddWorldConfigBlock(worldCompilation, deviceFeature);
          AddToGuidList(failoverGuidList, deviceFeature);
        }
      
        // Compile the ANC monitoring definitions blocks
        if (worldCompilation.AmplifierANCMonitoringDefinitions.ContainsKey(nap.GetDeviceTypeId()))
        {
          // ANC monitoring definitions are prebuilt per device in worldCompilation. Here they are
          // only added to the id list, not registered again.
          foreach (ConfigBlockANCMonitoringDefinition block in worldCompilation.AmplifierANCMonitoringDefinitions[nap.GetDeviceTypeId()])
          {
            AddToGuidList(guidList, block);
          }

          if (nap.Secondary != null)
          {
            // The secondary's entry is looked up without a ContainsKey check. This relies on an
            // entry existing for the secondary's id whenever one exists for the primary's.
            foreach (ConfigBlockANCMonitoringDefinition block in worldCompilation.AmplifierANCMonitoringDefinitions[nap.Secondary.GetDeviceTypeId()])
            {
              AddToGuidList(failoverGuidList, block);
            }
          }
        }
      // Identity map: entry n-1 holds n, so each channel starts routed to itself. After ANC
      // processing, this array feeds the GroupToChannel router.
      byte[] outputAmplifierDSPMix = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
      // All-zero mask. Only entries for channels that perform ANC get a source channel number
      // below. It feeds the DSP mixer.
      byte[] outputAmplifierDSPMixMask = new byte[8];
      // Identity map that feeds the CrossoverRouter. Only multiway sources change it.
      byte[] outputAmplifierDSPRoute = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };

      // Without ANC program sources for this device, all three arrays keep their initial values.
      if (worldCompilation.ANCProgramSourceList.ContainsKey(nap.GetDeviceTypeId()))
      {
        List<ANCProgramSource> sourceList = worldCompilation.ANCProgramSourceList[nap.GetDeviceTypeId()];

        // Counts local CobraNet inputs across sources. It advances for every source with the input
        // enabled, even when no bundle block is written because the zone lacks a local input.
        byte localChannelId = 1;
        // A single bundle number serves every local input of this device. Sources differ only by
        // localChannelId.
        ushort bundleNumber = BundleAllocation.GetAllocatedBundleNumber(nap.DeviceType, nap.Id, NetworkedAmplifierProcessorManager.GetBundleIndexForLocalCobraNetInput(nap));
        foreach (ANCProgramSource current in sourceList)
        {
          DeviceAudioOutputChannel foundChannel1 = null;
          DeviceAudioOutputChannel foundChannel2 = null;
          DeviceAudioOutputChannel foundChannel3 = null;
          DeviceAudioOutputChannel foundChannel4 = null;

          bool hasOutputClusterOffsetConnection = false;
          // Only the four multiway source types take the cluster "ramp" path below. All other
          // types use the group/channel mapping.
          switch (current.SourceType)
          {
            case AudioOutputChannelTypes.Multiway1:
            case AudioOutputChannelTypes.Multiway2:
            case AudioOutputChannelTypes.Multiway3:
            case AudioOutputChannelTypes.Multiway4:
              hasOutputClusterOffsetConnection = true;
              break;
          }

          // Compile the bundles and the DSP Routers
          if (current.LowestOutputChannel.LocalCobraNetInputEnabled)
          {

            if ((current.LowestOutputChannel.Zone != null) && (current.LowestOutputChannel.Zone.LocalInput))
            {
              // The CobraNet input number is one more than the lowest channel number, so lowest
              // channel 3 gives input 4. Convert.ToByte throws OverflowException if the sum
              // exceeds 255.
              byte localCobraNetInputNumber = Convert.ToByte(current.LowestOutputChannel.ChannelNumber + 1);

              ConfigBlockBundle bundleConfig = new ConfigBlockBundle(bundleNumber, localChannelId, nap.DeviceType, nap.Id, localCobraNetInputNumber, Project.IsTeltetiaReleaseVersion);
              AddWorldConfigBlock(worldCompilation, bundleConfig);
              AddToGuidList(guidList, bundleConfig);

              if (nap.Secondary != null)
              {
                bundleConfig = new ConfigBlockBundle(bundleNumber, localChannelId, nap.DeviceType, failoverId, localCobraNetInputNumber, Project.IsTeltetiaReleaseVersion);
                AddWorldConfigBlock(worldCompilation, bundleConfig);
                AddToGuidList(failoverGuidList, bundleConfig);
              }
            }

            localChannelId++;
          }

          // Ensures that, for a Channel source, only the first channel with a failover partner is
          // remapped.
          bool foundFailoverMixerMapping = false;
          foreach (DeviceAudioOutputChannel channel in current.OutputChannels)
          {
            if (hasOutputClusterOffsetConnection)
            {
              //Build "ramp"
              switch (channel.ClusterElement)
              {
                // For each cluster element class, the first channel seen becomes the anchor. Its
                // route entry points to the source's lowest channel, and every channel of that
                // class mixes from the anchor. For example, with lowest channel 1 and channels 1
                // (MF), 2 (LF), 3 (LF): Route[0]=1 and Mix[0]=1, then Route[1]=1, Mix[1]=2 and
                // Mix[2]=2.
                case ClusterElements.MF:
                  if (foundChannel1 == null)
                  {
                    foundChannel1 = channel;
                    outputAmplifierDSPRoute[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                  }
                  outputAmplifierDSPMix[channel.ChannelNumber - 1] = foundChannel1.ChannelNumber;
                  break;
                // MF1 and MF2 share one anchor, so both elements mix from whichever of them
                // appears first.
                case ClusterElements.MF1:
                case ClusterElements.MF2:
                  if (foundChannel2 == null)
                  {
                    foundChannel2 = channel;
                    outputAmplifierDSPRoute[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                  }
                  outputAmplifierDSPMix[channel.ChannelNumber - 1] = foundChannel2.ChannelNumber;
                  break;
                case ClusterElements.LF:
                  if (foundChannel3 == null)
                  {
                    foundChannel3 = channel;
                    outputAmplifierDSPRoute[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                  }
                  outputAmplifierDSPMix[channel.ChannelNumber - 1] = foundChannel3.ChannelNumber;
                  break;
                case ClusterElements.HF:
                  if (foundChannel4 == null)
                  {
                    foundChannel4 = channel;
                    outputAmplifierDSPRoute[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                  }
                  outputAmplifierDSPMix[channel.ChannelNumber - 1] = foundChannel4.ChannelNumber;
                  break;
              }
            }
            else
            {
              // Group sources map every member channel to the group's lowest channel. Channels 3
              // and 4 in a group with lowest channel 3 both get Mix value 3.
              switch (current.SourceType)
              {
                case AudioOutputChannelTypes.Group1:
                case AudioOutputChannelTypes.Group2:
                case AudioOutputChannelTypes.Group3:
                case AudioOutputChannelTypes.Group4:
                  outputAmplifierDSPMix[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                  break;
                case AudioOutputChannelTypes.Channel:
                  // For a Channel source, only the first channel with a failover partner is
                  // remapped, and its partner gets the same lowest channel. Channels without
                  // partners keep their identity entry.
                  if (foundFailoverMixerMapping == false && channel.FailoverChannel != null)
                  {
                    outputAmplifierDSPMix[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                    outputAmplifierDSPMix[channel.FailoverChannel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                    foundFailoverMixerMapping = true;
                  }
                  break;
              }
            }
          }

          // Build up any channels that need to perform ANC
          if (current.LowestOutputChannel.PerformANC)
          {
            // The ANC bundle assignment is looked up by source object, so every source that
            // performs ANC needs an entry in ANCBundleAssignments.
            byte ancMon = worldCompilation.ANCBundleAssignments[current].BundleChannel;

            // The lowest channel is the ANC reference written into the mask for every channel that
            // takes part.
            byte ancSourceChannel = current.LowestOutputChannel.ChannelNumber;
            switch (current.SourceType)
            {
              // For a Channel source, every member channel gets the lowest channel number in the
              // mask.
              case AudioOutputChannelTypes.Channel:
                foreach (DeviceAudioOutputChannel channel in current.OutputChannels)
                {
                  outputAmplifierDSPMixMask[channel.ChannelNumber - 1] = current.LowestOutputChannel.ChannelNumber;
                }
                break;
              // For a group, only the lowest channel's own mask entry is set. The other members
              // stay 0.
              case AudioOutputChannelTypes.Group1:
              case AudioOutputChannelTypes.Group2:
              case AudioOutputChannelTypes.Group3:
              case AudioOutputChannelTypes.Group4:
                if (current.LowestOutputChannel.PerformANC)
                {
                  outputAmplifierDSPMixMask[current.LowestOutputChannel.ChannelNumber - 1] = ancSourceChannel;
                }
                break;

              default:
                break;
            }


            // For multiway sources, only the anchor channel of each cluster element class gets the
            // ANC source in the mask. Channels that merely mix from an anchor stay 0.
            if (current.LowestOutputChannel.PerformANC)
            {
              if (foundChannel1 != null)
              {
                outputAmplifierDSPMixMask[foundChannel1.ChannelNumber - 1] = ancSourceChannel;
              }
              if (foundChannel2 != null)
              {
                outputAmplifierDSPMixMask[foundChannel2.ChannelNumber - 1] = ancSourceChannel;
              }
              if (foundChannel3 != null)
              {
                outputAmplifierDSPMixMask[foundChannel3.ChannelNumber - 1] = ancSourceChannel;
              }
              if (foundChannel4 != null)
              {
                outputAmplifierDSPMixMask[foundChannel4.ChannelNumber - 1] = ancSourceChannel;
              }
            }
          }
        }
      }

      // Create the DSP router and mixer configs
      ConfigBlockDSPRouter outputAmplifierDSPRoutePart1 = new ConfigBlockDSPRouter(nap.GetDeviceTypeId(), AmplifierDSPRouters.CrossoverRouter, outputAmplifierDSPRoute, Project.IsTeltetiaReleaseVersion);
      // The CrossoverRouter block gets outputAmplifierDSPRoute, and the secondary gets the same
      // array under its own device id.
      AddWorldConfigBlock(worldCompilation, outputAmplifierDSPRoutePart1);
      AddToGuidList(guidList, outputAmplifierDSPRoutePart1);
      if (nap.Secondary != null)
      {
        outputAmplifierDSPRoutePart1 = new ConfigBlockDSPRouter(nap.Secondary.GetDeviceTypeId(), AmplifierDSPRouters.CrossoverRouter, outputAmplifierDSPRoute, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, outputAmplifierDSPRoutePart1);
        AddToGuidList(failoverGuidList, outputAmplifierDSPRoutePart1);
      }

      // The mixer receives the ANC mask, where 0 marks channels that take no part in ANC.
      ConfigBlockDSPMixer outputAmplifierDSPMixPart1 = new ConfigBlockDSPMixer(nap.GetDeviceTypeId(), outputAmplifierDSPMixMask, Project.IsTeltetiaReleaseVersion);
      AddWorldConfigBlock(worldCompilation, outputAmplifierDSPMixPart1);
      AddToGuidList(guidList, outputAmplifierDSPMixPart1);
      if (nap.Secondary != null)
      {
        outputAmplifierDSPMixPart1 = new ConfigBlockDSPMixer(nap.Secondary.GetDeviceTypeId(), outputAmplifierDSPMixMask, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, outputAmplifierDSPMixPart1);
        AddToGuidList(failoverGuidList, outputAmplifierDSPMixPart1);
      }

      // The GroupToChannel router receives outputAmplifierDSPMix, the group, ramp and failover
      // mapping built above.
      ConfigBlockDSPRouter outputAmplifierDSPRoutePart2 = new ConfigBlockDSPRouter(nap.GetDeviceTypeId(), AmplifierDSPRouters.GroupToChannel, outputAmplifierDSPMix, Project.IsTeltetiaReleaseVersion);
      AddWorldConfigBlock(worldCompilation, outputAmplifierDSPRoutePart2);
      AddToGuidList(guidList, outputAmplifierDSPRoutePart2);
      if (nap.Secondary != null)
      {
        outputAmplifierDSPRoutePart2 = new ConfigBlockDSPRouter(nap.Secondary.GetDeviceTypeId(), AmplifierDSPRouters.GroupToChannel, outputAmplifierDSPMix, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, outputAmplifierDSPRoutePart2);
        AddToGuidList(failoverGuidList, outputAmplifierDSPRoutePart2);
      }
      
        // Add the zone lists
      foreach (byte index in deviceListReferenced)
      {
        // Zone device list blocks are shared across devices in worldCompilation. Each index
        // collected during the channel pass is looked up and only added to the id lists.
        ConfigBlockZoneDeviceList block = worldCompilation.ZoneDeviceListConfigBlocks[index];
        AddToGuidList(guidList, block);
        if (nap.Secondary != null)
        {
          AddToGuidList(failoverGuidList, block);
        }
      }

      // Build up emergency mode stuff
      bool emergencyModeActive = efemZone.Count > 0;

      // The emergency subsystem unit is the one configured for this device, or else the world's
      // master. If neither exists, the id below stays 0.
      LSI masterLsi16 = worldCompilation.World.EmergencySystemConfiguration.GetLSI16ForDevice(nap);
      if (masterLsi16 == null)
      {
        masterLsi16 = LSI16Manager.GetMaster(worldCompilation.World);
      }
      byte eldDeviceLsi16MasterId = 0;

      if (masterLsi16 != null)
      {
        eldDeviceLsi16MasterId = masterLsi16.Id;
      }
      // Emergency mode is on only when the channel pass added at least one emergency zone
      // definition. The flag, the LSI16 id and the world's highest zone id are written for both
      // units.
      ConfigBlock60849 eldConfig = new ConfigBlock60849(emergencyModeActive, nap.DeviceType, nap.Id, eldDeviceLsi16MasterId, nap.World.MaxZoneId, Project.IsTeltetiaReleaseVersion);
      AddWorldConfigBlock(worldCompilation, eldConfig);
      AddToGuidList(guidList, eldConfig);
      if (nap.Secondary != null)
      {
        eldConfig = new ConfigBlock60849(emergencyModeActive, failoverDeviceType, failoverId, eldDeviceLsi16MasterId, nap.World.MaxZoneId, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, eldConfig);
        AddToGuidList(failoverGuidList, eldConfig);
      }

      // Only E-variant small amplifiers get input channel blocks. Input numbers are 1-based, so
      // index 0 becomes input 1.
      if (smallAmplifier != null && smallAmplifier.IsAnEVariant)
      {
      for (int i = 0; i < smallAmplifier.InputChannels.Count; i++)
      {
        DeviceAudioInputChannel inputChannel = smallAmplifier.InputChannels[i];

        // The secondary's input blocks are built from the primary's input channel objects and
        // phantom power settings.
        CreateAmplifierInputChannelConfigBlocks(worldCompilation, smallAmplifier.Id, smallAmplifier.DeviceType, (byte)(i + 1), inputChannel, guidList, inputChannel.PhantomPower);
        if (smallAmplifier.Secondary != null)
        {
          CreateAmplifierInputChannelConfigBlocks(worldCompilation, failoverId, failoverDeviceType, (byte)(i + 1), inputChannel, failoverGuidList, inputChannel.PhantomPower);
        }
      }
      }

      if (emergencyModeActive)
      {
        // Looked up by the emergency unit's device id, so masterLsi16 must be set whenever
        // emergency mode is active.
        ConfigBlockEmergencySubsystemMACAddress emgMacAddressConfig = worldCompilation.EmergencySubsystemMACAddressConfigBlocks[masterLsi16.GetDeviceTypeId()];
        AddToGuidList(guidList, emgMacAddressConfig);
        if (nap.Secondary != null)
        {
          AddToGuidList(failoverGuidList, emgMacAddressConfig);
        }
        
        // The zone definitions gathered during the channel pass are written for the primary and
        // then, under its own id, for the secondary.
        ConfigBlockEmergencyZoneDefinitionList eldConfigZoneDefinition = new ConfigBlockEmergencyZoneDefinitionList(nap.GetDeviceTypeId(), efemZone, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, eldConfigZoneDefinition);
        AddToGuidList(guidList, eldConfigZoneDefinition);
        if (nap.Secondary != null)
        {
          eldConfigZoneDefinition = new ConfigBlockEmergencyZoneDefinitionList(nap.Secondary.GetDeviceTypeId(), efemZone, Project.IsTeltetiaReleaseVersion);
          AddWorldConfigBlock(worldCompilation, eldConfigZoneDefinition);
          AddToGuidList(failoverGuidList, eldConfigZoneDefinition);
        }

        // Write out the emergency messages
        HashSet < ConfigBlockEmergencyMessage > commandSet = new HashSet<ConfigBlockEmergencyMessage>();
        // Bundle numbers above MaxZoneId identify emergency zones. Messages from several zones go
        // into a HashSet, so a message shared by zones is added once.
        foreach (byte bundle in bucketIndicesAlreadyUsed)
        {
          // The zone number is the bundle minus the world's highest zone id. For example, bundle
          // 40 with MaxZoneId 32 gives zone 8. The byte cast keeps only the low eight bits of the
          // difference.
          byte efemZoneNumber = (byte)(bundle - worldCompilation.World.MaxZoneId);
          if (worldCompilation.EmergencyMessageBlocksAssociatedWithAnEmergencyZone.ContainsKey(efemZoneNumber))
          {
            foreach (ConfigBlockEmergencyMessage block in worldCompilation.EmergencyMessageBlocksAssociatedWithAnEmergencyZone[efemZoneNumber])
            {
              commandSet.Add(block);
            }
          }
        }

        // Audio file descriptors are collected in a set, so a file used by several messages is
        // packed only once per unit.
        HashSet<UInt32> audioFileDescriptors = new HashSet<UInt32>();
        foreach (ConfigBlockEmergencyMessage block in commandSet)
        {
          AddToGuidList(guidList, block);
          if (nap.Secondary != null)
          {
            AddToGuidList(failoverGuidList, block);
          }
          foreach (UInt32 audioId in block.AudioFiles)
          {
            audioFileDescriptors.Add(audioId);
          }
        }

        // Add the audio files used by the emergency messages, except text to speech.
        foreach (UInt32 audioFileDescriptor in audioFileDescriptors)
        {
          // Each descriptor packs a file number and a file type. Text-to-speech files are left
          // out, and every other type gets its info and raw audio data.
          ushort audioFileNo = ConfigBlockAudioFile.ExtractAudioFileNo(audioFileDescriptor);
          AudioFileTypes audioType = ConfigBlockAudioFile.ExtractAudioFileType(audioFileDescriptor);

          if (audioType != AudioFileTypes.TTSGeneratedAudioFile)
          {
            AddAudioFileInfoAndRawAudioData(Project.Universe, worldCompilation, audioType, audioFileNo, guidList);
            if (nap.Secondary != null)
            {
              AddAudioFileInfoAndRawAudioData(Project.Universe, worldCompilation, audioType, audioFileNo, failoverGuidList);
            }
          }
        }
      }
      else
      {
        // Remove all the EFM Zone definitions.
        ConfigBlockEmergencyZoneDefinitionList eldConfigZoneDefinition = new ConfigBlockEmergencyZoneDefinitionList(nap.GetDeviceTypeId(), new List<ConfigStructureEmergencyZoneDefinition>(), Project.IsTeltetiaReleaseVersion);
        // An empty definition list is still written, so the device receives the block even when
        // there are no emergency zones.
        AddWorldConfigBlock(worldCompilation, eldConfigZoneDefinition);
        AddToGuidList(guidList, eldConfigZoneDefinition);
        if (nap.Secondary != null)
        {
          eldConfigZoneDefinition = new ConfigBlockEmergencyZoneDefinitionList(nap.Secondary.GetDeviceTypeId(), new List<ConfigStructureEmergencyZoneDefinition>(), Project.IsTeltetiaReleaseVersion);
          AddWorldConfigBlock(worldCompilation, eldConfigZoneDefinition);
          AddToGuidList(failoverGuidList, eldConfigZoneDefinition);
        }
      }
      // The routing arrays above hold exactly 8 entries, so this is the channel limit. The check
      // runs only after all earlier blocks have been added.
      if (nap.OutputChannels.Count > 8)
      {
        throw new ArgumentOutOfRangeException("Only amplifiers with 8 or less channels have been considered!");
      }

      // Each LED covers a channel pair (1-2, 3-4, 5-6, 7-8). It is lit when the pair's first
      // channel has a failover partner and the device has the pair's second channel.
      bool output1FailoverLed = false;
      bool output2FailoverLed = false;
      bool output3FailoverLed = false;
      bool output4FailoverLed = false;

      // A 4-channel unit can light only LEDs 1 and 2. The Count checks keep indices 4 and 6 from
      // being read.
      if ((nap.OutputChannels.Count > 1) && (nap.OutputChannels[0].FailoverChannel != null))
      {
        output1FailoverLed = true;
      }
      if ((nap.OutputChannels.Count > 3) && (nap.OutputChannels[2].FailoverChannel != null))
      {
        output2FailoverLed = true;
      }
      if ((nap.OutputChannels.Count > 5) && (nap.OutputChannels[4].FailoverChannel != null))
      {
        output3FailoverLed = true;
      }
      if ((nap.OutputChannels.Count > 7) && (nap.OutputChannels[6].FailoverChannel != null))
      {
        output4FailoverLed = true;
      }

      // These flags default to false and are set only by the device types that have them. PoE
      // flags come only from VO4e, and PSU only from small amplifiers.
      bool aux1PowerFaultTriggersAlarm = false;
      bool aux2PowerFaultTriggersAlarm = false;
      bool psuFaultTriggersAlarm = false;
      bool poe1FaultTriggersAlarm = false;
      bool poe2FaultTriggersAlarm = false;

      if (smallAmplifier != null)
      {
        aux1PowerFaultTriggersAlarm = smallAmplifier.Aux1PowerFaultTriggersAlarm;
        aux2PowerFaultTriggersAlarm = smallAmplifier.Aux2PowerFaultTriggersAlarm;
        psuFaultTriggersAlarm = smallAmplifier.PsuFaultTriggersAlarm;

        
      }
      // This runs after the small-amplifier block, so if both casts succeeded, VO4e's aux flags
      // would replace the small amplifier's.
      if (vO4e != null)
      {
        aux1PowerFaultTriggersAlarm = vO4e.Aux1FaultTriggersAlarm;
        aux2PowerFaultTriggersAlarm = vO4e.Aux2FaultTriggersAlarm;
        poe1FaultTriggersAlarm = vO4e.PoE1FaultTriggersAlarm;
        poe2FaultTriggersAlarm = vO4e.PoE2FaultTriggersAlarm;
      }

        // In the primary's block, its own id comes first, failoverId is named as its partner, and
        // the flag is true.
        ConfigBlockTeltetiaAmplifier voAmpBlock = new ConfigBlockTeltetiaAmplifier(nap.DeviceType, nap.Id, nap.FailoverMode, failoverId, true, output1FailoverLed, output2FailoverLed,
            output3FailoverLed, output4FailoverLed, nap.ELDFaultTriggersFailover, nap.SecondaryNetworkFaultTriggersAlarm, aux1PowerFaultTriggersAlarm, aux2PowerFaultTriggersAlarm, poe1FaultTriggersAlarm, poe2FaultTriggersAlarm, psuFaultTriggersAlarm, nap.StopEmergencyMessageNoNetwork, Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, voAmpBlock);
        AddToGuidList(guidList, voAmpBlock);
        if (nap.Secondary != null)
        {
            // The secondary's block swaps the two ids and passes false, so each unit names the
            // other. All LED and alarm flags are shared.
            voAmpBlock = new ConfigBlockTeltetiaAmplifier(nap.DeviceType, failoverId, nap.FailoverMode, nap.Id, false, output1FailoverLed, output2FailoverLed,
            output3FailoverLed, output4FailoverLed, nap.ELDFaultTriggersFailover, nap.SecondaryNetworkFaultTriggersAlarm, aux1PowerFaultTriggersAlarm, aux2PowerFaultTriggersAlarm, poe1FaultTriggersAlarm, poe2FaultTriggersAlarm, psuFaultTriggersAlarm, nap.StopEmergencyMessageNoNetwork, Project.IsTeltetiaReleaseVersion);
          AddWorldConfigBlock(worldCompilation, voAmpBlock);
          AddToGuidList(failoverGuidList, voAmpBlock);
        }

        // Each block gets its own copy of the priority array.
        ConfigBlockPageActiveRelays priorityVoAmpBlock = new ConfigBlockPageActiveRelays(nap.DeviceType, nap.Id, new List<byte>(pageActiveRelayPriorities), Project.IsTeltetiaReleaseVersion);
        AddWorldConfigBlock(worldCompilation, priorityVoAmpBlock);
        AddToGuidList(guidList, priorityVoAmpBlock);
        if (nap.Secondary != null)
        {
            priorityVoAmpBlock = new ConfigBlockPageActiveRelays(failoverDeviceType, failoverId, new List<byte>(pageActiveRelayPriorities), Project.IsTeltetiaReleaseVersion);
            AddWorldConfigBlock(worldCompilation, priorityVoAmpBlock);
            AddToGuidList(failoverGuidList, priorityVoAmpBlock);
        }


      // Background input blocks are added only when the world has no MS1 devices.
      if (worldCompilation.World.MS1s.Count == 0)
      {
        foreach (ConfigBlockAudiaBackgroundInput block in worldCompilation.AudiaBackgroundInputBlocks)
        {
          AddToGuidList(guidList, block);
          if (nap.Secondary != null)
          {
            AddToGuidList(failoverGuidList, block);
          }
        }
      }
      
      // General firmware timeout values
      AddGeneralTimeoutBlocks(guidList);
      // The timeout and threshold blocks are added straight to the id lists, once for each unit
      // present.
      AddEmergencyPagingPriorityThresholdBlock(guidList);
      if (nap.Secondary != null)
      {
        AddGeneralTimeoutBlocks(failoverGuidList);
        AddEmergencyPagingPriorityThresholdBlock(failoverGuidList);
      }

      // Table size blocks are generated per unit with that unit's own type and id.
      GenerateDeviceTableSizeConfigBlock(worldCompilation, nap.DeviceType, nap.Id, guidList);
      if (nap.Secondary != null)
      {
        GenerateDeviceTableSizeConfigBlock(worldCompilation, failoverDeviceType, failoverId, failoverGuidList);
      }
      AddSystemPasswordBlock(guidList);

      // Added to failoverGuidList regardless of whether a secondary exists.
      AddSystemPasswordBlock(failoverGuidList);
    }
    }
}
