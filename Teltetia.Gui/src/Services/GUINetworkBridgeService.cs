/*
 * Connects project lifetime and core-model change events to the network services.
 * InitialiseService subscribes to ObserverService change events, and ProjectService calls
 * OnProjectOpened and OnProjectClosed. Opening chooses the bundle allocation algorithm and starts
 * the network, security, device and message server services. It then restores the last compiled
 * configuration into the Config Server, replays pending change flags and loads each world's
 * devices into DeviceService; closing finalises those services again. Between open and close, the
 * handlers keep ConfigServerService, MessageServerService and DeviceService in step with hardware
 * devices and worlds being added, deleted, updated or given new ids.
 */
using System;
using dc = Teltetia.Devices;
using Teltetia.BusinessLayer;
using uc = Teltetia.Core;
using Teltetia.Network.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Gui.Main;
using res = Teltetia.Resource;
using System.Collections.Generic;

namespace Teltetia.Gui.Services
{
    public static class GUINetworkBridgeService
    {
        /// <summary>
        /// Only OnProjectOpened takes this lock, so two project opens cannot interleave their
        /// service start-up.
        /// </summary>
        private static object _guiNetworkBridgeServiceLock = new object();

        /// <summary>
        /// Without this registration, the config, message server and device services see no model
        /// changes made after a project opens.
        /// </summary>
        public static void InitialiseService()
        {
            // Add Handlers for core entity changes
            ObserverService.CoreEntityAdded += new EventHandler<UniverseEntityEventArgs>(OnCoreEntityAdded);
            ObserverService.CoreEntityDeleted += new EventHandler<UniverseEntityEventArgs>(OnCoreEntityDeleted);
            ObserverService.CoreEntityUpdated += new EventHandler<UniverseEntityEventArgs>(OnCoreEntityUpdated);
            ObserverService.CoreEntityIdChanged += new EventHandler<IdChangedEventArgs>(OnIdEntityIdChanged);
            ObserverService.WorldIdChanged += new EventHandler<WorldIdChangedEventArgs>(OnWorldIdChanged);

            // Enable the NetworkService's AlarmService, so that any GUI classes subscribed to AlarmService events get notified appropriately
            NetworkService.AlarmServiceEnabled = true;

        }

        /// <summary>
        /// Removing a freshly constructed delegate still detaches the handler, because delegates
        /// compare equal by target and method.
        /// </summary>
        public static void FinaliseService()
        {
            ObserverService.CoreEntityAdded -= new EventHandler<UniverseEntityEventArgs>(OnCoreEntityAdded);
            ObserverService.CoreEntityDeleted -= new EventHandler<UniverseEntityEventArgs>(OnCoreEntityDeleted);
            ObserverService.CoreEntityUpdated -= new EventHandler<UniverseEntityEventArgs>(OnCoreEntityUpdated);
            ObserverService.CoreEntityIdChanged -= new EventHandler<IdChangedEventArgs>(OnIdEntityIdChanged);
            ObserverService.WorldIdChanged -= new EventHandler<WorldIdChangedEventArgs>(OnWorldIdChanged);
        }

        /// <summary>
        /// Finalises in close to the reverse of the start order in OnProjectOpened and ends with
        /// NetworkService. NetworkService is set offline before it is finalised.
        /// </summary>
        public static void OnProjectClosed()
        {
            // Finalise Network Services
            // ------------------------------------------------
            DeviceService.FinaliseService();
            MessageServerService.FinaliseService();
            NetworkSecurityService.FinaliseService();
            NetworkService.Online = false;
            NetworkService.FinaliseService();
        }

        /// <summary>
        /// The order of steps matters. The allocation algorithm is set before any network service
        /// starts. The Config Server is restarted and given the audio repository path before the
        /// stored configuration is reloaded. The change flags are replayed after that reload, so
        /// they act on the restored state, and devices are loaded into DeviceService last, world by
        /// world.
        /// </summary>
        public static void OnProjectOpened()
        {
            // Populate the Network Device Objects
            // ------------------------------------------

            lock (_guiNetworkBridgeServiceLock)
            {
                // Specify appropriate allocation algorithm;
                BundleAllocation.AllocationAlgorithms allocationAlgorithm = BundleAllocation.AllocationAlgorithms.LegacyTeltetia1p6;
                // Large master/slave emergency projects switch bundle allocation from LegacyTeltetia1p6
                // to MasterSlave; this must be set before any network service starts allocating.
                if (BusinessLayer.Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems)
                {
                    allocationAlgorithm = BundleAllocation.AllocationAlgorithms.MasterSlave;
                }

                // Applied globally before NetworkService.InitialiseService, so allocation from the
                // very start uses the chosen algorithm.
                BundleAllocation.ChangeAllocationAlgorithm(allocationAlgorithm);

                // The synchronisation object is set from the main window only once per run, so
                // later project opens keep the first one.
                if (AlarmService.SynchronizationObject == null)
                {
                    AlarmService.SpecifySynchronizationObject(MainWindowView.MainWindow);
                }

                // Start the Network Services
                NetworkService.InitialiseService();
                NetworkSecurityService.InitialiseService();

                DeviceService.InitialiseService();
                // Must be set before LoadLastCompiledConfiguration, which reads GUIBuildNumber to
                // build the universal ConfigId.
                DeviceService.GUIBuildNumber = AssemblyInfoService.VersionNumber;
                DeviceService.GUIIsAReleaseVersion = BusinessLayer.Project.IsTeltetiaReleaseVersion;

                // Add required MS-1 devices to Message Server
                MessageServerService.InitialiseService();
                // Each MS1 in each world is registered with the message server by world id, device
                // type id and control IP address.
                foreach (uc.World world in BusinessLayer.Project.Universe.Worlds)
                {
                    foreach (uc.MS1 MS1 in world.MS1s)
                    {
                        MessageServerService.MessageServerAddedToConfig(world.Id, MS1.GetDeviceTypeId(), MS1.ControlIPAddress);
                    }
                }

                // Config Server device population is dealt with exclusively through events
                ConfigServerService.RestartService();

                // Set Excplicitly Defined AudioFile Repository folder
                ConfigServerService.AudioFileRepositoryPath = AudioFileService.RepositoryPath;

                if (BusinessLayer.Project.Universe != null)
                {
                    // Restores the saved compiled configuration first, so the change flags below
                    // move the Config Server on from that saved state.
                    LoadLastCompiledConfiguration();

                    // Live Control Change
                    if (BusinessLayer.Project.Universe.LiveControlChangeMade)
                    {
                        // Replays a live-control change recorded in the saved project onto the
                        // Config Server that was just reloaded.
                        ConfigServerService.LiveControlChangeMade();
                    }

                    // Config Change
                    if (BusinessLayer.Project.Universe.ConfigChangeMade)
                    {
                        // Replays a pending config change after the live-control one.
                        ConfigServerService.ConfigChangeMade();
                    }

                    // Check if the audio file contents need to be refreshed
                    if (ConfigServerService.State == ConfigState.NeedsCompileForLiveControlChange || ConfigServerService.State == ConfigState.Compiled)
                    {
                        // This runs only when the state is Compiled or
                        // NeedsCompileForLiveControlChange. If any raw audio block can no longer
                        // be generated, the universe is marked as config-changed, that change is
                        // pushed through UpdateCoreCommand, and the Config Server is told, so a
                        // recompile is required.
                        if (!IsContentsOfAudioFilesValid())
                        {
                            // Force the Config Server to recompile if necessary.
                            BusinessLayer.Project.Universe.ConfigChangeMade = true;
                            BusinessLayer.Commands.UpdateCoreCommand.Execute(BusinessLayer.Project.Universe, true);
                            ConfigServerService.ConfigChangeMade();

                            MessageService.ShowInformation(res.Resources.IdChangesToAudioFilesDetected);
                        }
                    }


                    // Load all devices into the device service
                    foreach (uc.World world in BusinessLayer.Project.Universe.Worlds)
                    {
                        // Add all devices in the Network Device Object Model of this world
                        List<dc.DeviceTypeId> devicesInWorld = new List<dc.DeviceTypeId>();

                        // Gathers the device type ids of every hardware collection in the world
                        // into one list. A collection not listed here is not loaded into
                        // DeviceService when a project opens, even though OnCoreEntityAdded
                        // handles devices added later.
                        foreach (uc.DS4 DS4 in world.DS4s) { devicesInWorld.Add(DS4.GetDeviceTypeId()); }
                        foreach (uc.DS10 DS10 in world.DS10s) { devicesInWorld.Add(DS10.GetDeviceTypeId()); }
                        foreach (uc.WS4 WS4 in world.WS4s) { devicesInWorld.Add(WS4.GetDeviceTypeId()); }
                        foreach (uc.WS10 WS10 in world.WS10s) { devicesInWorld.Add(WS10.GetDeviceTypeId()); }
                        foreach (uc.VI6 VI6 in world.VI6s) { devicesInWorld.Add(VI6.GetDeviceTypeId()); }
                        foreach (uc.VI8 VI8 in world.VI8s) { devicesInWorld.Add(VI8.GetDeviceTypeId()); }
                        foreach (uc.VoIP1 VoIP1 in world.VoIP1s) { devicesInWorld.Add(VoIP1.GetDeviceTypeId()); }
                        foreach (uc.POTS1 POTS1 in world.POTS1s) { devicesInWorld.Add(POTS1.GetDeviceTypeId()); }
                        foreach (uc.VO4 VO4 in world.VO4s) { devicesInWorld.Add(VO4.GetDeviceTypeId()); }
                        foreach (uc.VO4e VO4e in world.VO4es) { devicesInWorld.Add(VO4e.GetDeviceTypeId()); }
                        foreach (uc.VA2060 VA2060 in world.VA2060s) { devicesInWorld.Add(VA2060.GetDeviceTypeId()); }
                        foreach (uc.VA4030 VA4030 in world.VA4030s) { devicesInWorld.Add(VA4030.GetDeviceTypeId()); }
                        foreach (uc.VA8600 VA8600 in world.VA8600s) { devicesInWorld.Add(VA8600.GetDeviceTypeId()); }
                        foreach (uc.VA8150CV VA8150CV in world.VA8150CVs) { devicesInWorld.Add(VA8150CV.GetDeviceTypeId()); }
                        foreach (uc.VA4300CV VA4300CV in world.VA4300CVs) { devicesInWorld.Add(VA4300CV.GetDeviceTypeId()); }
                        foreach (uc.WR1 WR1 in world.WR1s) { devicesInWorld.Add(WR1.GetDeviceTypeId()); }
                        foreach (uc.LSI LSI in world.LSIs) { devicesInWorld.Add(LSI.GetDeviceTypeId()); }
                        foreach (uc.ANC ANC in world.ANCs) { devicesInWorld.Add(ANC.GetDeviceTypeId()); }
                        foreach (uc.GPIO1 GPIO1 in world.GPIO1s) { devicesInWorld.Add(GPIO1.GetDeviceTypeId()); }
                        foreach (uc.MS1 MS1 in world.MS1s) { devicesInWorld.Add(MS1.GetDeviceTypeId()); }
                        foreach (uc.TTS1 TTS1 in world.TTS1s) { devicesInWorld.Add(TTS1.GetDeviceTypeId()); }

                        // Add the devices of this world to the device service
                        DeviceService.AddDevices(world.Id, devicesInWorld);
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when no universe-level blocks were saved, even if world blocks exist.
        /// Otherwise it fills the Config Server caches inside one BeginConfigUpdate and
        /// EndConfigUpdate batch. First it builds one cache per saved world, then the universal
        /// cache.
        /// </summary>
        private static void LoadLastCompiledConfiguration()
        {
            if (BusinessLayer.Project.Universe.LastConfig.UniverseConfigBlocks.Count > 0)
            {
                List<ConfigBlockBase> reloadedUniverseConfig = BusinessLayer.Project.Universe.LastConfig.UniverseConfigBlocks;
                Dictionary<int, List<ConfigBlockBase>> reloadedWorldConfigs = BusinessLayer.Project.Universe.LastConfig.WorldConfigBlocks;

                ConfigServerService.BeginConfigUpdate();

                // Put the last compiled config form the database into the config cache of the Config Server.
                foreach (int worldPrimaryKey in reloadedWorldConfigs.Keys)
                {
                    List<ConfigBlockBase> config = reloadedWorldConfigs[worldPrimaryKey];
                    // The saved blocks are keyed by database primary key, but the Config Server is
                    // keyed by world Id, so each key is mapped back to its world.
                    uc.World world = BusinessLayer.Project.Universe.GetWorldByPrimaryKey(worldPrimaryKey);
                    ConfigId ttsSequenceListConfigId = null;
                    // The id stays null when the world has no TTS sequence list XML; the cache is
                    // then created without a TTS ConfigId.
                    if (world.TTSSequenceList.TTSSequenceListXML != null) { ttsSequenceListConfigId = world.TTSSequenceList.TTSSequenceListXML.ConfigId; }

                    ConfigServerService.CreateWorldConfigCache(world.Id, config, ttsSequenceListConfigId);
                }

                ConfigId vtpUserListConfigId = null;
                if (BusinessLayer.Project.Universe.VTPUserList.VTPUserListXML != null) { vtpUserListConfigId = BusinessLayer.Project.Universe.VTPUserList.VTPUserListXML.ConfigId; }

                // The ConfigId combines the stored source machine and creation and compilation
                // times with the current GUIBuildNumber. It therefore carries the running build
                // number rather than one taken from the saved configuration.
                ConfigServerService.CreateUniversalConfigCache(reloadedUniverseConfig,
                                                               new ConfigId(
                                                                    BusinessLayer.Project.Universe.LastConfig.ConfigVersion.SourceMachine,
                                                                    BusinessLayer.Project.Universe.LastConfig.ConfigVersion.ProjectCreationTime,
                                                                    BusinessLayer.Project.Universe.LastConfig.ConfigVersion.ProjectCompilationTime,
                                                                    BusinessLayer.Project.WasCreatedWithAReleaseVersion,
                                                                    DeviceService.GUIBuildNumber),
                                                               vtpUserListConfigId);



                ConfigServerService.EndConfigUpdate();
            }
        }

        /// <summary>
        /// Returns true exactly when the Config Server reports that it can generate every raw audio
        /// file block.
        /// </summary>
        private static bool IsContentsOfAudioFilesValid()
        {
            if (ConfigServerService.AreAllRawAudioFileBlocksAbleToBeGenerated())
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Only MS1 updates are forwarded, so changes such as a new control IP address reach the
        /// message server. Updates to any other entity are ignored here.
        /// </summary>
        private static void OnCoreEntityUpdated(object sender, UniverseEntityEventArgs e)
        {
            if (e.UniverseEntity is uc.HardwareDevice)
            {
                uc.HardwareDevice hardwareDevice = (uc.HardwareDevice)e.UniverseEntity;

                if (hardwareDevice is uc.MS1)
                {
                    uc.MS1 MS1 = (uc.MS1)hardwareDevice;
                    MessageServerService.MessageServerUpdatedInConfig(MS1.World.Id, MS1.GetDeviceTypeId(), MS1.ControlIPAddress);
                }
            }
        }

        /// <summary>
        /// Deleting any hardware device or world marks the config as changed. An MS1 is also
        /// removed from the message server before the device is removed from DeviceService under
        /// its world's id.
        /// </summary>
        private static void OnCoreEntityDeleted(object sender, UniverseEntityEventArgs e)
        {
            // Config Update
            // ------------------------------------------

            if (e.UniverseEntity is uc.HardwareDevice)
            {
                ConfigServerService.ConfigChangeMade();

                uc.MS1 MS1 = e.UniverseEntity as uc.MS1;
                if (MS1 != null)
                {
                    MessageServerService.MessageServerDeletedFromConfig(MS1.World.Id, MS1.GetDeviceTypeId());
                }

                // Device Service
                // ------------------------------------------
                uc.HardwareDevice hardwareDevice = e.UniverseEntity as uc.HardwareDevice;
                DeviceService.DeviceDeleted(hardwareDevice.World.Id, hardwareDevice.GetDeviceTypeId());
            }
            else if (e.UniverseEntity is uc.World)
            {
                ConfigServerService.ConfigChangeMade();
            } 
        }

        /// <summary>
        /// Mirrors OnCoreEntityDeleted. The config is marked as changed, an MS1 is added to the
        /// message server, and then the device is registered in DeviceService under its world's id.
        /// </summary>
        private static void OnCoreEntityAdded(object sender, UniverseEntityEventArgs e)
        {
            // Config Update
            // ------------------------------------------

            if (e.UniverseEntity is uc.HardwareDevice)
            {
                ConfigServerService.ConfigChangeMade();

                uc.MS1 MS1 = e.UniverseEntity as uc.MS1;
                if (MS1 != null)
                {
                    MessageServerService.MessageServerAddedToConfig(MS1.World.Id, MS1.GetDeviceTypeId(), MS1.ControlIPAddress);
                }

                // Device Service
                // ------------------------------------------
                uc.HardwareDevice hardwareDevice = e.UniverseEntity as uc.HardwareDevice;
                DeviceService.AddDevice(hardwareDevice.World.Id, hardwareDevice.GetDeviceTypeId());
            }
            else if (e.UniverseEntity is uc.World)
            {
                ConfigServerService.ConfigChangeMade();
            } 
        }

        /// <summary>
        /// The device already carries its new id, so e.OldId is what lets the services find the old
        /// entry. Devices without a world are skipped.
        /// </summary>
        private static void OnIdEntityIdChanged(object sender, IdChangedEventArgs e)
        {
            if (e.IdEntity is uc.HardwareDevice)
            {
                uc.HardwareDevice hardwareDevice = (uc.HardwareDevice)e.IdEntity;

                if (hardwareDevice.World != null)
                {
                    if (hardwareDevice is uc.MS1)
                    {
                        MessageServerService.MessageServerIdChanged(hardwareDevice.World.Id, hardwareDevice.GetDeviceTypeId(), e.OldId);
                    }

                    // DeviceIdChanged runs before MarkDeviceAsOffline. The old id is then marked
                    // offline as a separate DeviceTypeId built from the device type and e.OldId.
                    DeviceService.DeviceIdChanged(hardwareDevice.World.Id, hardwareDevice.GetDeviceTypeId(), e.OldId);

                    // Mark as offline the old hardware device
                    DeviceService.MarkDeviceAsOffline(hardwareDevice.World.Id, new dc.DeviceTypeId(hardwareDevice.DeviceType, e.OldId));
                }
            }
        }

        /// <summary>
        /// World ids are changed only while the network is offline. If it was online, it is taken
        /// offline, then DeviceService and MessageServerService move their entries from e.OldId to
        /// the new id, and finally the online state is restored. The throw fires only if setting
        /// Online to false did not take effect.
        /// </summary>
        private static void OnWorldIdChanged(object sender, WorldIdChangedEventArgs e)
        {
            bool NetworkServiceWasOnline = false;

            if (NetworkService.Online) 
            {
                NetworkService.Online = false;
                NetworkServiceWasOnline = true;
            }

            if (NetworkService.Online)
            {
                throw new NotSupportedException("FATAL ERROR: Can't change World Id when the Network Service is Online!");
            }

            DeviceService.WorldIdChanged(e.OldId, e.World.Id);
            MessageServerService.WorldIdChanged(e.OldId, e.World.Id);

            if (NetworkServiceWasOnline)
            {
                NetworkService.Online = true;
            }
        }
    }
}
