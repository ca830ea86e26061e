/*
 * A DevExpress TreeList with checkboxes and one item column, where checks are two-state and a
 * parent's check follows its children. Check changes arrive through OnNodeChanged. It walks up the
 * ancestors and sets each one checked only when all its children are checked. While
 * ShowSelectedOnly is on, it also hides the changed node at once if it is now unchecked.
 * ShowSelectedOnly switches on the tree's filtering, and OnFilterNode then keeps only nodes that
 * are not unchecked. Restricted attaches a BeforeCheckNode handler that refuses check changes.
 */
using System.ComponentModel;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Columns;
using DevExpress.Data;
using DevExpress.Utils;
using System.Windows.Forms;
using DevExpress.XtraTreeList.Nodes;
using System.Drawing;

namespace Teltetia.Gui.Controls
{
    public class CheckedTreeControlDevEx : TreeList
    {
        /// <summary>
        /// Created by LayoutControl and handed out read-only through FirstColumn; it shows the
        /// IdItem field.
        /// </summary>
        TreeListColumn firstColumn;

        /// <summary>
        /// Kept out of the property grid and out of designer-generated code, as the column is made
        /// in code by the constructor each time.
        /// </summary>
        [Browsable( false )]
        [DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
        public TreeListColumn FirstColumn
        {
            get { return firstColumn; }
        }

        bool restricted;

        public bool Restricted
        {
            get { return restricted; }
            // The handler is removed before it is added, so setting true several times leaves one
            // subscription. Removing a handler that is not attached does nothing, so setting false
            // repeatedly has no further effect.
            set
            {
                restricted = value;
                BeforeCheckNode -= new CheckNodeEventHandler( this.OnBeforeCheck );
                if( restricted )
                {
                    BeforeCheckNode += new CheckNodeEventHandler( this.OnBeforeCheck );
                }
            }
        }

        /// <summary>
        /// Maps straight onto the tree's filtering switch. While it is on, OnFilterNode decides
        /// each node's visibility.
        /// </summary>
        public bool ShowSelectedOnly
        {
            get { return OptionsBehavior.EnableFiltering; }
            set
            {
                OptionsBehavior.EnableFiltering = value;
            }
        }

        public CheckedTreeControlDevEx()
        {
            LayoutControl();
        }
        
        /// <summary>
        /// Attached only while Restricted is true; CanCheck = false cancels the pending check
        /// change, so the node keeps its state.
        /// </summary>
        void OnBeforeCheck( object sender, CheckNodeEventArgs e )
        {
            if( restricted )
            {
                e.CanCheck = false;
            }
        }

        public void UpdateRelatedNodes( TreeListNode node )
        {
        }

        public void UpdateChildNodes( TreeListNode node, bool check )
        {
        }

        public void UpdateParentNodes( TreeListNode node )
        {
        }

        public void SetVisibiltyOfUncheckedNodes()
        {
        }

        #region Windows Component Designer generated code
        /// <summary>
        /// Builds a non-editable, non-movable item column and sets up two-state checkboxes with no
        /// column headers, horizontal lines, indicator, column menu or footer menu. With the
        /// indeterminate state off, a parent can only be fully checked or unchecked, which is the
        /// model UpdateParentNodesCheckState keeps.
        /// </summary>
        private void LayoutControl()
        {
            this.Dock = System.Windows.Forms.DockStyle.Fill;
            this.Name = "tree";
            this.Size = new System.Drawing.Size(328, 306);

            firstColumn = this.Columns.Add();
            firstColumn.Caption = "IdItem";
            firstColumn.FieldName = "IdItem";
            firstColumn.MinWidth = 30;
            firstColumn.Name = "colItem";
            firstColumn.OptionsColumn.AllowEdit = false;
            firstColumn.OptionsColumn.AllowMove = false;
            firstColumn.OptionsColumn.AllowMoveToCustomizationForm = false;
            firstColumn.Visible = true;
            firstColumn.VisibleIndex = 0;
            firstColumn.Width = 89;

            this.OptionsBehavior.AllowIndeterminateCheckState = false;
            // Recursive checking lets the tree pass a parent's check down to its children, while
            // the NodeChanged handler wired below passes changes upward.
            this.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.OptionsBehavior.Editable = false;
            this.OptionsLayout.AddNewColumns = false;
            this.OptionsMenu.EnableColumnMenu = false;
            this.OptionsMenu.EnableFooterMenu = false;
            this.OptionsView.ShowCheckBoxes = true;
            this.OptionsView.ShowColumns = false;
            this.OptionsView.ShowHorzLines = false;
            this.OptionsView.ShowIndicator = false;

            // These go through the property setters, so the BeforeCheckNode handler starts
            // detached and filtering starts off.
            Restricted = false;
            ShowSelectedOnly = false;

            NodeChanged += OnNodeChanged;
            FilterNode += OnFilterNode;
        }
        #endregion

        /// <summary>
        /// Called for each node while filtering is enabled. A node stays visible unless it is
        /// unchecked, and Handled = true makes this result stand in place of the tree's own filter.
        /// </summary>
        private void OnFilterNode( object sender, FilterNodeEventArgs e )
        {
            e.Node.Visible = e.Node.CheckState != CheckState.Unchecked;
            e.Handled = true;
        }

        /// <summary>
        /// Walks up from the node: each parent is checked when all its children are checked and
        /// unchecked otherwise, as checks here are two-state.
        /// </summary>
        private void UpdateParentNodesCheckState( TreeListNode node, CheckState checkState )
        {
            TreeListNode parentNode = node.ParentNode;
            while( parentNode != null )
            {
                bool allChecked = true;
                foreach( TreeListNode childNode in parentNode.Nodes )
                {
                    if( !childNode.Checked )
                    {
                        allChecked = false;
                        break;
                    }
                }

                // The walk stops at the first parent that already holds the computed state, on the
                // assumption that everything above it is consistent. For example, unchecking one
                // leaf under an all-checked parent and grandparent unchecks the parent, then the
                // grandparent, and then stops at the first ancestor that is already unchecked.
                if( parentNode.Checked == allChecked )
                {
                    break;
                }
                parentNode.Checked = allChecked;
                parentNode = parentNode.ParentNode;
            }
        }

        /// <summary>
        /// Applies the filter to one node, so it shows or hides at once.
        /// </summary>
        private void DoFilterNode( TreeListNode node )
        {
            node.Visible = node.CheckState != CheckState.Unchecked;
        }

        /// <summary>
        /// Looks only at the direct parent and only ever checks: an unchecked parent becomes
        /// checked when every child is checked. It never unchecks, and it does nothing for a null
        /// parent, as for a root node.
        /// </summary>
        private void EnsureParentNodesAreChecked( TreeListNode parentNode )
        {
            if( parentNode != null && !parentNode.Checked )
            {
                bool allSubNodesCheckedState = true;

                foreach( TreeListNode node in parentNode.Nodes )
                {
                    if( !node.Checked )
                    {
                        allSubNodesCheckedState = false;
                        break;
                    }
                }

                if( allSubNodesCheckedState )
                {
                    parentNode.Checked = true;
                }
            }
        }

        /// <summary>
        /// A check-state change re-derives the ancestors' checks and, when ShowSelectedOnly is on,
        /// refilters the node. A state-image change only lets the direct parent become checked.
        /// Other change types are ignored.
        /// </summary>
        private void OnNodeChanged( object sender, NodeChangedEventArgs e )
        {
            switch( e.ChangeType )
            {
                default:
                    break;

                case NodeChangeTypeEnum.SelectImageIndex:
                    // A select-image change runs the same upward pass as a check change, but does
                    // not refilter.
                    UpdateParentNodesCheckState( e.Node, e.Node.CheckState );
                    break;

                case NodeChangeTypeEnum.CheckedState:
                    UpdateParentNodesCheckState( e.Node, e.Node.CheckState );

                    if( ShowSelectedOnly ) // force the control to be redrawn
                    {
                        DoFilterNode( e.Node );
                    }
                    break;

                case NodeChangeTypeEnum.StateImageIndex:
                    EnsureParentNodesAreChecked( e.Node.ParentNode );
                    break;
            }
        }
    }
}
