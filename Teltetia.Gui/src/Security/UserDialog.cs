/*
 * A dialog that edits one User's name, password and role memberships. The User-taking constructor
 * stores the user and caches the workgroup's user list. It then wires the input handlers, fills
 * the role list, loads the fields and sets the OK button's state. Every keystroke or role check
 * re-runs SetSaveState, so OK is enabled only while the input is valid. When the form closes with
 * DialogResult.OK, SaveRecord writes the fields back into the same User object and either adds it
 * to or updates it in Workgroup. Throughout, UserId 0 marks a user that has not been saved yet.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Security
{
    /// <summary>
    /// Summary description for UserDialog.
    /// </summary>
    public class UserDialog : BaseWindowView
    {
        private System.ComponentModel.IContainer components = null;
        private GroupBox grpRoles;
        private ListView lvRoles;
        /// <summary>
        /// The User being edited; SaveRecord changes this object in place rather than a copy.
        /// </summary>
        private User user;
        /// <summary>
        /// Set by any edit to either password box; SaveRecord rehashes an existing user's password
        /// only when this is true.
        /// </summary>
        private bool passwordChanged;
        /// <summary>
        /// Workgroup.Users as read at construction; duplicate-name checks run against this list.
        /// </summary>
        private List<User> users;

    
        private TextBox txtUserName;
        private Label uxpUserLabel;
        private TextBox txtPassword;
        private Label uxpPasswordLabel;
        private TextBox txtVerifyPassword;
        private Label uxpVerifyLabel;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
        /// <summary>
        /// Needed only for Windows Form Designer support
        /// </summary>
        public UserDialog() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();
        }

        public UserDialog(User user) : this()
        {
            this.user = user;
            users = Teltetia.BusinessLayer.Workgroup.Users;
            SetHandlers();
            InitialiseListView();
            // LoadRecord must follow InitialiseListView, which switches on the check boxes that
            // LoadRecord's role items rely on.
            LoadRecord();
            SetSaveState();
        }

        private void InitialiseListView()
        {
            lvRoles.Columns.Add(Teltetia.Resource.Resources.IdUsers);

            lvRoles.View = View.Details;
            lvRoles.FullRowSelect = true;
            lvRoles.CheckBoxes = true;
        }

        private void LoadRecord()
        {
            txtUserName.Text = user.UserName;
            if (user.UserId > 0)
            {
                // For an existing user both boxes get the same fixed text, so they match and
                // SetSaveState accepts them without the user retyping a password.
                txtPassword.Text = "Password1234";
                txtVerifyPassword.Text = txtPassword.Text;
            }
            // Attached only after the boxes are filled, so filling them does not set
            // passwordChanged.
            txtPassword.TextChanged += new EventHandler(txtPassword_TextChanged);
            txtVerifyPassword.TextChanged += new EventHandler(txtPassword_TextChanged);

            // First build a list of all the roles, and check the ones the user
            // belongs to.
            foreach (Role role in Teltetia.BusinessLayer.Workgroup.Roles)
            {
                // Create a new item.
                RoleItem item = new RoleItem(role);
                lvRoles.Items.Add(item);

                // Check if this user is a member of this role.
                foreach (Role r in user.Roles)
                {
                    // Membership is matched by PrimaryKey, not by object reference, so different
                    // Role instances for the same role still match.
                    if (r.PrimaryKey == role.PrimaryKey)
                    {
                        item.Checked = true;
                        break;
                    }
                }
            }

            // Disable User name editing if this is an existing user.
            this.txtUserName.Enabled = user.UserId == 0; // new user id == 0

            // Sizes the single column to fit its header text.
            lvRoles.AutoResizeColumns(ColumnHeaderAutoResizeStyle.HeaderSize);
            lvRoles.SmallImageList = ImageService.ImageList16x16;

        }

        void txtPassword_TextChanged(object sender, EventArgs e)
        {
            passwordChanged = true;
        }

        private bool SaveRecord()
        {
            user.UserName = txtUserName.Text.Trim();
            // A new user is always hashed; an unchanged existing user keeps its stored Password
            // value.
            if (this.passwordChanged || user.UserId == 0)
            {
                user.Password = User.Hash(txtPassword.Text);
            }

            // Get the list of Roles that are assigned to the user.
            user.Roles.Clear();
            // The user's roles are rebuilt from scratch so that unchecked roles are dropped.
            foreach (RoleItem item in lvRoles.Items)
            {
                if (item.Checked)
                {
                    user.Roles.Add(item.Role);
                }
            }
            // New User, add to Workgroup, else update user.
            if (user.UserId == 0)
	        {
                Teltetia.BusinessLayer.Workgroup.AddUser(user);
	        }
            else
            {
                Teltetia.BusinessLayer.Workgroup.UpdateUser(user);
            }
        
             // Always returns true; failures in AddUser or UpdateUser are not caught here.
             return true;
        }

        private void SetHandlers()
        {
            txtUserName.KeyUp +=new KeyEventHandler(OnUserTextKeyUp);
            txtPassword.KeyUp += new KeyEventHandler(OnUserTextKeyUp);
            txtVerifyPassword.KeyUp += new KeyEventHandler(OnUserTextKeyUp);
            // ItemCheck fires before the check state changes and can override it; ItemChecked
            // fires afterwards to re-run the OK check.
            lvRoles.ItemCheck += new ItemCheckEventHandler(lvRoles_ItemCheck);
            lvRoles.ItemChecked +=new ItemCheckedEventHandler(OnRoleListItemChecked);
        }

        /// <summary>
        /// Forces the check state of the item whose text equals IdAdministrators; other items are
        /// untouched. If the typed name equals IdAdmin (ignoring case), that item is kept unchecked
        /// for a new user and kept checked for an existing one. For any other name it is always
        /// kept unchecked. Example: typing "ADMIN" when IdAdmin is "admin" counts as a match. The
        /// rule uses the name currently typed, so it changes as the name box changes.
        /// </summary>
        void lvRoles_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // In this dialog administrators can be added or removed from additional roles,
            // ( Access Control: Administrators ), except for the Administrators account.
            // User name is determined by what the user types when Adding a new user
            // or when editing an existing user's properties.
            if (this.txtUserName.Text.Equals(Teltetia.Resource.Resources.IdAdmin, StringComparison.OrdinalIgnoreCase))
            {
                if (this.lvRoles.Items[e.Index].Text.Equals(Teltetia.Resource.Resources.IdAdministrators, StringComparison.OrdinalIgnoreCase))
                {
                    if (user.UserId == 0) // new user id == 0
                    {
                        e.NewValue = CheckState.Unchecked;
                    }
                    else 
                    {
                        e.NewValue = CheckState.Checked;
                    }
                }
            }
            else if (this.lvRoles.Items[e.Index].Text.Equals(Teltetia.Resource.Resources.IdAdministrators, StringComparison.OrdinalIgnoreCase))
            {
                e.NewValue = CheckState.Unchecked;
            }
        }

        void OnUserTextKeyUp(object sender, KeyEventArgs e)
        {
            SetSaveState();
        }

        void OnRoleListItemChecked(object sender, ItemCheckedEventArgs e)
        {
            SetSaveState();
        }


        /// <summary>
        /// OK is enabled only if the trimmed name is not empty, both password boxes match exactly
        /// (case-sensitive), and at least one role is checked. Example: a name of "  " trims to
        /// empty and disables OK.
        /// </summary>
        void SetSaveState()
        {
            // Can't save unless these conditions are met.
            bool state = true;

            // Trim any outer spaces, we don't want them.
            string userName = txtUserName.Text.Trim();
            if (string.IsNullOrEmpty(userName))
            {
                state = false;
            }
            if (txtPassword.Text.Equals(txtVerifyPassword.Text) == false)
            {
                state = false;
            }
            if (lvRoles.CheckedItems.Count == 0)
            {
                state = false;
            }

            // Can't change userName, doesn't make sense to Add a pre-existing User.
            if (state && user.UserId == 0)
            {
                // Runs only for a new user whose other checks passed; an existing user's name box
                // is disabled, so its own entry in the list is never tested.
                state = !DoesUserNameAlreadyExist(userName);
            }

            this.dialogButtons1.ButtonOk.Enabled = state;
        }

        /// <summary>
        /// Compares names ignoring case against the list cached at construction; a null list
        /// reports no match. The loop variable hides the user field inside the loop.
        /// </summary>
        private bool DoesUserNameAlreadyExist(string userName)
        {
            if (users != null)
            {
                foreach (User user in users)
                {
                    if (user.UserName.Equals(userName, StringComparison.OrdinalIgnoreCase))
                    {
                        return true;
                    }
                }
            }
            return false; // user name doesn't exist
        }

        /// <summary>
        /// Saving happens only on a close with OK; any other close leaves the User untouched.
        /// </summary>
        private void UserDialog_FormClosing(object sender, FormClosingEventArgs e)
        {
            if (this.DialogResult == DialogResult.OK)
            {
                SaveRecord();
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Designer layout. It also wires FormClosing to UserDialog_FormClosing, which is the only
        /// path to SaveRecord.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserDialog));
            this.grpRoles = new GroupBox();
            this.lvRoles = new ListView();
            this.txtUserName = new TextBox();
            this.uxpUserLabel = new Label();
            this.txtPassword = new TextBox();
            this.uxpPasswordLabel = new Label();
            this.txtVerifyPassword = new TextBox();
            this.uxpVerifyLabel = new Label();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.grpRoles.SuspendLayout();
            this.SuspendLayout();
            // 
            // grpRoles
            // 
            this.grpRoles.Controls.Add(this.lvRoles);
            this.grpRoles.Location = new Point(12, 105);
            this.grpRoles.Name = "grpRoles";
            this.grpRoles.Padding = new Padding(8);
            this.grpRoles.Size = new Size(380, 211);
            this.grpRoles.TabIndex = 6;
            this.grpRoles.TabStop = false;
            this.grpRoles.Text = "IdMemberOf";
            // 
            // lvRoles
            // 
            this.lvRoles.Dock = DockStyle.Fill;
            this.lvRoles.Location = new Point(8, 21);
            this.lvRoles.Name = "lvRoles";
            this.lvRoles.Size = new Size(364, 182);
            this.lvRoles.TabIndex = 0;
            this.lvRoles.UseCompatibleStateImageBehavior = false;
            // 
            // txtUserName
            // 
            this.txtUserName.Location = new Point(105, 16);
            this.txtUserName.MaxLength = 50;
            this.txtUserName.Name = "txtUserName";
            this.txtUserName.Size = new Size(287, 20);
            this.txtUserName.TabIndex = 1;
            // 
            // uxpUserLabel
            // 
            this.uxpUserLabel.AutoSize = true;
            this.uxpUserLabel.Location = new Point(12, 19);
            this.uxpUserLabel.Name = "uxpUserLabel";
            this.uxpUserLabel.Size = new Size(66, 13);
            this.uxpUserLabel.TabIndex = 0;
            this.uxpUserLabel.Text = "IdUserName";
            // 
            // txtPassword
            // 
            this.txtPassword.Location = new Point(105, 42);
            this.txtPassword.MaxLength = 50;
            this.txtPassword.Name = "txtPassword";
            this.txtPassword.Size = new Size(287, 20);
            this.txtPassword.TabIndex = 3;
            this.txtPassword.UseSystemPasswordChar = true;
            // 
            // uxpPasswordLabel
            // 
            this.uxpPasswordLabel.AutoSize = true;
            this.uxpPasswordLabel.Location = new Point(12, 45);
            this.uxpPasswordLabel.Name = "uxpPasswordLabel";
            this.uxpPasswordLabel.Size = new Size(62, 13);
            this.uxpPasswordLabel.TabIndex = 2;
            this.uxpPasswordLabel.Text = "IdPassword";
            // 
            // txtVerifyPassword
            // 
            this.txtVerifyPassword.Location = new Point(105, 68);
            this.txtVerifyPassword.MaxLength = 50;
            this.txtVerifyPassword.Name = "txtVerifyPassword";
            this.txtVerifyPassword.Size = new Size(287, 20);
            this.txtVerifyPassword.TabIndex = 5;
            this.txtVerifyPassword.UseSystemPasswordChar = true;
            // 
            // uxpVerifyLabel
            // 
            this.uxpVerifyLabel.AutoSize = true;
            this.uxpVerifyLabel.Location = new Point(12, 71);
            this.uxpVerifyLabel.Name = "uxpVerifyLabel";
            this.uxpVerifyLabel.Size = new Size(88, 13);
            this.uxpVerifyLabel.TabIndex = 4;
            this.uxpVerifyLabel.Text = "IdVerifyPassword";
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = DockStyle.Bottom;
            this.dialogButtons1.Location = new Point(0, 318);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = Orientation.Horizontal;
            this.dialogButtons1.Size = new Size(405, 36);
            this.dialogButtons1.TabIndex = 7;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // UserDialog
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(405, 354);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.txtVerifyPassword);
            this.Controls.Add(this.uxpVerifyLabel);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.uxpPasswordLabel);
            this.Controls.Add(this.grpRoles);
            this.Controls.Add(this.txtUserName);
            this.Controls.Add(this.uxpUserLabel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "UserDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdUserDetails";
            this.FormClosing += new FormClosingEventHandler(this.UserDialog_FormClosing);
            this.grpRoles.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
