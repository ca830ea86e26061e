// Stand-in for DevExpress (outside code no registry serves): members the Teltetia.Gui dialogs, log viewer and
// wizards call that the rest of the stand-in lacks, written from those calls.
namespace DevExpress.XtraGrid.Views.Grid
{
    /// <summary>A value offered in a column's filter list, with the text shown for it.</summary>
    public class FilterItem
    {
        public FilterItem(string text, object value) { Text = text; Value = value; }
        public string Text { get; set; }
        public object Value { get; set; }
        public override string ToString() { return Text; }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    using DevExpress.Data;
    using DevExpress.XtraGrid.Columns;

    public static class GridColumnSortInfoCollectionExtras
    {
        /// <summary>Sorts the view by one more column, in the given order.</summary>
        public static void Add(this GridColumnSortInfoCollection sortInfo, GridColumn column, ColumnSortOrder sortOrder)
        {
            sortInfo.Add(new GridColumnSortInfo(column, sortOrder));
        }
    }
}
