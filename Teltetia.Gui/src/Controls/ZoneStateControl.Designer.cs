namespace Teltetia.Gui.Controls {
    partial class ZoneStateControl {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.zonesPanel = new DevExpress.XtraEditors.PanelControl();
            this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
            this.panel3 = new System.Windows.Forms.Panel();
            this.allowPageInhibitCheckBox = new System.Windows.Forms.CheckBox();
            this.allowPageInhibitRadioButton = new System.Windows.Forms.RadioButton();
            this.disallowPageInhibitRadioButton = new System.Windows.Forms.RadioButton();
            this.panel2 = new System.Windows.Forms.Panel();
            this.pageInhibitCheckBox = new System.Windows.Forms.CheckBox();
            this.pageInhibitRadioButton = new System.Windows.Forms.RadioButton();
            this.pageUninhibitRadioButton = new System.Windows.Forms.RadioButton();
            this.panel1 = new System.Windows.Forms.Panel();
            this.bgmMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.bgmMuteRadioButton = new System.Windows.Forms.RadioButton();
            this.bgmUnmuteRadioButton = new System.Windows.Forms.RadioButton();
            this.zoneMutePanel = new System.Windows.Forms.Panel();
            this.zoneMuteCheckBox = new System.Windows.Forms.CheckBox();
            this.zoneMuteRadioButton = new System.Windows.Forms.RadioButton();
            this.zoneUnMuteRadioButton = new System.Windows.Forms.RadioButton();
            this.panel4 = new System.Windows.Forms.Panel();
            this.volumeLevelCheckBox = new System.Windows.Forms.CheckBox();
            this.volumeLevelUpDown = new System.Windows.Forms.NumericUpDown();
            this.panel5 = new System.Windows.Forms.Panel();
            this.backgroundSourceCheckBox = new System.Windows.Forms.CheckBox();
            this.backgroundSourceComboBox = new DevExpress.XtraEditors.LookUpEdit();
            this.topPanel = new System.Windows.Forms.Panel();
            this.label4 = new System.Windows.Forms.Label();
            this.zoneTreeControl = new Teltetia.Gui.Controls.PopupEdit.ZoneTreeControl();
            ((System.ComponentModel.ISupportInitialize)(this.zonesPanel)).BeginInit();
            this.zonesPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
            this.bottomPanel.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.zoneMutePanel.SuspendLayout();
            this.panel4.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeLevelUpDown)).BeginInit();
            this.panel5.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundSourceComboBox.Properties)).BeginInit();
            this.topPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // zonesPanel
            // 
            this.zonesPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.zonesPanel.Controls.Add(this.zoneTreeControl);
            this.zonesPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zonesPanel.Location = new System.Drawing.Point(0, 29);
            this.zonesPanel.Name = "zonesPanel";
            this.zonesPanel.Padding = new System.Windows.Forms.Padding(10, 0, 10, 4);
            this.zonesPanel.Size = new System.Drawing.Size(348, 157);
            this.zonesPanel.TabIndex = 1;
            // 
            // bottomPanel
            // 
            this.bottomPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.bottomPanel.Controls.Add(this.panel3);
            this.bottomPanel.Controls.Add(this.panel2);
            this.bottomPanel.Controls.Add(this.panel1);
            this.bottomPanel.Controls.Add(this.zoneMutePanel);
            this.bottomPanel.Controls.Add(this.panel4);
            this.bottomPanel.Controls.Add(this.panel5);
            this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomPanel.Location = new System.Drawing.Point(0, 186);
            this.bottomPanel.Name = "bottomPanel";
            this.bottomPanel.Size = new System.Drawing.Size(348, 153);
            this.bottomPanel.TabIndex = 2;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.allowPageInhibitCheckBox);
            this.panel3.Controls.Add(this.allowPageInhibitRadioButton);
            this.panel3.Controls.Add(this.disallowPageInhibitRadioButton);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(0, 120);
            this.panel3.Name = "panel3";
            this.panel3.Size = new System.Drawing.Size(348, 24);
            this.panel3.TabIndex = 5;
            // 
            // allowPageInhibitCheckBox
            // 
            this.allowPageInhibitCheckBox.AutoSize = true;
            this.allowPageInhibitCheckBox.Location = new System.Drawing.Point(9, 4);
            this.allowPageInhibitCheckBox.Name = "allowPageInhibitCheckBox";
            this.allowPageInhibitCheckBox.Size = new System.Drawing.Size(113, 17);
            this.allowPageInhibitCheckBox.TabIndex = 0;
            this.allowPageInhibitCheckBox.Text = "IdAllowPageInhibit";
            this.allowPageInhibitCheckBox.UseVisualStyleBackColor = true;
            this.allowPageInhibitCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // allowPageInhibitRadioButton
            // 
            this.allowPageInhibitRadioButton.AutoSize = true;
            this.allowPageInhibitRadioButton.Location = new System.Drawing.Point(200, 4);
            this.allowPageInhibitRadioButton.Name = "allowPageInhibitRadioButton";
            this.allowPageInhibitRadioButton.Size = new System.Drawing.Size(59, 17);
            this.allowPageInhibitRadioButton.TabIndex = 1;
            this.allowPageInhibitRadioButton.TabStop = true;
            this.allowPageInhibitRadioButton.Text = "IdAllow";
            this.allowPageInhibitRadioButton.UseVisualStyleBackColor = true;
            this.allowPageInhibitRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // disallowPageInhibitRadioButton
            // 
            this.disallowPageInhibitRadioButton.AutoSize = true;
            this.disallowPageInhibitRadioButton.Location = new System.Drawing.Point(265, 4);
            this.disallowPageInhibitRadioButton.Name = "disallowPageInhibitRadioButton";
            this.disallowPageInhibitRadioButton.Size = new System.Drawing.Size(73, 17);
            this.disallowPageInhibitRadioButton.TabIndex = 2;
            this.disallowPageInhibitRadioButton.TabStop = true;
            this.disallowPageInhibitRadioButton.Text = "IdDisallow";
            this.disallowPageInhibitRadioButton.UseVisualStyleBackColor = true;
            this.disallowPageInhibitRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.pageInhibitCheckBox);
            this.panel2.Controls.Add(this.pageInhibitRadioButton);
            this.panel2.Controls.Add(this.pageUninhibitRadioButton);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 96);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(348, 24);
            this.panel2.TabIndex = 4;
            // 
            // pageInhibitCheckBox
            // 
            this.pageInhibitCheckBox.AutoSize = true;
            this.pageInhibitCheckBox.Location = new System.Drawing.Point(9, 4);
            this.pageInhibitCheckBox.Name = "pageInhibitCheckBox";
            this.pageInhibitCheckBox.Size = new System.Drawing.Size(88, 17);
            this.pageInhibitCheckBox.TabIndex = 0;
            this.pageInhibitCheckBox.Text = "IdPageInhibit";
            this.pageInhibitCheckBox.UseVisualStyleBackColor = true;
            this.pageInhibitCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // pageInhibitRadioButton
            // 
            this.pageInhibitRadioButton.AutoSize = true;
            this.pageInhibitRadioButton.Location = new System.Drawing.Point(200, 4);
            this.pageInhibitRadioButton.Name = "pageInhibitRadioButton";
            this.pageInhibitRadioButton.Size = new System.Drawing.Size(62, 17);
            this.pageInhibitRadioButton.TabIndex = 1;
            this.pageInhibitRadioButton.TabStop = true;
            this.pageInhibitRadioButton.Text = "IdInhibit";
            this.pageInhibitRadioButton.UseVisualStyleBackColor = true;
            this.pageInhibitRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // pageUninhibitRadioButton
            // 
            this.pageUninhibitRadioButton.AutoSize = true;
            this.pageUninhibitRadioButton.Location = new System.Drawing.Point(265, 4);
            this.pageUninhibitRadioButton.Name = "pageUninhibitRadioButton";
            this.pageUninhibitRadioButton.Size = new System.Drawing.Size(75, 17);
            this.pageUninhibitRadioButton.TabIndex = 2;
            this.pageUninhibitRadioButton.TabStop = true;
            this.pageUninhibitRadioButton.Text = "IdUninhibit";
            this.pageUninhibitRadioButton.UseVisualStyleBackColor = true;
            this.pageUninhibitRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.bgmMuteCheckBox);
            this.panel1.Controls.Add(this.bgmMuteRadioButton);
            this.panel1.Controls.Add(this.bgmUnmuteRadioButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(0, 72);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(348, 24);
            this.panel1.TabIndex = 3;
            // 
            // bgmMuteCheckBox
            // 
            this.bgmMuteCheckBox.AutoSize = true;
            this.bgmMuteCheckBox.Location = new System.Drawing.Point(9, 4);
            this.bgmMuteCheckBox.Name = "bgmMuteCheckBox";
            this.bgmMuteCheckBox.Size = new System.Drawing.Size(83, 17);
            this.bgmMuteCheckBox.TabIndex = 0;
            this.bgmMuteCheckBox.Text = "IdBGMMute";
            this.bgmMuteCheckBox.UseVisualStyleBackColor = true;
            this.bgmMuteCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // bgmMuteRadioButton
            // 
            this.bgmMuteRadioButton.AutoSize = true;
            this.bgmMuteRadioButton.Location = new System.Drawing.Point(200, 4);
            this.bgmMuteRadioButton.Name = "bgmMuteRadioButton";
            this.bgmMuteRadioButton.Size = new System.Drawing.Size(58, 17);
            this.bgmMuteRadioButton.TabIndex = 1;
            this.bgmMuteRadioButton.TabStop = true;
            this.bgmMuteRadioButton.Text = "IdMute";
            this.bgmMuteRadioButton.UseVisualStyleBackColor = true;
            this.bgmMuteRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // bgmUnmuteRadioButton
            // 
            this.bgmUnmuteRadioButton.AutoSize = true;
            this.bgmUnmuteRadioButton.Location = new System.Drawing.Point(265, 4);
            this.bgmUnmuteRadioButton.Name = "bgmUnmuteRadioButton";
            this.bgmUnmuteRadioButton.Size = new System.Drawing.Size(71, 17);
            this.bgmUnmuteRadioButton.TabIndex = 2;
            this.bgmUnmuteRadioButton.TabStop = true;
            this.bgmUnmuteRadioButton.Text = "IdUnmute";
            this.bgmUnmuteRadioButton.UseVisualStyleBackColor = true;
            this.bgmUnmuteRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // zoneMutePanel
            // 
            this.zoneMutePanel.Controls.Add(this.zoneMuteCheckBox);
            this.zoneMutePanel.Controls.Add(this.zoneMuteRadioButton);
            this.zoneMutePanel.Controls.Add(this.zoneUnMuteRadioButton);
            this.zoneMutePanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.zoneMutePanel.Location = new System.Drawing.Point(0, 48);
            this.zoneMutePanel.Name = "zoneMutePanel";
            this.zoneMutePanel.Size = new System.Drawing.Size(348, 24);
            this.zoneMutePanel.TabIndex = 2;
            // 
            // zoneMuteCheckBox
            // 
            this.zoneMuteCheckBox.AutoSize = true;
            this.zoneMuteCheckBox.Location = new System.Drawing.Point(9, 4);
            this.zoneMuteCheckBox.Name = "zoneMuteCheckBox";
            this.zoneMuteCheckBox.Size = new System.Drawing.Size(84, 17);
            this.zoneMuteCheckBox.TabIndex = 0;
            this.zoneMuteCheckBox.Text = "IdZoneMute";
            this.zoneMuteCheckBox.UseVisualStyleBackColor = true;
            this.zoneMuteCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // zoneMuteRadioButton
            // 
            this.zoneMuteRadioButton.AutoSize = true;
            this.zoneMuteRadioButton.Location = new System.Drawing.Point(200, 4);
            this.zoneMuteRadioButton.Name = "zoneMuteRadioButton";
            this.zoneMuteRadioButton.Size = new System.Drawing.Size(58, 17);
            this.zoneMuteRadioButton.TabIndex = 1;
            this.zoneMuteRadioButton.TabStop = true;
            this.zoneMuteRadioButton.Text = "IdMute";
            this.zoneMuteRadioButton.UseVisualStyleBackColor = true;
            this.zoneMuteRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // zoneUnMuteRadioButton
            // 
            this.zoneUnMuteRadioButton.AutoSize = true;
            this.zoneUnMuteRadioButton.Location = new System.Drawing.Point(265, 4);
            this.zoneUnMuteRadioButton.Name = "zoneUnMuteRadioButton";
            this.zoneUnMuteRadioButton.Size = new System.Drawing.Size(71, 17);
            this.zoneUnMuteRadioButton.TabIndex = 2;
            this.zoneUnMuteRadioButton.TabStop = true;
            this.zoneUnMuteRadioButton.Text = "IdUnmute";
            this.zoneUnMuteRadioButton.UseVisualStyleBackColor = true;
            this.zoneUnMuteRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.volumeLevelCheckBox);
            this.panel4.Controls.Add(this.volumeLevelUpDown);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(0, 24);
            this.panel4.Name = "panel4";
            this.panel4.Size = new System.Drawing.Size(348, 24);
            this.panel4.TabIndex = 1;
            // 
            // volumeLevelCheckBox
            // 
            this.volumeLevelCheckBox.AutoSize = true;
            this.volumeLevelCheckBox.Location = new System.Drawing.Point(9, 4);
            this.volumeLevelCheckBox.Name = "volumeLevelCheckBox";
            this.volumeLevelCheckBox.Size = new System.Drawing.Size(151, 17);
            this.volumeLevelCheckBox.TabIndex = 0;
            this.volumeLevelCheckBox.Text = "IdVolumeLevelPercentage";
            this.volumeLevelCheckBox.UseVisualStyleBackColor = true;
            this.volumeLevelCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // volumeLevelUpDown
            // 
            this.volumeLevelUpDown.Location = new System.Drawing.Point(265, 3);
            this.volumeLevelUpDown.Name = "volumeLevelUpDown";
            this.volumeLevelUpDown.Size = new System.Drawing.Size(73, 20);
            this.volumeLevelUpDown.TabIndex = 1;
            this.volumeLevelUpDown.ValueChanged += new System.EventHandler(this.OnVolumeLevelValueChanged);
            // 
            // panel5
            // 
            this.panel5.Controls.Add(this.backgroundSourceCheckBox);
            this.panel5.Controls.Add(this.backgroundSourceComboBox);
            this.panel5.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel5.Location = new System.Drawing.Point(0, 0);
            this.panel5.Name = "panel5";
            this.panel5.Size = new System.Drawing.Size(348, 24);
            this.panel5.TabIndex = 0;
            // 
            // backgroundSourceCheckBox
            // 
            this.backgroundSourceCheckBox.AutoSize = true;
            this.backgroundSourceCheckBox.Location = new System.Drawing.Point(9, 4);
            this.backgroundSourceCheckBox.Name = "backgroundSourceCheckBox";
            this.backgroundSourceCheckBox.Size = new System.Drawing.Size(127, 17);
            this.backgroundSourceCheckBox.TabIndex = 0;
            this.backgroundSourceCheckBox.Text = "IdBackgroundSource";
            this.backgroundSourceCheckBox.UseVisualStyleBackColor = true;
            this.backgroundSourceCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckBoxChanged);
            // 
            // backgroundSourceComboBox
            // 
            this.backgroundSourceComboBox.Location = new System.Drawing.Point(142, 2);
            this.backgroundSourceComboBox.Name = "backgroundSourceComboBox";
            this.backgroundSourceComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.backgroundSourceComboBox.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("Name", 40, "IdName"),
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo("DeviceSource", "IdSource")});
            this.backgroundSourceComboBox.Properties.NullText = "";
            this.backgroundSourceComboBox.Properties.SearchMode = DevExpress.XtraEditors.Controls.SearchMode.AutoComplete;
            this.backgroundSourceComboBox.Size = new System.Drawing.Size(196, 20);
            this.backgroundSourceComboBox.TabIndex = 1;
            this.backgroundSourceComboBox.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // topPanel
            // 
            this.topPanel.Controls.Add(this.label4);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 0);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(348, 29);
            this.topPanel.TabIndex = 0;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 12);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(46, 13);
            this.label4.TabIndex = 0;
            this.label4.Text = "IdZones";
            // 
            // zoneTreeControl
            // 
            this.zoneTreeControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.zoneTreeControl.Location = new System.Drawing.Point(10, 0);
            this.zoneTreeControl.Name = "zoneTreeControl";
            this.zoneTreeControl.Size = new System.Drawing.Size(328, 153);
            this.zoneTreeControl.TabIndex = 0;
            // 
            // ZoneStateControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.zonesPanel);
            this.Controls.Add(this.bottomPanel);
            this.Controls.Add(this.topPanel);
            this.Name = "ZoneStateControl";
            this.Size = new System.Drawing.Size(348, 339);
            ((System.ComponentModel.ISupportInitialize)(this.zonesPanel)).EndInit();
            this.zonesPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
            this.bottomPanel.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel3.PerformLayout();
            this.panel2.ResumeLayout(false);
            this.panel2.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.zoneMutePanel.ResumeLayout(false);
            this.zoneMutePanel.PerformLayout();
            this.panel4.ResumeLayout(false);
            this.panel4.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.volumeLevelUpDown)).EndInit();
            this.panel5.ResumeLayout(false);
            this.panel5.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.backgroundSourceComboBox.Properties)).EndInit();
            this.topPanel.ResumeLayout(false);
            this.topPanel.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private DevExpress.XtraEditors.PanelControl zonesPanel;
        private DevExpress.XtraEditors.PanelControl bottomPanel;
        private System.Windows.Forms.CheckBox volumeLevelCheckBox;
        private System.Windows.Forms.CheckBox backgroundSourceCheckBox;
        private System.Windows.Forms.CheckBox allowPageInhibitCheckBox;
        private System.Windows.Forms.CheckBox pageInhibitCheckBox;
        private System.Windows.Forms.CheckBox bgmMuteCheckBox;
        private System.Windows.Forms.CheckBox zoneMuteCheckBox;
        private System.Windows.Forms.RadioButton disallowPageInhibitRadioButton;
        private System.Windows.Forms.RadioButton allowPageInhibitRadioButton;
        private System.Windows.Forms.RadioButton pageUninhibitRadioButton;
        private System.Windows.Forms.RadioButton pageInhibitRadioButton;
        private System.Windows.Forms.RadioButton bgmUnmuteRadioButton;
        private System.Windows.Forms.RadioButton bgmMuteRadioButton;
        private System.Windows.Forms.RadioButton zoneUnMuteRadioButton;
        private System.Windows.Forms.RadioButton zoneMuteRadioButton;
        private System.Windows.Forms.NumericUpDown volumeLevelUpDown;
        private System.Windows.Forms.Panel panel3;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel zoneMutePanel;
        private DevExpress.XtraEditors.LookUpEdit backgroundSourceComboBox;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel5;
        private System.Windows.Forms.Panel topPanel;
        private System.Windows.Forms.Label label4;
        private Teltetia.Gui.Controls.PopupEdit.ZoneTreeControl zoneTreeControl;
    }
}
