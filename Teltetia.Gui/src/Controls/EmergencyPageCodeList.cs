/*
 * Shows emergency page codes in a three-column list view (number, name, category), and each row's
 * Tag holds the code object it came from. Assigning PageCodes sorts that list in place by page
 * code and rebuilds every row. The columns are sized only on the first assignment.
 * AddPageCodeToList appends and selects a single row instead of rebuilding. Column clicks set up
 * the ViewSorter installed as the item sorter, and the Delete key and selection changes raise the
 * DeleteCode and PageCodeSelected events.
 */
using System;
using System.Windows.Forms;
using System.Collections.Generic;
using Teltetia.Gui.Views;
using Teltetia.Core;
using Teltetia.Resource;
using Teltetia.Gui.Commands;
using System.Collections;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Services;
using System.ComponentModel;

namespace Teltetia.Gui.Controls
{
    public class EmergencyPageCodeList : ListView
    {
        #region Private members

        /// <summary>
        /// Holds the list last assigned through PageCodes. RecalculateListItems sorts it in place,
        /// so the caller's list object is reordered too.
        /// </summary>
        List<UpdatableEmergencyPageCode> mPageCodeList;
        /// <summary>
        /// Set after the first PageCodes assignment, even an empty one, so later assignments keep
        /// the current column widths.
        /// </summary>
        bool mColumnWidthsInitialized = false;
        /// <summary>
        /// Created once in the constructor and installed as ListViewItemSorter. OnColumnClick
        /// changes its column and order before each Sort.
        /// </summary>
        readonly ViewSorter lvwColumnSorter;

        #endregion

        #region Public properties

        /// <summary>
        /// Gets or sets the collection of emergency page codes.
        /// </summary>
        /// <value>The page code list.</value>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyPageCode> PageCodes
        {
            get { return mPageCodeList; }
            set
            {
                mPageCodeList = value;

                // The assigned list must not be null, because the rebuild sorts and enumerates it.
                RecalculateListItems();

                if (!mColumnWidthsInitialized)
                {
                    // With rows present, column 0 fits its header and columns 1 and 2 fit their
                    // content. Each is then raised to a floor of 50, 125 and 100 pixels, so a name
                    // column that auto-sizes to 90 ends up at 125.
                    if (Items.Count > 0)
                    {
                        Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                        Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                        Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                        if (Columns[0].Width < 50)
                        {
                            Columns[0].Width = 50;
                        }

                        if (Columns[1].Width < 125)
                        {
                            Columns[1].Width = 125;
                        }

                        if (Columns[2].Width < 100)
                        {
                            Columns[2].Width = 100;
                        }
                    }

                    else
                    {
                        // With no rows there is nothing to fit, so the first two columns take
                        // their floors and the category column gets the rest of the control width:
                        // on a 400-pixel-wide control it is 400 - 175 = 225.
                        Columns[0].Width = 50;
                        Columns[1].Width = 125;
                        Columns[2].Width = Width - 175;
                    }

                    mColumnWidthsInitialized = true;
                }
            }
        }

        #endregion

        #region Public events

        public event EventHandler PageCodeSelected;

        public event EventHandler DeleteCode;

        #endregion
        /// <summary>
        /// Initializes a new instance of the <see cref="EmergencyPageCodeList"/> class.
        /// </summary>
        public EmergencyPageCodeList()
        {
            SelectedIndexChanged += OnSelectedIndexChanged;
            ColumnClick += OnColumnClick;
            KeyUp += PageCodeList_KeyUp;

            // Columns are inserted here, before any PageCodes assignment, because the width setup
            // and row building index columns 0 to 2.
            InitialisePageCodeList();

            lvwColumnSorter = new ViewSorter();
            ListViewItemSorter = lvwColumnSorter;
        }

        private void PageCodeList_KeyUp(object sender, KeyEventArgs e)
        {
            // Needs a focused item, which OnSelectedIndexChanged supplies when a selection appears
            // without one. The KeyEventArgs are passed on as the event data.
            if ((e.KeyCode == Keys.Delete) && (FocusedItem != null))
            {
                if (DeleteCode != null)
                {
                    DeleteCode(sender, e);
                }
            }
        }

        /// <summary> 
        /// This method contains the code for re-ordering the page code columns.
        /// Whenever a column is clicked, it resorts the page codes by that column and displays
        /// the new order. If the same column is clicked successively, it reverses the
        /// sort order.
        /// </summary>
        /// <param name="o"></param>
        /// <param name="e"></param>
        private void OnColumnClick(object o, ColumnClickEventArgs e)
        {
            // Clicking the current sort column flips its order, and any other column becomes the
            // sort column starting ascending. For example, clicking column 1 twice gives ascending
            // and then descending.
            if (e.Column == lvwColumnSorter.SortColumn)
            {
                if (lvwColumnSorter.Order == SortOrder.Ascending)
                {
                    lvwColumnSorter.Order = SortOrder.Descending;
                }
                else
                {
                    lvwColumnSorter.Order = SortOrder.Ascending;
                }
            }
            else
            {
                lvwColumnSorter.SortColumn = e.Column;
                lvwColumnSorter.Order = SortOrder.Ascending;
            }

            Sort();
        }

        void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            // Focuses the first selected row when nothing has focus, so the FocusedItem check in
            // PageCodeList_KeyUp can pass.
            if ((SelectedItems.Count > 0) && (FocusedItem == null))
            {
                SelectedItems[0].Focused = true;
            }

            if (PageCodeSelected != null)
            {
                PageCodeSelected(this, e);
            }
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            // Ctrl+A selects every row, after the base key handling has run.
            if ((e.KeyCode == Keys.A) && e.Control)
            {
                foreach (ListViewItem item in Items)
                {
                    item.Selected = true;
                }
            }
        }

        #region Public properties

        /// <summary>
        /// Gets whether the selected category can be deleted
        /// </summary>
        /// <value><c>true</c> if this instance can delete category; otherwise, <c>false</c>.</value>
        public bool CanDeleteCategory
        {
            get
            {
                if (SelectedItems.Count == 0)
                {
                    return false;
                }

                // Only the first selected row is checked. Its Tag cast holds because both
                // row-building paths store an UpdatableEmergencyPageCode there.
                if (((UpdatableEmergencyPageCode)SelectedItems[0].Tag).EmergencyPageCodeCategory != null)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the selected code(s) can be cut and deleted
        /// </summary>
        /// <value><c>true</c> if this instance can cut; otherwise, <c>false</c>.</value>
        public bool CanCut
        {
            get
            {
                if (SelectedItems.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether the selected code(s) can be copied
        /// </summary>
        /// <value><c>true</c> if this instance can copy; otherwise, <c>false</c>.</value>
        public bool CanCopy
        {
            get
            {
                if (SelectedItems.Count > 0)
                {
                    return true;
                }
                return false;
            }
        }

        /// <summary>
        /// Gets whether there are valid code(s) in the cut & paste buffer
        /// </summary>
        /// <value><c>true</c> if this instance can paste; otherwise, <c>false</c>.</value>
        public bool CanPaste
        {
            get
            {
                // Paste is offered only when the clipboard holds a page code list and no row is
                // selected.
                if (ClipboardService.ContainsData(typeof(List<UpdatableEmergencyPageCode>)))
                {
                    if (SelectedItems.Count > 0)
                    {
                        return false;
                    }
                    return true;
                }

                return false;
            }
        }

        #endregion
        #region Private methods

        private void InitialisePageCodeList()
        {
            Columns.Insert(0, Teltetia.Resource.Resources.IdPageNo);
            Columns.Insert(1, Teltetia.Resource.Resources.IdPageName);
            Columns.Insert(2, Teltetia.Resource.Resources.IdPageCategory);
        }

        private static string RestrictCodeName(string input)
        {
            // Names over PageCode.NameCharsMax keep their first NameCharsMax - 3 characters plus
            // "...", so the result is exactly the limit: with a limit of 10, a 14-character name
            // becomes 7 characters and "...".
            if (input.Length > PageCode.NameCharsMax)
                return string.Format("{0}{1}", input.Substring(0, PageCode.NameCharsMax - 3), "...");
            else
                return input;
        }

        /// <summary>
        /// Orders codes by their PageCode values through CompareTo, which gives
        /// RecalculateListItems ascending page-code order.
        /// </summary>
        class UpdatableEmergencyPageCodeComparer : Comparer<UpdatableEmergencyPageCode>
        {
            public override int Compare(UpdatableEmergencyPageCode x, UpdatableEmergencyPageCode y)
            {
                return x.PageCode.CompareTo(y.PageCode);
            }
        }

        void RecalculateListItems()
        {
            // Clearing first makes a reassignment replace the rows rather than append to them.
            // Unlike AddPageCodeToList, this path shows names untruncated.
            Items.Clear();
            mPageCodeList.Sort(new UpdatableEmergencyPageCodeComparer());
            
            foreach (UpdatableEmergencyPageCode code in mPageCodeList)
            {
                ListViewItem item = new ListViewItem();
                item.Text = code.PageCode.ToString();
                item.SubItems.Add(code.Name);
                string category = Resources.IdNoCategory;
                if (code.EmergencyPageCodeCategory != null)
                {
                    category = code.EmergencyPageCodeCategory.Name;
                }
                item.SubItems.Add(category);

                item.Tag = code;
                Items.Insert(Items.Count, item);
            }
        }

        #endregion
        #region Public methods

        public ListViewItem AddPageCodeToList(UpdatableEmergencyPageCode code)
        {
            // Truncates Name on the code object itself, so the shortened name persists beyond this
            // row.
            code.Name = RestrictCodeName(code.Name);
            ListViewItem item = new ListViewItem();
            item.Text = code.PageCode.ToString();
            item.SubItems.Add(code.Name);
            item.SubItems.Add(code.EmergencyPageCodeCategory != null ? code.EmergencyPageCodeCategory.Name : Resources.IdNoCategory);
            item.Tag = code;
            // Only a row is added; the code is not added to the PageCodes list.
            Items.Add(item);

            // Focusing and selecting the new row lets the Delete key and the Can* properties act
            // on it straight away.
            Focus();
            item.EnsureVisible();
            item.Focused = true;
            item.Selected = true;

            return item;
        }

        #endregion
    }
}
