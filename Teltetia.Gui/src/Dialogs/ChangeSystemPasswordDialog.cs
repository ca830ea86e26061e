using System;
using System.Drawing;
using System.Windows.Forms;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Entry of a system password: either no password (an unsecured system) or a password of at
    /// least 4 characters typed twice.
    /// </summary>
    public class SystemPasswordEntryControl : UserControl
    {
        private RadioButton noSystemPasswordRadioButton;
        private Label passwordLabel;
        private Label confirmLabel;
        private TextBox passwordTextBox;
        private TextBox confirmTextBox;

        public event EventHandler Changed;

        public SystemPasswordEntryControl()
        {
            InitializeComponent();
            OnEntryChanged(this, EventArgs.Empty);
        }

        public RadioButton UseSystemPasswordRadioButton { get; private set; }

        /// <summary>
        /// The password entered; empty when the system is to be unsecured.
        /// </summary>
        public string SystemPassword
        {
            get { return UseSystemPasswordRadioButton.Checked ? passwordTextBox.Text : string.Empty; }
        }

        public bool IsValid
        {
            get
            {
                return !UseSystemPasswordRadioButton.Checked ||
                    (passwordTextBox.Text.Length > 3 && passwordTextBox.Text == confirmTextBox.Text);
            }
        }

        private void OnEntryChanged(object sender, EventArgs e)
        {
            bool usePassword = UseSystemPasswordRadioButton.Checked;
            passwordTextBox.Enabled = usePassword;
            confirmTextBox.Enabled = usePassword;
            if (Changed != null)
            {
                Changed(this, EventArgs.Empty);
            }
        }

        private void InitializeComponent()
        {
            this.noSystemPasswordRadioButton = new RadioButton();
            this.UseSystemPasswordRadioButton = new RadioButton();
            this.passwordLabel = new Label();
            this.confirmLabel = new Label();
            this.passwordTextBox = new TextBox();
            this.confirmTextBox = new TextBox();
            this.SuspendLayout();
            this.noSystemPasswordRadioButton.Checked = true;
            this.noSystemPasswordRadioButton.SetBounds(0, 0, 180, 20);
            this.noSystemPasswordRadioButton.Text = "IdUnsecuredSystem";
            this.UseSystemPasswordRadioButton.SetBounds(190, 0, 180, 20);
            this.UseSystemPasswordRadioButton.Text = "IdUseSystemPassword";
            this.UseSystemPasswordRadioButton.CheckedChanged += new EventHandler(this.OnEntryChanged);
            this.passwordLabel.SetBounds(0, 30, 180, 18);
            this.passwordLabel.Text = "IdSystemPassword";
            this.passwordTextBox.SetBounds(190, 28, 180, 20);
            this.passwordTextBox.MaxLength = 25;
            this.passwordTextBox.UseSystemPasswordChar = true;
            this.passwordTextBox.TextChanged += new EventHandler(this.OnEntryChanged);
            this.confirmLabel.SetBounds(0, 56, 180, 18);
            this.confirmLabel.Text = "Confirm password";
            this.confirmTextBox.SetBounds(190, 54, 180, 20);
            this.confirmTextBox.MaxLength = 25;
            this.confirmTextBox.UseSystemPasswordChar = true;
            this.confirmTextBox.TextChanged += new EventHandler(this.OnEntryChanged);
            this.Controls.AddRange(new Control[] { this.noSystemPasswordRadioButton, this.UseSystemPasswordRadioButton, this.passwordLabel, this.passwordTextBox, this.confirmLabel, this.confirmTextBox });
            this.Size = new Size(372, 78);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// Changes the system password (ChangeSystemPasswordCommand). IsDirty tells whether anything
    /// was entered since the dialog opened.
    /// </summary>
    public class ChangeSystemPasswordDialog : BaseWindowView
    {
        private Button okButton;
        private Button cancelButton;
        private bool isDirty;

        public ChangeSystemPasswordDialog()
        {
            InitializeComponent();
            okButton.Enabled = SystemPasswordEntryControl.IsValid;
            SystemPasswordEntryControl.Changed += OnEntryChanged;
        }

        public SystemPasswordEntryControl SystemPasswordEntryControl { get; private set; }

        public string SystemPassword
        {
            get { return SystemPasswordEntryControl.SystemPassword; }
        }

        public bool IsDirty
        {
            get { return isDirty; }
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            // What the caller preset before showing is the starting point, not an edit.
            isDirty = false;
        }

        private void OnEntryChanged(object sender, EventArgs e)
        {
            isDirty = true;
            okButton.Enabled = SystemPasswordEntryControl.IsValid;
        }

        private void InitializeComponent()
        {
            this.SystemPasswordEntryControl = new SystemPasswordEntryControl();
            this.okButton = new Button();
            this.cancelButton = new Button();
            this.SuspendLayout();
            this.SystemPasswordEntryControl.Location = new Point(12, 12);
            this.okButton.DialogResult = DialogResult.OK;
            this.okButton.SetBounds(228, 102, 75, 23);
            this.okButton.Text = "IdOK";
            this.cancelButton.DialogResult = DialogResult.Cancel;
            this.cancelButton.SetBounds(309, 102, 75, 23);
            this.cancelButton.Text = "IdCancel";
            this.AcceptButton = this.okButton;
            this.CancelButton = this.cancelButton;
            this.ClientSize = new Size(396, 137);
            this.Controls.AddRange(new Control[] { this.SystemPasswordEntryControl, this.okButton, this.cancelButton });
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "IdChangeSystemPassword";
            this.ResumeLayout(false);
        }
    }
}
