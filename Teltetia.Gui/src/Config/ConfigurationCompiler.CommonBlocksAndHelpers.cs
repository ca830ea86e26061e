/*
 * Shared helpers of the configuration compiler that collect config blocks into per-device guid
 * lists, into each world's compilation and into a universe-wide list, each add guarded so a block
 * appears at most once per list. Page code, emergency page code and audio file helpers pull
 * prebuilt blocks from the world compilation and from compiler-wide caches keyed by audio file id,
 * creating and caching raw audio blocks on first use. A static routine decides which devices
 * belong in an LSI's emergency device list, and another copies device EQ settings into plain
 * biquad structures. Progress is reported through the CompileProgressChanged event.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Devices.DspStructures;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Network.Config;
using Teltetia.Network.Services;
using Teltetia.Gui.Controls;
using Teltetia.Network;
using System.Linq;
using Teltetia.BusinessLayer;
using Teltetia.Core.Xml;

namespace Teltetia.Gui.Config
{
   public partial class ConfigurationCompiler
   {
      /// <summary>
      /// Only VI8 gets the floating-point compressor/limiter block; every other device type gets
      /// the fixed-point one, with the same arguments and release-version flag passed through.
      /// </summary>
      private ConfigBlockDSPCompressorLimiterBase GetDSPCompressorInputLimiterBlock(bool softKnee, bool enabled, float ratio,
                                                      float threshold, float attack, float release,
                                                      DeviceType deviceType, byte deviceId, byte channel)
      {
         if (deviceType == DeviceType.VI8)
         {
            return new ConfigBlockFloatingPointDSPCompressorLimiterTesira(softKnee, enabled, ratio, threshold,
                                                                          attack, release, deviceType, deviceId, channel,
                                                                          Project.IsTeltetiaReleaseVersion);
         }
         else
         {
            return new ConfigBlockFixedPointDSPCompressorLimiter(softKnee, enabled, ratio, threshold,
                                                                 attack, release, deviceType, deviceId, channel,
                                                                 Project.IsTeltetiaReleaseVersion);
         }
      }

      /// <summary>
      /// The description block is recorded both in the device's list and in the world's block list.
      /// </summary>
      private void AddDescriptionBlock(WorldCompilation worldCompilation, HardwareDevice device, DeviceType DeviceTypeId, List<ConfigBlockBase> guidList)
      {
         var description = new ConfigBlockDescription(device.Description, DeviceTypeId, device.Id, Project.IsTeltetiaReleaseVersion);
         AddToGuidList(guidList, description);
         AddWorldConfigBlock(worldCompilation, description);
      }

      private void AddConfigurationBlocksForPageCode(WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, PageCode pageCode)
      {
         // The page number indexes all of the world compilation's per-page-code tables;
         // PageCodeConfigBlocks and PageCodeWorldZoneListConfigBlocks must hold an entry for it,
         // whereas an audio file list is optional and checked with ContainsKey.
         ushort index = pageCode.PageNo;

         AddToGuidList(guidList, worldCompilation.PageCodeConfigBlocks[index]);

         if (worldCompilation.PageCodeAudioFileListConfigBlocks.ContainsKey(index))
         {
            ConfigBlockPageCodeAudioFileList pageCodeAudioFileListConfigBlock = worldCompilation.PageCodeAudioFileListConfigBlocks[index];
            AddToGuidList(guidList, pageCodeAudioFileListConfigBlock);
            // Audio file ids with no block in audioFileConfigBlocks are skipped silently; found
            // blocks go to both this list and the world's list, while the page code and zone list
            // blocks go to this list only.
            foreach (uint audioFileId in pageCodeAudioFileListConfigBlock.AudioFiles)
            {
               if (audioFileConfigBlocks.ContainsKey(audioFileId))
               {
                  ConfigBlockAudioFile configBlockAudioFile = audioFileConfigBlocks[audioFileId];
                  AddToGuidList(guidList, configBlockAudioFile);
                  AddWorldConfigBlock(worldCompilation, configBlockAudioFile);
               }
            }
         }
         foreach (ConfigBlockPageCodeWorldZoneList configBlockPageCodeWorldZoneList in worldCompilation.PageCodeWorldZoneListConfigBlocks[index])
         {
            AddToGuidList(guidList, configBlockPageCodeWorldZoneList);
         }
      }

      private void AddConfigurationBlocksForEmergencyPageCode(WorldCompilation worldCompilation, List<ConfigBlockBase> guidList, ushort emergencyPageNo)
      {
         AddToGuidList(guidList, worldCompilation.EmergencyPageCodeConfigBlocks[emergencyPageNo]);
         AddToGuidList(guidList, worldCompilation.EmergencyPageCodeWorldZoneListConfigBlocks[emergencyPageNo]);
      }

      private void AddGroupDefinitionBlockToGuidList(Universe universe, PinGroup pinGroup, List<ConfigBlockBase> guidList)
      {
         // Linear search; only the first definition with a matching GroupId is added, and if none
         // matches nothing is added.
         foreach (ConfigBlockGroupDefinition pinGroupDefinitionBlock in pinGroupDefinitionBlocks)
         {
            if (pinGroupDefinitionBlock.GroupId == pinGroup.GroupId)
            {
               AddToGuidList(guidList, pinGroupDefinitionBlock);
               break;
            }
         }
      }

      private void AddAudioFileInfoAndRawAudioData(Universe universe, WorldCompilation worldCompilation, AudioFileTypes audioFileType, ushort audioFileNo, List<ConfigBlockBase> guidList)
      {
         // The id is built from type and number, so the same file finds the same cached raw and
         // info blocks on every call, whichever device or world asks.
         uint audioFileId = ConfigBlockAudioFile.CreateIdForAudioFile(audioFileType, audioFileNo);
         // Raw audio data is built at most once per id: a cached block is only added to this list,
         // having been added to the world block list of the compilation that first created it.
         if (rawAudioFileDataConfigBlocks.ContainsKey(audioFileId))
         {
            ConfigBlockRawAudio rawAudioDataBlock = rawAudioFileDataConfigBlocks[audioFileId];
            if (!guidList.Contains(rawAudioDataBlock))
            {
               AddToGuidList(guidList, rawAudioDataBlock);
            }
         }
         else
         {
            // First use: the first universe audio file matching both type and number becomes a raw
            // block read from the repository path plus its relative filename, and is recorded in
            // this list, the world list and the cache; if none matches, nothing is added or cached
            // and the next call searches again.
            foreach (AudioFile audioFile in universe.AudioFiles)
            {
               if (audioFile.AudioFileType == audioFileType && audioFile.AudioFileNo == audioFileNo)
               {
                  ConfigBlockRawAudio rawAudioDataBlock = ConfigServerService.CreateRawAudioFileBlock(audioFileType, audioFileNo, audioFileRepositoryPath + audioFile.FilenameAndRelativePath, Project.IsTeltetiaReleaseVersion);
                  AddToGuidList(guidList, rawAudioDataBlock);
                  AddWorldConfigBlock(worldCompilation, rawAudioDataBlock);
                  rawAudioFileDataConfigBlocks.Add(audioFileId, rawAudioDataBlock);
                  break;
               }
            }
         }

         // The info block must already be in audioFileConfigBlocks; unlike the raw data it is
         // never created here, and the Dictionary indexer throws KeyNotFoundException when the id
         // is missing.
         ConfigBlockAudioFile fileInformationBlock = audioFileConfigBlocks[audioFileId];
         if (!guidList.Contains(fileInformationBlock))
         {
            AddToGuidList(guidList, fileInformationBlock);
            AddWorldConfigBlock(worldCompilation, fileInformationBlock);
         }
      }

      private void AddEmergencyPagingPriorityThresholdBlock(List<ConfigBlockBase> guidList)
      {
         AddToGuidList(guidList, configBlockEmergencyPagingPriorityThreshold);
      }

      /// <summary>
      /// The timeout block lists are held by the compiler, so every device list receives the same
      /// block objects in their stored order.
      /// </summary>
      private void AddPagingDeviceTimeoutBlocks(List<ConfigBlockBase> guidList)
      {
         foreach (ConfigBlockBase configBlock in pagingDeviceTimeoutConfigBlocks)
         {
            AddToGuidList(guidList, configBlock);
         }
      }

      private void AddGeneralTimeoutBlocks(List<ConfigBlockBase> guidList)
      {
         foreach (ConfigBlockBase configBlock in generalTimeoutConfigBlocks)
         {
            AddToGuidList(guidList, configBlock);
         }
      }

      /// <summary>
      /// List.Contains compares using the block's Equals, so a block already present is not added
      /// twice and the order of first insertion is kept; each check is a linear scan, so building a
      /// long list costs quadratic time.
      /// </summary>
      private void AddToGuidList(List<ConfigBlockBase> guidList, ConfigBlockBase configBlock)
      {
         if (!guidList.Contains(configBlock))
         {
            guidList.Add(configBlock);
         }
      }

      /// <summary>
      /// Same guard applied to a world's block list, so helpers run for many devices can add shared
      /// blocks without creating duplicates.
      /// </summary>
      private void AddWorldConfigBlock(WorldCompilation worldCompilation, ConfigBlockBase configBlock)
      {
         if (!worldCompilation.WorldConfigBlocks.Contains(configBlock))
         {
            worldCompilation.WorldConfigBlocks.Add(configBlock);
         }
      }

      /// <summary>
      /// Universe-wide counterpart, writing to universalConfigBlocks, which the compiler holds
      /// rather than any one world.
      /// </summary>
      private void AddUniversalConfigBlock(ConfigBlockBase configBlock)
      {
         if (!universalConfigBlocks.Contains(configBlock))
         {
            universalConfigBlocks.Add(configBlock);
         }
      }

      /// <summary>
      /// One compilation per world, keyed by a byte.
      /// </summary>
      private Dictionary<byte, WorldCompilation> worldCompilationList = new Dictionary<byte, WorldCompilation>();
      private List<ConfigBlockBase> universalConfigBlocks = new List<ConfigBlockBase>();

      private List<ConfigBlockTimeOut> generalTimeoutConfigBlocks = new List<ConfigBlockTimeOut>();
      private List<ConfigBlockTimeOut> pagingDeviceTimeoutConfigBlocks = new List<ConfigBlockTimeOut>();
      private List<ConfigBlockRemoteWorld> remoteWorldConfigBlocks = new List<ConfigBlockRemoteWorld>();
      private List<ConfigBlockGroupDefinition> pinGroupDefinitionBlocks = new List<ConfigBlockGroupDefinition>();
      /// <summary>
      /// Both audio caches use the key from ConfigBlockAudioFile.CreateIdForAudioFile, so one id
      /// finds the info block and the raw data block of the same file.
      /// </summary>
      private Dictionary<uint, ConfigBlockAudioFile> audioFileConfigBlocks = new Dictionary<uint, ConfigBlockAudioFile>();
      private Dictionary<uint, ConfigBlockRawAudio> rawAudioFileDataConfigBlocks = new Dictionary<uint, ConfigBlockRawAudio>();

      /// <summary>
      /// Prefixed to each audio file's relative path by plain concatenation with no separator
      /// inserted, so it must carry its own trailing separator where one is needed.
      /// </summary>
      private string audioFileRepositoryPath = string.Empty;

      /// <summary>
      /// Collects the devices of a world that take part in emergency operation under the given LSI:
      /// each device type has its own qualifying test and must also be assigned to that LSI, and
      /// LSIs are appended at the end.
      /// </summary>
      public static List<HardwareDevice> GetEmergencyDeviceList(World world, LSI lsi, bool compiling = false)
      {
         var emergencyDevices = new List<HardwareDevice>();
         foreach (WS4 paSubDevice in world.WS4s)
         {
            // A WS4 in auxiliary microphone mode qualifies on that alone; otherwise only its first
            // assignment with a set emergency page code is considered, and the loop stops there
            // whether or not the device is assigned to this LSI.
            if (paSubDevice.IsEmergencyPagingStation)
            {
               if (paSubDevice.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone) ||
                   paSubDevice.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone))
               {
                  if (!world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(paSubDevice, lsi))
                     continue;

                  emergencyDevices.Add(paSubDevice);
               }
               else
               {
                  foreach (DeviceEmergencyPageCode assignment in paSubDevice.EmergencyPageCodes)
                  {
                     if (assignment.EmergencyPageCode == null)
                        continue;

                     if (!world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(paSubDevice, lsi))
                        break;

                     emergencyDevices.Add(paSubDevice);
                     break;
                  }
               }
            }
         }
         foreach (WS10 paSubDevice in world.WS10s)
         {
            // A WS10 qualifies in auxiliary microphone mode or with any emergency page code
            // entries; the entries are only counted, not checked for a null code as for the WS4.
            if (paSubDevice.IsEmergencyPagingStation)
            {
               if (!(paSubDevice.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone)) &&
                   !(paSubDevice.AuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone)) &&
                   (paSubDevice.EmergencyPageCodes.Count <= 0))
                  continue;

               if (world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(paSubDevice, lsi))
                  emergencyDevices.Add(paSubDevice);
            }
         }
         // An amplifier qualifies as soon as one program source's lowest output channel has an
         // emergency zone; it and any secondary are added once, and the loop stops at that source
         // whether or not the device is assigned to this LSI.
         foreach (NetworkedAmplifierProcessor networkedAmplifier in world.GetPrimaryNetworkedAmplifierProcessors())
         {
            foreach (ANCProgramSource ANCProgramSource in NetworkedAmplifierProcessorManager.GenerateANCProgramSourceListForNetworkedAmplifierProcessor(networkedAmplifier))
            {
               if (ANCProgramSource.LowestOutputChannel.EmergencyZone == null)
                  continue;

               if (!world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(networkedAmplifier, lsi))
                  break;

               emergencyDevices.Add(networkedAmplifier);

               if (networkedAmplifier.Secondary != null)
                  emergencyDevices.Add(networkedAmplifier.Secondary);

               break;
            }
         }
         foreach (GPIO1 GPIOSDevice in world.GPIO1s)
         {
            bool gpioGeneratesEmergencyControlInputEvents = GPIO1Manager.IsConfiguredWithEmergencyControlInputEvents(GPIOSDevice);
            bool gpioGeneratesEmergencyControlOutputEvents = GPIO1Manager.IsConfiguredWithEmergencyControlOutputEvents(GPIOSDevice);

            if (!(gpioGeneratesEmergencyControlInputEvents || gpioGeneratesEmergencyControlOutputEvents))
               continue;

            if (world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(GPIOSDevice, lsi))
               emergencyDevices.Add(GPIOSDevice);
         }
         // Besides emergency control and emergency paging input configuration, status monitoring
         // also qualifies a VI8, but only when the world has at least one LSI.
         foreach (VI8 iSDevice in world.VI8s)
         {
            bool vi8GeneratesEmergencyControlInputEvents = VI8Manager.IsConfiguredWithEmergencyControlInputEvents(iSDevice);
            bool vi8GeneratesEmergencyControlOutputEvents = VI8Manager.IsConfiguredWithEmergencyControlOutputEvents(iSDevice);
            bool vi8GeneratesEmergencyPagingInputChannels = VI8Manager.IsConfiguredWithEmergencyPagingInputChannels(iSDevice);
            bool vi8MonitorsStatus = false;
            if (world.LSIs.Count > 0)
            {
               vi8MonitorsStatus = iSDevice.StatusMonitoringEnabled;
            }

            if (!(vi8GeneratesEmergencyControlInputEvents || vi8GeneratesEmergencyControlOutputEvents || vi8GeneratesEmergencyPagingInputChannels || vi8MonitorsStatus))
               continue;

            if (world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(iSDevice, lsi))
               emergencyDevices.Add(iSDevice);
         }
         foreach (TelcoDevice telcoDevice in WorldManager.GetWorldTelcoDevices(world))
         {
            if (TelcoDeviceManager<TelcoDevice>.IsConfiguredToMakeEmergencyPage(telcoDevice) && world.EmergencySystemConfiguration.IsDeviceAssignedToLSI16(telcoDevice, lsi))
            {
               emergencyDevices.Add(telcoDevice);
            }
         }

         // add masters
         if (lsi.IsMaster)
         {
            foreach (LSI l in world.LSIs)
            {
               emergencyDevices.Add(l);
            }
         }
         else if(!compiling) // non-compiling and not an LSI master; we just need the master
         {
            emergencyDevices.Add(LSI16Manager.GetMaster(world));
         }

        return emergencyDevices;
      }

      /// <summary>
      /// Copies the active flag, type, order, frequency, gain and Q of each entry into a new
      /// structure, keeping list order; an empty input gives an empty list.
      /// </summary>
      public static List<BiquadEq> ConvertToBiquadEqList(BaseList<DeviceBiquadEq> biquadEqList)
      {
         List<BiquadEq> biquadEqStructureList = new List<BiquadEq>();
         foreach (DeviceBiquadEq deviceBiquadEq in biquadEqList)
         {
            BiquadEq biquadEqStructure = new BiquadEq();
            biquadEqStructure.IsActive = deviceBiquadEq.IsActive;
            biquadEqStructure.Type = deviceBiquadEq.Type;
            biquadEqStructure.Order = deviceBiquadEq.Order;
            biquadEqStructure.Frequency = deviceBiquadEq.Frequency;
            biquadEqStructure.Gain = deviceBiquadEq.Gain;
            biquadEqStructure.Q = deviceBiquadEq.Q;
            biquadEqStructureList.Add(biquadEqStructure);
         }
         return biquadEqStructureList;
      }

      private void OnCompileProgressChanged(int progress)
      {
         // The null check skips raising the event when nothing is subscribed; the second argument
         // is always 0 here.
         if (CompileProgressChanged != null)
         {
            CompileProgressChanged(this, 0, progress);
         }
      }
   }
}
