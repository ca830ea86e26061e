using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.Gui.Config.Comparison;
using Teltetia.Resource;

namespace Teltetia.Gui.Models
{
    #region --- ConfigComparisonEntity Classes ---

    #region --- Base Class ---

    /// <summary>
    /// Base class that the model entity inherits form.  Other <see cref="ConfigComparisonEntity"/> classes inherit from this class.
    /// </summary>
    public abstract class ConfigComparisonEntity
    {
        /// <summary>
        /// Constructs a <see cref="ConfigComparisonEntity"/>.
        /// </summary>
        /// <param name="parent">Parent (or null if none) <see cref="ConfigComparisonEntity"/>.</param>
        /// <param name="commandList">List of commands that can be applied to this <see cref="ConfigComparisonEntity"/>.</param>
        public ConfigComparisonEntity(
            ConfigComparisonEntity parent,
            EntityCommandList commandList
            )
        {
            Parent = parent;
            CommandList = commandList;
        }

        /// <summary>
        /// Collection of children of this model entity.
        /// </summary>
        protected List<ConfigComparisonEntity> _entities = new List<ConfigComparisonEntity>();

        /// <summary>
        /// Gets the <see cref="ConfigComparisonEntity"/>s that are the children of this one.
        /// </summary>
        public List<ConfigComparisonEntity> ConfigComparisonEntities
        {
            get { return _entities; }
        }

        /// <summary>
        /// Expected parent entity type (or null if none).
        /// </summary>
        protected ConfigComparisonEntity _parent;

        /// <summary>
        /// Gets or sets the parent of this <see cref="ConfigComparisonEntity"/>.
        /// </summary>
        public ConfigComparisonEntity Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// List of commands that apply to this <see cref="ConfigComparisonEntity"/>.
        /// </summary>
        protected EntityCommandList _commandList;

        /// <summary>
        /// Gets or sets the list of commands that are associated to this <see cref="ConfigComparisonEntity"/>.
        /// </summary>
        public EntityCommandList CommandList
        {
            get { return _commandList; }
            private set { _commandList = value; }
        }

        /// <summary>
        /// If <code>true</code>, <see cref="ConfigComparisonEntity"/> is visible in the Model's results tree.
        /// Not all <see cref="ConfigComparisonEntity"/>s are visible in the tree.
        /// </summary>
        protected bool _treeVisible = true;

        /// <summary>
        /// Gets or sets whether this <see cref="ConfigComparisonEntity"/> is visible in the Model's results tree.
        /// Not all <see cref="ConfigComparisonEntity"/>s are visible in the tree.
        /// </summary>
        public bool TreeVisible
        {
            get { return _treeVisible; }
            set { _treeVisible = value; }
        }

        private int _imageIndex;
        /// <summary>
        /// Gets or sets the image index for the user interface.
        /// </summary>
        public int ImageIndex
        {
            get { return _imageIndex; }
            set { _imageIndex = value; }
        }

        /// <summary>
        /// Gets or sets the name of the entity.
        /// </summary>
        public abstract String Name { get; protected set; }

        /// <summary>
        /// Gets the model entity that hosts this entity.
        /// </summary>
        public ConfigComparisonEntity ParentCoreConfigComparisonEntity
        {
            get
            {
                ConfigComparisonEntity coreEntity = null;
                // Each step up the chain is tried in turn, and the first ancestor that passes the
                // type test is returned; null comes back when no ancestor passes it.
                for (ConfigComparisonEntity p = Parent; p != null; p = p.Parent)
                {
                    // Only a device entity hosts other entities, so the loop walks up until it
                    // meets one.
                    ConfigComparisonEntity core = p as DeviceConfigComparisonEntity;
                    if (core != null)
                    {
                        coreEntity = core;
                        break;
                    }
                }
                return coreEntity;
            }
        }

        /// <summary>
        /// Gets the name of this ConfigComparisonEntity.
        /// </summary>
        /// <returns>The name of this entity.</returns>
        public override String ToString()
        {
            return Name;
        }
    }
    #endregion

    #region --- Device Config ---

    /// <summary>
    /// Class that represents a device in the configuration comparison results model.
    /// </summary>
    public class DeviceConfigComparisonEntity : ConfigComparisonEntity
    {
        /// <summary>
        /// Contains the results of the config comparison.
        /// </summary>
        private DeviceConfigComparisonStatus _deviceConfigStatus;

        /// <summary>
        /// Backing field for TypeString property.
        /// </summary>
        private String _type = String.Empty;

        /// <summary>
        /// Backing field for IdString property.
        /// </summary>
        private String _idString = String.Empty;

        /// <summary>
        /// Constructs a new <see cref="DeviceConfigComparisonEntity"/> and configures commands applied to this <see cref="DeviceConfigComparisonEntity"/> according to the
        /// commandList agruement.
        /// </summary>
        /// <param name="parent">Expected type of ParentConfigComparisonEntity.</param>
        /// <param name="deviceConfigStatus">Contains the results of the configuration comparison.</param>
        /// <param name="commandList">List of commands that apply to this <see cref="DeviceConfigComparisonEntity"/>.</param>
        public DeviceConfigComparisonEntity(
            ConfigComparisonEntity parent,
            DeviceConfigComparisonStatus deviceConfigStatus,
            EntityCommandList commandList
            )
            : base(parent, commandList)
        {
            // The status is stored first because every later step reads it; a null status fails
            // with a NullReferenceException before any display field is set.
            _deviceConfigStatus = deviceConfigStatus;

            bool isEmergency = false;
            bool isEVariant = false;
            bool isNew = false;
            bool isTTS2 = false;

            // All four flags stay false when there is no root block, so the localised type string
            // then comes from the device type alone.
            if (_deviceConfigStatus.RootBlock != null)
            {
                // Each device-service query takes the world from the status together with the type
                // id of the root block's device.
                isEmergency =
                    Network.Services.DeviceService.IsDeviceAnEmergencyDevice(
                        _deviceConfigStatus.World, _deviceConfigStatus.RootBlock.Device.DeviceTypeId
                        );

                isEVariant =
                    Network.Services.DeviceService.IsDeviceAnEVariant(
                        _deviceConfigStatus.World, _deviceConfigStatus.RootBlock.Device.DeviceTypeId
                        );

                isNew =
                    Network.Services.DeviceService.IsDeviceNewHardware(
                        _deviceConfigStatus.World, _deviceConfigStatus.RootBlock.Device.DeviceTypeId
                        );

                isTTS2 =
                    Network.Services.DeviceService.IsDeviceTTS2(
                        _deviceConfigStatus.World, _deviceConfigStatus.RootBlock.Device.DeviceTypeId
                        );
            }

            // With a root block, the image, type and id are taken from the root block's device;
            // otherwise they come from the status's own Device.
            if (_deviceConfigStatus.RootBlock != null)
            {
                ImageIndex = Services.ImageService.GetImageIndex(_deviceConfigStatus.RootBlock.Device.DeviceType);
                TypeString =
                    Services.ResourceService.LocaliseDeviceType(
                        _deviceConfigStatus.RootBlock.Device.DeviceType, isEmergency, isEVariant, isNew, isTTS2
                        );

                // Format "X2" writes the id as at least two upper-case hex digits, so an id of 10
                // shows as "0A".
                IdString = _deviceConfigStatus.RootBlock.Device.Id.ToString("X2");
            }
            else
            {
                ImageIndex = Services.ImageService.GetImageIndex(_deviceConfigStatus.Device.DeviceType);
                TypeString =
                    Services.ResourceService.LocaliseDeviceType(
                        _deviceConfigStatus.Device.DeviceType, isEmergency, isEVariant, isNew, isTTS2
                        );

                // When there is no root block the id text comes from the device's own hex
                // conversion rather than "X2", so the two branches can format the same id
                // differently.
                IdString = _deviceConfigStatus.Device.DeviceIdToHexString();
            }
        }


        /// <summary>
        /// Gets or sets the result of the config comparison.
        /// </summary>
        public DeviceConfigComparisonStatus DeviceConfigStatus
        {
            get { return _deviceConfigStatus; }
            protected set { _deviceConfigStatus = value; }
        }

        /// <summary>
        /// Gets or sets the name of this <see cref="DeviceConfigComparisonEntity"/>.  If it is a Core device, the Name is equal to the Core's name.
        /// Otherwise, the Name is equal to the TypeString of this <see cref="DeviceConfigComparisonEntity"/>.
        /// </summary>
        public override String Name
        {
            get
            {
                // The name is computed on each read, so it follows any later change to the root
                // block and is never stored.
                if (DeviceConfigStatus.RootBlock != null)
                {
                    return DeviceConfigStatus.RootBlock.Name;
                }
                else
                {
                    return TypeString;
                }
            }
            // The setter does nothing, so a name assigned through it is dropped and the getter
            // always derives the name.
            protected set
            {
            }
        }

        /// <summary>
        /// Gets or sets the Type of this <see cref="DeviceConfigComparisonEntity"/> as a String.
        /// </summary>
        public String TypeString
        {
            get { return _type; }
            protected set { _type = value; }
        }

        /// <summary>
        /// Gets or sets the Id of this <see cref="DeviceConfigComparisonEntity"/> as a hex string.
        /// </summary>
        public String IdString
        {
            get { return _idString; }
            protected set { _idString = value; }
        }

    }

    #endregion

    #region --- Folder Config ---

    /// <summary>
    /// Tree node for a named folder; the name is kept in a local field and the folder image is
    /// assigned on construction.
    /// </summary>
    public class FolderConfigComparisonEntity : ConfigComparisonEntity
    {
        /// <summary>
        /// Constructs a new <see cref="FolderConfigComparisonEntity"/> and configures the commands
        /// applied to this object according to the commandList agruement.
        /// </summary>
        /// <param name="name">The name of the world folder.</param>
        /// <param name="parent">Expected type of ParentConfigComparisonEntity.</param>
        /// <param name="commandList">List of commands that apply to this <see cref="FolderConfigComparisonEntity"/>.</param>
        public FolderConfigComparisonEntity(
            String name,
            ConfigComparisonEntity parent,
            EntityCommandList commandList
            )
            : base(parent, commandList)
        {
            // The name is assigned through the virtual property, which this class overrides to
            // store it in the local field.
            Name = name;
            // Derived classes such as the world entity assign ImageIndex again after this
            // constructor, so their own image replaces the folder image.
            this.ImageIndex = Services.ImageService.GetFolderImageIndex();
        }

        /// <summary>
        /// The purpose of having this locally is so Command.Execution does not cause missing titlebar issue in UI.
        /// </summary>
        protected String _name;

        /// <summary>
        /// Gets or sets the World Folder name.
        /// </summary>
        public override string Name
        {
            get
            {
                return _name;
            }
            protected set
            {
                _name = value;
            }
        }
    }
    #endregion

    #region --- World Config ---
    /// <summary>
    /// Class that represents a <see cref="Teltetia.Core.World"/> in the configuration comparison results model.
    /// </summary>
    public class WorldConfigComparisonEntity : FolderConfigComparisonEntity
    {
        /// <summary>
        /// Backing field for property Id.
        /// </summary>
        private byte _id;

        /// <summary>
        /// Constructs a new <see cref="WorldConfigComparisonEntity"/> and configures the commands
        /// applied to this object according to the commandList agruement.
        /// </summary>
        /// <param name="id">World id.</param>
        /// <param name="parent">Expected type of ParentConfigComparisonEntity.</param>
        /// <param name="commandList">List of commands that apply to this <see cref="WorldConfigComparisonEntity"/>.</param>
        public WorldConfigComparisonEntity(
            byte id,
            ConfigComparisonEntity parent,
            EntityCommandList commandList
            )
            : base(Resources.IdWorld + " " + id.ToString(), parent, commandList)
        {
            Id = id;
            // Set after the base constructor so the world image replaces the folder image set
            // there.
            ImageIndex = Services.ImageService.GetWorldImageIndex();
        }

        /// <summary>
        /// Gets or sets the World's Id.
        /// </summary>
        public byte Id
        {
            get { return _id; }
            set { _id = value; }
        }
    }
    #endregion

    #endregion

    #region --- ConfigComparisonModel Class ---

    /// <summary>
    /// A class that updates/unloads the configuration comparison model and constructs
    /// a <see cref="ConfigComparisonEntity"/> hierarchy to feed the configuration comparison results UI.
    /// </summary>
    public class DefaultConfigComparisonModel : IConfigComparisonResultsModel
    {
        /// <summary>
        /// Backing field for IsModelLoaded property.
        /// </summary>
        private bool _isLoaded;

        /// <summary>
        /// Gets whether the model has been loaded.
        /// </summary>
        public bool IsModelLoaded
        {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Constructs the configration comparison results which consists of <see cref="ConfigComparisonEntity"/>s which are used by the UI.
        /// </summary>
        /// <param name="configComparisionResults">Configuration comparison results</param>
        /// <returns><see cref="ConfigComparisonEntity"/> that can be added to the Configuration comparison results tree model.</returns>
        public ConfigComparisonEntity LoadConfigComparisonModel(UniverseConfigComparisonStatus configComparisionResults)
        {
            // The flag is set before the tree is built, so it stays true even if building throws
            // partway.
            _isLoaded = true;

            // A new root is made on every call, so a tree from an earlier load is never reused or
            // changed.
            UniverseConfigComparisonEntity universeEntity = new UniverseConfigComparisonEntity(
                Teltetia.Resource.Resources.IdUniverse, null, EntityCommandList.Empty);

            // VTP User List
            if (configComparisionResults.VTPUserListComparison != null)
            {
                VTPUserListConfigComparisonEntity vtpUserList = new VTPUserListConfigComparisonEntity(
                    universeEntity,
                    configComparisionResults,
                    configComparisionResults.VTPUserListComparison,
                    EntityCommandList.Empty);
                universeEntity.ConfigComparisonEntities.Add(vtpUserList);
            }

            // Audio Files
            AudioFilesFolderConfigComparisonEntity audioFiles = new AudioFilesFolderConfigComparisonEntity(universeEntity, EntityCommandList.Empty);
            universeEntity.ConfigComparisonEntities.Add(audioFiles);

            foreach (AudioFileConfigComparisonStatus afCS in configComparisionResults.AudioFileComparisons)
            {
                AudioFileConfigComparisonEntity audioFile =
                    new AudioFileConfigComparisonEntity(audioFiles, afCS, EntityCommandList.Empty);

                audioFiles.ConfigComparisonEntities.Add(audioFile);
            }

            // Worlds
            foreach (WorldConfigComparisonStatus wStatus in configComparisionResults.WorldComparisons)
            {
                // Worlds appear in the order of WorldComparisons; no sorting happens here.
                WorldConfigComparisonEntity world =
                    new WorldConfigComparisonEntity(wStatus.World, universeEntity, EntityCommandList.Empty);
                universeEntity.ConfigComparisonEntities.Add(world);

                // Schedule and TTS sequence nodes are added before the device nodes, so they show
                // first under their world.
                if (wStatus.ScheduleComparison != null)
                {
                    ScheduleConfigComparisonEntity scheduleEntity =
                        new ScheduleConfigComparisonEntity(
                        world, wStatus, wStatus.ScheduleComparison, EntityCommandList.Empty);
                    world.ConfigComparisonEntities.Add(scheduleEntity);
                }

                if (wStatus.TTSSequenceListComparison != null)
                {
                    TTSSequenceConfigComparisonEntity ttsSequence =
                        new TTSSequenceConfigComparisonEntity(
                        world, wStatus, wStatus.TTSSequenceListComparison, EntityCommandList.Empty);
                    world.ConfigComparisonEntities.Add(ttsSequence);
                }

                // Add Device Entities
                foreach (DeviceConfigComparisonStatus devStatus in wStatus.DeviceComparisons)
                {
                    // MS1 must be tested before the general fallback; an MS1 status would
                    // otherwise get a plain device node with no VoIP or email children.
                    if (devStatus is MS1ConfigComparisonStatus)
                    {
                        MS1ConfigComparisonStatus ms1Status = devStatus as MS1ConfigComparisonStatus;
                        MS1ConfigComparisonEntity ms1 = new MS1ConfigComparisonEntity(world, ms1Status, EntityCommandList.Empty);
                        world.ConfigComparisonEntities.Add(ms1);

                        // Each configuration file child is added only when its comparison exists.
                        if (ms1Status.VoIPConfigFileComparison != null)
                        {
                            VoIPConfigurationConfigComparisonEntity vipConfigEntity =
                                new VoIPConfigurationConfigComparisonEntity(
                                    ms1, ms1Status, ms1Status.VoIPConfigFileComparison, EntityCommandList.Empty
                                    );
                            ms1.ConfigComparisonEntities.Add(vipConfigEntity);
                        }

                        if (ms1Status.EmailNotificationConfigFileComparison != null)
                        {
                            EmailNotificationConfigurationConfigComparisonEntity emailNoteEntity =
                                new EmailNotificationConfigurationConfigComparisonEntity(
                                    ms1, ms1Status, ms1Status.EmailNotificationConfigFileComparison, EntityCommandList.Empty
                                    );
                            ms1.ConfigComparisonEntities.Add(emailNoteEntity);
                        }
                    }
                    else if (devStatus is TTS1ConfigComparisonStatus)
                    {
                        TTS1ConfigComparisonEntity tts1 = new TTS1ConfigComparisonEntity(
                            world, devStatus as TTS1ConfigComparisonStatus, EntityCommandList.Empty);
                        world.ConfigComparisonEntities.Add(tts1);
                    }
                    else
                    {
                        // Any device status not matched above gets a plain device node.
                        DeviceConfigComparisonEntity device =
                            new DeviceConfigComparisonEntity(world, devStatus, EntityCommandList.Empty);
                        world.ConfigComparisonEntities.Add(device);
                    }
                }
            }

            return universeEntity;
        }

        /// <summary>
        /// Sets the <see cref="IsModelLoaded"/> to false.
        /// </summary>
        public void UnloadConfigComparisonModel()
        {
            // Only the flag is cleared; the tree returned earlier is left unchanged and is still
            // held by whoever has it.
            _isLoaded = false;
        }
    }
    #endregion

}
