namespace Teltetia.Gui.Security
{
    partial class RoleDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RoleDialog));
            this.uxpRoleLabel = new System.Windows.Forms.Label();
            this.uxpRoleText = new System.Windows.Forms.TextBox();
            this.uxpGroupBox = new System.Windows.Forms.GroupBox();
            this.uxpTree = new DevExpress.XtraTreeList.TreeList();
            this.treeListColumn1 = new DevExpress.XtraTreeList.Columns.TreeListColumn();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.uxpGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpTree)).BeginInit();
            this.SuspendLayout();
            // 
            // uxpRoleLabel
            // 
            this.uxpRoleLabel.AutoSize = true;
            this.uxpRoleLabel.Location = new System.Drawing.Point(12, 22);
            this.uxpRoleLabel.Name = "uxpRoleLabel";
            this.uxpRoleLabel.Size = new System.Drawing.Size(66, 13);
            this.uxpRoleLabel.TabIndex = 0;
            this.uxpRoleLabel.Text = "IdRoleName";
            // 
            // uxpRoleText
            // 
            this.uxpRoleText.Location = new System.Drawing.Point(105, 19);
            this.uxpRoleText.MaxLength = 50;
            this.uxpRoleText.Name = "uxpRoleText";
            this.uxpRoleText.Size = new System.Drawing.Size(202, 20);
            this.uxpRoleText.TabIndex = 1;
            // 
            // uxpGroupBox
            // 
            this.uxpGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpGroupBox.Controls.Add(this.uxpTree);
            this.uxpGroupBox.Location = new System.Drawing.Point(12, 56);
            this.uxpGroupBox.Name = "uxpGroupBox";
            this.uxpGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.uxpGroupBox.Size = new System.Drawing.Size(501, 421);
            this.uxpGroupBox.TabIndex = 2;
            this.uxpGroupBox.TabStop = false;
            this.uxpGroupBox.Text = "IdCanExecuteCommands";
            // 
            // uxpTree
            // 
            this.uxpTree.Columns.AddRange(new DevExpress.XtraTreeList.Columns.TreeListColumn[] {
            this.treeListColumn1});
            this.uxpTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpTree.Location = new System.Drawing.Point(8, 21);
            this.uxpTree.Name = "uxpTree";
            this.uxpTree.OptionsBehavior.AllowRecursiveNodeChecking = true;
            this.uxpTree.OptionsBehavior.Editable = false;
            this.uxpTree.OptionsMenu.EnableColumnMenu = false;
            this.uxpTree.OptionsMenu.EnableFooterMenu = false;
            this.uxpTree.OptionsMenu.ShowAutoFilterRowItem = false;
            this.uxpTree.OptionsView.ShowCheckBoxes = true;
            this.uxpTree.OptionsView.ShowIndicator = false;
            this.uxpTree.Size = new System.Drawing.Size(485, 392);
            this.uxpTree.TabIndex = 0;
            // 
            // treeListColumn1
            // 
            this.treeListColumn1.Caption = "IdItem";
            this.treeListColumn1.FieldName = "IdItem";
            this.treeListColumn1.MinWidth = 30;
            this.treeListColumn1.Name = "treeListColumn1";
            this.treeListColumn1.OptionsColumn.AllowFocus = false;
            this.treeListColumn1.Visible = true;
            this.treeListColumn1.VisibleIndex = 0;
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 480);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(525, 37);
            this.dialogButtons.TabIndex = 3;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // RoleDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(525, 517);
            this.Controls.Add(this.dialogButtons);
            this.Controls.Add(this.uxpGroupBox);
            this.Controls.Add(this.uxpRoleText);
            this.Controls.Add(this.uxpRoleLabel);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "RoleDialog";
            this.helpProvider.SetShowHelp(this, true);
            this.Text = "IdRoleDetails";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.OnRoleDialogFormClosing);
            this.uxpGroupBox.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxpTree)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private Teltetia.Gui.Controls.DialogButtons dialogButtons;
    }
}
