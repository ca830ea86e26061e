/*
 * Keeps the GUI-side adapter objects for a universe of worlds and hardware devices, and builds a
 * tree from them by giving each adapter an ID from an Identification counter and pointing its
 * ParentID at its parent's ID. Every adapter passes through Add, which assigns the ID, registers
 * worlds and hardware in lookup dictionaries keyed by world Id and DeviceTypeId, and appends the
 * adapter to the flat Adapters list. The Create methods build adapters top-down: universe, then
 * worlds, then folders, then devices. The Get methods map model entities back to adapters through
 * the dictionaries, the IdChange methods re-key those dictionaries, and the Delete methods remove
 * adapters from both the dictionaries and the list. Hardware adapters that raise a move event have
 * it forwarded to the tree controller.
 */
namespace Teltetia.Gui
{
#region Using Directives
    using System;
    using System.Collections.Generic;
    using Teltetia.BusinessLayer;
    using Teltetia.BusinessLayer.Managers;
    using Teltetia.Core;
    using Teltetia.Devices;
    using Teltetia.Gui.Models;
#endregion

    public class MainEntityAdapterManager
    {
        #region Private Instance Variables

        /// <summary>
        /// Receives MoveHardware requests from hardware adapters through OnHardwareAdapterMove.
        /// </summary>
        private MainTreeListController treeController;
        /// <summary>
        /// Root adapter; it is set by CreateUniverseAdapter and again by Register, and
        /// GetEntityAdapter returns it for the universe entity.
        /// </summary>
        private UniverseEntityAdapter theUniverseEntityAdapter;
        /// <summary>
        /// World adapters keyed by world Id; UpdateWorldAdapterOnIdChange moves an entry when a
        /// world's Id changes.
        /// </summary>
        private Dictionary<byte, WorldEntityAdapter> worlds;

        /// <summary>
        /// Hardware adapters on two levels, world Id and then DeviceTypeId, so a device is found
        /// from its world and its type-and-id pair; a later registration with the same pair
        /// replaces the earlier adapter.
        /// </summary>
        private Dictionary<byte, Dictionary<DeviceTypeId, HardwareEntityAdapter>> devices;
        /// <summary>
        /// Flat list of every added adapter; the tree shape exists only as ParentID values that
        /// match another adapter's ID, and every access here is wrapped in lock(Adapters).
        /// </summary>
        private AdapterBindingList<MainTreeEntityAdapter> adapters;
        /// <summary>
        /// Source of adapter IDs; Obliviate does not reset it, so IDs keep counting up unless
        /// IdManager.Reset is called.
        /// </summary>
        private readonly Identification idManager;

        private MainTreeEntityAdapter selectedAdapter;
        #endregion

        #region Properties
        public Identification IdManager
        {
            get { return idManager; }
        }
        public UniverseEntityAdapter TheUniverseEntityAdapter
        {
            get { return theUniverseEntityAdapter; }
        }
        public AdapterBindingList<MainTreeEntityAdapter> Adapters
        {
            get { return adapters; }
        }

        /// <summary>
        /// Write-only: it clears Selected on the previously selected adapter before setting it on
        /// the new one, so at most one adapter is marked through this setter; assigning null only
        /// clears the old one.
        /// </summary>
        public MainTreeEntityAdapter SelectedAdapter
        {
            set
            {
                if (selectedAdapter != null)
                {
                    selectedAdapter.Selected = false;
                }
                selectedAdapter = value;
                if (selectedAdapter != null)
                {
                    selectedAdapter.Selected = true;
                }
            }
        }
        #endregion

        #region Constructor
        /// <summary>
        /// Only allocates the empty dictionaries and list; no adapter exists until
        /// CreateUniverseAdapter and the other Create methods are called.
        /// </summary>
        public MainEntityAdapterManager(MainTreeListController treeController)
        {
            worlds = new Dictionary<byte, WorldEntityAdapter>();
            devices = new Dictionary<byte, Dictionary<DeviceTypeId, HardwareEntityAdapter>>();
            adapters = new AdapterBindingList<MainTreeEntityAdapter>();
            idManager = new Identification();

            this.treeController = treeController;
        }
        #endregion

        #region Public Methods

        public UniverseEntityAdapter CreateUniverseAdapter(Universe universe)
        {
            theUniverseEntityAdapter = new UniverseEntityAdapter(universe);
            // -1 marks the root; with a fresh Identification the universe adapter, if it is added
            // first, gets ID 0, so -1 cannot clash with any assigned ID.
            theUniverseEntityAdapter.ParentID = -1;
            Add(theUniverseEntityAdapter);
            return theUniverseEntityAdapter;
        }

        /// <summary>
        /// The parent must already have been added, because its ID is copied into ParentID here;
        /// Add then registers the world under its world Id.
        /// </summary>
        public WorldEntityAdapter CreateWorldAdapter(World world, UniverseEntityAdapter parentAdapter)
        {
            WorldEntityAdapter adapter = new WorldEntityAdapter(world);
            adapter.ParentID = parentAdapter.ID;
            Add(adapter);

            return adapter;
        }

        public FolderEntityAdapter CreateFolderAdapter(MainTreeEntityAdapter parentAdapter, FolderType folderType)
        {
            // The folder shares the parent's underlying entity, so its World is the parent's
            // world.
            FolderEntityAdapter folderEntityAdapter = new FolderEntityAdapter(parentAdapter.UniverseEntity, folderType);
            folderEntityAdapter.ParentID = parentAdapter.ID;
            Add(folderEntityAdapter);
            return folderEntityAdapter;
        }

        /// <summary>
        /// LSI devices get the LSIEntityAdapter subclass and others a plain
        /// ControllerEntityAdapter; the new adapter is registered, linked to the parent by ParentID
        /// and also stored in the parent's own device collection through AddDevice.
        /// </summary>
        public ControllerEntityAdapter CreateControllerAdapter(LSIEntityAdapter parentAdapter, HardwareDevice hardwareDevice)
        {
            ControllerEntityAdapter newAdapter = null;

            if (hardwareDevice.DeviceType == DeviceType.LSI)
            {
                newAdapter = new LSIEntityAdapter(hardwareDevice as Teltetia.Core.LSI);
            }
            else
            {
                newAdapter = new ControllerEntityAdapter(hardwareDevice);
            }

            // Hardware moves raised by this adapter are forwarded to the tree controller.
            newAdapter.MoveHardware += OnHardwareAdapterMove;
            Add(newAdapter);
            newAdapter.ParentID = parentAdapter.ID;
            parentAdapter.AddDevice(newAdapter);

            return newAdapter;
        }

        /// <summary>
        /// Creates the adapter for a device placed in a folder of the given type and adds it to
        /// that folder's Devices; for EmergencyLSI the target is an LSI adapter instead of a
        /// folder. A folder type the switch does not handle yields null and nothing is added.
        /// </summary>
        public HardwareEntityAdapter CreateHardwareEntityAdapter(MainTreeEntityAdapter entityAdapter, HardwareDevice hardwareDevice, FolderType folderType)
        {
            HardwareEntityAdapter newAdapter = null;

            // This is null when entityAdapter is not a folder, and every case except EmergencyLSI
            // dereferences it, so those cases need a folder.
            FolderEntityAdapter parentAdapter = entityAdapter as FolderEntityAdapter;
            switch (folderType)
            {
                case FolderType.Inputs:
                case FolderType.EmergencyInputs:
                    newAdapter = CreateInputAdapter(parentAdapter, hardwareDevice);
                    parentAdapter.Devices.Add(newAdapter);
                    break;
                case FolderType.Outputs:
                case FolderType.EmergencyOutputs:
                    // Networked amplifier processors get their own adapter type, so the two
                    // devices of a chassis-failover pair can be nested.
                    NetworkedAmplifierProcessor networkedAmplifierProcessor = hardwareDevice as NetworkedAmplifierProcessor;
                    if (networkedAmplifierProcessor != null)
                    {
                        NetworkedAmplifierProcessorEntityAdapter naProcessorAdapter = new NetworkedAmplifierProcessorEntityAdapter(networkedAmplifierProcessor);
                        naProcessorAdapter.MoveHardware += OnHardwareAdapterMove;
                        naProcessorAdapter.ParentID = parentAdapter.ID;
                        // Add must come before the failover step: it assigns
                        // naProcessorAdapter.ID, which that step writes into or reads from
                        // ParentID, and it registers the device so its partner's adapter can find
                        // it.
                        Add(naProcessorAdapter);
                        ProcessFailoverNetworkedAmplifierProcessorAdapters(naProcessorAdapter);
                        newAdapter = naProcessorAdapter;
                    }
                    else
                    {
                        newAdapter = CreateOutputAdapter(parentAdapter, hardwareDevice);
                    }
                    parentAdapter.Devices.Add(newAdapter);
                    break;
                case FolderType.Controllers:
                case FolderType.EmergencySystem:
                    // An LSI in a controller folder gets an LSIEntityAdapter whose parent is set
                    // before Add; other controllers go through CreateControllerAdapter.
                    Teltetia.Core.LSI lsi = hardwareDevice as Teltetia.Core.LSI;
                    if (lsi != null)
                    {
                        LSIEntityAdapter lsiEntityAdapter = new LSIEntityAdapter(lsi);
                        lsiEntityAdapter.ParentID = parentAdapter.ID;
                        Add(lsiEntityAdapter);
                        newAdapter = lsiEntityAdapter;
                    }
                    else
                    {
                        // The cast to MainTreeEntityAdapter makes overload resolution pick the
                        // private CreateControllerAdapter, because the public one requires an
                        // LSIEntityAdapter parent; the private one does not call AddDevice.
                        newAdapter = CreateControllerAdapter((MainTreeEntityAdapter)parentAdapter, hardwareDevice);
                    }
                    parentAdapter.Devices.Add(newAdapter);
                    break;
                case FolderType.Processors:
                    newAdapter = CreateProcessorAdapter(parentAdapter, hardwareDevice);
                    parentAdapter.Devices.Add(newAdapter);
                    break;
                case FolderType.EmergencyLSI:
                    LSIEntityAdapter desiredLsiEntityAdapter = entityAdapter as LSIEntityAdapter; // The emergency folder just holds LSIs but the views on multiple folders
                    // The device hangs under the chosen LSI adapter through ParentID and
                    // AddDevice, not in a folder's Devices.
                    newAdapter = CreateProcessorAdapter(desiredLsiEntityAdapter, hardwareDevice);
                    desiredLsiEntityAdapter.AddDevice(newAdapter);
                    break;
            }

            return newAdapter;
        }

        /// <summary>
        /// Returns the folder types a device may go in, chosen first by its family and then by its
        /// DeviceType; a null device or an unlisted family gives an empty list.
        /// </summary>
        public List<FolderType> GetAllowedFolderTypesForDevice(HardwareDevice device)
        {
            List<FolderType> allowedFolderTypes = new List<FolderType>();

            if (device != null)
            {
                DeviceFamily deviceFamily = device.GetDeviceFamily();
                switch (deviceFamily)
                {
                    case DeviceFamily.Input:
                        switch (device.DeviceType)
                        {
                            case DeviceType.HybridWallAmplifier:
                            case DeviceType.HybridDeskAmplifier:
                            case DeviceType.LevelMeter:
                                allowedFolderTypes.Add(FolderType.Inputs);
                                break;
                            case DeviceType.WS10:
                            case DeviceType.WS4:
                                // WS10 and WS4 devices are expected to be PagingStation instances,
                                // because the result of this cast is used directly.
                                Teltetia.Core.PagingStation pagingStation = device as Teltetia.Core.PagingStation;
                                if (pagingStation.IsEmergencyPagingStation)
                                {
                                    // Example: an emergency paging station in a world with one LSI
                                    // gets [Inputs]; with two or more LSIs it gets only
                                    // [EmergencyInputs].
                                    if (pagingStation.World.LSIs.Count <= 1)
                                    {
                                        allowedFolderTypes.Add(FolderType.Inputs);
                                    }
                                    else
                                    {
                                        allowedFolderTypes.Add(FolderType.EmergencyInputs);
                                    }
                                }
                                else
                                {
                                    allowedFolderTypes.Add(FolderType.Inputs);
                                }
                                break;
                            // Other input types may go in either folder; EmergencyInputs comes
                            // first in the list, but AssignHardwareDeviceToFolder still picks
                            // Inputs because it checks for Inputs before anything else.
                            default:
                                allowedFolderTypes.Add(FolderType.EmergencyInputs);
                                allowedFolderTypes.Add(FolderType.Inputs);
                                break;
                        }
                        break;
                    case DeviceFamily.Processor:
                        allowedFolderTypes.Add(FolderType.Processors);
                        break;
                    case DeviceFamily.Controller:
                        allowedFolderTypes.Add(FolderType.Controllers);
                        // An LSI may sit among the controllers or in an emergency LSI slot; other
                        // controllers are allowed only in Controllers.
                        if (device.DeviceType == DeviceType.LSI)
                        {
                            allowedFolderTypes.Add(FolderType.EmergencyLSI);
                        }
                        break;
                    case DeviceFamily.Output:
                        switch (device.DeviceType)
                        {
                            case DeviceType.QIAmplifierProcessor:
                                allowedFolderTypes.Add(FolderType.Outputs);
                                break;
                            // Any output other than a QI amplifier processor gets
                            // [EmergencyOutputs, Outputs].
                            default:
                                allowedFolderTypes.Add(FolderType.EmergencyOutputs);
                                allowedFolderTypes.Add(FolderType.Outputs);
                                break;
                        }
                        break;
                }
            }

            return allowedFolderTypes;
        }

        /// <summary>
        /// Places an existing hardware adapter in one of the four standard folders. The first of
        /// Inputs, Outputs, Controllers and Processors found in the allowed list wins; that
        /// folder's ID becomes the ParentID, and the adapter is added to the folder's Devices
        /// unless it is already there. Example: a generic output gives [EmergencyOutputs, Outputs],
        /// so it lands in outputsFolder. An emergency paging station in a world with two LSIs gives
        /// only [EmergencyInputs], so no folder changes.
        /// </summary>
        public void AssignHardwareDeviceToFolder(FolderEntityAdapter inputsFolder, FolderEntityAdapter outputsFolder, FolderEntityAdapter controllersFolder, FolderEntityAdapter processors, HardwareEntityAdapter hardwareEntityAdapter)
        {
            HardwareDevice hardwareDevice = (HardwareDevice)hardwareEntityAdapter.UniverseEntity;
            List<FolderType> allowedFolderTypes = GetAllowedFolderTypesForDevice(hardwareDevice);
            if (allowedFolderTypes.Contains(FolderType.Inputs))
            {
                hardwareEntityAdapter.ParentID = inputsFolder.ID;
                if (!inputsFolder.Devices.Contains(hardwareEntityAdapter))
                {
                    inputsFolder.Devices.Add(hardwareEntityAdapter);
                }
            }
            else if (allowedFolderTypes.Contains(FolderType.Outputs))
            {
                hardwareEntityAdapter.ParentID = outputsFolder.ID;
                if (!outputsFolder.Devices.Contains(hardwareEntityAdapter))
                {
                    outputsFolder.Devices.Add(hardwareEntityAdapter);
                }
                // Once a networked amplifier processor is placed, the nesting with its failover
                // partner is worked out again.
                NetworkedAmplifierProcessor networkedAmplifierProcessor = hardwareDevice as NetworkedAmplifierProcessor;
                if (networkedAmplifierProcessor != null)
                {
                    ProcessFailoverDevices(networkedAmplifierProcessor);
                }
            }
            else if (allowedFolderTypes.Contains(FolderType.Controllers))
            {
                hardwareEntityAdapter.ParentID = controllersFolder.ID;
                if (!controllersFolder.Devices.Contains(hardwareEntityAdapter))
                {
                    controllersFolder.Devices.Add(hardwareEntityAdapter);
                }
            }
            else if (allowedFolderTypes.Contains(FolderType.Processors))
            {
                hardwareEntityAdapter.ParentID = processors.ID;
                if (!processors.Devices.Contains(hardwareEntityAdapter))
                {
                    processors.Devices.Add(hardwareEntityAdapter);
                }
            }
        }

        /// <summary>
        /// Registers the new input adapter and links it by ParentID; the caller adds it to the
        /// folder's Devices.
        /// </summary>
        private InputEntityAdapter CreateInputAdapter(MainTreeEntityAdapter parentAdapter, HardwareDevice hardwareDevice)
        {
            InputEntityAdapter newAdapter = new InputEntityAdapter(hardwareDevice);

            newAdapter.MoveHardware += OnHardwareAdapterMove;
            Add(newAdapter);
            newAdapter.ParentID = parentAdapter.ID;

            return newAdapter;
        }

        private OutputEntityAdapter CreateOutputAdapter(MainTreeEntityAdapter parentAdapter, HardwareDevice hardwareDevice)
        {
            OutputEntityAdapter newAdapter = new OutputEntityAdapter(hardwareDevice);

            newAdapter.MoveHardware += OnHardwareAdapterMove;
            Add(newAdapter);
            newAdapter.ParentID = parentAdapter.ID;

            return newAdapter;
        }

        private ControllerEntityAdapter CreateControllerAdapter(MainTreeEntityAdapter parentAdapter, HardwareDevice hardwareDevice)
        {
            ControllerEntityAdapter newAdapter = new ControllerEntityAdapter(hardwareDevice);

            newAdapter.MoveHardware += OnHardwareAdapterMove;
            Add(newAdapter);
            newAdapter.ParentID = parentAdapter.ID;

            return newAdapter;
        }

        /// <summary>
        /// Unlike the input, output and controller helpers, this one attaches no MoveHardware
        /// handler.
        /// </summary>
        private ProcessorEntityAdapter CreateProcessorAdapter(MainTreeEntityAdapter parentAdapter, HardwareDevice hardwareDevice)
        {
            ProcessorEntityAdapter newAdapter = new ProcessorEntityAdapter(hardwareDevice);

            Add(newAdapter);
            newAdapter.ParentID = parentAdapter.ID;

            return newAdapter;
        }

        /// <summary>
        /// Looks up the registered adapter for the device; nothing happens if none is registered or
        /// if it is not a networked amplifier processor adapter.
        /// </summary>
        public void ProcessFailoverDevices(NetworkedAmplifierProcessor networkedAmplifierProcessor)
        {
            NetworkedAmplifierProcessorEntityAdapter adapter = GetHardwareAdapter(networkedAmplifierProcessor) as NetworkedAmplifierProcessorEntityAdapter;
            if (adapter != null)
            {
                ProcessFailoverNetworkedAmplifierProcessorAdapters(adapter);
            }
        }
        #region Delete Adapters

        /// <summary>
        /// For a hardware entity, removes its adapter from the device dictionary and the flat list,
        /// then detaches it from the world's emergency and non-emergency system folders.
        /// Non-hardware entities and devices with no registered adapter are left as they are.
        /// </summary>
        public bool DeleteAdapter(UniverseEntity entity)
        {
            bool success = false;
            if (entity != null)
            {
                if (entity.IsHardware)
                {
                    HardwareDevice hardware = entity as HardwareDevice;
                    HardwareEntityAdapter entityAdapter = null;

                    // Both dictionary levels are checked, so an unregistered device is skipped
                    // instead of causing an exception.
                    if (devices.ContainsKey(hardware.World.Id))
                    {
                        if (devices[hardware.World.Id].ContainsKey(hardware.GetDeviceTypeId()))
                        {
                            entityAdapter = devices[hardware.World.Id][hardware.GetDeviceTypeId()];

                            // The dictionary entry goes first, so GetHardwareAdapter no longer
                            // finds this device while the rest of the cleanup runs.
                            devices[hardware.World.Id].Remove(hardware.GetDeviceTypeId());
                            RemoveAdapter(entityAdapter);

                            // An LSI adapter owns an inputs folder adapter and an outputs folder
                            // adapter, and these are removed along with it.
                            LSIEntityAdapter lsiAdapter = entityAdapter as LSIEntityAdapter;
                            if (lsiAdapter != null)
                            {
                                // remove the LSI input and output folders for the LSI
                                RemoveAdapter(lsiAdapter.InputsFolder);
                                RemoveAdapter(lsiAdapter.OutputsFolder);
                            }
                            else
                            {
                                // if it is not an LSI (the only thing in the emergency folder) we would have to remove it from all attached
                                // emergency folders
                                foreach (HardwareEntityAdapter adapter in worlds[entityAdapter.World.Id].EmergencySystemFolder.Devices)
                                {
                                    // Each entry of the emergency system folder is cast to
                                    // LSIEntityAdapter; the device is then dropped from that LSI's
                                    // device collection and from its inputs and outputs folders.
                                    lsiAdapter = (LSIEntityAdapter)adapter;
                                    lsiAdapter.RemoveDevice(entityAdapter);
                                    lsiAdapter.InputsFolder.Devices.Remove(entityAdapter);
                                    lsiAdapter.OutputsFolder.Devices.Remove(entityAdapter);
                                }
                            }
                            // Needs a world adapter registered under the device's world Id,
                            // because the worlds indexer throws KeyNotFoundException otherwise.
                            worlds[entityAdapter.World.Id].EmergencySystemFolder.RemoveAdapter(entityAdapter);
                            worlds[entityAdapter.World.Id].NonEmergencySystemFolder.RemoveAdapter(entityAdapter);
                        }
                    }
                }
            }
            return success;
        }

        /// <summary>
        /// Removes every adapter belonging to one world, bottom up: hardware adapters and their LSI
        /// folders first, then the world's subfolders, its two system folders and the world adapter
        /// itself, and finally its entry in the universe adapter's Worlds.
        /// </summary>
        public bool DeleteAllAdaptersForWorld(World world)
        {
            // We'll loop throug the adapters and remove everything bottom up... 
            bool success = false;

            if (world != null)
            {
                // Remove all Hardware Device Adapters first
                if (devices.ContainsKey(world.Id))
                {
                    Dictionary<DeviceTypeId, HardwareEntityAdapter> deviceAdapters = devices[world.Id];

                    // The keys are copied to an array because removing entries from a Dictionary
                    // while enumerating its Keys throws InvalidOperationException.
                    DeviceTypeId[] keys = new DeviceTypeId[deviceAdapters.Keys.Count];
                    deviceAdapters.Keys.CopyTo(keys, 0);

                    foreach (DeviceTypeId key in keys)
                    {
                        HardwareEntityAdapter adapter = deviceAdapters[key];
                        devices[world.Id].Remove(key);
                        RemoveAdapter(adapter);

                        LSIEntityAdapter lsiAdapter = adapter as LSIEntityAdapter;
                        if (lsiAdapter != null)
                        {
                            // remove the LSI input and output folders for the LSI
                            RemoveAdapter(lsiAdapter.InputsFolder);
                            RemoveAdapter(lsiAdapter.OutputsFolder);
                        }
                    }
                }

                // A world with no world adapter still has its hardware removed above; only this
                // part is skipped.
                if (worlds.ContainsKey(world.Id))
                {
                    WorldEntityAdapter worldEntityAdapter = worlds[world.Id];
                    worlds.Remove(world.Id);

                    // Subfolders are removed before the folders that contain them and before the
                    // world, keeping the bottom-up order.
                    foreach (FolderEntityAdapter folderAdapter in worldEntityAdapter.NonEmergencySystemFolder.SubFolders)
                    {
                        RemoveAdapter(folderAdapter);
                    }
                    RemoveAdapter(worldEntityAdapter.EmergencySystemFolder);
                    RemoveAdapter(worldEntityAdapter.NonEmergencySystemFolder);
                    RemoveAdapter(worldEntityAdapter);
                    theUniverseEntityAdapter.Worlds.Remove(worldEntityAdapter);
                }
            }

            return success;
        }
        #endregion
        #region Get Adapters

        /// <summary>
        /// Dispatches on the entity's kind. The entity must not be null, and any kind other than
        /// world, hardware or universe gives null.
        /// </summary>
        public MainTreeEntityAdapter GetEntityAdapter(UniverseEntity entity)
        {
            MainTreeEntityAdapter adapter = null;

            if (entity.IsWorld)
            {
                adapter = GetWorldAdapter(entity as World);
            }
            else if (entity.IsHardware)
            {
                adapter = GetHardwareAdapter(entity as HardwareDevice);
            }
            else if (entity.IsUniverse)
            {
                adapter = theUniverseEntityAdapter;
            }
            return adapter;
        }

        public WorldEntityAdapter GetWorldAdapter(World world)
        {
            WorldEntityAdapter adapter = null;

            if (world != null)
            {
                adapter = GetWorldAdapter(world.Id);
            }
            return adapter;
        }

        /// <summary>
        /// Returns null instead of throwing when no adapter is registered for the id.
        /// </summary>
        public WorldEntityAdapter GetWorldAdapter(byte id)
        {
            WorldEntityAdapter adapter = null;

            if (worlds.ContainsKey(id))
            {
                adapter = worlds[id];
            }
            return adapter;
        }

        /// <summary>
        /// Moves the world adapter from its old key to the world's current Id; adapter IDs and
        /// ParentIDs do not change. Dictionary.Add throws ArgumentException if another world is
        /// already registered under the new Id.
        /// </summary>
        public void UpdateWorldAdapterOnIdChange(WorldIdChangedEventArgs worldIdChangeEventArgs)
        {
            if (worldIdChangeEventArgs != null)
            {
                if (worlds.ContainsKey(worldIdChangeEventArgs.OldId))
                {
                    WorldEntityAdapter adapter = worlds[worldIdChangeEventArgs.OldId];
                    worlds.Remove(worldIdChangeEventArgs.OldId);
                    worlds.Add(worldIdChangeEventArgs.World.Id, adapter);
                }
            }
        }

        /// <summary>
        /// Does the same re-keying for the world's hardware dictionary; without it,
        /// GetHardwareAdapter would look under the new world Id and find nothing. Unlike the world
        /// variant, this one requires non-null arguments.
        /// </summary>
        public void UpdateHardwareAdaptersOnWorldIdChange(WorldIdChangedEventArgs worldIdChangeEventArgs)
        {
            if (devices.ContainsKey(worldIdChangeEventArgs.OldId))
            {
                Dictionary<DeviceTypeId, HardwareEntityAdapter> adapters = devices[worldIdChangeEventArgs.OldId];
                devices.Remove(worldIdChangeEventArgs.OldId);
                devices.Add(worldIdChangeEventArgs.World.Id, adapters);
            }
        }

        /// <summary>
        /// Looks up by the device's current world Id and DeviceTypeId, so it only finds the adapter
        /// once any Id change has been applied through the update methods.
        /// </summary>
        public HardwareEntityAdapter GetHardwareAdapter(HardwareDevice device)
        {
            HardwareEntityAdapter adapter = null;
            if (device != null)
            {
                adapter = GetHardwareAdapter(device.World.Id, device.GetDeviceTypeId());
            }
            return adapter;
        }

        /// <summary>
        /// Returns null when either level has no entry.
        /// </summary>
        public HardwareEntityAdapter GetHardwareAdapter(byte worldId, DeviceTypeId deviceTypeId)
        {
            HardwareEntityAdapter adapter = null;

            if (devices.ContainsKey(worldId))
            {
                if (devices[worldId].ContainsKey(deviceTypeId))
                {
                    adapter = devices[worldId][deviceTypeId];
                }
            }
            return adapter;
        }

        /// <summary>
        /// Re-keys a hardware adapter after its device id changes. The old key is rebuilt from the
        /// device type and OldId, and the adapter is re-added under the key the device reports now.
        /// Example: a device of type T whose id was 3 moves from key (T, 3) to whatever
        /// GetDeviceTypeId now returns. IdEntity must be a HardwareDevice.
        /// </summary>
        public void UpdateHardwareAdapterOnIdChange(IdChangedEventArgs idChangedEventArgs)
        {
            if (idChangedEventArgs != null)
            {
                DeviceType type = (idChangedEventArgs.IdEntity as HardwareDevice).DeviceType;
                byte worldId = ((HardwareDevice)idChangedEventArgs.IdEntity).World.Id;
                byte oldDeviceId = idChangedEventArgs.OldId;

                DeviceTypeId deviceTypeId = new DeviceTypeId(type, oldDeviceId);
                if (devices.ContainsKey(worldId))
                {
                    if (devices[worldId].ContainsKey(deviceTypeId))
                    {
                        HardwareEntityAdapter adapter = devices[worldId][deviceTypeId];
                        devices[worldId].Remove(deviceTypeId);
                        // Dictionary.Add throws ArgumentException if another adapter already holds
                        // the new key.
                        devices[worldId].Add((idChangedEventArgs.IdEntity as HardwareDevice).GetDeviceTypeId(), adapter);
                    }
                }
            }
        }
        #endregion

        #region Entity Manager Methods

        /// <summary>
        /// Clears the adapter list and both lookup dictionaries; theUniverseEntityAdapter and the
        /// ID counter are left as they are.
        /// </summary>
        public void Obliviate()
        {
            lock (Adapters)
            {
                Adapters.Clear();
            }
            worlds.Clear();
            devices.Clear();
        }
        #endregion
        #endregion

        #region Private Methods

        /// <summary>
        /// Removes the adapter only from the flat list; clearing the dictionary entries is left to
        /// the caller, as DeleteAdapter does. A null adapter is ignored.
        /// </summary>
        private void RemoveAdapter(MainTreeEntityAdapter adapter)
        {
            lock (Adapters)
            {
                if (adapter != null)
                {
                    adapters.Remove(adapter);
                }
            }
        }

        /// <summary>
        /// Nests or un-nests the two adapters of a chassis-failover pair. When the device is
        /// configured for failover, one adapter's ParentID is set to the other's ID and that parent
        /// is expanded. When it is not, any adapter hanging under this one is lifted back to this
        /// one's parent.
        /// </summary>
        private void ProcessFailoverNetworkedAmplifierProcessorAdapters(NetworkedAmplifierProcessorEntityAdapter napAdapter)
        {
            if (napAdapter.IsConfiguredForChassisFailover)
            {

                Core.NetworkedAmplifierProcessor device = napAdapter.UniverseEntity as Core.NetworkedAmplifierProcessor;
                // For the primary device, the adapter found for device.Secondary is re-parented
                // under napAdapter; otherwise napAdapter goes under the adapter found for
                // device.Primary. Nothing changes while the partner has no adapter, so the pair is
                // linked when the second of the two is processed.
                if (NetworkedAmplifierProcessorManager.IsPrimaryDeviceInChassisFailover(device))
                {
                    NetworkedAmplifierProcessorEntityAdapter primaryAdapter = GetHardwareAdapter(device.Secondary) as NetworkedAmplifierProcessorEntityAdapter;
                    if (primaryAdapter != null)
                    {
                        primaryAdapter.ParentID = napAdapter.ID;
                        napAdapter.Expanded = true;
                    }
                }
                else
                {
                    NetworkedAmplifierProcessorEntityAdapter secondaryAdapter = GetHardwareAdapter(device.Primary) as NetworkedAmplifierProcessorEntityAdapter;
                    if (secondaryAdapter != null)
                    {
                        napAdapter.ParentID = secondaryAdapter.ID;
                        secondaryAdapter.Expanded = true;
                    }
                }
            }
            else
            {
                // Outside failover, the first adapter whose ParentID equals napAdapter.ID, if
                // there is one, is taken as the nested partner; the scan stops at that first
                // match.
                MainTreeEntityAdapter childAdapter = null;
                lock (Adapters)
                {
                    foreach (MainTreeEntityAdapter adapter in Adapters)
                    {
                        if (adapter.ParentID == napAdapter.ID)
                        {
                            childAdapter = adapter;
                            break;
                        }
                    }
                }

                if (childAdapter != null)
                {
                    // The partner moves to napAdapter's parent, so the two become siblings again,
                    // and both are collapsed. Setting Selected here bypasses the SelectedAdapter
                    // setter, so the adapter previously selected through that setter is not
                    // cleared.
                    childAdapter.ParentID = napAdapter.ParentID;
                    childAdapter.Expanded = false;

                    napAdapter.Expanded = false;
                    if (!childAdapter.Selected)
                    {
                        childAdapter.Selected = true;
                    }
                }
            }
        }

        #region Manage Entity Adapters

        /// <summary>
        /// The single entry point for new adapters: it assigns a fresh ID, registers the adapter in
        /// the lookup dictionaries and then appends it to the list. Calling Add again on an adapter
        /// that is already present gives it a new ID and registers it again, but does not add a
        /// second list entry.
        /// </summary>
        public void Add(MainTreeEntityAdapter adapter)
        {
            // Example: on a new manager the first Add gets 0 and the next gets 1, because
            // Identification pre-increments from -1.
            adapter.ID = idManager.NextAvailableId;
            Register(adapter);

            lock (Adapters)
            {
                if (!Adapters.Contains(adapter))
                {
                    Adapters.Add(adapter);
                }
            }
        }

        /// <summary>
        /// Routes the adapter to its lookup: hardware goes into devices by world Id and
        /// DeviceTypeId, worlds go into worlds by world Id, and the universe goes into
        /// theUniverseEntityAdapter. Folders match none of the branches and are only kept in
        /// Adapters.
        /// </summary>
        private void Register(MainTreeEntityAdapter adapter)
        {
            // The universe adapter has no World, so it keeps 0; every other adapter must have a
            // World.
            byte worldId = 0;
            if(!(adapter is UniverseEntityAdapter))
            {
                worldId = adapter.World.Id;
            }

            if (adapter is HardwareEntityAdapter)
            {
                DeviceTypeId deviceTypId = (adapter.UniverseEntity as HardwareDevice).GetDeviceTypeId();
                HardwareEntityAdapter deviceAdapter = adapter as HardwareEntityAdapter;

                if (devices.ContainsKey(worldId))
                {
                    if (devices[worldId].ContainsKey(deviceTypId))
                    {
                        // An adapter with the same world and DeviceTypeId replaces the registered
                        // one instead of causing an exception.
                        devices[worldId][deviceTypId] = deviceAdapter;
                    }
                    else
                    {
                        if (devices[worldId] == null)
                        {
                            devices[worldId] = new Dictionary<DeviceTypeId, HardwareEntityAdapter>();
                        }
                        devices[worldId].Add(deviceTypId, deviceAdapter);
                    }
                }
                else
                {
                    // The first device of a world creates that world's inner dictionary.
                    Dictionary<DeviceTypeId, HardwareEntityAdapter> deviceDict = new Dictionary<DeviceTypeId, HardwareEntityAdapter>();
                    deviceDict.Add(deviceTypId, deviceAdapter);
                    devices.Add(worldId, deviceDict);
                }
            }
            else if (adapter is WorldEntityAdapter)
            {
                WorldEntityAdapter worldAdapter = adapter as WorldEntityAdapter;
                if (worlds.ContainsKey(worldId))
                {
                    worlds[worldId] = worldAdapter;
                }
                else
                {
                    worlds.Add(worldId, worldAdapter);
                }
            }
            else if (adapter is UniverseEntityAdapter)
            {
                theUniverseEntityAdapter = adapter as UniverseEntityAdapter;
            }
        }
        #endregion
        #endregion

        #region Event Handlers

        /// <summary>
        /// Passes the hardware adapter and the target LSI to the tree controller, which carries out
        /// the move.
        /// </summary>
        private void OnHardwareAdapterMove(object sender, MoveEventArg e)
        {
            treeController.MoveHardwareAdapter(e.HardwareAdapter, e.TargetLSI);
        }
        #endregion
    }
}
