namespace Teltetia.Gui.Dialogs
{
    partial class ChooseAmplifierDialog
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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle1 = new System.Windows.Forms.DataGridViewCellStyle();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.mainGridView = new System.Windows.Forms.DataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).BeginInit();
            this.SuspendLayout();
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 229);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(513, 37);
            this.dialogButtons1.TabIndex = 0;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // mainGridView
            // 
            this.mainGridView.AllowUserToResizeRows = false;
            this.mainGridView.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.mainGridView.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colName,
            this.colDescription});
            this.mainGridView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainGridView.Location = new System.Drawing.Point(0, 0);
            this.mainGridView.MultiSelect = false;
            this.mainGridView.Name = "mainGridView";
            this.mainGridView.ReadOnly = true;
            this.mainGridView.RowHeadersVisible = false;
            this.mainGridView.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.mainGridView.Size = new System.Drawing.Size(513, 229);
            this.mainGridView.TabIndex = 1;
            this.mainGridView.CellDoubleClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.mainGridView_CellDoubleClick);
            // 
            // colId
            // 
            this.colId.DataPropertyName = "Id";
            dataGridViewCellStyle1.Format = "X2";
            dataGridViewCellStyle1.NullValue = null;
            this.colId.DefaultCellStyle = dataGridViewCellStyle1;
            this.colId.HeaderText = "IdId";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colName
            // 
            this.colName.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colName.DataPropertyName = "Name";
            this.colName.HeaderText = "IdName";
            this.colName.Name = "colName";
            this.colName.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.colDescription.DataPropertyName = "Description";
            this.colDescription.HeaderText = "IdDescription";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // ChooseAmplifierDialog
            // 
            this.ClientSize = new System.Drawing.Size(513, 266);
            this.Controls.Add(this.mainGridView);
            this.Controls.Add(this.dialogButtons1);
            this.Name = "ChooseAmplifierDialog";
            this.Text = "IdSelectFailoverDevice";
            ((System.ComponentModel.ISupportInitialize)(this.mainGridView)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private Controls.DialogButtons dialogButtons1;
        private System.Windows.Forms.DataGridView mainGridView;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colName;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
    }
}
