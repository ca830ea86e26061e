/*
 * Stages changes to one emergency zone category. The class holds a Category object plus a name and
 * a world, which PrepareForEditing copies from it and Rebuild writes back. Execute applies the
 * staged state directly to the world's EmergencyZoneCategories list, removing the category when it
 * is deleted or adding it when it is new, without going through a business-layer command. For an
 * existing category that is not deleted, Execute only runs Rebuild, so the change is made in place
 * on the Category object.
 */
using System.Collections.Generic;
using Teltetia.BusinessLayer.Commands;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    public class UpdatableEmergencyZoneCategory : ICommand, IUpdatableCategory
    {
        #region Member Variables

        /// <summary>
        /// Every constructor sets this, except the second one when it is passed null, in which case
        /// the field stays null.
        /// </summary>
        private Category mEmergencyZoneCategory;

        // Category attributes
        private string mName = string.Empty;

        // Non-volatile attributes
        private World mWorld;
        private bool mIsNew;
        private bool mIsDeleted;
        /// <summary>
        /// This is filled only from the wrapped category in the second constructor or through the
        /// setter; Execute does not read it.
        /// </summary>
        private bool mIsDefaultCategory;

        #endregion
        #region Public Properties

        public Category EmergencyZoneCategory
        {
            get { return mEmergencyZoneCategory; }
            set { mEmergencyZoneCategory = value; }
        }

        public World World
        {
            get { return mWorld; }
            set { mWorld = value; }
        }

        /// <summary>
        /// Gets or sets the Name attribute of the emergency zone category
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        public bool IsNew
        {
            get { return mIsNew; }
        }

        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = value; }
        }

        public bool IsDefaultCategory
        {
            get { return mIsDefaultCategory; }
            set { mIsDefaultCategory = value; }
        }
        #endregion
        #region Constructor(s)

        /// <summary>
        /// Create a new UpdatableEmergencyZoneCategory object (new version)
        /// </summary>
        public UpdatableEmergencyZoneCategory(World world)
        {
            mIsNew = true;
            mWorld = world;
            mEmergencyZoneCategory = new Category();
        }

        /// <summary>
        /// Create a new UpdatableEmergencyZoneCategory object
        /// </summary>
        public UpdatableEmergencyZoneCategory(Category emergencyZoneCategory, bool isNewZoneCategory)
        {
            if (emergencyZoneCategory != null)
            {
                mEmergencyZoneCategory = emergencyZoneCategory;
            }

            mIsNew = isNewZoneCategory;

            // This reads the argument rather than the field, so a null argument throws
            // NullReferenceException here; callers must pass a category.
            mIsDefaultCategory = emergencyZoneCategory.IsDefaultCategory;

            // When the category is new, the name stays empty and the world stays null until they
            // are set, and Rebuild writes them over the passed category.
            if (!isNewZoneCategory)
            {
                PrepareForEditing();
            }
        }

        /// <summary>
        /// Create a new UpdatableEmergencyZoneCategory object (new version)
        /// </summary>
        public UpdatableEmergencyZoneCategory(World world, string name)
        {
            mIsNew = true;
            mWorld = world;
            mName = name;
            mEmergencyZoneCategory = new Category();
        }

        #endregion
        #region Public Methods

        public void PrepareForEditing()
        {
            mName = mEmergencyZoneCategory.Name;
            mWorld = mEmergencyZoneCategory.World;
        }

        public void Rebuild()
        {
            mEmergencyZoneCategory.World = mWorld;
            mEmergencyZoneCategory.Name = mName;
        }

        /// <summary>
        /// Executes any changes made to this updatable emergency zone category
        /// </summary>
        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!IsNew)
                {
                    // A category that was never added has nothing to remove, so deleting a new one
                    // does nothing.
                    mWorld.EmergencyZoneCategories.Remove(mEmergencyZoneCategory);
                }
            }
            else
            {
                this.Rebuild();

                if (mIsNew)
                {
                    mWorld.EmergencyZoneCategories.Add(mEmergencyZoneCategory);
                    // Cleared so that a later Execute does not add the same Category object to the
                    // list twice.
                    mIsNew = false;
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
            return this.Name;
        }
        #endregion
    }
}
