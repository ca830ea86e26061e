namespace Teltetia.Gui.Controls
{
    partial class ScheduleEventListControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ScheduleEventListControl));
            this.uxpScheduleEventList = new System.Windows.Forms.DataGridView();
            this.descriptionColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.typeColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.enabledColumn = new System.Windows.Forms.DataGridViewCheckBoxColumn();
            this.creationMenuStrip = new System.Windows.Forms.MenuStrip();
            this.newEventToolStripDropDownButton = new System.Windows.Forms.ToolStripDropDownButton();
            this.newScheduleEventWizardToolStripItem = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.backgroundEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.recordedAnnouncementToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.digitalOutputEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.userAudioInputEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.idDigitalSignageEventToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.deleteToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
            this.bottomPanel = new System.Windows.Forms.Panel();
            this.schedulerRequiresRecompileLabel = new System.Windows.Forms.Label();
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.toolStripLabel1 = new System.Windows.Forms.ToolStripLabel();
            this.enableDisableSchedulerToolStripButton = new Teltetia.Gui.Controls.SecuredControls.SecuredToolstripButton();
            ((System.ComponentModel.ISupportInitialize)(this.uxpScheduleEventList)).BeginInit();
            this.creationMenuStrip.SuspendLayout();
            this.bottomPanel.SuspendLayout();
            this.mainMenuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpScheduleEventList
            // 
            this.uxpScheduleEventList.AllowUserToAddRows = false;
            this.uxpScheduleEventList.AllowUserToDeleteRows = false;
            this.uxpScheduleEventList.AllowUserToResizeColumns = false;
            this.uxpScheduleEventList.AllowUserToResizeRows = false;
            this.uxpScheduleEventList.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.uxpScheduleEventList.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.descriptionColumn,
            this.typeColumn,
            this.enabledColumn});
            this.uxpScheduleEventList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpScheduleEventList.Location = new System.Drawing.Point(0, 54);
            this.uxpScheduleEventList.MultiSelect = false;
            this.uxpScheduleEventList.Name = "uxpScheduleEventList";
            this.uxpScheduleEventList.RowHeadersVisible = false;
            this.uxpScheduleEventList.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.uxpScheduleEventList.Size = new System.Drawing.Size(583, 531);
            this.uxpScheduleEventList.StandardTab = true;
            this.uxpScheduleEventList.TabIndex = 2;
            this.uxpScheduleEventList.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnDataGridCellValueChanged);
            this.uxpScheduleEventList.CurrentCellDirtyStateChanged += new System.EventHandler(this.OnCurrentCellDirtyStateChanged);
            this.uxpScheduleEventList.SelectionChanged += new System.EventHandler(this.OnDataGridSelectionChanged);
            // 
            // descriptionColumn
            // 
            this.descriptionColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.descriptionColumn.FillWeight = 50F;
            this.descriptionColumn.HeaderText = "IdDescription";
            this.descriptionColumn.MaxInputLength = 255;
            this.descriptionColumn.Name = "descriptionColumn";
            // 
            // typeColumn
            // 
            this.typeColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.typeColumn.FillWeight = 35F;
            this.typeColumn.HeaderText = "IdEventType";
            this.typeColumn.Name = "typeColumn";
            this.typeColumn.ReadOnly = true;
            // 
            // enabledColumn
            // 
            this.enabledColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.enabledColumn.FillWeight = 15F;
            this.enabledColumn.HeaderText = "IdEnabled";
            this.enabledColumn.Name = "enabledColumn";
            // 
            // creationMenuStrip
            // 
            this.creationMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.creationMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newEventToolStripDropDownButton,
            this.deleteToolStripButton,
            this.duplicateToolStripButton,
            this.toolStripButton1,
            this.toolStripButton2});
            this.creationMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.creationMenuStrip.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
            this.creationMenuStrip.Location = new System.Drawing.Point(0, 27);
            this.creationMenuStrip.Name = "creationMenuStrip";
            this.creationMenuStrip.Size = new System.Drawing.Size(583, 27);
            this.creationMenuStrip.TabIndex = 1;
            this.creationMenuStrip.TabStop = true;
            this.creationMenuStrip.Text = "menuStrip1";
            // 
            // newEventToolStripDropDownButton
            // 
            this.newEventToolStripDropDownButton.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.newScheduleEventWizardToolStripItem,
            this.toolStripSeparator2,
            this.backgroundEventToolStripMenuItem,
            this.recordedAnnouncementToolStripMenuItem,
            this.digitalOutputEventToolStripMenuItem,
            this.userAudioInputEventToolStripMenuItem,
            this.idDigitalSignageEventToolStripMenuItem});
            this.newEventToolStripDropDownButton.Image = ((System.Drawing.Image)(resources.GetObject("newEventToolStripDropDownButton.Image")));
            this.newEventToolStripDropDownButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newEventToolStripDropDownButton.Name = "newEventToolStripDropDownButton";
            this.newEventToolStripDropDownButton.Size = new System.Drawing.Size(67, 20);
            this.newEventToolStripDropDownButton.Text = "IdNew";
            // 
            // newScheduleEventWizardToolStripItem
            // 
            this.newScheduleEventWizardToolStripItem.Name = "newScheduleEventWizardToolStripItem";
            this.newScheduleEventWizardToolStripItem.Size = new System.Drawing.Size(230, 22);
            this.newScheduleEventWizardToolStripItem.Text = "IdNewScheduleEventWizard";
            this.newScheduleEventWizardToolStripItem.Click += new System.EventHandler(this.OnNewScheduleEventWizardClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new System.Drawing.Size(227, 6);
            // 
            // backgroundEventToolStripMenuItem
            // 
            this.backgroundEventToolStripMenuItem.Name = "backgroundEventToolStripMenuItem";
            this.backgroundEventToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.backgroundEventToolStripMenuItem.Text = "IdBackgroundEvent";
            this.backgroundEventToolStripMenuItem.Click += new System.EventHandler(this.OnNewBackgroundEventClicked);
            // 
            // recordedAnnouncementToolStripMenuItem
            // 
            this.recordedAnnouncementToolStripMenuItem.Name = "recordedAnnouncementToolStripMenuItem";
            this.recordedAnnouncementToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.recordedAnnouncementToolStripMenuItem.Text = "IdRecordedAnnouncementEvent";
            this.recordedAnnouncementToolStripMenuItem.Click += new System.EventHandler(this.OnNewRecordedAnnouncementEventClicked);
            // 
            // digitalOutputEventToolStripMenuItem
            // 
            this.digitalOutputEventToolStripMenuItem.Name = "digitalOutputEventToolStripMenuItem";
            this.digitalOutputEventToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.digitalOutputEventToolStripMenuItem.Text = "IdDigitalOutputEvent";
            this.digitalOutputEventToolStripMenuItem.Click += new System.EventHandler(this.OnNewControlHandleOutputEventClicked);
            // 
            // userAudioInputEventToolStripMenuItem
            // 
            this.userAudioInputEventToolStripMenuItem.Name = "userAudioInputEventToolStripMenuItem";
            this.userAudioInputEventToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.userAudioInputEventToolStripMenuItem.Text = "IdUserAudioInputEvent";
            this.userAudioInputEventToolStripMenuItem.Click += new System.EventHandler(this.OnNewAudioInputEventClicked);
            // 
            // idDigitalSignageEventToolStripMenuItem
            // 
            this.idDigitalSignageEventToolStripMenuItem.Name = "idDigitalSignageEventToolStripMenuItem";
            this.idDigitalSignageEventToolStripMenuItem.Size = new System.Drawing.Size(230, 22);
            this.idDigitalSignageEventToolStripMenuItem.Text = "IdDigitalSignageEvent";
            this.idDigitalSignageEventToolStripMenuItem.Visible = false;
            this.idDigitalSignageEventToolStripMenuItem.Click += new System.EventHandler(this.OnNewDigitalSignageEventClicked);
            // 
            // deleteToolStripButton
            // 
            this.deleteToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteToolStripButton.Image")));
            this.deleteToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteToolStripButton.Name = "deleteToolStripButton";
            this.deleteToolStripButton.Size = new System.Drawing.Size(68, 20);
            this.deleteToolStripButton.Text = "IdDelete";
            this.deleteToolStripButton.Click += new System.EventHandler(this.OnDeleteClicked);
            // 
            // duplicateToolStripButton
            // 
            this.duplicateToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("duplicateToolStripButton.Image")));
            this.duplicateToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateToolStripButton.Name = "duplicateToolStripButton";
            this.duplicateToolStripButton.Size = new System.Drawing.Size(81, 20);
            this.duplicateToolStripButton.Text = "IdDuplicate";
            this.duplicateToolStripButton.Click += new System.EventHandler(this.OnPasteClicked);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(35, 20);
            this.toolStripButton1.Text = "Save";
            this.toolStripButton1.Visible = false;
            this.toolStripButton1.Click += new System.EventHandler(this.OnSaveToXmlClick);
            // 
            // toolStripButton2
            // 
            this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
            this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton2.Name = "toolStripButton2";
            this.toolStripButton2.Size = new System.Drawing.Size(34, 20);
            this.toolStripButton2.Text = "Load";
            this.toolStripButton2.Visible = false;
            this.toolStripButton2.Click += new System.EventHandler(this.OnLoadFromXmlClick);
            // 
            // bottomPanel
            // 
            this.bottomPanel.Controls.Add(this.schedulerRequiresRecompileLabel);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 555);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(583, 30);
            this.bottomPanel.TabIndex = 3;
            // 
            // schedulerRequiresRecompileLabel
            // 
            this.schedulerRequiresRecompileLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.schedulerRequiresRecompileLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.schedulerRequiresRecompileLabel.Location = new System.Drawing.Point(0, 0);
            this.schedulerRequiresRecompileLabel.Name = "schedulerRequiresRecompileLabel";
            this.schedulerRequiresRecompileLabel.Size = new System.Drawing.Size(583, 30);
            this.schedulerRequiresRecompileLabel.TabIndex = 0;
            this.schedulerRequiresRecompileLabel.Text = "IdScheduleChangesWillRequireASystemRecompile";
            this.schedulerRequiresRecompileLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripLabel1,
            this.enableDisableSchedulerToolStripButton});
            this.mainMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainMenuStrip.Location = new System.Drawing.Point(0, 0);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Size = new System.Drawing.Size(583, 27);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.TabStop = true;
            this.mainMenuStrip.Text = "menuStrip1";
            // 
            // toolStripLabel1
            // 
            this.toolStripLabel1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.toolStripLabel1.Name = "toolStripLabel1";
            this.toolStripLabel1.Size = new System.Drawing.Size(75, 20);
            this.toolStripLabel1.Text = "IdScheduler";
            // 
            // enableDisableSchedulerToolStripButton
            // 
            this.enableDisableSchedulerToolStripButton.Alignment = System.Windows.Forms.ToolStripItemAlignment.Right;
            this.enableDisableSchedulerToolStripButton.Image = ((System.Drawing.Image)(resources.GetObject("enableDisableSchedulerToolStripButton.Image")));
            this.enableDisableSchedulerToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.enableDisableSchedulerToolStripButton.Name = "enableDisableSchedulerToolStripButton";
            this.enableDisableSchedulerToolStripButton.Restricted = false;
            this.enableDisableSchedulerToolStripButton.Size = new System.Drawing.Size(131, 20);
            this.enableDisableSchedulerToolStripButton.Text = "IdSchedulerIsEnabled";
            this.enableDisableSchedulerToolStripButton.Click += new System.EventHandler(this.OnEnableDisableSchedulerButtonClicked);
            // 
            // ScheduleEventListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.uxpScheduleEventList);
            this.Controls.Add(this.creationMenuStrip);
            this.Controls.Add(this.mainMenuStrip);
            this.Name = "ScheduleEventListControl";
            this.Size = new System.Drawing.Size(583, 585);
            ((System.ComponentModel.ISupportInitialize)(this.uxpScheduleEventList)).EndInit();
            this.creationMenuStrip.ResumeLayout(false);
            this.creationMenuStrip.PerformLayout();
            this.bottomPanel.ResumeLayout(false);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.DataGridView uxpScheduleEventList;
        private System.Windows.Forms.DataGridViewTextBoxColumn descriptionColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn typeColumn;
        private System.Windows.Forms.DataGridViewCheckBoxColumn enabledColumn;
        private System.Windows.Forms.MenuStrip creationMenuStrip;
        private System.Windows.Forms.ToolStripDropDownButton newEventToolStripDropDownButton;
        private System.Windows.Forms.ToolStripMenuItem newScheduleEventWizardToolStripItem;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
        private System.Windows.Forms.ToolStripMenuItem backgroundEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem recordedAnnouncementToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem digitalOutputEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem userAudioInputEventToolStripMenuItem;
        private System.Windows.Forms.ToolStripButton deleteToolStripButton;
        private System.Windows.Forms.ToolStripButton duplicateToolStripButton;
        private System.Windows.Forms.ToolStripButton toolStripButton1;
        private System.Windows.Forms.ToolStripButton toolStripButton2;
        private System.Windows.Forms.Panel bottomPanel;
        private System.Windows.Forms.Label schedulerRequiresRecompileLabel;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripLabel toolStripLabel1;
        private Teltetia.Gui.Controls.SecuredControls.SecuredToolstripButton enableDisableSchedulerToolStripButton;
        private System.Windows.Forms.ToolStripMenuItem idDigitalSignageEventToolStripMenuItem;
    }
}
