namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class DevicePagingStationAuxPortPanel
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

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.cbBox_AuxPortMode = new System.Windows.Forms.ComboBox();
            this.lbl_AuxPortMode = new System.Windows.Forms.Label();
            this.grpBox_AuxPort = new System.Windows.Forms.GroupBox();
            this.panel4 = new System.Windows.Forms.Panel();
            this.panel3 = new System.Windows.Forms.Panel();
            this.panel2 = new System.Windows.Forms.Panel();
            this.panel1 = new System.Windows.Forms.Panel();
            this.grpBox_Jetway = new System.Windows.Forms.GroupBox();
            this.radioBtn_DefaultPageCode = new System.Windows.Forms.RadioButton();
            this.uxpVM1PageCodeDropDown = new Teltetia.Gui.Controls.PageCodeDropDown();
            this.radioBtn_SpecificPageCode = new System.Windows.Forms.RadioButton();
            this.grpBox_Security = new System.Windows.Forms.GroupBox();
            this.radioBtn_SecurityDiscrete = new System.Windows.Forms.RadioButton();
            this.radioBtn_SecuritySerial = new System.Windows.Forms.RadioButton();
            this.lbl_SecurityMethod = new System.Windows.Forms.Label();
            this.grpBox_RmtCtrl = new System.Windows.Forms.GroupBox();
            this.panel_PTTSource = new System.Windows.Forms.Panel();
            this.radioBtn_PTTSerial = new System.Windows.Forms.RadioButton();
            this.radioBtn_PTTDiscrete = new System.Windows.Forms.RadioButton();
            this.radioBtn_PTTLocal = new System.Windows.Forms.RadioButton();
            this.lbl_PTTSource = new System.Windows.Forms.Label();
            this.panel_AudioSource = new System.Windows.Forms.Panel();
            this.radioBtn_AudioRemote = new System.Windows.Forms.RadioButton();
            this.radioBtn_AudioLocal = new System.Windows.Forms.RadioButton();
            this.lbl_AudioSource = new System.Windows.Forms.Label();
            this.grpBox_AuxPort.SuspendLayout();
            this.panel4.SuspendLayout();
            this.panel3.SuspendLayout();
            this.panel2.SuspendLayout();
            this.panel1.SuspendLayout();
            this.grpBox_Jetway.SuspendLayout();
            this.grpBox_Security.SuspendLayout();
            this.grpBox_RmtCtrl.SuspendLayout();
            this.panel_PTTSource.SuspendLayout();
            this.panel_AudioSource.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbBox_AuxPortMode
            // 
            this.cbBox_AuxPortMode.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.cbBox_AuxPortMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbBox_AuxPortMode.FormattingEnabled = true;
            this.cbBox_AuxPortMode.Location = new System.Drawing.Point(112, 3);
            this.cbBox_AuxPortMode.Name = "cbBox_AuxPortMode";
            this.cbBox_AuxPortMode.Size = new System.Drawing.Size(544, 21);
            this.cbBox_AuxPortMode.TabIndex = 1;
            this.cbBox_AuxPortMode.SelectedIndexChanged += new System.EventHandler(this.OnAuxPortModeSelectedIndexChanged);
            // 
            // lbl_AuxPortMode
            // 
            this.lbl_AuxPortMode.AutoSize = true;
            this.lbl_AuxPortMode.Location = new System.Drawing.Point(6, 6);
            this.lbl_AuxPortMode.Name = "lbl_AuxPortMode";
            this.lbl_AuxPortMode.Size = new System.Drawing.Size(146, 13);
            this.lbl_AuxPortMode.TabIndex = 2;
            this.lbl_AuxPortMode.Text = "IdPagingStationAuxPortMode";
            // 
            // grpBox_AuxPort
            // 
            this.grpBox_AuxPort.Controls.Add(this.panel4);
            this.grpBox_AuxPort.Controls.Add(this.panel3);
            this.grpBox_AuxPort.Controls.Add(this.panel2);
            this.grpBox_AuxPort.Controls.Add(this.panel1);
            this.grpBox_AuxPort.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox_AuxPort.Location = new System.Drawing.Point(0, 0);
            this.grpBox_AuxPort.Name = "grpBox_AuxPort";
            this.grpBox_AuxPort.Size = new System.Drawing.Size(668, 628);
            this.grpBox_AuxPort.TabIndex = 3;
            this.grpBox_AuxPort.TabStop = false;
            this.grpBox_AuxPort.Text = "IdPagingStationAuxPortConfiguration";
            // 
            // panel4
            // 
            this.panel4.Controls.Add(this.grpBox_Security);
            this.panel4.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel4.Location = new System.Drawing.Point(3, 207);
            this.panel4.Name = "panel4";
            this.panel4.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.panel4.Size = new System.Drawing.Size(662, 55);
            this.panel4.TabIndex = 14;
            // 
            // panel3
            // 
            this.panel3.Controls.Add(this.grpBox_Jetway);
            this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel3.Location = new System.Drawing.Point(3, 125);
            this.panel3.Name = "panel3";
            this.panel3.Padding = new System.Windows.Forms.Padding(6, 3, 6, 0);
            this.panel3.Size = new System.Drawing.Size(662, 82);
            this.panel3.TabIndex = 13;
            // 
            // panel2
            // 
            this.panel2.Controls.Add(this.grpBox_RmtCtrl);
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(3, 44);
            this.panel2.Name = "panel2";
            this.panel2.Padding = new System.Windows.Forms.Padding(6, 6, 6, 0);
            this.panel2.Size = new System.Drawing.Size(662, 81);
            this.panel2.TabIndex = 12;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.cbBox_AuxPortMode);
            this.panel1.Controls.Add(this.lbl_AuxPortMode);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel1.Location = new System.Drawing.Point(3, 16);
            this.panel1.Name = "panel1";
            this.panel1.Padding = new System.Windows.Forms.Padding(3, 6, 3, 3);
            this.panel1.Size = new System.Drawing.Size(662, 28);
            this.panel1.TabIndex = 11;
            // 
            // grpBox_Jetway
            // 
            this.grpBox_Jetway.Controls.Add(this.radioBtn_DefaultPageCode);
            this.grpBox_Jetway.Controls.Add(this.uxpVM1PageCodeDropDown);
            this.grpBox_Jetway.Controls.Add(this.radioBtn_SpecificPageCode);
            this.grpBox_Jetway.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox_Jetway.Location = new System.Drawing.Point(6, 3);
            this.grpBox_Jetway.Name = "grpBox_Jetway";
            this.grpBox_Jetway.Size = new System.Drawing.Size(650, 79);
            this.grpBox_Jetway.TabIndex = 5;
            this.grpBox_Jetway.TabStop = false;
            this.grpBox_Jetway.Text = "IdAuxiliaryMicrophoneConfiguration";
            // 
            // radioBtn_DefaultPageCode
            // 
            this.radioBtn_DefaultPageCode.AutoSize = true;
            this.radioBtn_DefaultPageCode.Location = new System.Drawing.Point(9, 23);
            this.radioBtn_DefaultPageCode.Name = "radioBtn_DefaultPageCode";
            this.radioBtn_DefaultPageCode.Size = new System.Drawing.Size(247, 17);
            this.radioBtn_DefaultPageCode.TabIndex = 9;
            this.radioBtn_DefaultPageCode.TabStop = true;
            this.radioBtn_DefaultPageCode.Text = "IdPagingStationJetwayFollowDevicePageCode";
            this.radioBtn_DefaultPageCode.UseVisualStyleBackColor = true;
            this.radioBtn_DefaultPageCode.CheckedChanged += new System.EventHandler(this.OnPageCodeOptionChanged);
            // 
            // uxpVM1PageCodeDropDown
            // 
            this.uxpVM1PageCodeDropDown.AllowNothingToBeSelected = true;
            this.uxpVM1PageCodeDropDown.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpVM1PageCodeDropDown.DrawMode = System.Windows.Forms.DrawMode.OwnerDrawFixed;
            this.uxpVM1PageCodeDropDown.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.uxpVM1PageCodeDropDown.FormattingEnabled = true;
            this.uxpVM1PageCodeDropDown.HighlightUnselected = true;
            this.uxpVM1PageCodeDropDown.Items.AddRange(new object[] {
            "No Page Codes Available"});
            this.uxpVM1PageCodeDropDown.ItemsToShowInDropDown = null;
            this.uxpVM1PageCodeDropDown.Location = new System.Drawing.Point(149, 45);
            this.uxpVM1PageCodeDropDown.Name = "uxpVM1PageCodeDropDown";
            this.uxpVM1PageCodeDropDown.Size = new System.Drawing.Size(495, 21);
            this.uxpVM1PageCodeDropDown.TabIndex = 8;
            this.uxpVM1PageCodeDropDown.UnselectedHighlightColor = System.Drawing.Color.Red;
            this.uxpVM1PageCodeDropDown.SelectedIndexChanged += new System.EventHandler(this.OnPageCodeDropDownSelectedIndexChanged);
            // 
            // radioBtn_SpecificPageCode
            // 
            this.radioBtn_SpecificPageCode.AutoSize = true;
            this.radioBtn_SpecificPageCode.Location = new System.Drawing.Point(9, 46);
            this.radioBtn_SpecificPageCode.Name = "radioBtn_SpecificPageCode";
            this.radioBtn_SpecificPageCode.Size = new System.Drawing.Size(240, 17);
            this.radioBtn_SpecificPageCode.TabIndex = 10;
            this.radioBtn_SpecificPageCode.TabStop = true;
            this.radioBtn_SpecificPageCode.Text = "IdPagingStationJetwayUseSpecificPageCode";
            this.radioBtn_SpecificPageCode.UseVisualStyleBackColor = true;
            this.radioBtn_SpecificPageCode.CheckedChanged += new System.EventHandler(this.OnPageCodeOptionChanged);
            // 
            // grpBox_Security
            // 
            this.grpBox_Security.Controls.Add(this.radioBtn_SecurityDiscrete);
            this.grpBox_Security.Controls.Add(this.radioBtn_SecuritySerial);
            this.grpBox_Security.Controls.Add(this.lbl_SecurityMethod);
            this.grpBox_Security.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox_Security.Location = new System.Drawing.Point(6, 3);
            this.grpBox_Security.Name = "grpBox_Security";
            this.grpBox_Security.Size = new System.Drawing.Size(650, 52);
            this.grpBox_Security.TabIndex = 6;
            this.grpBox_Security.TabStop = false;
            this.grpBox_Security.Text = "IdPagingStationSecurityAccessConfiguration";
            // 
            // radioBtn_SecurityDiscrete
            // 
            this.radioBtn_SecurityDiscrete.AutoSize = true;
            this.radioBtn_SecurityDiscrete.Location = new System.Drawing.Point(216, 26);
            this.radioBtn_SecurityDiscrete.Name = "radioBtn_SecurityDiscrete";
            this.radioBtn_SecurityDiscrete.Size = new System.Drawing.Size(215, 17);
            this.radioBtn_SecurityDiscrete.TabIndex = 8;
            this.radioBtn_SecurityDiscrete.TabStop = true;
            this.radioBtn_SecurityDiscrete.Text = "IdPagingStationDiscreteSecurityLocking";
            this.radioBtn_SecurityDiscrete.UseVisualStyleBackColor = true;
            this.radioBtn_SecurityDiscrete.CheckedChanged += new System.EventHandler(this.OnSecurityMethodChanged);
            // 
            // radioBtn_SecuritySerial
            // 
            this.radioBtn_SecuritySerial.AutoSize = true;
            this.radioBtn_SecuritySerial.Location = new System.Drawing.Point(149, 26);
            this.radioBtn_SecuritySerial.Name = "radioBtn_SecuritySerial";
            this.radioBtn_SecuritySerial.Size = new System.Drawing.Size(202, 17);
            this.radioBtn_SecuritySerial.TabIndex = 7;
            this.radioBtn_SecuritySerial.TabStop = true;
            this.radioBtn_SecuritySerial.Text = "IdPagingStationSerialSecurityLocking";
            this.radioBtn_SecuritySerial.UseVisualStyleBackColor = true;
            this.radioBtn_SecuritySerial.CheckedChanged += new System.EventHandler(this.OnSecurityMethodChanged);
            // 
            // lbl_SecurityMethod
            // 
            this.lbl_SecurityMethod.AutoSize = true;
            this.lbl_SecurityMethod.Location = new System.Drawing.Point(6, 28);
            this.lbl_SecurityMethod.Name = "lbl_SecurityMethod";
            this.lbl_SecurityMethod.Size = new System.Drawing.Size(194, 13);
            this.lbl_SecurityMethod.TabIndex = 9;
            this.lbl_SecurityMethod.Text = "IdPagingStationSecurityLockingMethod";
            // 
            // grpBox_RmtCtrl
            // 
            this.grpBox_RmtCtrl.Controls.Add(this.panel_PTTSource);
            this.grpBox_RmtCtrl.Controls.Add(this.lbl_PTTSource);
            this.grpBox_RmtCtrl.Controls.Add(this.panel_AudioSource);
            this.grpBox_RmtCtrl.Controls.Add(this.lbl_AudioSource);
            this.grpBox_RmtCtrl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grpBox_RmtCtrl.Location = new System.Drawing.Point(6, 6);
            this.grpBox_RmtCtrl.Name = "grpBox_RmtCtrl";
            this.grpBox_RmtCtrl.Size = new System.Drawing.Size(650, 75);
            this.grpBox_RmtCtrl.TabIndex = 10;
            this.grpBox_RmtCtrl.TabStop = false;
            this.grpBox_RmtCtrl.Text = "IdPagingStationRemoteControlConfiguration";
            // 
            // panel_PTTSource
            // 
            this.panel_PTTSource.Controls.Add(this.radioBtn_PTTSerial);
            this.panel_PTTSource.Controls.Add(this.radioBtn_PTTDiscrete);
            this.panel_PTTSource.Controls.Add(this.radioBtn_PTTLocal);
            this.panel_PTTSource.Location = new System.Drawing.Point(82, 19);
            this.panel_PTTSource.Name = "panel_PTTSource";
            this.panel_PTTSource.Size = new System.Drawing.Size(196, 25);
            this.panel_PTTSource.TabIndex = 10;
            // 
            // radioBtn_PTTSerial
            // 
            this.radioBtn_PTTSerial.AutoSize = true;
            this.radioBtn_PTTSerial.Location = new System.Drawing.Point(129, 5);
            this.radioBtn_PTTSerial.Name = "radioBtn_PTTSerial";
            this.radioBtn_PTTSerial.Size = new System.Drawing.Size(181, 17);
            this.radioBtn_PTTSerial.TabIndex = 8;
            this.radioBtn_PTTSerial.TabStop = true;
            this.radioBtn_PTTSerial.Text = "IdPagingStationSerialPTTSource";
            this.radioBtn_PTTSerial.UseVisualStyleBackColor = true;
            this.radioBtn_PTTSerial.CheckedChanged += new System.EventHandler(this.OnPTTSourceChanged);
            // 
            // radioBtn_PTTDiscrete
            // 
            this.radioBtn_PTTDiscrete.AutoSize = true;
            this.radioBtn_PTTDiscrete.Location = new System.Drawing.Point(61, 5);
            this.radioBtn_PTTDiscrete.Name = "radioBtn_PTTDiscrete";
            this.radioBtn_PTTDiscrete.Size = new System.Drawing.Size(194, 17);
            this.radioBtn_PTTDiscrete.TabIndex = 1;
            this.radioBtn_PTTDiscrete.TabStop = true;
            this.radioBtn_PTTDiscrete.Text = "IdPagingStationDiscretePTTSource";
            this.radioBtn_PTTDiscrete.UseVisualStyleBackColor = true;
            this.radioBtn_PTTDiscrete.CheckedChanged += new System.EventHandler(this.OnPTTSourceChanged);
            // 
            // radioBtn_PTTLocal
            // 
            this.radioBtn_PTTLocal.AutoSize = true;
            this.radioBtn_PTTLocal.Location = new System.Drawing.Point(5, 5);
            this.radioBtn_PTTLocal.Name = "radioBtn_PTTLocal";
            this.radioBtn_PTTLocal.Size = new System.Drawing.Size(181, 17);
            this.radioBtn_PTTLocal.TabIndex = 2;
            this.radioBtn_PTTLocal.TabStop = true;
            this.radioBtn_PTTLocal.Text = "IdPagingStationLocalPTTSource";
            this.radioBtn_PTTLocal.UseVisualStyleBackColor = true;
            this.radioBtn_PTTLocal.CheckedChanged += new System.EventHandler(this.OnPTTSourceChanged);
            // 
            // lbl_PTTSource
            // 
            this.lbl_PTTSource.AutoSize = true;
            this.lbl_PTTSource.Location = new System.Drawing.Point(6, 26);
            this.lbl_PTTSource.Name = "lbl_PTTSource";
            this.lbl_PTTSource.Size = new System.Drawing.Size(137, 13);
            this.lbl_PTTSource.TabIndex = 7;
            this.lbl_PTTSource.Text = "IdPagingStationPTTSource";
            // 
            // panel_AudioSource
            // 
            this.panel_AudioSource.Controls.Add(this.radioBtn_AudioRemote);
            this.panel_AudioSource.Controls.Add(this.radioBtn_AudioLocal);
            this.panel_AudioSource.Location = new System.Drawing.Point(82, 45);
            this.panel_AudioSource.Name = "panel_AudioSource";
            this.panel_AudioSource.Size = new System.Drawing.Size(196, 25);
            this.panel_AudioSource.TabIndex = 11;
            // 
            // radioBtn_AudioRemote
            // 
            this.radioBtn_AudioRemote.AutoSize = true;
            this.radioBtn_AudioRemote.Location = new System.Drawing.Point(61, 5);
            this.radioBtn_AudioRemote.Name = "radioBtn_AudioRemote";
            this.radioBtn_AudioRemote.Size = new System.Drawing.Size(198, 17);
            this.radioBtn_AudioRemote.TabIndex = 4;
            this.radioBtn_AudioRemote.TabStop = true;
            this.radioBtn_AudioRemote.Text = "IdPagingStationRemoteAudioSource";
            this.radioBtn_AudioRemote.UseVisualStyleBackColor = true;
            this.radioBtn_AudioRemote.CheckedChanged += new System.EventHandler(this.OnAudioSourceChanged);
            // 
            // radioBtn_AudioLocal
            // 
            this.radioBtn_AudioLocal.AutoSize = true;
            this.radioBtn_AudioLocal.Location = new System.Drawing.Point(5, 5);
            this.radioBtn_AudioLocal.Name = "radioBtn_AudioLocal";
            this.radioBtn_AudioLocal.Size = new System.Drawing.Size(187, 17);
            this.radioBtn_AudioLocal.TabIndex = 5;
            this.radioBtn_AudioLocal.TabStop = true;
            this.radioBtn_AudioLocal.Text = "IdPagingStationLocalAudioSource";
            this.radioBtn_AudioLocal.UseVisualStyleBackColor = true;
            this.radioBtn_AudioLocal.CheckedChanged += new System.EventHandler(this.OnAudioSourceChanged);
            // 
            // lbl_AudioSource
            // 
            this.lbl_AudioSource.AutoSize = true;
            this.lbl_AudioSource.Location = new System.Drawing.Point(6, 52);
            this.lbl_AudioSource.Name = "lbl_AudioSource";
            this.lbl_AudioSource.Size = new System.Drawing.Size(143, 13);
            this.lbl_AudioSource.TabIndex = 9;
            this.lbl_AudioSource.Text = "IdPagingStationAudioSource";
            // 
            // DevicePagingStationAuxPortPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.grpBox_AuxPort);
            this.Name = "DevicePagingStationAuxPortPanel";
            this.Size = new System.Drawing.Size(668, 628);
            this.grpBox_AuxPort.ResumeLayout(false);
            this.panel4.ResumeLayout(false);
            this.panel3.ResumeLayout(false);
            this.panel2.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            this.grpBox_Jetway.ResumeLayout(false);
            this.grpBox_Jetway.PerformLayout();
            this.grpBox_Security.ResumeLayout(false);
            this.grpBox_Security.PerformLayout();
            this.grpBox_RmtCtrl.ResumeLayout(false);
            this.grpBox_RmtCtrl.PerformLayout();
            this.panel_PTTSource.ResumeLayout(false);
            this.panel_PTTSource.PerformLayout();
            this.panel_AudioSource.ResumeLayout(false);
            this.panel_AudioSource.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.ComboBox cbBox_AuxPortMode;
        private System.Windows.Forms.Label lbl_AuxPortMode;
        private System.Windows.Forms.GroupBox grpBox_AuxPort;
        private System.Windows.Forms.GroupBox grpBox_Jetway;
        private System.Windows.Forms.GroupBox grpBox_Security;
        private PageCodeDropDown uxpVM1PageCodeDropDown;
        private System.Windows.Forms.RadioButton radioBtn_SecurityDiscrete;
        private System.Windows.Forms.RadioButton radioBtn_SecuritySerial;
        private System.Windows.Forms.RadioButton radioBtn_PTTSerial;
        private System.Windows.Forms.Label lbl_PTTSource;
        private System.Windows.Forms.RadioButton radioBtn_AudioLocal;
        private System.Windows.Forms.RadioButton radioBtn_AudioRemote;
        private System.Windows.Forms.RadioButton radioBtn_PTTLocal;
        private System.Windows.Forms.RadioButton radioBtn_PTTDiscrete;
        private System.Windows.Forms.Label lbl_AudioSource;
        private System.Windows.Forms.RadioButton radioBtn_SpecificPageCode;
        private System.Windows.Forms.RadioButton radioBtn_DefaultPageCode;
        private System.Windows.Forms.Label lbl_SecurityMethod;
        private System.Windows.Forms.GroupBox grpBox_RmtCtrl;
        private System.Windows.Forms.Panel panel_PTTSource;
        private System.Windows.Forms.Panel panel_AudioSource;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Panel panel4;
        private System.Windows.Forms.Panel panel3;
    }
}
