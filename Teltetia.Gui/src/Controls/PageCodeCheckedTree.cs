/*
 * Shows page codes as a checkbox tree with three levels: a root for the world, one node per
 * category, and one leaf per page code. Each node is tagged with the object it stands for.
 * SetControlDetail clears everything, wraps each page code in a PageCodeProxy and builds the tree,
 * and the protected add, update and delete methods then edit it in place. Two dictionaries map
 * categories and proxies to their nodes and are kept in step with the node tree on every addition
 * and removal. Categories left empty are removed, and deleting the last page code clears the whole
 * control.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics.Contracts;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Custom control to display groups and page codes in a checkbox tree structure.
    /// </summary>
    public class PageCodeCheckedTree : UserControl
    {
        #region fields

        /// <summary>
        /// Supplies the root node's text and tag. Only SetControlDetail sets it, so that must run
        /// before a root can be created; Clear keeps it, so a root rebuilt later shows the same
        /// world.
        /// </summary>
        private World world;
        /// <summary>
        /// Holds every page code currently shown. Its count decides whether LoadTree builds
        /// anything and whether DeletePageCode clears the control.
        /// </summary>
        private List<PageCodeProxy> pageCodeProxies;

        /// <summary>
        /// Holds one node per category under the root, so page codes of the same category share one
        /// parent.
        /// </summary>
        private Dictionary<Category, TreeListNode> categoryNodes;
        /// <summary>
        /// Holds the leaf for each proxy. PageCodeProxy does not override equality, so direct
        /// lookups need the same proxy instance. Searches by entity walk the entries instead.
        /// </summary>
        private Dictionary<PageCodeProxy, TreeListNode> pageCodeNodes;
        /// <summary>
        /// Holds the root node. It is null before the first build and after Clear, and
        /// AddPageCode(WorldEntity) checks for that.
        /// </summary>
        private TreeListNode worldNode;
        private System.ComponentModel.IContainer components;
        private CheckedTreeControlDevEx tree;

        #endregion

        #region constructor

        public PageCodeCheckedTree()
        {
            this.InitializeComponent();

            this.categoryNodes = new Dictionary<Category, TreeListNode>();
            this.pageCodeNodes = new Dictionary<PageCodeProxy, TreeListNode>();
            this.pageCodeProxies = new List<PageCodeProxy>();

            // The ascending sort on the first column makes the tree raise CompareNodeValues, whose
            // handler puts the default category first.
            this.tree.FirstColumn.SortOrder = SortOrder.Ascending;
            this.tree.CompareNodeValues += new CompareNodeValuesEventHandler(this.OnTreeCompareNodeValues);
        }

        #endregion

        #region public properties

        /// <summary>
        /// Retrieves the selected page codes in a list.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<WorldEntity> SelectedPageCodes
        {
            get { return this.GetSelectedPageCodes(); }
        }

        #endregion

        #region protected properties

        protected CheckedTreeControlDevEx Tree
        {
            get { return this.tree; }
        }

        #endregion

        #region private methods

        /// <summary>
        /// Builds the root, then one leaf per proxy, creating category nodes on first use. With an
        /// empty list nothing is created and worldNode stays null.
        /// </summary>
        private void LoadTree(bool checkAll)
        {
            if (this.pageCodeProxies.Count > 0)
            {
                this.CreateWorldNode();
                foreach (PageCodeProxy pageCodeProxy in this.pageCodeProxies)
                {
                    this.AddPageCode(this.worldNode, pageCodeProxy);
                }
                // Checking from the root happens after all leaves exist, so with checkAll every
                // page code starts checked.
                if (checkAll)
                {
                    this.worldNode.CheckAll();
                }
                this.tree.ExpandAll();
            }
        }

        /// <summary>
        /// Appends a top-level node (null parent) with the world name as text and the world as tag.
        /// Callers run it only when worldNode is null or right after Clear.
        /// </summary>
        private void CreateWorldNode()
        {
            this.worldNode = this.tree.AppendNode(new object[] { this.world.Name }, null, this.world);
        }

        /// <summary>
        /// Does a linear search over the leaves, comparing entities with ==. Returns the first
        /// matching proxy, or null when the entity is not shown.
        /// </summary>
        private PageCodeProxy FindPageCodeProxy(WorldEntity pageCodeEntity)
        {
            foreach (var proxy in this.pageCodeNodes)
            {
                if (proxy.Key.Entity == pageCodeEntity)
                {
                    return proxy.Key;
                }
            }
            return null;
        }

        /// <summary>
        /// Takes an emptied category node off the root and out of categoryNodes. It relies on the
        /// node's tag being the Category it was created for. Every remaining leaf is then passed to
        /// UpdateParentNodes.
        /// </summary>
        private void RemoveCategoryNode(TreeListNode categoryNode)
        {
            this.worldNode.Nodes.Remove(categoryNode);

            this.categoryNodes.Remove((Category)categoryNode.Tag);

            foreach (KeyValuePair<PageCodeProxy, TreeListNode> pageCodeNode in this.pageCodeNodes)
            {
                this.tree.UpdateParentNodes(pageCodeNode.Value);
            }
        }

        /// <summary>
        /// Empties the tree and all three collections and nulls worldNode, so the next add builds a
        /// fresh root. SetControlDetail relies on the cleared proxy list before refilling it.
        /// </summary>
        private void Clear()
        {
            this.worldNode = null;

            this.tree.ClearNodes();

            this.pageCodeProxies.Clear();
            this.categoryNodes.Clear();
            this.pageCodeNodes.Clear();
        }

        /// <summary>
        /// Creates a page code node in the tree, below the node of its category.
        /// </summary>
        /// <param name="worldNode">The parent world node.</param>
        /// <param name="pageCodeProxy">The page code for which to create the node.</param>
        /// <returns>The page code node for the given page code.</returns>
        private TreeListNode AddPageCode(TreeListNode worldNode, PageCodeProxy pageCodeProxy)
        {
            // The category node is found or created first so the leaf has a parent. Adding the
            // same proxy twice makes Dictionary.Add throw after the node has already been
            // appended.
            TreeListNode categoryNode = this.AddCategoryNode(worldNode, pageCodeProxy.Category);
            TreeListNode pageCodeNode = this.tree.AppendNode(new object[] { GetDisplayText(pageCodeProxy) }, categoryNode, pageCodeProxy);
            this.pageCodeNodes.Add(pageCodeProxy, pageCodeNode);
            return pageCodeNode;
        }

        private static string GetDisplayText(PageCodeProxy pageCodeProxy)
        {
            // D3 pads the page number to at least three digits, so page 7 named Fire shows as "007
            // - Fire", while 1234 shows all four digits. Below 1000 the padding keeps text order
            // in step with number order.
            return string.Format("{0:D3} - {1}", pageCodeProxy.PageNo, pageCodeProxy.Name);
        }

        /// <summary>
        /// Creates a category node in the tree for a given category.
        /// </summary>
        /// <param name="worldNode">The parent world node.</param>
        /// <param name="category">The category for which to create the node.</param>
        /// <returns>The category node for a given category.</returns>
        private TreeListNode AddCategoryNode(TreeListNode worldNode, Category category)
        {
            TreeListNode categoryNode = null;

            // Reuses an existing category node, so all page codes of that category share one
            // parent. A new category is appended under the given world node and recorded.
            if (this.categoryNodes.ContainsKey(category))
            {
                categoryNode = this.categoryNodes[category];
            }
            else
            {
                categoryNode = this.tree.AppendNode(new object[] { category.Name }, worldNode, category);
                this.categoryNodes.Add(category, categoryNode);
            }
            return categoryNode;
        }

        /// <summary>
        /// Builds a new list on every read of SelectedPageCodes. It holds the entity of each
        /// checked leaf, in dictionary enumeration order. Category and root nodes are never
        /// included.
        /// </summary>
        private List<WorldEntity> GetSelectedPageCodes()
        {
            List<WorldEntity> selectedPageCodes = new List<WorldEntity>();
            foreach (KeyValuePair<PageCodeProxy, TreeListNode> pageCodeNode in this.pageCodeNodes)
            {
                if (pageCodeNode.Value.Checked)
                {
                    selectedPageCodes.Add(pageCodeNode.Key.Entity);
                }
            }
            return selectedPageCodes;
        }

        /// <summary>
        /// Decides only when both nodes are categories and exactly one of them is the default. With
        /// ascending order, -1 puts node1 first, so the default category sorts above the others. In
        /// every other case e.Result is left unchanged.
        /// </summary>
        private void OnTreeCompareNodeValues(object sender, CompareNodeValuesEventArgs e)
        {
            Category cat1 = e.Node1.Tag as Category;
            Category cat2 = e.Node2.Tag as Category;
            if (cat1 != null && cat2 != null)
            {
                if (cat1.IsDefaultCategory && !cat2.IsDefaultCategory)
                {
                    e.Result = -1;
                }
                else if (!cat1.IsDefaultCategory && cat2.IsDefaultCategory)
                {
                    e.Result = 1;
                }
            }
        }

        /// <summary>
        /// Refreshes an existing leaf after its page code changed. It copies the new values into
        /// the proxy, rewrites the node text, and moves the leaf if its category changed. Entities
        /// not in the tree are ignored.
        /// </summary>
        private void UpdatePageCodeEntity(WorldEntity pageCodeEntity, Category category, ushort pageNo)
        {
            PageCodeProxy pageCode = this.FindPageCodeProxy(pageCodeEntity);
            if (pageCode != null)
            {
                pageCode.Entity = pageCodeEntity;
                pageCode.Category = category;
                pageCode.Name = pageCodeEntity.Name;
                pageCode.PageNo = pageNo;

                TreeListNode pageCodeNode = this.pageCodeNodes[pageCode];
                string text = GetDisplayText(pageCode);
                pageCodeNode.SetValue(this.tree.FirstColumn, text);

                TreeListNode categoryNode;
                // Uses the same find-or-create logic as AddCategoryNode, done inline under
                // worldNode.
                if (!this.categoryNodes.ContainsKey(category))
                {
                    categoryNode = this.tree.AppendNode(new object[] { category.Name }, this.worldNode, category);
                    this.categoryNodes.Add(category, categoryNode);
                }
                else
                {
                    categoryNode = this.categoryNodes[category];
                }

                // The old parent is captured before any move so it can be tidied up afterwards.
                TreeListNode parentNode = pageCodeNode.ParentNode;

                if (parentNode != categoryNode)
                {
                    // After the move, the new parent is updated from the moved leaf and expanded
                    // so the leaf stays visible.
                    this.tree.MoveNode(pageCodeNode, categoryNode);

                    this.tree.UpdateParentNodes(pageCodeNode);

                    categoryNode.ExpandAll();

                    // If the old category still has leaves, one of them is passed to
                    // UpdateParentNodes; an emptied category is removed instead.
                    if (parentNode.Nodes.Count > 0)
                    {
                        this.tree.UpdateParentNodes(parentNode.Nodes[0]);
                    }
                    else
                    {
                        this.RemoveCategoryNode(parentNode);
                    }
                }
            }
        }

        #endregion

        #region protected methods

        /// <summary>
        /// Scans categoryNodes, comparing keys with ==, and returns the matching node or null.
        /// </summary>
        protected TreeListNode FindCategoryNode(Category category)
        {
            TreeListNode categoryNode = null;
            foreach (KeyValuePair<Category, TreeListNode> treeNode in this.categoryNodes)
            {
                if (treeNode.Key == category)
                {
                    return treeNode.Value;
                }
            }
            return categoryNode;
        }

        /// <summary>
        /// Uses the same scan as FindPageCodeProxy but returns the leaf node, or null when the
        /// entity is not shown.
        /// </summary>
        protected TreeListNode FindPageCodeNode(WorldEntity pageCodeEntity)
        {
            TreeListNode pageCodeNode = null;
            foreach (KeyValuePair<PageCodeProxy, TreeListNode> treeNode in this.pageCodeNodes)
            {
                if (treeNode.Key.Entity == pageCodeEntity)
                {
                    return treeNode.Value;
                }
            }
            return pageCodeNode;
        }

        /// <summary>
        /// Check a particular page code.
        /// </summary>
        /// <param name="pageCodeEntity">The page code to check.</param>
        protected void CheckNode(WorldEntity pageCodeEntity)
        {
            // Null entities and entities without a node are silently ignored.
            if (pageCodeEntity != null)
            {
                TreeListNode node = this.FindPageCodeNode(pageCodeEntity);
                if (node != null)
                {
                    this.Tree.SetNodeCheckState(node, CheckState.Checked, true);
                }
            }
        }

        /// <summary>
        /// Add a page code to the tree.
        /// </summary>
        /// <param name="pageCodeEntity">The page code to add.</param>
        protected void AddPageCode(WorldEntity pageCodeEntity)
        {
            // Unlike SetControlDetail, this keeps existing nodes and only creates a root when
            // there is none, for example after the last page code was deleted and Clear ran.
            if (this.worldNode == null)
            {
                this.CreateWorldNode();
            }

            PageCodeProxy pageCodeProxy = new PageCodeProxy(pageCodeEntity);
            this.pageCodeProxies.Add(pageCodeProxy);

            TreeListNode pageCodeNode = this.AddPageCode(this.worldNode, pageCodeProxy);
            // A newly added page code starts unchecked, whatever checkAll was at load time.
            this.tree.SetNodeCheckState(pageCodeNode, CheckState.Unchecked, true);

            this.tree.ExpandAll();
        }

        /// <summary>
        /// Both overloads pick the category property that matches the entity type and pass it to
        /// UpdatePageCodeEntity.
        /// </summary>
        protected void UpdatePageCode(PageCode pageCode)
        {
            this.UpdatePageCodeEntity(pageCode, pageCode.PageCodeCategory, pageCode.PageNo);
        }

        protected void UpdatePageCode(EmergencyPageCode pageCode)
        {
            this.UpdatePageCodeEntity(pageCode, pageCode.EmergencyPageCodeCategory, pageCode.PageNo);
        }

        /// <summary>
        /// Delete a page code from the tree.
        /// </summary>
        /// <param name="pageCodeEntity">The page code to remove.</param>
        protected void DeletePageCode(WorldEntity pageCodeEntity)
        {
            // A missing entity skips the node removal but still runs the empty-tree check below.
            PageCodeProxy pageCode = this.FindPageCodeProxy(pageCodeEntity);
            if (pageCode != null)
            {
                TreeListNode pageCodeNode = this.pageCodeNodes[pageCode];
                TreeListNode parentNode = pageCodeNode.ParentNode;

                // The leaf leaves the tree and both collections before the parent check, so
                // Nodes.Count counts only the remaining siblings.
                parentNode.Nodes.Remove(pageCodeNode);
                this.pageCodeNodes.Remove(pageCode);
                this.pageCodeProxies.Remove(pageCode);

                if (parentNode.Nodes.Count > 0)
                {
                    this.tree.UpdateParentNodes(parentNode.Nodes[0]);
                }
                else
                {
                    this.RemoveCategoryNode(parentNode);
                }
            }

            // Uses this tree's own page code list to decide when to clear everything.
            if (this.pageCodeProxies.Count == 0)
            {
                this.Clear();
            }
        }

        #endregion

        #region public methods

        /// <summary>
        /// Set the content of the tree.
        /// </summary>
        /// <param name="world">The parent world (for the world node)</param>
        /// <param name="supportedPageCodes">A list of supported page codes.</param>
        /// <param name="checkAll">Whether or not to check all page codes after loading.</param>
        public void SetControlDetail(World world, List<PageCode> supportedPageCodes, bool checkAll)
        {
            // Replaces all content. Clear runs first, so a null list leaves the control empty with
            // no root, and an empty list builds nothing because LoadTree needs at least one proxy.
            this.Clear();

            this.world = world;

            if (supportedPageCodes != null)
            {
                foreach (var supportedPageCode in supportedPageCodes)
                {
                    pageCodeProxies.Add(new PageCodeProxy(supportedPageCode));
                }

                this.LoadTree(checkAll);
            }
        }

        /// <summary>
        /// Set the content of the tree.
        /// </summary>
        /// <param name="world">The parent world (for the world node)</param>
        /// <param name="supportedEmergencyCodes">A list of supported emergency page codes.</param>
        /// <param name="checkAll">Whether or not to check all page codes after loading.</param>
        public void SetControlDetail(World world, List<EmergencyPageCode> supportedEmergencyCodes, bool checkAll)
        {
            // Follows the same flow as the PageCode overload; the proxy reads the emergency
            // category instead.
            this.Clear();

            this.world = world;

            if (supportedEmergencyCodes != null)
            {
                foreach (var emergencyPageCode in supportedEmergencyCodes)
                {
                    this.pageCodeProxies.Add(new PageCodeProxy(emergencyPageCode));
                }

                this.LoadTree(checkAll);
            }
        }

        #endregion

        #region Window Forms Designer generated code

        /// <summary>
        /// Release the unmanaged resources and optionally the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (this.components != null)
                {
                    this.components.Dispose();
                }
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.tree = new Teltetia.Gui.Controls.CheckedTreeControlDevEx();
            ((System.ComponentModel.ISupportInitialize)(this.tree)).BeginInit();
            this.SuspendLayout();
            // 
            // tree
            // 
            this.tree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tree.Location = new System.Drawing.Point(0, 0);
            this.tree.Name = "tree";
            this.tree.OptionsPrint.UsePrintStyles = true;
            this.tree.OptionsView.ShowCheckBoxes = true;
            this.tree.Restricted = false;
            this.tree.ShowSelectedOnly = false;
            this.tree.Size = new System.Drawing.Size(308, 267);
            this.tree.TabIndex = 0;
            // 
            // PageCodeCheckedTree
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tree);
            this.Name = "PageCodeCheckedTree";
            this.Size = new System.Drawing.Size(308, 267);
            ((System.ComponentModel.ISupportInitialize)(this.tree)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
