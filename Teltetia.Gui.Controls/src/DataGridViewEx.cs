/*
 * Extends the grid so that every row shares one context menu, a right-click selects the row it
 * lands on before that menu opens, and disabled cells show "-" in place of their value. The menu
 * reaches rows that already exist through the RowContextMenuStrip setter and reaches rows added
 * later through the RowsAdded handler. EnableCell sets a cell's ReadOnly flag and then calls
 * SetCell, which reads that flag to decide what to show.
 */
using System;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    public class DataGridViewEx : DataGridView
    {
        /// <summary>
        /// Shown in every read-only cell. A combo cell's value is expected to be one of its Items,
        /// so SetCell adds this entry while the cell is disabled and removes it again when the cell
        /// is enabled.
        /// </summary>
        private const string DisabledString = "-";
        private ContextMenuStrip _rowContextMenuStrip;

        public DataGridViewEx()
        {
            DoubleBuffered = true;
            // Runs on a right-click, so the clicked row is selected by the time its context menu
            // opens.
            CellMouseDown += OnDataGridViewCellMouseDown;
            RowsAdded += OnDataGridViewRowsAdded;
        }

        /// <summary>
        /// Gets and sets the context menu strip that is used on each row
        /// </summary>
        public ContextMenuStrip RowContextMenuStrip
        {
            get
            {
                return _rowContextMenuStrip;
            }
            set
            {
                _rowContextMenuStrip = value;
                // This loop covers the rows already in the grid. Rows added later get the menu
                // from OnDataGridViewRowsAdded.
                foreach (DataGridViewRow row in Rows)
                {
                    row.ContextMenuStrip = _rowContextMenuStrip;
                }
            }
        }

        public void EnableCell(DataGridViewCell cell, bool enabled, object value)
        {
            // ReadOnly must be set before SetCell runs, because SetCell chooses between "-" and
            // the given value from this flag.
            cell.ReadOnly = !enabled;
            SetCell(cell, value);
        }

        /// <summary>
        /// When the cell is read-only, value is ignored. For an enabled combo cell, value must be a
        /// boxed int index into Items, because of the cast at the end. Example: Items {"A","B"}
        /// disabled gives {"A","B","-"} with value "-"; enabling it with 1 removes "-" and selects
        /// "B". "-" is appended at the end, so the indexes of the other items stay the same.
        /// </summary>
        public void SetCell(DataGridViewCell cell, object value)
        {
            if (cell is DataGridViewComboBoxCell)
            {
                DataGridViewComboBoxCell dgvCell = cell as DataGridViewComboBoxCell;
                if (dgvCell.ReadOnly)
                {
                    // The check keeps "-" from being added twice when a cell that is already
                    // disabled is disabled again.
                    if (!SearchForComboBoxString(dgvCell, DisabledString))
                    {
                        dgvCell.Items.Add(DisabledString);
                    }

                    dgvCell.Value = DisabledString;
                }
                else
                {
                    if (SearchForComboBoxString(dgvCell, DisabledString))
                    {
                        dgvCell.Items.Remove(DisabledString);
                    }

                    dgvCell.Value = dgvCell.Items[(int)value];
                }
            }
            else
            {
                if (cell.ReadOnly)
                {
                    cell.Value = DisabledString;
                }
                else
                {
                    cell.Value = value;
                }
            }
        }

        /// <summary>
        /// Does the given combo box contain a list item exactly matching the given string.
        /// </summary>
        public bool SearchForComboBoxString(DataGridViewComboBoxCell cell, string str)
        {
            // Every item is cast to string, so a combo cell holding non-string items throws here.
            foreach (string item in cell.Items)
            {
                if (item.CompareTo(str) == 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// This function sets the minimum widths of all the columns in the grid such that they 
        /// show all the data.  Run this whenever a column is added or deleted.
        /// </summary>
        public void SetColumnMinWidths()
        {
            foreach (DataGridViewColumn col in Columns)
            {
                // AllCells mode measures the header cell as well as every data cell, so no column
                // can be dragged narrower than its widest content.
                col.MinimumWidth = col.GetPreferredWidth(DataGridViewAutoSizeColumnMode.AllCells, true);
            }
        }

        private void OnDataGridViewCellMouseDown(object sender, DataGridViewCellMouseEventArgs e)
        {
            // Header-row clicks report RowIndex -1 and are ignored.
            if (e.RowIndex < 0)
            {
                return;
            }

            if (e.Button == MouseButtons.Right)
            {
                // A row that is already selected keeps the current selection, so a right-click
                // inside a multi-row selection leaves all of those rows selected.
                if (!Rows[e.RowIndex].Selected)
                {
                    ClearSelection();
                    Rows[e.RowIndex].Selected = true;
                }

                Focus();
            }
        }

        private void OnDataGridViewRowsAdded(object sender, DataGridViewRowsAddedEventArgs e)
        {
            //  Make the added rows reference the context menu strip
            for (int n = 0; n < e.RowCount; n++)
            {
                // e.RowIndex is the first new row, and the e.RowCount rows added follow it one
                // after another.
                Rows[e.RowIndex + n].ContextMenuStrip = RowContextMenuStrip;
            }
        }
    }
}
