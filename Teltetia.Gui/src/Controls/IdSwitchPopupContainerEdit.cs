/*
 * Holds a single byte ID in a popup editor whose popup shows either a hex ID editor or a decimal
 * ID editor, depending on ShowDecimalOnly. Opening the popup sizes it to the visible editor and
 * seeds both editors from the current edit value. Closing reads the visible editor and returns its
 * value only when it differs from the current one. Edit-value changes are forwarded as IdChanged.
 * Pending changes are forwarded as a cancellable IdChanging with old and new bytes, except while
 * the HexID setter assigns the value itself. The displayed text is a resource label followed by
 * the byte in decimal or as two hex digits.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public class IdSwitchPopupContainerEdit : UserControl
    {
        #region Class Variables

        private HexIdControl hexIdControl;
        private DecIdControl decIdControl;
        /// <summary>
        /// Selects which popup editor is shown and read, and whether the display text is decimal or
        /// hex.
        /// </summary>
        private bool showDecimalOnly;
        private PopupContainerControl popupContainerControl;
        /// <summary>
        /// True only inside the HexID setter, so OnEditValueChanging skips IdChanging for
        /// programmatic assignments; IdChanged still fires.
        /// </summary>
        private bool ignoreChanges;
        private DialogPopupContainerEdit dialogPopupContainerEdit;

        #endregion

        #region Constructors

        public IdSwitchPopupContainerEdit()
        {
            InitializeComponent();

            hexIdControl = new HexIdControl();
            hexIdControl.BorderStyle = BorderStyle.None;
            hexIdControl.Dock = DockStyle.Top;

            decIdControl = new DecIdControl();
            decIdControl.BorderStyle = BorderStyle.None;
            decIdControl.Dock = DockStyle.Top;
            // showDecimalOnly is still false here, so the decimal editor starts hidden and the hex
            // editor, visible by default, fills the popup.
            decIdControl.Visible = showDecimalOnly;

            popupContainerControl = new PopupContainerControl();
            popupContainerControl.Controls.Add(hexIdControl);
            popupContainerControl.Controls.Add(decIdControl);

            // dialogPopupContainerEdit is created in InitializeComponent, so that call has to run
            // before this line.
            this.dialogPopupContainerEdit.Properties.PopupControl = popupContainerControl;
            this.dialogPopupContainerEdit.Properties.PopupSizeable = false;
        }

        #endregion Constructors

        #region Events


        public event EventHandler IdChanged;

        public event EventHandler<IdSwitchChangingEventArgs> IdChanging;

        #endregion Events

        #region Properties

        public byte HexID
        {
            get
            {
                // A null edit value converts to 0; a value outside 0 to 255 makes Convert.ToByte
                // throw.
                return Convert.ToByte(dialogPopupContainerEdit.EditValue);
            }
            set
            {
                // The flag is cleared right after the assignment, so later user edits raise
                // IdChanging again.
                ignoreChanges = true;
                dialogPopupContainerEdit.EditValue = value;
                ignoreChanges = false;
            }
        }

        public bool IsSingleSwitch
        {
            get { return hexIdControl.IsSingleSwitch; }
            set { hexIdControl.IsSingleSwitch = value; }
        }

        public bool ShowDecimalOnly
        {
            get { return showDecimalOnly; }
            set
            {
                // The two editors are switched together, so exactly one of them is visible after
                // any assignment.
                showDecimalOnly = value;
                decIdControl.Visible = showDecimalOnly;
                hexIdControl.Visible = !showDecimalOnly;
            }
        }

        #endregion Properties

        #region Event Handlers

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (decIdControl != null)
                {
                    decIdControl.Dispose();
                    decIdControl = null;
                }

                if (hexIdControl != null)
                {
                    hexIdControl.Dispose();
                    hexIdControl = null;
                }
            }
            base.Dispose(disposing);
        }

        private void OnQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            if (showDecimalOnly)
            {
                // The popup width follows the visible editor, and the height is that editor's
                // height plus 30 (decimal) or 40 (hex).
                this.dialogPopupContainerEdit.Properties.PopupFormSize = new System.Drawing.Size(decIdControl.Width, decIdControl.Height + 30);
            }
            else
            {
                this.dialogPopupContainerEdit.Properties.PopupFormSize = new System.Drawing.Size(hexIdControl.Width, hexIdControl.Height + 40);
            }

            // Both editors are seeded, so switching ShowDecimalOnly later still starts from the
            // current value.
            hexIdControl.HexId = Convert.ToByte(dialogPopupContainerEdit.EditValue);
            decIdControl.HexId = hexIdControl.HexId;
        }

        private void OnQueryResultValue(object sender, QueryResultValueEventArgs e)
        {
            // Only the visible editor's value counts; when it equals the current value, e.Value is
            // left as it was. For example, current 0x1A and edited 0x1B gives e.Value 0x1B.
            byte original = Convert.ToByte(dialogPopupContainerEdit.EditValue);
            byte edited = hexIdControl.HexId;
            if (showDecimalOnly)
            {
                edited = decIdControl.HexId;
            }

            if (edited != original)
            {
                e.Value = edited;
            }
        }

        private void OnCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            if (ShowDecimalOnly)
            {
                // Decimal form, e.g. 26 shows as "26".
                e.DisplayText = string.Format("{0}: {1}", Resources.IdId, Convert.ToByte(e.Value).ToString());
            }
            else
            {
                // The "X2" format pads to two uppercase hex digits, e.g. 26 shows as "1A" and 5 as
                // "05".
                e.DisplayText = string.Format("{0}: {1}", Resources.IdId, Convert.ToByte(e.Value).ToString("X2"));
            }
        }

        private void OnEditValueChanged(object sender, EventArgs e)
        {
            if (IdChanged != null)
            {
                IdChanged(this, e);
            }
        }

        private void OnEditValueChanging(object sender, ChangingEventArgs e)
        {
            if (!ignoreChanges && IdChanging != null)
            {
                IdSwitchChangingEventArgs args = new IdSwitchChangingEventArgs(Convert.ToByte(e.OldValue), Convert.ToByte(e.NewValue));
                IdChanging.Invoke(this, args);
                // Handlers set Cancel on the args, and copying it back makes the editor reject the
                // new value.
                e.Cancel = args.Cancel; 
            }
        }
        #endregion Event Handlers

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.dialogPopupContainerEdit = new DialogPopupContainerEdit();
            ((ISupportInitialize)(this.dialogPopupContainerEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogPopupContainerEdit
            // 
            this.dialogPopupContainerEdit.Dock = DockStyle.Fill;
            this.dialogPopupContainerEdit.Location = new System.Drawing.Point(0, 0);
            this.dialogPopupContainerEdit.Name = "dialogPopupContainerEdit";
            this.dialogPopupContainerEdit.Properties.Buttons.AddRange(new EditorButton[] {
                new EditorButton(ButtonPredefines.Combo)});
            this.dialogPopupContainerEdit.Size = new System.Drawing.Size(150, 20);
            this.dialogPopupContainerEdit.TabIndex = 0;
            this.dialogPopupContainerEdit.QueryResultValue += new QueryResultValueEventHandler(this.OnQueryResultValue);
            this.dialogPopupContainerEdit.QueryPopUp += new CancelEventHandler(this.OnQueryPopUp);
            this.dialogPopupContainerEdit.EditValueChanged += new EventHandler(this.OnEditValueChanged);
            this.dialogPopupContainerEdit.EditValueChanging += new ChangingEventHandler(this.OnEditValueChanging);
            this.dialogPopupContainerEdit.CustomDisplayText += new CustomDisplayTextEventHandler(this.OnCustomDisplayText);
            // 
            // IdSwitchPopupContainerEdit
            // 
            this.Controls.Add(this.dialogPopupContainerEdit);
            this.Name = "IdSwitchPopupContainerEdit";
            this.Size = new System.Drawing.Size(150, 20);
            ((ISupportInitialize)(this.dialogPopupContainerEdit.Properties)).EndInit();
            this.ResumeLayout(false);
        }

        #endregion Component Designer generated code
    }

    /// <summary>
    /// Event data for IdChanging, carrying the old and new bytes; a handler sets Cancel to veto the
    /// change.
    /// </summary>
    public class IdSwitchChangingEventArgs : CancelEventArgs
    {
        #region Class Variables

        private byte newValue;
        private byte oldValue;

        #endregion Class Variables

        #region Constructors

        public IdSwitchChangingEventArgs(byte oldValue, byte newValue)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        public IdSwitchChangingEventArgs(byte oldValue, byte newValue, bool cancel)
            : base(cancel)
        {
            this.oldValue = oldValue;
            this.newValue = newValue;
        }

        #endregion Constructors

        #region Properties

        public byte OldValue
        {
            get
            {
                return oldValue;
            }
            set
            {
                oldValue = value;
            }
        }

        public byte NewValue
        {
            get
            {
                return newValue;
            }
            set
            {
                newValue = value;
            }
        }

        #endregion Properties
    }
}
