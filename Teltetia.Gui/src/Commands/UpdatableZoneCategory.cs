using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    using Commands = global::Teltetia.BusinessLayer.Commands;

    /// <summary>
    /// This is a containment class used to update the UI with zone category changes without writing the changes
    /// into the core data model.  The changes are only written to the core data model when 
    /// the Execute method on this class is called.
    /// </summary>
    public class UpdatableZoneCategory : IUpdatableCategory, ICommand
    {
        /// <summary>Zone category.</summary>
        private Category mZoneCategory;

        /// <summary>World.</summary>
        private World mWorld;

        /// <summary>Zone category name</summary>
        private string mName = string.Empty;

        /// <summary>Is new zone category indicator.</summary>
        private bool mIsNew;
        
        /// <summary>Is zone category deleted indicator.</summary>
        private bool mIsDeleted;

        /// <summary>Is zone category default category indicator.</summary>
        private bool mIsDefaultCategory;

        /// <summary>
        /// Gets or sets the zone category.
        /// </summary>
        public Category ZoneCategory
        {
            get { return mZoneCategory; }
            set { mZoneCategory = value; }
        }

        /// <summary>
        /// Gets or sets the world.
        /// </summary>
        public World World
        {
            get { return mWorld; }
            set { mWorld = value; }
        }

        /// <summary>
        /// Gets or sets the zone category name.
        /// </summary>
        public string Name
        {
            get { return mName; }
            set { mName = value; }
        }

        /// <summary>
        /// Gets a value indicating whether this instance is new.
        /// </summary>
        public bool IsNew
        {
            get { return mIsNew; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is deleted.
        /// </summary>
        public bool IsDeleted
        {
            get { return mIsDeleted; }
            set { mIsDeleted = value; }
        }

        /// <summary>
        /// Gets or sets a value indicating whether this instance is default category.
        /// </summary>
        public bool IsDefaultCategory
        {
            get { return mIsDefaultCategory; }
            set { mIsDefaultCategory = value; }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZoneCategory"/> class.
        /// </summary>
        /// <param name="world">World.</param>
        public UpdatableZoneCategory(World world)
        {
            mIsNew = true;
            mWorld = world;
            mZoneCategory = new Category();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZoneCategory"/> class.
        /// </summary>
        /// <param name="zoneCategory">Zone category.</param>
        /// <param name="isNewZoneCategory">Is new zone category.</param>
        public UpdatableZoneCategory(Category zoneCategory, bool isNewZoneCategory)
        {
            mIsNew = isNewZoneCategory;
            mIsDefaultCategory = zoneCategory.IsDefaultCategory;

            if (zoneCategory != null)
                mZoneCategory = zoneCategory;

            if (!isNewZoneCategory)
                PrepareForEditing();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="UpdatableZoneCategory"/> class.
        /// </summary>
        /// <param name="world">World.</param>
        /// <param name="name">Name.</param>
        public UpdatableZoneCategory(World world, string name)
        {
            mIsNew = true;
            mWorld = world;
            mName = name;
            mZoneCategory = new Category();
        }

        /// <summary>
        /// Prepares for editing.
        /// </summary>
        public void PrepareForEditing()
        {
            mName = mZoneCategory.Name;
            mWorld = mZoneCategory.World;
        }

        /// <summary>
        /// Rebuilds this updatable zone category.
        /// </summary>
        public void Rebuild()
        {
            mZoneCategory.World = this.mWorld;
            mZoneCategory.Name = this.mName;
        }

        /// <summary>
        /// Executes this instance.
        /// </summary>
        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!IsNew)
                    mWorld.ZoneCategories.Remove(mZoneCategory);
            }
            else
            {
                Rebuild();

                if (mIsNew)
                {
                    mWorld.ZoneCategories.Add(mZoneCategory);
                    mIsNew = false;
                }
            }
        }

        /// <summary>
        /// Returns a <see cref="System.String" /> that represents this instance.
        /// </summary>
        /// <returns>A <see cref="System.String" /> that represents this instance.</returns>
        public override string ToString()
        {
            return mName;
        }
    }
}
