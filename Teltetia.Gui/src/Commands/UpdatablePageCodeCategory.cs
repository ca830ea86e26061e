/*
 * Holds an editable name and world for one page code category and applies them to the core
 * Category only when Execute runs. Execute adds a new category straight to the world's
 * PageCodeCategories, removes a deleted one that was saved before, or writes the fields back and
 * calls UpdateCoreCommand.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;

namespace Teltetia.Gui.Commands
{
    using Commands = global::Teltetia.BusinessLayer.Commands;

    [Serializable]
    public class UpdatablePageCodeCategory : ICommand
    {
        private World mWorld;
        /// <summary>
        /// Starts as an empty Category, so the constructors that take a world have an object for
        /// Rebuild to fill in.
        /// </summary>
        private Category mPageCodeCategory = new Category();
        private string mName = string.Empty;

        private bool mIsNew;
        private bool mIsDeleted;
        private bool mIsDefaultCategory;

        public Category PageCodeCategory
        {
            get { return this.mPageCodeCategory; }
            set { this.mPageCodeCategory = value; }
        }

        public World World
        {
            get { return this.mWorld; }
            set { this.mWorld = value; }
        }

        public string Name
        {
            get { return this.mName; }
            set { this.mName = value; }
        }

        public bool IsNew
        {
            get { return this.mIsNew; }
        }

        public bool IsDeleted
        {
            get { return this.mIsDeleted; }
            set { this.mIsDeleted = true; }
        }

        public bool IsDefaultCategory
        {
            get { return mIsDefaultCategory; }
            set { mIsDefaultCategory = value; }
        }

        public UpdatablePageCodeCategory(World world)
        {
            mIsNew = true;
            this.mWorld = world;
        }

        /// <summary>
        /// The default-category flag is read from the passed category, and the name and world are
        /// loaded only when the category already exists.
        /// </summary>
        public UpdatablePageCodeCategory(Category pageCodeCategory, bool isNewPageCodeCategory)
        {
            if (pageCodeCategory != null)
                this.mPageCodeCategory = pageCodeCategory;

            mIsNew = isNewPageCodeCategory;
            mIsDefaultCategory = pageCodeCategory.IsDefaultCategory;

            if (!isNewPageCodeCategory)
                PrepareForEditing();
        }

        public UpdatablePageCodeCategory(World world, string name)
        {
            mIsNew = true;
            mWorld = world;
            mName = name;
        }

        public void PrepareForEditing()
        {
            mName = mPageCodeCategory.Name;
            mWorld = mPageCodeCategory.World;
        }

        public void Rebuild()
        {
            mPageCodeCategory.World = this.mWorld;
            mPageCodeCategory.Name = this.mName;
        }

        /// <summary>
        /// A category marked deleted before its first save causes no change. After an add, mIsNew
        /// is cleared, so a later Execute updates the category instead of adding it again.
        /// </summary>
        public void Execute()
        {
            if (mIsDeleted)
            {
                if (!this.IsNew)
                    mWorld.PageCodeCategories.Remove(mPageCodeCategory);
            }
            else
            {
                Rebuild();

                if (mIsNew)
                {
                    mWorld.PageCodeCategories.Add(mPageCodeCategory);
                    mIsNew = false;
                }
                else
                    Commands.UpdateCoreCommand.Execute(mPageCodeCategory, true);
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
