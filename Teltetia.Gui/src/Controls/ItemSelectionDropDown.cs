/*
 * Combo box base for choosing one entity of type T from a list, drawn by the control itself. The
 * entities are kept in a private list; LoadCombobox copies them into Items, adds a placeholder
 * string when the list is empty or when nothing may be selected, and restores the previous
 * selection. Subclasses give the two placeholder strings, may change the display name and may
 * sort. While the list is rebuilt, suppressSelectionChangedEvents stops SelectedIndexChanged from
 * reaching subscribers. AddItem, UpdateItem and DeleteItem change the list after loading and keep
 * the placeholder at index 0 in step.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;

namespace Teltetia.Gui.Controls
{
    public abstract class ItemSelectionDropDown<T> : ComboBox
        where T : UniverseEntity
    {
        #region Member Vars

        private bool highlightUnselected = true;
        private bool allowNothingToBeSelected = true;
        /// <summary>
        /// True while Items is being rebuilt or edited; OnSelectedIndexChanged drops events during
        /// that time.
        /// </summary>
        private bool suppressSelectionChangedEvents;
        private Color unselectedHighlightColor = Color.Red;
        /// <summary>
        /// One brush reused for every item draw, its color changed per item; disposed in Dispose.
        /// </summary>
        private SolidBrush textBrush = new SolidBrush(Color.Empty);
        /// <summary>
        /// The entities the control shows; Items holds these plus any placeholder string.
        /// </summary>
        private List<T> dataSource;

        #endregion

        public ItemSelectionDropDown()
        {
            // Owner draw is needed so entities are drawn with GetUniverseEntityDisplayName instead
            // of ToString and the placeholder can be colored.
            this.DrawMode = DrawMode.OwnerDrawFixed;
            this.DropDownStyle = ComboBoxStyle.DropDownList;

            Font = new Font("Microsoft Sans Serif", 8.25f);
            dataSource = new List<T>();
        }

        protected T SelectedUniverseEntity
        {
            // The cast gives null when a placeholder string is selected.
            get => SelectedItem as T;
            set 
            {
                if (value != null)
                {
                    SelectedItem = value;

                    return;
                }

                // A null value selects index 0, which is the "nothing selected" or "no items"
                // entry, or the first entity when no placeholder was inserted.
                if (Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }
        }

        protected abstract string NoItemsAvailableString { get; }

        protected abstract string NoItemSelectedString { get; }

        public bool HighlightUnselected
        {
            get => highlightUnselected;

            set
            {
                highlightUnselected = value;
                Invalidate();
            }
        }

        public bool AllowNothingToBeSelected
        {
            get => allowNothingToBeSelected;

            set
            {
                allowNothingToBeSelected = value;
                // Reloads at once so the placeholder is added or removed to match the new setting.
                LoadCombobox();
            }
        }

        public Color UnselectedHighlightColor
        {
            get => unselectedHighlightColor;

            set
            {
                unselectedHighlightColor = value;

                Invalidate();
            }
        }

        public IEnumerable ItemsToShowInDropDown
        {
            // Returns a copy, so callers cannot change the private list behind the control's back.
            get => new List<T>(dataSource);
            set
            {
                dataSource.Clear();
                
                if (value != null)
                {
                    // The foreach casts each element to T, so an element of another type throws an
                    // InvalidCastException.
                    foreach (T t in value)
                    {
                        dataSource.Add(t);
                    }
                }

                LoadCombobox();
            }
        }

        protected override void OnSelectedIndexChanged(EventArgs e)
        {
            // Drops the event while the list is rebuilt, so subscribers see only real user or
            // caller changes.
            if (suppressSelectionChangedEvents)
            {
                return;
            }

            base.OnSelectedIndexChanged(e);
        }

        protected virtual void LoadCombobox()
        {
            try
            {
                this.BeginUpdate();

                // Kept before Items is cleared so the same entity can be selected again after the
                // reload.
                object lastSelectedItem = SelectedItem;
                suppressSelectionChangedEvents = true;

                this.Items.Clear();

                if (ItemsToShowInDropDown != null)
                {
                    bool foundOneItem = false;

                    IEnumerator enumerator = ItemsToShowInDropDown.GetEnumerator();

                    while (enumerator.MoveNext())
                    {
                        foundOneItem = true;
                        Items.Add(enumerator.Current);
                    }

                    // Example: with entities A and B and AllowNothingToBeSelected true, Items
                    // becomes [no-selection string, A, B]; with no entities it becomes [no-items
                    // string] alone.
                    if (!foundOneItem)
                    {
                        Items.Add(NoItemsAvailableString);
                    }
                    else if (AllowNothingToBeSelected)
                    {
                        Items.Insert(0, NoItemSelectedString);
                    }

                    // If the earlier item is no longer in the list, nothing is selected and the
                    // next step falls back to index 0.
                    SelectedItem = lastSelectedItem;

                    if (SelectedItem == null)
                    {
                        SelectedIndex = 0;
                    }
                }
                else
                {
                    Items.Add(NoItemsAvailableString);
                    SelectedIndex = 0;
                }

                // Cleared only after selection has been restored, so those selection changes raise
                // no event.
                suppressSelectionChangedEvents = false;
            }
            finally
            {
                this.EndUpdate();
            }
        }

        protected virtual string GetUniverseEntityDisplayName(T entity)
        {
            return entity.Name;
        }

        /// <summary>
        /// Sorts and reloads the whole list, so the new item appears in the subclass's order.
        /// </summary>
        protected void AddItem(T item)
        {
            dataSource.Add(item);
            Sort(dataSource);
            LoadCombobox();

            UpdateFirstItemString();
        }

        protected virtual void Sort(List<T> dataSource)
        {
            // noop
        }

        /// <summary>
        /// Index 0 is assumed to be a placeholder when nothing may be selected. Otherwise a leading
        /// placeholder is overwritten with the "no items" string, and an entity is left in place.
        /// </summary>
        private void UpdateFirstItemString()
        {
            // Example: after deleting the last entity with AllowNothingToBeSelected true, Items
            // holds only the placeholder, so it is switched to the no-items string.
            if (AllowNothingToBeSelected)
            {
                if (Items.Count > 1)
                {
                    Items[0] = NoItemSelectedString;
                }
                else
                {
                    Items[0] = NoItemsAvailableString;
                }
            }
            else
            {
                if (Items.Count == 0)
                {
                    Items.Add(NoItemsAvailableString);
                }
                else if (!(Items[0] is T))
                {
                    Items[0] = NoItemsAvailableString;
                }
            }
        }

        protected void UpdateItem(object obj)
        {
            // Restores the earlier selection after the reload, with events suppressed.
            suppressSelectionChangedEvents = true;

            object selectedItem = SelectedItem;
            LoadCombobox();
            SelectedItem = selectedItem;

            suppressSelectionChangedEvents = false;
        }

        protected void DeleteItem(T obj)
        {
            suppressSelectionChangedEvents = true;

            // Read before removal so the code can tell whether the deleted entity was the selected
            // one.
            int index = Items.IndexOf(obj);
            bool wasSelected = false;

            if (index == SelectedIndex)
            {
                wasSelected = true;
            }

            // Removes from Items directly instead of reloading, and from the private list so a
            // later reload agrees.
            Items.Remove(obj);

            dataSource.Remove(obj);

            if (wasSelected)
            {
                // A deleted selected entity moves the selection to index 0, the placeholder when
                // one is present.
                if (Items.Count > 0)
                {
                    SelectedIndex = 0;
                }
            }

            UpdateFirstItemString();
            suppressSelectionChangedEvents = false;
        }

        #region Overridden Methods
        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            if (e.Index >= 0
                && e.Index < Items.Count)
            {
                e.DrawBackground();
                textBrush.Color = SystemColors.WindowText;

                // Row 0 is drawn in UnselectedHighlightColor only when it is the placeholder
                // (AllowNothingToBeSelected) and not the highlighted row; highlighted rows use the
                // system highlight text color.
                if (AllowNothingToBeSelected && HighlightUnselected
                    && e.Index == 0
                    && (e.State & DrawItemState.Selected) != DrawItemState.Selected)
                {
                    textBrush.Color = UnselectedHighlightColor;
                }
                else if ((e.State & DrawItemState.Selected) == DrawItemState.Selected)
                {
                    textBrush.Color = SystemColors.HighlightText;
                }

                e.Graphics.TextRenderingHint = TextRenderingHint.ClearTypeGridFit;
                
                // Entities go through GetUniverseEntityDisplayName; placeholder strings are drawn
                // with ToString.
                if (Items[e.Index] is T)
                {
                    T entity = (T)Items[e.Index];
                    e.Graphics.DrawString(GetUniverseEntityDisplayName(entity), Font, textBrush,
                                          new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                }
                else
                {
                    e.Graphics.DrawString(Items[e.Index].ToString(), Font, textBrush, 
                        new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height));
                }

                e.DrawFocusRectangle();
                base.OnDrawItem(e);
            }
        }

        protected override void Dispose(bool disposing)
        {
            textBrush.Dispose();
            base.Dispose(disposing);
        }

        #endregion
    }
}
