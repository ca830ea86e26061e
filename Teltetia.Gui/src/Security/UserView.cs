/*
 * A window that lists every Workgroup user and offers New, Edit and Delete toolbar buttons. Each
 * button is bound to a command object that holds a reference to this view. Activating a row runs
 * the open command directly. LoadUsers rebuilds the list and tries to keep the same row index
 * selected.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Services;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Security
{
    /// <summary>
    /// Summary description for UserView.
    /// </summary>
    public class UserView : BaseWindowView
    {
        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStrip1;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnNew;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnOpen;
        private Teltetia.Gui.Menu.ToolStripButtonEx btnDelete;
        private ListView lvUsers;

        public UserView() : base()
        {
            //
            // Required for Windows Form Designer support
            //
            InitializeComponent();

            CreateWindow();
        }

        internal ListView ListView
        {
            get { return this.lvUsers; }
        }

        /// <summary>
        /// Reselects by position, not by user. Example: if row 3 was selected and the list now has
        /// 3 rows, no row is selected. With no prior selection, row 0 is selected whenever the list
        /// is not empty.
        /// </summary>
        public void LoadUsers()
        {
            int indexToSelect = 0;
            // Save the select index first.
            if (lvUsers.SelectedItems != null && lvUsers.SelectedItems.Count > 0)
            {
                indexToSelect = lvUsers.SelectedItems[0].Index;
            }

            lvUsers.Items.Clear();

            foreach (User user in Workgroup.Users)
            {
                lvUsers.Items.Add(new UserItem(user));
            }

            if (lvUsers.Items.Count > 0 && lvUsers.Items.Count > indexToSelect)
            {
                lvUsers.Items[indexToSelect].Selected = true;
            }
            lvUsers.SmallImageList = ImageService.ImageList16x16;
        }

        /// <summary>
        /// Runs after InitializeComponent, so the help keyword here replaces the designer's value.
        /// Each button's designer Text becomes its tooltip, replacing any designer tooltip, and its
        /// Text is then set from Resources.
        /// </summary>
        private void CreateWindow()
        {
            helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            helpProvider.SetHelpKeyword(this, "Manage Users");


            AddSecurityUserCommand addUserCommand = new AddSecurityUserCommand();
            addUserCommand.UserView = this;
            Teltetia.Gui.Services.ToolStripService.AssignCommand(btnNew, addUserCommand);
            btnNew.ToolTipText = btnNew.Text; 
            btnNew.Text = Resources.IdNew;

            OpenSecurityUserCommand openUserCommand = new OpenSecurityUserCommand();
            openUserCommand.UserView = this;
            ToolStripService.AssignCommand(btnOpen, openUserCommand);
            btnOpen.ToolTipText = btnOpen.Text; 
            btnOpen.Text = Resources.IdEdit;

            DeleteSecurityUserCommand deleteUserCommand = new DeleteSecurityUserCommand();
            deleteUserCommand.UserView = this;
            ToolStripService.AssignCommand(btnDelete, deleteUserCommand);
            btnDelete.ToolTipText = btnDelete.Text; 
            btnDelete.Text = Resources.IdDelete;

            lvUsers.Columns.Add(Resources.IdUsers);
            lvUsers.View = View.Details;
            lvUsers.FullRowSelect = true;
            lvUsers.Dock = DockStyle.Fill;

            lvUsers.SizeChanged += new EventHandler(OnListViewSizeChanged);
            // Called once directly so the column has a width before any resize event occurs.
            OnListViewSizeChanged(null, null);
        }

        void OnListViewSizeChanged(object sender, EventArgs e)
        {
            // Fills the view width, leaving room for a scroll bar plus 8 pixels. Example: a width
            // of 453 with a 17-pixel scroll bar gives a column width of 428.
            lvUsers.Columns[0].Width = lvUsers.Width - SystemInformation.VerticalScrollBarWidth - 8;
        }

        private void lvUsers_ItemActivate(object sender, EventArgs e)
        {
            OpenSecurityUserCommand cmdOpenUser = new OpenSecurityUserCommand();
            // The open command runs only when CanExecuteAlert is true; otherwise the activation
            // does nothing here.
            if (cmdOpenUser.CanExecuteAlert)
            {
                cmdOpenUser.UserView = this;
                cmdOpenUser.Execute();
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
        /// Designer layout; it also wires ItemActivate to lvUsers_ItemActivate.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(UserView));
            this.toolStrip1 = new ToolStrip();
            this.btnNew = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.btnOpen = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.btnDelete = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.lvUsers = new ListView();
            this.toolStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // toolStrip1
            // 
            this.toolStrip1.Items.AddRange(new ToolStripItem[] {
            this.btnNew,
            this.btnOpen,
            this.btnDelete});
            this.toolStrip1.Font = new Font("Tahoma", 8.25F);
            this.toolStrip1.Location = new Point(0, 0);
            this.toolStrip1.Name = "toolStrip1";
            this.toolStrip1.Size = new Size(453, 25);
            this.toolStrip1.TabIndex = 1;
            this.toolStrip1.TabStop = true;
            this.toolStrip1.Text = "toolStrip1";
            // 
            // btnNew
            // 
            this.btnNew.Command = null;
            this.btnNew.Image = ((Image)(resources.GetObject("btnNew.Image")));
            this.btnNew.ImageTransparentColor = Color.Magenta;
            this.btnNew.Name = "btnNew";
            this.btnNew.Size = new Size(58, 22);
            this.btnNew.Text = "IdNew";
            // 
            // btnOpen
            // 
            this.btnOpen.Command = null;
            this.btnOpen.Image = ((Image)(resources.GetObject("btnOpen.Image")));
            this.btnOpen.ImageTransparentColor = Color.Magenta;
            this.btnOpen.Name = "btnOpen";
            this.btnOpen.Size = new Size(55, 22);
            this.btnOpen.Text = "IdEdit";
            this.btnOpen.ToolTipText = "Open user";
            // 
            // btnDelete
            // 
            this.btnDelete.Command = null;
            this.btnDelete.Image = ((Image)(resources.GetObject("btnDelete.Image")));
            this.btnDelete.ImageTransparentColor = Color.Magenta;
            this.btnDelete.Name = "btnDelete";
            this.btnDelete.Size = new Size(68, 22);
            this.btnDelete.Text = "IdDelete";
            this.btnDelete.ToolTipText = "Delete user";
            // 
            // lvUsers
            // 
            this.lvUsers.Dock = DockStyle.Fill;
            this.lvUsers.Location = new Point(0, 25);
            this.lvUsers.Name = "lvUsers";
            this.lvUsers.Size = new Size(453, 409);
            this.lvUsers.TabIndex = 0;
            this.lvUsers.UseCompatibleStateImageBehavior = false;
            this.lvUsers.ItemActivate += new EventHandler(this.lvUsers_ItemActivate);
            // 
            // UserView
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new Size(453, 434);
            this.Controls.Add(this.lvUsers);
            this.Controls.Add(this.toolStrip1);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, HelpNavigator.KeywordIndex);
            this.Icon = ((Icon)(resources.GetObject("$this.Icon")));
            this.MinimizeBox = false;
            this.Name = "UserView";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdManageUsers";
            this.toolStrip1.ResumeLayout(false);
            this.toolStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
