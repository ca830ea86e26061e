/*
 * Loads a user's name and stored password value into two text boxes, then copies them back when
 * the dialog closes. The two-argument constructor builds the controls and fills them from the
 * user. The FormClosing handler runs validation and then Save, and leaves the form open whenever
 * either one fails. Callers read the edited user through VTPUser once the dialog returns.
 */
using Teltetia.Gui.Main;
using System;
using System.Windows.Forms;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui
{
    /// <summary>
    /// Edits the name and password of a device user; the changes are written to the passed-in user
    /// only when OK closes the dialog with valid input.
    /// </summary>
    public class VTPEditDialog : BaseWindowView
    {
        private System.ComponentModel.IContainer components = null;

        private Teltetia.Gui.Commands.UpdatableEtapUser updatableUser;
        private bool isNew;

        private TextBox userNameTextBox;
        private Label userNameLabel;
        private TextBox passwordTextBox;
        private Label passwordLabel;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;

        /// <summary>
        /// Builds the controls only; the two-argument constructor chains here so the text boxes
        /// exist before SetFormDetail writes to them.
        /// </summary>
        public VTPEditDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// etapUser must not be null; SetFormDetail reads from it at once.
        /// </summary>
        public VTPEditDialog(UpdatableEtapUser etapUser, bool isNew) : this()
        {
            updatableUser = etapUser;
            // Stored but not read by the code shown here.
            this.isNew = isNew;
            SetFormDetail();
        }

        /// <summary>
        /// Returns the same reference the constructor received, so after a successful OK it already
        /// holds the typed values.
        /// </summary>
        public UpdatableEtapUser VTPUser { get { return updatableUser; } }

        #region Private Methods

        private void SetFormDetail()
        {
            userNameTextBox.Text = updatableUser.Name;
            // The box holds whatever is in EncryptedPassword, and Save writes the typed text back
            // to the same property unchanged.
            passwordTextBox.Text = updatableUser.EncryptedPassword;
        }

        private bool IsFormValid()
        {
            string error = null;

            // A null result means the input is valid; anything else is the message shown to the
            // user.
            error = Teltetia.Gui.Config.ValidationToolUserNameAndPasswordAreValid.Validate(userNameTextBox.Text, false, passwordTextBox.Text, false);
            if (error != null)
            {
                MessageService.ShowWarning( String.Format( Teltetia.Resource.Resources.IdVTPUserNameOrPasswordInvalid, error) );
                return false;
            }

            return true;
        }

        /// <summary>
        /// Always returns true, so once IsFormValid passes, the close goes ahead.
        /// </summary>
        private bool Save()
        {
            updatableUser.Name = userNameTextBox.Text;
            updatableUser.EncryptedPassword = passwordTextBox.Text;

            return true;
        }

        private void OnFormClosing(object sender, FormClosingEventArgs e)
        {
            // Cancel closes without validating or saving, so the user object is left unchanged.
            if (this.DialogResult == DialogResult.OK)
            {
                // Cancelling the close keeps the dialog open so the user can correct the input.
                e.Cancel = !IsFormValid();

                if (!e.Cancel)
                {
                    e.Cancel = !Save();
                }
            }
        }

        #endregion

        /// <summary>
        /// The components container is disposed only when it was created and disposing is true.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Both text boxes cap input at 16 characters, and the password box masks its text.
        /// </summary>
        private void InitializeComponent()
        {
            this.userNameTextBox = new System.Windows.Forms.TextBox();
            this.userNameLabel = new System.Windows.Forms.Label();
            this.passwordTextBox = new System.Windows.Forms.TextBox();
            this.passwordLabel = new System.Windows.Forms.Label();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // userNameTextBox
            // 
            this.userNameTextBox.Location = new System.Drawing.Point(112, 12);
            this.userNameTextBox.MaxLength = 16;
            this.userNameTextBox.Name = "userNameTextBox";
            this.userNameTextBox.Size = new System.Drawing.Size(218, 20);
            this.userNameTextBox.TabIndex = 1;
            // 
            // userNameLabel
            // 
            this.userNameLabel.AutoSize = true;
            this.userNameLabel.Location = new System.Drawing.Point(19, 15);
            this.userNameLabel.Name = "userNameLabel";
            this.userNameLabel.Size = new System.Drawing.Size(66, 13);
            this.userNameLabel.TabIndex = 0;
            this.userNameLabel.Text = "IdUserName";
            // 
            // passwordTextBox
            // 
            this.passwordTextBox.Location = new System.Drawing.Point(112, 38);
            this.passwordTextBox.MaxLength = 16;
            this.passwordTextBox.Name = "passwordTextBox";
            this.passwordTextBox.Size = new System.Drawing.Size(218, 20);
            this.passwordTextBox.TabIndex = 5;
            this.passwordTextBox.UseSystemPasswordChar = true;

            // 
            // passwordLabel
            // 
            this.passwordLabel.AutoSize = true;
            this.passwordLabel.Location = new System.Drawing.Point(19, 41);
            this.passwordLabel.Name = "passwordLabel";
            this.passwordLabel.Size = new System.Drawing.Size(62, 13);
            this.passwordLabel.TabIndex = 4;
            this.passwordLabel.Text = "IdPassword";

            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 97);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(361, 37);
            this.dialogButtons1.TabIndex = 6;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancel;
            // 
            // VTPEditDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(361, 134);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.passwordTextBox);
            this.Controls.Add(this.passwordLabel);
            this.Controls.Add(this.userNameTextBox);
            this.Controls.Add(this.userNameLabel);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "VTPEditDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdVTPUser";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnFormClosing);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

    }
}
