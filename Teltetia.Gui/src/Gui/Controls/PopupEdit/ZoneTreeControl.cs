namespace Teltetia.Gui.Controls.PopupEdit
{
    using System;
    using System.Collections.Generic;
    using System.Windows.Forms;
    using DevExpress.XtraTreeList;
    using DevExpress.XtraTreeList.Nodes;
    using Teltetia.Core;
    using Teltetia.Gui.Controls;

    /// <summary>
    /// A custom control creates a tree view for a <see cref="SortedZoneList"/>.
    /// </summary>
    public partial class ZoneTreeControl : UserControl
    {
        /// <summary>
        /// A reference to the <see cref="TreeListNode"/> that represents the world.
        /// </summary>
        private TreeListNode worldNode;

        /// <summary>
        /// A dictionary mapping each <see cref="Category"/> to a corresponding <see cref="TreeListNode"/>.
        /// </summary>
        private Dictionary<Category, TreeListNode> categoryNodes;

        /// <summary>
        /// A flag that indicates whether the checked zones in the tree differs from
        /// the last time <see cref="SetControlDetail"/> was invoked.
        /// </summary>
        private bool dirty;

        /// <summary>
        /// The <see cref="World"/> whose <see cref="ZoneList"/> contains the <see cref="Zone"/>
        /// objects this tree control presents.
        /// </summary>
        private World world;

        /// <summary>
        /// Occurs when the content of the checked nodes is modified.
        /// </summary>
        public event EventHandler Modified;

        /// <summary>
        /// Initializes a new instance of the <see cref="ZoneTreeControl"/> class.
        /// </summary>
        public ZoneTreeControl()
        {
            this.InitializeComponent();
            // The dictionary is created up front so that LoadTree can always clear it, even on the
            // first load.
            this.categoryNodes = new Dictionary<Category, TreeListNode>();
        }

        /// <summary>
        /// Gets the <see cref="World"/> instance associated with this control.
        /// It serves as the root of the display tree for this control.
        /// </summary>
        public World World
        {
            get
            {
                return this.world;
            }
        }

        /// <summary>
        /// Gets a value indicating whether the checked zones have been modified since
        /// the last call to <see cref="SetControlDetail"/>.
        /// </summary>
        public bool Dirty
        {
            get
            {
                return this.dirty;
            }
        }

        /// <summary>
        /// Gets the list of checked <see cref="Zone"/> objects as a <see cref="SortedZoneList"/>,
        /// or returns null if no zones are checked.
        /// </summary>
        /// <returns>The canonical <see cref="SortedZoneList"/> with the checked zones; otherwise, null if no items are checked.</returns>
        public SortedZoneList GetCheckedZones()
        {
            SortedZoneList checkedZones = new SortedZoneList();

            // Before SetControlDetail has run there is no world node, so the result is null.
            if (this.worldNode != null)
            {
                // Only two levels are walked, world then category then zone, which matches the
                // shape LoadTree builds.
                foreach (TreeListNode categoryNode in this.worldNode.Nodes)
                {
                    foreach (TreeListNode zoneNode in categoryNode.Nodes)
                    {
                        if (zoneNode.Checked)
                            checkedZones.Add((Zone)zoneNode.Tag);
                    }
                }
            }

            // An empty selection comes back as null, not as an empty list, so callers must test
            // for null. This matches the null that SetControlDetail accepts for "nothing checked".
            return (checkedZones.Count <= 0) ? null : checkedZones;
        }

        /// <summary>
        /// Initializes this control with the specified <see cref="World"/> instance.
        /// </summary>
        /// <param name="world">The non-null <see cref="World"/> instance.</param>
        /// <param name="checkedZones">The <see cref="SortedZoneList"/> containing the zones to be checked in the tree; otherwise, null.</param>
        public void SetControlDetail(World world, SortedZoneList checkedZones)
        {
            // world must be set before LoadTree, which dereferences it for the name, zones and
            // categories.
            this.world = world;
            this.LoadTree(checkedZones);
            this.dirty = false;
        }

        /// <summary>
        /// Invoked after a node within the tree control has been checked.
        /// </summary>
        /// <param name="sender">The sender of the event.</param>
        /// <param name="e">The <see cref="NodeEventArgs"/> instance containing the event data.</param>
        private void OnZoneTreeAfterCheckNode(object sender, NodeEventArgs e)
        {
            // Mark this control as having modified checked zones...
            this.dirty = true;

            // ...and notify all interested parties that such modification has occurred.
            if (this.Modified != null)
                this.Modified(this, EventArgs.Empty);
        }

        /// <summary>
        /// Loads the tree with world, category, and zone data, and checks appropriate nodes.
        /// </summary>
        /// <param name="checkedZones">A canonical <see cref="SortedZoneList"/> with the checked zones; or null if no zones are checked.</param>
        private void LoadTree(SortedZoneList checkedZones)
        {
            // Clear tree control and table of category nodes first...
            this.tree.Nodes.Clear();
            // The dictionary must be cleared together with the tree. Otherwise it would hand back
            // category nodes that no longer belong to the tree.
            this.categoryNodes.Clear();

            // ...append the world node to the nonexistent root of the tree...
            this.worldNode = this.tree.AppendNode(new object[] { this.world.Name }, 0);

            // ...for each zone...
            foreach (Zone zone in this.world.Zones)
            {
                // ... find its category node (creating one if it does not yet exist)...
                TreeListNode categoryNode = this.GetZoneCategoryNode(zone);

                // ...determine if the new zone node should be checked...
                bool isChecked = (checkedZones != null) && checkedZones.Contains(zone);

                // ...and create its display tree node.
                this.AddZoneToTree(zone, isChecked, categoryNode);
            }

            // Ensure categories are sorted properly: Default, followed by alphabetical order.
            this.SortCategories();

            // Expand all nodes as needed.
            this.tree.ExpandAll();
        }

        /// <summary>
        /// Gets the display tree node for the specified <see cref="Zone"/> object's category,
        /// automatically creating a node if one does not exist.
        /// </summary>
        /// <param name="zone">The <see cref="Zone"/> object whose category node is retrieved.</param>
        /// <returns>The <see cref="TreeListNode"/> that represents the zone category.</returns>
        private TreeListNode GetZoneCategoryNode(Zone zone)
        {
            // A zone without a category is filed under the world's default category. This means
            // the default node can exist even if no zone names it.
            Category category = this.world.ZoneCategories.DefaultCategory;

            if (zone.Category != null)
                category = zone.Category;

            // Category nodes are created lazily and keyed by Category equality, so each distinct
            // category gets exactly one node under the world node.
            if (!this.categoryNodes.ContainsKey(category))
            {
                TreeListNode node = this.tree.AppendNode(new object[] { category.Name }, this.worldNode, category);
                this.categoryNodes.Add(category, node);
                // This refreshes the parent nodes' check state to reflect the new child.
                this.tree.UpdateParentNodes(node);
            }

            return this.categoryNodes[category];
        }

        /// <summary>
        /// Adds the specified <see cref="Zone"/> object to the tree display.
        /// </summary>
        /// <param name="zone">The <see cref="Zone"/> object.</param>
        /// <param name="isChecked">If true, the zone is initially checked; otherwise, the zone is initially unchecked.</param>
        /// <param name="categoryNode">The <see cref="TreeListNode"/> that represents the zone's category.</param>
        private void AddZoneToTree(Zone zone, bool isChecked, TreeListNode categoryNode)
        {
            TreeListNode node = this.tree.AppendNode(new object[] { zone.ToString() }, categoryNode, zone);
            // GetCheckedZones and SortZones cast Tag straight to Zone, so every node under a
            // category must carry its Zone here.
            node.Tag = zone;
            node.Checked = isChecked;
            this.tree.UpdateParentNodes(node);
            // The whole category is re-sorted after every insert, so zones stay in Id order
            // whatever order World.Zones yields them. The cost grows with the square of the zone
            // count in one category.
            this.SortZones(categoryNode);
        }

        /// <summary>
        /// Sorts the category nodes in the tree.
        /// </summary>
        private void SortCategories()
        {
            TreeListNode defaultCategoryNode = null;
            List<TreeListNode> sortedCategoryNodes = new List<TreeListNode>(this.worldNode.Nodes.Count);

            // Create a sortable list over the world node's child nodes.  During this transfer, ensure that the
            // default category node is isolated from the normal categories for insertion at the front later.
            foreach (TreeListNode categoryNode in this.worldNode.Nodes)
            {
                sortedCategoryNodes.Add(categoryNode);
                // The default category is recognised by its IsDefaultCategory flag rather than by
                // reference. If several nodes carry the flag, only the last one seen is moved to
                // the front.
                if ((categoryNode.Tag as Category).IsDefaultCategory)
                    defaultCategoryNode = categoryNode;
            }

            // Move sorted category nodes into a list.
            sortedCategoryNodes.Sort(
                delegate(TreeListNode a, TreeListNode b)
                {
                    // This is a culture-sensitive name comparison. List.Sort is not stable, so
                    // categories with equal names may appear in any order.
                    return ((Category)a.Tag).Name.CompareTo(((Category)b.Tag).Name);
                }
            );

            // Ensure default category node is first in the list, and then reassign sorted node list to tree node (in order).
            if (defaultCategoryNode != null)
            {
                // The default node is pulled out after sorting and reinserted at index 0. With
                // categories "Zeta", "Default" and "Alpha", this gives Default, Alpha, Zeta.
                sortedCategoryNodes.Remove(defaultCategoryNode);
                sortedCategoryNodes.Insert(0, defaultCategoryNode);
            }

            for (int i = 0; i < sortedCategoryNodes.Count; i++)
            {
                // Indexes are assigned from 0 upward, so each node lands in its final position in
                // the order of the list.
                this.tree.SetNodeIndex(sortedCategoryNodes[i], i);
            }
        }

        /// <summary>
        /// Sorts the zone nodes in the specified category node.
        /// </summary>
        /// <param name="categoryNode">The category node.</param>
        private void SortZones(TreeListNode categoryNode)
        {
            List<TreeListNode> zoneNodes = new List<TreeListNode>(categoryNode.Nodes.Count);
            foreach (TreeListNode zoneNode in categoryNode.Nodes)
            {
                zoneNodes.Add(zoneNode);
            }

            zoneNodes.Sort(
                delegate(TreeListNode a, TreeListNode b)
                {
                    // Zones are ordered by Id, not by the text shown from ToString, so the display
                    // order can differ from alphabetical order.
                    return ((Zone)a.Tag).Id.CompareTo(((Zone)b.Tag).Id);
                }
            );

            for (int i = 0; i < zoneNodes.Count; i++)
            {
                this.tree.SetNodeIndex(zoneNodes[i], i);
            }
        }
    }
}
