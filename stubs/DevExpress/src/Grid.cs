// Stand-in for DevExpress.XtraGrid (outside code no registry serves), written from the calls in Teltetia.Gui.
// A GridControl shows its main GridView through a Windows Forms DataGridView in virtual mode: the rows of the
// data source (or unbound column data), sorted and filtered as the view's columns and events say, with the
// cell events raised; a cell is edited in place by the editor of its repository item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

namespace DevExpress.XtraGrid
{
    /// <summary>
    /// A GridControl keeps a data source and hands it to its main view. On every refresh the view
    /// rebuilds its row handles as list indexes, filtered by CustomRowFilter and stably sorted by
    /// the columns whose SortOrder is set. A GridView shows those rows through a DataGridView in
    /// virtual mode, whose cells ask the view for their display text. Cell values are read from and
    /// written to the row's property descriptor, or go through CustomUnboundColumnData when the
    /// column has none, and CellValueChanged follows a write. The view's focused row and column and
    /// the DataGridView's current cell follow each other, with a flag that stops each change from
    /// echoing back. An edit lays the repository item's editor over the cell and posts its value
    /// through ValidatingEditor, while a check box is toggled at once.
    /// </summary>
    public enum ColumnSortMode { Default, Value, DisplayText, Custom }
    public enum ColumnFilterMode { Value, DisplayText }

    public class GridSummaryItem
    {
        public GridSummaryItem() { }
        public GridSummaryItem(SummaryItemType type, string fieldName, string displayFormat) { SummaryType = type; FieldName = fieldName; DisplayFormat = displayFormat; }
        public SummaryItemType SummaryType { get; set; } = SummaryItemType.None;
        public string FieldName { get; set; }
        public string DisplayFormat { get; set; }
        public object Tag { get; set; }
    }

    public class GridColumnSummaryItem : GridSummaryItem
    {
        public GridColumnSummaryItem() { }
        public GridColumnSummaryItem(SummaryItemType type) { SummaryType = type; }
        public GridColumnSummaryItem(SummaryItemType type, string fieldName, string displayFormat) : base(type, fieldName, displayFormat) { }
    }

    public class ViewCollection : Collection<BaseView>
    {
        public void AddRange(BaseView[] views) { foreach (BaseView v in views) Add(v); }
    }

    /// <summary>Shows the rows of its data source through its main view.</summary>
    public class GridControl : BaseControl, ISupportInitialize
    {
        private BaseView _mainView;
        private object _dataSource;
        private string _dataMember;

        public GridControl()
        {
            Size = new Size(400, 200);
        }

        internal event EventHandler DataSourceChanged;

        public ViewCollection ViewCollection { get; } = new ViewCollection();
        public ViewCollection Views { get { return ViewCollection; } }
        public RepositoryItemCollection RepositoryItems { get; } = new RepositoryItemCollection();
        /// <summary>
        /// Setting FocusedView does nothing in this stub, and the getter always gives the main
        /// view; in DevExpress, setting FocusedView moves focus to the given view.
        /// </summary>
        public BaseView FocusedView { get { return _mainView; } set { } }
        public BaseView DefaultView { get { return _mainView; } }

        public BaseView MainView
        {
            get { return _mainView; }
            set {
                if (_mainView == value) return;
                if (_mainView != null) _mainView.Detach();
                _mainView = value;
                if (_mainView != null) {
                    if (!ViewCollection.Contains(_mainView)) ViewCollection.Add(_mainView);
                    _mainView.Attach(this);
                }
            }
        }

        [AttributeProvider(typeof(IListSource))]
        public object DataSource
        {
            get { return _dataSource; }
            set {
                if (_dataSource is IBindingList) ((IBindingList)_dataSource).ListChanged -= OnListChanged;
                if (_dataSource is BindingSource) ((BindingSource)_dataSource).ListChanged -= OnListChanged;
                _dataSource = value;
                IBindingList bl = List as IBindingList;
                if (_dataSource is BindingSource) ((BindingSource)_dataSource).ListChanged += OnListChanged;
                else if (bl != null) bl.ListChanged += OnListChanged;
                if (_mainView != null) _mainView.OnDataSourceChanged();
                if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty);
            }
        }

        public string DataMember
        {
            get { return _dataMember; }
            set { _dataMember = value; if (_mainView != null) _mainView.OnDataSourceChanged(); }
        }

        /// <summary>The list the data source gives.</summary>
        internal IList List
        {
            get { return _dataSource == null ? null : ListBindingHelper.GetList(_dataSource, _dataMember) as IList; }
        }

        private void OnListChanged(object sender, ListChangedEventArgs e)
        {
            if (_mainView == null) return;
            if (InvokeRequired) BeginInvoke(new MethodInvoker(_mainView.RefreshData));
            // A row's property set while a cell is edited (by a handler of the edit) leaves the editor open; the rows are only drawn again.
            else if (e.ListChangedType == ListChangedType.ItemChanged && _mainView is ColumnView && ((ColumnView)_mainView).IsEditing) _mainView.Invalidate();
            else _mainView.RefreshData();
        }

        public void RefreshDataSource() { if (_mainView != null) _mainView.RefreshData(); }
        /// <summary>
        /// This stub does nothing here; in DevExpress, ForceInitialize makes the grid finish its
        /// initialization at once, so its views and data are ready before the control is shown.
        /// </summary>
        internal void ForceInitialize() { }
        public void BeginUpdate() { if (_mainView != null) _mainView.BeginUpdate(); }
        public void EndUpdate() { if (_mainView != null) _mainView.EndUpdate(); }
        public void BeginInit() { }
        public void EndInit() { if (_mainView != null) _mainView.OnDataSourceChanged(); }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_mainView != null && _mainView.HostControl != null) _mainView.HostControl.Focus();
        }

        // The rows are read as the grid is first shown, so rows added to a plain list before then show.
        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            RefreshDataSource();
        }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    public enum FilterPopupMode { Default, List, CheckedList, DateSmart, Date, DateAlt }

    public class OptionsColumn
    {
        public bool AllowEdit { get; set; } = true;
        public bool ReadOnly { get; set; }
        public bool AllowFocus { get; set; } = true;
        public DefaultBoolean AllowSort { get; set; }
        public bool AllowMove { get; set; } = true;
        public bool AllowSize { get; set; } = true;
        public DefaultBoolean AllowGroup { get; set; }
        public bool FixedWidth { get; set; }
        public bool ShowInCustomizationForm { get; set; } = true;
        public bool AllowMoveToCustomizationForm { get; set; } = true;
        public bool TabStop { get; set; } = true;
    }

    public class OptionsColumnFilter
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowAutoFilter { get; set; } = true;
        public FilterPopupMode FilterPopupMode { get; set; }
    }

    public class GridColumn : Component
    {
        private bool _visible;
        private int _visibleIndex = -1;
        private int _width = 75;
        private ColumnSortOrder _sortOrder;
        private string _caption;

        public GridColumn() { }

        public string Name { get; set; }
        public string FieldName { get; set; } = string.Empty;
        public string FieldNameSortGroup { get; set; }
        public string Caption { get { return _caption ?? FieldName; } set { _caption = value; Changed(); } }
        internal string CustomizationCaption { get; set; }
        public string ToolTip { get; set; }
        public object Tag { get; set; }
        public RepositoryItem ColumnEdit { get; set; }
        public OptionsColumn OptionsColumn { get; } = new OptionsColumn();
        public OptionsColumnFilter OptionsFilter { get; } = new OptionsColumnFilter();
        public AppearanceObject AppearanceCell { get; } = new AppearanceObject();
        public AppearanceObject AppearanceHeader { get; } = new AppearanceObject();
        public FormatInfo DisplayFormat { get; } = new FormatInfo();
        public UnboundColumnType UnboundType { get; set; }
        public ColumnSortMode SortMode { get; set; }
        public ColumnFilterMode FilterMode { get; set; }
        internal int SortIndex { get; set; } = -1;
        /// <summary>
        /// This stub stores GroupIndex but never reads it, so rows are never grouped; in
        /// DevExpress, a column with a GroupIndex of zero or more groups the view's rows by that
        /// column.
        /// </summary>
        public int GroupIndex { get; set; } = -1;
        public int MinWidth { get; set; } = 20;
        public int MaxWidth { get; set; }
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public GridColumnSummaryItem SummaryItem { get; } = new GridColumnSummaryItem();
        public GridColumnSummaryItemCollection Summary { get; } = new GridColumnSummaryItemCollection();
        public ColumnView View { get; internal set; }
        public int AbsoluteIndex { get { return View == null ? -1 : View.Columns.IndexOf(this); } }

        public bool Visible
        {
            get { return _visible; }
            set {
                if (_visible == value) return;
                _visible = value;
                if (value && _visibleIndex < 0 && View != null) _visibleIndex = View.VisibleColumnCount;
                if (!value) _visibleIndex = -1;
                Changed();
            }
        }

        public int VisibleIndex
        {
            get { return _visibleIndex; }
            set { _visibleIndex = value; _visible = value >= 0; Changed(); }
        }

        public int Width { get { return _width; } set { _width = value; Changed(); } }
        internal void SetWidthFromView(int width) { _width = width; }

        public ColumnSortOrder SortOrder
        {
            get { return _sortOrder; }
            set {
                _sortOrder = value;
                if (value == ColumnSortOrder.None) SortIndex = -1;
                else if (SortIndex < 0) SortIndex = View == null ? 0 : View.SortedColumns.Count;
                if (View != null) View.RefreshData();
            }
        }

        public void BestFit() { if (View != null) View.BestFitColumn(this); }

        private void Changed() { if (View != null) View.OnColumnsChanged(); }

        public override string ToString() { return Caption; }
    }

    public class GridColumnSummaryItemCollection : Collection<GridSummaryItem>
    {
        public void AddRange(GridSummaryItem[] items) { foreach (GridSummaryItem i in items) Add(i); }
    }

    public class GridColumnCollection : Collection<GridColumn>
    {
        private readonly ColumnView _view;

        internal GridColumnCollection(ColumnView view) { _view = view; }

        public GridColumn this[string fieldName]
        {
            get {
                foreach (GridColumn c in this) if (c.FieldName == fieldName) return c;
                return null;
            }
        }

        internal GridColumn ColumnByFieldName(string fieldName) { return this[fieldName]; }
        internal GridColumn ColumnByName(string name) { foreach (GridColumn c in this) if (c.Name == name) return c; return null; }
        public void AddRange(GridColumn[] columns) { foreach (GridColumn c in columns) Add(c); }
        internal GridColumn AddField(string fieldName) { GridColumn c = new GridColumn(); c.FieldName = fieldName; Add(c); return c; }
        internal GridColumn AddVisible(string fieldName) { GridColumn c = AddField(fieldName); c.Visible = true; return c; }
        internal GridColumn AddVisible(string fieldName, string caption) { GridColumn c = AddVisible(fieldName); c.Caption = caption; return c; }

        protected override void InsertItem(int index, GridColumn item)
        {
            base.InsertItem(index, item);
            item.View = _view;
            _view.OnColumnsChanged();
        }

        protected override void RemoveItem(int index)
        {
            this[index].View = null;
            base.RemoveItem(index);
            _view.OnColumnsChanged();
        }

        protected override void ClearItems()
        {
            foreach (GridColumn c in this) c.View = null;
            base.ClearItems();
            _view.OnColumnsChanged();
        }
    }

    public class GridColumnSortInfo
    {
        public GridColumnSortInfo(GridColumn column, ColumnSortOrder sortOrder) { Column = column; SortOrder = sortOrder; }
        public GridColumn Column { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
    }

    public class GridColumnSortInfoCollection : Collection<GridColumnSortInfo>
    {
        private readonly ColumnView _view;
        internal GridColumnSortInfoCollection(ColumnView view) { _view = view; }
        public void AddRange(GridColumnSortInfo[] infos)
        {
            foreach (GridColumnSortInfo i in infos) Add(i);
        }
        protected override void InsertItem(int index, GridColumnSortInfo item)
        {
            base.InsertItem(index, item);
            item.Column.SortIndex = index;
            item.Column.SortOrder = item.SortOrder;
        }
        protected override void ClearItems()
        {
            foreach (GridColumnSortInfo i in this) { i.Column.SortIndex = -1; i.Column.SortOrder = ColumnSortOrder.None; }
            base.ClearItems();
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public enum ShowButtonModeEnum { Default, ShowAlways, ShowForFocusedRow, ShowForFocusedCell, ShowOnlyInEditor, OnlyInEditor = ShowOnlyInEditor }
    public enum ShowFilterPanelMode { Default, ShowAlways, Never }

    public class CellValueChangedEventArgs : EventArgs
    {
        public CellValueChangedEventArgs(int rowHandle, GridColumn column, object value) { RowHandle = rowHandle; Column = column; Value = value; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
    }
    public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

    public class CustomColumnDataEventArgs : EventArgs
    {
        public CustomColumnDataEventArgs(GridColumn column, int listSourceRowIndex, object row, object value, bool isGetAction)
        {
            Column = column; ListSourceRowIndex = listSourceRowIndex; Row = row; Value = value; IsGetData = isGetAction;
        }
        public GridColumn Column { get; private set; }
        public int ListSourceRowIndex { get; private set; }
        public object Row { get; private set; }
        public object Value { get; set; }
        public bool IsGetData { get; private set; }
    }
    public delegate void CustomColumnDataEventHandler(object sender, CustomColumnDataEventArgs e);

    public class CustomColumnDisplayTextEventArgs : EventArgs
    {
        public CustomColumnDisplayTextEventArgs(int rowHandle, GridColumn column, object value, string displayText, int listSourceRowIndex)
        {
            RowHandle = rowHandle; Column = column; Value = value; DisplayText = displayText; ListSourceRowIndex = listSourceRowIndex;
        }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object Value { get; private set; }
        public string DisplayText { get; set; }
        public int ListSourceRowIndex { get; private set; }
    }
    public delegate void CustomColumnDisplayTextEventHandler(object sender, CustomColumnDisplayTextEventArgs e);

    public class CustomColumnSortEventArgs : EventArgs
    {
        public CustomColumnSortEventArgs(GridColumn column, object value1, object value2, int row1, int row2, ColumnSortOrder sortOrder)
        {
            Column = column; Value1 = value1; Value2 = value2; ListSourceRowIndex1 = row1; ListSourceRowIndex2 = row2; SortOrder = sortOrder;
        }
        public GridColumn Column { get; private set; }
        public object Value1 { get; private set; }
        public object Value2 { get; private set; }
        internal int ListSourceRowIndex1 { get; private set; }
        internal int ListSourceRowIndex2 { get; private set; }
        public ColumnSortOrder SortOrder { get; private set; }
        public int Result { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void CustomColumnSortEventHandler(object sender, CustomColumnSortEventArgs e);

    public class FocusedRowChangedEventArgs : EventArgs
    {
        public FocusedRowChangedEventArgs(int prevFocusedRowHandle, int focusedRowHandle) { PrevFocusedRowHandle = prevFocusedRowHandle; FocusedRowHandle = focusedRowHandle; }
        internal int PrevFocusedRowHandle { get; private set; }
        public int FocusedRowHandle { get; private set; }
    }
    public delegate void FocusedRowChangedEventHandler(object sender, FocusedRowChangedEventArgs e);


    public class RowCellCustomDrawEventArgs : EventArgs
    {
        public RowCellCustomDrawEventArgs(Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, GridColumn column, object cellValue, string displayText, GridCellInfo cell)
        {
            Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Column = column; CellValue = cellValue; DisplayText = displayText; Cell = cell;
        }
        public Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public object CellValue { get; private set; }
        public string DisplayText { get; set; }
        public object Cell { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowCellCustomDrawEventHandler(object sender, RowCellCustomDrawEventArgs e);

    public class RowFilterEventArgs : EventArgs
    {
        public RowFilterEventArgs(int listSourceRow) { ListSourceRow = listSourceRow; Visible = true; }
        public int ListSourceRow { get; private set; }
        public bool Visible { get; set; }
        public bool Handled { get; set; }
    }
    public delegate void RowFilterEventHandler(object sender, RowFilterEventArgs e);

    public class RowObjectCustomDrawEventArgs : EventArgs
    {
        public RowObjectCustomDrawEventArgs(Utils.Drawing.GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, int rowHandle, object info)
        { Cache = cache; Bounds = bounds; Appearance = appearance; RowHandle = rowHandle; Info = info; }
        public object Info { get; private set; }
        public Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowObjectCustomDrawEventHandler(object sender, RowObjectCustomDrawEventArgs e);


    /// <summary>A view of a grid control.</summary>
    public class BaseView : Component, ISupportInitialize
    {
        private int _updateLock;

        public event EventHandler Click;
        public event EventHandler DoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event KeyEventHandler KeyDown;
        public event KeyEventHandler KeyUp;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler GotFocus;
        internal event EventHandler LostFocus;
        internal event EventHandler DataSourceChanged;

        public string Name { get; set; }
        public object Tag { get; set; }
        public GridControl GridControl { get; set; }
        internal bool IsUpdateLocked { get { return _updateLock > 0; } }

        internal virtual void Attach(GridControl grid) { GridControl = grid; }
        internal virtual void Detach() { }
        internal virtual Control HostControl { get { return null; } }
        internal virtual void OnDataSourceChanged() { if (DataSourceChanged != null) DataSourceChanged(this, EventArgs.Empty); }

        public virtual void RefreshData() { }
        public virtual object GetRow(int rowHandle) { return null; }
        public virtual bool PostEditor() { return true; }
        internal virtual void LayoutChanged() { }
        public virtual void Invalidate() { if (HostControl != null) HostControl.Invalidate(); }
        public virtual void BeginUpdate() { _updateLock++; }
        public virtual void EndUpdate() { if (_updateLock > 0 && --_updateLock == 0) RefreshData(); }
        public virtual void BeginDataUpdate() { BeginUpdate(); }
        public virtual void EndDataUpdate() { EndUpdate(); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { }
        public void Focus() { if (HostControl != null) HostControl.Focus(); }

        internal void RaiseClick(EventArgs e) { if (Click != null) Click(this, e); }
        internal void RaiseDoubleClick(EventArgs e) { if (DoubleClick != null) DoubleClick(this, e); }
        internal void RaiseMouseDown(MouseEventArgs e) { if (MouseDown != null) MouseDown(this, e); }
        internal void RaiseMouseUp(MouseEventArgs e) { if (MouseUp != null) MouseUp(this, e); }
        internal void RaiseMouseMove(MouseEventArgs e) { if (MouseMove != null) MouseMove(this, e); }
        internal void RaiseKeyDown(KeyEventArgs e) { if (KeyDown != null) KeyDown(this, e); }
        internal void RaiseKeyUp(KeyEventArgs e) { if (KeyUp != null) KeyUp(this, e); }
        internal void RaiseKeyPress(KeyPressEventArgs e) { if (KeyPress != null) KeyPress(this, e); }
        internal void RaiseGotFocus() { if (GotFocus != null) GotFocus(this, EventArgs.Empty); }
        internal void RaiseLostFocus() { if (LostFocus != null) LostFocus(this, EventArgs.Empty); }
    }

    /// <summary>
    /// A view of rows and columns. Row handles are positions in the sorted and filtered rows; each stands
    /// for a row of the data source list (its list source index).
    /// </summary>
    public class ColumnView : BaseView
    {
        internal const int InvalidRowHandle = int.MinValue + 1;
        private readonly List<int> _rows = new List<int>();
        private PropertyDescriptorCollection _properties;
        private int _focusedRowHandle = InvalidRowHandle;
        private GridColumn _focusedColumn;

        public ColumnView()
        {
            Columns = new GridColumnCollection(this);
            SortInfo = new GridColumnSortInfoCollection(this);
        }

        public event CellValueChangedEventHandler CellValueChanged;
        public event CellValueChangedEventHandler CellValueChanging;
        public event CustomColumnDataEventHandler CustomUnboundColumnData;
        public event CustomColumnDisplayTextEventHandler CustomColumnDisplayText;
        public event FocusedRowChangedEventHandler FocusedRowChanged;
        public event CancelEventHandler ShowingEditor;
        internal event EventHandler ShownEditor;
        public event EventHandler HiddenEditor;
        public event BaseContainerValidateEditorEventHandler ValidatingEditor;
        public event RowFilterEventHandler CustomRowFilter;
        public event SelectionChangedEventHandler SelectionChanged;
        public event EventHandler ColumnFilterChanged;
        internal event EventHandler EndSorting;
        internal event EventHandler StartSorting;

        public GridColumnCollection Columns { get; private set; }
        public GridColumnSortInfoCollection SortInfo { get; private set; }
        public BaseEdit ActiveEditor { get { return ActiveEditor_; } }
        internal BaseEdit ActiveEditor_ { get; set; }
        public bool IsEditing { get { return ActiveEditor != null; } }
        internal object EditingValue { get { return ActiveEditor == null ? null : ActiveEditor.EditValue; } set { if (ActiveEditor != null) ActiveEditor.EditValue = value; } }
        /// <summary>
        /// This stub only stores the string, and no row is filtered by it; in DevExpress, setting
        /// ActiveFilterString applies the filter to the view's rows.
        /// </summary>
        public string ActiveFilterString { get; set; }
        public string FilterPanelText { get { return ActiveFilterString; } }

        internal IList List { get { return GridControl == null ? null : GridControl.List; } }

        internal int VisibleColumnCount
        {
            get { int n = 0; foreach (GridColumn c in Columns) if (c.Visible) n++; return n; }
        }

        public List<GridColumn> VisibleColumns
        {
            get {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in Columns) if (c.Visible) list.Add(c);
                list.Sort((a, b) => a.VisibleIndex.CompareTo(b.VisibleIndex));
                return list;
            }
        }

        public List<GridColumn> SortedColumns
        {
            get {
                List<GridColumn> list = new List<GridColumn>();
                foreach (GridColumn c in Columns) if (c.SortOrder != ColumnSortOrder.None) list.Add(c);
                list.Sort((a, b) => a.SortIndex.CompareTo(b.SortIndex));
                return list;
            }
        }

        internal virtual void OnColumnsChanged() { }

        internal Type GetColumnType(GridColumn column)
        {
            PropertyDescriptor pd = GetProperty(column);
            if (pd != null) return pd.PropertyType;
            switch (column.UnboundType) {
                case UnboundColumnType.Boolean: return typeof(bool);
                case UnboundColumnType.String: return typeof(string);
                case UnboundColumnType.Integer: return typeof(int);
                case UnboundColumnType.Decimal: return typeof(decimal);
                case UnboundColumnType.DateTime: return typeof(DateTime);
                default: return typeof(object);
            }
        }

        private PropertyDescriptor GetProperty(GridColumn column)
        {
            if (column == null || string.IsNullOrEmpty(column.FieldName)) return null;
            if (_properties == null) {
                IList list = List;
                _properties = list == null ? null : ListBindingHelper.GetListItemProperties(list);
            }
            return _properties == null ? null : _properties.Find(column.FieldName, false);
        }

        internal override void OnDataSourceChanged()
        {
            _properties = null;
            base.OnDataSourceChanged();
            RefreshData();
        }

        /// <summary>Builds the row handles again from the list: filtered by CustomRowFilter, sorted by the sorted columns.</summary>
        public override void RefreshData()
        {
            if (IsUpdateLocked) return;
            _properties = null;
            object focusedRow = GetRow(_focusedRowHandle);
            _rows.Clear();
            IList list = List;
            if (list != null) {
                for (int i = 0; i < list.Count; i++) {
                    RowFilterEventArgs f = new RowFilterEventArgs(i);
                    if (CustomRowFilter != null) CustomRowFilter(this, f);
                    if (!f.Handled || f.Visible) _rows.Add(i);
                }
                List<GridColumn> sorted = SortedColumns;
                if (sorted.Count > 0) {
                    if (StartSorting != null) StartSorting(this, EventArgs.Empty);
                    int[] rows = _rows.ToArray();
                    int[] keys = new int[rows.Length];
                    for (int i = 0; i < keys.Length; i++) keys[i] = i;
                    // A stable sort: equal rows keep their list order.
                    Array.Sort(keys, (a, b) => {
                        int r = CompareRows(sorted, rows[a], rows[b]);
                        return r != 0 ? r : a.CompareTo(b);
                    });
                    _rows.Clear();
                    foreach (int k in keys) _rows.Add(rows[k]);
                    if (EndSorting != null) EndSorting(this, EventArgs.Empty);
                }
            }
            int handle = focusedRow == null ? -1 : GetRowHandleByRow(focusedRow);
            if (handle < 0 && _rows.Count > 0) handle = Math.Min(Math.Max(0, _focusedRowHandle), _rows.Count - 1);
            OnRowsRebuilt();
            SetFocusedRowHandle(_rows.Count == 0 ? InvalidRowHandle : handle, true);
        }

        private int CompareRows(List<GridColumn> sorted, int row1, int row2)
        {
            foreach (GridColumn column in sorted) {
                object v1 = GetListRowValue(row1, column);
                object v2 = GetListRowValue(row2, column);
                int r = 0;
                bool handled = false;
                if (column.SortMode == ColumnSortMode.Custom) {
                    CustomColumnSortEventArgs e = new CustomColumnSortEventArgs(column, v1, v2, row1, row2, column.SortOrder);
                    RaiseCustomColumnSort(e);
                    handled = e.Handled;
                    r = e.Result;
                }
                if (!handled) {
                    if (column.SortMode == ColumnSortMode.DisplayText)
                        r = string.Compare(GetListRowDisplayText(row1, column, v1), GetListRowDisplayText(row2, column, v2), StringComparison.CurrentCulture);
                    else
                        r = CompareValues(v1, v2);
                }
                if (column.SortOrder == ColumnSortOrder.Descending) r = -r;
                if (r != 0) return r;
            }
            return 0;
        }

        internal static int CompareValues(object v1, object v2)
        {
            if (v1 == null || v1 is DBNull) return (v2 == null || v2 is DBNull) ? 0 : -1;
            if (v2 == null || v2 is DBNull) return 1;
            IComparable c = v1 as IComparable;
            if (c != null && v1.GetType() == v2.GetType()) return c.CompareTo(v2);
            return string.Compare(v1.ToString(), v2.ToString(), StringComparison.CurrentCulture);
        }

        internal virtual void RaiseCustomColumnSort(CustomColumnSortEventArgs e) { }
        internal virtual void OnRowsRebuilt() { }

        public int RowCount { get { return _rows.Count; } }
        public int DataRowCount { get { return _rows.Count; } }

        internal bool IsValidRowHandle(int rowHandle) { return rowHandle >= 0 && rowHandle < _rows.Count; }

        internal int GetDataSourceRowIndex(int rowHandle) { return IsValidRowHandle(rowHandle) ? _rows[rowHandle] : -1; }
        public int GetRowHandle(int listSourceIndex) { return _rows.IndexOf(listSourceIndex); }


        private int GetRowHandleByRow(object row)
        {
            IList list = List;
            if (list == null) return -1;
            for (int h = 0; h < _rows.Count; h++)
                if (ReferenceEquals(list[_rows[h]], row)) return h;
            return -1;
        }

        public override object GetRow(int rowHandle)
        {
            IList list = List;
            return list != null && IsValidRowHandle(rowHandle) && _rows[rowHandle] < list.Count ? list[_rows[rowHandle]] : null;
        }

        public DataRow GetDataRow(int rowHandle) { DataRowView v = GetRow(rowHandle) as DataRowView; return v == null ? null : v.Row; }
        public object GetFocusedRow() { return GetRow(FocusedRowHandle); }

        /// <summary>The value of a list row in a column: its property, or CustomUnboundColumnData for unbound columns.</summary>
        internal object GetListRowValue(int listSourceIndex, GridColumn column)
        {
            IList list = List;
            if (list == null || listSourceIndex < 0 || listSourceIndex >= list.Count || column == null) return null;
            object row = list[listSourceIndex];
            PropertyDescriptor pd = GetProperty(column);
            if (pd != null) return pd.GetValue(row);
            if (column.UnboundType != UnboundColumnType.Bound || string.IsNullOrEmpty(column.FieldName) || CustomUnboundColumnData != null) {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, listSourceIndex, row, null, true);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
                return e.Value;
            }
            return null;
        }

        public object GetRowCellValue(int rowHandle, GridColumn column) { return GetListRowValue(GetDataSourceRowIndex(rowHandle), column); }
        public object GetRowCellValue(int rowHandle, string fieldName) { return GetRowCellValue(rowHandle, Columns[fieldName] ?? new GridColumn { FieldName = fieldName, View = this }); }
        public object GetFocusedRowCellValue(GridColumn column) { return GetRowCellValue(FocusedRowHandle, column); }
        public object GetFocusedRowCellValue(string fieldName) { return GetRowCellValue(FocusedRowHandle, fieldName); }
        internal object GetListSourceRowCellValue(int listSourceRowIndex, GridColumn column) { return GetListRowValue(listSourceRowIndex, column); }
        internal object GetListSourceRowCellValue(int listSourceRowIndex, string fieldName) { return GetListRowValue(listSourceRowIndex, Columns[fieldName]); }
        public object FocusedValue { get { return GetRowCellValue(FocusedRowHandle, FocusedColumn); } }

        /// <summary>Writes a cell: the row's property, or CustomUnboundColumnData for unbound columns; then CellValueChanged.</summary>
        public void SetRowCellValue(int rowHandle, GridColumn column, object value)
        {
            IList list = List;
            int index = GetDataSourceRowIndex(rowHandle);
            if (list == null || index < 0 || column == null) return;
            object row = list[index];
            PropertyDescriptor pd = GetProperty(column);
            if (pd != null) {
                if (pd.IsReadOnly) return;
                pd.SetValue(row, ConvertTo(value, pd.PropertyType));
            }
            else {
                CustomColumnDataEventArgs e = new CustomColumnDataEventArgs(column, index, row, value, false);
                if (CustomUnboundColumnData != null) CustomUnboundColumnData(this, e);
            }
            if (CellValueChanged != null) CellValueChanged(this, new CellValueChangedEventArgs(rowHandle, column, value));
            RefreshRow(rowHandle);
        }

        public void SetRowCellValue(int rowHandle, string fieldName, object value) { SetRowCellValue(rowHandle, Columns[fieldName], value); }
        internal void SetFocusedRowCellValue(GridColumn column, object value) { SetRowCellValue(FocusedRowHandle, column, value); }
        internal void SetFocusedRowCellValue(string fieldName, object value) { SetRowCellValue(FocusedRowHandle, fieldName, value); }

        private static object ConvertTo(object value, Type type)
        {
            if (value == null || type.IsInstanceOfType(value)) return value;
            Type t = Nullable.GetUnderlyingType(type) ?? type;
            try {
                if (t.IsEnum) return Enum.ToObject(t, value is string ? Enum.Parse(t, (string)value) : value);
                if (value is IConvertible && typeof(IConvertible).IsAssignableFrom(t)) return Convert.ChangeType(value, t);
            }
            catch (Exception) { }
            return value;
        }

        internal void RaiseCellValueChanging(int rowHandle, GridColumn column, object value)
        {
            if (CellValueChanging != null) CellValueChanging(this, new CellValueChangedEventArgs(rowHandle, column, value));
        }

        /// <summary>The text a cell shows: its editor's or column's format, then CustomColumnDisplayText.</summary>
        public string GetRowCellDisplayText(int rowHandle, GridColumn column)
        {
            int index = GetDataSourceRowIndex(rowHandle);
            return GetListRowDisplayText(index, column, GetListRowValue(index, column), rowHandle);
        }

        public string GetRowCellDisplayText(int rowHandle, string fieldName) { return GetRowCellDisplayText(rowHandle, Columns[fieldName]); }

        internal string GetListRowDisplayText(int listIndex, GridColumn column, object value) { return GetListRowDisplayText(listIndex, column, value, _rows.IndexOf(listIndex)); }

        internal string GetListRowDisplayText(int listIndex, GridColumn column, object value, int rowHandle)
        {
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            string text;
            if (item is RepositoryItemCheckEdit) text = string.Empty;
            else if (item != null) text = item.GetDisplayText(value);
            else text = column.DisplayFormat.GetDisplayText(value);
            if (CustomColumnDisplayText != null) {
                CustomColumnDisplayTextEventArgs e = new CustomColumnDisplayTextEventArgs(rowHandle, column, value, text, listIndex);
                CustomColumnDisplayText(this, e);
                text = e.DisplayText;
            }
            return text;
        }

        /// <summary>The repository item a cell is shown and edited with.</summary>
        public virtual RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            if (column == null) return null;
            if (column.ColumnEdit != null) return column.ColumnEdit;
            Type t = GetColumnType(column);
            if (t == typeof(bool) || t == typeof(bool?)) return DefaultCheckEdit;
            return null;
        }

        private RepositoryItemCheckEdit _defaultCheckEdit;
        private RepositoryItemCheckEdit DefaultCheckEdit { get { return _defaultCheckEdit ?? (_defaultCheckEdit = new RepositoryItemCheckEdit()); } }

        public int FocusedRowHandle
        {
            get { return _focusedRowHandle; }
            set { SetFocusedRowHandle(value, false); }
        }

        internal void SetFocusedRowHandle(int value, bool force)
        {
            if (!IsValidRowHandle(value)) value = _rows.Count > 0 && value >= _rows.Count ? _rows.Count - 1 : (_rows.Count > 0 && value >= 0 ? 0 : InvalidRowHandle);
            int prev = _focusedRowHandle;
            if (prev == value && !force) return;
            if (prev != value) CloseEditor();
            _focusedRowHandle = value;
            OnFocusedRowHandleChanged();
            if (prev != value && FocusedRowChanged != null) FocusedRowChanged(this, new FocusedRowChangedEventArgs(prev, value));
        }

        internal virtual void OnFocusedRowHandleChanged() { }

        public GridColumn FocusedColumn
        {
            get { return _focusedColumn; }
            set {
                if (_focusedColumn == value) return;
                GridColumn prev = _focusedColumn;
                CloseEditor();
                _focusedColumn = value;
                OnFocusedRowHandleChanged();
            }
        }

        internal bool RaiseShowingEditor()
        {
            CancelEventArgs e = new CancelEventArgs();
            if (ShowingEditor != null) ShowingEditor(this, e);
            return !e.Cancel;
        }

        internal void RaiseShownEditor() { if (ShownEditor != null) ShownEditor(this, EventArgs.Empty); }
        internal void RaiseHiddenEditor() { if (HiddenEditor != null) HiddenEditor(this, EventArgs.Empty); }

        internal bool RaiseValidatingEditor(BaseContainerValidateEditorEventArgs e)
        {
            if (ValidatingEditor != null) ValidatingEditor(this, e);
            return e.Valid;
        }

        internal void RaiseSelectionChanged(SelectionChangedEventArgs e) { if (SelectionChanged != null) SelectionChanged(this, e); }

        public virtual void ShowEditor() { }
        public virtual void HideEditor() { }
        public virtual void CloseEditor() { }
        public virtual void RefreshRow(int rowHandle) { Invalidate(); }
        public virtual void RefreshRowCell(int rowHandle, GridColumn column) { RefreshRow(rowHandle); }
        public virtual void RefreshEditor(bool updateEditorValue) { }
        internal void InvalidateRow(int rowHandle) { RefreshRow(rowHandle); }
        /// <summary>
        /// Only SortInfo entries get their SortOrder set to None here, and every column's SortIndex
        /// becomes -1. A column sorted through its own SortOrder setter, as a header click does,
        /// keeps its order, so RefreshData still sorts by it. DevExpress's ClearSorting leaves no
        /// column sorted.
        /// </summary>
        public void ClearSorting() { foreach (GridColumn c in Columns) { c.SortIndex = -1; } SortInfo.Clear(); RefreshData(); }
        public void MoveFirst() { FocusedRowHandle = 0; }
        public void MoveLast() { FocusedRowHandle = RowCount - 1; }
        public void MoveNext() { FocusedRowHandle = FocusedRowHandle + 1; }

        /// <summary>Removes the row from an editable list.</summary>
        public virtual void DeleteRow(int rowHandle)
        {
            IList list = List;
            int index = GetDataSourceRowIndex(rowHandle);
            if (list == null || index < 0 || list.IsReadOnly || list.IsFixedSize) return;
            list.RemoveAt(index);
            RefreshData();
        }

        internal virtual void BestFitColumn(GridColumn column) { }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum DrawFocusRectStyle { None, CellFocus, RowFocus, RowFullFocus }
    internal enum GridMenuType { Column, Group, Row, User, Summary }

    public class GridOptionsView
    {
        public bool ShowGroupPanel { get; set; } = true;
        public bool ShowIndicator { get; set; } = true;
        public bool ShowFooter { get; set; }
        public DefaultBoolean ShowHorizontalLines { get; set; }
        public DefaultBoolean ShowVerticalLines { get; set; }
        public bool ShowDetailButtons { get; set; } = true;
        public bool ShowPreview { get; set; }
        public ShowFilterPanelMode ShowFilterPanelMode { get; set; }
    }

    public class GridOptionsBehavior
    {
        public bool Editable { get; set; } = true;
        public bool ReadOnly { get; set; }
        public EditorShowMode EditorShowMode { get; set; }
        /// <summary>
        /// This stub never reads AutoPopulateColumns, so no columns are made from the data source;
        /// in DevExpress, a view with no columns creates them from the bound data when this option
        /// is true.
        /// </summary>
        public bool AutoPopulateColumns { get; set; } = true;
        public bool FocusLeaveOnTab { get; set; }
        public DefaultBoolean AllowAddRows { get; set; }
        public DefaultBoolean AllowDeleteRows { get; set; }
    }

    public class GridOptionsCustomization
    {
        public bool AllowFilter { get; set; } = true;
        public bool AllowSort { get; set; } = true;
        public bool AllowGroup { get; set; } = true;
        public bool AllowColumnMoving { get; set; } = true;
        public bool AllowColumnResizing { get; set; } = true;
        public bool AllowQuickHideColumns { get; set; } = true;
    }

    public class GridOptionsSelection
    {
        public bool MultiSelect { get; set; }
        public bool EnableAppearanceFocusedCell { get; set; } = true;
        public bool EnableAppearanceFocusedRow { get; set; } = true;
        public bool UseIndicatorForSelection { get; set; } = true;
    }

    public class GridOptionsMenu
    {
        public bool EnableColumnMenu { get; set; } = true;
        public bool EnableFooterMenu { get; set; } = true;
        public bool EnableGroupPanelMenu { get; set; } = true;
        public bool ShowAutoFilterRowItem { get; set; } = true;
        public bool ShowGroupSortSummaryItems { get; set; } = true;
        public bool ShowDateTimeGroupIntervalItems { get; set; } = true;
    }

    public class GridOptionsNavigation
    {
        public bool AutoFocusNewRow { get; set; }
        public bool AutoMoveRowFocus { get; set; } = true;
        public bool UseTabKey { get; set; } = true;
    }

    public class GridOptionsDetail
    {
        public bool EnableMasterViewMode { get; set; } = true;
        public bool ShowDetailTabs { get; set; } = true;
        public bool AllowZoomDetail { get; set; } = true;
    }

    public class GridOptionsFilter
    {
        public bool AllowFilterEditor { get; set; } = true;
        public bool AllowColumnMRUFilterList { get; set; } = true;
        public bool AllowMRUFilterList { get; set; } = true;
    }

    public class GridOptionsFind
    {
        public bool AllowFindPanel { get; set; } = true;
    }

    public class GridOptionsHint
    {
        public bool ShowCellHints { get; set; } = true;
    }

    public class GridOptionsPrint
    {
        public bool UsePrintStyles { get; set; }
    }

    public class GridViewAppearances
    {
        public AppearanceObject HeaderPanel { get; } = new AppearanceObject();
    }

    public class CustomRowCellEditEventArgs : EventArgs
    {
        public CustomRowCellEditEventArgs(int rowHandle, GridColumn column, RepositoryItem item) { RowHandle = rowHandle; Column = column; RepositoryItem = item; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public RepositoryItem RepositoryItem { get; set; }
    }
    public delegate void CustomRowCellEditEventHandler(object sender, CustomRowCellEditEventArgs e);

    public class RowCellStyleEventArgs : EventArgs
    {
        public RowCellStyleEventArgs(int rowHandle, GridColumn column, AppearanceObject appearance, object cellValue) { RowHandle = rowHandle; Column = column; Appearance = appearance; CellValue = cellValue; }
        public object CellValue { get; private set; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowCellStyleEventHandler(object sender, RowCellStyleEventArgs e);


    public class RowStyleEventArgs : EventArgs
    {
        public RowStyleEventArgs(int rowHandle, AppearanceObject appearance) { RowHandle = rowHandle; Appearance = appearance; }
        public int RowHandle { get; private set; }
        public AppearanceObject Appearance { get; private set; }
    }
    public delegate void RowStyleEventHandler(object sender, RowStyleEventArgs e);

    public class RowClickEventArgs : MouseEventArgs
    {
        public RowClickEventArgs(MouseEventArgs e, int rowHandle) : base(e.Button, e.Clicks, e.X, e.Y, e.Delta) { RowHandle = rowHandle; }
        public int RowHandle { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void RowClickEventHandler(object sender, RowClickEventArgs e);

    public class PopupMenuShowingEventArgs : EventArgs
    {
        internal PopupMenuShowingEventArgs(GridMenuType menuType, GridHitInfo hitInfo, Point point) { MenuType = menuType; HitInfo = hitInfo; Point = point; Allow = true; }
        internal GridMenuType MenuType { get; private set; }
        public GridHitInfo HitInfo { get; private set; }
        public Point Point { get; private set; }
        public bool Allow { get; set; }
        public object Menu { get; set; }
    }
    public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

    public class FooterCellCustomDrawEventArgs : EventArgs
    {
        public FooterCellCustomDrawEventArgs(Utils.Drawing.GraphicsCache cache, Rectangle bounds, GridColumn column, AppearanceObject appearance, GridFooterCellInfoArgs info)
        { Cache = cache; Bounds = bounds; Column = column; Appearance = appearance; Info = info; }
        public Utils.Drawing.GraphicsCache Cache { get; private set; }
        public Graphics Graphics { get { return Cache.Graphics; } }
        public Rectangle Bounds { get; private set; }
        public GridColumn Column { get; private set; }
        public AppearanceObject Appearance { get; private set; }
        public GridFooterCellInfoArgs Info { get; private set; }
        public bool Handled { get; set; }
    }
    public delegate void FooterCellCustomDrawEventHandler(object sender, FooterCellCustomDrawEventArgs e);

    public class GridFooterCellInfoArgs
    {
        public GridSummaryItem SummaryItem { get; internal set; }
        public string DisplayText { get; set; }
        public object Value { get; internal set; }
    }

    public class FilterPopupCheckedListBoxEventArgs : EventArgs
    {
        public FilterPopupCheckedListBoxEventArgs(GridColumn column, RepositoryItemCheckedComboBoxEdit checkedComboBox) { Column = column; CheckedComboBox = checkedComboBox; }
        public GridColumn Column { get; private set; }
        public RepositoryItemCheckedComboBoxEdit CheckedComboBox { get; private set; }
    }
    public delegate void FilterPopupCheckedListBoxEventHandler(object sender, FilterPopupCheckedListBoxEventArgs e);

    /// <summary>The grid view: its rows drawn and edited through a DataGridView.</summary>
    public class GridView : ColumnView
    {
        private GridHost _host;

        public GridView() { }
        public GridView(GridControl grid) { grid.MainView = this; }

        public event CustomRowCellEditEventHandler CustomRowCellEdit;
        internal event CustomRowCellEditEventHandler CustomRowCellEditForEditing;
        public event RowCellStyleEventHandler RowCellStyle;
        public event RowStyleEventHandler RowStyle;
        public event RowCellCustomDrawEventHandler CustomDrawCell;
        public event FooterCellCustomDrawEventHandler CustomDrawFooterCell;
        public event PopupMenuShowingEventHandler PopupMenuShowing;
        public event RowClickEventHandler RowClick;
        public event CustomColumnSortEventHandler CustomColumnSort;
        public event RowObjectCustomDrawEventHandler CustomDrawGroupRow;
        public event FilterPopupCheckedListBoxEventHandler ShowFilterPopupCheckedListBox;

        public GridOptionsView OptionsView { get; } = new GridOptionsView();
        public GridOptionsBehavior OptionsBehavior { get; } = new GridOptionsBehavior();
        public GridOptionsCustomization OptionsCustomization { get; } = new GridOptionsCustomization();
        public GridOptionsSelection OptionsSelection { get; } = new GridOptionsSelection();
        public GridOptionsMenu OptionsMenu { get; } = new GridOptionsMenu();
        public GridOptionsNavigation OptionsNavigation { get; } = new GridOptionsNavigation();
        public GridOptionsDetail OptionsDetail { get; } = new GridOptionsDetail();
        public GridOptionsFilter OptionsFilter { get; } = new GridOptionsFilter();
        public GridOptionsFind OptionsFind { get; } = new GridOptionsFind();
        public GridOptionsHint OptionsHint { get; } = new GridOptionsHint();
        public GridOptionsPrint OptionsPrint { get; } = new GridOptionsPrint();
        public GridViewAppearances Appearance { get; } = new GridViewAppearances();
        public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;
        public ShowButtonModeEnum ShowButtonMode { get; set; }
        public int ColumnPanelRowHeight { get; set; } = -1;
        public int GroupCount { get; set; }
        public string GroupFormat { get; set; }
        public Rectangle CustomizationFormBounds { get; set; }
        public ScrollVisibility HorzScrollVisibility { get; set; }
        public ScrollVisibility VertScrollVisibility { get; set; }
        public GridViewInfo GetViewInfo() { return new GridViewInfo(this); }
        public int SelectedRowsCount { get { return GetSelectedRows().Length; } }
        public int TopRowIndex
        {
            get { return _host == null ? 0 : Math.Max(0, _host.Grid.FirstDisplayedScrollingRowIndex); }
            set { if (_host != null && value >= 0 && value < RowCount) _host.Grid.FirstDisplayedScrollingRowIndex = value; }
        }

        internal override Control HostControl { get { return _host == null ? null : _host.Grid; } }

        internal override void Attach(GridControl grid)
        {
            base.Attach(grid);
            _host = new GridHost(this, grid);
        }

        internal override void Detach()
        {
            if (_host != null) _host.Dispose();
            _host = null;
        }

        internal override void OnColumnsChanged() { if (_host != null) _host.BuildColumns(); }
        internal override void OnRowsRebuilt() { if (_host != null) _host.SetRowCount(RowCount); }
        internal override void OnFocusedRowHandleChanged() { if (_host != null) _host.ShowFocus(); }
        internal override void RaiseCustomColumnSort(CustomColumnSortEventArgs e) { if (CustomColumnSort != null) CustomColumnSort(this, e); }

        public override RepositoryItem GetRowCellRepositoryItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = base.GetRowCellRepositoryItem(rowHandle, column);
            if (CustomRowCellEdit != null && column != null) {
                CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item);
                CustomRowCellEdit(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }

        internal RepositoryItem GetEditingRepositoryItem(int rowHandle, GridColumn column)
        {
            RepositoryItem item = GetRowCellRepositoryItem(rowHandle, column);
            if (CustomRowCellEditForEditing != null) {
                CustomRowCellEditEventArgs e = new CustomRowCellEditEventArgs(rowHandle, column, item);
                CustomRowCellEditForEditing(this, e);
                item = e.RepositoryItem;
            }
            return item;
        }

        internal void RaiseRowCellStyle(RowCellStyleEventArgs e) { if (RowCellStyle != null) RowCellStyle(this, e); }
        internal void RaiseRowStyle(RowStyleEventArgs e) { if (RowStyle != null) RowStyle(this, e); }
        internal bool HasCustomDrawCell { get { return CustomDrawCell != null; } }
        internal void RaiseCustomDrawCell(RowCellCustomDrawEventArgs e) { if (CustomDrawCell != null) CustomDrawCell(this, e); }
        internal void RaiseCustomDrawFooterCell(FooterCellCustomDrawEventArgs e) { if (CustomDrawFooterCell != null) CustomDrawFooterCell(this, e); }
        internal bool RaisePopupMenuShowing(PopupMenuShowingEventArgs e) { if (PopupMenuShowing != null) PopupMenuShowing(this, e); return e.Allow; }
        internal void RaiseRowClick(RowClickEventArgs e) { if (RowClick != null) RowClick(this, e); }

        public GridHitInfo CalcHitInfo(Point point) { return _host == null ? new GridHitInfo() : _host.CalcHitInfo(point); }
        public GridHitInfo CalcHitInfo(int x, int y) { return CalcHitInfo(new Point(x, y)); }

        public override void ShowEditor() { if (_host != null) _host.ShowEditor(FocusedRowHandle, FocusedColumn); }
        public override void HideEditor() { if (_host != null) _host.CloseEditor(false); }
        public override void CloseEditor() { if (_host != null) _host.CloseEditor(true); }
        public override bool PostEditor() { return _host == null || _host.PostEditor(); }
        public override void RefreshEditor(bool updateEditorValue) { if (_host != null && updateEditorValue && ActiveEditor != null) ActiveEditor.EditValue = GetRowCellValue(FocusedRowHandle, FocusedColumn); }
        public override void RefreshRow(int rowHandle) { if (_host != null) _host.InvalidateRow(rowHandle); }
        public override void Invalidate() { if (_host != null) _host.Invalidate(); }
        internal override void LayoutChanged() { if (_host != null) { _host.BuildColumns(); _host.Invalidate(); } }
        public void UpdateTotalSummary() { if (_host != null) _host.Invalidate(); }
        public void BestFitColumns() { if (_host != null) _host.Grid.AutoResizeColumns(DataGridViewAutoSizeColumnsMode.AllCells); }
        internal override void BestFitColumn(GridColumn column) { if (_host != null) _host.BestFit(column); }
        /// <summary>
        /// This stub does nothing here and never builds group rows; in DevExpress, ExpandAllGroups
        /// expands every group row of a grouped view.
        /// </summary>
        public void ExpandAllGroups() { }
        public object GetGroupRowValue(int rowHandle) { return null; }
        public object GetGroupRowValue(int rowHandle, GridColumn column) { return null; }
        public void MakeRowVisible(int rowHandle) { if (_host != null) _host.MakeRowVisible(rowHandle); }
        public void MakeRowVisible(int rowHandle, bool invalidate) { MakeRowVisible(rowHandle); }
        public Rectangle GetRowDisplayRectangle(int rowHandle) { return _host == null ? Rectangle.Empty : _host.GetRowRectangle(rowHandle); }
        internal Rectangle GetCellDisplayRectangle(int rowHandle, GridColumn column) { return _host == null ? Rectangle.Empty : _host.GetCellRectangle(rowHandle, column); }
        internal Font GetCellFont() { return _host == null ? Control.DefaultFont : _host.Grid.DefaultCellStyle.Font ?? _host.Grid.Font; }

        public int[] GetSelectedRows() { return _host == null ? (IsValidRowHandle(FocusedRowHandle) ? new[] { FocusedRowHandle } : new int[0]) : _host.GetSelectedRows(); }
        public bool IsRowSelected(int rowHandle) { return Array.IndexOf(GetSelectedRows(), rowHandle) >= 0; }
        public void SelectRow(int rowHandle) { if (_host != null) _host.SelectRow(rowHandle, true); }
        public void UnselectRow(int rowHandle) { if (_host != null) _host.SelectRow(rowHandle, false); }
        public void SelectAll() { if (_host != null) _host.Grid.SelectAll(); }
        public void ClearSelection() { if (_host != null) _host.Grid.ClearSelection(); }

        public void DeleteSelectedRows()
        {
            int[] rows = GetSelectedRows();
            IList list = List;
            if (list == null || list.IsReadOnly || list.IsFixedSize) return;
            List<object> items = new List<object>();
            foreach (int h in rows) items.Add(GetRow(h));
            foreach (object o in items) list.Remove(o);
            RefreshData();
        }

    }

    public enum ScrollVisibility { Auto, Always, Never }
}

namespace DevExpress.XtraGrid.Views.Grid.ViewInfo
{
    public enum GridHitTest { None, Row, RowCell, Column, ColumnButton, RowIndicator, EmptyRow, Footer, ColumnPanel }

    public class GridHitInfo
    {
        public int RowHandle { get; internal set; } = ColumnView.InvalidRowHandle;
        public GridColumn Column { get; internal set; }
        public GridHitTest HitTest { get; internal set; }
        public Point HitPoint { get; internal set; }
        public bool InRow { get { return HitTest == GridHitTest.Row || HitTest == GridHitTest.RowCell || HitTest == GridHitTest.RowIndicator; } }
        public bool InRowCell { get { return HitTest == GridHitTest.RowCell; } }
        public bool InColumn { get { return HitTest == GridHitTest.Column; } }
        internal bool InColumnPanel { get { return HitTest == GridHitTest.Column || HitTest == GridHitTest.ColumnPanel; } }
        internal bool InFooter { get { return HitTest == GridHitTest.Footer; } }
        public bool IsValid { get { return HitTest != GridHitTest.None; } }
    }

    public class GridGroupRowInfo
    {
        public GridColumn Column { get; internal set; }
        public string GroupText { get; set; }
        public int RowHandle { get; internal set; }
    }

    public class GridCellInfo
    {
        internal GridCellInfo(int rowHandle, GridColumn column, XtraEditors.ViewInfo.BaseEditViewInfo viewInfo, Rectangle bounds)
        { RowHandle = rowHandle; Column = column; ViewInfo = viewInfo; Bounds = bounds; }
        public int RowHandle { get; private set; }
        public GridColumn Column { get; private set; }
        public XtraEditors.ViewInfo.BaseEditViewInfo ViewInfo { get; private set; }
        public Rectangle Bounds { get; private set; }
        public object CellValue { get { return ViewInfo.EditValue; } }
        public AppearanceObject Appearance { get { return ViewInfo.PaintAppearance; } }
    }

    public class GridRowInfo
    {
        internal GridRowInfo(int rowHandle, Rectangle bounds) { RowHandle = rowHandle; Bounds = bounds; }
        public int RowHandle { get; private set; }
        public Rectangle Bounds { get; private set; }
    }

    public class GridViewInfo
    {
        private readonly GridView _view;
        internal GridViewInfo(GridView view) { _view = view; }

        public List<GridRowInfo> RowsInfo
        {
            get {
                List<GridRowInfo> rows = new List<GridRowInfo>();
                for (int h = 0; h < _view.RowCount; h++) {
                    Rectangle r = _view.GetRowDisplayRectangle(h);
                    if (!r.IsEmpty) rows.Add(new GridRowInfo(h, r));
                }
                return rows;
            }
        }

        public int VisibleRowCount { get { return RowsInfo.Count; } }
        public GridHitInfo CalcHitInfo(Point p) { return _view.CalcHitInfo(p); }

        /// <summary>How a cell is laid out and drawn now.</summary>
        public GridCellInfo GetGridCellInfo(int rowHandle, GridColumn column)
        {
            RepositoryItem item = _view.GetRowCellRepositoryItem(rowHandle, column) ?? new RepositoryItemTextEdit();
            XtraEditors.ViewInfo.BaseEditViewInfo info = item.CreateViewInfo();
            info.EditValue = _view.GetRowCellValue(rowHandle, column);
            info.DisplayText = _view.GetRowCellDisplayText(rowHandle, column);
            Rectangle bounds = _view.GetCellDisplayRectangle(rowHandle, column);
            info.Bounds = bounds;
            XtraEditors.ViewInfo.TextEditViewInfo text = info as XtraEditors.ViewInfo.TextEditViewInfo;
            if (text != null) text.MaskBoxRect = new Rectangle(bounds.X + 2, bounds.Y, Math.Max(0, bounds.Width - 4), bounds.Height);
            info.PaintAppearance.Font = _view.GetCellFont();
            return new GridCellInfo(rowHandle, column, info, bounds);
        }
    }

    /// <summary>
    /// A DataGridView that paints once per change. Mono's paint shows each scroll bar from the other's state, so a grid that fits
    /// with no bar but not beside one bar swapped one bar for the other and painted again on every paint; such a grid starts its
    /// paint with none. Return and Escape in an open in-place editor are the editor's, not the DataGridView's.
    /// </summary>
    internal class HostGrid : DataGridView
    {
        protected override void OnPaint(PaintEventArgs e)
        {
            if (HorizontalScrollBar.Visible != VerticalScrollBar.Visible) {
                int width = RowHeadersVisible ? RowHeadersWidth : 0, height = ColumnHeadersVisible ? ColumnHeadersHeight : 0;
                foreach (DataGridViewColumn c in Columns) if (c.Visible) width += c.Width;
                for (int i = 0; i < RowCount; i++) height += Rows.SharedRow(i).Height;
                if (width <= Width && height <= Height) HorizontalScrollBar.Visible = VerticalScrollBar.Visible = false;
            }
            base.OnPaint(e);
        }

        protected override bool ProcessDialogKey(Keys keyData)
        {
            Keys key = keyData & Keys.KeyCode;
            if ((key == Keys.Enter || key == Keys.Escape) && ContainsFocus && !Focused) return false;
            return base.ProcessDialogKey(keyData);
        }
    }

    /// <summary>
    /// The DataGridView a GridView is shown in: cells come from the view in virtual mode; an editor from
    /// the cell's repository item is laid over the cell to edit it.
    /// </summary>
    internal class GridHost : IDisposable
    {
        private readonly GridView _view;
        private readonly GridControl _control;
        private readonly DataGridView _grid = new HostGrid();
        private readonly Panel _footer = new Panel();
        private readonly List<GridColumn> _columns = new List<GridColumn>();
        private BaseEdit _editor;
        private int _editRow = ColumnView.InvalidRowHandle;
        private GridColumn _editColumn;
        private bool _syncing;
        private bool _building;

        public GridHost(GridView view, GridControl control)
        {
            _view = view;
            _control = control;
            _grid.Dock = DockStyle.Fill;
            _grid.VirtualMode = true;
            // A binding context of its own: when the window first makes one (as an in-place combo asks for it), the
            // DataGridView would be bound again and its current cell moved to the first row, taking the view's focus along.
            _grid.BindingContext = new BindingContext();
            _grid.ReadOnly = true;
            _grid.AllowUserToAddRows = false;
            _grid.AllowUserToDeleteRows = false;
            _grid.AllowUserToResizeRows = false;
            _grid.AutoGenerateColumns = false;
            _grid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            _grid.MultiSelect = false;
            _grid.RowHeadersWidth = 24;
            _grid.BackgroundColor = SystemColors.Window;
            _grid.BorderStyle = BorderStyle.None;
            _grid.EditMode = DataGridViewEditMode.EditProgrammatically;
            _grid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            _grid.CellValueNeeded += OnCellValueNeeded;
            _grid.CellFormatting += OnCellFormatting;
            _grid.CellPainting += OnCellPainting;
            _grid.CurrentCellChanged += OnCurrentCellChanged;
            _grid.SelectionChanged += (s, e) => { if (!_syncing && !_building && !_control.Disposing && !_grid.Disposing) _view.RaiseSelectionChanged(new SelectionChangedEventArgs(CollectionChangeAction.Refresh, -1)); };
            _grid.CellMouseClick += OnCellMouseClick;
            _grid.CellMouseDown += OnCellMouseDown;
            _grid.CellDoubleClick += (s, e) => { if (e.RowIndex >= 0 && _view.OptionsBehavior.EditorShowMode != EditorShowMode.MouseDown) ShowEditor(e.RowIndex, ColumnAt(e.ColumnIndex)); };
            _grid.ColumnHeaderMouseClick += OnColumnHeaderMouseClick;
            _grid.ColumnWidthChanged += (s, e) => { GridColumn c = ColumnAt(e.Column.Index); if (c != null && !_building) c.SetWidthFromView(e.Column.Width); };
            _grid.Scroll += (s, e) => CloseEditor(true);
            _grid.Click += (s, e) => _view.RaiseClick(e);
            _grid.DoubleClick += (s, e) => _view.RaiseDoubleClick(e);
            _grid.MouseDown += (s, e) => _view.RaiseMouseDown(e);
            _grid.MouseUp += OnMouseUp;
            _grid.MouseMove += (s, e) => _view.RaiseMouseMove(e);
            _grid.KeyDown += OnKeyDown;
            _grid.KeyUp += (s, e) => _view.RaiseKeyUp(e);
            _grid.KeyPress += (s, e) => _view.RaiseKeyPress(e);
            _grid.GotFocus += (s, e) => _view.RaiseGotFocus();
            _grid.LostFocus += (s, e) => _view.RaiseLostFocus();
            _grid.DataError += (s, e) => e.ThrowException = false;
            _footer.Dock = DockStyle.Bottom;
            _footer.Height = 22;
            _footer.Visible = false;
            _footer.Paint += OnFooterPaint;
            control.Controls.Add(_grid);
            control.Controls.Add(_footer);
            if (control.ToolTipController != null) control.ToolTipController.Attach(_grid);
            BuildColumns();
            SetRowCount(_view.RowCount);
        }

        public DataGridView Grid { get { return _grid; } }

        private GridColumn ColumnAt(int index) { return index >= 0 && index < _columns.Count ? _columns[index] : null; }

        /// <summary>Lays out the DataGridView's columns from the view's visible columns and options.</summary>
        public void BuildColumns()
        {
            if (_building) return;
            _building = true;
            try { BuildColumnsCore(); }
            finally { _building = false; }
        }

        private void BuildColumnsCore()
        {
            CloseEditor(true);
            _columns.Clear();
            _columns.AddRange(_view.VisibleColumns);
            _grid.Columns.Clear();
            foreach (GridColumn c in _columns) {
                DataGridViewTextBoxColumn col = new DataGridViewTextBoxColumn();
                col.Name = c.Name ?? c.FieldName;
                col.HeaderText = c.Caption;
                col.Width = Math.Max(c.MinWidth, c.Width);
                col.MinimumWidth = Math.Max(2, c.MinWidth);
                col.ToolTipText = c.ToolTip;
                col.Resizable = c.OptionsColumn.AllowSize && !c.OptionsColumn.FixedWidth && _view.OptionsCustomization.AllowColumnResizing ? DataGridViewTriState.True : DataGridViewTriState.False;
                col.SortMode = DataGridViewColumnSortMode.Programmatic;
                col.HeaderCell.Style.Alignment = ToAlignment(c.AppearanceHeader.TextOptions, DataGridViewContentAlignment.MiddleLeft);
                col.DefaultCellStyle.Alignment = ToAlignment(c.AppearanceCell.TextOptions, DataGridViewContentAlignment.MiddleLeft);
                if (c.AppearanceCell.TextOptions.WordWrap == WordWrap.Wrap) col.DefaultCellStyle.WrapMode = DataGridViewTriState.True;
                _grid.Columns.Add(col);
            }
            if (_columns.Count > 0) {
                SetRowCount(_view.RowCount);
                _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
                for (int i = 0; i < _columns.Count; i++) {
                    _grid.Columns[i].FillWeight = Math.Max(1, _columns[i].Width);
                    if (_columns[i].OptionsColumn.FixedWidth) _grid.Columns[i].AutoSizeMode = DataGridViewAutoSizeColumnMode.None;
                }
            }
            else
                _grid.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.None;
            _grid.RowHeadersVisible = _view.OptionsView.ShowIndicator;
            bool horz = _view.OptionsView.ShowHorizontalLines != DefaultBoolean.False, vert = _view.OptionsView.ShowVerticalLines != DefaultBoolean.False;
            _grid.CellBorderStyle = horz && vert ? DataGridViewCellBorderStyle.Single
                : horz ? DataGridViewCellBorderStyle.SingleHorizontal : vert ? DataGridViewCellBorderStyle.SingleVertical : DataGridViewCellBorderStyle.None;
            _grid.MultiSelect = _view.OptionsSelection.MultiSelect;
            _footer.Visible = _view.OptionsView.ShowFooter;
            ShowSortGlyphs();
            ShowFocus();
        }

        private static DataGridViewContentAlignment ToAlignment(TextOptions o, DataGridViewContentAlignment fallback)
        {
            switch (o.HAlignment) {
                case HorzAlignment.Center: return DataGridViewContentAlignment.MiddleCenter;
                case HorzAlignment.Far: return DataGridViewContentAlignment.MiddleRight;
                case HorzAlignment.Near: return DataGridViewContentAlignment.MiddleLeft;
                default: return fallback;
            }
        }

        private void ShowSortGlyphs()
        {
            for (int i = 0; i < _columns.Count; i++)
                _grid.Columns[i].HeaderCell.SortGlyphDirection = _columns[i].SortOrder == ColumnSortOrder.Ascending ? SortOrder.Ascending
                    : _columns[i].SortOrder == ColumnSortOrder.Descending ? SortOrder.Descending : SortOrder.None;
        }

        public void SetRowCount(int count)
        {
            CloseEditor(true);
            _syncing = true;
            try {
                _grid.RowCount = count;
                _grid.Invalidate();
            }
            finally { _syncing = false; }
            ShowSortGlyphs();
            _footer.Invalidate();
        }

        public void Invalidate() { _grid.Invalidate(); _footer.Invalidate(); }

        public void InvalidateRow(int rowHandle)
        {
            if (rowHandle >= 0 && rowHandle < _grid.RowCount) _grid.InvalidateRow(rowHandle);
            _footer.Invalidate();
        }

        /// <summary>Moves the DataGridView's current cell to the view's focused row and column.</summary>
        public void ShowFocus()
        {
            // While the view takes on the DataGridView's own current cell, there is nothing to move.
            if (_syncing) return;
            int row = _view.FocusedRowHandle;
            if (row < 0 || row >= _grid.RowCount || _grid.ColumnCount == 0) return;
            int col = Math.Max(0, _columns.IndexOf(_view.FocusedColumn));
            _syncing = true;
            try {
                if (_grid.CurrentCell == null || _grid.CurrentCell.RowIndex != row || _grid.CurrentCell.ColumnIndex != col)
                    _grid.CurrentCell = _grid.Rows[row].Cells[col];
                if (!_view.OptionsSelection.MultiSelect) {
                    _grid.ClearSelection();
                    _grid.Rows[row].Selected = true;
                }
            }
            catch (InvalidOperationException) { }
            finally { _syncing = false; }
        }

        private void OnCurrentCellChanged(object sender, EventArgs e)
        {
            if (_syncing || _grid.CurrentCell == null) return;
            _syncing = true;
            try {
                _view.FocusedColumn = ColumnAt(_grid.CurrentCell.ColumnIndex);
                _view.FocusedRowHandle = _grid.CurrentCell.RowIndex;
            }
            finally { _syncing = false; }
        }

        private void OnCellValueNeeded(object sender, DataGridViewCellValueEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            e.Value = c == null ? null : _view.GetRowCellDisplayText(e.RowIndex, c);
        }

        /// <summary>Applies the appearance the view, the column, RowStyle and RowCellStyle give a cell.</summary>
        private void OnCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || e.RowIndex < 0) return;
            AppearanceObject a = CellAppearance(e.RowIndex, c);
            if (!a.BackColor.IsEmpty) { e.CellStyle.BackColor = a.BackColor; e.CellStyle.SelectionBackColor = Blend(a.BackColor, SystemColors.Highlight); }
            if (!a.ForeColor.IsEmpty) { e.CellStyle.ForeColor = a.ForeColor; e.CellStyle.SelectionForeColor = a.ForeColor; }
            if (a.Options.UseFont) e.CellStyle.Font = a.Font;
            if (!_view.OptionsSelection.EnableAppearanceFocusedRow && !_view.OptionsSelection.EnableAppearanceFocusedCell) {
                e.CellStyle.SelectionBackColor = e.CellStyle.BackColor.IsEmpty ? SystemColors.Window : e.CellStyle.BackColor;
                e.CellStyle.SelectionForeColor = e.CellStyle.ForeColor.IsEmpty ? SystemColors.WindowText : e.CellStyle.ForeColor;
            }
        }

        private static Color Blend(Color a, Color b) { return Color.FromArgb((a.R + b.R) / 2, (a.G + b.G) / 2, (a.B + b.B) / 2); }

        private AppearanceObject CellAppearance(int rowHandle, GridColumn c)
        {
            AppearanceObject a = new AppearanceObject();
            if (!c.AppearanceCell.BackColor.IsEmpty) a.BackColor = c.AppearanceCell.BackColor;
            if (!c.AppearanceCell.ForeColor.IsEmpty) a.ForeColor = c.AppearanceCell.ForeColor;
            if (c.AppearanceCell.Options.UseFont) { a.Font = c.AppearanceCell.Font; a.Options.UseFont = true; }
            a.TextOptions.HAlignment = c.AppearanceCell.TextOptions.HAlignment;
            a.TextOptions.VAlignment = c.AppearanceCell.TextOptions.VAlignment;
            a.TextOptions.WordWrap = c.AppearanceCell.TextOptions.WordWrap;
            _view.RaiseRowStyle(new RowStyleEventArgs(rowHandle, a));
            _view.RaiseRowCellStyle(new RowCellStyleEventArgs(rowHandle, c, a, _view.GetRowCellValue(rowHandle, c)));
            return a;
        }

        /// <summary>Draws check boxes and progress bars, and hands the cell to CustomDrawCell.</summary>
        private void OnCellPainting(object sender, DataGridViewCellPaintingEventArgs e)
        {
            if (e.RowIndex < 0) return;
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null) return;
            RepositoryItem item = _view.GetRowCellRepositoryItem(e.RowIndex, c);
            object value = _view.GetRowCellValue(e.RowIndex, c);
            bool check = item is RepositoryItemCheckEdit;
            bool progress = item is RepositoryItemProgressBar;
            if (!check && !progress && !_view.HasCustomDrawCell) return;

            XtraEditors.ViewInfo.BaseEditViewInfo info = item != null ? item.CreateViewInfo() : new XtraEditors.ViewInfo.TextEditViewInfo(null);
            info.EditValue = value;
            info.Bounds = e.CellBounds;
            info.DisplayText = Convert.ToString(e.FormattedValue);
            AppearanceObject appearance = CellAppearance(e.RowIndex, c);
            RowCellCustomDrawEventArgs args = new RowCellCustomDrawEventArgs(new Utils.Drawing.GraphicsCache(e.Graphics), e.CellBounds, appearance, e.RowIndex, c, value, info.DisplayText, new GridCellInfo(e.RowIndex, c, info, e.CellBounds));
            _view.RaiseCustomDrawCell(args);
            if (args.Handled) { e.Handled = true; return; }

            bool selected = (e.State & DataGridViewElementStates.Selected) != 0 && (_view.OptionsSelection.EnableAppearanceFocusedRow || _view.OptionsSelection.EnableAppearanceFocusedCell);
            Color back = selected ? e.CellStyle.SelectionBackColor : (appearance.BackColor.IsEmpty ? e.CellStyle.BackColor : appearance.BackColor);
            using (SolidBrush b = new SolidBrush(back)) e.Graphics.FillRectangle(b, e.CellBounds);
            e.Paint(e.CellBounds, DataGridViewPaintParts.Border);
            Rectangle r = e.CellBounds;
            if (check) {
                XtraEditors.ViewInfo.CheckEditViewInfo ci = (XtraEditors.ViewInfo.CheckEditViewInfo)info;
                CheckState state = ((RepositoryItemCheckEdit)item).GetCheckState(value);
                ButtonState bs = state == CheckState.Checked ? ButtonState.Checked : ButtonState.Normal;
                if (ci.CheckInfo.State == Utils.Drawing.ObjectState.Disabled || item.ReadOnly) bs |= ButtonState.Inactive;
                Rectangle box = new Rectangle(r.X + (r.Width - 13) / 2, r.Y + (r.Height - 13) / 2, 13, 13);
                ControlPaint.DrawCheckBox(e.Graphics, box, bs | ButtonState.Flat);
            }
            else if (progress) {
                RepositoryItemProgressBar p = (RepositoryItemProgressBar)item;
                double v = value == null || value is DBNull ? 0 : Convert.ToDouble(value);
                double f = p.Maximum > p.Minimum ? Math.Max(0, Math.Min(1, (v - p.Minimum) / (p.Maximum - p.Minimum))) : 0;
                Rectangle bar = new Rectangle(r.X + 2, r.Y + 3, (int)((r.Width - 5) * f), r.Height - 7);
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r.X + 2, r.Y + 3, r.Width - 5, r.Height - 7);
                using (SolidBrush b = new SolidBrush(p.StartColor.IsEmpty ? Color.SteelBlue : p.StartColor)) e.Graphics.FillRectangle(b, bar);
                string text = p.GetDisplayText(value);
                if (!string.IsNullOrEmpty(text)) TextRenderer.DrawText(e.Graphics, text, e.CellStyle.Font, r, e.CellStyle.ForeColor, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
            }
            else {
                Color fore = selected ? e.CellStyle.SelectionForeColor : (appearance.ForeColor.IsEmpty ? e.CellStyle.ForeColor : appearance.ForeColor);
                using (SolidBrush b = new SolidBrush(fore))
                using (StringFormat sf = appearance.TextOptions.GetStringFormat())
                    e.Graphics.DrawString(args.DisplayText, appearance.Options.UseFont ? appearance.Font : e.CellStyle.Font, b, new Rectangle(r.X + 2, r.Y, r.Width - 4, r.Height), sf);
            }
            e.Handled = true;
        }

        private void OnFooterPaint(object sender, PaintEventArgs e)
        {
            int x = _grid.RowHeadersVisible ? _grid.RowHeadersWidth : 0;
            for (int i = 0; i < _columns.Count; i++) {
                GridColumn c = _columns[i];
                Rectangle r = new Rectangle(x - _grid.HorizontalScrollingOffset, 0, _grid.Columns[i].Width, _footer.Height - 1);
                x += _grid.Columns[i].Width;
                GridSummaryItem summary = c.Summary.Count > 0 ? c.Summary[0] : c.SummaryItem;
                GridFooterCellInfoArgs info = new GridFooterCellInfoArgs();
                info.SummaryItem = summary;
                info.Value = Summary(c, summary);
                info.DisplayText = summary.SummaryType == SummaryItemType.None ? string.Empty
                    : string.Format(string.IsNullOrEmpty(summary.DisplayFormat) ? "{0}" : summary.DisplayFormat, info.Value);
                AppearanceObject a = new AppearanceObject();
                a.TextOptions.HAlignment = c.AppearanceCell.TextOptions.HAlignment;
                FooterCellCustomDrawEventArgs args = new FooterCellCustomDrawEventArgs(new Utils.Drawing.GraphicsCache(e.Graphics), r, c, a, info);
                _view.RaiseCustomDrawFooterCell(args);
                if (args.Handled) continue;
                e.Graphics.DrawRectangle(SystemPens.ControlDark, r);
                a.DrawString(args.Cache, info.DisplayText, r);
            }
        }

        private object Summary(GridColumn c, GridSummaryItem summary)
        {
            SummaryItemType type = summary.SummaryType;
            if (type == SummaryItemType.None) return null;
            GridColumn source = string.IsNullOrEmpty(summary.FieldName) ? c : (_view.Columns[summary.FieldName] ?? c);
            decimal sum = 0, min = decimal.MaxValue, max = decimal.MinValue;
            int count = _view.RowCount;
            for (int h = 0; h < count; h++) {
                object v = _view.GetRowCellValue(h, source);
                decimal d;
                if (v == null || v is DBNull || !decimal.TryParse(Convert.ToString(v, System.Globalization.CultureInfo.InvariantCulture), System.Globalization.NumberStyles.Any, System.Globalization.CultureInfo.InvariantCulture, out d)) continue;
                sum += d; min = Math.Min(min, d); max = Math.Max(max, d);
            }
            switch (type) {
                case SummaryItemType.Sum: return sum;
                case SummaryItemType.Count: return count;
                case SummaryItemType.Min: return count == 0 ? 0 : min;
                case SummaryItemType.Max: return count == 0 ? 0 : max;
                case SummaryItemType.Average: return count == 0 ? 0 : sum / count;
                default: return null;
            }
        }

        private void OnColumnHeaderMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            GridColumn c = ColumnAt(e.ColumnIndex);
            if (c == null || e.Button != MouseButtons.Left || !_view.OptionsCustomization.AllowSort || c.OptionsColumn.AllowSort == DefaultBoolean.False) return;
            ColumnSortOrder order = c.SortOrder == ColumnSortOrder.Ascending ? ColumnSortOrder.Descending : ColumnSortOrder.Ascending;
            foreach (GridColumn other in _view.Columns) if (other != c && other.SortOrder != ColumnSortOrder.None) other.SortIndex = -1;
            foreach (GridColumn other in _view.Columns) if (other != c && other.SortIndex < 0 && other.SortOrder != ColumnSortOrder.None) { other.SortOrder = ColumnSortOrder.None; }
            c.SortIndex = 0;
            c.SortOrder = order;
        }

        private void OnCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0 || e.ColumnIndex < 0) return;
            if (e.Button == MouseButtons.Right && !_view.OptionsSelection.MultiSelect) {
                _view.FocusedRowHandle = e.RowIndex;
            }
        }

        private void OnCellMouseClick(object sender, DataGridViewCellMouseEventArgs e)
        {
            if (e.RowIndex < 0) return;
            Rectangle r = _grid.GetCellDisplayRectangle(e.ColumnIndex, e.RowIndex, false);
            RowClickEventArgs rc = new RowClickEventArgs(new MouseEventArgs(e.Button, e.Clicks, r.X + e.X, r.Y + e.Y, e.Delta), e.RowIndex);
            _view.RaiseRowClick(rc);
            if (rc.Handled || e.Button != MouseButtons.Left || e.ColumnIndex < 0) return;
            GridColumn c = ColumnAt(e.ColumnIndex);
            RepositoryItem item = _view.GetRowCellRepositoryItem(e.RowIndex, c);
            // A check box changes on a click; other editors open on a click of the focused cell or a double click.
            if (item is RepositoryItemCheckEdit || _view.OptionsBehavior.EditorShowMode == EditorShowMode.MouseDown || _view.OptionsBehavior.EditorShowMode == EditorShowMode.Click || e.Clicks == 1 && item is RepositoryItemPopupBase)
                ShowEditor(e.RowIndex, c);
        }

        private void OnMouseUp(object sender, MouseEventArgs e)
        {
            _view.RaiseMouseUp(e);
            if (e.Button != MouseButtons.Right) return;
            GridHitInfo hit = CalcHitInfo(e.Location);
            GridMenuType type = hit.InColumnPanel ? GridMenuType.Column : hit.InFooter ? GridMenuType.Summary : GridMenuType.Row;
            if (type == GridMenuType.Column && !_view.OptionsMenu.EnableColumnMenu) return;
            _view.RaisePopupMenuShowing(new PopupMenuShowingEventArgs(type, hit, e.Location));
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            _view.RaiseKeyDown(e);
            if (e.Handled) return;
            if ((e.KeyCode == Keys.F2 || e.KeyCode == Keys.Enter) && _editor == null) {
                ShowEditor(_view.FocusedRowHandle, _view.FocusedColumn);
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Space && _editor == null && _view.GetRowCellRepositoryItem(_view.FocusedRowHandle, _view.FocusedColumn) is RepositoryItemCheckEdit) {
                ShowEditor(_view.FocusedRowHandle, _view.FocusedColumn);
                e.Handled = true;
            }
        }

        public GridHitInfo CalcHitInfo(Point p)
        {
            GridHitInfo hit = new GridHitInfo();
            hit.HitPoint = p;
            if (_footer.Visible && _footer.Bounds.Contains(p)) { hit.HitTest = GridHitTest.Footer; return hit; }
            DataGridView.HitTestInfo h = _grid.HitTest(p.X, p.Y);
            hit.Column = ColumnAt(h.ColumnIndex);
            switch (h.Type) {
                case DataGridViewHitTestType.Cell: hit.HitTest = GridHitTest.RowCell; hit.RowHandle = h.RowIndex; break;
                case DataGridViewHitTestType.RowHeader: hit.HitTest = GridHitTest.RowIndicator; hit.RowHandle = h.RowIndex; break;
                case DataGridViewHitTestType.ColumnHeader: hit.HitTest = GridHitTest.Column; break;
                case DataGridViewHitTestType.TopLeftHeader: hit.HitTest = GridHitTest.ColumnPanel; break;
                default: hit.HitTest = GridHitTest.EmptyRow; break;
            }
            return hit;
        }

        public int[] GetSelectedRows()
        {
            List<int> rows = new List<int>();
            foreach (DataGridViewRow r in _grid.SelectedRows) rows.Add(r.Index);
            if (rows.Count == 0 && _view.IsValidRowHandle(_view.FocusedRowHandle) && !_view.OptionsSelection.MultiSelect) rows.Add(_view.FocusedRowHandle);
            rows.Sort();
            return rows.ToArray();
        }

        public void SelectRow(int rowHandle, bool selected)
        {
            if (rowHandle >= 0 && rowHandle < _grid.RowCount) _grid.Rows[rowHandle].Selected = selected;
        }

        public void MakeRowVisible(int rowHandle)
        {
            if (rowHandle < 0 || rowHandle >= _grid.RowCount) return;
            if (!_grid.Rows[rowHandle].Displayed) {
                try { _grid.FirstDisplayedScrollingRowIndex = rowHandle; }
                catch (InvalidOperationException) { }
            }
        }

        public Rectangle GetCellRectangle(int rowHandle, GridColumn column)
        {
            int col = _columns.IndexOf(column);
            return rowHandle >= 0 && rowHandle < _grid.RowCount && col >= 0 ? _grid.GetCellDisplayRectangle(col, rowHandle, false) : Rectangle.Empty;
        }

        public Rectangle GetRowRectangle(int rowHandle)
        {
            return rowHandle >= 0 && rowHandle < _grid.RowCount ? _grid.GetRowDisplayRectangle(rowHandle, false) : Rectangle.Empty;
        }

        public void BestFit(GridColumn column)
        {
            int i = _columns.IndexOf(column);
            if (i >= 0) _grid.AutoResizeColumn(i, DataGridViewAutoSizeColumnMode.AllCells);
        }

        private bool CanEdit(int rowHandle, GridColumn c)
        {
            return c != null && _view.IsValidRowHandle(rowHandle) && _view.OptionsBehavior.Editable && !_view.OptionsBehavior.ReadOnly
                && c.OptionsColumn.AllowEdit && c.OptionsColumn.AllowFocus;
        }

        /// <summary>Opens the cell's editor over the cell; a check box is toggled at once.</summary>
        public void ShowEditor(int rowHandle, GridColumn c)
        {
            CloseEditor(true);
            if (!CanEdit(rowHandle, c)) return;
            if (_view.FocusedRowHandle != rowHandle) _view.FocusedRowHandle = rowHandle;
            if (_view.FocusedColumn != c) _view.FocusedColumn = c;
            if (!_view.RaiseShowingEditor()) return;

            RepositoryItem item = _view.GetEditingRepositoryItem(rowHandle, c) ?? new RepositoryItemTextEdit();
            object value = _view.GetRowCellValue(rowHandle, c);
            if (c.OptionsColumn.ReadOnly || item.ReadOnly) {
                if (item is RepositoryItemCheckEdit) return;
            }

            if (item is RepositoryItemCheckEdit) {
                // The check box is toggled by an editor of its own, so its handlers see a CheckEdit.
                CheckEdit check = (CheckEdit)item.CreateEditor(true, value);
                check.IsModified = false;
                _view.ActiveEditor_ = check;
                // The value is posted before the item's own EditValueChanged handlers run, as they post and refresh the views.
                check.EditValueChanged += (s, e) => {
                    _view.RaiseCellValueChanging(rowHandle, c, check.EditValue);
                    BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(check.EditValue);
                    if (_view.RaiseValidatingEditor(ve)) _view.SetRowCellValue(rowHandle, c, ve.Value);
                };
                check.Checked = !check.Checked;
                _view.ActiveEditor_ = null;
                item.OwnerEdit = null;
                check.Dispose();
                return;
            }

            BaseEdit editor = item.CreateEditor(true, value);
            editor.IsModified = false;
            Rectangle r = _grid.GetCellDisplayRectangle(_columns.IndexOf(c), rowHandle, false);
            editor.Bounds = new Rectangle(r.X, r.Y, r.Width, Math.Max(r.Height, editor.Height));
            _editor = editor;
            _editRow = rowHandle;
            _editColumn = c;
            _view.ActiveEditor_ = editor;
            editor.EditValueChanged += OnEditorValueChanged;
            editor.KeyDown += OnEditorKeyDown;
            editor.Leave += OnEditorLeave;
            _grid.Controls.Add(editor);
            editor.Focus();
            if (editor is TextEdit) ((TextEdit)editor).SelectAll();
            _view.RaiseShownEditor();
        }

        private void OnEditorValueChanged(object sender, EventArgs e)
        {
            if (_editor != null) _view.RaiseCellValueChanging(_editRow, _editColumn, _editor.EditValue);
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
            PostEditor();
            // Only the editor that was left: a click on another cell may have opened that cell's editor meanwhile.
            if (_grid.IsHandleCreated) _grid.BeginInvoke(new MethodInvoker(() => { if (_editor == sender) CloseEditor(true); }));
        }

        /// <summary>Writes the open editor's value into its cell, if it was changed and validates.</summary>
        public bool PostEditor()
        {
            if (_editor == null || !_editor.IsModified) return true;
            BaseContainerValidateEditorEventArgs ve = new BaseContainerValidateEditorEventArgs(_editor.EditValue);
            if (!_view.RaiseValidatingEditor(ve)) {
                _editor.ErrorText = ve.ErrorText;
                return false;
            }
            _editor.IsModified = false;
            _view.SetRowCellValue(_editRow, _editColumn, ve.Value);
            return true;
        }

        public void CloseEditor(bool post)
        {
            if (_editor == null) return;
            if (post && !PostEditor()) return;
            // A handler of the posted value may have closed the editor already.
            if (_editor == null) return;
            BaseEdit editor = _editor;
            _editor = null;
            _view.ActiveEditor_ = null;
            editor.EditValueChanged -= OnEditorValueChanged;
            editor.KeyDown -= OnEditorKeyDown;
            editor.Leave -= OnEditorLeave;
            editor.Properties.OwnerEdit = null;
            _grid.Controls.Remove(editor);
            editor.Dispose();
            InvalidateRow(_editRow);
            _view.RaiseHiddenEditor();
        }

        public void Dispose()
        {
            CloseEditor(false);
            _control.Controls.Remove(_grid);
            _control.Controls.Remove(_footer);
            _grid.Dispose();
            _footer.Dispose();
        }
    }
}
