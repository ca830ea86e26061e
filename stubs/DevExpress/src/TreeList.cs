// Stand-in for DevExpress.XtraTreeList (outside code no registry serves), written from the calls in
// Teltetia.Gui. A TreeList holds nodes with a value per column: appended unbound, built from a data source
// list (KeyFieldName/ParentFieldName), or asked for through the virtual-tree events. It shows the expanded
// nodes as rows of a DataGridView, the first column indented with expand buttons and check boxes, and edits
// cells in place with the column's repository item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Nodes;

namespace DevExpress.XtraTreeList.Nodes
{
    /// <summary>A node: its values (or data record), its child nodes and its check, expand and visible state.</summary>
    public class TreeListNode
    {
        private readonly TreeListNodes _nodes;
        private bool _expanded;
        private CheckState _checkState;
        private bool _visible = true;

        internal object[] Values;
        internal object Record;

        public TreeListNode(int id, TreeListNodes owner)
        {
            Id = id;
            Owner = owner;
            _nodes = new TreeListNodes(owner == null ? null : owner.TreeList, this);
        }

        public int Id { get; private set; }
        public TreeListNodes Owner { get; internal set; }
        public TreeListNodes Nodes { get { return _nodes; } }
        public TreeListNode ParentNode { get { return Owner == null ? null : Owner.ParentNode; } }
        public TreeList TreeList { get { return Owner == null ? null : Owner.TreeList; } }
        public object Tag { get; set; }
        public int ImageIndex { get; set; } = -1;
        public int SelectImageIndex { get; set; } = -1;
        public int StateImageIndex { get; set; } = -1;
        /// <summary>
        /// Setting HasChildren is ignored in this stub, and the getter counts only child nodes that
        /// already exist. In DevExpress the setter decides whether a node shows an expand button
        /// before its children are loaded.
        /// </summary>
        public bool HasChildren { get { return _nodes.Count > 0 || (TreeList != null && TreeList.HasVirtualChildren(this)); } set { } }
        public int Level { get { int l = 0; for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) l++; return l; } }
        public TreeListNode FirstNode { get { return _nodes.FirstNode; } }
        internal TreeListNode LastNode { get { return _nodes.LastNode; } }
        public TreeListNode NextNode { get { int i = Owner == null ? -1 : Owner.IndexOf(this); return i >= 0 && i + 1 < Owner.Count ? Owner[i + 1] : null; } }
        public TreeListNode PrevNode { get { int i = Owner == null ? -1 : Owner.IndexOf(this); return i > 0 ? Owner[i - 1] : null; } }
        public TreeListNode PrevVisibleNode { get { return TreeList == null ? null : TreeList.GetNodeByVisibleIndex(TreeList.GetVisibleIndexByNode(this) - 1); } }
        public bool Focused { get { return TreeList != null && TreeList.FocusedNode == this; } set { if (value && TreeList != null) TreeList.FocusedNode = this; } }
        public bool Selected
        {
            get { return TreeList != null && TreeList.Selection.Contains(this); }
            set {
                if (TreeList == null) return;
                // Without multiple selection the selected node is the focused one: selecting a node focuses it.
                if (value && !TreeList.OptionsSelection.MultiSelect) TreeList.FocusedNode = this;
                else if (value) TreeList.Selection.Add(this); else TreeList.Selection.Remove(this);
            }
        }

        public bool Expanded
        {
            get { return _expanded; }
            set {
                if (_expanded == value) return;
                _expanded = value;
                if (TreeList != null) TreeList.OnNodeExpandedChanged(this);
            }
        }

        public bool Visible
        {
            get { return _visible; }
            set { if (_visible == value) return; _visible = value; if (TreeList != null) TreeList.OnNodesChanged(); }
        }

        public CheckState CheckState
        {
            get { return _checkState; }
            set { if (_checkState == value) return; _checkState = value; if (TreeList != null) TreeList.InvalidateNode(this); }
        }

        public bool Checked
        {
            get { return _checkState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public object this[object columnId]
        {
            get { return GetValue(columnId); }
            set { SetValue(columnId, value); }
        }

        public object GetValue(object columnId) { return TreeList == null ? null : TreeList.GetNodeValue(this, TreeList.ResolveColumn(columnId)); }
        public void SetValue(object columnId, object value) { if (TreeList != null) TreeList.SetNodeValue(this, TreeList.ResolveColumn(columnId), value); }
        public string GetDisplayText(object columnId) { return TreeList == null ? string.Empty : TreeList.GetNodeDisplayText(this, TreeList.ResolveColumn(columnId)); }

        public void ExpandAll() { Expanded = true; foreach (TreeListNode n in Nodes) n.ExpandAll(); }
        public void CheckAll() { Checked = true; foreach (TreeListNode n in Nodes) n.CheckAll(); }
        public void CollapseAll() { foreach (TreeListNode n in Nodes) n.CollapseAll(); Expanded = false; }
        public void Remove() { if (TreeList != null) TreeList.DeleteNode(this); }

        public bool HasAsParent(TreeListNode node)
        {
            for (TreeListNode p = ParentNode; p != null; p = p.ParentNode) if (p == node) return true;
            return false;
        }
    }

    /// <summary>The child nodes of a node, or the root nodes of a tree list.</summary>
    public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> _list = new List<TreeListNode>();

        internal TreeListNodes(TreeList treeList) : this(treeList, null) { }
        internal TreeListNodes(TreeList treeList, TreeListNode parentNode) { TreeList = treeList; ParentNode = parentNode; }

        public TreeList TreeList { get; internal set; }
        public TreeListNode ParentNode { get; private set; }
        public int Count { get { return _list.Count; } }
        public TreeListNode this[int index] { get { return _list[index]; } }
        public TreeListNode FirstNode { get { return _list.Count > 0 ? _list[0] : null; } }
        internal TreeListNode LastNode { get { return _list.Count > 0 ? _list[_list.Count - 1] : null; } }
        public int IndexOf(TreeListNode node) { return _list.IndexOf(node); }
        public bool Contains(TreeListNode node) { return _list.Contains(node); }

        public TreeListNode Add(object[] values) { return TreeList.AppendNode(values, ParentNode); }
        public TreeListNode Add(object data) { return TreeList.AppendNode(data, ParentNode); }
        public void Remove(TreeListNode node) { if (TreeList != null) TreeList.DeleteNode(node); else _list.Remove(node); }
        public void RemoveAt(int index) { Remove(_list[index]); }
        public void Clear() { if (TreeList != null) TreeList.ClearNodes(this); else _list.Clear(); }

        internal void AddNode(TreeListNode node) { InsertNode(_list.Count, node); }
        internal void InsertNode(int index, TreeListNode node)
        {
            node.Owner = this;
            node.Nodes.TreeList = TreeList;
            _list.Insert(Math.Max(0, Math.Min(index, _list.Count)), node);
        }
        internal void RemoveNode(TreeListNode node) { _list.Remove(node); }
        internal void ClearNodes() { _list.Clear(); }
        internal void Sort(Comparison<TreeListNode> comparison)
        {
            TreeListNode[] nodes = _list.ToArray();
            int[] keys = new int[nodes.Length];
            for (int i = 0; i < keys.Length; i++) keys[i] = i;
            Array.Sort(keys, (a, b) => { int r = comparison(nodes[a], nodes[b]); return r != 0 ? r : a.CompareTo(b); });
            _list.Clear();
            foreach (int k in keys) _list.Add(nodes[k]);
        }

        public IEnumerator<TreeListNode> GetEnumerator() { return new List<TreeListNode>(_list).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>Work done on each node by TreeList.NodesIterator.</summary>
    public abstract class TreeListOperation
    {
        public abstract void Execute(TreeListNode node);
        internal virtual bool NeedsVisitChildren(TreeListNode node) { return true; }
        internal virtual bool CanContinueIteration(TreeListNode node) { return true; }
    }
}

namespace DevExpress.XtraTreeList.Columns
{
    public class TreeListOptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
        internal bool ShowCaption { get; set; } = true;
        public bool AllowGroup { get; set; }
    }

    public class TreeListOptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public XtraGrid.Columns.FilterPopupMode FilterPopupMode { get; set; }
    }

    public class TreeListColumn : Component
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private string _caption;
        private SortOrder _sortOrder;

        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string Caption { get { return _caption ?? FieldName; } set { _caption = value; Changed(); } }
        internal string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public TreeListOptionsColumn OptionsColumn { get; } = new TreeListOptionsColumn();
        public TreeListOptionsColumnFilter OptionsFilter { get; } = new TreeListOptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo Format { get; } = new FormatInfo();
        public UnboundColumnType UnboundType { get; set; }
        public int MinWidth { get; set; } = 20;
        internal int SortIndex { get; set; } = -1;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public XtraGrid.ColumnSortMode SortMode { get; set; }
        public XtraGrid.ColumnFilterMode FilterMode { get; set; }
        public bool AllowIncrementalSearch { get; set; } = true;
        public TreeList TreeList { get; internal set; }
        public int AbsoluteIndex { get { return TreeList == null ? -1 : TreeList.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return _visible; }
            set {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0) _visibleIndex = TreeList == null ? 0 : TreeList.VisibleColumnCount;
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex { get { return _visibleIndex; } set { _visibleIndex = value; _visible = value >= 0; Changed(); } }
        public int Width { get { return _width; } set { _width = value; Changed(); } }
        /// <summary>
        /// This stub always returns the stored Width, even when AutoWidth makes the grid stretch
        /// the columns. In DevExpress, VisibleWidth is the width the column actually takes on
        /// screen.
        /// </summary>
        public int VisibleWidth { get { return _width; } }

        public SortOrder SortOrder
        {
            get { return _sortOrder; }
            set { _sortOrder = value; if (value != SortOrder.None && SortIndex < 0) SortIndex = 0; if (TreeList != null) TreeList.OnNodesChanged(); }
        }

        /// <summary>
        /// This stub's BestFit has an empty body. DevExpress resizes the column to fit its header
        /// and cell contents.
        /// </summary>
        public void BestFit() { }

        private void Changed() { if (TreeList != null) TreeList.OnColumnsChanged(); }
        public override string ToString() { return Caption; }
    }

    public class TreeListColumnCollection : System.Collections.ObjectModel.Collection<TreeListColumn>
    {
        private readonly TreeList _treeList;
        internal TreeListColumnCollection(TreeList treeList) { _treeList = treeList; }

        public TreeListColumn this[string fieldName]
        {
            get { foreach (TreeListColumn c in this) if (c.FieldName == fieldName) return c; return null; }
        }

        internal TreeListColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }
        internal TreeListColumn ColumnByName(string name) { foreach (TreeListColumn c in this) if (c.Name == name) return c; return null; }
        public void AddRange(TreeListColumn[] columns) { foreach (TreeListColumn c in columns) Add(c); }
        public TreeListColumn Add() { TreeListColumn c = new TreeListColumn(); Add(c); return c; }
        internal TreeListColumn AddField(string fieldName) { TreeListColumn c = new TreeListColumn(); c.FieldName = fieldName; Add(c); return c; }
        internal TreeListColumn AddVisible(string fieldName) { TreeListColumn c = AddField(fieldName); c.Visible = true; return c; }

        protected override void InsertItem(int index, TreeListColumn item)
        {
            base.InsertItem(index, item);
            item.TreeList = _treeList;
            _treeList.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].TreeList = null;
            base.RemoveItem(index);
            _treeList.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (TreeListColumn c in this) c.TreeList = null;
            base.ClearItems();
            _treeList.OnColumnsChanged();
        }
    }
}

namespace DevExpress.XtraTreeList.ViewInfo
{
    /// <summary>Where the visible rows and their cells are drawn now.</summary>
    public class TreeListViewInfo
    {
        private readonly TreeList _treeList;
        internal TreeListViewInfo(TreeList treeList) { _treeList = treeList; }
        public RowsInfo RowsInfo { get { return new RowsInfo(_treeList); } }
        public int VisibleRowCount { get { return _treeList.DisplayedRowCount; } }
    }

    public class RowsInfo
    {
        private readonly TreeList _treeList;
        internal RowsInfo(TreeList treeList) { _treeList = treeList; }
        public RowInfo this[TreeListNode node] { get { return _treeList.GetRowInfo(node); } }
    }

    public class RowInfo
    {
        internal RowInfo(TreeListNode node, List<CellInfo> cells, Rectangle bounds) { Node = node; Cells = cells; Bounds = bounds; }
        public TreeListNode Node { get; private set; }
        public List<CellInfo> Cells { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public class CellInfo
    {
        internal CellInfo(TreeListColumn column, XtraEditors.ViewInfo.BaseEditViewInfo editViewInfo, Rectangle bounds) { Column = column; EditorViewInfo = editViewInfo; Bounds = bounds; }
        public TreeListColumn Column { get; private set; }
        internal XtraEditors.ViewInfo.BaseEditViewInfo EditorViewInfo { get; private set; }
        public Rectangle Bounds { get; private set; }
    }
}

namespace DevExpress.XtraTreeList.Scrolling
{
    /// <summary>The scroll bars of a tree list (read by callers from its scrollInfo field).</summary>
    public class ScrollInfo
    {
        private readonly Func<ScrollBar> _vScroll;
        internal ScrollInfo(Func<ScrollBar> vScroll) { _vScroll = vScroll; }
        public ScrollBar VScroll { get { return _vScroll(); } }
        public bool VScrollVisible { get { return _vScroll().Visible; } }
    }
}

namespace DevExpress.XtraTreeList
{
    public enum ScrollVisibility { Auto, Always, Never }
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor }
    public enum TreeListDragNodesMode { Standard, Advanced }
    public enum HitInfoType { None, Empty, Cell, Column, ColumnEdge, Button, StateImage, SelectImage, RowIndicator, Row, NodeCheckBox, Footer, HScrollBar, VScrollBar }
    public enum LineStyle { None, Percent50, Dark, Light, Solid }
    public enum TreeListState { Regular, Editing, NodePressed, ColumnPressed, ColumnDragging, ColumnSizing, NodeDragging, Design }
    public enum NodeChangeTypeEnum { Add, Remove, Expanded, Collapsed, CheckedState, Tag, ImageIndex, SelectImageIndex, StateImageIndex, User1, User2, User3, HasChildren, ParentNode }

    public class NodeEventArgs : EventArgs
    {
        public NodeEventArgs(TreeListNode node) { Node = node; }
        public TreeListNode Node { get; private set; }
    }
    public delegate void NodeEventHandler(object sender, NodeEventArgs e);



    public class CheckNodeEventArgs : NodeEventArgs
    {
        public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state) : base(node) { PrevState = prevState; State = state; }
        internal CheckState PrevState { get; private set; }
        public CheckState State { get; set; }
        public bool CanCheck { get; set; } = true;
    }
    public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

    public class FocusedNodeChangedEventArgs : NodeEventArgs
    {
        public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node) : base(node) { OldNode = oldNode; }
        public TreeListNode OldNode { get; private set; }
    }
    public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

    public class NodeChangedEventArgs : NodeEventArgs
    {
        public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType) : base(node) { ChangeType = changeType; }
        public NodeChangeTypeEnum ChangeType { get; private set; }
    }
    public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

    public class CellValueChangedEventArgs : NodeEventArgs
    {
        public CellValueChangedEventArgs(TreeListNode node, TreeListColumn column, object value) : base(node) { Column = column; Value = value; }
        public TreeListColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class ColumnChangedEventArgs : EventArgs
    {
        public ColumnChangedEventArgs(TreeListColumn column) { Column = column; }
        public TreeListColumn Column { get; private set; }
    }
    public delegate void ColumnWidthChangedEventHandler(object sender, ColumnChangedEventArgs e);

    public class CustomDrawNodeCellEventArgs : EventArgs
    {
        public CustomDrawNodeCellEventArgs(Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, object cellValue, string text, XtraEditors.ViewInfo.BaseEditViewInfo editViewInfo)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; Node = node; Column = column; CellValue = cellValue; CellText = text; EditViewInfo = editViewInfo;
        }
        public Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public TreeListNode Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string CellText { get; set; }
        public XtraEditors.ViewInfo.BaseEditViewInfo EditViewInfo { get; private set; }
        public bool Handled { get; set; }
        public bool Focused { get { return Node != null && Node.Focused; } }
    }
    public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

    public class GetCustomNodeCellEditEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellEditEventArgs(TreeListNode node, TreeListColumn column, RepositoryItem item) : base(node) { Column = column; RepositoryItem = item; }
        public TreeListColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void GetCustomNodeCellEditEventHandler(object sender, GetCustomNodeCellEditEventArgs e);

    public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
    {
        public GetCustomNodeCellStyleEventArgs(TreeListNode node, TreeListColumn column, AppearanceObject appearance) : base(node) { Column = column; Appearance = appearance; }
        public TreeListColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

    public class CompareNodeValuesEventArgs : EventArgs
    {
        public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, SortOrder sortOrder)
        { Node1 = node1; Node2 = node2; NodeValue1 = value1; NodeValue2 = value2; Column = column; SortOrder = sortOrder; }
        public TreeListNode Node1 { get; private set; }
        public TreeListNode Node2 { get; private set; }
        public object NodeValue1 { get; private set; }
        public object NodeValue2 { get; private set; }
        public TreeListColumn Column { get; private set; }
        public SortOrder SortOrder { get; private set; }
        public int Result { get; set; }
    }
    public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

    public class FilterNodeEventArgs : NodeEventArgs
    {
        public FilterNodeEventArgs(TreeListNode node) : base(node) { }
        public bool Handled { get; set; }
    }
    public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

    public class GetStateImageEventArgs : NodeEventArgs
    {
        public GetStateImageEventArgs(TreeListNode node, int imageIndex) : base(node) { NodeImageIndex = imageIndex; }
        public int NodeImageIndex { get; set; }
    }
    public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

    public class BeforeDragNodeEventArgs : NodeEventArgs
    {
        public BeforeDragNodeEventArgs(TreeListNode node) : base(node) { CanDrag = true; }
        public bool CanDrag { get; set; }
    }
    public delegate void BeforeDragNodeEventHandler(object sender, BeforeDragNodeEventArgs e);

    public class CalcNodeDragImageIndexEventArgs : NodeEventArgs
    {
        public CalcNodeDragImageIndexEventArgs(TreeListNode node, Point pt, DragEventArgs dragArgs) : base(node) { PtClient = pt; DragArgs = dragArgs; ImageIndex = -1; }
        internal Point PtClient { get; private set; }
        public DragEventArgs DragArgs { get; private set; }
        public int ImageIndex { get; set; }
    }
    public delegate void CalcNodeDragImageIndexEventHandler(object sender, CalcNodeDragImageIndexEventArgs e);

    public class VirtualTreeGetChildNodesInfo
    {
        public VirtualTreeGetChildNodesInfo(object node) { Node = node; }
        public object Node { get; private set; }
        public IList Children { get; set; }
    }
    public delegate void VirtualTreeGetChildNodesEventHandler(object sender, VirtualTreeGetChildNodesInfo e);

    public class VirtualTreeGetCellValueInfo
    {
        public VirtualTreeGetCellValueInfo(object node, TreeListColumn column) { Node = node; Column = column; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public object CellData { get; set; }
    }
    public delegate void VirtualTreeGetCellValueEventHandler(object sender, VirtualTreeGetCellValueInfo e);

    public class VirtualTreeSetCellValueInfo
    {
        public VirtualTreeSetCellValueInfo(object oldData, object newData, object node, TreeListColumn column) { OldCellData = oldData; NewCellData = newData; Node = node; Column = column; }
        internal object OldCellData { get; private set; }
        public object NewCellData { get; set; }
        public object Node { get; private set; }
        public TreeListColumn Column { get; private set; }
        public bool Cancel { get; set; }
    }
    public delegate void VirtualTreeSetCellValueEventHandler(object sender, VirtualTreeSetCellValueInfo e);

    public class TreeListHitInfo
    {
        public TreeListNode Node { get; internal set; }
        public TreeListColumn Column { get; internal set; }
        public HitInfoType HitInfoType { get; internal set; }
        public Point MousePoint { get; internal set; }
        public bool InRow { get { return Node != null; } }
    }

    public class TreeListOptionsView
    {
        public bool ShowIndicator { get; set; } = true;
        public bool ShowCheckBoxes { get; set; }
        public bool ShowColumns { get; set; } = true;
        public bool ShowRoot { get; set; } = true;
        internal bool ShowButtons { get; set; } = true;
        public bool ShowHorzLines { get; set; } = true;
        internal bool ShowVertLines { get; set; } = true;
        public bool ShowHorizontalLines { get; set; } = true;
        public bool ShowVerticalLines { get; set; } = true;
        public bool ShowFocusedFrame { get; set; } = true;
        public bool ShowPreview { get; set; }
        public bool ShowFooter { get; set; }
        public bool ShowGroupPanel { get; set; }
        public bool ShowDetailButtons { get; set; }
        /// <summary>
        /// AutoWidth is internal in this stub, so outside code always gets true. DevExpress exposes
        /// it publicly, so callers can switch column stretching off.
        /// </summary>
        internal bool AutoWidth { get; set; } = true;
        public XtraGrid.Views.Base.ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class TreeListOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        /// <summary>
        /// This stub only stores DragNodes and never starts a node drag. In DevExpress, DragNodes
        /// lets the user drag nodes to move them.
        /// </summary>
        public bool DragNodes { get; set; }
        public bool ImmediateEditor { get; set; } = true;
        public bool KeepSelectedOnClick { get; set; } = true;
        public bool AllowRecursiveNodeChecking { get; set; }
        public bool AllowIndeterminateCheckState { get; set; }
        public bool AllowExpandOnDblClick { get; set; } = true;
        public bool ResizeNodes { get; set; } = true;
        public bool AutoPopulateColumns { get; set; } = true;
        public bool EnableFiltering { get { return _enableFiltering; } set { if (_enableFiltering == value) return; _enableFiltering = value; if (FilteringChanged != null) FilteringChanged(); } }
        private bool _enableFiltering;
        internal Action FilteringChanged;
        public bool FocusLeaveOnTab { get; set; }
        public bool AllowAddRows { get; set; }
        public bool AllowDeleteRows { get; set; }
        public bool CanCloneNodesOnDrop { get; set; }
        public TreeListDragNodesMode DragNodesMode { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        public bool ShowToolTips { get; set; } = true;
    }

    public class TreeListOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class TreeListOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
    }

    public class TreeListOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class TreeListOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
    }

    public class TreeListOptionsLayout
    {
        public bool AddNewColumns { get; set; } = true;
    }

    public class TreeListOptionsNavigation
    {
        public bool AutoMoveRowFocus { get; set; }
        public bool UseTabKey { get; set; }
        public bool AutoFocusNewRow { get; set; }
    }

    public class TreeListOptionsCustomization
    {
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
        public bool AllowGroup { get; set; }
    }

    public class TreeListAppearanceCollection
    {
        public AppearanceObject Row { get; } = new AppearanceObject();
        internal AppearanceObject FocusedCell { get; } = new AppearanceObject();
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
        public AppearanceObject Empty { get; } = new AppearanceObject();
    }

    /// <summary>The selected nodes of a tree list.</summary>
    public class TreeListMultiSelection : IEnumerable<TreeListNode>, IEnumerable
    {
        private readonly List<TreeListNode> _nodes = new List<TreeListNode>();
        private readonly TreeList _treeList;
        internal TreeListMultiSelection(TreeList treeList) { _treeList = treeList; }
        public int Count { get { return _nodes.Count; } }
        public TreeListNode this[int index] { get { return _nodes[index]; } }
        public bool Contains(TreeListNode node) { return _nodes.Contains(node); }
        public void Add(TreeListNode node) { if (node != null && !_nodes.Contains(node)) { _nodes.Add(node); _treeList.OnSelectionChanged(); } }
        public void Add(IEnumerable nodes) { foreach (TreeListNode n in nodes) if (!_nodes.Contains(n)) _nodes.Add(n); _treeList.OnSelectionChanged(); }
        public void Remove(TreeListNode node) { if (_nodes.Remove(node)) _treeList.OnSelectionChanged(); }
        public void Clear() { if (_nodes.Count == 0) return; _nodes.Clear(); _treeList.OnSelectionChanged(); }
        public void Set(TreeListNode node) { _nodes.Clear(); if (node != null) _nodes.Add(node); _treeList.OnSelectionChanged(); }
        public void SelectAll() { _nodes.Clear(); _nodes.AddRange(_treeList.VisibleNodes); _treeList.OnSelectionChanged(); }
        internal void SetQuiet(TreeListNode node) { _nodes.Clear(); if (node != null) _nodes.Add(node); }
        internal void Drop(TreeListNode node) { _nodes.Remove(node); }
        public IEnumerator<TreeListNode> GetEnumerator() { return new List<TreeListNode>(_nodes).GetEnumerator(); }
        IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
    }

    /// <summary>A tree with columns, drawn through a DataGridView of its expanded nodes.</summary>
    public class TreeList : BaseControl, ISupportInitialize
    {
        private const int LevelWidth = 18;
        private readonly TreeGrid _grid = new TreeGrid();
        private readonly Scrolling.ScrollInfo scrollInfo;
        private bool _pressed;
        private readonly List<TreeListNode> _rows = new List<TreeListNode>();
        private readonly List<TreeListColumn> _columns = new List<TreeListColumn>();
        private readonly Dictionary<int, TreeListNode> _byId = new Dictionary<int, TreeListNode>();
        private TreeListNode _focusedNode;
        private TreeListColumn _focusedColumn;
        private object _dataSource;
        private int _nextId;
        private int _updateLock;
        private bool _syncing;
        private BaseEdit _editor;
        private TreeListNode _editNode;
        private TreeListColumn _editColumn;

        public TreeList()
        {
            Nodes = new TreeListNodes(this);
            Columns = new TreeListColumnCollection(this);
            Selection = new TreeListMultiSelection(this);
            // Switching filtering refilters at once; switched off, every node shows again.
            OptionsBehavior.FilteringChanged = () => { if (!OptionsBehavior.EnableFiltering) ForEach(Nodes, n => n.Visible = true); FilterNodes(); };
            scrollInfo = new Scrolling.ScrollInfo(() => _grid.VScroll);
            _grid.Dock = DockStyle.Fill;
            _grid.VirtualMode = true;
            // A binding context of its own, as the grid's: the window's, made when the first in-place combo asks for it,
            // would bind the DataGridView again and move its current cell to the first row.
            _grid.BindingContext = new BindingContext();
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeRows = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.MultiSelect = false;
            _grid.RowHeadersWidth = 20;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.BorderStyle = System.Windows.Forms.BorderStyle.None;
            _grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            _grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _grid.RowTemplate.Height = 19;
            _grid.CellValueNeeded += OnCellValueNeeded;
            _grid.CellFormatting += OnCellFormatting;
            _grid.CellPainting += OnCellPainting;
            _grid.CurrentCellChanged += OnCurrentCellChanged;
            _grid.CellMouseClick += OnCellMouseClick;
            _grid.CellMouseDoubleClick += OnCellMouseDoubleClick;
            _grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            _grid.ColumnWidthChanged += (s, e) => {
                TreeListColumn c = ColumnAt(e.Column.Index);
                if (c == null || _syncing) return;
                _syncing = true;
                try { c.Width = e.Column.Width; } finally { _syncing = false; }
                if (ColumnWidthChanged != null) ColumnWidthChanged(this, new ColumnChangedEventArgs(c));
            };
            _grid.Scroll += (s, e) => CloseEditor();
            _grid.KeyDown += OnGridKeyDown;
            _grid.KeyUp += (s, e) => OnKeyUp(e);
            _grid.KeyPress += (s, e) => OnKeyPress(e);
            _grid.MouseDown += (s, e) => { _pressed = CalcHitInfo(e.Location).Node != null; OnMouseDown(e); };
            _grid.MouseUp += (s, e) => { _pressed = false; OnMouseUp(e); };
            _grid.MouseMove += (s, e) => OnMouseMove(e);
            _grid.MouseClick += (s, e) => OnMouseClick(e);
            _grid.MouseDoubleClick += (s, e) => OnMouseDoubleClick(e);
            _grid.Click += (s, e) => OnClick(e);
            _grid.DoubleClick += (s, e) => OnDoubleClick(e);
            _grid.DataError += (s, e) => e.ThrowException = false;
            _grid.DragEnter += (s, e) => OnDragEnter(e);
            _grid.DragOver += (s, e) => OnDragOver(e);
            _grid.DragDrop += (s, e) => OnDragDrop(e);
            _grid.DragLeave += (s, e) => OnDragLeave(e);
            Controls.Add(_grid);
            Size = new Size(200, 200);
        }

        public event FocusedNodeChangedEventHandler FocusedNodeChanged;
        public event NodeEventHandler AfterFocusNode;
        public event NodeEventHandler AfterCheckNode;
        public event CheckNodeEventHandler BeforeCheckNode;
        public event NodeEventHandler AfterExpand;
        public event NodeEventHandler AfterCollapse;
        public event NodeChangedEventHandler NodeChanged;
        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomDrawNodeCellEventHandler CustomDrawNodeCell;
        public event GetCustomNodeCellStyleEventHandler NodeCellStyle;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;
        public event GetCustomNodeCellEditEventHandler CustomNodeCellEditForEditing;
        public event CancelEventHandler ShowingEditor;
        internal event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event CompareNodeValuesEventHandler CompareNodeValues;
        public event FilterNodeEventHandler FilterNode;
        public event GetStateImageEventHandler GetStateImage;
        public event ColumnWidthChangedEventHandler ColumnWidthChanged;
        public event VirtualTreeGetChildNodesEventHandler VirtualTreeGetChildNodes;
        public event VirtualTreeGetCellValueEventHandler VirtualTreeGetCellValue;
        public event VirtualTreeSetCellValueEventHandler VirtualTreeSetCellValue;
        public event BeforeDragNodeEventHandler BeforeDragNode;
        public event CalcNodeDragImageIndexEventHandler CalcNodeDragImageIndex;
        public event EventHandler SelectionChanged;

        public TreeListNodes Nodes { get; private set; }
        public TreeListColumnCollection Columns { get; private set; }
        public TreeListMultiSelection Selection { get; private set; }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        public TreeListOptionsView OptionsView { get; } = new TreeListOptionsView();
        public TreeListOptionsBehavior OptionsBehavior { get; } = new TreeListOptionsBehavior();
        public TreeListOptionsSelection OptionsSelection { get; } = new TreeListOptionsSelection();
        public TreeListOptionsMenu OptionsMenu { get; } = new TreeListOptionsMenu();
        public TreeListOptionsFilter OptionsFilter { get; } = new TreeListOptionsFilter();
        public TreeListOptionsPrint OptionsPrint { get; } = new TreeListOptionsPrint();
        public TreeListOptionsLayout OptionsLayout { get; } = new TreeListOptionsLayout();
        public TreeListOptionsNavigation OptionsNavigation { get; } = new TreeListOptionsNavigation();
        public TreeListOptionsCustomization OptionsCustomization { get; } = new TreeListOptionsCustomization();
        public TreeListAppearanceCollection Appearance { get; } = new TreeListAppearanceCollection();
        public object StateImageList { get; set; }
        /// <summary>
        /// This stub only stores SelectImageList, and its cell painting draws state images alone.
        /// DevExpress also draws each node's ImageIndex or SelectImageIndex image from
        /// SelectImageList.
        /// </summary>
        public object SelectImageList { get; set; }
        /// <summary>
        /// KeyFieldName, ParentFieldName and RootValue are internal in this stub, so outside code
        /// always builds bound trees from the defaults shown here. In DevExpress these three
        /// properties are public and settable.
        /// </summary>
        internal string KeyFieldName { get; set; } = "ID";
        internal string ParentFieldName { get; set; } = "ParentID";
        internal object RootValue { get; set; } = 0;
        public string ImageIndexFieldName { get; set; }
        /// <summary>
        /// This stub stores both scroll-visibility settings and ignores them, so the grid shows its
        /// scroll bars whenever it needs them. DevExpress honours Always and Never.
        /// </summary>
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        /// <summary>
        /// This stub ignores ColumnPanelRowHeight, and the header row sizes itself to the captions.
        /// DevExpress uses this value as the height of the column panel.
        /// </summary>
        public int ColumnPanelRowHeight { get; set; }
        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; _grid.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        private BorderStyles _borderStyle = BorderStyles.NoBorder;
        public TreeListDragNodesMode DragNodesMode { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public TreeListState State { get { return _editor != null ? TreeListState.Editing : _pressed ? TreeListState.NodePressed : TreeListState.Regular; } }
        public ViewInfo.TreeListViewInfo ViewInfo { get { return new ViewInfo.TreeListViewInfo(this); } }
        public BaseEdit ActiveEditor { get { return _editor; } }
        internal object EditingValue { get { return _editor == null ? null : _editor.EditValue; } set { if (_editor != null) _editor.EditValue = value; } }
        public int AllNodesCount { get { int n = 0; ForEach(Nodes, x => n++); return n; } }
        internal bool IsVirtualMode { get { return _dataSource != null && VirtualTreeGetChildNodes != null && !(_dataSource is IList) && !(_dataSource is IListSource); } }
        public int TopVisibleNodeIndex
        {
            get { return Math.Max(0, _grid.FirstDisplayedScrollingRowIndex); }
            set { if (value >= 0 && value < _grid.RowCount) _grid.FirstDisplayedScrollingRowIndex = value; }
        }
        internal List<TreeListNode> VisibleNodes { get { return new List<TreeListNode>(_rows); } }
        internal int VisibleColumnCount { get { int n = 0; foreach (TreeListColumn c in Columns) if (c.Visible) n++; return n; } }

        public List<TreeListColumn> VisibleColumns
        {
            get {
                List<TreeListColumn> list = new List<TreeListColumn>();
                foreach (TreeListColumn c in Columns) if (c.Visible) list.Add(c);
                list.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return list;
            }
        }

        public TreeListColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set { if (_focusedColumn == value) return; CloseEditor(); _focusedColumn = value; ShowFocus(); }
        }

        public TreeListNode FocusedNode
        {
            get { return _focusedNode; }
            set { SetFocusedNode(value); }
        }

        public void SetFocusedNode(TreeListNode node)
        {
            if (_focusedNode == node) return;
            CloseEditor();
            TreeListNode old = _focusedNode;
            _focusedNode = node;
            if (node != null) {
                for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode)
                    if (!p.Expanded) { p.Expanded = true; }
            }
            Selection.SetQuiet(node);
            ShowFocus();
            if (FocusedNodeChanged != null) FocusedNodeChanged(this, new FocusedNodeChangedEventArgs(old, node));
            if (AfterFocusNode != null && node != null) AfterFocusNode(this, new NodeEventArgs(node));
            OnSelectionChanged();
        }

        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return _dataSource; }
            set {
                if (_dataSource is IBindingList) ((IBindingList)_dataSource).ListChanged -= OnListChanged;
                _dataSource = value;
                if (_dataSource is IBindingList) ((IBindingList)_dataSource).ListChanged += OnListChanged;
                // This stub never creates columns from the data source's fields, whatever
                // OptionsBehavior.AutoPopulateColumns says. DevExpress adds a column for each
                // field when that option is on and the tree list has no columns yet.
                RefreshDataSource();
            }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            // A changed value is redrawn in place; a changed parent moves the node, so the tree is rebuilt.
            if (e.ListChangedType == ListChangedType.ItemChanged && (e.PropertyDescriptor == null || e.PropertyDescriptor.Name != ParentFieldName)) { _grid.Invalidate(); return; }
            if (InvokeRequired) BeginInvoke(new MethodInvoker(RefreshDataSource)); else RefreshDataSource();
        }

        // ---- building nodes ----

        private TreeListNode NewNode(TreeListNodes owner)
        {
            TreeListNode node = new TreeListNode(_nextId++, owner);
            _byId[node.Id] = node;
            return node;
        }

        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode) { return AppendNode(nodeData, parentNode, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId) { return AppendNode(nodeData, FindNodeByID(parentNodeId)); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag) { return AppendNode(nodeData, parentNode, CheckState.Unchecked, tag); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, object tag) { return AppendNode(nodeData, FindNodeByID(parentNodeId), tag); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, CheckState checkState, object tag) { return AppendNode(nodeData, parentNode, -1, -1, -1, checkState, tag); }
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex) { return AppendNode(nodeData, parentNode, imageIndex, selectImageIndex, stateImageIndex, CheckState.Unchecked, null); }
        public TreeListNode AppendNode(object nodeData, int parentNodeId, int imageIndex, int selectImageIndex, int stateImageIndex) { return AppendNode(nodeData, FindNodeByID(parentNodeId), imageIndex, selectImageIndex, stateImageIndex); }

        /// <summary>Adds a node under the parent (a root node for null) with values given as an array (by column index) or a data record.</summary>
        public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, int imageIndex, int selectImageIndex, int stateImageIndex, CheckState checkState, object tag)
        {
            TreeListNodes owner = parentNode == null ? Nodes : parentNode.Nodes;
            TreeListNode node = NewNode(owner);
            object[] values = nodeData as object[];
            if (values != null) node.Values = (object[])values.Clone();
            else if (nodeData is DataRow) node.Values = ((DataRow)nodeData).ItemArray;
            else if (nodeData != null) node.Record = nodeData;
            node.ImageIndex = imageIndex;
            node.SelectImageIndex = selectImageIndex;
            node.StateImageIndex = stateImageIndex;
            node.CheckState = checkState;
            node.Tag = tag;
            owner.AddNode(node);
            // This stub raises NodeChanged only with Add here and with Remove in DeleteNode.
            // DevExpress also raises it with Expanded, Collapsed, CheckedState and the other
            // change types when those properties change.
            if (NodeChanged != null) NodeChanged(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Add));
            OnNodesChanged();
            return node;
        }

        /// <summary>Builds the nodes from the data source: a list by KeyFieldName and ParentFieldName, or a virtual tree by its events.</summary>
        public void RefreshDataSource()
        {
            if (_dataSource == null) { OnNodesChanged(); return; }
            object focusedRecord = _focusedNode == null ? null : GetDataRecordByNode(_focusedNode);
            Dictionary<object, bool> expanded = new Dictionary<object, bool>();
            ForEach(Nodes, n => { object r = GetDataRecordByNode(n); if (r != null && n.Expanded) expanded[r] = true; });
            BeginUpdate();
            try {
                ClearNodes(Nodes);
                if (IsVirtualMode) AddVirtualChildren(_dataSource, Nodes, 0);
                else {
                    IList list = ListBindingHelper.GetList(_dataSource) as IList;
                    if (list != null) BuildFromList(list);
                }
                ForEach(Nodes, n => { object r = GetDataRecordByNode(n); if (r != null && expanded.ContainsKey(r)) n.Expanded = true; });
            }
            finally { EndUpdate(); }
            if (focusedRecord != null) {
                TreeListNode f = FindNodeByRecord(focusedRecord);
                if (f != null) SetFocusedNode(f);
            }
            // Under an update lock the rows are not laid out yet: the first node of the new data, not an old row.
            TreeListNode first = _updateLock > 0 ? Nodes.FirstNode : _rows.Count > 0 ? _rows[0] : null;
            if (_focusedNode == null && first != null) SetFocusedNode(first);
        }

        private void AddVirtualChildren(object parentRecord, TreeListNodes owner, int depth)
        {
            // This stub reads the whole virtual tree up front, recursively, down to a fixed depth.
            // DevExpress asks for a node's children through VirtualTreeGetChildNodes on demand,
            // when that node is about to be shown expanded.
            if (depth > 64) return;
            VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(parentRecord);
            VirtualTreeGetChildNodes(this, info);
            if (info.Children == null) return;
            foreach (object child in info.Children) {
                TreeListNode node = NewNode(owner);
                node.Record = child;
                owner.AddNode(node);
                AddVirtualChildren(child, node.Nodes, depth + 1);
            }
        }

        internal bool HasVirtualChildren(TreeListNode node) { return false; }

        private void BuildFromList(IList list)
        {
            PropertyDescriptorCollection props = ListBindingHelper.GetListItemProperties(list);
            PropertyDescriptor key = props.Find(KeyFieldName ?? string.Empty, true);
            PropertyDescriptor parent = props.Find(ParentFieldName ?? string.Empty, true);
            Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
            List<KeyValuePair<TreeListNode, object>> pending = new List<KeyValuePair<TreeListNode, object>>();
            // A bound node's Id is the index of its record in the list, on every rebuild.
            _nextId = 0;
            foreach (object row in list) {
                TreeListNode node = NewNode(Nodes);
                node.Record = row;
                object k = key == null ? null : key.GetValue(row);
                if (k != null && !byKey.ContainsKey(k)) byKey[k] = node;
                pending.Add(new KeyValuePair<TreeListNode, object>(node, parent == null ? null : parent.GetValue(row)));
            }
            foreach (KeyValuePair<TreeListNode, object> p in pending) {
                TreeListNode owner;
                // A record whose parent key is in the list is that record's child, whatever RootValue
                // is (the program's trees use key 0 for a parent); any other record is a root.
                if (p.Value != null && byKey.TryGetValue(p.Value, out owner) && owner != p.Key)
                    owner.Nodes.AddNode(p.Key);
                else
                    Nodes.AddNode(p.Key);
            }
        }

        public object GetDataRecordByNode(TreeListNode node)
        {
            if (node == null) return null;
            if (node.Record != null) return node.Record;
            return node.Values;
        }

        private TreeListNode FindNodeByRecord(object record)
        {
            TreeListNode found = null;
            ForEach(Nodes, n => { if (found == null && Equals(n.Record, record)) found = n; });
            return found;
        }

        public TreeListNode FindNodeByKeyID(object keyID)
        {
            TreeListNode found = null;
            ForEach(Nodes, n => {
                if (found != null || n.Record == null) return;
                PropertyDescriptor pd = TypeDescriptor.GetProperties(n.Record).Find(KeyFieldName ?? string.Empty, true);
                if (pd != null && Equals(pd.GetValue(n.Record), keyID)) found = n;
            });
            return found;
        }

        internal TreeListNode FindNodeByID(int nodeID) { TreeListNode n; return _byId.TryGetValue(nodeID, out n) ? n : null; }

        private static void ForEach(TreeListNodes nodes, Action<TreeListNode> action)
        {
            foreach (TreeListNode n in nodes) { action(n); ForEach(n.Nodes, action); }
        }

        internal void NodesIterator_DoOperation(Nodes.Operations.TreeListOperation operation) { DoOperation(Nodes, operation); }

        internal static bool DoOperation(TreeListNodes nodes, Nodes.Operations.TreeListOperation operation)
        {
            foreach (TreeListNode n in nodes) {
                if (!operation.CanContinueIteration(n)) return false;
                operation.Execute(n);
                if (operation.NeedsVisitChildren(n) && !DoOperation(n.Nodes, operation)) return false;
            }
            return true;
        }

        public TreeListNodesIterator NodesIterator { get { return new TreeListNodesIterator(this); } }

        public void DeleteNode(TreeListNode node)
        {
            if (node == null || node.Owner == null) return;
            CloseEditor();
            bool hadFocus = _focusedNode == node || (_focusedNode != null && _focusedNode.HasAsParent(node));
            TreeListNode next = hadFocus ? (node.NextNode ?? node.PrevNode ?? node.ParentNode) : null;
            ForEach(node.Nodes, n => { _byId.Remove(n.Id); Selection.Drop(n); });
            _byId.Remove(node.Id);
            Selection.Drop(node);
            // In this stub only the node leaves the tree. In bound mode DevExpress also removes
            // the node's record from the data source.
            node.Owner.RemoveNode(node);
            if (hadFocus) { _focusedNode = null; SetFocusedNode(next); }
            if (NodeChanged != null) NodeChanged(this, new NodeChangedEventArgs(node, NodeChangeTypeEnum.Remove));
            OnNodesChanged();
        }

        public void ClearNodes() { ClearNodes(Nodes); }

        internal void ClearNodes(TreeListNodes nodes)
        {
            CloseEditor();
            ForEach(nodes, n => { _byId.Remove(n.Id); Selection.Drop(n); if (n == _focusedNode) _focusedNode = null; });
            nodes.ClearNodes();
            if (_focusedNode == null) Selection.SetQuiet(null);
            OnNodesChanged();
        }

        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode) { MoveNode(sourceNode, destinationNode, false); }

        /// <summary>
        /// This stub ignores modifySource, so a bound record's parent field is left unchanged, and
        /// the next RefreshDataSource puts the node back under its old parent. DevExpress, when
        /// modifySource is true, writes the new parent's key into the moved record.
        /// </summary>
        public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode, bool modifySource)
        {
            if (sourceNode == null || sourceNode == destinationNode || (destinationNode != null && destinationNode.HasAsParent(sourceNode))) return;
            sourceNode.Owner.RemoveNode(sourceNode);
            (destinationNode == null ? Nodes : destinationNode.Nodes).AddNode(sourceNode);
            OnNodesChanged();
        }

        public void SetNodeIndex(TreeListNode node, int index)
        {
            if (node == null || node.Owner == null) return;
            TreeListNodes owner = node.Owner;
            owner.RemoveNode(node);
            owner.InsertNode(index, node);
            OnNodesChanged();
        }


        /// <summary>Sets a node's check state, its children's too when recursive checking is on, and the parents' from their children.</summary>
        public void SetNodeCheckState(TreeListNode node, CheckState state) { SetNodeCheckState(node, state, OptionsBehavior.AllowRecursiveNodeChecking); }

        public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
        {
            node.CheckState = state;
            if (recursive) {
                ForEach(node.Nodes, n => n.CheckState = state);
                for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) {
                    bool all = true, none = true;
                    foreach (TreeListNode c in p.Nodes) { if (c.CheckState != CheckState.Checked) all = false; if (c.CheckState != CheckState.Unchecked) none = false; }
                    p.CheckState = all ? CheckState.Checked : none ? CheckState.Unchecked : CheckState.Indeterminate;
                }
            }
            _grid.Invalidate();
        }

        public void CheckAll() { ForEach(Nodes, n => n.CheckState = CheckState.Checked); }
        public void UncheckAll() { ForEach(Nodes, n => n.CheckState = CheckState.Unchecked); }

        public void ExpandAll() { BeginUpdate(); try { ForEach(Nodes, n => n.Expanded = true); } finally { EndUpdate(); } }
        public void CollapseAll() { BeginUpdate(); try { ForEach(Nodes, n => n.Expanded = false); } finally { EndUpdate(); } }

        internal void OnNodeExpandedChanged(TreeListNode node)
        {
            OnNodesChanged();
            if (node.Expanded) { if (AfterExpand != null) AfterExpand(this, new NodeEventArgs(node)); }
            else if (AfterCollapse != null) AfterCollapse(this, new NodeEventArgs(node));
        }

        public void BeginUpdate() { _updateLock++; }
        public void EndUpdate() { if (_updateLock > 0 && --_updateLock == 0) OnNodesChanged(); }
        public void BeginUnboundLoad() { BeginUpdate(); }
        public void EndUnboundLoad() { EndUpdate(); }
        public void BeginSort() { BeginUpdate(); }
        public void EndSort() { EndUpdate(); }
        public void BeginInit() { BeginUpdate(); }
        public void EndInit() { EndUpdate(); }
        internal void LayoutChanged() { OnColumnsChanged(); }
        public void FilterNodes() { OnNodesChanged(); }
        /// <summary>
        /// This stub's ForceInitialize has an empty body. DevExpress completes the control's
        /// initialization at once, without waiting for its handle to be created.
        /// </summary>
        internal void ForceInitialize() { }

        // ---- values ----

        internal TreeListColumn ResolveColumn(object columnId)
        {
            TreeListColumn c = columnId as TreeListColumn;
            if (c != null) return c;
            if (columnId is int) { int i = (int)columnId; return i >= 0 && i < Columns.Count ? Columns[i] : null; }
            string name = columnId as string;
            if (name != null) return Columns[name] ?? Columns.ColumnByName(name) ?? new TreeListColumn { FieldName = name };
            return null;
        }

        private PropertyDescriptor RecordProperty(TreeListNode node, TreeListColumn column)
        {
            if (node.Record == null || string.IsNullOrEmpty(column.FieldName)) return null;
            return TypeDescriptor.GetProperties(node.Record).Find(column.FieldName, true);
        }

        internal object GetNodeValue(TreeListNode node, TreeListColumn column)
        {
            if (node == null || column == null) return null;
            if (node.Values != null) {
                int i = column.TreeList == this ? Columns.IndexOf(column) : -1;
                return i >= 0 && i < node.Values.Length ? node.Values[i] : null;
            }
            if (node.Record != null && IsVirtualMode && VirtualTreeGetCellValue != null) {
                VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(node.Record, column);
                VirtualTreeGetCellValue(this, info);
                return info.CellData;
            }
            PropertyDescriptor pd = RecordProperty(node, column);
            return pd == null ? null : pd.GetValue(node.Record);
        }

        internal void SetNodeValue(TreeListNode node, TreeListColumn column, object value)
        {
            if (node == null || column == null) return;
            if (node.Record != null && IsVirtualMode) {
                VirtualTreeSetCellValueInfo info = new VirtualTreeSetCellValueInfo(GetNodeValue(node, column), value, node.Record, column);
                if (VirtualTreeSetCellValue != null) VirtualTreeSetCellValue(this, info);
                if (info.Cancel) return;
            }
            else if (node.Record != null) {
                PropertyDescriptor pd = RecordProperty(node, column);
                if (pd == null || pd.IsReadOnly) return;
                try { pd.SetValue(node.Record, value == null || pd.PropertyType.IsInstanceOfType(value) ? value : Convert.ChangeType(value, Nullable.GetUnderlyingType(pd.PropertyType) ?? pd.PropertyType)); }
                catch (Exception) { return; }
            }
            else {
                int i = Columns.IndexOf(column);
                if (i < 0) return;
                if (node.Values == null) node.Values = new object[Columns.Count];
                if (node.Values.Length <= i) { object[] v = new object[Columns.Count]; Array.Copy(node.Values, v, node.Values.Length); node.Values = v; }
                node.Values[i] = value;
            }
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(node, column, value));
            InvalidateNode(node);
        }

        internal string GetNodeDisplayText(TreeListNode node, TreeListColumn column)
        {
            object value = GetNodeValue(node, column);
            RepositoryItem item = GetRepositoryItem(node, column);
            if (item is RepositoryItemCheckEdit) return string.Empty;
            if (item != null) return item.GetDisplayText(value);
            return column.Format.GetDisplayText(value);
        }


        private RepositoryItem GetRepositoryItem(TreeListNode node, TreeListColumn column)
        {
            if (column == null) return null;
            RepositoryItem item = column.ColumnEdit;
            if (CustomNodeCellEdit != null && node != null) {
                GetCustomNodeCellEditEventArgs e = new GetCustomNodeCellEditEventArgs(node, column, item);
                CustomNodeCellEdit(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }

        // ---- view ----

        private TreeListColumn ColumnAt(int index) { return index >= 0 && index < _columns.Count ? _columns[index] : null; }

        internal void OnColumnsChanged()
        {
            if (_syncing) return;
            CloseEditor();
            _columns.Clear();
            _columns.AddRange(VisibleColumns);
            _syncing = true;
            try {
                _grid.Columns.Clear();
                foreach (TreeListColumn c in _columns) {
                    DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                    col.Name = c.Name ?? c.FieldName;
                    col.HeaderText = c.OptionsColumn.ShowCaption ? c.Caption : string.Empty;
                    col.Width = Math.Max(c.MinWidth, c.Width);
                    col.MinimumWidth = Math.Max(2, c.MinWidth);
                    col.SortMode = DataGridViewColumnSortMode.Programmatic;
                    col.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth ? DataGridViewTriState.True : DataGridViewTriState.False;
                    col.ToolTipText = c.ToolTip;
                    _grid.Columns.Add(col);
                }
                if (OptionsView.AutoWidth && _columns.Count > 0) {
                    _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                    for (int i = 0; i < _columns.Count; i++) {
                        _grid.Columns[i].FillWeight = Math.Max(1, _columns[i].Width);
                        if (_columns[i].OptionsColumn.FixedWidth) _grid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                    }
                }
                else _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
                _grid.RowHeadersVisible = OptionsView.ShowIndicator;
                _grid.ColumnHeadersVisible = OptionsView.ShowColumns;
                _grid.MultiSelect = OptionsSelection.MultiSelect;
                _grid.CellBorderStyle = OptionsView.ShowHorzLines && OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.Single
                    : OptionsView.ShowHorzLines ? DataGridViewCellBorderStyle.SingleHorizontal : OptionsView.ShowVertLines ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            }
            finally { _syncing = false; }
            OnNodesChanged();
        }

        /// <summary>Lays the expanded, visible nodes out as rows: sorted, filtered by FilterNode.</summary>
        internal void OnNodesChanged()
        {
            if (_updateLock > 0 || _syncing) return;
            CloseEditor();
            List<TreeListColumn> sorted = new List<TreeListColumn>();
            foreach (TreeListColumn c in Columns) if (c.SortOrder != SortOrder.None) sorted.Add(c);
            sorted.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
            if (sorted.Count > 0) SortNodes(Nodes, sorted);
            if (FilterNode != null && OptionsBehavior.EnableFiltering)
                ForEach(Nodes, n => { FilterNodeEventArgs e = new FilterNodeEventArgs(n); FilterNode(this, e); });
            _rows.Clear();
            AddRows(Nodes);
            _syncing = true;
            try {
                _grid.RowCount = _rows.Count;
                _grid.Invalidate();
            }
            finally { _syncing = false; }
            ShowFocus();
        }

        private void SortNodes(TreeListNodes nodes, List<TreeListColumn> sorted)
        {
            nodes.Sort((a, b) => {
                foreach (TreeListColumn c in sorted) {
                    object v1 = GetNodeValue(a, c), v2 = GetNodeValue(b, c);
                    int r;
                    if (CompareNodeValues != null) {
                        CompareNodeValuesEventArgs e = new CompareNodeValuesEventArgs(a, b, v1, v2, c, c.SortOrder);
                        e.Result = XtraGrid.Views.Base.ColumnView.CompareValues(v1, v2);
                        CompareNodeValues(this, e);
                        r = e.Result;
                    }
                    else r = XtraGrid.Views.Base.ColumnView.CompareValues(v1, v2);
                    if (c.SortOrder == SortOrder.Descending) r = -r;
                    if (r != 0) return r;
                }
                return 0;
            });
            foreach (TreeListNode n in nodes) SortNodes(n.Nodes, sorted);
        }

        private void AddRows(TreeListNodes nodes)
        {
            foreach (TreeListNode n in nodes) {
                if (!n.Visible) continue;
                _rows.Add(n);
                if (n.Expanded) AddRows(n.Nodes);
            }
        }

        private void ShowFocus()
        {
            int row = _focusedNode == null ? -1 : _rows.IndexOf(_focusedNode);
            if (row < 0 || _grid.ColumnCount == 0) {
                if (_focusedNode == null && _grid.RowCount > 0) { _syncing = true; try { _grid.ClearSelection(); } finally { _syncing = false; } }
                return;
            }
            int col = Math.Max(0, _columns.IndexOf(_focusedColumn));
            _syncing = true;
            try {
                if (_grid.CurrentCell == null || _grid.CurrentCell.RowIndex != row || _grid.CurrentCell.ColumnIndex != col)
                    _grid.CurrentCell = _grid.Rows[row].Cells[col];
                _grid.ClearSelection();
                foreach (TreeListNode n in Selection) { int i = _rows.IndexOf(n); if (i >= 0) _grid.Rows[i].Selected = true; }
                if (!_grid.Rows[row].Selected) _grid.Rows[row].Selected = true;
            }
            catch (InvalidOperationException) { }
            finally { _syncing = false; }
        }

        internal void OnSelectionChanged()
        {
            ShowFocus();
            if (SelectionChanged != null) SelectionChanged(this, EventArgs.Empty);
        }

        internal TreeListNode GetNodeByVisibleIndex(int visibleIndex) { return visibleIndex >= 0 && visibleIndex < _rows.Count ? _rows[visibleIndex] : null; }
        public int GetVisibleIndexByNode(TreeListNode node) { return _rows.IndexOf(node); }

        public void MakeNodeVisible(TreeListNode node)
        {
            if (node == null) return;
            for (TreeListNode p = node.ParentNode; p != null; p = p.ParentNode) p.Expanded = true;
            int i = _rows.IndexOf(node);
            if (i >= 0 && !_grid.Rows[i].Displayed) { try { _grid.FirstDisplayedScrollingRowIndex = i; } catch (InvalidOperationException) { } }
        }

        public void InvalidateNode(TreeListNode node)
        {
            int i = _rows.IndexOf(node);
            if (i >= 0 && i < _grid.RowCount) _grid.InvalidateRow(i);
        }

        public void InvalidateNodes() { _grid.Invalidate(); }
        public void RefreshNode(TreeListNode node) { InvalidateNode(node); }
        public override void Refresh() { OnNodesChanged(); base.Refresh(); }

        internal int DisplayedRowCount { get { return _grid.DisplayedRowCount(false); } }

        internal ViewInfo.RowInfo GetRowInfo(TreeListNode node)
        {
            int row = _rows.IndexOf(node);
            List<ViewInfo.CellInfo> cells = new List<ViewInfo.CellInfo>();
            if (row < 0 || row >= _grid.RowCount) return new ViewInfo.RowInfo(node, cells, Rectangle.Empty);
            for (int i = 0; i < _columns.Count; i++) {
                RepositoryItem item = GetRepositoryItem(node, _columns[i]) ?? new RepositoryItemTextEdit();
                Rectangle r = _grid.GetCellDisplayRectangle(i, row, false);
                XtraEditors.ViewInfo.BaseEditViewInfo info = item.CreateViewInfo();
                info.Bounds = r;
                info.EditValue = GetNodeValue(node, _columns[i]);
                cells.Add(new ViewInfo.CellInfo(_columns[i], info, r));
            }
            return new ViewInfo.RowInfo(node, cells, _grid.GetRowDisplayRectangle(row, false));
        }

        public TreeListHitInfo CalcHitInfo(Point pt)
        {
            TreeListHitInfo hit = new TreeListHitInfo();
            hit.MousePoint = pt;
            DataGridView.HitTestInfo h = _grid.HitTest(pt.X, pt.Y);
            hit.Column = ColumnAt(h.ColumnIndex);
            if (h.Type == DataGridViewHitTestType.Cell || h.Type == DataGridViewHitTestType.RowHeader) {
                hit.Node = GetNodeByVisibleIndex(h.RowIndex);
                hit.HitInfoType = h.Type == DataGridViewHitTestType.RowHeader ? HitInfoType.RowIndicator : HitInfoType.Cell;
                if (h.Type == DataGridViewHitTestType.Cell && h.ColumnIndex == 0 && hit.Node != null) {
                    int x = pt.X - h.ColumnX - IndentOf(hit.Node);
                    if (x >= 0 && x < LevelWidth) hit.HitInfoType = HitInfoType.Button;
                    else if (OptionsView.ShowCheckBoxes && x >= LevelWidth && x < LevelWidth + 16) hit.HitInfoType = HitInfoType.NodeCheckBox;
                }
            }
            else if (h.Type == DataGridViewHitTestType.ColumnHeader) hit.HitInfoType = HitInfoType.Column;
            else hit.HitInfoType = HitInfoType.Empty;
            return hit;
        }

        private int IndentOf(TreeListNode node) { return (node.Level + (OptionsView.ShowRoot ? 0 : -1)) * LevelWidth; }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            TreeListNode n = GetNodeByVisibleIndex(e.RowIndex);
            e.Value = c == null || n == null ? null : GetNodeDisplayText(n, c);
        }

        private AppearanceObject CellAppearance(TreeListNode node, TreeListColumn c)
        {
            AppearanceObject a = new AppearanceObject();
            a.Assign(Appearance.Row);
            if (!c.AppearanceCell.BackColor.IsEmpty) a.BackColor = c.AppearanceCell.BackColor;
            if (!c.AppearanceCell.ForeColor.IsEmpty) a.ForeColor = c.AppearanceCell.ForeColor;
            if (c.AppearanceCell.Options.UseFont) { a.Font = c.AppearanceCell.Font; a.Options.UseFont = true; }
            a.TextOptions.HAlignment = c.AppearanceCell.TextOptions.HAlignment;
            if (NodeCellStyle != null) NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(node, c, a));
            return a;
        }

        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            TreeListNode n = GetNodeByVisibleIndex(e.RowIndex);
            if (c == null || n == null) return;
            AppearanceObject a = CellAppearance(n, c);
            if (!a.BackColor.IsEmpty) e.CellStyle.BackColor = a.BackColor;
            if (!a.ForeColor.IsEmpty) { e.CellStyle.ForeColor = a.ForeColor; }
            if (a.Options.UseFont) e.CellStyle.Font = a.Font;
            if (!OptionsSelection.EnableAppearanceFocusedRow && !OptionsSelection.EnableAppearanceFocusedCell) {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor.IsEmpty ? SystemColors.Window : e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor.IsEmpty ? SystemColors.WindowText : e.CellStyle.ForeColor;
            }
        }

        /// <summary>Draws a cell: the first column with indent, expand button, check box and state image; check and progress editors; CustomDrawNodeCell.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            TreeListNode n = GetNodeByVisibleIndex(e.RowIndex);
            if (c == null || n == null) return;
            Graphics g = e.Graphics;
            Rectangle r = e.CellBounds;
            bool selected = (e.State & DataGridViewElementStates.Selected) != 0 && (OptionsSelection.EnableAppearanceFocusedRow || OptionsSelection.EnableAppearanceFocusedCell);
            AppearanceObject a = CellAppearance(n, c);
            Color back = selected ? e.CellStyle.SelectionBackColor : (a.BackColor.IsEmpty ? e.CellStyle.BackColor : a.BackColor);
            using (SolidBrush b = new SolidBrush(back)) g.FillRectangle(b, r);
            e.Paint(r, DataGridViewPaintParts.Border);

            Rectangle content = r;
            if (e.ColumnIndex == 0) {
                int indent = IndentOf(n);
                if (OptionsView.ShowButtons && (n.Nodes.Count > 0) && (OptionsView.ShowRoot || n.Level > 0)) {
                    Rectangle box = new Rectangle(r.X + indent + 4, r.Y + (r.Height - 9) / 2, 9, 9);
                    g.FillRectangle(SystemBrushes.Window, box);
                    g.DrawRectangle(SystemPens.ControlDark, box);
                    g.DrawLine(SystemPens.ControlText, box.X + 2, box.Y + 4, box.Right - 2, box.Y + 4);
                    if (!n.Expanded) g.DrawLine(SystemPens.ControlText, box.X + 4, box.Y + 2, box.X + 4, box.Bottom - 2);
                }
                int x = r.X + indent + LevelWidth;
                if (OptionsView.ShowCheckBoxes) {
                    ButtonState bs = n.CheckState == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                    Rectangle cb = new Rectangle(x, r.Y + (r.Height - 13) / 2, 13, 13);
                    if (n.CheckState == CheckState.Indeterminate) { ControlPaint.DrawCheckBox(g, cb, ButtonState.Checked | ButtonState.Inactive | ButtonState.Flat); }
                    else ControlPaint.DrawCheckBox(g, cb, bs | ButtonState.Flat);
                    x += 16;
                }
                Image state = StateImage(n);
                if (state != null) { g.DrawImage(state, x, r.Y + (r.Height - 16) / 2, 16, 16); x += 18; }
                content = new Rectangle(x, r.Y, Math.Max(0, r.Right - x), r.Height);
            }

            RepositoryItem item = GetRepositoryItem(n, c);
            object value = GetNodeValue(n, c);
            string text = Convert.ToString(e.FormattedValue);
            XtraEditors.ViewInfo.BaseEditViewInfo info = item != null ? item.CreateViewInfo() : new XtraEditors.ViewInfo.TextEditViewInfo(null);
            info.EditValue = value;
            info.DisplayText = text;
            info.Bounds = content;
            if (CustomDrawNodeCell != null) {
                CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(new Utils.Drawing.GraphicsCache(g), content, a, n, c, value, text, info);
                Color before = a.BackColor;
                CustomDrawNodeCell(this, args);
                if (args.Handled) { e.Handled = true; return; }
                text = args.CellText;
                // The default drawing that follows uses the appearance the handler left: its back colour fills the cell.
                if (a.BackColor != before) { using (SolidBrush b = new SolidBrush(a.BackColor)) g.FillRectangle(b, content); e.Paint(r, DataGridViewPaintParts.Border); }
            }

            if (item is RepositoryItemCheckEdit) {
                CheckState cs = ((RepositoryItemCheckEdit)item).GetCheckState(value);
                Rectangle box = new Rectangle(content.X + (content.Width - 13) / 2, content.Y + (content.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(g, box, (cs == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal) | ButtonState.Flat | (item.ReadOnly || c.OptionsColumn.ReadOnly ? ButtonState.Inactive : 0));
            }
            else if (item is RepositoryItemProgressBar) {
                RepositoryItemProgressBar p = (RepositoryItemProgressBar)item;
                double v = value == null || value is DBNull ? 0 : Convert.ToDouble(value);
                double f = p.Maximum > p.Minimum ? Math.Max(0, Math.Min(1, (v - p.Minimum) / (p.Maximum - p.Minimum))) : 0;
                g.DrawRectangle(SystemPens.ControlDark, content.X + 2, content.Y + 3, content.Width - 5, content.Height - 7);
                using (SolidBrush b = new SolidBrush(p.StartColor.IsEmpty ? Color.SteelBlue : p.StartColor))
                    g.FillRectangle(b, content.X + 2, content.Y + 3, (int)((content.Width - 5) * f), content.Height - 7);
                if (!string.IsNullOrEmpty(text)) TextRenderer.DrawText(g, text, e.CellStyle.Font, content, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else {
                Color fore = selected ? e.CellStyle.SelectionForeColor : (a.ForeColor.IsEmpty ? e.CellStyle.ForeColor : a.ForeColor);
                using (SolidBrush b = new SolidBrush(fore))
                using (StringFormat sf = a.TextOptions.GetStringFormat())
                    g.DrawString(text, a.Options.UseFont ? a.Font : e.CellStyle.Font, b, new Rectangle(content.X + 2, content.Y, Math.Max(0, content.Width - 4), content.Height), sf);
            }
            e.Handled = true;
        }

        private Image StateImage(TreeListNode n)
        {
            int index = n.StateImageIndex;
            if (GetStateImage != null) { GetStateImageEventArgs e = new GetStateImageEventArgs(n, index); GetStateImage(this, e); index = e.NodeImageIndex; }
            if (index < 0) return null;
            ImageList il = StateImageList as ImageList;
            if (il != null && index < il.Images.Count) return il.Images[index];
            return null;
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing || _grid.CurrentCell == null) return;
            _syncing = true;
            try { _focusedColumn = ColumnAt(_grid.CurrentCell.ColumnIndex); }
            finally { _syncing = false; }
            TreeListNode n = GetNodeByVisibleIndex(_grid.CurrentCell.RowIndex);
            if (n != _focusedNode) {
                _syncing = true;
                try { SetFocusedNode(n); } finally { _syncing = false; }
            }
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0 || e.Button != MouseButtons.Left) return;
            TreeListNode n = GetNodeByVisibleIndex(e.RowIndex);
            if (n == null) return;
            if (e.ColumnIndex == 0) {
                int x = e.X - IndentOf(n);
                if (x >= 0 && x < LevelWidth && n.Nodes.Count > 0) { n.Expanded = !n.Expanded; return; }
                if (OptionsView.ShowCheckBoxes && x >= LevelWidth && x < LevelWidth + 16) { ToggleCheck(n); return; }
            }
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            RepositoryItem item = GetRepositoryItem(n, c);
            if (item is RepositoryItemCheckEdit || (OptionsBehavior.ImmediateEditor && item is RepositoryItemPopupBase) || OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown || OptionsBehavior.EditorShowMode == EditorShowMode.Click)
                ShowEditor(n, c);
        }

        private void OnCellMouseDoubleClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            TreeListNode n = GetNodeByVisibleIndex(e.RowIndex);
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            if (n == null) return;
            if (CanEdit(n, c) && !(GetRepositoryItem(n, c) is RepositoryItemCheckEdit)) ShowEditor(n, c);
            else if (OptionsBehavior.AllowExpandOnDblClick && n.Nodes.Count > 0) n.Expanded = !n.Expanded;
        }

        private void ToggleCheck(TreeListNode n)
        {
            // This stub toggles only between Checked and Unchecked and ignores
            // OptionsBehavior.AllowIndeterminateCheckState. DevExpress, with that option on, also
            // takes a click through the indeterminate state.
            CheckState next = n.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
            CheckNodeEventArgs e = new CheckNodeEventArgs(n, n.CheckState, next);
            if (BeforeCheckNode != null) BeforeCheckNode(this, e);
            if (!e.CanCheck) return;
            SetNodeCheckState(n, e.State);
            if (AfterCheckNode != null) AfterCheckNode(this, new NodeEventArgs(n));
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            TreeListColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !OptionsCustomization.AllowSort || !c.OptionsColumn.AllowSort) return;
            SortOrder order = c.SortOrder == SortOrder.Ascending ? SortOrder.Descending : SortOrder.Ascending;
            BeginUpdate();
            foreach (TreeListColumn other in Columns) if (other != c) other.SortOrder = SortOrder.None;
            c.SortIndex = 0;
            c.SortOrder = order;
            EndUpdate();
            for (int i = 0; i < _columns.Count; i++)
                _grid.Columns[i].HeaderCell.SortGlyphDirection = _columns[i].SortOrder;
        }

        private void OnGridKeyDown(object sender, KeyEventArgs e)
        {
            OnKeyDown(e);
            if (e.Handled || _focusedNode == null) return;
            if (e.KeyCode == Keys.Right && _focusedNode.Nodes.Count > 0 && !_focusedNode.Expanded) { _focusedNode.Expanded = true; e.Handled = true; }
            else if (e.KeyCode == Keys.Left && _focusedNode.Expanded) { _focusedNode.Expanded = false; e.Handled = true; }
            else if (e.KeyCode == Keys.Space && OptionsView.ShowCheckBoxes) { ToggleCheck(_focusedNode); e.Handled = true; }
            else if (e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) { ShowEditor(_focusedNode, _focusedColumn); e.Handled = true; }
        }

        // ---- editing ----

        private bool CanEdit(TreeListNode n, TreeListColumn c)
        {
            return n != null && c != null && OptionsBehavior.Editable && !OptionsBehavior.ReadOnly && c.OptionsColumn.AllowEdit && c.OptionsColumn.AllowFocus;
        }

        public void ShowEditor() { ShowEditor(_focusedNode, _focusedColumn); }
        public void HideEditor() { CloseEditor(false); }
        public void CloseEditor() { CloseEditor(true); }

        private void ShowEditor(TreeListNode n, TreeListColumn c)
        {
            CloseEditor(true);
            if (!CanEdit(n, c)) return;
            if (_focusedNode != n) SetFocusedNode(n);
            if (_focusedColumn != c) FocusedColumn = c;
            CancelEventArgs ce = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, ce);
            if (ce.Cancel) return;
            RepositoryItem item = GetRepositoryItem(n, c);
            if (CustomNodeCellEditForEditing != null) {
                GetCustomNodeCellEditEventArgs e = new GetCustomNodeCellEditEventArgs(n, c, item);
                CustomNodeCellEditForEditing(this, e);
                item = e.RepositoryItem;
            }
            item = item ?? new RepositoryItemTextEdit();
            object value = GetNodeValue(n, c);
            if (item is RepositoryItemCheckEdit) {
                if (item.ReadOnly || c.OptionsColumn.ReadOnly) return;
                CheckEdit check = (CheckEdit)item.CreateEditor(true, value);
                check.IsModified = false;
                _editor = check;
                check.EditValueChanged += (s, ev) => { if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(n, c, check.EditValue)); };
                check.Checked = !check.Checked;
                _editor = null;
                if (check.IsModified) {
                    BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(check.EditValue);
                    if (ValidatingEditor != null) ValidatingEditor(this, ve);
                    if (ve.Valid) SetNodeValue(n, c, ve.Value);
                }
                item.OwnerEdit = null;
                check.Dispose();
                return;
            }
            if (c.OptionsColumn.ReadOnly) item.ReadOnly = item.ReadOnly;
            BaseEdit editor = item.CreateEditor(true, value);
            editor.IsModified = false;
            Rectangle r = _grid.GetCellDisplayRectangle(_columns.IndexOf(c), _rows.IndexOf(n), false);
            if (_columns.IndexOf(c) == 0) { int off = IndentOf(n) + LevelWidth + (OptionsView.ShowCheckBoxes ? 16 : 0); r = new Rectangle(r.X + off, r.Y, Math.Max(20, r.Width - off), r.Height); }
            editor.Bounds = new Rectangle(r.X, r.Y, r.Width, Math.Max(r.Height, editor.Height));
            _editor = editor;
            _editNode = n;
            _editColumn = c;
            editor.EditValueChanged += OnEditorValueChanged;
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += OnEditorLeave;
            _grid.Controls.Add(editor);
            editor.Focus();
            if (ShownEditor != null) ShownEditor(this, EventArgs.Empty);
        }

        private void OnEditorValueChanged(object sender, EventArgs e)
        {
            if (_editor != null && CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(_editNode, _editColumn, _editor.EditValue));
        }

        private void OnEditorKeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter) { CloseEditor(true); _grid.Focus(); e.Handled = true; }
            else if (e.KeyCode == Keys.Escape) { CloseEditor(false); _grid.Focus(); e.Handled = true; }
        }

        private void OnEditorLeave(object sender, EventArgs e)
        {
            PopupBaseEdit popup = _editor as PopupBaseEdit;
            if (popup != null && popup.IsPopupOpen) return;
            // Only the editor that was left: a click on another cell may have opened that cell's editor meanwhile.
            if (IsHandleCreated) BeginInvoke(new MethodInvoker(() => { if (_editor == sender) CloseEditor(true); }));
        }

        public bool PostEditor()
        {
            if (_editor == null || _editNode == null || !_editor.IsModified) return true;
            BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(_editor.EditValue);
            if (ValidatingEditor != null) ValidatingEditor(this, ve);
            if (!ve.Valid) { _editor.ErrorText = ve.ErrorText; return false; }
            _editor.IsModified = false;
            SetNodeValue(_editNode, _editColumn, ve.Value);
            return true;
        }

        private void CloseEditor(bool post)
        {
            if (_editor == null || _editNode == null) return;
            if (post && !PostEditor()) return;
            BaseEdit editor = _editor;
            _editor = null;
            editor.EditValueChanged -= OnEditorValueChanged;
            editor.KeyDown -= OnEditorKeyDown;
            editor.Leave -= OnEditorLeave;
            editor.Properties.OwnerEdit = null;
            _grid.Controls.Remove(editor);
            editor.Dispose();
            InvalidateNode(_editNode);
            _editNode = null;
            if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty);
        }

        internal bool RaiseBeforeDragNode(TreeListNode node)
        {
            BeforeDragNodeEventArgs e = new BeforeDragNodeEventArgs(node);
            if (BeforeDragNode != null) BeforeDragNode(this, e);
            return e.CanDrag;
        }

        internal int RaiseCalcNodeDragImageIndex(TreeListNode node, Point pt, DragEventArgs args)
        {
            CalcNodeDragImageIndexEventArgs e = new CalcNodeDragImageIndexEventArgs(node, pt, args);
            if (CalcNodeDragImageIndex != null) CalcNodeDragImageIndex(this, e);
            return e.ImageIndex;
        }

        public override bool AllowDrop { get { return _grid.AllowDrop; } set { _grid.AllowDrop = value; base.AllowDrop = value; } }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            _grid.Focus();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnColumnsChanged();
        }
    }

    /// <summary>The DataGridView a tree list draws its rows in; its vertical scroll bar is handed to ScrollInfo.</summary>
    internal class TreeGrid : DataGridView
    {
        public ScrollBar VScroll { get { return VerticalScrollBar; } }
    }

    /// <summary>Runs an operation on every node of a tree list.</summary>
    public class TreeListNodesIterator
    {
        private readonly TreeList _treeList;
        internal TreeListNodesIterator(TreeList treeList) { _treeList = treeList; }
        public void DoOperation(Nodes.Operations.TreeListOperation operation) { _treeList.NodesIterator_DoOperation(operation); }
        public void DoLocalOperation(Nodes.Operations.TreeListOperation operation, TreeListNodes nodes) { TreeList.DoOperation(nodes, operation); }
        public void DoOperation(Action<TreeListNode> action)
        {
            foreach (TreeListNode n in _treeList.Nodes) Visit(n, action);
        }
        private static void Visit(TreeListNode n, Action<TreeListNode> action) { action(n); foreach (TreeListNode c in n.Nodes) Visit(c, action); }
    }
}
