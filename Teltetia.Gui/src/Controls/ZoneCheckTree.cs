using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Gui.Commands;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A tree control used to select zones
    /// </summary>
    public class ZoneCheckTree : UserControl
    {
        /// <summary>
        /// Gets and sets the descriptive name for debugging purposes
        /// </summary>
        [Browsable(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DebugName
        {
            get
            {
                return mDebugName;
            }
            set
            {
                mDebugName = value;
            }
        }

        /// <summary>
        /// Gets the World containing the Zone or Zones selected
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get
            {
                return world;
            }
        }

        /// <summary>
        /// Gets the list of available zones
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IUpdatableZone> Zones
        {
            get
            {
                List<IUpdatableZone> zones = new List<IUpdatableZone>();
                foreach (IUpdatableZone z in zoneNodes.Keys)
                {
                    zones.Add(z as IUpdatableZone);
                }

                return zones;
            }
        }

        /// <summary>
        /// Gets and sets the collection of selected zones
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<IUpdatableZone> SelectedZones
        {
            get
            {
                List<IUpdatableZone> zones = new List<IUpdatableZone>();
                foreach (IUpdatableZone selectedZone in selectedZoneNodes.Keys)
                {
                    zones.Add(selectedZone as IUpdatableZone);
                }

                return zones;
            }
            set
            {
                SetSelectedZones(value);
            }
        }

        /// <summary>
        /// Gets and sets whether program changes are masked during program setup
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MaskProgramChanges
        {
            get
            {
                return mMaskProgramChanges;
            }
            set
            {
                mMaskProgramChanges = value;
            }
        }

        /// <summary>
        /// Gets and sets whether the tree should only show checked nodes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowUncheckedNodes
        {
            get
            {
                return tree.ShowSelectedOnly;
            }
            set
            {
                tree.ShowSelectedOnly = value;
            }
        }

        public bool Restricted
        {
            get { return tree.Restricted; }
            set { tree.Restricted = value; }
        }

        /// <summary>
        /// Event indicating that the node check state has changed
        /// </summary>
        public event NodeEventHandler ZoneCheckChanged;

        /// <summary>
        /// Lookup tables from model objects to their nodes; LoadTree clears the first three, and
        /// selectedZoneNodes is cleared only by SetSelectedZones.
        /// </summary>
        private Dictionary<World, TreeListNode> worldNodes = new Dictionary<World, TreeListNode>();
        private Dictionary<IUpdatableCategory, TreeListNode> categoryNodes = new Dictionary<IUpdatableCategory, TreeListNode>();
        private Dictionary<IUpdatableZone, TreeListNode> zoneNodes = new Dictionary<IUpdatableZone, TreeListNode>();
        /// <summary>
        /// selectedZoneNodes backs SelectedZones; it is updated by user checks, and by
        /// SetSelectedZones when setting in code.
        /// </summary>
        private Dictionary<IUpdatableZone, TreeListNode> selectedZoneNodes = new Dictionary<IUpdatableZone, TreeListNode>();

        private CheckedTreeControlDevEx tree;

        /// <summary>
        /// Gets and sets the descriptive name for debugging purposes
        /// </summary>
        private string mDebugName;

        /// <summary>
        /// The world passed to SetControlDetail; SortWorlds always lists its node first.
        /// </summary>
        private World world;

        /// <summary>
        /// Root node that every world node hangs under; it stays hidden while the tree holds no
        /// zones.
        /// </summary>
        private TreeListNode universeNode;

        /// <summary>
        /// Global for whether to mask program-level changes.
        /// </summary>

        private bool mMaskProgramChanges;

        /// <summary>
        /// Default constructor
        /// </summary>
        public ZoneCheckTree()
        {
            InitializeComponent();
        }

        private void InitializeComponent()
        {
            this.tree = new CheckedTreeControlDevEx();
            ((ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.AfterCheckNode += new NodeEventHandler(this.OnAfterNodeCheckChanged);
            // 
            // ZoneCheckTree
            // 
            this.Controls.Add(this.tree);
            this.Name = "ZoneCheckTree";
            this.Size = new System.Drawing.Size(328, 306);
            ((ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Set up control detail
        /// </summary>
        /// <param name="world">
        /// The world to which this control relates
        /// </param>
        /// <param name="zones">
        /// Zones for providing to this tree
        /// </param>
        public void SetControlDetail(World world, List<IUpdatableZone> zones)
        {
            // Masking stops the check handlers from firing ZoneCheckChanged or changing the
            // selection while the tree is rebuilt.
            mMaskProgramChanges = true;
            this.world = world;
            LoadTree(zones);
            mMaskProgramChanges = false;
        }

        private TreeListNode GetWorldNode(World world)
        {
            if (null != universeNode)
            {
                foreach (TreeListNode node in universeNode.Nodes)
                {
                    if (node.Tag as World == world)
                    {
                        return node;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Method to find a category node within a world node
        /// </summary>
        /// <param name="worldNode">
        /// The node to search within
        /// </param>
        /// <param name="category">
        /// The category to find within the node
        /// </param>
        /// <returns>
        /// The category node, or null if it does not exist
        /// </returns>
        private TreeListNode GetCategoryNode(TreeListNode worldNode, IUpdatableCategory category)
        {
            foreach (TreeListNode node in worldNode.Nodes)
            {
                if (node.Tag as IUpdatableCategory == category)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Method to find a zone node within a category node
        /// </summary>
        /// <param name="categoryNode">
        /// The node to search within
        /// </param>
        /// <param name="zone">
        /// The category to find within the node
        /// </param>
        /// <returns>
        /// The zone node, or null if it does not exist
        /// </returns>
        private TreeListNode GetZoneNode(TreeListNode categoryNode, IUpdatableZone zone)
        {
            foreach (TreeListNode node in categoryNode.Nodes)
            {
                if (node.Tag as IUpdatableZone == zone)
                {
                    return node;
                }
            }
            return null;
        }

        /// <summary>
        /// Get the zone node within the whole tree that refers to a given
        /// zone.
        /// </summary>
        /// <param name="zone">
        /// The zone for which the node is to be found.
        /// </param>
        /// <returns>
        /// The node, or null if it cannot be found.
        /// </returns>
        private TreeListNode GetZoneNode(IUpdatableZone zone)
        {
            // Searches the whole tree and expects universeNode to be set, so LoadTree must have
            // run first.
            foreach (TreeListNode worldNode in universeNode.Nodes)
            {
                foreach (TreeListNode categoryNode in worldNode.Nodes)
                {
                    foreach (TreeListNode zoneNode in categoryNode.Nodes)
                    {
                        if (zoneNode.Tag as IUpdatableZone == zone)
                        {
                            return zoneNode;
                        }
                    }
                }
            }
            return null;
        }


        /// <summary>
        /// Load the zone check tree with all the relevant
        /// zone nodes and all detail from them.
        /// </summary>
        /// <param name="zones">
        /// The collections of zones to be loaded
        /// </param>
        private void LoadTree(List<IUpdatableZone> zones)
        {
            tree.Nodes.Clear();
            worldNodes.Clear();
            categoryNodes.Clear();
            zoneNodes.Clear();
 
            // The root node is always created so AddZone has a parent, even when it starts hidden
            // for an empty list.
            universeNode = tree.AppendNode(new[] { Resource.Resources.IdUniverse }, null);
            // A null or empty list leaves a hidden root and skips the expand.
            if (null == zones || zones.Count == 0)
            {
                universeNode.Visible = false;
                return;
            }

            foreach (IUpdatableZone zone in zones)
            {
                AddZone(zone);
            }
            tree.ExpandAll();
        }


        /// <summary>
        /// Method to add a zone to the control
        /// </summary>
        /// <param name="zone">
        /// The zone to be added
        /// </param>
        public void AddZone(IUpdatableZone zone)
        {
            TreeListNode worldNode = null;
            // Nodes are made as needed, world then category then zone; a zone is never added
            // twice.
            if (worldNodes.ContainsKey(zone.World))
            {
                worldNode = worldNodes[zone.World];
            }
            else
            {
                worldNode = tree.AppendNode(new[] { zone.World.Name }, universeNode, zone.World);
                worldNodes.Add(zone.World, worldNode);
                SortWorlds();
            }
            TreeListNode categoryNode = null;
            if (categoryNodes.ContainsKey(zone.Category))
            {
                // The category table is keyed by category alone, so the node is looked up under
                // this world.
                categoryNode = GetCategoryNode(worldNode, zone.Category);
            }
            else
            {
                categoryNode = tree.AppendNode(new[] { zone.Category.Name }, worldNode, zone.Category);
                categoryNodes.Add(zone.Category, categoryNode);
                SortCategories(worldNode);
            }

            TreeListNode createdZoneNode = null;
            if ((false == zoneNodes.ContainsKey(zone)))
            {
                createdZoneNode = tree.AppendNode(new[] {zone.DisplayName}, categoryNode, zone);
                zoneNodes.Add(zone, createdZoneNode);
                // Adding the first zone to an empty tree shows the hidden root again.
                if (zone != null && false == universeNode.Visible)
                    universeNode.Visible = true;
                tree.ExpandAll();
                // Refreshes parent check states so a new unchecked zone turns a checked parent
                // indeterminate.
                tree.UpdateParentNodes(createdZoneNode);
                SortZones(categoryNode);
            }
         }

        /// <summary>
        /// Move a zone to another category
        /// </summary>
        /// <param name="zone">
        /// Zone to be moved
        /// </param>
        public void UpdateZone(IUpdatableZone zone)
        {
            TreeListNode worldNode = GetWorldNode(zone.World);
            if (null != worldNode)
            {
                TreeListNode zoneNode = null;
                TreeListNode categoryNode = GetCategoryNode(worldNode, zone.Category);
                if (categoryNode == null)
                {
                    // When the category is new to this world, its node is made first so the zone
                    // has somewhere to move.
                    categoryNode = AddCategory(zone.Category);
                    // This assumes the zone already has a node somewhere in the tree.
                    zoneNode = GetZoneNode(zone);
                    TreeListNode oldCategoryNode = zoneNode.ParentNode;
                    MoveZoneCategory(zoneNode, categoryNode, oldCategoryNode);
                    SortCategories(worldNode);
                }
                else
                {
                    zoneNode = GetZoneNode(zone);
                    TreeListNode oldCategoryNode = zoneNode.ParentNode;
                    // Nodes are moved and re-sorted only when the category has really changed.
                    if (oldCategoryNode != categoryNode)
                    {
                        MoveZoneCategory(zoneNode, categoryNode, oldCategoryNode);
                        SortCategories(worldNode);
                    }

                }

                if (null != zoneNode)
                {
                    // The display name is refreshed whether or not the zone moved.
                    zoneNode[tree.FirstColumn] = zone.DisplayName;
                    tree.UpdateParentNodes(zoneNode);
                    SortZones(categoryNode);
                    if (!ShowUncheckedNodes)
                    {
                        ShowUncheckedNodes = false;
                    }
                }
                tree.ExpandAll();
            }
        }

        public void MoveZoneCategory(TreeListNode zoneNode, TreeListNode categoryNode, TreeListNode oldCategoryNode)
        {
           tree.MoveNode(zoneNode, categoryNode);

           // Moving out the last zone removes the category node that is now empty; otherwise its
           // check state is worked out again from the remaining zones.
           if (oldCategoryNode.Nodes.Count == 0)
           {
              DeleteCategory(oldCategoryNode);
           }
           else
           {
              tree.UpdateParentNodes(oldCategoryNode.Nodes[0]);
           }
        }

        /// <summary>
        /// Delete a zone from whichever category it is part of
        /// </summary>
        /// <param name="zone">
        /// Zone to be deleted
        /// </param>
        public void DeleteZone(IUpdatableZone zone)
        {
            TreeListNode worldNode = GetWorldNode(zone.World);
            if (null != worldNode)
            {
                TreeListNode categoryNode = GetCategoryNode(worldNode, zone.Category);
                if (null != categoryNode)
                {
                    TreeListNode zoneNode = GetZoneNode(categoryNode, zone);
                    if (null != zoneNode)
                    {
                        // The zone is unchecked and taken out of the selection before removal, so
                        // SelectedZones never keeps a deleted zone.
                        zoneNode.Checked = false;
                        CheckZone(zoneNode, false);
                        tree.UpdateRelatedNodes(zoneNode);
                        categoryNode.Nodes.Remove(zoneNode);
                        zoneNodes.Remove(zone);
                    }

                    // If zones remain, the category's check state is updated from them; if not,
                    // any emptied category and world nodes are removed, and the root is hidden
                    // when nothing is left.
                    if (categoryNode.Nodes.Count > 0)
                    {
                        tree.UpdateParentNodes(categoryNode.Nodes[0]);
                    }
                    else
                    {
                        if (categoryNode.Nodes.Count == 0)
                        {
                            worldNode.Nodes.Remove(categoryNode);
                            categoryNodes.Remove(categoryNode.Tag as IUpdatableCategory);
                        }

                        if (worldNode.Nodes.Count == 0)
                        {
                            universeNode.Nodes.Remove(worldNode);
                            worldNodes.Remove(worldNode.Tag as World);
                            worldNode = null;
                        }

                        if (universeNode.Nodes.Count == 0)
                        {
                            universeNode.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Remove all of the nodes that relate to a world
        /// </summary>
        /// <param name="world">
        /// The world to remove
        /// </param>
        public void DeleteWorld(World world)
        {
            TreeListNode worldNode = GetWorldNode(world);
            if (null != worldNode)
            {
                // Every zone is unchecked before clearing, and its entries are removed from the
                // lookup tables and the selection.
                foreach (TreeListNode categoryNode in worldNode.Nodes)
                {
                    foreach (TreeListNode zoneNode in categoryNode.Nodes)
                    {
                        zoneNode.Checked = false;
                        zoneNodes.Remove(zoneNode.Tag as IUpdatableZone);
                        selectedZoneNodes.Remove(zoneNode.Tag as IUpdatableZone);
                    }
                    categoryNodes.Remove(categoryNode.Tag as IUpdatableCategory);
                    categoryNode.Nodes.Clear();
                }
                worldNode.Nodes.Clear();

                universeNode.Nodes.Remove(worldNode);
                worldNodes.Remove(world);
                // The root's check state is worked out again from the remaining worlds, or cleared
                // when none are left.
                if (universeNode.Nodes.Count > 0)
                {
                    tree.UpdateParentNodes(universeNode.Nodes[0]);
                }
                else
                {
                    universeNode.Checked = false;
                }
            }
        }

        /// <summary>
        /// Update the relevant worlds details
        /// </summary>
        /// <param name="world">
        /// World to be editted.
        /// </param>
        public void UpdateWorld(World world)
        {
            TreeListNode worldNode = GetWorldNode(world);
            if (null != worldNode)
            {
                worldNode[tree.FirstColumn] = world.Name;
                // A renamed world can change position, so the worlds are sorted again;
                // UpdateWorldName only changes the text.
                SortWorlds();
            }
        }

      /// <summary>
      /// Update the relevant worlds name.
      /// </summary>
      /// <param name="world">
      /// World wo be updated
      /// </param>
      /// <param name="name">
      /// New name to be shown for the world
      /// </param>
      public void UpdateWorldName(World world, string name)
      {
         TreeListNode worldNode = GetWorldNode(world);
         if (null != worldNode)
         {
            worldNode[tree.FirstColumn] = name;
         }
      }

        /// <summary>
        /// Add a new category with the relevant details
        /// </summary>
        /// <param name="category">
        /// Category to be added
        /// </param>
        /// <returns>
        /// The category node on the tree
        /// </returns>
        public TreeListNode AddCategory(IUpdatableCategory category)
        {
            TreeListNode categoryNode = null;
            // The dictionary indexer throws if the world has no node yet, so the world must
            // already have been added.
            TreeListNode worldNode = worldNodes[category.World];
            if (null != worldNode)
            {
                categoryNode = tree.AppendNode(new[] { category.Name }, worldNode, category);
                categoryNodes.Add(category, categoryNode);
            }
            return categoryNode;
        }

        /// <summary>
        /// Delete a given category
        /// </summary>
        /// <param name="categoryNode">
        /// Node of the category to be deleted
        /// </param>
        public void DeleteCategory(TreeListNode categoryNode)
        {
            categoryNodes.Remove(categoryNode.Tag as IUpdatableCategory);
            categoryNode.ParentNode.Nodes.Remove(categoryNode);
        }

        /// <summary>
        /// Method for when a node has been checked, so that the zones
        /// beneath it are checked or unchecked.
        /// </summary>
        /// <param name="sender">
        /// The tree object which has been updated
        /// </param>
        /// <param name="e">
        /// Node event arguments
        /// </param>
        private void OnAfterNodeCheckChanged(object sender, NodeEventArgs e)
        {
            // Cascading happens only for user checks; changes made in code are ignored while
            // masked.
            if (!mMaskProgramChanges)
            {
                // Checking the root cascades to every world; its Tag is not a world, category or
                // zone, so none of the branches below match it.
                if (e.Node == universeNode)
                {
                    foreach (TreeListNode worldNode in universeNode.Nodes)
                    {
                        CheckWorld(worldNode, e.Node.Checked);
                    }
                }

                if (e.Node.Tag is World)
                {
                    CheckWorld(e.Node, e.Node.Checked);
                }
                else if (e.Node.Tag is IUpdatableCategory)
                {
                    CheckCategory(e.Node, e.Node.Checked);
                }
                else if (e.Node.Tag is IUpdatableZone)
                {
                    CheckZone(e.Node, e.Node.Checked);
                }
            }
        }

        /// <summary>
        /// Method for when a world is checked/unchecked
        /// </summary>
        /// <param name="worldNode">
        /// The world node
        /// </param>
        /// <param name="check">
        /// Whether the world is checked or not
        /// </param>
        private void CheckWorld(TreeListNode worldNode, bool check)
        {
            foreach (TreeListNode categoryNode in worldNode.Nodes)
            {
                CheckCategory(categoryNode, check);
            }
        }

        /// <summary>
        /// Method for when a category is checked/unchecked
        /// </summary>
        /// <param name="categoryNode">
        /// Category node to check/uncheck
        /// </param>
        /// <param name="check">
        /// Whether to check or not
        /// </param>
        private void CheckCategory(TreeListNode categoryNode, bool check)
        {
            foreach (TreeListNode zoneNode in categoryNode.Nodes)
            {
                CheckZone(zoneNode, check);
            }
        }

        /// <summary>
        /// Method for when a zone is checked/unchecked
        /// </summary>
        /// <param name="zoneNode">
        /// Zone node to check/uncheck
        /// </param>
        /// <param name="check">
        /// Whether to check or not
        /// </param>
        private void CheckZone(TreeListNode zoneNode, bool check)
        {
            // The selection is recorded for every unmasked check; ZoneCheckChanged is raised only
            // when some handler is subscribed.
            if (!mMaskProgramChanges)
            {
                if (check)
                {
                    selectedZoneNodes[zoneNode.Tag as IUpdatableZone] = zoneNode;
                }
                else
                {
                    selectedZoneNodes.Remove(zoneNode.Tag as IUpdatableZone);
                }
                if (null != ZoneCheckChanged)
                {
                    ZoneCheckChanged.Invoke(this, new NodeEventArgs(zoneNode));
                }
            }
        }

        /// <summary>
        /// Set a fresh set of selected zones
        /// </summary>
        /// <param name="selectedZones">
        /// The selected zones to set.
        /// </param>
        private void SetSelectedZones(List<IUpdatableZone> selectedZones)
        {
            // The mask and restriction are saved and restored, so they return to the caller's
            // values; Restricted is lifted because checking nodes in code needs it.
            bool m = mMaskProgramChanges;
            mMaskProgramChanges = true;
            bool r = tree.Restricted;
            tree.Restricted = false;
            tree.UncheckAll();
            selectedZoneNodes.Clear();
            if (null != selectedZones)
            {
                foreach (IUpdatableZone zone in selectedZones)
                {
                    // Deleted zones and zones with no node in the tree are skipped.
                    if (!zone.IsDeleted)
                    {
                        TreeListNode zoneNode = GetZoneNode(zone);
                        if (null != zoneNode)
                        {
                            zoneNode.Checked = true;
                            selectedZoneNodes.Add(zone, zoneNode);
                            // Each zone's parents are updated so categories and worlds show
                            // checked or indeterminate.
                            tree.UpdateRelatedNodes(zoneNode);
                        }
                    }
                }
            }

            if (!ShowUncheckedNodes)
            {
                ShowUncheckedNodes = false;
            }

            tree.Restricted = r;

            mMaskProgramChanges = m;
        }

        private void SetAllNodesVisibile(TreeListNode node)
        {
            node.Visible = true;
            foreach (TreeListNode childNode in node.Nodes)
            {
                SetAllNodesVisibile(childNode);
            }
        }

        private void SetUncheckedNodeVisibility(TreeListNode node, bool visible)
        {
            if (CheckState.Unchecked == node.CheckState)
            {
                node.Visible = visible;
            }
            else if (CheckState.Indeterminate == node.CheckState)
            {
                foreach (TreeListNode childNode in node.Nodes)
                {
                    SetUncheckedNodeVisibility(childNode, visible);
                }
            }
        }


        private void SortWorlds()
        {
            TreeListNode selectedWorldNode = null;
            List<TreeListNode> sorted = new List<TreeListNode>(worldNodes.Count);
            foreach(TreeListNode node in worldNodes.Values)
            {
                sorted.Add(node);
                // The node for this control's own world is taken out after sorting and put first;
                // the other worlds follow by name.
                if ((node.Tag as World) == world)
                {
                    selectedWorldNode = node;
                }
            }

            sorted.Sort(delegate(TreeListNode a, TreeListNode b)
            {
                return (a.Tag as World).Name.CompareTo((b.Tag as World).Name);
            });

            if (null != selectedWorldNode)
            {
                sorted.Remove(selectedWorldNode);
                sorted.Insert(0, selectedWorldNode);
            }

            for (int i = 0; i < sorted.Count; ++i)
            {
                tree.SetNodeIndex(sorted[i], i);
            }
        }

        private void SortCategories(TreeListNode worldNode)
        {
            TreeListNode selectedCategoryNode = null;
            List<TreeListNode> sorted = new List<TreeListNode>(worldNode.Nodes.Count);
            foreach (TreeListNode node in worldNode.Nodes)
            {
                sorted.Add(node);
                // The default category is always placed first in its world; the rest are sorted by
                // name.
                if ((node.Tag as IUpdatableCategory).IsDefaultCategory)
                {
                    selectedCategoryNode = node;
                }
            }

            sorted.Sort(delegate(TreeListNode a, TreeListNode b)
            {
                return (a.Tag as IUpdatableCategory).Name.CompareTo((b.Tag as IUpdatableCategory).Name);
            });

            if (null != selectedCategoryNode)
            {
                sorted.Remove(selectedCategoryNode);
                sorted.Insert(0, selectedCategoryNode);
            }

            for (int i = 0; i < sorted.Count; ++i)
            {
                tree.SetNodeIndex(sorted[i], i);
            }
        }

        private void SortZones(TreeListNode categoryNode)
        {
            if (null != categoryNode)
            {
                List<TreeListNode> sorted = new List<TreeListNode>(categoryNode.Nodes.Count);
                foreach (TreeListNode zoneNode in categoryNode.Nodes)
                {
                    sorted.Add(zoneNode);
                }

                sorted.Sort(delegate(TreeListNode a, TreeListNode b)
                {
                    // Zones are ordered by Id, not by display name.
                    return (a.Tag as IUpdatableZone).Id.CompareTo((b.Tag as IUpdatableZone).Id);
                });

                for (int i = 0; i < sorted.Count; ++i)
                {
                    tree.SetNodeIndex(sorted[i], i);
                }
            }
        }

        public void UpdateUncheckedNodesVisibility()
        {
            tree.SetVisibiltyOfUncheckedNodes();
        }
    }
}
