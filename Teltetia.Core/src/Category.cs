using System;
using Teltetia.Resource;

namespace Teltetia.Core
{
    /// <summary>
    /// The Category class represents an item in a list of zone categories.
    /// </summary>
    [Serializable]
    public class Category : WorldEntity
    {
        /// <summary>
        /// Set only on the category that CategoryCollection creates.
        /// </summary>
        private bool isDefaultCategory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public Category()
            : base()
        {
        }

        /// <summary>
        /// Gets or sets a value indicating whether this category is the default category.
        /// </summary>
        public bool IsDefaultCategory
        {
            get { return isDefaultCategory; }
            set { isDefaultCategory = value; }
        }
    }

    /// <summary>
    /// The CategoryCollection class represents the global collection of
    /// zone categories.
    /// </summary>
    [Serializable]
    public class CategoryCollection : BaseList<Category>
    {
        /// <summary>
        /// The collection always starts with exactly one default category, named from the
        /// IdNoCategory resource. The reference is kept separately, so DefaultCategory still
        /// returns it even if it is later removed from the list.
        /// </summary>
        private Category defaultCategory;

        /// <summary>
        /// Constructor.
        /// </summary>
        public CategoryCollection(World world)
        {
            defaultCategory = new Category();
            defaultCategory.World = world;
            defaultCategory.Name = Resources.IdNoCategory;
            defaultCategory.IsDefaultCategory = true;

            this.Add(defaultCategory);
        }

        /// <summary>
        /// Gets the default category.
        /// </summary>
        public Category DefaultCategory
        {
            get { return defaultCategory; }
        }
    }
}
