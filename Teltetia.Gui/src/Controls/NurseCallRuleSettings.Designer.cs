namespace Teltetia.Gui.Controls
{
    partial class NurseCallRuleSettings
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
            this.uxpPagingSettings = new System.Windows.Forms.GroupBox();
            this.prioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.uxpAutoRepeatSettings = new System.Windows.Forms.GroupBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.uxpRepeatIntervalMinutes = new System.Windows.Forms.NumericUpDown();
            this.uxpRepeatIntervalSeconds = new System.Windows.Forms.NumericUpDown();
            this._seconds = new System.Windows.Forms.Label();
            this.uxpRepeatCount = new System.Windows.Forms.NumericUpDown();
            this._minutes = new System.Windows.Forms.Label();
            this._hours = new System.Windows.Forms.Label();
            this.uxpRepeatIntervalHours = new System.Windows.Forms.NumericUpDown();
            this.uxpVoice = new System.Windows.Forms.ComboBox();
            this.label5 = new System.Windows.Forms.Label();
            this.uxpPlayPreamble = new System.Windows.Forms.CheckBox();
            this.uxpAutoRepeatEnabled = new System.Windows.Forms.CheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabPage1 = new DevExpress.XtraTab.XtraTabPage();
            this.tabPage2 = new DevExpress.XtraTab.XtraTabPage();
            this.uxpZoneList = new NurseCallZoneCheckTree();
            this.uxpPagingSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
            this.uxpAutoRepeatSettings.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalMinutes)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalSeconds)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatCount)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalHours)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabPage1.SuspendLayout();
            this.tabPage2.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpPagingSettings
            // 
            this.uxpPagingSettings.Controls.Add(this.prioritySpinEdit);
            this.uxpPagingSettings.Controls.Add(this.uxpAutoRepeatSettings);
            this.uxpPagingSettings.Controls.Add(this.uxpVoice);
            this.uxpPagingSettings.Controls.Add(this.label5);
            this.uxpPagingSettings.Controls.Add(this.uxpPlayPreamble);
            this.uxpPagingSettings.Controls.Add(this.uxpAutoRepeatEnabled);
            this.uxpPagingSettings.Controls.Add(this.label1);
            this.uxpPagingSettings.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpPagingSettings.Enabled = false;
            this.uxpPagingSettings.Location = new System.Drawing.Point(3, 3);
            this.uxpPagingSettings.Name = "uxpPagingSettings";
            this.uxpPagingSettings.Size = new System.Drawing.Size(313, 349);
            this.uxpPagingSettings.TabIndex = 69;
            this.uxpPagingSettings.TabStop = false;
            this.uxpPagingSettings.Text = "IdGeneral";
            // 
            // prioritySpinEdit
            // 
            this.prioritySpinEdit.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.prioritySpinEdit.Location = new System.Drawing.Point(9, 32);
            this.prioritySpinEdit.Name = "prioritySpinEdit";
            this.prioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prioritySpinEdit.Properties.IsFloatValue = false;
            this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
            this.prioritySpinEdit.Properties.MaxValue = new decimal(new int[] { 255, 0, 0, 0 });
            this.prioritySpinEdit.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
            this.prioritySpinEdit.Size = new System.Drawing.Size(99, 20);
            this.prioritySpinEdit.TabIndex = 1;
            this.prioritySpinEdit.ValueChanged += new System.EventHandler(this.uxpPagingPriorityList_SelectedIndexChanged);
            // 
            // uxpAutoRepeatSettings
            // 
            this.uxpAutoRepeatSettings.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpAutoRepeatSettings.Controls.Add(this.label2);
            this.uxpAutoRepeatSettings.Controls.Add(this.label3);
            this.uxpAutoRepeatSettings.Controls.Add(this.uxpRepeatIntervalMinutes);
            this.uxpAutoRepeatSettings.Controls.Add(this.uxpRepeatIntervalSeconds);
            this.uxpAutoRepeatSettings.Controls.Add(this._seconds);
            this.uxpAutoRepeatSettings.Controls.Add(this.uxpRepeatCount);
            this.uxpAutoRepeatSettings.Controls.Add(this._minutes);
            this.uxpAutoRepeatSettings.Controls.Add(this._hours);
            this.uxpAutoRepeatSettings.Controls.Add(this.uxpRepeatIntervalHours);
            this.uxpAutoRepeatSettings.Location = new System.Drawing.Point(4, 102);
            this.uxpAutoRepeatSettings.Margin = new System.Windows.Forms.Padding(1, 0, 1, 0);
            this.uxpAutoRepeatSettings.Name = "uxpAutoRepeatSettings";
            this.uxpAutoRepeatSettings.Size = new System.Drawing.Size(303, 89);
            this.uxpAutoRepeatSettings.TabIndex = 86;
            this.uxpAutoRepeatSettings.TabStop = false;
            this.uxpAutoRepeatSettings.Text = "IdAutoRepeat";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(86, 13);
            this.label2.TabIndex = 79;
            this.label2.Text = "IdRepeatInterval";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 21);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(79, 13);
            this.label3.TabIndex = 68;
            this.label3.Text = "IdRepeatCount";
            // 
            // uxpRepeatIntervalMinutes
            // 
            this.uxpRepeatIntervalMinutes.Location = new System.Drawing.Point(170, 58);
            this.uxpRepeatIntervalMinutes.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.uxpRepeatIntervalMinutes.Name = "uxpRepeatIntervalMinutes";
            this.uxpRepeatIntervalMinutes.Size = new System.Drawing.Size(45, 20);
            this.uxpRepeatIntervalMinutes.TabIndex = 74;
            this.uxpRepeatIntervalMinutes.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.uxpRepeatIntervalMinutes.ValueChanged += new System.EventHandler(this.uxpRepeatIntervalMinutes_ValueChanged);
            // 
            // uxpRepeatIntervalSeconds
            // 
            this.uxpRepeatIntervalSeconds.Location = new System.Drawing.Point(230, 58);
            this.uxpRepeatIntervalSeconds.Maximum = new decimal(new int[] { 59, 0, 0, 0 });
            this.uxpRepeatIntervalSeconds.Name = "uxpRepeatIntervalSeconds";
            this.uxpRepeatIntervalSeconds.Size = new System.Drawing.Size(45, 20);
            this.uxpRepeatIntervalSeconds.TabIndex = 76;
            this.uxpRepeatIntervalSeconds.ValueChanged += new System.EventHandler(this.uxpRepeatIntervalSeconds_ValueChanged);
            // 
            // _seconds
            // 
            this._seconds.AutoSize = true;
            this._seconds.Location = new System.Drawing.Point(227, 42);
            this._seconds.Name = "_seconds";
            this._seconds.Size = new System.Drawing.Size(58, 13);
            this._seconds.TabIndex = 77;
            this._seconds.Text = "IdSeconds";
            this._seconds.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxpRepeatCount
            // 
            this.uxpRepeatCount.Location = new System.Drawing.Point(110, 19);
            this.uxpRepeatCount.Maximum = new decimal(new int[] { 9999, 0, 0, 0 });
            this.uxpRepeatCount.Minimum = new decimal(new int[] { 1, 0, 0, 0 });
            this.uxpRepeatCount.Name = "uxpRepeatCount";
            this.uxpRepeatCount.Size = new System.Drawing.Size(45, 20);
            this.uxpRepeatCount.TabIndex = 78;
            this.uxpRepeatCount.Value = new decimal(new int[] { 1, 0, 0, 0 });
            this.uxpRepeatCount.ValueChanged += new System.EventHandler(this.uxpRepeatCount_ValueChanged);
            // 
            // _minutes
            // 
            this._minutes.AutoSize = true;
            this._minutes.Location = new System.Drawing.Point(167, 42);
            this._minutes.Name = "_minutes";
            this._minutes.Size = new System.Drawing.Size(53, 13);
            this._minutes.TabIndex = 75;
            this._minutes.Text = "IdMinutes";
            this._minutes.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // _hours
            // 
            this._hours.AutoSize = true;
            this._hours.Location = new System.Drawing.Point(107, 42);
            this._hours.Name = "_hours";
            this._hours.Size = new System.Drawing.Size(44, 13);
            this._hours.TabIndex = 73;
            this._hours.Text = "IdHours";
            this._hours.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // uxpRepeatIntervalHours
            // 
            this.uxpRepeatIntervalHours.Location = new System.Drawing.Point(110, 58);
            this.uxpRepeatIntervalHours.Maximum = new decimal(new int[] { 12, 0, 0, 0 });
            this.uxpRepeatIntervalHours.Name = "uxpRepeatIntervalHours";
            this.uxpRepeatIntervalHours.Size = new System.Drawing.Size(45, 20);
            this.uxpRepeatIntervalHours.TabIndex = 72;
            this.uxpRepeatIntervalHours.ValueChanged += new System.EventHandler(this.uxpRepeatIntervalHours_ValueChanged);
            // 
            // uxpVoice
            // 
            this.uxpVoice.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpVoice.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpVoice.DropDownWidth = 250;
            this.uxpVoice.FormattingEnabled = true;
            this.uxpVoice.Location = new System.Drawing.Point(114, 32);
            this.uxpVoice.Name = "uxpVoice";
            this.uxpVoice.Size = new System.Drawing.Size(193, 21);
            this.uxpVoice.TabIndex = 3;
            this.uxpVoice.SelectedIndexChanged += new System.EventHandler(this.uxpVoice_SelectedIndexChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(111, 17);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(43, 13);
            this.label5.TabIndex = 2;
            this.label5.Text = "IdVoice";
            // 
            // uxpPlayPreamble
            // 
            this.uxpPlayPreamble.AutoSize = true;
            this.uxpPlayPreamble.Location = new System.Drawing.Point(9, 59);
            this.uxpPlayPreamble.Name = "uxpPlayPreamble";
            this.uxpPlayPreamble.Size = new System.Drawing.Size(99, 17);
            this.uxpPlayPreamble.TabIndex = 4;
            this.uxpPlayPreamble.Text = "IdPlayPreamble";
            this.uxpPlayPreamble.UseVisualStyleBackColor = true;
            this.uxpPlayPreamble.CheckedChanged += new System.EventHandler(this.uxpPlayPreamble_CheckedChanged);
            // 
            // uxpAutoRepeatEnabled
            // 
            this.uxpAutoRepeatEnabled.AutoSize = true;
            this.uxpAutoRepeatEnabled.Location = new System.Drawing.Point(9, 82);
            this.uxpAutoRepeatEnabled.Name = "uxpAutoRepeatEnabled";
            this.uxpAutoRepeatEnabled.Size = new System.Drawing.Size(125, 17);
            this.uxpAutoRepeatEnabled.TabIndex = 67;
            this.uxpAutoRepeatEnabled.Text = "IdEnableAutoRepeat";
            this.uxpAutoRepeatEnabled.UseVisualStyleBackColor = true;
            this.uxpAutoRepeatEnabled.CheckedChanged += new System.EventHandler(this.uxpAutoRepeatEnabled_CheckedChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 16);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(80, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdPagingPriority";
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabPage1;
            this.tabControl.Size = new System.Drawing.Size(325, 383);
            this.tabControl.TabIndex = 80;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabPage1,
            this.tabPage2});
            // 
            // tabPage1
            // 
            this.tabPage1.Controls.Add(this.uxpPagingSettings);
            this.tabPage1.Name = "tabPage1";
            this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage1.Size = new System.Drawing.Size(319, 355);
            this.tabPage1.Text = "Settings";
            // 
            // tabPage2
            // 
            this.tabPage2.Controls.Add(this.uxpZoneList);
            this.tabPage2.Name = "tabPage2";
            this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
            this.tabPage2.Size = new System.Drawing.Size(319, 355);
            this.tabPage2.Text = "Zones";
            // 
            // uxpZoneList
            // 
            this.uxpZoneList.DebugName = null;
            this.uxpZoneList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpZoneList.Enabled = false;
            this.uxpZoneList.Location = new System.Drawing.Point(3, 3);
            this.uxpZoneList.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.uxpZoneList.Name = "uxpZoneList";
            this.uxpZoneList.Restricted = false;
            this.uxpZoneList.Size = new System.Drawing.Size(313, 349);
            this.uxpZoneList.TabIndex = 61;
            this.uxpZoneList.ZoneCheckChanged += new System.Action<Teltetia.Core.Zone, bool>(this.uxpZoneList_ZoneCheckChanged);
            // 
            // NurseCallRuleSettings
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tabControl);
            this.MinimumSize = new System.Drawing.Size(325, 300);
            this.Name = "NurseCallRuleSettings";
            this.Size = new System.Drawing.Size(325, 383);
            this.uxpPagingSettings.ResumeLayout(false);
            this.uxpPagingSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
            this.uxpAutoRepeatSettings.ResumeLayout(false);
            this.uxpAutoRepeatSettings.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalMinutes)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalSeconds)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatCount)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.uxpRepeatIntervalHours)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabPage1.ResumeLayout(false);
            this.tabPage2.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion

        private NurseCallZoneCheckTree uxpZoneList;
        private System.Windows.Forms.GroupBox uxpPagingSettings;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.CheckBox uxpAutoRepeatEnabled;
        private System.Windows.Forms.Label _seconds;
        private System.Windows.Forms.NumericUpDown uxpRepeatIntervalSeconds;
        private System.Windows.Forms.Label _minutes;
        private System.Windows.Forms.NumericUpDown uxpRepeatIntervalMinutes;
        private System.Windows.Forms.Label _hours;
        private System.Windows.Forms.NumericUpDown uxpRepeatIntervalHours;
        private System.Windows.Forms.NumericUpDown uxpRepeatCount;
        private System.Windows.Forms.CheckBox uxpPlayPreamble;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.ComboBox uxpVoice;
        private System.Windows.Forms.GroupBox uxpAutoRepeatSettings;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage tabPage1;
        private DevExpress.XtraTab.XtraTabPage tabPage2;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.SpinEdit prioritySpinEdit;
    }
}
