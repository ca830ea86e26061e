using System;
using System.Collections.Generic;
using System.Linq;

using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Config;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Models
{
    #region --- ValidationEntity Classes ---

    #region --- Base Class ---

    /// <summary>
    /// Base class that the model entity inherits form.  Other <see cref="ValidationEntity"/> classes inherit from this class.
    /// </summary>
    public abstract class ValidationEntity
    {
        /// <summary>
        /// Constructs a <see cref="ValidationEntity"/>.
        /// </summary>
        /// <param name="parent">Parent (or null if none) <see cref="ValidationEntity"/>.</param>
        /// <param name="commandList">List of commands that can be applied to this <see cref="ValidationEntity"/>.</param>
        public ValidationEntity(
            ValidationEntity parent,
            EntityCommandList commandList
            )
        {
            Parent = parent;
            CommandList = commandList;
        }

        /// <summary>
        /// Collection of children of this model entity.
        /// </summary>
        protected List<ValidationEntity> _entities = new List<ValidationEntity>();

        /// <summary>
        /// Gets the <see cref="ValidationEntity"/>s that are the children of this one.
        /// </summary>
        public List<ValidationEntity> ValidationEntities
        {
            get { return _entities; }
        }

        /// <summary>
        /// Expected parent entity type (or null if none).
        /// </summary>
        protected ValidationEntity _parent;

        /// <summary>
        /// Gets or sets the parent of this <see cref="ValidationEntity"/>.
        /// </summary>
        public ValidationEntity Parent
        {
            get { return _parent; }
            set { _parent = value; }
        }

        /// <summary>
        /// List of commands that apply to this <see cref="ValidationEntity"/>.
        /// </summary>
        protected EntityCommandList _commandList;

        /// <summary>
        /// Gets or sets the list of commands that are associated to this <see cref="ValidationEntity"/>.
        /// </summary>
        public EntityCommandList CommandList
        {
            get { return _commandList; }
            private set { _commandList = value; }
        }

        /// <summary>
        /// If <code>true</code>, <see cref="ValidationEntity"/> is visible in the Model's results tree.
        /// Not all <see cref="ValidationEntity"/>s are visible in the tree.
        /// </summary>
        protected bool _treeVisible = true;

        /// <summary>
        /// Gets or sets whether this <see cref="ValidationEntity"/> is visible in the Model's results tree.
        /// Not all <see cref="ValidationEntity"/>s are visible in the tree.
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
        public CoreValidationEntity ParentCoreValidationEntity
        {
            get
            {
                CoreValidationEntity coreEntity = null;
                // The walk starts at the parent, so an entity is never its own core parent even
                // when it is a CoreValidationEntity.
                for (ValidationEntity p = Parent; p != null; p = p.Parent)
                {
                    // Ancestors that are not core entities, such as folders, are skipped and the
                    // walk goes on upward.
                    CoreValidationEntity core = p as CoreValidationEntity;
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
        /// Gets the name of this ValidationEntity.
        /// </summary>
        /// <returns>The name of this entity.</returns>
        public override String ToString()
        {
            return Name;
        }
    }
    #endregion

    #region --- Core ---
    /// <summary>
    /// Class that represents a Core <see cref="Core.UniverseEntity"/> in the Model.
    /// </summary>
    public class CoreValidationEntity : ValidationEntity
    {
        private String type = String.Empty;
        private String idString = String.Empty;
        private readonly Teltetia.Gui.Config.ValidationMessage validationMessage;

        /// <summary>
        /// Constructs a new <see cref="CoreValidationEntity"/> and configures the commands
        /// applied to this object according to the the <see cref="Core.UniverseEntity"/>.
        /// </summary>
        /// <param name="parent">Expected type of ParentValidationEntity.</param>
        /// <param name="validationMessage">Contains <see cref="Core.UniverseEntity"/> (usually more often than not an entity, but
        /// not always, but could refer to the whole core itself) with which to display the model entity in the tree.</param>
        /// <param name="commandList">List of commands that apply to this <see cref="CoreValidationEntity"/>.</param>
        public CoreValidationEntity(
            ValidationEntity parent,
            Teltetia.Gui.Config.ValidationMessage validationMessage,
            EntityCommandList commandList
            )
            : base(parent, commandList)
        {
            // The message must be stored before the checks below, since each one reads its Entity.
            this.validationMessage = validationMessage;

            // The checks run in order and stop at the first match; the final check runs only when
            // none of the earlier ones matched, and its result is not used.
            if (!CheckUniverseWorldOrHardwareDevice() &&
                !CheckPageCodeOrZone() &&
                !CheckScheduleEvent())
            {
                // If no check matches, TypeString and IdString stay empty and ImageIndex stays 0.
                CheckOtherTypes();
            }
        }

        /// <summary>
        /// Checks for universe, world, or hardware device.  If Entity is any of the aforementioned, inits some class members.
        /// </summary>
        /// <returns>True if entity is any of the aforementioned.</returns>
        private Boolean CheckUniverseWorldOrHardwareDevice()
        {
            if (validationMessage.Entity is Teltetia.Core.Universe)
            {
                this.ImageIndex = Services.ImageService.GetUniverseImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdUniverse;
            }
            else if (validationMessage.Entity is World)
            {
                this.ImageIndex = Services.ImageService.GetWorldImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdWorld;
                byte id = (validationMessage.Entity as World).Id;
                // World ids are shown in decimal here, while hardware ids below are shown in hex.
                this.IdString = id.ToString();

            }
            else if (validationMessage.Entity is HardwareDevice)
            {
                var device = validationMessage.Entity as HardwareDevice;
                this.ImageIndex = Services.ImageService.GetImageIndex(device.DeviceType);
                this.TypeString = device.GetDeviceTypeString();
                byte id = device.Id;
                // Format "X2" pads to two upper-case hex digits, so id 10 shows as "0A".
                IdString = id.ToString("X2");
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Checks for zone or page code.  If entity is any of the aforementioned, inits some class members.
        /// </summary>
        /// <returns>True if entity is any of the aforementioned.</returns>
        private Boolean CheckPageCodeOrZone()
        {
            if (validationMessage.Entity is Zone)
            {
                this.ImageIndex = Services.ImageService.GetZoneImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdZone;
                this.IdString = (validationMessage.Entity as Zone).Id.ToString();
            }
            else if (validationMessage.Entity is EmergencyZone)
            {
                this.ImageIndex = Services.ImageService.GetZoneImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdEmergencyZone;
                this.IdString = (validationMessage.Entity as EmergencyZone).Id.ToString();
            }
            else if (validationMessage.Entity is PageCode)
            {
                this.ImageIndex = Services.ImageService.GetPageCodeImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdPageCode;
                this.IdString = (validationMessage.Entity as PageCode).PageNo.ToString();
            }
            else if (validationMessage.Entity is EmergencyPageCode)
            {
                this.ImageIndex = Services.ImageService.GetPageCodeImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdEmergencyPageCode;
                this.IdString = (validationMessage.Entity as EmergencyPageCode).PageNo.ToString();
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Base check if the entity is a work of any child type of Teltetia.Core.ScheduleEvent.
        /// </summary>
        /// <returns>True if entity is of any schedule event.</returns>
        private Boolean CheckScheduleEvent()
        {
            // All four schedule event types share one type string and image and set no id string.
            if (validationMessage.Entity is RecordedAnnouncementEvent)
            {
                this.TypeString = Teltetia.Resource.Resources.IdScheduler;
                this.ImageIndex = Services.ImageService.GetSchedulerImageIndex();
            }
            else if (validationMessage.Entity is BackgroundEvent)
            {
                this.TypeString = Teltetia.Resource.Resources.IdScheduler;
                this.ImageIndex = Services.ImageService.GetSchedulerImageIndex();
            }
            else if (validationMessage.Entity is ControlHandleEvent)
            {
                this.TypeString = Teltetia.Resource.Resources.IdScheduler;
                this.ImageIndex = Services.ImageService.GetSchedulerImageIndex();
            }
            else if (validationMessage.Entity is UserAudioInputEvent)
            {
                this.TypeString = Teltetia.Resource.Resources.IdScheduler;
                this.ImageIndex = Services.ImageService.GetSchedulerImageIndex();
            }
            else
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Checks for emergency message, TTS sequence or audio file.  If entity is any of the aforementioned, inits some class members.
        /// </summary>
        /// <returns>True if entity is any of the aforementioned.</returns>
        private Boolean CheckOtherTypes()
        {
            if (validationMessage.Entity is EmergencyMessage)
            {
                // Emergency messages set no image, so ImageIndex stays 0.
                this.TypeString = Teltetia.Resource.Resources.IdEmergencyMessage;
            }
            else if (validationMessage.Entity is TTSSequence)
            {
                this.TypeString = Teltetia.Resource.Resources.IdTTSSequence;
                // This image is looked up by file name, not through a dedicated image service
                // method as the other types are.
                this.ImageIndex = Services.ImageService.GetImageIndex("TTSTemplates_16.bmp");
            }
            else if (validationMessage.Entity is AudioFile)
            {
                this.ImageIndex = Services.ImageService.GetAudioFileImageIndex();
                this.TypeString = Teltetia.Resource.Resources.IdAudioFile;
            }
            else
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Gets or sets the I'd of this <see cref="CoreValidationEntity"/> as a string for display purposes.
        /// </summary>
        public String IdString
        {
            get { return idString; }
            protected set { idString = value; }
        }

        /// <summary>
        /// Gets or sets the name of this CoreValidationEntity.  The name of the CoreValidationEntity is
        /// the same as the name of the underlying <see cref="Core.UniverseEntity"/>.
        /// </summary>
        public override String Name
        {
            // The name is read from the message's entity on each call; a null Entity throws here.
            get { return ValidationMessage.Entity.Name;}
            // The setter does nothing, so the name always comes from the entity.
            protected set {}
        }

        /// <summary>
        /// Gets or sets the String representation of this type.
        /// </summary>
        public String TypeString
        {
            get { return type; }
            protected set { type = value; }
        }

        /// <summary>
        /// Gets the Validation Message.
        /// </summary>
        public Teltetia.Gui.Config.ValidationMessage ValidationMessage
        {
            get { return validationMessage; }
        }
    }
    #endregion

    #region --- Folder ---

    /// <summary>
    /// Class that acts as a container to other model entities.
    /// </summary>
    public class FolderValidationEntity : ValidationEntity
    {
        /// <summary>
        /// The purpose of having this locally is so Command.Execution does not cause missing titlebar issue in UI.
        /// </summary>
        protected String _name;

        /// <summary>
        /// Constructs a new <see cref="FolderValidationEntity"/> and configures the commands
        /// applied to this object according to the commandList agruement.
        /// </summary>
        /// <param name="name">The name of the Folder.</param>
        /// <param name="parent">Expected type of ParentValidationEntity.</param>
        /// <param name="commandList">List of commands that apply to this <see cref="FolderValidationEntity"/>.</param>
        public FolderValidationEntity(
            String name,
            ValidationEntity parent,
            EntityCommandList commandList
            )
            : base(parent, commandList)
        {
            Name = name;
            ImageIndex = Services.ImageService.GetFolderImageIndex();
        }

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

    #endregion

    #region --- ValidationModel Class ---

    /// <summary>
    /// A class that updates/unloads the validation model and constructs
    /// a <see cref="ValidationEntity"/> hierarchy to feed the validation results UI.
    /// </summary>
    public class DefaultValidationModel : IValidationResultsModel
    {
        /// <summary>
        /// Constructs the validation results which consists of <see cref="ValidationEntity"/>s which are used by the UI.
        /// </summary>
        /// <param name="validationMessages">Results of validation.</param>
        /// <returns><see cref="ValidationEntity"/> that can be added to the validation results tree model.</returns>
        public ValidationEntity LoadValidationModel(List<Teltetia.Gui.Config.ValidationMessage> validationMessages)
        {
            _isLoaded = true;
            // The root is named after the project universe, not after anything in the messages,
            // and is rebuilt on every load.
            FolderValidationEntity folder = new FolderValidationEntity(Project.Universe.Name, null, EntityCommandList.Empty);
            folder.ImageIndex = Services.ImageService.GetUniverseImageIndex();
            foreach (var message in validationMessages)
            {
                // Messages about a world, or about an entity inside one, are grouped under that
                // world's folder; every other message goes directly under the root.
                if (message.Entity is WorldEntity || message.Entity is World)
                {
                    World world = null;
                    if (message.Entity is WorldEntity) { world = (message.Entity as WorldEntity).World; }
                    else { world = message.Entity as World; }
                    WorldValidationEntity worldEntity = FindWorldEntityCreateIfNecessary(folder, world);
                    // Each message gets its own node, so two messages about the same entity give
                    // two nodes.
                    worldEntity.ValidationEntities.Add(new CoreValidationEntity(worldEntity, message, _defaultValidationCommandList));
                }
                else
                {
                    folder.ValidationEntities.Add(new CoreValidationEntity(folder, message, _defaultValidationCommandList));
                }
            }

            // Sorting runs once after all nodes are added, so insertion order has no effect on the
            // result.
            Sort(folder);
            return folder;
        }

        /// <summary>
        /// Creates a world folder if necessary or returns a reference to it.
        /// </summary>
        /// <param name="universeEntity"></param>
        /// <param name="world"></param>
        /// <returns></returns>
        private WorldValidationEntity FindWorldEntityCreateIfNecessary(FolderValidationEntity universeEntity, World world)
        {
            WorldValidationEntity worldFolder = null;
            // This is a linear search over the root's children; it matches worlds by reference, so
            // two different World objects with the same id get separate folders.
            foreach (var folder in universeEntity.ValidationEntities)
            {
                if (folder is WorldValidationEntity)
                {
                    worldFolder = folder as WorldValidationEntity;
                    if (worldFolder.World == world)
                    {
                        break;
                    }
                    else
                    {
                        worldFolder = null;
                    }
                }
            }

            if (worldFolder == null)
            {
                // A folder is created only on a world's first message, so worlds without messages
                // never appear.
                worldFolder = new WorldValidationEntity(world, universeEntity, EntityCommandList.Empty);
                universeEntity.ValidationEntities.Add(worldFolder);
            }

            return worldFolder;
        }

        private void Sort(FolderValidationEntity universeEntity)
        {
            // Only direct children of the root that are folders are sorted; the root's own list,
            // which holds world folders and root-level messages, stays in insertion order.
            foreach(var entity in universeEntity.ValidationEntities)
            {
                if(entity is FolderValidationEntity)
                {
                    entity.ValidationEntities.Sort(
                        (x, y) =>
                        {
                            // The casts assume every child of a folder is a CoreValidationEntity;
                            // any other child would give null and throw in the comparison.
                            CoreValidationEntity xEntity = x as CoreValidationEntity;
                            CoreValidationEntity yEntity = y as CoreValidationEntity;

                            // The operands are swapped, so message types sort in descending order
                            // and the larger enum value comes first.
                            Int32 returnValue = (yEntity.ValidationMessage.MessageType).CompareTo(xEntity.ValidationMessage.MessageType);

                            if (returnValue == 0)
                            {
                                // On a tie, type strings sort descending, again by swapping the
                                // operands.
                                returnValue = (yEntity.TypeString).CompareTo(xEntity.TypeString);
                                if (returnValue == 0)
                                {
                                    // The last tie-breaker compares names ascending, with a
                                    // culture-sensitive compare; a null name on x throws.
                                    returnValue = (xEntity.Name).CompareTo(yEntity.Name);
                                }
                            }
                            return returnValue;
                        }
                    );
                }
            }
        }

        /// <summary>
        /// Sets the <see cref="IsModelLoaded"/> to false.
        /// </summary>
        public void UnloadValidationModel()
        {
            _isLoaded = false;
        }

        /// <summary>
        /// Backing field for IsModelLoaded property.
        /// </summary>
        private Boolean _isLoaded;

        /// <summary>
        /// Gets whether the model has been loaded.
        /// </summary>
        public Boolean IsModelLoaded
        {
            get { return _isLoaded; }
        }

        /// <summary>
        /// Commands applied to each tree item.
        /// </summary>
        private EntityCommandList _defaultValidationCommandList = new EntityCommandList(
                    CommandCacheService.ValidationJumpToLocationOfMessage,
                    new BaseCommand[] { 
                        CommandCacheService.ValidationJumpToLocationOfMessage,
                        null,
                        CommandCacheService.ValidationAutoCorrect
                    },
                    new KeyboardCommand[] { }
                );
    }
    #endregion

    #region --- ValidationResultsModel ---

    /// <summary>
    /// A static class that retains the <see cref="ValidationEntity"/> and offers methods to event handlers to load the <see cref="ValidationEntity"/> active model.
    /// </summary>
    public static class ValidationResultsModel
    {
        /// <summary>
        /// Results of the last validation.
        /// Backing field for ResultOfLastValidation property.
        /// </summary>
        private static ValidationResult _resultOfLastValidation;

        /// <summary>
        /// Gets the results of the last validation.
        /// </summary>
        public static ValidationResult ResultOfLastValidation
        {
            get { return _resultOfLastValidation; }
            private set { _resultOfLastValidation = value; }
        }

        /// <summary>
        /// Event to invoke when a new model is assigned.
        /// </summary>
        public static event EventHandler AfterModelChanged;

        /// <summary>
        /// Backing field for ActiveModel property.  
        /// </summary>
        private static IValidationResultsModel _model = new DefaultValidationModel();

        /// <summary>
        /// Gets or sets the ActiveModel.  Once this property is set, the model will get loaded and a ValidationChanged event raised.
        /// </summary>
        public static IValidationResultsModel ActiveModel
        {
            get { return _model; }
            set
            {
                // The old model is unloaded only when there is one; setting null skips loading,
                // so the old tree stays as the root.
                if (_model != null)
                {
                    UnloadModel();
                }

                // The unload above acts on the old model, because the field is replaced only after
                // it.
                _model = value;

                if (_model != null)
                {
                    LoadModel();
                }
            }
        }

        /// <summary>
        /// Backing field for ActiveTreeEntity property.
        /// </summary>
        private static ValidationEntity _rootValidationEntity = null;

        /// <summary>
        /// Gets the root <see cref="ValidationEntity"/> of the active model's tree.
        /// </summary>
        public static ValidationEntity RootTreeEntity
        {
            get { return _rootValidationEntity; }
            private set { _rootValidationEntity = value; }
        }

        /// <summary>
        /// Backing field for ValidationResults property.
        /// </summary>
        private static List<Teltetia.Gui.Config.ValidationMessage> _validationResults = new List<Teltetia.Gui.Config.ValidationMessage>();

        /// <summary>
        /// Sets the ValidationResults.  Once this property is set, the model will get loaded and a ValidationChanged event raised.
        /// </summary>
        public static List<Teltetia.Gui.Config.ValidationMessage> ValidationResults
        {
            private get { return _validationResults; }
            set
            {
                // A null value is replaced by an empty list, so later code never sees null; an
                // empty list loads a tree holding only the root.
                if (value == null)
                {
                    value = new List<Teltetia.Gui.Config.ValidationMessage>();
                }
                _validationResults = value;
                // Validity is computed before the model reloads, so AfterModelChanged handlers
                // read the new result.
                DetermineValidityOfConfiguration();
                if (ActiveModel != null)
                {
                    // Unloading and then loading each raises AfterModelChanged, so one assignment
                    // can raise the event twice.
                    if (ActiveModel.IsModelLoaded)
                    {
                        UnloadModel();
                    }

                    LoadModel();
                }
            }
        }

        /// <summary>
        /// Tallies the validation results to determine if they are valid, valid with warnings, or invalid.
        /// </summary>
        private static void DetermineValidityOfConfiguration()
        {
            // The result starts as Valid; warnings lower it to ValidWithWarnings, and the first
            // error returns Invalid at once, because nothing can outrank it.
            _resultOfLastValidation = ValidationResult.Valid;
            foreach (var item in _validationResults)
            {
                switch (item.MessageType)
                {
                    case ValidationMessageType.Warning:
                        _resultOfLastValidation = ValidationResult.ValidWithWarnings;
                        break;
                    case ValidationMessageType.Error:
                        _resultOfLastValidation = ValidationResult.Invalid;
                        return;
                }
            }
        }

        /// <summary>
        /// Adds a <see cref="ValidationEntity"/> to the ValidationResults tree and raises a <see cref="ValidationEntityAdded"/> event.
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="validationEntity"></param>
        internal static void AddValidationEntityToTree(
             ValidationEntity parentEntity, ValidationEntity validationEntity)
        {
            // The child is added before the event is raised, so handlers already see it in the
            // parent's list.
            parentEntity.ValidationEntities.Add(validationEntity);
            OnValidationEntityAdded(parentEntity, validationEntity);
        }

        /// <summary>
        /// Removes a <see cref="ValidationEntity"/> from the ValidationResults tree and raises a <see cref="ValidationEntityDeleted"/> event.
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="validationEntity"></param>
        internal static void RemoveValidationEntityFromTree(
             ValidationEntity parentEntity, ValidationEntity validationEntity)
        {
            // The event is raised even when the child was not in the list and Remove found
            // nothing.
            parentEntity.ValidationEntities.Remove(validationEntity);
            OnValidationEntityDeleted(parentEntity, validationEntity);
        }

        /// <summary>
        /// Raises a <see cref="ValidationEntityUpdated"/> event to indiciate the property of the <see cref="ValidationEntity"/> has changed.
        /// </summary>
        /// <param name="validationEntity"></param>
        internal static void ValidationEntityHasBeenUpdated(ValidationEntity validationEntity)
        {
            OnValidationEntityUpdated(validationEntity);
        }

        #region Event handlers for individual validation entities

        /// <summary>
        /// EventHandler for update events.
        /// </summary>
        /// <param name="entity"></param>
        public delegate void ValidationEntityUpdatedHandler(ValidationEntity entity);

        /// <summary>
        /// Event to notify subscribers that ValidationEntity has been updated.
        /// </summary>
        public static event ValidationEntityUpdatedHandler ValidationEntityUpdated;

        /// <summary>
        /// EventHandler for update events.
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="addedEntity"></param>
        public delegate void ValidationEntityAddedHandler(
             ValidationEntity parentEntity,
             ValidationEntity addedEntity);

        /// <summary>
        /// Event to notify subscribers that ValidationEntity has been added.
        /// </summary>
        public static event ValidationEntityAddedHandler ValidationEntityAdded;

        /// <summary>
        /// EventHandler for update events.
        /// </summary>
        /// <param name="parentEntity"></param>
        /// <param name="deletedEntity"></param>
        public delegate void ValidationEntityDeletedHandler(
             ValidationEntity parentEntity,
             ValidationEntity deletedEntity);

        /// <summary>
        /// Event to notify subscribers that ValidationEntity has been deleted.
        /// </summary>
        public static event ValidationEntityDeletedHandler ValidationEntityDeleted;
        #endregion

        /// <summary>
        /// Invokes the <see cref="ValidationEntityUpdated"/> event.
        /// </summary>
        /// <param name="validationEntity"></param>
        private static void OnValidationEntityUpdated(ValidationEntity validationEntity)
        {
            // The null check and the call read the event field twice, so a handler removed on
            // another thread between the two reads could leave a null call; this is safe only on a
            // single thread.
            if (ValidationEntityUpdated != null)
            {
                ValidationEntityUpdated(validationEntity);
            }
        }

        /// <summary>
        /// Invokes the <see cref="ValidationEntityAdded"/> event.
        /// </summary>
        /// <param name="parentValidationEntity"></param>
        /// <param name="addedValidationEntity"></param>
        private static void OnValidationEntityAdded(ValidationEntity parentValidationEntity, ValidationEntity addedValidationEntity)
        {
            if (ValidationEntityAdded != null)
            {
                ValidationEntityAdded(parentValidationEntity, addedValidationEntity);
            }
        }

        /// <summary>
        /// Invokes the <see cref="ValidationEntityDeleted"/> event.
        /// </summary>
        /// <param name="parentValidationEntity"></param>
        /// <param name="deletedValidationEntity"></param>
        private static void OnValidationEntityDeleted(ValidationEntity parentValidationEntity, ValidationEntity deletedValidationEntity)
        {
            if (ValidationEntityDeleted != null)
            {
                ValidationEntityDeleted(parentValidationEntity, deletedValidationEntity);
            }
        }

        /// <summary>
        /// Invokes the <see cref="AfterModelChanged"/> event.
        /// </summary>
        private static void OnAfterModelChanged()
        {
            if (AfterModelChanged != null)
            {
                // The sender is null because the class is static and has no instance to pass.
                AfterModelChanged(null, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Loads the model.
        /// </summary>
        private static void LoadModel()
        {
            // Loading works from the stored results list and replaces the root each time.
            RootTreeEntity = ActiveModel.LoadValidationModel(ValidationResults);
            OnAfterModelChanged();
        }

        /// <summary>
        /// Unloads the model.
        /// </summary>
        private static void UnloadModel()
        {
            ActiveModel.UnloadValidationModel();
            OnAfterModelChanged();
        }
    }
    #endregion
}
