// Stand-in for DevExpress.XtraEditors.Repository, .Registrator, .Mask, .ViewInfo and .Drawing (outside code no
// registry serves), written from the calls in Teltetia.Gui. A repository item holds an editor's settings and
// events; grids and tree lists create an editor from it to edit a cell in place.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Registrator;

namespace DevExpress.XtraEditors.Mask
{
    public enum MaskType { None, DateTime, DateTimeAdvancingCaret, Numeric, RegEx, Regular, Simple, Custom }

    public class MaskProperties
    {
        public MaskType MaskType { get; set; }
        public string EditMask { get; set; }
        public bool UseMaskAsDisplayFormat { get; set; }
        public bool BeepOnError { get; set; }
        public bool ShowPlaceHolders { get; set; } = true;

        /// <summary>Whether a finished text fits a regular-expression mask; other masks take any text.</summary>
        internal bool Accepts(string text)
        {
            if ((MaskType != MaskType.RegEx && MaskType != MaskType.Regular) || string.IsNullOrEmpty(EditMask) || string.IsNullOrEmpty(text))
                return true;
            try {
                return System.Text.RegularExpressions.Regex.IsMatch(text, "^(?:" + EditMask + ")$");
            }
            catch (ArgumentException) {
                return true;
            }
        }
    }
}

namespace DevExpress.XtraEditors.Registrator
{
    public class EditorClassInfo
    {
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible)
        {
            Name = name; EditorType = editorType; PropertiesType = propertiesType; ViewInfoType = viewInfoType; Painter = painter; DesignTimeVisible = designTimeVisible;
        }
        /// <summary>
        /// The image argument is dropped in this stub, while DevExpress keeps it with the
        /// registration as the editor's icon.
        /// </summary>
        public EditorClassInfo(string name, Type editorType, Type propertiesType, Type viewInfoType, object painter, bool designTimeVisible, Image image)
            : this(name, editorType, propertiesType, viewInfoType, painter, designTimeVisible) { }
        public string Name { get; private set; }
        internal Type EditorType { get; private set; }
        internal Type PropertiesType { get; private set; }
        internal Type ViewInfoType { get; private set; }
        internal object Painter { get; private set; }
        internal bool DesignTimeVisible { get; private set; }
    }

    public class EditorClassInfoCollection : Collection<EditorClassInfo>
    {
        public EditorClassInfo this[string name]
        {
            get {
                foreach (EditorClassInfo i in this)
                    if (i.Name == name) return i;
                return null;
            }
        }
    }

    /// <summary>The editors registered by name, so a repository item creates the editor its name gives.</summary>
    public class EditorRegistrationInfo
    {
        /// <summary>
        /// DevExpress fills Default with its standard editors, but this stub starts it empty, so
        /// the name lookup in CreateEditor finds nothing and each item falls back to its
        /// CreateDefaultEditor unless code registers an editor here.
        /// </summary>
        public static EditorRegistrationInfo Default { get; } = new EditorRegistrationInfo();
        public EditorClassInfoCollection Editors { get; } = new EditorClassInfoCollection();
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    public class CheckInfo
    {
        public Utils.Drawing.ObjectState State { get; set; }
        public string Caption { get; set; }
        public Graphics Graphics { get; set; }
    }

    /// <summary>Lays out a check box and its caption; the cells draw the box centred and the caption after it.</summary>
    public class CheckPainter
    {
        /// <summary>
        /// This stub leaves the info untouched and computes no bounds, unlike DevExpress, where
        /// this call lays out the check glyph and caption rectangles.
        /// </summary>
        public void CalcObjectBounds(CheckInfo info) { }
    }

    public class EditorButtonObjectInfo
    {
        internal EditorButtonObjectInfo(EditorButton button) { Button = button; }
        public EditorButton Button { get; private set; }
        public Utils.Drawing.ObjectState State { get; set; }
    }

    /// <summary>How a cell editor is drawn.</summary>
    public class BaseEditViewInfo
    {
        internal BaseEditViewInfo(Repository.RepositoryItem item) { Item = item; }
        public Repository.RepositoryItem Item { get; private set; }
        public object EditValue { get; set; }
        public string DisplayText { get; set; }
        public Rectangle Bounds { get; set; }
        /// <summary>
        /// This stub gives the whole Bounds as the client area, while DevExpress gives the area
        /// inside the editor's borders.
        /// </summary>
        public Rectangle ClientRect { get { return Bounds; } }
        public Utils.Drawing.ObjectState State { get; set; }
        internal AppearanceObject PaintAppearance { get; } = new AppearanceObject();
    }

    public class TextEditViewInfo : BaseEditViewInfo
    {
        public TextEditViewInfo(Repository.RepositoryItem item) : base(item) { }
        public Rectangle MaskBoxRect { get; set; }
    }

    public class ButtonEditViewInfo : TextEditViewInfo
    {
        private readonly Dictionary<int, EditorButtonObjectInfo> _buttons = new Dictionary<int, EditorButtonObjectInfo>();
        internal ButtonEditViewInfo(Repository.RepositoryItem item) : base(item) { }

        /// <summary>The drawing state of the editor's button with that index.</summary>
        public EditorButtonObjectInfo ButtonInfoById(int index)
        {
            EditorButtonObjectInfo info;
            if (!_buttons.TryGetValue(index, out info)) {
                Repository.RepositoryItemButtonEdit be = Item as Repository.RepositoryItemButtonEdit;
                info = new EditorButtonObjectInfo(be != null && index >= 0 && index < be.Buttons.Count ? be.Buttons[index] : new EditorButton());
                _buttons[index] = info;
            }
            return info;
        }
    }

    public class PopupContainerEditViewInfo : ButtonEditViewInfo
    {
        public PopupContainerEditViewInfo(Repository.RepositoryItem item) : base(item) { }
    }

    public class CheckEditViewInfo : BaseEditViewInfo
    {
        public CheckEditViewInfo(Repository.RepositoryItem item) : base(item) { }
        public CheckInfo CheckInfo { get; } = new CheckInfo();
        public CheckPainter CheckPainter { get; } = new CheckPainter();
    }
}

namespace DevExpress.XtraEditors.Drawing
{
    /// <summary>
    /// These painters are empty classes that draw nothing here, unlike the DevExpress painters,
    /// which render the editor's text, borders and buttons.
    /// </summary>
    public class BaseEditPainter { }
    public class TextEditPainter : BaseEditPainter { }
    public class ButtonEditPainter : TextEditPainter { }
}

namespace DevExpress.XtraEditors.Repository
{
    /// <summary>The settings and events of an editor, shared by every editor created from it.</summary>
    public class RepositoryItem : Component, ISupportInitialize
    {
        private bool _readOnly;

        public RepositoryItem()
        {
            DisplayFormat = new FormatInfo();
            EditFormat = new FormatInfo();
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event CustomDisplayTextEventHandler CustomDisplayText;
        public event ConvertEditValueEventHandler ParseEditValue;
        internal event ConvertEditValueEventHandler FormatEditValue;
        public event CancelEventHandler Validating;
        public event KeyEventHandler KeyDown;
        public event KeyPressEventHandler KeyPress;
        public event EventHandler Click;
        public event EventHandler Enter;
        public event EventHandler Leave;
        public event MouseEventHandler MouseDown;
        internal event EventHandler PropertiesChanged;

        public string Name { get; set; }
        public bool AutoHeight { get; set; } = true;
        public bool ReadOnly { get { return _readOnly; } set { _readOnly = value; OnPropertiesChanged(); } }
        public bool AllowFocused { get; set; } = true;
        public DefaultBoolean AllowNullInput { get; set; }
        public string NullText { get; set; } = string.Empty;
        public object Tag { get; set; }
        public BorderStyles BorderStyle { get; set; }
        public FormatInfo DisplayFormat { get; private set; }
        public FormatInfo EditFormat { get; private set; }
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDisabled { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();

        /// <summary>The editor now editing with these settings.</summary>
        public BaseEdit OwnerEdit { get; internal set; }

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        public bool IsModified { get { return OwnerEdit != null && OwnerEdit.IsModified; } }

        /// <summary>Creates the editor of this item's kind, working on this item's settings and events.</summary>
        public virtual BaseEdit CreateEditor() { return CreateEditor(false, null); }

        /// <summary>
        /// Creates the editor; an in-place one is given the cell's value before it works on these settings, so their
        /// handlers see no change events for it and never format it without its value (as the grid gives it).
        /// </summary>
        internal BaseEdit CreateEditor(bool inplace, object value)
        {
            EditorClassInfo info = EditorRegistrationInfo.Default.Editors[EditorTypeName];
            BaseEdit edit = info != null ? (BaseEdit)Activator.CreateInstance(info.EditorType) : CreateDefaultEditor();
            if (inplace) { edit.InplaceMode = true; edit.EditValue = value; }
            edit.SetProperties(this);
            return edit;
        }

        protected internal virtual BaseEdit CreateDefaultEditor() { return new TextEdit(); }

        /// <summary>
        /// This stub copies only AutoHeight, ReadOnly, NullText and Appearance (subclasses add a
        /// few more), while DevExpress Assign copies the item's settings and its event handlers
        /// too.
        /// </summary>
        public virtual void Assign(RepositoryItem item)
        {
            AutoHeight = item.AutoHeight;
            ReadOnly = item.ReadOnly;
            NullText = item.NullText;
            Appearance.Assign(item.Appearance);
        }

        /// <summary>
        /// BeginUpdate suppresses nothing in this stub, unlike DevExpress, where it holds back
        /// change notifications until the matching EndUpdate. Here, setting ReadOnly in between
        /// still raises PropertiesChanged at once, and EndUpdate raises it once more.
        /// </summary>
        public virtual void BeginUpdate() { }
        public virtual void EndUpdate() { OnPropertiesChanged(); }
        public virtual void BeginInit() { }
        public virtual void EndInit() { OnPropertiesChanged(); }

        protected internal void OnPropertiesChanged()
        {
            if (PropertiesChanged != null) PropertiesChanged(this, EventArgs.Empty);
        }

        /// <summary>The text shown for a value: the display format, then CustomDisplayText.</summary>
        public virtual string GetDisplayText(object value)
        {
            return GetDisplayText(DisplayFormat, value);
        }

        public virtual string GetDisplayText(FormatInfo format, object value)
        {
            string text;
            if (value == null || value is DBNull)
                text = NullText ?? string.Empty;
            else
                text = FormatValue(format, value);

            if (CustomDisplayText != null) {
                CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(value, text);
                CustomDisplayText(OwnerEdit ?? (object)this, e);
                text = e.DisplayText;
            }
            return text;
        }

        protected virtual string FormatValue(FormatInfo format, object value)
        {
            return format.GetDisplayText(value);
        }

        internal object RaiseParseEditValue(object sender, object value)
        {
            if (ParseEditValue == null) return value;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            ParseEditValue(sender, e);
            return e.Value;
        }

        internal object RaiseFormatEditValue(object sender, object value)
        {
            if (FormatEditValue == null) return value;
            ConvertEditValueEventArgs e = new ConvertEditValueEventArgs(value);
            FormatEditValue(sender, e);
            return e.Value;
        }

        internal void RaiseEditValueChanging(object sender, ChangingEventArgs e) { if (EditValueChanging != null) EditValueChanging(sender, e); }
        internal void RaiseEditValueChanged(object sender) { if (EditValueChanged != null) EditValueChanged(sender, EventArgs.Empty); }
        internal void RaiseValidating(object sender, CancelEventArgs e) { if (Validating != null) Validating(sender, e); }
        internal void RaiseKeyDown(object sender, KeyEventArgs e) { if (KeyDown != null) KeyDown(sender, e); }
        internal void RaiseKeyPress(object sender, KeyPressEventArgs e) { if (KeyPress != null) KeyPress(sender, e); }
        internal void RaiseClick(object sender) { if (Click != null) Click(sender, EventArgs.Empty); }
        internal void RaiseEnter(object sender) { if (Enter != null) Enter(sender, EventArgs.Empty); }
        internal void RaiseLeave(object sender) { if (Leave != null) Leave(sender, EventArgs.Empty); }
        internal void RaiseMouseDown(object sender, MouseEventArgs e) { if (MouseDown != null) MouseDown(sender, e); }

        /// <summary>How a cell with this item is drawn when no editor is open.</summary>
        internal virtual ViewInfo.BaseEditViewInfo CreateViewInfo() { return new ViewInfo.TextEditViewInfo(this); }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        public override string EditorTypeName { get { return "TextEdit"; } }
        public MaskProperties Mask { get; } = new MaskProperties();
        public int MaxLength { get; set; }
        internal CharacterCasing CharacterCasing { get; set; }
        internal char PasswordChar { get; set; }
        public bool UseSystemPasswordChar { get; set; }
        public HorzAlignment HorzAlignment { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new TextEdit(); }

        protected override string FormatValue(FormatInfo format, object value)
        {
            if (Mask.UseMaskAsDisplayFormat && Mask.MaskType == MaskType.Numeric && !string.IsNullOrEmpty(Mask.EditMask) && value is IFormattable)
                return ((IFormattable)value).ToString(Mask.EditMask, null);
            return base.FormatValue(format, value);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemTextEdit t = item as RepositoryItemTextEdit;
            if (t != null) {
                Mask.MaskType = t.Mask.MaskType;
                Mask.EditMask = t.Mask.EditMask;
                MaxLength = t.MaxLength;
            }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItemTextEdit
    {
        internal event ButtonPressedEventHandler ButtonClick;
        internal event ButtonPressedEventHandler ButtonPressed;

        public RepositoryItemButtonEdit() { Buttons.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "ButtonEdit"; } }
        public EditorButtonCollection Buttons { get; } = new EditorButtonCollection();
        public TextEditStyles TextEditStyle { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new ButtonEdit(); }
        internal override ViewInfo.BaseEditViewInfo CreateViewInfo() { return new ViewInfo.ButtonEditViewInfo(this); }

        /// <summary>
        /// This stub raises ButtonPressed and then ButtonClick together for one click. In
        /// DevExpress, ButtonPressed fires when the button is pressed down and ButtonClick when the
        /// click completes.
        /// </summary>
        internal void RaiseButtonClick(object sender, EditorButton button)
        {
            if (ButtonPressed != null) ButtonPressed(sender, new ButtonPressedEventArgs(button));
            if (ButtonClick != null) ButtonClick(sender, new ButtonPressedEventArgs(button));
        }
    }

    public class RepositoryItemPopupBase : RepositoryItemButtonEdit
    {
        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        internal event CancelEventHandler QueryCloseUp;

        /// <summary>Has a Combo button by default; the buttons a designer lists between BeginInit and EndInit replace it.</summary>
        public RepositoryItemPopupBase() { Buttons.Add(new EditorButton(ButtonPredefines.Combo)); }
        public override void BeginInit() { Buttons.Clear(); }

        public bool CloseOnOuterMouseClick { get; set; } = true;
        public bool ShowPopupCloseButton { get; set; }
        public bool PopupSizeable { get; set; }
        public Size PopupFormSize { get; set; }
        public Size PopupFormMinSize { get; set; }
        public int DropDownRows { get; set; } = 7;
        public bool ImmediatePopup { get; set; }

        internal bool RaiseQueryPopUp(object sender) { CancelEventArgs e = new CancelEventArgs(); if (QueryPopUp != null) QueryPopUp(sender, e); return !e.Cancel; }
        internal bool RaiseQueryCloseUp(object sender) { CancelEventArgs e = new CancelEventArgs(); if (QueryCloseUp != null) QueryCloseUp(sender, e); return !e.Cancel; }
        internal void RaisePopup(object sender) { if (Popup != null) Popup(sender, EventArgs.Empty); }
        internal void RaiseCloseUp(object sender, CloseUpEventArgs e) { if (CloseUp != null) CloseUp(sender, e); }
        internal void RaiseClosed(object sender, ClosedEventArgs e) { if (Closed != null) Closed(sender, e); }
    }

    public class RepositoryItemComboBox : RepositoryItemPopupBase
    {
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public RepositoryItemComboBox() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        public ComboBoxItemCollection Items { get; } = new ComboBoxItemCollection();
        public bool Sorted { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new ComboBoxEdit(); }

        internal void RaiseSelectedIndexChanged(object sender)
        {
            if (SelectedIndexChanged != null) SelectedIndexChanged(sender, EventArgs.Empty);
            if (SelectedValueChanged != null) SelectedValueChanged(sender, EventArgs.Empty);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemComboBox c = item as RepositoryItemComboBox;
            if (c != null) {
                Items.Clear();
                Items.AddRange(new List<object>(c.Items).ToArray());
                TextEditStyle = c.TextEditStyle;
            }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        public override string EditorTypeName { get { return "SpinEdit"; } }
        public decimal MinValue { get; set; }
        public decimal MaxValue { get; set; }
        public event EventHandler ValueChanged;
        public decimal Increment { get; set; } = 1m;
        public bool IsFloatValue { get; set; } = true;
        protected internal override BaseEdit CreateDefaultEditor() { return new SpinEdit(); }
        internal void RaiseValueChanged(object sender) { if (ValueChanged != null) ValueChanged(sender, EventArgs.Empty); }

        /// <summary>Decimal places the edit mask asks for ("n1", "f2", "0.00"), none for whole numbers.</summary>
        internal int DecimalPlaces
        {
            get {
                string mask = Mask.EditMask;
                if (!IsFloatValue) return 0;
                if (string.IsNullOrEmpty(mask)) return 2;
                int dot = mask.IndexOf('.');
                if (dot >= 0) return mask.Length - dot - 1;
                int n;
                if (mask.Length > 1 && char.IsLetter(mask[0]) && int.TryParse(mask.Substring(1), out n)) return n;
                return (mask == "d" || mask == "D" || mask == "n0" || mask == "f0") ? 0 : 2;
            }
        }

        protected override string FormatValue(FormatInfo format, object value)
        {
            if (format.FormatType == FormatType.None && value is IFormattable && (Mask.UseMaskAsDisplayFormat || string.IsNullOrEmpty(format.FormatString)))
                return ((IFormattable)value).ToString("F" + DecimalPlaces, null);
            return base.FormatValue(format, value);
        }

        public override void Assign(RepositoryItem item)
        {
            base.Assign(item);
            RepositoryItemSpinEdit s = item as RepositoryItemSpinEdit;
            if (s != null) { MinValue = s.MinValue; MaxValue = s.MaxValue; Increment = s.Increment; IsFloatValue = s.IsFloatValue; }
        }
    }


    public class RepositoryItemCheckEdit : RepositoryItem
    {
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;
        internal event QueryCheckStateByValueEventHandler QueryCheckStateByValue;

        public override string EditorTypeName { get { return "CheckEdit"; } }
        public string Caption { get; set; } = string.Empty;
        internal object ValueChecked { get; set; } = true;
        internal object ValueUnchecked { get; set; } = false;
        internal object ValueGrayed { get; set; }
        internal bool AllowGrayed { get; set; }
        internal int RadioGroupIndex { get; set; } = -1;
        public HorzAlignment GlyphAlignment { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new CheckEdit(); }
        internal override ViewInfo.BaseEditViewInfo CreateViewInfo() { return new ViewInfo.CheckEditViewInfo(this); }

        internal CheckState GetCheckState(object value)
        {
            if (QueryCheckStateByValue != null) {
                QueryCheckStateByValueEventArgs e = new QueryCheckStateByValueEventArgs(value);
                QueryCheckStateByValue(this, e);
                if (e.Handled) return e.CheckState;
            }
            if (value == null || value is DBNull) return AllowGrayed ? CheckState.Indeterminate : CheckState.Unchecked;
            if (Equals(value, ValueChecked) || Equals(value.ToString(), ValueChecked == null ? null : ValueChecked.ToString())) return CheckState.Checked;
            if (AllowGrayed && Equals(value, ValueGrayed)) return CheckState.Indeterminate;
            return CheckState.Unchecked;
        }

        internal object GetValue(CheckState state)
        {
            return state == CheckState.Checked ? ValueChecked : state == CheckState.Indeterminate ? ValueGrayed : ValueUnchecked;
        }

        internal void RaiseCheckedChanged(object sender)
        {
            if (CheckedChanged != null) CheckedChanged(sender, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(sender, EventArgs.Empty);
        }

        public override string GetDisplayText(object value) { return GetCheckState(value) == CheckState.Checked ? "\u2611" : "\u2610"; }
    }

    public class QueryCheckStateByValueEventArgs : EventArgs
    {
        internal QueryCheckStateByValueEventArgs(object value) { Value = value; }
        public object Value { get; private set; }
        public CheckState CheckState { get; set; }
        public bool Handled { get; set; }
    }
    internal delegate void QueryCheckStateByValueEventHandler(object sender, QueryCheckStateByValueEventArgs e);

    public class RepositoryItemCheckedComboBoxEdit : RepositoryItemPopupBase
    {
        public RepositoryItemCheckedComboBoxEdit() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        internal char SeparatorChar { get; set; } = ',';
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new CheckedComboBoxEdit(); }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemPopupBase
    {
        public override string EditorTypeName { get { return "LookUpEdit"; } }
        public object DataSource { get; set; }
        public string DisplayMember { get; set; }
        public string ValueMember { get; set; }
        public LookUpColumnInfoCollection Columns { get; } = new LookUpColumnInfoCollection();
        public bool ShowFooter { get; set; } = true;
        public SearchMode SearchMode { get; set; }
        internal BestFitMode BestFitMode { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new LookUpEdit(); }

        internal IList GetList()
        {
            return DataSource == null ? null : ListBindingHelper.GetList(DataSource) as IList;
        }

        internal object GetMember(object row, string member)
        {
            if (row == null || string.IsNullOrEmpty(member)) return row;
            PropertyDescriptor pd = TypeDescriptor.GetProperties(row).Find(member, true);
            return pd == null ? row : pd.GetValue(row);
        }

        /// <summary>The row whose value member holds the value.</summary>
        public object GetDataSourceRowByKeyValue(object value)
        {
            IList list = GetList();
            if (list == null) return null;
            foreach (object row in list)
                if (Equals(GetMember(row, ValueMember), value)) return row;
            return null;
        }

        public override string GetDisplayText(object value)
        {
            object row = GetDataSourceRowByKeyValue(value);
            return row == null ? base.GetDisplayText(value) : base.GetDisplayText(GetMember(row, DisplayMember));
        }
    }

    public class RepositoryItemPopupContainerEdit : RepositoryItemPopupBase
    {
        public event QueryResultValueEventHandler QueryResultValue;

        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        public PopupContainerControl PopupControl { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new PopupContainerEdit(); }
        internal override ViewInfo.BaseEditViewInfo CreateViewInfo() { return new ViewInfo.PopupContainerEditViewInfo(this); }

        internal object RaiseQueryResultValue(object sender, object value)
        {
            QueryResultValueEventArgs e = new QueryResultValueEventArgs(value);
            if (QueryResultValue != null) QueryResultValue(sender, e);
            return e.Value;
        }

        public override string GetDisplayText(object value)
        {
            return base.GetDisplayText(value);
        }
    }

    public class RepositoryItemProgressBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        public int Minimum { get; set; }
        public int Maximum { get; set; } = 100;
        public int Step { get; set; } = 10;
        public bool ShowTitle { get; set; }
        public Color StartColor { get; set; }
        public Color EndColor { get; set; }
        internal ProgressViewStyle ProgressViewStyle { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new ProgressBarControl(); }
        public override string GetDisplayText(object value)
        {
            if (!ShowTitle) return string.Empty;
            return base.GetDisplayText(value);
        }
    }

    internal enum ProgressViewStyle { Broken, Solid }

    public class RepositoryItemTrackBar : RepositoryItem
    {
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        public int Minimum { get; set; }
        public int Maximum { get { return _maximum; } set { _maximum = value; OnPropertiesChanged(); } }
        private int _maximum = 10;
        internal int TickFrequency { get; set; } = 1;
        internal int SmallChange { get; set; } = 1;
        public int LargeChange { get; set; } = 5;
        public TickStyle TickStyle { get; set; } = TickStyle.BottomRight;
        public Orientation Orientation { get; set; }
        public AppearanceObject LabelAppearance { get; } = new AppearanceObject();
        protected internal override BaseEdit CreateDefaultEditor() { return new TrackBarControl(); }
    }

    public class RepositoryItemRadioGroup : RepositoryItem
    {
        public event EventHandler SelectedIndexChanged;
        /// <summary>
        /// This constructor is internal in the stub, so code outside this assembly cannot create
        /// the item, unlike DevExpress, where the constructor is public.
        /// </summary>
        internal RepositoryItemRadioGroup() { Items.Changed += (s, e) => OnPropertiesChanged(); }
        public override string EditorTypeName { get { return "RadioGroup"; } }
        public RadioGroupItemCollection Items { get; } = new RadioGroupItemCollection();
        public int Columns { get; set; }
        protected internal override BaseEdit CreateDefaultEditor() { return new RadioGroup(); }
        internal void RaiseSelectedIndexChanged(object sender) { if (SelectedIndexChanged != null) SelectedIndexChanged(sender, EventArgs.Empty); }
    }

    public class RepositoryItemCollection : Collection<RepositoryItem>
    {
        public void AddRange(RepositoryItem[] items) { foreach (RepositoryItem i in items) Add(i); }
    }

    /// <summary>Repository items kept on a form, shared by several grids.</summary>
    public class PersistentRepository : Component
    {
        public PersistentRepository() { }
        public PersistentRepository(IContainer container) { container.Add(this); }
        public RepositoryItemCollection Items { get; } = new RepositoryItemCollection();
    }
}
