/*
 * Shows zones as a checkable tree of four levels (an untagged root, then world, category and zone
 * nodes) and tracks which zones are checked. SetControlDetail stores the current world and
 * rebuilds the tree through LoadTree and AddZone. Afterwards AddZone, UpdateZone, DeleteZone and
 * the world and category methods edit the tree in place, keeping the worldNodes, categoryNodes and
 * zoneNodes dictionaries in step with the nodes. A check on any node fans out through CheckWorld
 * and CheckCategory to CheckZone, which records the zone in selectedZoneNodes and raises
 * ZoneCheckChanged. The shared mMaskProgramChanges flag silences that path while the code sets
 * checks itself. Worlds are ordered by name with the current world first, categories by name with
 * the default category first, and zones by Id.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class NurseCallZoneCheckTree : UserControl
    {
        #region Data Members

        /// <summary>
        /// Checkable tree that holds every node; nodes are created through its AppendNode, and its
        /// check events arrive in OnAfterNodeCheckChanged.
        /// </summary>
        CheckedTreeControlDevEx tree;
        /// <summary>
        /// The current world passed to SetControlDetail; SortWorlds places its node first.
        /// </summary>
        World world;
        /// <summary>
        /// Root node created by LoadTree with no tag; world nodes are its children. It is null
        /// until LoadTree has run, so the lookup and edit methods need SetControlDetail to be
        /// called first.
        /// </summary>
        TreeListNode universeNode;
        /// <summary>
        /// While true, OnAfterNodeCheckChanged and CheckZone return without acting, so checks set
        /// by code neither change selectedZoneNodes nor raise ZoneCheckChanged.
        /// </summary>
        bool mMaskProgramChanges;
        /// <summary>
        /// Index from each world to its node, so AddZone can reuse an existing world node without
        /// scanning the tree.
        /// </summary>
        Dictionary<Teltetia.Core.World, TreeListNode> worldNodes = new Dictionary<World, TreeListNode>();
        /// <summary>
        /// Keyed by the category alone. AddZone uses it only to decide whether to create a node,
        /// and then finds an existing node by scanning the world's children.
        /// </summary>
        Dictionary<Category, TreeListNode> categoryNodes = new Dictionary<Category, TreeListNode>();
        /// <summary>
        /// Holds one entry per zone node in the tree; AddZone skips any zone already here, and
        /// Zones is built from its keys.
        /// </summary>
        Dictionary<Zone, TreeListNode> zoneNodes = new Dictionary<Zone, TreeListNode>();
        /// <summary>
        /// Zones currently checked, filled by CheckZone and SetSelectedZones and read by
        /// SelectedZones.
        /// </summary>
        Dictionary<Zone, TreeListNode> selectedZoneNodes = new Dictionary<Zone, TreeListNode>();
        string mDebugName = null;

        #endregion

        #region Public Attributes

        [Browsable(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public string DebugName
        {
            get { return mDebugName; }
            set { mDebugName = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return world; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortedZoneList Zones
        {
            get
            {
                // A new list is built from zoneNodes on every read, so adding to it or removing
                // from it does not change the tree.
                SortedZoneList zones = new SortedZoneList();
                foreach (Zone zone in zoneNodes.Keys)
                {
                    zones.Add(zone);
                }

                return zones;
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SortedZoneList SelectedZones
        {
            get
            {
                // Built fresh from selectedZoneNodes on each read, as Zones is.
                SortedZoneList zones = new SortedZoneList();
                foreach (Zone zone in selectedZoneNodes.Keys)
                {
                    zones.Add(zone);
                }
                return zones;
            }
            set
            {
                // Setting replaces the whole selection through SetSelectedZones; a null value
                // unchecks everything.
                SetSelectedZones(value);
            }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool MaskProgramChanges
        {
            get { return mMaskProgramChanges; }
            set { mMaskProgramChanges = value; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool ShowUncheckedNodes
        {
            // Reads and writes the tree's ShowSelectedOnly flag directly.
            get { return tree.ShowSelectedOnly; }
            set { tree.ShowSelectedOnly = value; }
        }

        public bool Restricted
        {
            get { return this.tree.Restricted; }
            set { this.tree.Restricted = value; }
        }

        #endregion

        #region Event Callbacks

        /// <summary>
        /// Raised by CheckZone with the zone and its new check state, once per zone, so a click on
        /// a world or category produces one event for each zone beneath it.
        /// </summary>
        public event Action<Teltetia.Core.Zone, bool> ZoneCheckChanged;

        #endregion

        #region Constructors, Destructors

        public NurseCallZoneCheckTree()
        {
            InitializeComponent();
        }

        #endregion

        #region Public Methods

        public void SetControlDetail(World world, SortedZoneList zones)
        {
            // The mask is forced on while the tree is rebuilt and then set to false rather than
            // restored, so any MaskProgramChanges value set before this call is lost.
            mMaskProgramChanges = true;
            // Stored before LoadTree because SortWorlds, called from AddZone, compares each world
            // node against it.
            this.world = world;
            LoadTree(zones);
            mMaskProgramChanges = false;
        }

        #endregion

        #region Private Methods

        private TreeListNode GetWorldNode(World world)
        {
            // Matches by reference on the node's Tag and returns null when the world has no node.
            foreach (TreeListNode worldNode in this.universeNode.Nodes)
            {
                if (worldNode.Tag == world)
                {
                    return worldNode;
                }
            }

            return null;
        }

        private TreeListNode GetCategoryNode(TreeListNode worldNode, Category category)
        {
            // Only the direct children of the given world node are searched, so a category under
            // another world is not found.
            foreach (TreeListNode categoryNode in worldNode.Nodes)
            {
                if (categoryNode.Tag == category)
                {
                    return categoryNode;
                }

            }

            return null;
        }

        private TreeListNode GetZoneNode(TreeListNode categoryNode, Zone zone)
        {
            foreach (TreeListNode zoneNode in categoryNode.Nodes)
            {
                if (zoneNode.Tag == zone)
                {
                    return zoneNode;
                }
            }

            return null;
        }

        /// <summary>
        /// Scans every world and every category, three levels deep, so its cost grows with the
        /// number of zones; it is used when only the zone is known.
        /// </summary>
        private TreeListNode GetZoneNode(Zone zone)
        {
            foreach (TreeListNode worldTreeListNode in this.universeNode.Nodes)
            {

                foreach (TreeListNode categoryTreeListNode in worldTreeListNode.Nodes)
                {

                    foreach (TreeListNode zoneTreeListNode in categoryTreeListNode.Nodes)
                    {
                        if (zoneTreeListNode.Tag == zone)
                        {
                            return zoneTreeListNode;
                        }
                    }
                }
            }

            return null;
        }

        private List<TreeListNode> GetWorldZoneNodes(TreeListNode world)
        {
            // Flattens the zone nodes of one world across all its categories, in tree order.
            List<TreeListNode> zones = new List<TreeListNode>();
            foreach (TreeListNode category in world.Nodes)
            {
                foreach (TreeListNode zone in category.Nodes)
                {
                    zones.Add(zone);
                }
            }

            return zones;
        }

        private TreeListNode CreateWorldNode(World world)
        {
            // Unlike AddZone, this does not record the node in worldNodes or re-sort the worlds.
            TreeListNode node = this.tree.AppendNode(new object[] { world.Name }, 0);
            node.Tag = world;
            return node;
        }

        /// <summary>
        /// Clearing the nodes also clears worldNodes, categoryNodes, zoneNodes and the selection,
        /// so a reload starts from an empty index.
        /// </summary>
        private void LoadTree(SortedZoneList zones)
        {
            tree.Nodes.Clear();
            worldNodes.Clear();
            categoryNodes.Clear();
            zoneNodes.Clear();
            selectedZoneNodes.Clear();
            // The root is appended before the early return, so universeNode is non-null even for
            // an empty list; it is only hidden.
            this.universeNode = tree.AppendNode(new object[] { Resources.IdUniverse }, null);

            // With a null or empty list the tree holds just the hidden root, and AddZone shows it
            // again when a first zone arrives.
            if ((zones == null) || (zones.Count == 0))
            {
                this.universeNode.Visible = false;
                return;
            }

            foreach (Zone zone in zones)
            {
                // Each AddZone call sorts as it goes, so the tree is already ordered when the loop
                // ends.
                AddZone(zone);
            }

            tree.ExpandAll();
        }

        /// <summary>
        /// Adds the zone under its world and category, creating and sorting each missing parent. A
        /// zone already in zoneNodes is ignored, so calling this twice for one zone leaves a single
        /// node. Example: for a new world W with a new category C, a W node is appended under the
        /// root and the worlds are re-sorted, then C goes under W and the categories are re-sorted,
        /// then the zone goes under C.
        /// </summary>
        public void AddZone(Zone zone)
        {
            // Get the world node.
            TreeListNode worldNode = null;
            if (this.worldNodes.ContainsKey(zone.World))
            {
                worldNode = worldNodes[zone.World];
            }
            else
            {
                // The world is stored as the node's tag, which GetWorldNode, SortWorlds and
                // DeleteZone later read.
                worldNode = this.tree.AppendNode(new object[] { zone.World.Name }, this.universeNode, zone.World);
                worldNodes.Add(zone.World, worldNode);
                SortWorlds();

            }

            // Get the category node.
            TreeListNode categoryNode = null;
            if (this.categoryNodes.ContainsKey(zone.Category))
            {
                // The dictionary only shows that the category exists; the node itself is found by
                // scanning this world's children.
                categoryNode = GetCategoryNode(worldNode, zone.Category);

            }
            else
            {
                categoryNode = this.tree.AppendNode(new object[] { zone.Category.Name }, worldNode, zone.Category);
                this.categoryNodes.Add(zone.Category, categoryNode);
                SortCategories(worldNode);
            }

            // Get the zone node
            TreeListNode zoneNode = null;
            if (!zoneNodes.ContainsKey(zone))
            {
                zoneNode = this.tree.AppendNode(new object[] { zone.ToString() }, categoryNode, zone);
                zoneNodes.Add(zone, zoneNode);

                // Shows the root again after LoadTree or DeleteZone hid it, once a zone is
                // present.
                if ((zone != null) && (!this.universeNode.Visible))
                {
                    this.universeNode.Visible = true;
                }

                tree.ExpandAll();
                tree.UpdateParentNodes(zoneNode);
                // Zones are re-sorted by Id after every insertion.
                SortZones(categoryNode);
            }
        }

        /// <summary>
        /// Moves a zone that is already in the tree to the category node matching zone.Category,
        /// refreshes its text and re-sorts. Nothing happens when the world has no node or the zone
        /// is not in the tree. The category node is looked up only under the node of zone.World.
        /// </summary>
        public void UpdateZone(Zone zone)
        {
            TreeListNode worldNode = GetWorldNode(zone.World);
            if ((worldNode != null) && (GetZoneNode(zone) != null))
            {
                TreeListNode zoneNode = null;
                TreeListNode newCategoryNode = GetCategoryNode(worldNode, zone.Category);
                if (newCategoryNode == null)
                {
                    // There's a new category node.  Create it.
                    newCategoryNode = AddCategory(zone.Category);

                    // See if our existing zone node fits under it instead
                    zoneNode = GetZoneNode(zone);

                    // Keep track of the old category for clean-up if needed
                    TreeListNode oldCategoryNode = zoneNode.ParentNode;

                    // The category created just above is empty and differs from the zone's current
                    // parent, so the move always runs in this branch.
                    MoveZoneCategory(zoneNode, newCategoryNode, oldCategoryNode);
                    SortCategories(worldNode);
                }
                else
                {
                    zoneNode = GetZoneNode(zone);
                    TreeListNode oldCategoryNode = zoneNode.ParentNode;
                    // The node is moved only when its parent differs; when the category is
                    // unchanged, only the text update below runs.
                    if (oldCategoryNode != newCategoryNode)
                    {
                        MoveZoneCategory(zoneNode, newCategoryNode, oldCategoryNode);
                        SortCategories(worldNode);
                    }
                }

                if (zoneNode != null)
                {
                    // The text is refreshed from zone.ToString() in every case, and the zones are
                    // re-sorted by Id under the category that now holds the node.
                    zoneNode[this.tree.FirstColumn] = zone.ToString();
                    tree.UpdateParentNodes(zoneNode);
                    SortZones(newCategoryNode);

                    // When the flag is false it is written back as false. The value does not
                    // change; only the tree's ShowSelectedOnly setter runs again. SetSelectedZones
                    // has the same step.
                    if (!this.ShowUncheckedNodes)
                    {
                        this.ShowUncheckedNodes = false;
                    }
                }

                tree.ExpandAll();
            }
        }

        /// <summary>
        /// Moves the zone node, then removes the old category if the move left it empty; otherwise
        /// it calls UpdateParentNodes on one of the remaining children.
        /// </summary>
        public void MoveZoneCategory(TreeListNode zoneNode, TreeListNode categoryNode, TreeListNode oldCategoryNode)
        {
            tree.MoveNode(zoneNode, categoryNode);

            // See if we need to clean up the old category node

            if (oldCategoryNode.Nodes.Count == 0)
            {
                DeleteCategory(oldCategoryNode);
            }
            else
            {
                tree.UpdateParentNodes(oldCategoryNode.Nodes[0]);
            }
        }

        public void DeleteZone(Zone zone)
        {
            TreeListNode worldNode = GetWorldNode(zone.World);
            if (worldNode != null)
            {
                TreeListNode categoryNode = GetCategoryNode(worldNode, zone.Category);
                if (categoryNode != null)
                {
                    TreeListNode zoneNode = GetZoneNode(categoryNode, zone);
                    if (zoneNode != null)
                    {
                        // Unchecking goes through CheckZone, so unless changes are masked the zone
                        // leaves selectedZoneNodes and ZoneCheckChanged reports it as false before
                        // the node is removed.
                        zoneNode.Checked = false;
                        CheckZone(zoneNode, false);

                        tree.UpdateRelatedNodes(zoneNode);
                        // The zone is removed from the tree and from zoneNodes, so AddZone for the
                        // same zone later adds it again.
                        categoryNode.Nodes.Remove(zoneNode);
                        zoneNodes.Remove(zone);
                    }

                    // Clean-up runs bottom up: an empty category is removed, then its world if
                    // that left the world empty, then the root is hidden once no worlds remain.
                    // Example: deleting the last zone of the only category of the only world
                    // removes all three nodes and hides the root.
                    if (categoryNode.Nodes.Count > 0)
                    {
                        tree.UpdateParentNodes(categoryNode.Nodes[0]);
                    }
                    else
                    {
                        if (categoryNode.Nodes.Count == 0)
                        {
                            worldNode.Nodes.Remove(categoryNode);
                            // The dictionary keys are recovered from the node tags, which AddZone
                            // set to the category and the world.
                            this.categoryNodes.Remove(categoryNode.Tag as Category);
                        }

                        if (worldNode.Nodes.Count == 0)
                        {
                            this.universeNode.Nodes.Remove(worldNode);
                            this.worldNodes.Remove(worldNode.Tag as World);
                            worldNode = null;
                        }

                        if (this.universeNode.Nodes.Count == 0)
                        {
                            this.universeNode.Visible = false;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The local name hides the field: the local is the world's node and this.universeNode is
        /// the root. Zones are unchecked without raising ZoneCheckChanged, and their dictionary
        /// entries are removed.
        /// </summary>
        public void DeleteWorld(World world)
        {

            TreeListNode universeNode = GetWorldNode(world);
            if (universeNode != null)
            {
                // Unselect all entities.
                foreach (TreeListNode category in universeNode.Nodes)
                {
                    foreach (TreeListNode zone in category.Nodes)
                    {
                        zone.Checked = false;
                        this.zoneNodes.Remove(zone.Tag as Zone);
                        this.selectedZoneNodes.Remove(zone.Tag as Zone);
                    }

                    category.Nodes.Clear();
                    this.categoryNodes.Remove(category.Tag as Category);
                }

                // After the loop the world node's category children are cleared, then the node
                // itself leaves the root and worldNodes.
                universeNode.Nodes.Clear();
                this.universeNode.Nodes.Remove(universeNode);
                this.worldNodes.Remove(world);

                // When other worlds remain, UpdateParentNodes is called on one of them; when none
                // remain the root is unchecked but, unlike in DeleteZone, stays visible.
                if (this.universeNode.Nodes.Count > 0)
                {
                    tree.UpdateParentNodes(this.universeNode.Nodes[0]);
                }
                else
                {
                    this.universeNode.Checked = false;
                }

            }
        }

        public void UpdateWorld(World world)
        {
            TreeListNode worldNode = GetWorldNode(world);

            if (worldNode != null)
            {
                // The text comes from world.Name and the order is recomputed, since SortWorlds
                // compares world names.
                worldNode[tree.FirstColumn] = world.Name;
                SortWorlds();
            }
        }

        public void UpdateWorldName(World world, string name)
        {
            TreeListNode worldNode = GetWorldNode(world);

            if (worldNode != null)
            {
                // Changes only the displayed text. The order is not recomputed, and SortWorlds
                // still sorts by world.Name rather than by this text.
                worldNode[tree.FirstColumn] = name;
            }
        }

        public TreeListNode AddCategory(Category category)
        {
            TreeListNode categoryNode = null;
            // The Dictionary indexer throws KeyNotFoundException when the category's world has no
            // node, so the world must already be in worldNodes, and a category already present
            // makes Add throw ArgumentException. The new node is not sorted here; UpdateZone sorts
            // afterwards.
            TreeListNode worldNode = this.worldNodes[category.World];

            if (worldNode != null)
            {
                categoryNode = this.tree.AppendNode(new object[] { category.Name }, worldNode, category);
                this.categoryNodes.Add(category, categoryNode);
            }

            return categoryNode;
        }

        public void DeleteCategory(TreeListNode categoryNode)
        {
            // Removes only the category node and its dictionary entry, leaving any zones under it
            // in zoneNodes; here it is called only from MoveZoneCategory, once the node is empty.
            this.categoryNodes.Remove(categoryNode.Tag as Category);
            categoryNode.ParentNode.Nodes.Remove(categoryNode);
        }

        void OnAfterNodeCheckChanged(object sender, NodeEventArgs e)
        {
            if (!mMaskProgramChanges)
            {
                // The root has no tag, so it is handled here and matches none of the type checks
                // below; checking it cascades to every world.
                if (e.Node == this.universeNode)
                {
                    foreach (TreeListNode worldNode in this.universeNode.Nodes)
                    {
                        CheckWorld(worldNode, e.Node.Checked);
                    }
                }

                // Each level fans out downwards: a world calls CheckCategory for each of its
                // categories, and each category calls CheckZone for each zone. Example: a world
                // with 2 categories of 3 zones each gives 6 ZoneCheckChanged events.
                if (e.Node.Tag is World)
                {
                    CheckWorld(e.Node, e.Node.Checked);
                }
                else if (e.Node.Tag is Teltetia.Core.Category)
                {
                    CheckCategory(e.Node, e.Node.Checked);
                }
                else if (e.Node.Tag is BaseZone)
                {
                    CheckZone(e.Node, e.Node.Checked);
                }
            }
        }

        void CheckWorld(TreeListNode worldNode, bool check)
        {
            foreach (TreeListNode category in worldNode.Nodes)
            {
                CheckCategory(category, check);
            }
        }

        void CheckCategory(TreeListNode categoryNode, bool check)
        {
            foreach (TreeListNode zoneNode in categoryNode.Nodes)
            {
                CheckZone(zoneNode, check);
            }
        }

        void CheckZone(TreeListNode zoneNode, bool check)
        {
            // The selection set is updated whether or not anyone is listening; the event is
            // raised only when there is a subscriber.
            if (!mMaskProgramChanges)
            {
                if (check)
                {
                    // Indexer assignment rather than Add, so checking an already selected zone
                    // replaces its entry instead of throwing; removing an absent zone does
                    // nothing.
                    this.selectedZoneNodes[zoneNode.Tag as Zone] = zoneNode;
                }
                else
                {
                    this.selectedZoneNodes.Remove(zoneNode.Tag as Zone);
                }

                if (ZoneCheckChanged != null)
                {
                    ZoneCheckChanged(zoneNode.Tag as Zone, check);
                }
            }
        }

        void SetSelectedZones(SortedZoneList selectedZones)
        {
            // The mask and Restricted are both saved here and restored at the end, so the caller's
            // settings survive, and checks made in between raise no ZoneCheckChanged.
            bool saveMask = this.mMaskProgramChanges;
            bool allowMultipleZoneSelection = this.tree.Restricted;

            this.mMaskProgramChanges = true;
            // Restricted is off while the new checks are applied and is put back afterwards.
            this.tree.Restricted = false;
            this.tree.UncheckAll();
            // The selection is rebuilt from scratch: all checks and entries are cleared first, so
            // a null or empty list leaves nothing selected.
            selectedZoneNodes.Clear();

            if (selectedZones != null)
            {
                foreach (Zone zone in selectedZones)
                {
                    TreeListNode zoneNode = GetZoneNode(zone);
                    // Zones that have no node in the tree are skipped without error.
                    if (zoneNode != null)
                    {
                        zoneNode.Checked = true;
                        selectedZoneNodes[zone] = zoneNode;
                        tree.UpdateRelatedNodes(zoneNode);
                    }
                }
            }

            // Update the visibility of nodes.
            if (!this.ShowUncheckedNodes)
            {
                this.ShowUncheckedNodes = false;
            }

            this.tree.Restricted = allowMultipleZoneSelection;
            this.mMaskProgramChanges = saveMask;
        }

        void SetAllNodesVisibile(TreeListNode node)
        {
            // Makes the node and all its descendants visible, recursing one level per call.
            node.Visible = true;
            foreach (TreeListNode n in node.Nodes)
            {
                SetAllNodesVisibile(n);
            }
        }

        /// <summary>
        /// Sets visibility only on unchecked nodes. For a partly checked node it recurses into the
        /// children; a fully checked node and its subtree are left alone.
        /// </summary>
        void SetUncheckedNodeVisibility(TreeListNode node, bool visible)
        {
            if (node.CheckState == CheckState.Unchecked)
            {
                node.Visible = visible;
            }
            else if (node.CheckState == CheckState.Indeterminate)
            {
                foreach (TreeListNode n in node.Nodes)
                {
                    SetUncheckedNodeVisibility(n, visible);
                }
            }
        }

        void SortWorlds()
        {
            // make sure the current world is at the top.
            TreeListNode defaultWorldNode = null;
            // Works from the worldNodes values rather than from the root's children; both hold the
            // same nodes while the dictionary is kept in step.
            List<TreeListNode> worldNodesSorted = new List<TreeListNode>(worldNodes.Count);
            foreach (TreeListNode worldNode in worldNodes.Values)
            {
                worldNodesSorted.Add(worldNode);
                if (worldNode.Tag as World == world)
                {
                    defaultWorldNode = worldNode;
                }
            }

            // Sort all nodes by name
            worldNodesSorted.Sort(delegate(TreeListNode a, TreeListNode b)
            {
                // Names are compared with string.CompareTo, which uses the current culture's
                // ordering.
                return (a.Tag as World).Name.CompareTo((b.Tag as World).Name);
            });

            // Move the current world to the beginning.
            if (defaultWorldNode != null)
            {
                // Example: worlds B, A and C, with C as the current world, sort to A, B, C and
                // then become C, A, B.
                worldNodesSorted.Remove(defaultWorldNode);
                worldNodesSorted.Insert(0, defaultWorldNode);
            }

            // Set the order of items
            for (int i = 0; i < worldNodesSorted.Count; ++i)
            {
                // Positions are assigned from 0 in list order.
                tree.SetNodeIndex(worldNodesSorted[i], i);
            }
        }

        void SortCategories(TreeListNode worldNode)
        {
            // make sure the default category is at the top.
            TreeListNode defaultCategoryNode = null;
            List<TreeListNode> categoryNodesSorted = new List<TreeListNode>(worldNode.Nodes.Count);
            foreach (TreeListNode categoryNode in worldNode.Nodes)
            {
                categoryNodesSorted.Add(categoryNode);
                // If several categories report IsDefaultCategory, the last one met is the one
                // moved to the top.
                if ((categoryNode.Tag as Teltetia.Core.Category).IsDefaultCategory)
                {
                    defaultCategoryNode = categoryNode;
                }
            }

            // Sort all nodes by name
            categoryNodesSorted.Sort(delegate(TreeListNode a, TreeListNode b)
            {
                return (a.Tag as Category).Name.CompareTo((b.Tag as Category).Name);
            });

            // Move the default category to the beginning.
            if (defaultCategoryNode != null)
            {
                categoryNodesSorted.Remove(defaultCategoryNode);
                categoryNodesSorted.Insert(0, defaultCategoryNode);
            }

            // Set the order of items
            for (int i = 0; i < categoryNodesSorted.Count; ++i)
            {
                tree.SetNodeIndex(categoryNodesSorted[i], i);
            }
        }

        void SortZones(TreeListNode categoryNode)
        {
            // A null category node makes this a no-op.
            if (categoryNode != null)
            {
                List<TreeListNode> zonesSorted = new List<TreeListNode>(categoryNode.Nodes.Count);
                foreach (TreeListNode zoneNode in categoryNode.Nodes)
                {
                    zonesSorted.Add(zoneNode);
                }

                // Sort all nodes by ID
                zonesSorted.Sort(delegate(TreeListNode a, TreeListNode b)
                {
                    // Zones are ordered by ascending Id, not by their displayed text.
                    return (a.Tag as BaseZone).Id.CompareTo((b.Tag as BaseZone).Id);
                });

                // Set the order of items
                for (int i = 0; i < zonesSorted.Count; ++i)
                {
                    tree.SetNodeIndex(zonesSorted[i], i);
                }
            }
        }

        #endregion

        public void UpdateUncheckedNodesVisibility()
        {
            // Delegates to the tree's SetVisibiltyOfUncheckedNodes; this class keeps no visibility
            // state of its own.
            tree.SetVisibiltyOfUncheckedNodes();
        }

        #region Component Designer generated code

        /// <summary>
        /// Wires the tree's AfterCheckNode event to OnAfterNodeCheckChanged, the route by which
        /// user checks reach CheckZone.
        /// </summary>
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
            // NurseCallZoneCheckTree
            // 
            this.Controls.Add(this.tree);
            this.Name = "ZoneCheckTree";
            this.Size = new Size(328, 306);
            ((ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
