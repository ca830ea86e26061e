using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Commands
{
    /// <summary>
    /// Staged copy of an emergency page code category, applied to the world through add, update and
    /// delete commands.
    /// </summary>
    [Serializable]
    public class UpdatableEmergencyPageCodeCategory : ICommand
    {
        #region Member Variables

        /// <summary>
        /// A fresh Category is created here, so the constructors that take a world have something
        /// for Rebuild to write into.
        /// </summary>
        private Category emergencyPageCodeCategory = new Category();

        // Page code category attributes
        private string name = string.Empty;

        // Non-volatile attributes        
        private World world;
        private bool isNew;
        private bool isDeleted;
        private bool isDefaultCategory;

        #endregion
        #region Public Properties

        public Category EmergencyPageCodeCategory
        {
            get { return emergencyPageCodeCategory; }
            set { emergencyPageCodeCategory = value; }
        }
        public World World
        {
            get { return world; }
            set { world = value; }
        }
        /// <summary>
        /// Gets or sets the Name attribute of the page code category
        /// </summary>
        public string Name
        {
            get { return name; }
            set { name = value; }
        }

        public bool IsNew
        {
            get { return isNew; }
        }

        public bool IsDeleted
        {
            get { return isDeleted; }
            // The setter stores value, so a staged deletion can be undone through this property.
            set { isDeleted = value; }
        }

        public bool IsDefaultCategory
        {
            get { return isDefaultCategory; }
            set { isDefaultCategory = value; }
        }
        #endregion
        #region Constructor(s)

        /// <summary>
        /// Create a new UpdatableEmergencyPageCodeCategory object (new version)
        /// </summary>
        public UpdatableEmergencyPageCodeCategory(World world)
        {
            isNew = true;
            this.world = world;
        }

        /// <summary>
        /// Create a new UpdatableEmergencyPageCodeCategory object
        /// </summary>
        public UpdatableEmergencyPageCodeCategory(Category emergencyPageCodeCategory, bool isNewPageCodeCategory)
        {
            if (emergencyPageCodeCategory != null)
            {
                this.emergencyPageCodeCategory = emergencyPageCodeCategory;
            }

            isNew = isNewPageCodeCategory;

            // Read from the field, which keeps its default Category when the argument is null.
            isDefaultCategory = this.emergencyPageCodeCategory.IsDefaultCategory;

            // For a new category passed in, name and world stay unset.
            if (!isNewPageCodeCategory)
            {
                PrepareForEditing();
            }
        }

        /// <summary>
        /// Create a new UpdatableEmergencyPageCodeCategory object (new version)
        /// </summary>
        public UpdatableEmergencyPageCodeCategory(World world, string name)
        {
            isNew = true;
            this.world = world;
            this.name = name;
        }

        #endregion
        #region Member Methods

        public void PrepareForEditing()
        {
            name = emergencyPageCodeCategory.Name;
            world = emergencyPageCodeCategory.World;
        }

        public void Rebuild()
        {
            emergencyPageCodeCategory.World = world;
            emergencyPageCodeCategory.Name = name;
        }

        /// <summary>
        /// Executes any changes made to this updatable emergency page code category
        /// </summary>
        public void Execute()
        {
            if (isDeleted)
            {
                if (!IsNew)
                {
                    DeleteEmergencyPageCodeCategoryCommand deleteEmergencyPageCodeCategoryCommand = new DeleteEmergencyPageCodeCategoryCommand(world, emergencyPageCodeCategory);
                    deleteEmergencyPageCodeCategoryCommand.Execute();
                    // The category is also removed from the world list after the delete command
                    // has run.
                    world.EmergencyPageCodeCategories.Remove(emergencyPageCodeCategory);
                }
            }
            else
            {
                this.Rebuild();

                if (isNew)
                {
                    AddEmergencyPageCodeCategoryCommand addEmergencyPageCodeCategoryCommand = new AddEmergencyPageCodeCategoryCommand(world, emergencyPageCodeCategory);
                    addEmergencyPageCodeCategoryCommand.Execute();
                    isNew = false;
                }
                else
                {
                    // Existing categories are written back with UpdateCoreCommand; the true
                    // argument is passed through unchanged.
                    UpdateCoreCommand.Execute(emergencyPageCodeCategory, true);
                }
            }
        }
        #endregion
        #region Public Overrides
        /// <summary>
        /// Returns the name of the category
        /// </summary>
        /// <returns></returns>
        public override string ToString()
        {
            return name;
        }
        #endregion
    }
}
