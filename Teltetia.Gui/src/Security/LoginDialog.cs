/*
 * Shows a login form that pre-fills the user name and collects a password. When the user confirms
 * with OK, it hands both to any handler subscribed to ValidationCallbackHandler. The check runs in
 * the FormClosing handler, where a false result cancels the close so the form stays up for another
 * try. Any other dialog result closes the form without calling the handler.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Properties;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Security
{
    /// <summary>
    /// Login dialog.
    /// </summary>
    public class LoginDialog : BaseWindowView
    {
        /// <summary>
        /// Raised to validate the entered user name and password.
        /// </summary>
        public event ValidationCallback ValidationCallbackHandler;

        /// <summary>
        /// Constructor.
        /// </summary>
        public LoginDialog()
        {
            this.InitializeComponent();
            // Starts from the last user name stored in the application settings, so only the
            // password normally needs typing.
            this.txtUserName.Text = SettingsService.ApplicationSettings.Environment.LastUser;

            // An empty or missing stored name falls back to the fixed default below.
            if (string.IsNullOrEmpty(this.txtUserName.Text))
            {
                this.txtUserName.Text = "Admin"; // default user name when no last user is stored.
            }
        }

        /// <summary>
        /// Method that is called when a message is received from another application instance.
        /// We process that message by setting the form to be foreground.
        /// </summary>
        /// <param name="message"></param>
        public void ProcessTeltetiaInstanceMessage(string message)
        {
            // The message text is not used; any message from another instance just brings this
            // form to the foreground.
            this.Activate();
        }

        private void LoginDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Validation runs only for an OK close; with no subscriber, the OK close goes ahead
            // unchecked.
            if (this.DialogResult == DialogResult.OK)
            {
                if (this.ValidationCallbackHandler != null)
                {
                    if (!this.ValidationCallbackHandler(this.txtUserName.Text, this.txtPassword.Text))
                    {
                        // Cancelling the close keeps the dialog open with the entered text intact,
                        // so the user can retry.
                        e.Cancel = true;
                    }
                }
            }
        }

        private IContainer components;
        private Label _userLabel;
        private Label _passwordLabel;
        private TextBox txtUserName;
        private TextBox txtPassword;
        private DialogButtons dialogButtons1;
        private Panel paFill;

        /// <summary>
        /// Clean up any resources being used.
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // The component container is released only on an explicit Dispose, not from the
            // finalizer path.
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        #region Component Designer generated code
        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this._userLabel = new System.Windows.Forms.Label();
            this._passwordLabel = new System.Windows.Forms.Label();
            this.txtUserName = new System.Windows.Forms.TextBox();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.paFill = new System.Windows.Forms.Panel();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.paFill.SuspendLayout();
            this.SuspendLayout();
            // 
            // _userLabel
            // 
            this._userLabel.AutoSize = true;
            this._userLabel.BackColor = System.Drawing.Color.Transparent;
            this._userLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._userLabel.ForeColor = System.Drawing.Color.White;
            this._userLabel.Location = new System.Drawing.Point(94, 46);
            this._userLabel.Name = "_userLabel";
            this._userLabel.Size = new System.Drawing.Size(69, 13);
            this._userLabel.TabIndex = 0;
            this._userLabel.Text = "IdUserName";
            this._userLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // _passwordLabel
            // 
            this._passwordLabel.AutoSize = true;
            this._passwordLabel.BackColor = System.Drawing.Color.Transparent;
            this._passwordLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this._passwordLabel.ForeColor = System.Drawing.Color.White;
            this._passwordLabel.Location = new System.Drawing.Point(94, 96);
            this._passwordLabel.Name = "_passwordLabel";
            this._passwordLabel.Size = new System.Drawing.Size(66, 13);
            this._passwordLabel.TabIndex = 2;
            this._passwordLabel.Text = "IdPassword";
            this._passwordLabel.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new System.Drawing.Point(94, 62);
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new System.Drawing.Size(160, 22);
            this.txtUserName.TabIndex = 1;
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new System.Drawing.Point(94, 112);
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.UseSystemPasswordChar = true;
            this.txtPassword.Size = new System.Drawing.Size(160, 22);
            this.txtPassword.TabIndex = 3;
            // 
            // paFill
            // 
            this.paFill.BackgroundImage = (System.Drawing.Image)Resources.LoginScreen;
            this.paFill.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.paFill.Controls.Add(this.txtPassword);
            this.paFill.Controls.Add(this.dialogButtons1);
            this.paFill.Controls.Add(this._userLabel);
            this.paFill.Controls.Add(this._passwordLabel);
            this.paFill.Controls.Add(this.txtUserName);
            this.paFill.Dock = System.Windows.Forms.DockStyle.Fill;
            this.paFill.Location = new System.Drawing.Point(0, 0);
            this.paFill.Name = "paFill";
            this.paFill.Size = new System.Drawing.Size(350, 200);
            this.paFill.TabIndex = 5;
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.BackColor = System.Drawing.Color.Transparent;
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 163);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(350, 37);
            this.dialogButtons1.TabIndex = 4;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.OkCancel;
            // 
            // LoginDialog
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.Color.White;
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.ClientSize = new System.Drawing.Size(350, 200);
            this.ControlBox = false;
            this.Controls.Add(this.paFill);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "LoginDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "IdPagingCreatorLogin";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LoginDialog_FormClosing);
            this.paFill.ResumeLayout(false);
            this.paFill.PerformLayout();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
