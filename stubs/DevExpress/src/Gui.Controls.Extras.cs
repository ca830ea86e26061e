// Stand-in for DevExpress (outside code no registry serves): members the Teltetia.Gui controls call that the
// rest of the stand-in lacks, written from those calls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils.Paint
{
    /// <summary>Paints the standard parts of an editor.</summary>
    public class XPaint
    {
        public virtual void DrawFocusRectangle(Graphics g, Rectangle r, Color foreColor, Color backColor)
        {
            ControlPaint.DrawFocusRectangle(g, r, foreColor, backColor);
        }
    }
}

namespace DevExpress.Utils
{
    /// <summary>Mouse arguments that a handler can mark as handled.</summary>
    public class DXMouseEventArgs : MouseEventArgs
    {
        public DXMouseEventArgs(MouseButtons buttons, int clicks, int x, int y, int delta)
            : base(buttons, clicks, x, y, delta)
        {
        }

        public bool Handled { get; set; }

        /// <summary>The arguments themselves when they are DXMouseEventArgs, else a copy of them.</summary>
        public static DXMouseEventArgs GetMouseArgs(MouseEventArgs e)
        {
            DXMouseEventArgs args = e as DXMouseEventArgs;
            return args ?? new DXMouseEventArgs(e.Button, e.Clicks, e.X, e.Y, e.Delta);
        }
    }
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
    /// <summary>Expands or collapses every node it visits.</summary>
    public class TreeListOperationCollapseExpand : TreeListOperation
    {
        private readonly bool expand;

        public TreeListOperationCollapseExpand(bool expand)
        {
            this.expand = expand;
        }

        public override void Execute(TreeListNode node)
        {
            node.Expanded = expand;
        }
    }
}

namespace DevExpress.XtraCharts
{
    /// <summary>The X axis of a 3D diagram.</summary>
    public class AxisX3D : AxisBase { }

    /// <summary>The X axis of a radar diagram.</summary>
    public class RadarAxisX : AxisBase { }
}

namespace DevExpress.XtraCharts
{
    /// <summary>The marker a point is drawn with.</summary>
    public class Marker
    {
        public Color Color { get; set; }
        public MarkerKind Kind { get; set; } = MarkerKind.Circle;
        public int Size { get; set; } = 7;
        public FillStyle FillStyle { get; } = new FillStyle();
    }

    /// <summary>How one point of a line series is drawn, handed to CustomDrawSeriesPoint. The stand-in's chart
    /// hands its series view instead, so handlers that look for these options leave the point as the view draws it.</summary>
    public class LineDrawOptions : SeriesViewBase
    {
        public Marker Marker { get; } = new Marker();
        public bool MarkerVisible { get; set; }
    }
}

namespace DevExpress.Utils.Win
{
    /// <summary>An editor that opens a popup window.</summary>
    public interface IPopupControl
    {
        XtraEditors.PopupBaseForm PopupWindow { get; }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    /// <summary>The list a combo box drops down.</summary>
    public class PopupListBox : ListBox
    {
        public PopupListBox(ComboBoxEdit ownerEdit) { OwnerEdit = ownerEdit; }
        public ComboBoxEdit OwnerEdit { get; private set; }
    }

    /// <summary>The popup window of a combo box, holding its list. The stand-in's ComboBoxEdit drops down its
    /// own inner list and raises no Popup event, so handlers that reach for this window are not called.</summary>
    public class PopupListBoxForm : PopupBaseForm
    {
        public PopupListBoxForm(ComboBoxEdit ownerEdit) : base(ownerEdit)
        {
            ListBox = new PopupListBox(ownerEdit);
            ListBox.Dock = DockStyle.Fill;
            Controls.Add(ListBox);
        }

        public PopupListBox ListBox { get; private set; }
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    /// <summary>How a combo box cell is drawn, with its buttons on the right.</summary>
    public class ComboBoxViewInfo : ButtonEditViewInfo
    {
        public ComboBoxViewInfo(Repository.RepositoryItem item) : base(item)
        {
            Repository.RepositoryItemButtonEdit be = item as Repository.RepositoryItemButtonEdit;
            if (be != null)
                for (int i = 0; i < be.Buttons.Count; i++) RightButtons.Add(ButtonInfoById(i));
        }

        public System.Collections.Generic.List<EditorButtonObjectInfo> RightButtons { get; } = new System.Collections.Generic.List<EditorButtonObjectInfo>();
    }
}
