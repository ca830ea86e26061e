/*
 * Edits a list of VTP users in a two-column grid with Add, Edit and Delete buttons. SetFormDetail
 * fills both the grid rows and mEtapUsers, and each row's Tag points at the same UpdatableEtapUser
 * the list holds, so dialog edits change the listed object. Deleting marks the user IsDeleted and
 * removes only its grid row, so UpdatableEtapUsers still returns deleted users for the caller to
 * act on. Each change raises AfterModified, and selection changes re-evaluate which buttons are
 * enabled.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.Core;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Menu;
using Teltetia.Gui.Services;
using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Controls
{
    public class VTPUsersControl : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Holds every user shown plus those deleted since loading. It is set in the constructor
        /// and never set to null, so the null checks in the Can...Run methods always pass.
        /// </summary>
        private List<UpdatableEtapUser> mEtapUsers;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.ToolStrip tsMain;
        private System.Windows.Forms.ToolStripLabel labelEtapUsers;
        private System.Windows.Forms.ToolStripButton btnAdd;
        private System.Windows.Forms.ToolStripButton btnRemove;
        private System.Windows.Forms.DataGridView gridMain;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private Teltetia.Gui.Menu.ToolStripButtonEx editButton;
        #endregion
 
        #region Constructors
        
        public VTPUsersControl()
        {
            InitializeComponent();

            mEtapUsers = new List<UpdatableEtapUser>();

            // Runs after InitializeComponent because it sets texts, images and handlers on the
            // controls that method creates.
            LayoutControl();
        }

        #endregion

        #region Event Handling

        public event EventHandler AfterModified;

        #endregion

        #region Public Properties

        [Browsable(false)]
        public List<UpdatableEtapUser> UpdatableEtapUsers
        {
            get { return mEtapUsers; }
        }

        #endregion
        
        #region Public Methods
        
        /// <summary>
        /// A null argument leaves the grid and list as they were. Otherwise both are cleared and
        /// refilled, skipping any user whose name begins with "_ncvtp". IndexOf returns 0 only for
        /// a match at the start, so a name containing it further along is kept.
        /// </summary>
        public void SetFormDetail(BaseList<VTPUser> etapUsers)
        {
            if (etapUsers != null)
            {
                this.gridMain.Rows.Clear();
                mEtapUsers.Clear();

                //now load the etap users.
                foreach (var etapUser in etapUsers)
                {
                    if (etapUser.Name.IndexOf("_ncvtp") != 0)
                    {
                        UpdatableEtapUser bobj = new UpdatableEtapUser(etapUser, false);

                        this.mEtapUsers.Add(bobj);
                        this.AddRow(bobj.Name, bobj.EncryptedPassword , bobj);
                    }
                }

                this.SetControlStates();
            }
        }

        #endregion        

        #region Private Methods

        private void LayoutControl()
        {
            this.labelEtapUsers.Text = Resources.IdVTPUsers;
            this.btnAdd.Text = Resources.IdNew;
            this.btnRemove.Text = Resources.IdDelete;

            // These images replace the ones InitializeComponent loaded from the form's resources.
            this.btnAdd.Image = ImageService.GetBitmap("new.bmp");
            this.editButton.Image = ImageService.GetBitmap("open.bmp");
            this.btnRemove.Image = ImageService.GetBitmap("delete.bmp");

            this.btnAdd.Click += new EventHandler(OnAddClicked);
            this.btnRemove.Click += new EventHandler(OnRemoveClicked);
            this.editButton.Click += new EventHandler(OnEditButtonClick);
            
            this.SetupDataGrid();
            this.SetControlStates();
        }

        /// <summary>
        /// Column order matters: OnGridCellFormatting finds the password column by its ColumnId
        /// value, so Username must be added first and Password second.
        /// </summary>
        private void SetupDataGrid()
        {
            this.gridMain.Rows.Clear();
            this.gridMain.Columns.Clear();

            DataGridViewTextBoxColumn colName = new DataGridViewTextBoxColumn();
            
            colName.FillWeight = 50;
            colName.ReadOnly = true;
            colName.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colName.Name = Resources.IdUserName;
            
            DataGridViewTextBoxColumn colPassword = new DataGridViewTextBoxColumn();

            colPassword.FillWeight = 50;
            colPassword.ReadOnly = true;
            colPassword.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            colPassword.Name = Resources.IdPassword;
            colPassword.SortMode = DataGridViewColumnSortMode.NotSortable;

            this.gridMain.Columns.Add(colName);
            this.gridMain.Columns.Add(colPassword);

            this.gridMain.CellFormatting += new DataGridViewCellFormattingEventHandler(OnGridCellFormatting);
            this.gridMain.SelectionChanged += new EventHandler(OnGridSelectionChanged);
        }

        /// <summary>
        /// Rows.Add returns the new row's index. The row is then selected and made current so the
        /// new user is highlighted, and its Tag links it back to the user object for edit and
        /// delete.
        /// </summary>
        private void AddRow(string username, string password, UpdatableEtapUser dataTag)
        {
            int row = this.gridMain.Rows.Add(new object[] { username, password });

            if (row >= 0)
            {
                DataGridViewRow tableRow = this.gridMain.Rows[row];

                tableRow.Selected = true;

                this.gridMain.CurrentCell = tableRow.Cells[0];
                tableRow.Tag = dataTag;            

            }
        }
        
        private void DeleteSelectedRows()
        {
            // Selected rows are copied first because removing rows while enumerating SelectedRows
            // would change that collection under the loop.
            List<DataGridViewRow> rowsToDelete = new List<DataGridViewRow>();

            foreach (DataGridViewRow dgvr in this.gridMain.SelectedRows)
            {   
                rowsToDelete.Add( dgvr);
            }

            foreach (DataGridViewRow dgvr in rowsToDelete)
            {
                this.gridMain.Rows.Remove(dgvr);
            }
        }

        private void SetControlStates()
        {
            this.btnAdd.Enabled = this.CanAddCmdRun();
            this.btnRemove.Enabled = this.CanDeleteCmdRun();
            this.editButton.Enabled = this.CanEditCommandRun();            
        }

        /// <summary>
        /// The event is raised with null EventArgs, so subscribers must not read e.
        /// </summary>
        private void OnAfterModified()
        {
            if (this.AfterModified != null)
            {
                this.AfterModified.Invoke(this, null);
            }
        }

        #endregion 

        #region Command Processing

        public bool CanAddCmdRun()
        {
            return (this.mEtapUsers != null);
        }

        public bool CanDeleteCmdRun()
        {
            return ((this.mEtapUsers != null) && (this.gridMain.SelectedRows.Count > 0));
        }

        public bool CanEditCommandRun()
        {
            return ((this.mEtapUsers != null) && (this.gridMain.SelectedRows.Count > 0));
        }

        public void RunAddCmd()
        {
            if (this.CanAddCmdRun())
            {
                // The dialog fills in this new user. On Cancel, or when the name is a duplicate,
                // the object is dropped without being added.
                UpdatableEtapUser newEtapUser = new UpdatableEtapUser();
                
                VTPEditDialog dlgAdd = new VTPEditDialog(newEtapUser, true);

                if (dlgAdd.ShowDialog() == DialogResult.OK)
                {
                    //check for exists before running the add operation.
                    if (this.mEtapUsers.FindLast(delegate(UpdatableEtapUser u) { return (u.Name == newEtapUser.Name) && (!u.IsDeleted); }) == null)
                    {
                        this.mEtapUsers.Add(newEtapUser);
                        this.AddRow(newEtapUser.Name, newEtapUser.EncryptedPassword, newEtapUser);

                        this.SetControlStates();
                        this.OnAfterModified();
                    }
                    else
                    {
                        MessageService.ShowError(Resources.IdVTPUserExists);
                    }
                }
            }
        } 

        public void RunDeleteCmd()
        {
            if (this.CanDeleteCmdRun())
            {
                foreach (DataGridViewRow row in this.gridMain.SelectedRows)
                {
                    UpdatableEtapUser user = row.Tag as UpdatableEtapUser;

                    // This expects every selected row's Tag to be an UpdatableEtapUser, which
                    // holds for rows added by AddRow. The flag must be set before the rows are
                    // removed, because the user object stays in mEtapUsers after its row is gone.
                    user.IsDeleted = true;
                }

                this.DeleteSelectedRows();

                this.SetControlStates();
                this.OnAfterModified();
            }
        }

        public void RunEditCommand()
        {
            if (this.CanEditCommandRun())
            {
                // With several rows selected, only SelectedRows[0] is edited.
                DataGridViewRow tableRow = this.gridMain.SelectedRows[0];

                UpdatableEtapUser vtpUser = (tableRow.Tag as UpdatableEtapUser);

                VTPEditDialog editDialog = new VTPEditDialog(vtpUser, false);

                if (editDialog.ShowDialog() == DialogResult.OK)
                {
                    // The dialog worked on the same object the row's Tag holds, so the cells are
                    // refreshed from its Name and EncryptedPassword after OK.
                    tableRow.Cells[0].Value = vtpUser.Name;
                    tableRow.Cells[1].Value = vtpUser.EncryptedPassword;

                    this.SetControlStates();
                    this.OnAfterModified();
                }
            }
        }

        #endregion

        #region Event Handling

        private void OnRemoveClicked(object sender, EventArgs e)
        {
            this.RunDeleteCmd();
        }

        private void OnEditButtonClick(object sender, EventArgs e)
        {
            this.RunEditCommand();
        }

        private void OnAddClicked(object sender, EventArgs e)
        {
            this.RunAddCmd();
        }

        void OnGridSelectionChanged(object sender, EventArgs e)
        {
            this.SetControlStates();
        }

        void gridMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Marking the key handled stops the grid's own Enter handling, which would otherwise
            // move the current cell to the next row.
            if (e.KeyData == Keys.Enter)
            {
                this.RunEditCommand();

                e.Handled = true;
            }
        }

        void OnGridKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                this.RunDeleteCmd(); 
            }
        }

        void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
        {
            // Only the displayed value changes: the cell keeps its stored string while the grid
            // shows one bullet per character, so an eight-character value appears as eight
            // bullets.
            if (e.ColumnIndex == (int)ColumnId.Password && e.Value != null)
            {
                e.Value = new string('●', (e.Value.ToString()).Length);
            }
        }

        void OnGridMouseDoubleClick(object sender, MouseEventArgs e)
        {
            this.RunEditCommand();
        }
        #endregion

        #region Dispose

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VTPUsersControl));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.labelEtapUsers = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.btnAdd = new System.Windows.Forms.ToolStripButton();
            this.editButton = new Teltetia.Gui.Menu.ToolStripButtonEx();
            this.btnRemove = new System.Windows.Forms.ToolStripButton();
            this.gridMain = new System.Windows.Forms.DataGridView();
            this.tsMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).BeginInit();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.BackColor = System.Drawing.Color.Transparent;
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.labelEtapUsers,
            this.toolStripSeparator1,
            this.btnAdd,
            this.editButton,
            this.btnRemove});
            this.tsMain.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "tsMain";
            this.tsMain.Padding = new System.Windows.Forms.Padding(2);
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(485, 27);
            this.tsMain.TabIndex = 0;
            this.tsMain.TabStop = true;
            this.tsMain.Text = "toolStrip1";
            // 
            // labelEtapUsers
            // 
            this.labelEtapUsers.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.labelEtapUsers.Name = "labelEtapUsers";
            this.labelEtapUsers.Size = new System.Drawing.Size(72, 20);
            this.labelEtapUsers.Text = "IdVTPUsers";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // btnAdd
            // 
            this.btnAdd.Image = ((System.Drawing.Image)(resources.GetObject("btnAdd.Image")));
            this.btnAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.Size = new System.Drawing.Size(61, 20);
            this.btnAdd.Text = "IdNew";
            // 
            // editButton
            // 
            this.editButton.Command = null;
            this.editButton.Image = ((System.Drawing.Image)(resources.GetObject("editButton.Image")));
            this.editButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editButton.Name = "editButton";
            this.editButton.Size = new System.Drawing.Size(57, 20);
            this.editButton.Text = "IdEdit";
            // 
            // btnRemove
            // 
            this.btnRemove.Image = ((System.Drawing.Image)(resources.GetObject("btnRemove.Image")));
            this.btnRemove.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.btnRemove.Name = "btnRemove";
            this.btnRemove.Size = new System.Drawing.Size(70, 20);
            this.btnRemove.Text = "IdDelete";
            // 
            // gridMain
            // 
            this.gridMain.AllowUserToAddRows = false;
            this.gridMain.AllowUserToDeleteRows = false;
            this.gridMain.AllowUserToResizeRows = false;
            this.gridMain.BackgroundColor = System.Drawing.Color.White;
            this.gridMain.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.gridMain.CellBorderStyle = System.Windows.Forms.DataGridViewCellBorderStyle.None;
            this.gridMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.gridMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gridMain.Location = new System.Drawing.Point(0, 27);
            this.gridMain.Name = "gridMain";
            this.gridMain.RowHeadersVisible = false;
            this.gridMain.RowTemplate.Height = 18;
            this.gridMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridMain.Size = new System.Drawing.Size(485, 356);
            this.gridMain.TabIndex = 1;
            this.gridMain.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridMain_KeyDown);
            this.gridMain.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnGridKeyUp);
            this.gridMain.MouseDoubleClick += new System.Windows.Forms.MouseEventHandler(this.OnGridMouseDoubleClick);
            // 
            // VTPUsersControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.gridMain);
            this.Controls.Add(this.tsMain);
            this.Name = "VTPUsersControl";
            this.Size = new System.Drawing.Size(485, 383);
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.gridMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Supporting Tyves

        /// <summary>
        /// These values match the column indexes SetupDataGrid creates: Username is 0 and Password
        /// is 1.
        /// </summary>
        private enum ColumnId
        {
            Username,
            Password
        }
        #endregion
    }
}
