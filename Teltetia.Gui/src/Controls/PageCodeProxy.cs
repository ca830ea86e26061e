/*
 * Holds an entity together with the category, name and page number the tree shows for it. These
 * are copied at construction and later overwritten through the setters. A PageCode supplies
 * PageCodeCategory and an EmergencyPageCode supplies EmergencyPageCodeCategory. Any other entity
 * leaves category and name null and the number 0.
 */
using System.ComponentModel;
using System.Diagnostics.Contracts;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// No equality override, so dictionaries key proxies by instance.
    /// </summary>
    internal class PageCodeProxy
    {
        private WorldEntity entity;
        private Category category;
        private string name;
        private ushort pageNo;

        public PageCodeProxy(WorldEntity entity)
        {
            this.entity = entity;

            // A null entity fails both casts and gets the same empty values.
            PageCode pageCode = entity as PageCode;
            if (pageCode != null)
            {
                this.category = pageCode.PageCodeCategory;
                this.name = pageCode.Name;
                this.pageNo = pageCode.PageNo;
            }
            else
            {
                EmergencyPageCode emergencyPageCode = entity as EmergencyPageCode;

                if (emergencyPageCode != null)
                {
                    this.category = emergencyPageCode.EmergencyPageCodeCategory;
                    this.name = emergencyPageCode.Name;
                    this.pageNo = emergencyPageCode.PageNo;
                }
            }
        }

        public WorldEntity Entity
        {
            get { return this.entity; }
            set { this.entity = value; }
        }

        public Category Category
        {
            get { return this.category; }
            set { this.category = value; }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; }
        }

        public ushort PageNo
        {
            get { return this.pageNo; }
            set { this.pageNo = value; }
        }
    }
}
