// Stand-in for DevExpress.XtraEditors (outside code no registry serves), written from the calls in
// Teltetia.Gui. Each editor hosts a Windows Forms control, keeps an EditValue and raises the editor events
// (EditValueChanging, EditValueChanged, CustomDisplayText ...) through its repository item.
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum LabelAutoSizeMode { Default, None, Horizontal, Vertical }
    public enum ImageLocation { Default, TopCenter, TopLeft, TopRight, MiddleCenter, MiddleLeft, MiddleRight, BottomCenter, BottomLeft, BottomRight }

    /// <summary>A control with the appearance and tooltip settings every editor control has.</summary>
    public class BaseControl : Control
    {
        private ToolTipController _toolTipController;

        /// <summary>
        /// The look and feel is only stored in this stub and never changes how the control is
        /// drawn, unlike DevExpress, where the look and feel settings decide the painting.
        /// </summary>
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public string ToolTip { get; set; }
        internal string ToolTipTitle { get; set; }
        internal ToolTipIconType ToolTipIconType { get; set; }
        public ToolTipController ToolTipController
        {
            get { return _toolTipController; }
            set { _toolTipController = value; if (value != null) value.Attach(this); }
        }
    }

    internal enum ToolTipIconType { None, Application, Asterisk, Error, Exclamation, Hand, Information, Question, Warning }

    /// <summary>
    /// The base of the editors: an EditValue shown by a hosted Windows Forms control. Setting the value
    /// raises EditValueChanging (which may cancel it) and EditValueChanged, on the editor and on its
    /// repository item.
    /// </summary>
    public class BaseEdit : BaseControl
    {
        private RepositoryItem _properties;
        private object _editValue;
        private Control _inner;
        private bool _updating;

        public BaseEdit()
        {
            _inner = CreateInnerControl();
            if (_inner != null) {
                _inner.Dock = DockStyle.Fill;
                Controls.Add(_inner);
                _inner.KeyDown += (s, e) => OnKeyDown(e);
                _inner.KeyUp += (s, e) => OnKeyUp(e);
                _inner.KeyPress += (s, e) => OnKeyPress(e);
                _inner.MouseDown += (s, e) => OnMouseDown(e);
                _inner.MouseUp += (s, e) => OnMouseUp(e);
                _inner.MouseMove += (s, e) => OnMouseMove(e);
                _inner.Click += (s, e) => OnClick(e);
                _inner.DoubleClick += (s, e) => OnDoubleClick(e);
                _inner.MouseEnter += (s, e) => OnMouseEnter(e);
                _inner.MouseLeave += (s, e) => OnMouseLeave(e);
            }
            SetProperties(CreateRepositoryItem());
            Size = new Size(100, 20);
        }

        public event EventHandler EditValueChanged;
        public event ChangingEventHandler EditValueChanging;
        public event EventHandler Modified;
        public event CustomDisplayTextEventHandler CustomDisplayText;

        public virtual string EditorTypeName { get { return "BaseEdit"; } }

        /// <summary>False keeps the tooltip controller from showing tooltips over this editor.</summary>
        public bool ShowToolTips { get; set; } = true;

        public RepositoryItem Properties { get { return _properties; } }

        protected Control InnerControl { get { return _inner; } }

        protected virtual Control CreateInnerControl() { return null; }

        protected virtual RepositoryItem CreateRepositoryItem() { return new RepositoryItem(); }

        /// <summary>Makes the editor work on the settings and events of the given repository item.</summary>
        internal void SetProperties(RepositoryItem item)
        {
            if (_properties != null)
                _properties.PropertiesChanged -= OnPropertiesChanged;
            _properties = item;
            _properties.OwnerEdit = this;
            _properties.PropertiesChanged += OnPropertiesChanged;
            OnPropertiesChanged(item, EventArgs.Empty);
        }

        private void OnPropertiesChanged(object sender, EventArgs e)
        {
            BeginUpdateDisplay();
            try { OnPropertiesChanged(); }
            finally { EndUpdateDisplay(); }
            UpdateDisplay();
        }

        /// <summary>Applies the repository item's settings to the hosted control.</summary>
        protected virtual void OnPropertiesChanged() { }

        [Bindable(true)]
        public virtual object EditValue
        {
            get { return _editValue; }
            set { SetEditValue(value); }
        }

        internal object OldEditValue { get; private set; }
        public bool IsModified { get; set; }
        public virtual bool ReadOnly { get { return Properties.ReadOnly; } set { Properties.ReadOnly = value; } }
        /// <summary>
        /// Setting ErrorText only stores the text in this stub; DevExpress shows an error icon
        /// beside the editor while ErrorText is not empty.
        /// </summary>
        public string ErrorText { get; set; }
        internal bool InplaceMode { get; set; }

        /// <summary>Sets the value, raising the changing and changed events. False when a handler cancelled it.</summary>
        protected bool SetEditValue(object value)
        {
            if (Equals(value, _editValue) && (value == null || value.GetType() == _editValue.GetType())) {
                UpdateDisplay();
                return true;
            }

            ChangingEventArgs e = new ChangingEventArgs(_editValue, value);
            if (EditValueChanging != null) EditValueChanging(this, e);
            Properties.RaiseEditValueChanging(this, e);
            if (e.Cancel) {
                UpdateDisplay();
                return false;
            }

            OldEditValue = _editValue;
            _editValue = e.NewValue;
            IsModified = true;
            UpdateDisplay();
            OnEditValueChanged();
            return true;
        }

        protected virtual void OnEditValueChanged()
        {
            if (EditValueChanged != null) EditValueChanged(this, EventArgs.Empty);
            Properties.RaiseEditValueChanged(this);
            if (Modified != null) Modified(this, EventArgs.Empty);
        }

        /// <summary>Shows the value in the hosted control.</summary>
        protected void UpdateDisplay()
        {
            if (_updating) return;
            BeginUpdateDisplay();
            try { ShowValue(); }
            finally { EndUpdateDisplay(); }
        }

        /// <summary>While true the hosted control's own change events are not taken as user edits.</summary>
        protected bool IsUpdatingDisplay { get { return _updating; } }
        protected void BeginUpdateDisplay() { _updating = true; }
        protected void EndUpdateDisplay() { _updating = false; }

        protected virtual void ShowValue() { Invalidate(); }

        public virtual string DisplayText
        {
            get {
                string text = Properties.GetDisplayText(EditValue);
                if (CustomDisplayText != null) {
                    CustomDisplayTextEventArgs e = new CustomDisplayTextEventArgs(EditValue, text);
                    CustomDisplayText(this, e);
                    text = e.DisplayText;
                }
                return text ?? string.Empty;
            }
        }

        public override string Text
        {
            get { return DisplayText; }
            set { EditValue = value; }
        }

        public virtual void SelectAll() { }
        public virtual void Reset() { EditValue = null; }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            Properties.RaiseKeyDown(this, e);
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
            Properties.RaiseKeyPress(this, e);
        }

        protected override void OnClick(EventArgs e)
        {
            base.OnClick(e);
            Properties.RaiseClick(this);
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            Properties.RaiseMouseDown(this, e);
        }

        protected override void OnEnter(EventArgs e)
        {
            base.OnEnter(e);
            Properties.RaiseEnter(this);
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            Properties.RaiseLeave(this);
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            base.OnValidating(e);
            if (!e.Cancel) Properties.RaiseValidating(this, e);
        }

        protected override void OnGotFocus(EventArgs e)
        {
            base.OnGotFocus(e);
            if (_inner != null && _inner.CanFocus) _inner.Focus();
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            OnPropertiesChanged(Properties, EventArgs.Empty);
        }

        protected override void OnEnabledChanged(EventArgs e)
        {
            base.OnEnabledChanged(e);
            UpdateDisplay();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (_inner == null) {
                using (StringFormat sf = Properties.Appearance.TextOptions.GetStringFormat())
                using (SolidBrush b = new SolidBrush(Enabled ? ForeColor : SystemColors.GrayText))
                    e.Graphics.DrawString(DisplayText, Font, b, ClientRectangle, sf);
            }
        }
    }

    /// <summary>A text box editor. Typed text becomes the EditValue, through ParseEditValue.</summary>
    public class TextEdit : BaseEdit
    {
        public override string EditorTypeName { get { return "TextEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTextEdit(); }
        public new RepositoryItemTextEdit Properties { get { return (RepositoryItemTextEdit)base.Properties; } }

        protected TextBox TextBox { get { return InnerControl as TextBox; } }
        public TextBox MaskBox { get { return TextBox; } }

        protected override Control CreateInnerControl()
        {
            TextBox box = new TextBox();
            box.TextChanged += OnInnerTextChanged;
            box.Leave += (s, e) => { if (!IsUpdatingDisplay) UpdateDisplay(); };
            box.Enter += (s, e) => ShowEditText();
            return box;
        }

        public int SelectionStart { get { return TextBox != null ? TextBox.SelectionStart : 0; } set { if (TextBox != null) TextBox.SelectionStart = value; } }
        public int SelectionLength { get { return TextBox != null ? TextBox.SelectionLength : 0; } set { if (TextBox != null) TextBox.SelectionLength = value; } }
        public override void SelectAll() { if (TextBox != null) TextBox.SelectAll(); }

        /// <summary>The text the user edits: the value by the edit format.</summary>
        protected virtual string EditText
        {
            get {
                object v = Properties.RaiseFormatEditValue(this, EditValue);
                return v == null ? string.Empty : Properties.EditFormat.GetDisplayText(v);
            }
        }

        private void ShowEditText()
        {
            if (TextBox == null || Properties.ReadOnly) return;
            BeginUpdateDisplay();
            try { TextBox.Text = EditText; }
            finally { EndUpdateDisplay(); }
        }

        protected override void OnPropertiesChanged()
        {
            if (TextBox == null) return;
            TextBox.ReadOnly = Properties.ReadOnly || (this is ButtonEdit && ((ButtonEdit)this).Properties.TextEditStyle != TextEditStyles.Standard);
            TextBox.MaxLength = Properties.MaxLength > 0 ? Properties.MaxLength : 32767;
            TextBox.CharacterCasing = Properties.CharacterCasing;
            if (Properties.PasswordChar != '\0') TextBox.PasswordChar = Properties.PasswordChar;
            TextBox.UseSystemPasswordChar = Properties.UseSystemPasswordChar;
            TextBox.TextAlign = Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Center ? HorizontalAlignment.Center
                : Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Far ? HorizontalAlignment.Right : HorizontalAlignment.Left;
            if (!Properties.Appearance.BackColor.IsEmpty) TextBox.BackColor = Properties.Appearance.BackColor;
            if (!Properties.Appearance.ForeColor.IsEmpty) TextBox.ForeColor = Properties.Appearance.ForeColor;
            if (Properties.Appearance.Options.UseFont) TextBox.Font = Properties.Appearance.Font;
            if (Properties.AutoHeight) Height = TextBox.PreferredHeight;
        }

        protected override void ShowValue()
        {
            if (TextBox == null) return;
            TextBox.Text = TextBox.Focused && !Properties.ReadOnly ? EditText : DisplayText;
        }

        private void OnInnerTextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingDisplay) return;
            BeginUpdateDisplay();
            try { SetEditValue(ParseText(TextBox.Text)); }
            finally { EndUpdateDisplay(); }
        }

        protected override void OnValidating(CancelEventArgs e)
        {
            if (TextBox != null && !Properties.Mask.Accepts(TextBox.Text)) {
                e.Cancel = true;
                return;
            }
            base.OnValidating(e);
        }

        /// <summary>The value a typed text stands for.</summary>
        protected virtual object ParseText(string text)
        {
            return Properties.RaiseParseEditValue(this, text);
        }

        public override string Text
        {
            get { return TextBox != null && TextBox.Focused ? TextBox.Text : DisplayText; }
            set { EditValue = value; }
        }
    }

    /// <summary>A text editor with buttons at its right; a click raises ButtonClick.</summary>
    public class ButtonEdit : TextEdit
    {
        private readonly FlowLayoutPanel _buttonPanel = new FlowLayoutPanel();

        public ButtonEdit()
        {
            _buttonPanel.Dock = DockStyle.Right;
            _buttonPanel.AutoSize = true;
            _buttonPanel.WrapContents = false;
            _buttonPanel.Margin = Padding.Empty;
            _buttonPanel.Padding = Padding.Empty;
            Controls.Add(_buttonPanel);
            _buttonPanel.SendToBack();
        }

        internal event ButtonPressedEventHandler ButtonClick;
        internal event ButtonPressedEventHandler ButtonPressed;

        public override string EditorTypeName { get { return "ButtonEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemButtonEdit(); }
        public new RepositoryItemButtonEdit Properties { get { return (RepositoryItemButtonEdit)base.Properties; } }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_buttonPanel == null) return;
            _buttonPanel.Controls.Clear();
            foreach (EditorButton eb in Properties.Buttons) {
                if (!eb.Visible || !ShowsButton(eb)) continue;
                Button b = new Button();
                b.Text = eb.GlyphText;
                b.Image = eb.Image;
                b.Enabled = eb.Enabled;
                b.Width = eb.Width > 0 ? eb.Width : 20;
                b.Height = 18;
                b.Margin = Padding.Empty;
                b.FlatStyle = FlatStyle.Flat;
                b.TabStop = false;
                EditorButton pressed = eb;
                b.Click += (s, e) => PerformClick(pressed);
                _buttonPanel.Controls.Add(b);
            }
        }

        /// <summary>Whether the editor shows this button as a button of its own.</summary>
        protected virtual bool ShowsButton(EditorButton button) { return true; }

        public void PerformClick(EditorButton button)
        {
            if (Properties.ReadOnly) return;
            if (ButtonPressed != null) ButtonPressed(this, new ButtonPressedEventArgs(button));
            if (ButtonClick != null) ButtonClick(this, new ButtonPressedEventArgs(button));
            Properties.RaiseButtonClick(this, button);
            OnButtonClick(button);
        }

        protected virtual void OnButtonClick(EditorButton button) { }
    }

    /// <summary>An editor with a drop-down window, opened by its button.</summary>
    public class PopupBaseEdit : ButtonEdit
    {
        private PopupBaseForm _popupForm;

        public event CancelEventHandler QueryPopUp;
        public event EventHandler Popup;
        public event CloseUpEventHandler CloseUp;
        public event ClosedEventHandler Closed;
        internal event CancelEventHandler QueryCloseUp;

        public override string EditorTypeName { get { return "PopupBaseEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupBase(); }
        public new RepositoryItemPopupBase Properties { get { return (RepositoryItemPopupBase)base.Properties; } }

        internal bool IsPopupOpen { get { return _popupForm != null && _popupForm.Visible; } }

        protected virtual PopupBaseForm CreatePopupForm() { return null; }

        protected override void OnButtonClick(EditorButton button)
        {
            if (button.Kind == ButtonPredefines.Combo || button.Kind == ButtonPredefines.DropDown || Properties.Buttons.IndexOf(button) == 0) {
                if (IsPopupOpen) ClosePopup(); else ShowPopup();
            }
        }

        public virtual void ShowPopup()
        {
            if (Properties.ReadOnly || IsPopupOpen || !RaiseQueryPopUp()) return;
            _popupForm = CreatePopupForm();
            if (_popupForm == null) return;
            _popupForm.ShowPopup(this);
            if (Popup != null) Popup(this, EventArgs.Empty);
            Properties.RaisePopup(this);
        }

        /// <summary>Raises QueryPopUp of the editor and of its settings; false when a handler cancels the drop-down.</summary>
        internal bool RaiseQueryPopUp()
        {
            CancelEventArgs q = new CancelEventArgs();
            if (QueryPopUp != null) QueryPopUp(this, q);
            return !q.Cancel && Properties.RaiseQueryPopUp(this);
        }

        internal virtual void ClosePopup() { ClosePopup(PopupCloseMode.Normal); }

        internal void ClosePopup(PopupCloseMode mode)
        {
            if (_popupForm == null) return;
            CancelEventArgs q = new CancelEventArgs();
            if (QueryCloseUp != null) QueryCloseUp(this, q);
            if (mode == PopupCloseMode.Normal && (q.Cancel || !Properties.RaiseQueryCloseUp(this))) return;

            PopupBaseForm form = _popupForm;
            _popupForm = null;
            object value = form.ResultValue;
            form.HidePopup();

            CloseUpEventArgs e = new CloseUpEventArgs(value, mode != PopupCloseMode.Cancel, mode);
            if (CloseUp != null) CloseUp(this, e);
            Properties.RaiseCloseUp(this, e);
            if (e.AcceptValue) EditValue = e.Value;

            ClosedEventArgs c = new ClosedEventArgs(mode);
            if (Closed != null) Closed(this, c);
            Properties.RaiseClosed(this, c);
            form.Dispose();
        }
    }

    /// <summary>A combo box editor on the repository item's Items; typing is allowed only with the Standard text style.</summary>
    public class ComboBoxEdit : PopupBaseEdit
    {
        public event EventHandler SelectedIndexChanged;
        public event EventHandler SelectedValueChanged;

        public override string EditorTypeName { get { return "ComboBoxEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemComboBox(); }
        public new RepositoryItemComboBox Properties { get { return (RepositoryItemComboBox)base.Properties; } }

        protected ComboBox ComboBox { get { return InnerControl as ComboBox; } }

        protected override Control CreateInnerControl()
        {
            ComboBox box = new PopupComboBox(this);
            box.DropDownStyle = ComboBoxStyle.DropDown;
            box.FormattingEnabled = true;
            box.Format += (s, e) => e.Value = Properties.DisplayFormat.GetDisplayText(e.ListItem);
            box.SelectedIndexChanged += OnInnerSelectedIndexChanged;
            box.TextChanged += OnInnerTextChanged;
            box.KeyPress += (s, e) => { if (Properties.ReadOnly || Properties.TextEditStyle != TextEditStyles.Standard) e.Handled = true; };
            box.DropDown += (s, e) => { if (Properties.ReadOnly) BeginInvoke(new MethodInvoker(() => box.DroppedDown = false)); };
            return box;
        }

        protected override bool ShowsButton(EditorButton button) { return button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        protected override void OnPropertiesChanged()
        {
            ComboBox box = ComboBox;
            if (box == null) return;
            box.BeginUpdate();
            box.Items.Clear();
            foreach (object o in Properties.Items) box.Items.Add(o);
            box.EndUpdate();
            box.MaxDropDownItems = Math.Max(1, Properties.DropDownRows);
            box.Sorted = Properties.Sorted;
            if (Properties.AutoHeight) Height = box.PreferredHeight;
            if (!Properties.Appearance.BackColor.IsEmpty) box.BackColor = Properties.Appearance.BackColor;
            base.OnPropertiesChanged();
        }

        protected override void ShowValue()
        {
            ComboBox box = ComboBox;
            int index = IndexOf(EditValue);
            box.SelectedIndex = index;
            if (index < 0) box.Text = DisplayText;
        }

        private int IndexOf(object value)
        {
            for (int i = 0; i < Properties.Items.Count; i++)
                if (Equals(Properties.Items[i], value)) return i;
            return -1;
        }

        private void OnInnerSelectedIndexChanged(object sender, EventArgs e)
        {
            if (IsUpdatingDisplay) return;
            BeginUpdateDisplay();
            try {
                if (ComboBox.SelectedIndex >= 0 && SetEditValue(Properties.Items[ComboBox.SelectedIndex])) {
                    if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
                    if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
                    Properties.RaiseSelectedIndexChanged(this);
                }
            }
            finally { EndUpdateDisplay(); }
            UpdateDisplay();
        }

        private void OnInnerTextChanged(object sender, EventArgs e)
        {
            if (IsUpdatingDisplay || ComboBox.SelectedIndex >= 0 || Properties.TextEditStyle != TextEditStyles.Standard) return;
            BeginUpdateDisplay();
            try { SetEditValue(Properties.RaiseParseEditValue(this, ComboBox.Text)); }
            finally { EndUpdateDisplay(); }
        }

        public int SelectedIndex
        {
            get { return IndexOf(EditValue); }
            set {
                object old = EditValue;
                EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value] : null;
                if (!Equals(old, EditValue)) {
                    if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
                    if (SelectedValueChanged != null) SelectedValueChanged(this, EventArgs.Empty);
                    Properties.RaiseSelectedIndexChanged(this);
                }
            }
        }

        public object SelectedItem
        {
            get { return SelectedIndex >= 0 ? Properties.Items[SelectedIndex] : EditValue; }
            set { SelectedIndex = IndexOf(value); }
        }

        public override void ShowPopup() { if (!Properties.ReadOnly && RaiseQueryPopUp()) ComboBox.DroppedDown = true; }
        internal override void ClosePopup() { ComboBox.DroppedDown = false; }

        /// <summary>Raises QueryPopUp before a click on its arrow drops the list down, so the handler can fill it.</summary>
        private class PopupComboBox : ComboBox
        {
            private readonly ComboBoxEdit _edit;
            public PopupComboBox(ComboBoxEdit edit) { _edit = edit; }
            protected override void OnMouseDown(MouseEventArgs e) { if (DroppedDown || e.Button != MouseButtons.Left || _edit.RaiseQueryPopUp()) base.OnMouseDown(e); }
        }
    }

    /// <summary>A combo box on the rows of a data source: it shows the display member and keeps the value member.</summary>
    public class LookUpEdit : PopupBaseEdit
    {
        private readonly List<object> _rows = new List<object>();

        public override string EditorTypeName { get { return "LookUpEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemLookUpEdit(); }
        public new RepositoryItemLookUpEdit Properties { get { return (RepositoryItemLookUpEdit)base.Properties; } }

        protected ComboBox ComboBox { get { return InnerControl as ComboBox; } }

        protected override Control CreateInnerControl()
        {
            // The drop-down here is a plain list of display texts, without the columns that the
            // DevExpress lookup drop-down shows.
            ComboBox box = new ComboBox();
            box.DropDownStyle = ComboBoxStyle.DropDownList;
            box.FormattingEnabled = true;
            box.Format += (s, e) => e.Value = Convert.ToString(Properties.GetMember(e.ListItem, Properties.DisplayMember));
            box.DropDown += (s, e) => RefreshRows();
            box.SelectedIndexChanged += (s, e) => {
                if (IsUpdatingDisplay || box.SelectedIndex < 0) return;
                BeginUpdateDisplay();
                try { SetEditValue(Properties.GetMember(_rows[box.SelectedIndex], Properties.ValueMember)); }
                finally { EndUpdateDisplay(); }
            };
            return box;
        }

        protected override bool ShowsButton(EditorButton button) { return button.Kind != ButtonPredefines.Combo && button.Kind != ButtonPredefines.DropDown; }

        private void RefreshRows()
        {
            BeginUpdateDisplay();
            try {
                _rows.Clear();
                IList list = Properties.GetList();
                if (list != null) foreach (object row in list) _rows.Add(row);
                ComboBox.Items.Clear();
                foreach (object row in _rows) ComboBox.Items.Add(row);
                ComboBox.SelectedIndex = _rows.IndexOf(GetSelectedDataRow());
            }
            finally { EndUpdateDisplay(); }
        }

        protected override void OnPropertiesChanged()
        {
            if (ComboBox == null) return;
            RefreshRows();
            if (Properties.AutoHeight) Height = ComboBox.PreferredHeight;
            base.OnPropertiesChanged();
        }

        protected override void ShowValue()
        {
            RefreshRows();
        }

        internal object GetSelectedDataRow() { return Properties.GetDataSourceRowByKeyValue(EditValue); }
        public override void ShowPopup() { ComboBox.DroppedDown = true; }
        internal override void ClosePopup() { ComboBox.DroppedDown = false; }
    }

    /// <summary>A drop-down list of check boxes; the value is the checked values joined by the separator.</summary>
    public class CheckedComboBoxEdit : PopupBaseEdit
    {
        public override string EditorTypeName { get { return "CheckedComboBoxEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckedComboBoxEdit(); }
        public new RepositoryItemCheckedComboBoxEdit Properties { get { return (RepositoryItemCheckedComboBoxEdit)base.Properties; } }

        public CheckedComboBoxEdit()
        {
            Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        }

        protected override PopupBaseForm CreatePopupForm()
        {
            return new CheckedPopupForm(this);
        }

        private string Separator { get { return Properties.SeparatorChar + " "; } }

        /// <summary>Checks the items whose values the edit value names.</summary>
        public void SetEditValue(object value)
        {
            EditValue = value;
            List<string> names = new List<string>(Convert.ToString(value).Split(Properties.SeparatorChar));
            for (int i = 0; i < names.Count; i++) names[i] = names[i].Trim();
            foreach (CheckedListBoxItem item in Properties.Items)
                item.CheckState = names.Contains(Convert.ToString(item.Value)) ? CheckState.Checked : CheckState.Unchecked;
        }

        public void CheckAll() { foreach (CheckedListBoxItem i in Properties.Items) i.CheckState = CheckState.Checked; RefreshEditValue(); }
        public void SetItemChecked(int index, bool value) { Properties.Items[index].CheckState = value ? CheckState.Checked : CheckState.Unchecked; RefreshEditValue(); }

        public void RefreshEditValue()
        {
            List<string> values = new List<string>();
            foreach (CheckedListBoxItem i in Properties.Items)
                if (i.CheckState == CheckState.Checked) values.Add(Convert.ToString(i.Value));
            EditValue = string.Join(Separator, values.ToArray());
        }

        private class CheckedPopupForm : PopupBaseForm
        {
            private readonly CheckedListBox _list = new CheckedListBox();
            private readonly CheckedComboBoxEdit _edit;

            public CheckedPopupForm(CheckedComboBoxEdit edit) : base(edit)
            {
                _edit = edit;
                _list.Dock = DockStyle.Fill;
                _list.CheckOnClick = true;
                _list.IntegralHeight = false;
                foreach (CheckedListBoxItem i in edit.Properties.Items)
                    _list.Items.Add(i, i.CheckState);
                Controls.Add(_list);
                Size = new Size(Math.Max(edit.Width, 120), Math.Min(300, 20 + 18 * Math.Max(1, edit.Properties.Items.Count)));
            }

            internal override object ResultValue
            {
                get {
                    List<string> values = new List<string>();
                    for (int i = 0; i < _list.Items.Count; i++) {
                        CheckedListBoxItem item = (CheckedListBoxItem)_list.Items[i];
                        item.CheckState = _list.GetItemCheckState(i);
                        if (item.CheckState == CheckState.Checked) values.Add(Convert.ToString(item.Value));
                    }
                    return string.Join(_edit.Separator, values.ToArray());
                }
            }
        }
    }

    /// <summary>An editor whose drop-down shows the repository item's PopupControl; QueryResultValue gives the value it closes with.</summary>
    public class PopupContainerEdit : PopupBaseEdit
    {
        public event QueryResultValueEventHandler QueryResultValue;

        public override string EditorTypeName { get { return "PopupContainerEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemPopupContainerEdit(); }
        public new RepositoryItemPopupContainerEdit Properties { get { return (RepositoryItemPopupContainerEdit)base.Properties; } }

        protected override PopupBaseForm CreatePopupForm()
        {
            return Properties.PopupControl == null ? null : new Popup.PopupContainerForm(this);
        }

        internal object GetResultValue()
        {
            object value = Properties.RaiseQueryResultValue(this, EditValue);
            if (QueryResultValue != null) {
                QueryResultValueEventArgs e = new QueryResultValueEventArgs(value);
                QueryResultValue(this, e);
                value = e.Value;
            }
            return value;
        }
    }

    /// <summary>The control a PopupContainerEdit shows in its drop-down.</summary>
    public class PopupContainerControl : PanelControl
    {
        /// <summary>Hidden but while its drop-down shows it.</summary>
        public PopupContainerControl() { Visible = false; }

        public PopupContainerEdit OwnerEdit { get; internal set; }
    }

    /// <summary>
    /// A number editor: the text box takes a typed number, the spin buttons, arrow keys and wheel step it by
    /// Increment; the value is a decimal kept within MinValue and MaxValue (no limits when both are 0).
    /// </summary>
    public class SpinEdit : TextEdit
    {
        private readonly Panel _spin = new Panel();

        public event EventHandler ValueChanged;

        public SpinEdit()
        {
            Button up = new Button(), down = new Button();
            foreach (Button b in new[] { up, down }) {
                b.FlatStyle = FlatStyle.Flat;
                b.TabStop = false;
                b.Dock = b == up ? DockStyle.Top : DockStyle.Bottom;
                b.Height = 9;
                b.Font = new Font(FontFamily.GenericSansSerif, 5f);
                _spin.Controls.Add(b);
            }
            up.Text = "\u25B2";
            down.Text = "\u25BC";
            up.Click += (s, e) => Step(1);
            down.Click += (s, e) => Step(-1);
            _spin.Dock = DockStyle.Right;
            _spin.Width = 16;
            _spin.Resize += (s, e) => { up.Height = down.Height = _spin.Height / 2; };
            Controls.Add(_spin);
            _spin.SendToBack();
            MaskBox.KeyDown += (s, e) => {
                if (e.KeyCode == Keys.Up) { Step(1); e.Handled = true; }
                else if (e.KeyCode == Keys.Down) { Step(-1); e.Handled = true; }
            };
            MaskBox.MouseWheel += (s, e) => Step(e.Delta > 0 ? 1 : -1);
            EditValue = 0m;
        }

        public override string EditorTypeName { get { return "SpinEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemSpinEdit(); }
        public new RepositoryItemSpinEdit Properties { get { return (RepositoryItemSpinEdit)base.Properties; } }

        private bool Limited { get { return Properties.MinValue != 0m || Properties.MaxValue != 0m; } }

        private decimal Clamp(decimal d)
        {
            if (Limited) d = Math.Min(Math.Max(Properties.MinValue, Properties.MaxValue), Math.Max(Properties.MinValue, d));
            if (!Properties.IsFloatValue) d = Math.Round(d);
            return d;
        }

        private void Step(int direction)
        {
            if (Properties.ReadOnly || !Enabled) return;
            Value = Clamp(Value + direction * Properties.Increment);
        }

        protected override void OnPropertiesChanged()
        {
            base.OnPropertiesChanged();
            if (_spin != null) _spin.Enabled = !Properties.ReadOnly;
            if (TextBox != null && Properties.Appearance.TextOptions.HAlignment == HorzAlignment.Default) TextBox.TextAlign = HorizontalAlignment.Right;
        }

        protected override string EditText { get { return Properties.GetDisplayText(EditValue); } }

        /// <summary>A typed number, clamped; a text that is no number leaves the value as it is.</summary>
        protected override object ParseText(string text)
        {
            object parsed = Properties.RaiseParseEditValue(this, text);
            if (!(parsed is string)) return parsed;
            decimal d;
            if (decimal.TryParse((string)parsed, NumberStyles.Number, CultureInfo.CurrentCulture, out d)) return Clamp(d);
            return EditValue;
        }

        protected override void OnLeave(EventArgs e)
        {
            base.OnLeave(e);
            // The typed number is brought into the limits when the editor is left.
            decimal v = Value, c = Clamp(v);
            if (c != v) Value = c;
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
            Properties.RaiseValueChanged(this);
        }

        public decimal Value
        {
            get {
                object v = EditValue;
                if (v == null || v is DBNull) return 0m;
                try { return Convert.ToDecimal(v, CultureInfo.CurrentCulture); }
                catch (FormatException) { return 0m; }
            }
            set { EditValue = value; }
        }

        public override object EditValue
        {
            get { return base.EditValue; }
            set {
                if (value != null && !(value is DBNull) && !(value is string))
                    value = Clamp(Convert.ToDecimal(value, CultureInfo.InvariantCulture));
                base.EditValue = value;
            }
        }
    }

    /// <summary>A check box editor; the value is ValueChecked or ValueUnchecked of its repository item.</summary>
    public class CheckEdit : BaseEdit
    {
        public event EventHandler CheckedChanged;
        public event EventHandler CheckStateChanged;

        public CheckEdit() { EditValue = false; }

        public override string EditorTypeName { get { return "CheckEdit"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemCheckEdit(); }
        public new RepositoryItemCheckEdit Properties { get { return (RepositoryItemCheckEdit)base.Properties; } }

        protected CheckBox CheckBox { get { return InnerControl as CheckBox; } }

        protected override Control CreateInnerControl()
        {
            CheckBox box = new CheckBox();
            box.AutoCheck = false;
            box.Click += (s, e) => { if (!Properties.ReadOnly) Toggle(); };
            return box;
        }

        private void Toggle()
        {
            if (Properties.RadioGroupIndex >= 0 && Checked) return;
            CheckState = CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
        }

        protected override void OnPropertiesChanged()
        {
            CheckBox box = CheckBox;
            if (box == null) return;
            box.Text = Properties.Caption;
            box.ThreeState = Properties.AllowGrayed;
            if (!Properties.Appearance.ForeColor.IsEmpty) box.ForeColor = Properties.Appearance.ForeColor;
            if (!Properties.Appearance.BackColor.IsEmpty) box.BackColor = Properties.Appearance.BackColor;
            if (Properties.Appearance.Options.UseFont) box.Font = Properties.Appearance.Font;
            if (Properties.AutoHeight) Height = Math.Max(19, box.PreferredSize.Height);
        }

        protected override void ShowValue() { CheckBox.CheckState = CheckState; }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (CheckedChanged != null) CheckedChanged(this, EventArgs.Empty);
            if (CheckStateChanged != null) CheckStateChanged(this, EventArgs.Empty);
            Properties.RaiseCheckedChanged(this);
            if (Checked && Properties.RadioGroupIndex >= 0 && Parent != null)
                foreach (Control c in Parent.Controls) {
                    CheckEdit other = c as CheckEdit;
                    if (other != null && other != this && other.Properties.RadioGroupIndex == Properties.RadioGroupIndex)
                        other.Checked = false;
                }
        }

        public bool Checked
        {
            get { return CheckState == CheckState.Checked; }
            set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
        }

        public CheckState CheckState
        {
            get { return Properties.GetCheckState(EditValue); }
            set { EditValue = Properties.GetValue(value); }
        }

        public override string Text
        {
            get { return Properties.Caption; }
            set { Properties.Caption = value; if (CheckBox != null) CheckBox.Text = value; }
        }
    }

    /// <summary>A set of radio buttons, one per item; the value is the selected item's value.</summary>
    public class RadioGroup : BaseEdit
    {
        public event EventHandler SelectedIndexChanged;

        public override string EditorTypeName { get { return "RadioGroup"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemRadioGroup(); }
        public new RepositoryItemRadioGroup Properties { get { return (RepositoryItemRadioGroup)base.Properties; } }

        protected override Control CreateInnerControl()
        {
            return new TableLayoutPanel();
        }

        protected override void OnPropertiesChanged()
        {
            TableLayoutPanel panel = InnerControl as TableLayoutPanel;
            if (panel == null) return;
            panel.Controls.Clear();
            int columns = Properties.Columns > 0 ? Properties.Columns : 1;
            panel.ColumnCount = columns;
            for (int i = 0; i < Properties.Items.Count; i++) {
                RadioGroupItem item = Properties.Items[i];
                RadioButton rb = new RadioButton();
                rb.Text = item.Description;
                rb.Enabled = item.Enabled;
                rb.AutoSize = true;
                rb.AutoCheck = false;
                int index = i;
                rb.Click += (s, e) => { if (!Properties.ReadOnly) SelectedIndex = index; };
                panel.Controls.Add(rb, i % columns, i / columns);
            }
        }

        protected override void ShowValue()
        {
            TableLayoutPanel panel = InnerControl as TableLayoutPanel;
            if (panel.Controls.Count != Properties.Items.Count) OnPropertiesChanged();
            int index = SelectedIndex;
            for (int i = 0; i < panel.Controls.Count; i++)
                ((RadioButton)panel.Controls[i]).Checked = i == index;
        }

        public int SelectedIndex
        {
            get { return Properties.Items.GetItemIndexByValue(EditValue); }
            set {
                int old = SelectedIndex;
                EditValue = value >= 0 && value < Properties.Items.Count ? Properties.Items[value].Value : null;
                if (old != SelectedIndex) {
                    if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty);
                    Properties.RaiseSelectedIndexChanged(this);
                }
            }
        }
    }

    public class ProgressBarControl : BaseEdit
    {
        public ProgressBarControl() { EditValue = 0; }
        public override string EditorTypeName { get { return "ProgressBarControl"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemProgressBar(); }
        public new RepositoryItemProgressBar Properties { get { return (RepositoryItemProgressBar)base.Properties; } }
        protected override Control CreateInnerControl() { return new ProgressBar(); }

        protected override void OnPropertiesChanged()
        {
            ProgressBar bar = InnerControl as ProgressBar;
            if (bar == null) return;
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.Step = Properties.Step;
        }

        protected override void ShowValue()
        {
            ProgressBar bar = (ProgressBar)InnerControl;
            bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, Position));
        }

        public int Position { get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); } set { EditValue = value; } }
        public void Increment(int value) { Position = Position + value; }
    }

    public class TrackBarControl : BaseEdit, ISupportInitialize
    {
        /// <summary>
        /// Both do nothing in this stub, so each property set between them takes effect at once;
        /// the DevExpress control holds back applying them until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        public event EventHandler ValueChanged;
        public event EventHandler Scroll;

        public TrackBarControl() { EditValue = 0; }
        public override string EditorTypeName { get { return "TrackBarControl"; } }
        protected override RepositoryItem CreateRepositoryItem() { return new RepositoryItemTrackBar(); }
        public new RepositoryItemTrackBar Properties { get { return (RepositoryItemTrackBar)base.Properties; } }

        protected override Control CreateInnerControl()
        {
            TrackBar bar = new TrackBar();
            bar.ValueChanged += (s, e) => {
                if (IsUpdatingDisplay) return;
                BeginUpdateDisplay();
                try { SetEditValue(bar.Value); }
                finally { EndUpdateDisplay(); }
            };
            bar.Scroll += (s, e) => { if (Scroll != null) Scroll(this, e); };
            return bar;
        }

        protected override void OnPropertiesChanged()
        {
            TrackBar bar = InnerControl as TrackBar;
            if (bar == null) return;
            bar.Minimum = Properties.Minimum;
            bar.Maximum = Math.Max(Properties.Minimum, Properties.Maximum);
            bar.TickFrequency = Properties.TickFrequency;
            bar.SmallChange = Properties.SmallChange;
            bar.LargeChange = Properties.LargeChange;
            bar.TickStyle = Properties.TickStyle;
            bar.Orientation = Properties.Orientation;
            bar.Enabled = !Properties.ReadOnly;
        }

        protected override void ShowValue()
        {
            TrackBar bar = (TrackBar)InnerControl;
            bar.Value = Math.Min(bar.Maximum, Math.Max(bar.Minimum, Value));
        }

        protected override void OnEditValueChanged()
        {
            base.OnEditValueChanged();
            if (ValueChanged != null) ValueChanged(this, EventArgs.Empty);
        }

        public int Value { get { return EditValue == null ? 0 : Convert.ToInt32(EditValue); } set { EditValue = value; } }
    }

    public class SimpleButton : Button
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();

        public AppearanceObject Appearance { get { return _appearance; } }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public BorderStyles ButtonStyle { get; set; }
        public ImageLocation ImageLocation
        {
            get { return _imageLocation; }
            set { _imageLocation = value; ImageAlign = value == ImageLocation.MiddleLeft ? ContentAlignment.MiddleLeft : value == ImageLocation.MiddleRight ? ContentAlignment.MiddleRight : ContentAlignment.MiddleCenter; }
        }
        private ImageLocation _imageLocation;
        public bool AllowFocus { get { return GetStyle(ControlStyles.Selectable); } set { SetStyle(ControlStyles.Selectable, value); } }
        public string ToolTip { get; set; }

        protected override void OnPaint(PaintEventArgs pevent)
        {
            if (_appearance.Options.UseBackColor && !_appearance.BackColor.IsEmpty) BackColor = _appearance.BackColor;
            if (_appearance.Options.UseForeColor && !_appearance.ForeColor.IsEmpty) ForeColor = _appearance.ForeColor;
            if (_appearance.Options.UseFont) Font = _appearance.Font;
            base.OnPaint(pevent);
        }
    }

    public class LabelControl : Label
    {
        private readonly AppearanceObject _appearance = new AppearanceObject();
        private LabelAutoSizeMode _autoSizeMode = LabelAutoSizeMode.Default;

        public LabelControl() { AutoSize = true; }

        public AppearanceObject Appearance { get { return _appearance; } }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return _autoSizeMode; }
            set { _autoSizeMode = value; AutoSize = value == LabelAutoSizeMode.Default || value == LabelAutoSizeMode.Horizontal; }
        }
        public ToolTipController ToolTipController { get; set; }
        public string ToolTip { get; set; }

        protected override void OnPaint(PaintEventArgs e)
        {
            ApplyAppearance();
            base.OnPaint(e);
        }

        private void ApplyAppearance()
        {
            if (_appearance.Options.UseFont && Font != _appearance.Font) Font = _appearance.Font;
            if (_appearance.Options.UseForeColor && !_appearance.ForeColor.IsEmpty) ForeColor = _appearance.ForeColor;
            if (_appearance.Options.UseBackColor && !_appearance.BackColor.IsEmpty) BackColor = _appearance.BackColor;
            if (_appearance.Options.UseTextOptions) {
                TextOptions o = _appearance.TextOptions;
                int h = o.HAlignment == HorzAlignment.Center ? 1 : o.HAlignment == HorzAlignment.Far ? 2 : 0;
                int v = o.VAlignment == VertAlignment.Top ? 0 : o.VAlignment == VertAlignment.Bottom ? 2 : 1;
                TextAlign = (ContentAlignment)(1 << (v * 4 + h));
                if (o.WordWrap == WordWrap.Wrap && _autoSizeMode != LabelAutoSizeMode.Horizontal) AutoSize = false;
            }
        }

        protected override void OnHandleCreated(EventArgs e)
        {
            base.OnHandleCreated(e);
            ApplyAppearance();
        }
    }


    /// <summary>A panel with an optional border.</summary>
    public class PanelControl : Panel, ISupportInitialize
    {
        /// <summary>
        /// Empty here as well, so nothing is deferred during initialization, unlike the DevExpress
        /// panel, which waits for EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        private BorderStyles _borderStyle = BorderStyles.Default;

        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
        public new BorderStyles BorderStyle
        {
            get { return _borderStyle; }
            set { _borderStyle = value; base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : value == BorderStyles.Style3D ? System.Windows.Forms.BorderStyle.Fixed3D : System.Windows.Forms.BorderStyle.FixedSingle; }
        }
        public PanelControl() { BorderStyle = BorderStyles.Default; }

        protected override void OnPaint(PaintEventArgs e)
        {
            if (Appearance.Options.UseBackColor && !Appearance.BackColor.IsEmpty && BackColor != Appearance.BackColor) BackColor = Appearance.BackColor;
            base.OnPaint(e);
        }
    }

    /// <summary>A panel with a caption bar.</summary>
    public class GroupControl : PanelControl
    {
        /// <summary>
        /// A fixed caption height in this stub; DevExpress sizes the caption from its font and
        /// skin.
        /// </summary>
        private const int CaptionHeight = 20;

        public GroupControl() { SetStyle(ControlStyles.ResizeRedraw, true); }

        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        internal bool ShowCaption { get; set; } = true;

        public override Rectangle DisplayRectangle
        {
            get {
                Rectangle r = base.DisplayRectangle;
                if (!ShowCaption) return r;
                return new Rectangle(r.X, r.Y + CaptionHeight, r.Width, Math.Max(0, r.Height - CaptionHeight));
            }
        }

        [Browsable(true)]
        public override string Text { get { return base.Text; } set { base.Text = value; Invalidate(); } }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            if (!ShowCaption) return;
            Rectangle r = new Rectangle(0, 0, ClientSize.Width, CaptionHeight);
            using (SolidBrush b = new SolidBrush(AppearanceCaption.BackColor.IsEmpty ? SystemColors.ControlLight : AppearanceCaption.BackColor))
                e.Graphics.FillRectangle(b, r);
            Font font = AppearanceCaption.Options.UseFont ? AppearanceCaption.Font : new Font(Font, FontStyle.Bold);
            TextRenderer.DrawText(e.Graphics, Text, font, new Rectangle(4, 0, r.Width - 8, r.Height), AppearanceCaption.ForeColor.IsEmpty ? SystemColors.ControlText : AppearanceCaption.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.EndEllipsis);
        }
    }

    /// <summary>A list of check boxes on CheckedListBoxItem items.</summary>
    public class CheckedListBoxControl : BaseControl, ISupportInitialize
    {
        /// <summary>
        /// Empty in this stub, so items and checks change the list at once; the DevExpress control
        /// defers its updates until EndInit.
        /// </summary>
        public void BeginInit() { }
        public void EndInit() { }
        private readonly CheckedListBox _list = new CheckedListBox();
        private bool _filling;

        public CheckedListBoxControl()
        {
            _list.Dock = DockStyle.Fill;
            _list.IntegralHeight = false;
            _list.CheckOnClick = true;
            Controls.Add(_list);
            Items.Changed += (s, e) => Fill();
            _list.ItemCheck += OnListItemCheck;
            _list.SelectedIndexChanged += (s, e) => { if (SelectedIndexChanged != null) SelectedIndexChanged(this, EventArgs.Empty); };
            _list.MouseDown += (s, e) => OnMouseDown(e);
            _list.MouseUp += (s, e) => OnMouseUp(e);
            _list.KeyDown += (s, e) => OnKeyDown(e);
            Size = new Size(120, 95);
        }

        public event Controls.ItemCheckEventHandler ItemCheck;
        public event ItemCheckingEventHandler ItemChecking;
        public event EventHandler SelectedIndexChanged;

        public CheckedListBoxItemCollection Items { get; } = new CheckedListBoxItemCollection();
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public bool CheckOnClick { get { return _list.CheckOnClick; } set { _list.CheckOnClick = value; } }
        public int SelectedIndex { get { return _list.SelectedIndex; } set { _list.SelectedIndex = value; } }
        public object SelectedItem { get { return _list.SelectedItem; } }
        public object SelectedValue { get { CheckedListBoxItem i = _list.SelectedItem as CheckedListBoxItem; return i == null ? null : i.Value; } }
        internal int ItemCount { get { return Items.Count; } }
        public int CheckedItemsCount { get { return _list.CheckedItems.Count; } }
        internal bool HotTrackItems { get; set; }
        public BorderStyles BorderStyle { get; set; }
        // A WinForms CheckedListBox selects one item at most; a multiple selection mode is kept but selects one.
        private SelectionMode _selectionMode = SelectionMode.One;
        public SelectionMode SelectionMode { get { return _selectionMode; } set { _selectionMode = value; _list.SelectionMode = value == SelectionMode.None ? value : SelectionMode.One; } }
        public void SelectAll() { for (int i = 0; i < _list.Items.Count; i++) _list.SetSelected(i, true); }
        public void UnSelectAll() { _list.ClearSelected(); }

        /// <summary>The checked items.</summary>
        public List<CheckedListBoxItem> CheckedItems
        {
            get { List<CheckedListBoxItem> l = new List<CheckedListBoxItem>(); foreach (CheckedListBoxItem i in Items) if (i.CheckState == CheckState.Checked) l.Add(i); return l; }
        }

        private void Fill()
        {
            _filling = true;
            _list.BeginUpdate();
            _list.Items.Clear();
            foreach (CheckedListBoxItem i in Items) _list.Items.Add(i, i.CheckState);
            _list.EndUpdate();
            _filling = false;
        }

        private void OnListItemCheck(object sender, System.Windows.Forms.ItemCheckEventArgs e)
        {
            if (_filling) return;
            CheckedListBoxItem item = Items[e.Index];
            if (!item.Enabled) { e.NewValue = e.CurrentValue; return; }
            ItemCheckingEventArgs ce = new ItemCheckingEventArgs(e.Index, e.NewValue, e.CurrentValue);
            if (ItemChecking != null) ItemChecking(this, ce);
            if (ce.Cancel) { e.NewValue = e.CurrentValue; return; }
            e.NewValue = ce.NewValue;
            item.CheckState = ce.NewValue;
            if (ItemCheck != null) {
                int index = e.Index;
                CheckState state = e.NewValue;
                BeginInvoke(new MethodInvoker(() => ItemCheck(this, new Controls.ItemCheckEventArgs(index, state))));
            }
        }

        internal CheckState GetItemCheckState(int index) { return Items[index].CheckState; }
        public bool GetItemChecked(int index) { return Items[index].CheckState == CheckState.Checked; }

        public void SetItemCheckState(int index, CheckState state)
        {
            Items[index].CheckState = state;
            _filling = true;
            _list.SetItemCheckState(index, state);
            _filling = false;
            if (ItemCheck != null) ItemCheck(this, new Controls.ItemCheckEventArgs(index, state));
        }

        public void SetItemChecked(int index, bool value) { SetItemCheckState(index, value ? CheckState.Checked : CheckState.Unchecked); }
        public void CheckAll() { for (int i = 0; i < Items.Count; i++) SetItemChecked(i, true); }
        public void BeginUpdate() { Items.BeginUpdate(); }
        public void EndUpdate() { Items.EndUpdate(); }
    }




    /// <summary>The drop-down window of a popup editor.</summary>
    public class PopupBaseForm : Form
    {
        private readonly PopupBaseEdit _ownerEdit;

        public PopupBaseForm(PopupBaseEdit ownerEdit)
        {
            _ownerEdit = ownerEdit;
            FormBorderStyle = FormBorderStyle.None;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            KeyPreview = true;
            Padding = new Padding(1);
            BackColor = SystemColors.ControlDark;
        }

        public PopupBaseEdit OwnerEdit { get { return _ownerEdit; } }

        /// <summary>The value the editor takes when the drop-down closes.</summary>
        internal virtual object ResultValue { get { return _ownerEdit.EditValue; } }

        internal void ShowPopup(Control owner)
        {
            Point p = owner.PointToScreen(new Point(0, owner.Height));
            Rectangle screen = Screen.FromControl(owner).WorkingArea;
            if (p.Y + Height > screen.Bottom) p.Y = Math.Max(screen.Top, p.Y - owner.Height - Height);
            if (p.X + Width > screen.Right) p.X = Math.Max(screen.Left, screen.Right - Width);
            Location = p;
            Show(owner.FindForm());
            Activate();
        }

        internal void HidePopup() { Hide(); }

        protected override void OnDeactivate(EventArgs e)
        {
            base.OnDeactivate(e);
            if (_ownerEdit.IsPopupOpen && _ownerEdit.Properties.CloseOnOuterMouseClick)
                BeginInvoke(new MethodInvoker(() => _ownerEdit.ClosePopup(PopupCloseMode.Normal)));
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);
            if (e.KeyCode == Keys.Escape) _ownerEdit.ClosePopup(PopupCloseMode.Cancel);
        }
    }
}

namespace DevExpress.XtraEditors.Popup
{
    public enum BlobCloseButtonStyle { None, Caption, Glyph }

    public class PopupContainerFormViewInfo
    {
        public bool ShowSizeBar { get; set; }
    }

    /// <summary>The drop-down of a PopupContainerEdit: its PopupControl, with an OK button and a size grip as set up.</summary>
    public class PopupContainerForm : PopupBaseForm
    {
        protected bool fShowOkButton;
        protected BlobCloseButtonStyle fCloseButtonStyle;
        private readonly PopupContainerControl _control;
        private readonly Panel _buttons = new Panel();

        public PopupContainerForm(PopupContainerEdit ownerEdit) : base(ownerEdit)
        {
            ViewInfo = new PopupContainerFormViewInfo();
            _control = ownerEdit.Properties.PopupControl;
            SetupButtons();

            _buttons.Dock = DockStyle.Bottom;
            _buttons.Height = 28;
            _buttons.BackColor = SystemColors.Control;
            if (fShowOkButton) {
                Button ok = new Button();
                ok.Text = "OK";
                ok.Anchor = AnchorStyles.Right | AnchorStyles.Top;
                ok.Location = new Point(_buttons.Width - 80, 3);
                ok.Click += (s, e) => ownerEdit.ClosePopup(PopupCloseMode.ButtonClick);
                _buttons.Controls.Add(ok);
            }
            if (fCloseButtonStyle != BlobCloseButtonStyle.None) {
                Button cancel = new Button();
                cancel.Text = "\u00D7";
                cancel.Width = 24;
                cancel.Location = new Point(3, 3);
                cancel.Click += (s, e) => ownerEdit.ClosePopup(PopupCloseMode.Cancel);
                _buttons.Controls.Add(cancel);
            }
            if (AllowSizing && ViewInfo.ShowSizeBar) {
                FormBorderStyle = FormBorderStyle.SizableToolWindow;
                ControlBox = false;
                Text = string.Empty;
            }

            Size popupSize = ownerEdit.Properties.PopupFormSize;
            if (popupSize.IsEmpty && _control != null) popupSize = new Size(_control.Width + 2, _control.Height + 2 + _buttons.Height);
            Size = new Size(Math.Max(popupSize.Width, ownerEdit.Width), popupSize.Height);
            MinimumSize = ownerEdit.Properties.PopupFormMinSize;

            if (_control != null) {
                _control.OwnerEdit = ownerEdit;
                _control.Dock = DockStyle.Fill;
                _control.Visible = true;
                Controls.Add(_control);
            }
            Controls.Add(_buttons);
        }

        public new PopupContainerEdit OwnerEdit { get { return (PopupContainerEdit)base.OwnerEdit; } }
        public bool AllowSizing { get; set; }
        public PopupContainerFormViewInfo ViewInfo { get; private set; }

        /// <summary>Sets fShowOkButton, fCloseButtonStyle and AllowSizing.</summary>
        protected virtual void SetupButtons()
        {
            fShowOkButton = OwnerEdit.Properties.ShowPopupCloseButton;
            fCloseButtonStyle = OwnerEdit.Properties.ShowPopupCloseButton ? BlobCloseButtonStyle.Glyph : BlobCloseButtonStyle.None;
            AllowSizing = OwnerEdit.Properties.PopupSizeable;
            ViewInfo.ShowSizeBar = AllowSizing;
        }

        internal override object ResultValue { get { return OwnerEdit.GetResultValue(); } }

        protected override void OnFormClosed(FormClosedEventArgs e)
        {
            // The popup control belongs to its owner and is shown again next time.
            if (_control != null) { Controls.Remove(_control); _control.Visible = false; }
            base.OnFormClosed(e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && _control != null && _control.Parent == this) Controls.Remove(_control);
            base.Dispose(disposing);
        }
    }
}

namespace DevExpress.XtraWaitForm
{
    /// <summary>A caption, a description and a moving bar, shown while work goes on.</summary>
    public class ProgressPanel : Control
    {
        private readonly Label _caption = new Label();
        private readonly Label _description = new Label();
        private readonly ProgressBar _bar = new ProgressBar();

        public ProgressPanel()
        {
            _bar.Style = ProgressBarStyle.Marquee;
            _bar.Dock = DockStyle.Bottom;
            _bar.Height = 12;
            _description.Dock = DockStyle.Top;
            _caption.Dock = DockStyle.Top;
            _caption.Font = new Font(Font, FontStyle.Bold);
            Controls.Add(_bar);
            Controls.Add(_description);
            Controls.Add(_caption);
            Size = new Size(246, 66);
        }

        public string Caption { get { return _caption.Text; } set { _caption.Text = value; } }
        public string Description { get { return _description.Text; } set { _description.Text = value; } }
        internal bool ShowCaption { get { return _caption.Visible; } set { _caption.Visible = value; } }
        /// <summary>
        /// The appearance, border, distance and offset settings from here on are only stored and
        /// never change the drawing, unlike the DevExpress ProgressPanel, which applies them.
        /// </summary>
        public AppearanceObject Appearance { get; } = new AppearanceObject();
        public AppearanceObject AppearanceCaption { get; } = new AppearanceObject();
        public AppearanceObject AppearanceDescription { get; } = new AppearanceObject();
        public XtraEditors.Controls.BorderStyles BorderStyle { get; set; }
        public int CaptionToDescriptionDistance { get; set; }
        public int ImageHorzOffset { get; set; }
        public LookAndFeel.UserLookAndFeel LookAndFeel { get; } = new LookAndFeel.UserLookAndFeel();
    }
}
