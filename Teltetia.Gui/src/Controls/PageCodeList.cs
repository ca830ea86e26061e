using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Security;
using Teltetia.Gui.Views;

using Resources = Teltetia.Resource.Resources;

namespace Teltetia.Gui.Controls
{
   /// <summary>
   /// A list control used to show all available page codes
   /// </summary>
   public class PageCodeList : ListView, ISecuredControl
   {
      /// <summary>
      /// Gets and sets the Page Code List
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public List<UpdatablePageCode> PageCodes
      {
         get
         {
            return mPageCodeList;
         }
         set
         {
            // BeginUpdate and EndUpdate bracket the rebuild so the list redraws once, not once per
            // added item.
            BeginUpdate();
            mPageCodeList = value;
            RecalculateListItems();
            // Column widths are sized only on the first assignment, so widths the user has dragged
            // survive later reloads.
            if (!mColumnWidthsInitialized)
            {
               if (Items.Count > 0)
               {
                  // The number column fits its header, and the other two fit their longest text.
                  Columns[0].AutoResize(ColumnHeaderAutoResizeStyle.HeaderSize);
                  Columns[1].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);
                  Columns[2].AutoResize(ColumnHeaderAutoResizeStyle.ColumnContent);

                  // Minimum widths of 50, 100 and 100 pixels keep each column usable when its
                  // content is short.
                  if (Columns[0].Width < 50)
                  {
                     Columns[0].Width = 50;
                  }
                  if (Columns[1].Width < 100)
                  {
                     Columns[1].Width = 100;
                  }
                  if (Columns[2].Width < 100)
                  {
                     Columns[2].Width = 100;
                  }
               }
               else
               {
                  // With no items there is no content to measure, so fixed widths are used and the
                  // category column takes the rest of the control.
                  Columns[0].Width = 50;
                  Columns[1].Width = 100;
                  // 154 is 50 plus 100 plus a few pixels of margin, so on a 400 pixel wide list
                  // the category column gets 246.
                  Columns[2].Width = this.Width - 154;
               }
               mColumnWidthsInitialized = true;
            }
            EndUpdate();
         }
      }

      /// <summary>
      /// Database of all page codes
      /// </summary>
      private List<UpdatablePageCode> mPageCodeList;

      /// <summary>
      /// Indicates whether columns have been initialized or not
      /// </summary>
      private bool mColumnWidthsInitialized;

      private ViewSorter lvwColumnSorter;

      /// <summary>
      /// Event fired when Page Code selected
      /// </summary>
      public event EventHandler PageCodeSelected;

      /// <summary>
      /// Event fired when Page Code delete
      /// </summary>
      public event EventHandler DeleteCode;

      /// <summary>
      /// Default constructor
      /// </summary>
      public PageCodeList()
      {
         this.SelectedIndexChanged += new EventHandler(OnSelectedIndexChanged);
         this.ColumnClick += new ColumnClickEventHandler(OnColumnClick);
         KeyUp += new KeyEventHandler(PageCodeList_KeyUp);
         // Under Mono a list whose columns are sized while its page is hidden keeps its rows over
         // the column headers; laying it out again once shown brings the headers back.
         VisibleChanged += (s, e) => { if (Visible) { BeginUpdate(); EndUpdate(); } };

         InitialiseColumns();

         // Installing the sorter here means every Items.Add afterwards is placed by the current
         // sort column and order.
         lvwColumnSorter = new ViewSorter();
         this.ListViewItemSorter = lvwColumnSorter;
      }

      void PageCodeList_KeyUp(object sender, KeyEventArgs e)
      {
         // The delete request is raised only when something is selected, so handlers can assume
         // SelectedItems holds at least one entry.
         if ((e.KeyCode == Keys.Delete) && (SelectedItems.Count > 0))
         {
            if (null != DeleteCode)
            {
               DeleteCode.Invoke(sender, e);
            }
         }
      }

      /// <summary>
      /// Method to handle when a column at the top of the list view is clicked
      /// to sort the text by ascending or descending depending on the current
      /// state
      /// </summary>
      /// <param name="o">
      /// The object calling the function
      /// </param>
      /// <param name="e">
      /// Event arguments which indicated which column has been clicked.
      /// </param>
      private void OnColumnClick (object o, ColumnClickEventArgs e)
      { 
         // Determine if clicked column is already the column that is being sorted. 
         if (e.Column == lvwColumnSorter.SortColumn)
         {
            // Reverse the current sort direction for this column. 
            if (lvwColumnSorter.Order == SortOrder.Ascending)
            {
               // Clicking the column already sorted flips its direction; any other order value is
               // treated as descending and becomes ascending.
               lvwColumnSorter.Order = SortOrder.Descending;
            }
            else
            {
               lvwColumnSorter.Order = SortOrder.Ascending;
            }
         }
         else
         {
            // Set the column number that is to be sorted; default to ascending. 
            lvwColumnSorter.SortColumn = e.Column;
            lvwColumnSorter.Order = SortOrder.Ascending;
         }

         // Perform the sort with these new sort options.
         Sort();
      }

      /// <summary>
      /// Method to handle when the selection of the item in the
      /// list control changes, so that the currently seleceted
      /// item can be passed to anything that may need to know.
      /// </summary>
      /// <param name="sender">
      /// The object calling this function
      /// </param>
      /// <param name="e">
      /// Event arguments for this function
      /// </param>
      void OnSelectedIndexChanged(object sender, EventArgs e)
      {
         // Giving the first selected item focus means keyboard navigation and FocusedItem work
         // after a selection made in code.
         if ((SelectedItems.Count > 0) && (FocusedItem == null))
         {
            SelectedItems[0].Focused = true;
         }

         // Fire the SelectedItemChanged event to notify anything that
         // cares that a new item has been selected
         if (null != PageCodeSelected)
         {
            PageCodeSelected.Invoke(this, e);
         }
      }

      protected override void OnKeyDown(KeyEventArgs e)
      {
         base.OnKeyDown(e);

         // Ctrl+A selects every item; each assignment raises SelectedIndexChanged, so
         // PageCodeSelected may fire once per item.
         if (e.KeyCode == Keys.A && e.Control)
         {
            foreach (ListViewItem item in Items)
            {
               item.Selected = true;
            }
         }
      }

      /// <summary>
      /// This method adds the columns that are used in this list view
      /// </summary>
      private void InitialiseColumns()
      {
         // The column order here (number, name, category) is what the subitem order in
         // RecalculateListItems and AddPageCodeToList depends on.
         Columns.Insert(0, Resources.IdPageNo);
         Columns.Insert(1, Resources.IdPageName);
         Columns.Insert(2, Resources.IdPageCategory);
      }

      /// <summary>
      /// Return the restricted version of the Page Code
      /// name.
      /// </summary>
      /// <param name="input">
      /// The input string to attempt to restrict
      /// </param>
      /// <returns>
      /// The restricted string, if more than the
      /// maximum characters allowed
      /// </returns>
      private string RestrictCodeName(string input)
      {
         // Names longer than the maximum are cut and end in "...", so the result is exactly
         // NameCharsMax characters; for example, a maximum of 10 keeps 7 characters plus the dots.
         if (input.Length > PageCode.NameCharsMax)
         {
            return string.Format("{0}{1}", input.Substring(0, (PageCode.NameCharsMax - 3)), "...");
         }
         else
         {
            return input;
         }
      }

      /// <summary>
      /// Recalculate list view items.
      /// </summary>
      private void RecalculateListItems()
      {
         // Clear the list of page codes
         Items.Clear();

         // The stored list itself is sorted by page number in place, so the caller's list order
         // changes too.
         mPageCodeList.Sort(new Comparison<UpdatablePageCode>
            (
               delegate(UpdatablePageCode x, UpdatablePageCode y)
               {
                  return x.PageNo.CompareTo(y.PageNo);
               }
            )
         );

         // Add each page code into the list
         foreach (UpdatablePageCode pageCode in mPageCodeList)
         {
            ListViewItem item = new ListViewItem();
            item.Text = pageCode.PageNo.ToString();
            item.SubItems.Add(pageCode.Name);
            // Codes with no category show the no-category text instead of an empty cell.
            string category = Resources.IdNoCategory;
            if (pageCode.PageCodeCategory != null)
            {
               category = pageCode.PageCodeCategory.Name;
            }
            item.SubItems.Add(category);
            // The page code is kept in Tag so handlers can get the object back from the selected
            // item.
            item.Tag = pageCode;
            Items.Add(item);
         }
      }

      /// <summary>
      /// Clear all page codes from the list view
      /// </summary>
      private void ClearAllPageCodes()
      {
         Items.Clear();
      }

      /// <summary>
      /// Add a new page code item to the list and ensure that it is
      /// selected and in view.
      /// </summary>
      /// <param name="code">
      /// The code to be added to the list.
      /// </param>
      /// <returns>
      /// The new list item
      /// </returns>
      public ListViewItem AddPageCodeToList(UpdatablePageCode code)
      {
         // The name is shortened on the code object itself, not just in the shown text, so the
         // caller's object changes.
         code.Name = RestrictCodeName(code.Name);
         ListViewItem newItem = new ListViewItem();
         newItem.Text = code.PageNo.ToString();
         newItem.SubItems.Add(code.Name);
         string category = Resources.IdNoCategory;
         if (code.PageCodeCategory != null)
         {
            category = code.PageCodeCategory.Name;
         }
         newItem.SubItems.Add(category);
         newItem.Tag = code;
         // The new item is not added to mPageCodeList; the sorter places it by the current column
         // and order.
         this.Items.Add(newItem);

         // Focus is taken before selecting so the new item shows as actively selected and scrolled
         // into view.
         this.Focus();
         newItem.EnsureVisible();
         newItem.Focused = true;
         newItem.Selected = true;

         return newItem;

      }

      #region ISecuredControl Members

      private bool restricted;

      /// <summary>
      /// The property that indicates whether the view is 'restricted', and should be read-only.
      /// </summary>
      [Browsable(false)]
      [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
      public bool Restricted
      {
         get
         {
            return restricted;
         }
         set
         {
            this.restricted = value;
         }
      }

      #endregion
   }
}
