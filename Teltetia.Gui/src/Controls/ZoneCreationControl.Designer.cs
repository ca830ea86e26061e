namespace Teltetia.Gui.Controls
{
    partial class ZoneCreationControl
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
            this.uxpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.uxpZoneList = new Teltetia.Gui.Controls.ZoneList();
            this.groupBox2 = new System.Windows.Forms.GroupBox();
            this.cbShowSelected = new System.Windows.Forms.CheckBox();
            this.uxpZoneBackgroundChannels = new Teltetia.Gui.Controls.ZoneBackgroundChannelTree();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pageInhibitPriorityNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.localInputNameTextBox = new System.Windows.Forms.TextBox();
            this.localInputCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.lblMinVol = new System.Windows.Forms.Label();
            this.lblMaxVol = new System.Windows.Forms.Label();
            this.uxpMinimumVolume = new System.Windows.Forms.NumericUpDown();
            this.uxpMaximumVolume = new System.Windows.Forms.NumericUpDown();
            this.label4 = new System.Windows.Forms.Label();
            this.uxpZoneId = new System.Windows.Forms.NumericUpDown();
            this.uxpZoneCategory = new System.Windows.Forms.ComboBox();
            this.uxpAddCategory = new System.Windows.Forms.Button();
            this.label3 = new System.Windows.Forms.Label();
            this.uxpZoneDescription = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.uxpZoneName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.menuStrip1 = new System.Windows.Forms.MenuStrip();
            this._pageCodesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.uxpNewZone = new System.Windows.Forms.ToolStripButton();
            this.uxpDeleteZone = new System.Windows.Forms.ToolStripButton();
            this.uxpCopyZone = new System.Windows.Forms.ToolStripButton();
            this.toolTip1 = new System.Windows.Forms.ToolTip();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).BeginInit();
            this.uxpSplitContainer.Panel1.SuspendLayout();
            this.uxpSplitContainer.Panel2.SuspendLayout();
            this.uxpSplitContainer.SuspendLayout();
            this.groupBox2.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpZoneBackgroundChannels)).BeginInit();
            this.groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageInhibitPriorityNumericUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpMinimumVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpMaximumVolume)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpZoneId)).BeginInit();
            this.menuStrip1.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpSplitContainer
            // 
            this.uxpSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSplitContainer.Location = new System.Drawing.Point(3, 30);
            this.uxpSplitContainer.Name = "uxpSplitContainer";
            // 
            // uxpSplitContainer.Panel1
            // 
            this.uxpSplitContainer.Panel1.Controls.Add(this.uxpZoneList);
            // 
            // uxpSplitContainer.Panel2
            // 
            this.uxpSplitContainer.Panel2.Controls.Add(this.groupBox2);
            this.uxpSplitContainer.Panel2.Controls.Add(this.groupBox1);
            this.uxpSplitContainer.Size = new System.Drawing.Size(796, 470);
            this.uxpSplitContainer.SplitterDistance = 315;
            this.uxpSplitContainer.TabIndex = 1;
            // 
            // uxpZoneList
            // 
            this.uxpZoneList.CausesValidation = false;
            this.uxpZoneList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpZoneList.FullRowSelect = true;
            this.uxpZoneList.HideSelection = false;
            this.uxpZoneList.Location = new System.Drawing.Point(0, 0);
            this.uxpZoneList.Name = "uxpZoneList";
            this.uxpZoneList.Size = new System.Drawing.Size(313, 468);
            this.uxpZoneList.TabIndex = 0;
            this.uxpZoneList.UseCompatibleStateImageBehavior = false;
            this.uxpZoneList.View = System.Windows.Forms.View.Details;
            this.uxpZoneList.ZoneSelected += new System.EventHandler(this.OnZoneSelected);
            this.uxpZoneList.PasteZone += new System.EventHandler(this.OnPasteZone);
            this.uxpZoneList.CopyZone += new System.EventHandler(this.OnCopyZone);
            this.uxpZoneList.CutZone += new System.EventHandler(this.OnCutZone);
            this.uxpZoneList.DeleteCategory += new System.EventHandler(this.OnDeleteCategory);
            this.uxpZoneList.DeleteZone += new System.EventHandler(this.uxpZoneList_DeleteZone);
            // 
            // groupBox2
            // 
            this.groupBox2.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox2.Controls.Add(this.cbShowSelected);
            this.groupBox2.Controls.Add(this.uxpZoneBackgroundChannels);
            this.groupBox2.Location = new System.Drawing.Point(3, 164);
            this.groupBox2.Name = "groupBox2";
            this.groupBox2.Size = new System.Drawing.Size(469, 301);
            this.groupBox2.TabIndex = 1;
            this.groupBox2.TabStop = false;
            this.groupBox2.Text = "IdBackgroundChannels";
            // 
            // cbShowSelected
            // 
            this.cbShowSelected.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)));
            this.cbShowSelected.AutoSize = true;
            this.cbShowSelected.Location = new System.Drawing.Point(6, 279);
            this.cbShowSelected.Name = "cbShowSelected";
            this.cbShowSelected.Size = new System.Drawing.Size(104, 17);
            this.cbShowSelected.TabIndex = 2;
            this.cbShowSelected.Text = "IdShowSelected";
            this.cbShowSelected.UseVisualStyleBackColor = true;
            this.cbShowSelected.CheckedChanged += new System.EventHandler(this.OnShowSelectedCheckedChanged);
            // 
            // uxpZoneBackgroundChannels
            // 
            this.uxpZoneBackgroundChannels.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpZoneBackgroundChannels.Location = new System.Drawing.Point(6, 19);
            this.uxpZoneBackgroundChannels.Name = "uxpZoneBackgroundChannels";
            this.uxpZoneBackgroundChannels.OptionsView.ShowCheckBoxes = true;
            this.uxpZoneBackgroundChannels.Restricted = false;
            this.uxpZoneBackgroundChannels.ShowSelectedOnly = false;
            this.uxpZoneBackgroundChannels.Size = new System.Drawing.Size(457, 254);
            this.uxpZoneBackgroundChannels.TabIndex = 0;
            this.uxpZoneBackgroundChannels.AfterCheckNode += new DevExpress.XtraTreeList.NodeEventHandler(this.uxpZoneBackgroundChannels_NodeChecked);
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.label6);
            this.groupBox1.Controls.Add(this.pageInhibitPriorityNumericUpDown);
            this.groupBox1.Controls.Add(this.localInputNameTextBox);
            this.groupBox1.Controls.Add(this.localInputCheckBox);
            this.groupBox1.Controls.Add(this.label5);
            this.groupBox1.Controls.Add(this.lblMinVol);
            this.groupBox1.Controls.Add(this.lblMaxVol);
            this.groupBox1.Controls.Add(this.uxpMinimumVolume);
            this.groupBox1.Controls.Add(this.uxpMaximumVolume);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.uxpZoneId);
            this.groupBox1.Controls.Add(this.uxpZoneCategory);
            this.groupBox1.Controls.Add(this.uxpAddCategory);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.uxpZoneDescription);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.uxpZoneName);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Location = new System.Drawing.Point(3, 3);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(469, 155);
            this.groupBox1.TabIndex = 0;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "IdProperties";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(224, 19);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(147, 13);
            this.label6.TabIndex = 11;
            this.label6.Text = "IdPageInhibitPriorityThreshold";
            // 
            // pageInhibitPriorityNumericUpDown
            // 
            this.pageInhibitPriorityNumericUpDown.Location = new System.Drawing.Point(377, 17);
            this.pageInhibitPriorityNumericUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.pageInhibitPriorityNumericUpDown.Minimum = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pageInhibitPriorityNumericUpDown.Name = "pageInhibitPriorityNumericUpDown";
            this.pageInhibitPriorityNumericUpDown.Size = new System.Drawing.Size(63, 20);
            this.pageInhibitPriorityNumericUpDown.TabIndex = 12;
            this.pageInhibitPriorityNumericUpDown.Value = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.pageInhibitPriorityNumericUpDown.ValueChanged += new System.EventHandler(this.OnPageInhibitPriorityValueChanged);
            // 
            // localInputNameTextBox
            // 
            this.localInputNameTextBox.Location = new System.Drawing.Point(86, 122);
            this.localInputNameTextBox.MaxLength = 100;
            this.localInputNameTextBox.Name = "localInputNameTextBox";
            this.localInputNameTextBox.Size = new System.Drawing.Size(132, 20);
            this.localInputNameTextBox.TabIndex = 16;
            this.localInputNameTextBox.TextChanged += new System.EventHandler(this.OnZoneLocalInputNameChanged);
            // 
            // localInputCheckBox
            // 
            this.localInputCheckBox.AutoSize = true;
            this.localInputCheckBox.Location = new System.Drawing.Point(227, 125);
            this.localInputCheckBox.Name = "localInputCheckBox";
            this.localInputCheckBox.Size = new System.Drawing.Size(74, 17);
            this.localInputCheckBox.TabIndex = 10;
            this.localInputCheckBox.Text = "IdEnabled";
            this.localInputCheckBox.UseVisualStyleBackColor = true;
            this.localInputCheckBox.CheckedChanged += new System.EventHandler(this.localInputCheckBox_CheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(6, 125);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(66, 13);
            this.label5.TabIndex = 9;
            this.label5.Text = "IdLocalInput";
            this.label5.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // lblMinVol
            // 
            this.lblMinVol.AutoSize = true;
            this.lblMinVol.Location = new System.Drawing.Point(224, 46);
            this.lblMinVol.Name = "lblMinVol";
            this.lblMinVol.Size = new System.Drawing.Size(92, 13);
            this.lblMinVol.TabIndex = 13;
            this.lblMinVol.Text = "IdMinimumVolume";
            // 
            // lblMaxVol
            // 
            this.lblMaxVol.AutoSize = true;
            this.lblMaxVol.Location = new System.Drawing.Point(224, 72);
            this.lblMaxVol.Name = "lblMaxVol";
            this.lblMaxVol.Size = new System.Drawing.Size(95, 13);
            this.lblMaxVol.TabIndex = 15;
            this.lblMaxVol.Text = "IdMaximumVolume";
            // 
            // uxpMinimumVolume
            // 
            this.uxpMinimumVolume.Location = new System.Drawing.Point(377, 44);
            this.uxpMinimumVolume.Name = "uxpMinimumVolume";
            this.uxpMinimumVolume.Size = new System.Drawing.Size(63, 20);
            this.uxpMinimumVolume.TabIndex = 14;
            this.toolTip1.SetToolTip(this.uxpMinimumVolume, "IdZoneCreationControlMinMaxVolumeRequiresWR1");
            this.uxpMinimumVolume.ValueChanged += new System.EventHandler(this.uxpMinimumVolume_ValueChanged);
            // 
            // uxpMaximumVolume
            // 
            this.uxpMaximumVolume.Location = new System.Drawing.Point(377, 70);
            this.uxpMaximumVolume.Name = "uxpMaximumVolume";
            this.uxpMaximumVolume.Size = new System.Drawing.Size(63, 20);
            this.uxpMaximumVolume.TabIndex = 16;
            this.toolTip1.SetToolTip(this.uxpMaximumVolume, "IdZoneCreationControlMinMaxVolumeRequiresWR1");
            this.uxpMaximumVolume.ValueChanged += new System.EventHandler(this.uxpMaximumVolume_ValueChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(6, 19);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(25, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "IdId";
            // 
            // uxpZoneId
            // 
            this.uxpZoneId.Location = new System.Drawing.Point(86, 17);
            this.uxpZoneId.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.uxpZoneId.Name = "uxpZoneId";
            this.uxpZoneId.Size = new System.Drawing.Size(132, 20);
            this.uxpZoneId.TabIndex = 1;
            this.uxpZoneId.ValueChanged += new System.EventHandler(this.OnZoneIdChanged);
            // 
            // uxpZoneCategory
            // 
            this.uxpZoneCategory.FormattingEnabled = true;
            this.uxpZoneCategory.Location = new System.Drawing.Point(86, 95);
            this.uxpZoneCategory.MaxLength = 50;
            this.uxpZoneCategory.Name = "uxpZoneCategory";
            this.uxpZoneCategory.Size = new System.Drawing.Size(132, 21);
            this.uxpZoneCategory.TabIndex = 7;
            this.uxpZoneCategory.SelectedIndexChanged += new System.EventHandler(this.OnZoneCategoryChanged);
            // 
            // uxpAddCategory
            // 
            this.uxpAddCategory.Location = new System.Drawing.Point(227, 95);
            this.uxpAddCategory.Name = "uxpAddCategory";
            this.uxpAddCategory.Size = new System.Drawing.Size(40, 22);
            this.uxpAddCategory.TabIndex = 8;
            this.uxpAddCategory.Text = "IdAddCategory";
            this.uxpAddCategory.UseVisualStyleBackColor = true;
            this.uxpAddCategory.Click += new System.EventHandler(this.uxpAddCategory_Click);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 98);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(58, 13);
            this.label3.TabIndex = 6;
            this.label3.Text = "IdCategory";
            this.label3.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uxpZoneDescription
            // 
            this.uxpZoneDescription.Location = new System.Drawing.Point(86, 69);
            this.uxpZoneDescription.Name = "uxpZoneDescription";
            this.uxpZoneDescription.Size = new System.Drawing.Size(132, 20);
            this.uxpZoneDescription.TabIndex = 5;
            this.uxpZoneDescription.TextChanged += new System.EventHandler(this.OnZoneDescriptionChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 72);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(69, 13);
            this.label2.TabIndex = 4;
            this.label2.Text = "IdDescription";
            this.label2.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // uxpZoneName
            // 
            this.uxpZoneName.Location = new System.Drawing.Point(86, 43);
            this.uxpZoneName.MaxLength = 30;
            this.uxpZoneName.Name = "uxpZoneName";
            this.uxpZoneName.Size = new System.Drawing.Size(132, 20);
            this.uxpZoneName.TabIndex = 3;
            this.uxpZoneName.TextChanged += new System.EventHandler(this.OnZoneNameChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(44, 13);
            this.label1.TabIndex = 2;
            this.label1.Text = "IdName";
            this.label1.TextAlign = System.Drawing.ContentAlignment.TopRight;
            // 
            // menuStrip1
            // 
            this.menuStrip1.BackColor = System.Drawing.Color.Transparent;
            this.menuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._pageCodesLabel,
            this.toolStripSeparator1,
            this.uxpNewZone,
            this.uxpDeleteZone,
            this.uxpCopyZone});
            this.menuStrip1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.menuStrip1.Location = new System.Drawing.Point(3, 3);
            this.menuStrip1.Name = "menuStrip1";
            this.menuStrip1.Padding = new System.Windows.Forms.Padding(2);
            this.menuStrip1.Size = new System.Drawing.Size(796, 27);
            this.menuStrip1.TabIndex = 0;
            this.menuStrip1.TabStop = true;
            this.menuStrip1.Text = "toolStrip1";
            // 
            // _pageCodesLabel
            // 
            this._pageCodesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._pageCodesLabel.Name = "_pageCodesLabel";
            this._pageCodesLabel.Size = new System.Drawing.Size(53, 20);
            this._pageCodesLabel.Text = "IdZones";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // uxpNewZone
            // 
            this.uxpNewZone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpNewZone.Name = "uxpNewZone";
            this.uxpNewZone.Size = new System.Drawing.Size(45, 20);
            this.uxpNewZone.Text = "IdNew";
            this.uxpNewZone.Click += new System.EventHandler(this.uxpNewZone_Click);
            // 
            // uxpDeleteZone
            // 
            this.uxpDeleteZone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDeleteZone.Name = "uxpDeleteZone";
            this.uxpDeleteZone.Size = new System.Drawing.Size(54, 20);
            this.uxpDeleteZone.Text = "IdDelete";
            this.uxpDeleteZone.Click += new System.EventHandler(this.uxpDeleteZone_Click);
            // 
            // uxpCopyZone
            // 
            this.uxpCopyZone.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpCopyZone.Name = "uxpCopyZone";
            this.uxpCopyZone.Size = new System.Drawing.Size(71, 20);
            this.uxpCopyZone.Text = "IdDuplicate";
            this.uxpCopyZone.Click += new System.EventHandler(this.uxpCopyZone_Click);
            // 
            // ZoneCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpSplitContainer);
            this.Controls.Add(this.menuStrip1);
            this.Name = "ZoneCreationControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(802, 503);
            this.VisibleChanged += new System.EventHandler(this.OnVisibleChanged);
            this.uxpSplitContainer.Panel1.ResumeLayout(false);
            this.uxpSplitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).EndInit();
            this.uxpSplitContainer.ResumeLayout(false);
            this.groupBox2.ResumeLayout(false);
            this.groupBox2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpZoneBackgroundChannels)).EndInit();
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pageInhibitPriorityNumericUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpMinimumVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpMaximumVolume)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpZoneId)).EndInit();
            this.menuStrip1.ResumeLayout(false);
            this.menuStrip1.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.SplitContainer uxpSplitContainer;
        private System.Windows.Forms.GroupBox groupBox1;
        private System.Windows.Forms.MenuStrip menuStrip1;
        private System.Windows.Forms.ToolStripLabel _pageCodesLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton uxpNewZone;
        private System.Windows.Forms.ToolStripButton uxpDeleteZone;
        private System.Windows.Forms.ToolStripButton uxpCopyZone;
        private System.Windows.Forms.TextBox uxpZoneName;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.TextBox uxpZoneDescription;
        private System.Windows.Forms.Label label2;
        private ZoneBackgroundChannelTree uxpZoneBackgroundChannels;
        private ZoneList uxpZoneList;
        private System.Windows.Forms.ComboBox uxpZoneCategory;
        private System.Windows.Forms.Button uxpAddCategory;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.GroupBox groupBox2;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.NumericUpDown uxpZoneId;
        private System.Windows.Forms.Label lblMinVol;
        private System.Windows.Forms.Label lblMaxVol;
        private System.Windows.Forms.NumericUpDown uxpMinimumVolume;
        private System.Windows.Forms.NumericUpDown uxpMaximumVolume;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.TextBox localInputNameTextBox;
        private System.Windows.Forms.CheckBox localInputCheckBox;
        private System.Windows.Forms.Label label5;
        protected System.Windows.Forms.CheckBox cbShowSelected;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.NumericUpDown pageInhibitPriorityNumericUpDown;
    }
}
