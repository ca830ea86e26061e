using System;
using System.Collections;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// Orders list view items by the text of one column. Columns holding numbers (ids, page codes)
    /// compare by value, others as text ignoring case; descending order reverses the result.
    /// </summary>
    public class ViewSorter : IComparer
    {
        private int sortColumn = 0;
        private SortOrder order = SortOrder.Ascending;

        public int SortColumn
        {
            get { return sortColumn; }
            set { sortColumn = value; }
        }

        public SortOrder Order
        {
            get { return order; }
            set { order = value; }
        }

        public int Compare(object x, object y)
        {
            if (order == SortOrder.None)
            {
                return 0;
            }

            string textX = GetText(x as ListViewItem);
            string textY = GetText(y as ListViewItem);

            int result;
            long valueX, valueY;
            if (Int64.TryParse(textX, out valueX) && Int64.TryParse(textY, out valueY))
            {
                result = valueX.CompareTo(valueY);
            }
            else
            {
                result = String.Compare(textX, textY, StringComparison.CurrentCultureIgnoreCase);
            }

            return (order == SortOrder.Descending) ? -result : result;
        }

        private string GetText(ListViewItem item)
        {
            if (item == null || sortColumn >= item.SubItems.Count)
            {
                return String.Empty;
            }
            return item.SubItems[sortColumn].Text;
        }
    }
}
