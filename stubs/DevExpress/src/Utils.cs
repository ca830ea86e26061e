// Stand-in for DevExpress.Utils, .Utils.Drawing, .LookAndFeel, .Skins and .Data (outside code no registry
// serves), written from the calls in Teltetia.Gui: appearance settings, tooltips and the shared enums.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    /// <summary>
    /// Imitates the DevExpress appearance, tooltip, look-and-feel, skin and data types on top of
    /// plain Windows Forms and GDI+. Appearances keep colours, a font and text options, and draw
    /// with them directly. ToolTipController shows the text returned by its GetActiveObjectInfo
    /// handlers in a Windows Forms tooltip. Skin and look-and-feel settings resolve to system
    /// colours.
    /// </summary>
    public enum DefaultBoolean { True, False, Default }
    public enum HorzAlignment { Default, Near, Center, Far }
    public enum VertAlignment { Default, Top, Center, Bottom }
    public enum WordWrap { Default, Wrap, NoWrap }
    public enum Trimming { Default, None, Character, Word, EllipsisCharacter, EllipsisWord, EllipsisPath }
    public enum FormatType { None, Numeric, DateTime, Custom }
    public enum Locations { Default, Left, Top, Right, Bottom }
    public enum EditorShowMode { Default, MouseDown, MouseUp, Click, MouseDownFocused }
    public enum ToolTipType { Default, Standard, SuperTip, Flyout }
    internal enum ToolTipLocation { Default, BottomLeft, BottomCenter, BottomRight, TopLeft, TopCenter, TopRight, LeftTop, LeftCenter, LeftBottom, RightTop, RightCenter, RightBottom }

    public class TextOptions
    {
        public HorzAlignment HAlignment { get; set; }
        public VertAlignment VAlignment { get; set; }
        public WordWrap WordWrap { get; set; }
        public Trimming Trimming { get; set; }

        /// <summary>The string format these options give, for drawing text.</summary>
        public StringFormat GetStringFormat()
        {
            StringFormat sf = new StringFormat();
            sf.Alignment = HAlignment == HorzAlignment.Center ? StringAlignment.Center : HAlignment == HorzAlignment.Far ? StringAlignment.Far : StringAlignment.Near;
            sf.LineAlignment = VAlignment == VertAlignment.Top ? StringAlignment.Near : VAlignment == VertAlignment.Bottom ? StringAlignment.Far : StringAlignment.Center;
            if (WordWrap != WordWrap.Wrap)
                sf.FormatFlags |= StringFormatFlags.NoWrap;
            sf.Trimming = Trimming == Trimming.None ? StringTrimming.None : StringTrimming.EllipsisCharacter;
            return sf;
        }
    }

    public class AppearanceOptions
    {
        public bool UseTextOptions { get; set; }
        public bool UseFont { get; set; }
        public bool UseForeColor { get; set; }
        public bool UseBackColor { get; set; }
        public bool UseBorderColor { get; set; }
    }

    public class AppearanceObject
    {
        private Font _font;

        public AppearanceObject()
        {
            Options = new AppearanceOptions();
            TextOptions = new TextOptions();
        }

        private static Font _defaultFont;
        public static Font DefaultFont { get { return _defaultFont ?? Control.DefaultFont; } set { _defaultFont = value; } }

        public Color BackColor { get; set; }
        public Color BackColor2 { get; set; }
        public Color ForeColor { get; set; }
        public Color BorderColor { get; set; }
        public System.Drawing.Drawing2D.LinearGradientMode GradientMode { get; set; }
        public Image Image { get; set; }
        public Font Font { get { return _font ?? DefaultFont; } set { _font = value; } }
        public AppearanceOptions Options { get; private set; }
        public TextOptions TextOptions { get; private set; }

        /// <summary>
        /// Assign leaves Image, GradientMode and Options untouched in this stub, whereas the
        /// DevExpress Assign copies the whole appearance, including its Use flags.
        /// </summary>
        public void Assign(AppearanceObject source)
        {
            BackColor = source.BackColor;
            BackColor2 = source.BackColor2;
            ForeColor = source.ForeColor;
            BorderColor = source.BorderColor;
            _font = source._font;
            TextOptions.HAlignment = source.TextOptions.HAlignment;
            TextOptions.VAlignment = source.TextOptions.VAlignment;
            TextOptions.WordWrap = source.TextOptions.WordWrap;
            TextOptions.Trimming = source.TextOptions.Trimming;
        }

        public void Reset()
        {
            Assign(new AppearanceObject());
        }

        /// <summary>
        /// Fills with BackColor alone and ignores BackColor2 and GradientMode, where DevExpress
        /// draws the gradient.
        /// </summary>
        public void FillRectangle(Drawing.GraphicsCache cache, Rectangle bounds)
        {
            using (SolidBrush b = new SolidBrush(BackColor.IsEmpty ? SystemColors.Window : BackColor))
                cache.Graphics.FillRectangle(b, bounds);
        }

        public StringFormat GetStringFormat() { return TextOptions.GetStringFormat(); }
        public Brush GetForeBrush(Drawing.GraphicsCache cache) { return new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor); }
        public void DrawBackground(Drawing.GraphicsCache cache, Rectangle bounds) { FillRectangle(cache, bounds); }
        public void DrawBackground(Graphics graphics, Drawing.GraphicsCache cache, Rectangle bounds) { FillRectangle(cache, bounds); }

        public void DrawString(Drawing.GraphicsCache cache, string text, Rectangle bounds)
        {
            using (SolidBrush b = new SolidBrush(ForeColor.IsEmpty ? SystemColors.ControlText : ForeColor))
            using (StringFormat sf = TextOptions.GetStringFormat())
                cache.Graphics.DrawString(text, Font, b, bounds, sf);
        }
    }

    public class SerializableAppearanceObject : AppearanceObject
    {
    }

    /// <summary>Appearance of a button-like control in its states.</summary>
    public class FormatInfo
    {
        public FormatType FormatType { get; set; }
        public string FormatString { get; set; }

        public string GetDisplayText(object value)
        {
            if (value == null)
                return string.Empty;
            if (FormatType != FormatType.None && !string.IsNullOrEmpty(FormatString) && value is IFormattable)
                return string.Format(FormatString.Contains("{") ? FormatString : "{0:" + FormatString + "}", value);
            return value.ToString();
        }
    }

    public class KeyShortcut
    {
        public KeyShortcut(Keys key) { Key = key; }
        public Keys Key { get; private set; }
        public static KeyShortcut Empty { get { return new KeyShortcut(Keys.None); } }
    }

    public class ToolTipControlInfo
    {
        public ToolTipControlInfo() { }
        public ToolTipControlInfo(object obj, string text) { Object = obj; Text = text; }
        public ToolTipControlInfo(object obj, string text, string title) : this(obj, text) { Title = title; }
        public object Object { get; set; }
        public string Text { get; set; }
        public string Title { get; set; }
        public ToolTipType ToolTipType { get; set; }
        public bool ImmediateToolTip { get; set; }
    }

    public class ToolTipControllerGetActiveObjectInfoEventArgs : EventArgs
    {
        public ToolTipControllerGetActiveObjectInfoEventArgs(Control control, Point location) { SelectedControl = control; ControlMousePosition = location; }
        public Control SelectedControl { get; private set; }
        public Point ControlMousePosition { get; private set; }
        public ToolTipControlInfo Info { get; set; }
    }

    public delegate void ToolTipControllerGetActiveObjectInfoEventHandler(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e);

    /// <summary>
    /// Shows tooltips over the controls that name it: on mouse hover it asks GetActiveObjectInfo
    /// for the text, and shows it with a Windows Forms tooltip.
    /// </summary>
    public class ToolTipController : Component
    {
        private readonly ToolTip _toolTip = new ToolTip();
        private readonly List<Control> _controls = new List<Control>();
        private object _lastObject;

        public ToolTipController() { }
        public ToolTipController(IContainer container) { container.Add(this); }

        public event ToolTipControllerGetActiveObjectInfoEventHandler GetActiveObjectInfo;


        public int InitialDelay { get { return _toolTip.InitialDelay; } set { _toolTip.InitialDelay = value; } }
        public int AutoPopDelay { get { return _toolTip.AutoPopDelay; } set { _toolTip.AutoPopDelay = value; } }
        public int ReshowDelay { get { return _toolTip.ReshowDelay; } set { _toolTip.ReshowDelay = value; } }
        /// <summary>
        /// ToolTipType, ToolTipLocation and Appearance are stored but never read here, so every tip
        /// is a plain Windows Forms tooltip, unlike DevExpress, which honours them.
        /// </summary>
        public ToolTipType ToolTipType { get; set; }
        internal ToolTipLocation ToolTipLocation { get; set; }
        public bool Active { get { return _toolTip.Active; } set { _toolTip.Active = value; } }
        public AppearanceObject Appearance { get; } = new AppearanceObject();

        /// <summary>Shows a text at a screen point until the mouse moves on.</summary>
        public void ShowHint(string text, Point screenPoint)
        {
            Form form = Form.ActiveForm;
            if (form == null || string.IsNullOrEmpty(text)) return;
            _toolTip.Show(text, form, form.PointToClient(screenPoint), _toolTip.AutoPopDelay);
            _hintOwner = form;
        }
        private Control _hintOwner;

        internal void Attach(Control control)
        {
            if (control == null || _controls.Contains(control))
                return;
            _controls.Add(control);
            control.MouseMove += OnControlMouseMove;
            control.MouseLeave += (s, e) => { _lastObject = null; _toolTip.Hide(control); };
        }

        private void OnControlMouseMove(object sender, MouseEventArgs e)
        {
            Control control = (Control)sender;
            if (GetActiveObjectInfo == null || (control is XtraEditors.BaseEdit && !((XtraEditors.BaseEdit)control).ShowToolTips))
                return;
            ToolTipControllerGetActiveObjectInfoEventArgs args = new ToolTipControllerGetActiveObjectInfoEventArgs(control, e.Location);
            GetActiveObjectInfo(this, args);
            object obj = args.Info == null ? null : (args.Info.Object ?? args.Info.Text);
            if (Equals(obj, _lastObject))
                return;
            _lastObject = obj;
            if (args.Info == null || string.IsNullOrEmpty(args.Info.Text))
                _toolTip.Hide(control);
            else {
                _toolTip.ToolTipTitle = args.Info.Title ?? string.Empty;
                _toolTip.Show(args.Info.Text, control, e.X + 12, e.Y + 18, _toolTip.AutoPopDelay);
            }
        }

        public void SetToolTip(Control control, string text) { _toolTip.SetToolTip(control, text); }
        /// <summary>
        /// Ignores the control argument, so the title applies to every tip this controller shows,
        /// where DevExpress keeps a title for each control.
        /// </summary>
        public void SetTitle(Control control, string title) { _toolTip.ToolTipTitle = title; }
        public void HideHint() { foreach (Control c in _controls) _toolTip.Hide(c); if (_hintOwner != null) _toolTip.Hide(_hintOwner); }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
                _toolTip.Dispose();
            base.Dispose(disposing);
        }
    }

}

namespace DevExpress.Utils.Drawing
{
    public enum ObjectState { Normal = 0, Hot = 1, Pressed = 2, Disabled = 4, Selected = 8 }

    /// <summary>Hands the graphics of a paint to custom-draw handlers.</summary>
    public class GraphicsCache : IDisposable
    {
        internal GraphicsCache(Graphics g) { Graphics = g; }
        internal GraphicsCache(PaintEventArgs e) { Graphics = e.Graphics; }
        public Graphics Graphics { get; private set; }
        public void FillRectangle(Brush brush, Rectangle r) { Graphics.FillRectangle(brush, r); }
        public void FillRectangle(Color color, Rectangle r) { using (SolidBrush b = new SolidBrush(color)) Graphics.FillRectangle(b, r); }
        public void DrawRectangle(Pen pen, Rectangle r) { Graphics.DrawRectangle(pen, r); }
        public void DrawString(string s, Font font, Brush brush, Rectangle r, StringFormat sf) { Graphics.DrawString(s, font, brush, r, sf); }
        /// <summary>
        /// Does nothing in this stub; the DevExpress GraphicsCache releases the pens and brushes it
        /// has cached.
        /// </summary>
        public void Dispose() { }
    }
}

namespace DevExpress.LookAndFeel
{

    public class UserLookAndFeel
    {
        public static UserLookAndFeel Default { get; } = new UserLookAndFeel();
        /// <summary>
        /// Setting SkinName changes nothing that is drawn in this stub, whereas DevExpress repaints
        /// its controls in the named skin.
        /// </summary>
        public string SkinName { get; set; }
        public bool UseDefaultLookAndFeel { get; set; }
        public bool UseWindowsXPTheme { get; set; }
    }

    /// <summary>The application-wide look; Windows Forms draws the controls in its own style.</summary>
    public class DefaultLookAndFeel : Component
    {
        public DefaultLookAndFeel() { }
        public DefaultLookAndFeel(IContainer container) { container.Add(this); }
        public UserLookAndFeel LookAndFeel { get { return UserLookAndFeel.Default; } }
    }
}

namespace DevExpress.Skins
{
    public static class CommonColors
    {
        public const string ControlText = "ControlText";
        public const string DisabledText = "DisabledText";
        public const string Control = "Control";
        public const string Window = "Window";
        public const string WindowText = "WindowText";
        public const string HighlightText = "HighlightText";
        public const string DisabledControl = "DisabledControl";
        public const string Highlight = "Highlight";
    }

    public class SkinColors
    {
        /// <summary>
        /// Returns system colours for the common names and ControlText for any other name, instead
        /// of reading the colours of a skin as DevExpress does.
        /// </summary>
        public Color GetColor(string name)
        {
            switch (name) {
                case CommonColors.DisabledText: return SystemColors.GrayText;
                case CommonColors.Control: return SystemColors.Control;
                case CommonColors.DisabledControl: return SystemColors.Control;
                case CommonColors.Window: return SystemColors.Window;
                case CommonColors.Highlight: return SystemColors.Highlight;
                case CommonColors.HighlightText: return SystemColors.HighlightText;
                default: return SystemColors.ControlText;
            }
        }
    }

    /// <summary>The system colours, under the skin colour names.</summary>
    public class Skin
    {
        public SkinColors Colors { get; } = new SkinColors();
    }

    public static class CommonSkins
    {
        private static readonly Skin _skin = new Skin();
        /// <summary>
        /// Ignores the provider and always returns one shared skin, unlike DevExpress, which gives
        /// the skin of the provider's look and feel.
        /// </summary>
        public static Skin GetSkin(object provider) { return _skin; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }
    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }
    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }


    public class SelectionChangedEventArgs : EventArgs
    {
        public SelectionChangedEventArgs() { }
        public SelectionChangedEventArgs(CollectionChangeAction action, int controllerRow) { Action = action; ControllerRow = controllerRow; }
        public CollectionChangeAction Action { get; private set; }
        /// <summary>
        /// ControllerRow is internal in this stub but public in DevExpress.
        /// </summary>
        internal int ControllerRow { get; private set; }
    }

    public delegate void SelectionChangedEventHandler(object sender, SelectionChangedEventArgs e);
}
