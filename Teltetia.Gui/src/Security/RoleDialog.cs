/*
 * Edits one Role: its name and the secured features it grants. The Role constructor wires the
 * change handlers, fills the name box and feature tree, sets the OK button state and expands the
 * tree. LoadRecord creates an instance of each workgroup feature type by reflection, sorts them
 * and builds a tree: an "All Commands" root, category nodes under it, and feature nodes under
 * those. Features the role already holds start checked. Name edits and check changes re-run
 * SetSaveState. When the dialog closes with OK, SaveRecord rebuilds the role's feature list from
 * the checked nodes and adds or updates the role in the workgroup.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Controls;
using Teltetia.Resource;

namespace Teltetia.Gui.Security
{
    public partial class RoleDialog : BaseWindowView
    {
        private System.Windows.Forms.Label uxpRoleLabel;
        private System.Windows.Forms.TextBox uxpRoleText;
        private System.Windows.Forms.GroupBox uxpGroupBox;
        private DevExpress.XtraTreeList.TreeList uxpTree;
        private DevExpress.XtraTreeList.Columns.TreeListColumn treeListColumn1;

        /// <summary>
        /// Pairs a feature instance with the primary key of the workgroup SecuredFeature it was
        /// built from, so a tree node can be mapped back to that record when saving. It sorts by
        /// Category, then Name; for example ("Edit","Copy") comes before ("Edit","Paste"), which
        /// comes before ("File","Open").
        /// </summary>
        private class ComparableFeature : IComparable
        {
            private ISecuredFeature feature = null;
            public ISecuredFeature Feature { get { return feature; } }

            private int primaryKey = 0;
            public int PrimaryKey { get { return primaryKey; } set { primaryKey = value; } }

            public ComparableFeature(ISecuredFeature feature) 
            {
                this.feature = feature;
            }

            /// <summary>
            /// Category decides the order first, and Name only breaks ties within one category.
            /// Both use String.Compare, so the order is culture-sensitive. The argument is cast
            /// with as and is expected to be another ComparableFeature.
            /// </summary>
            public int CompareTo(object o)
            {
                ComparableFeature other = o as ComparableFeature;
                if (this.Feature.Category != other.Feature.Category) return String.Compare(this.Feature.Category, other.Feature.Category);
                return String.Compare(this.Feature.Name, other.Feature.Name);
            }
        }

        /// <summary>
        /// The record being edited. It is set once by the Role constructor, and LoadRecord and
        /// SaveRecord both read it.
        /// </summary>
        Role role = null;
        /// <summary>
        /// Filled by LoadRecord and searched by FindFeatureByPrimaryKey, so SaveRecord depends on
        /// LoadRecord having run first.
        /// </summary>
        List<SecuredFeature> featuresSupportedByWorkgroup = null;

        public RoleDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// SetSaveState runs after LoadRecord so the OK button reflects the loaded name and check
        /// marks.
        /// </summary>
        public RoleDialog(Role role)
            : this()
        {
            this.role = role;
            SetHandlers();
            LoadRecord();
            SetSaveState();
            uxpTree.ExpandAll();
        }

        /// <summary>
        /// Linear search by key. It returns null when no workgroup feature has that key, and
        /// SaveRecord then adds nothing for that node.
        /// </summary>
        private SecuredFeature FindFeatureByPrimaryKey(int primaryKey)
        {
            foreach (SecuredFeature feature in featuresSupportedByWorkgroup)
            {
                if (feature.PrimaryKey == primaryKey) return feature;
            }
            return null;
        }

        private void LoadRecord()
        {
            uxpRoleText.Text = role.RoleName;

            BusinessLayer.Workgroup.LoadFeatures(role);

            List<ComparableFeature> comparableFeatures = new List<ComparableFeature>();    // A place to store all of the assignable features

            featuresSupportedByWorkgroup = BusinessLayer.Workgroup.Features;  // Get the features that we assign.
            foreach (SecuredFeature feature in featuresSupportedByWorkgroup)
            {
                try
                {
                    // FeatureName must be a type name Type.GetType can resolve; if it cannot, type
                    // is null and the feature is left out of the tree.
                    Type type = Type.GetType(feature.FeatureName);
                    // Abstract types cannot be created by Activator.CreateInstance, so they are
                    // skipped. A type that does not implement ISecuredFeature yields null from the
                    // as-cast and is skipped too.
                    if (type != null && type.IsAbstract == false)
                    {
                        ISecuredFeature securedFeature = Activator.CreateInstance(type) as ISecuredFeature;
                        if (securedFeature != null)
                        {
                            // The Developer command is not secured
                            if (securedFeature is Teltetia.Gui.Commands.DeveloperCommand) continue;

                            ComparableFeature comparableFeature = new ComparableFeature(securedFeature);
                            // The key copied here is what ties the node to the workgroup record
                            // and to the role's current features.
                            comparableFeature.PrimaryKey = feature.PrimaryKey;
                            comparableFeatures.Add(comparableFeature);
                        }
                    }
                }
                catch (MissingMethodException)
                {
                    if (System.Diagnostics.Debugger.IsAttached) MessageBox.Show("Command " + feature.FeatureName + " does not have a parameterless ctor:");
                }
            }

            // Sorting first means category nodes are created in alphabetical order and features
            // appear by name within each category.
            comparableFeatures.Sort();

            // The finally block makes sure EndUnboundLoad runs even if building the tree throws.
            try
            {
                uxpTree.BeginUnboundLoad();

                // The first node is always a node that allows the Role to be applied to everything.
                string addAll = "All Commands";
                // Parent -1 makes this a top-level node, so uxpTree.Nodes[0] is this root;
                // FindCategoryNode, SaveRecord and SetSaveState all rely on that.
                DevExpress.XtraTreeList.Nodes.TreeListNode rootNode = uxpTree.AppendNode(new object[] { addAll }, -1);

                foreach (ComparableFeature comparableFeature in comparableFeatures)
                {
                    DevExpress.XtraTreeList.Nodes.TreeListNode node = null;

                    // A feature with an empty category is placed directly under the root instead
                    // of under a category node.
                    if (comparableFeature.Feature.Category != string.Empty)
                    {
                        DevExpress.XtraTreeList.Nodes.TreeListNode categoryNode = FindCategoryNode(comparableFeature.Feature.Category);

                        if (categoryNode == null)
                        {
                            // The category string is stored as the node's Tag, which
                            // FindCategoryNode matches on. Feature nodes carry their
                            // ComparableFeature as Tag instead.
                            categoryNode = uxpTree.AppendNode(new object[] { comparableFeature.Feature.Category }, rootNode.Id, comparableFeature.Feature.Category);            
                        }

                        node = uxpTree.AppendNode(new object[] { comparableFeature.Feature.Name }, categoryNode.Id, comparableFeature);
                    }
                    else
                    {
                        node = uxpTree.AppendNode(new object[] { comparableFeature.Feature.Name }, rootNode.Id, comparableFeature);
                    }

                    // The node is checked when any of the role's current features has the same
                    // primary key.
                    foreach (SecuredFeature securedFeature in role.SecuredFeatures)
                    {
                        if (securedFeature.PrimaryKey == comparableFeature.PrimaryKey)
                        {
                            uxpTree.SetNodeCheckState(node, CheckState.Checked, true);
                        }
                    }
                }
            }
            finally
            {
                uxpTree.EndUnboundLoad();
            }

            // The name can be typed only for a new role (PrimaryKey 0); an existing role's name is
            // shown but locked.
            uxpRoleText.Enabled = role.PrimaryKey == 0;
        }

        /// <summary>
        /// Searches only the root's direct children, comparing each Tag's string form to the
        /// category name. It returns null when none matches, and LoadRecord then creates the
        /// category node.
        /// </summary>
        private DevExpress.XtraTreeList.Nodes.TreeListNode FindCategoryNode(string categoryName)
        {
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode node in uxpTree.Nodes[0].Nodes)
            {
                if (node.Tag != null && node.Tag.ToString() == categoryName) return node;
            }

            return null;
        }

        private void SetHandlers()
        {
            uxpRoleText.TextChanged += new EventHandler(this.OnUXPRoleTextTextChanged);
            uxpTree.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.OnTreeAfterCheck);
        }

        /// <summary>
        /// Rebuilds role.SecuredFeatures from scratch using checked nodes two levels below the
        /// root. Category nodes hold a string Tag, so they fail the as-cast and add nothing
        /// themselves. The role is then added when PrimaryKey is 0, otherwise updated. The method
        /// always returns true.
        /// </summary>
        private bool SaveRecord()
        {
            role.RoleName = uxpRoleText.Text.Trim();
            role.SecuredFeatures.Clear();

            // Only record features that are checked.
            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode categoryNode in uxpTree.Nodes[0].Nodes)
            {
                // A feature with an empty category sits right under the root, so the root's
                // children are checked for features too, then their own children.
                ComparableFeature rootFeature = categoryNode.Tag as ComparableFeature;
                if (categoryNode.Checked && rootFeature != null)
                {
                    SecuredFeature rootSecured = FindFeatureByPrimaryKey(rootFeature.PrimaryKey);
                    if (rootSecured != null) role.SecuredFeatures.Add(rootSecured);
                }
                foreach (DevExpress.XtraTreeList.Nodes.TreeListNode featureNode in categoryNode.Nodes)
                {
                    if (featureNode.Checked)
                    {
                        ComparableFeature comparableFeature = featureNode.Tag as ComparableFeature;
                        if (comparableFeature != null)
                        {
                            SecuredFeature securedFeature = FindFeatureByPrimaryKey(comparableFeature.PrimaryKey);
                            if (securedFeature != null) role.SecuredFeatures.Add(securedFeature);
                        }
                    }
                }
            }

            if (role.PrimaryKey == 0) BusinessLayer.Workgroup.AddRole(role);
            else BusinessLayer.Workgroup.UpdateRole(role);

            return true;
        }

        /// <summary>
        /// OK is enabled only when the name box is non-empty and at least one node, counting the
        /// root, is checked. For example, the name "Clerk" with nothing checked gives a count of 0,
        /// so OK stays disabled.
        /// </summary>
        private void SetSaveState()
        {
            bool enable = true;
            if (String.IsNullOrEmpty(uxpRoleText.Text)) enable = false;
            // The Count check keeps Nodes[0] from being read while the tree is still empty.
            if ((uxpTree.Nodes.Count > 0) && (CountCheckedNodes(uxpTree.Nodes[0]) == 0)) enable = false;
            dialogButtons.ButtonOk.Enabled = enable;
        }

        /// <summary>
        /// Recursively counts the node plus all its checked descendants. For example, a checked
        /// root with one checked category holding two checked features gives 4.
        /// </summary>
        private int CountCheckedNodes(DevExpress.XtraTreeList.Nodes.TreeListNode node)
        {
            int result = 0;

            foreach (DevExpress.XtraTreeList.Nodes.TreeListNode child in node.Nodes)
            {
                result += CountCheckedNodes(child);
            }

            if (node.Checked) result++;

            return result;
        }

        #region Handlers

        private void OnTreeAfterCheck(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            SetSaveState();
        }

        private void OnUXPRoleTextTextChanged(object sender, EventArgs e)
        {
            SetSaveState();
        }

        /// <summary>
        /// Saving happens only on OK; any other result closes without touching the role. If
        /// SaveRecord returned false, the dialog would stay open.
        /// </summary>
        private void OnRoleDialogFormClosing(object sender, FormClosingEventArgs e)
        {
            if (DialogResult == DialogResult.OK) e.Cancel = !SaveRecord();
        }

        #endregion
    }
}
