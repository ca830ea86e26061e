/*
 * An owner-drawn combo box that takes each item's colours from the SelectItemColor event. For
 * every item drawn, OnDrawItem builds an EventColorItem with default colours and raises the event
 * so handlers can change them. It then fills the background again only if a handler changed it,
 * and draws the item text in the chosen fore colour.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The item about to be drawn in a MultiColorComboBox; handlers may change its colours.
    /// </summary>
    public class EventColorItem : EventArgs
    {
        /// <summary>
        /// The index is fixed, and only the two colours can be changed by handlers.
        /// </summary>
        private readonly int index;
        private Color foreColor;
        private Color backColor;

        public EventColorItem(int index, Color foreColor, Color backColor)
        {
            this.index = index;
            this.foreColor = foreColor;
            this.backColor = backColor;
        }

        public int Index
        {
            get { return index; }
        }

        public Color ForeColor
        {
            get { return foreColor; }
            set { foreColor = value; }
        }

        public Color BackColor
        {
            get { return backColor; }
            set { backColor = value; }
        }
    }

    /// <summary>
    /// Owner-drawn combo box that lets its owner choose the colours of each item as it is drawn,
    /// through SelectItemColor.
    /// </summary>
    public class MultiColorComboBox : ComboBox
    {
        public event EventHandler<EventColorItem> SelectItemColor;

        public MultiColorComboBox()
        {
            // OwnerDrawFixed sends every item through OnDrawItem at one fixed height.
            DrawMode = DrawMode.OwnerDrawFixed;
        }

        protected override void OnDrawItem(DrawItemEventArgs e)
        {
            e.DrawBackground();
            // An index of -1 comes when there is no item to draw, for example an empty selection;
            // then only the background and the focus rectangle are drawn.
            if (e.Index >= 0 && e.Index < Items.Count)
            {
                bool selected = (e.State & DrawItemState.Selected) == DrawItemState.Selected;
                // Defaults: HighlightText for a selected item, otherwise the combo's ForeColor,
                // with the back colour from the event args.
                EventColorItem colorItem = new EventColorItem(e.Index, selected ? SystemColors.HighlightText : ForeColor, e.BackColor);
                if (SelectItemColor != null)
                {
                    SelectItemColor(this, colorItem);
                }
                // The fill runs only when a handler changed the colour, so the background from
                // DrawBackground stays otherwise.
                if (colorItem.BackColor != e.BackColor)
                {
                    using (Brush background = new SolidBrush(colorItem.BackColor))
                    {
                        e.Graphics.FillRectangle(background, e.Bounds);
                    }
                }
                // GetItemText applies the combo's display member and formatting to the item.
                TextRenderer.DrawText(e.Graphics, GetItemText(Items[e.Index]), e.Font, e.Bounds, colorItem.ForeColor, TextFormatFlags.Left | TextFormatFlags.VerticalCenter);
            }
            e.DrawFocusRectangle();
            // The base call raises DrawItem after this drawing, so subscribers can draw over it.
            base.OnDrawItem(e);
        }
    }
}
