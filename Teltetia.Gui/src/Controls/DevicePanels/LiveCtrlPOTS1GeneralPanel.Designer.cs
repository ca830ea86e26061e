namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class LiveCtrlPOTS1GeneralPanel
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
            this.generalGroupBox = new System.Windows.Forms.GroupBox();
            this.callerIDWillNotWorkLabel = new System.Windows.Forms.Label();
            this.ringToneLevelDBLabel = new System.Windows.Forms.Label();
            this.autoDisconnectComboBox = new System.Windows.Forms.ComboBox();
            this.autoDisconnectLabel = new System.Windows.Forms.Label();
            this.ringToneLevelSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.ringToneLevelLabel = new System.Windows.Forms.Label();
            this.autoAnswerRingCountComboBox = new System.Windows.Forms.ComboBox();
            this.autoAnswerRingCountLabel = new System.Windows.Forms.Label();
            this.lineStatusGroupBox = new System.Windows.Forms.GroupBox();
            this.lineCurrentValueTextBox = new System.Windows.Forms.TextBox();
            this.lineVoltageValueTextBox = new System.Windows.Forms.TextBox();
            this.lineFaultMessageValueTextBox = new System.Windows.Forms.TextBox();
            this.lineInUseTextBox = new System.Windows.Forms.TextBox();
            this.ringingTextBox = new System.Windows.Forms.TextBox();
            this.lineReadyTextBox = new System.Windows.Forms.TextBox();
            this.lineFaultMessageLabel = new System.Windows.Forms.Label();
            this.lineVoltageLabel = new System.Windows.Forms.Label();
            this.lineCurrentLabel = new System.Windows.Forms.Label();
            this.lineInUseLabel = new System.Windows.Forms.Label();
            this.lineReadyLabel = new System.Windows.Forms.Label();
            this.ringingLabel = new System.Windows.Forms.Label();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.generalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ringToneLevelSpinEdit.Properties)).BeginInit();
            this.lineStatusGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.SuspendLayout();
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Controls.Add(this.callerIDWillNotWorkLabel);
            this.generalGroupBox.Controls.Add(this.ringToneLevelDBLabel);
            this.generalGroupBox.Controls.Add(this.autoDisconnectComboBox);
            this.generalGroupBox.Controls.Add(this.autoDisconnectLabel);
            this.generalGroupBox.Controls.Add(this.ringToneLevelSpinEdit);
            this.generalGroupBox.Controls.Add(this.ringToneLevelLabel);
            this.generalGroupBox.Controls.Add(this.autoAnswerRingCountComboBox);
            this.generalGroupBox.Controls.Add(this.autoAnswerRingCountLabel);
            this.generalGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.generalGroupBox.Location = new System.Drawing.Point(0, 0);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Padding = new System.Windows.Forms.Padding(8, 12, 8, 8);
            this.generalGroupBox.Size = new System.Drawing.Size(744, 82);
            this.generalGroupBox.TabIndex = 1;
            this.generalGroupBox.TabStop = false;
            this.generalGroupBox.Text = "IdLineControl";
            // 
            // callerIDWillNotWorkLabel
            // 
            this.callerIDWillNotWorkLabel.AutoSize = true;
            this.callerIDWillNotWorkLabel.ForeColor = System.Drawing.Color.Red;
            this.callerIDWillNotWorkLabel.Location = new System.Drawing.Point(293, 23);
            this.callerIDWillNotWorkLabel.Name = "callerIDWillNotWorkLabel";
            this.callerIDWillNotWorkLabel.Size = new System.Drawing.Size(113, 13);
            this.callerIDWillNotWorkLabel.TabIndex = 10;
            this.callerIDWillNotWorkLabel.Text = "IdCallerIDWillNotWork";
            // 
            // ringToneLevelDBLabel
            // 
            this.ringToneLevelDBLabel.AutoSize = true;
            this.ringToneLevelDBLabel.Enabled = false;
            this.ringToneLevelDBLabel.Location = new System.Drawing.Point(705, 52);
            this.ringToneLevelDBLabel.Name = "ringToneLevelDBLabel";
            this.ringToneLevelDBLabel.Size = new System.Drawing.Size(29, 13);
            this.ringToneLevelDBLabel.TabIndex = 2;
            this.ringToneLevelDBLabel.Text = "IddB";
            this.ringToneLevelDBLabel.Visible = false;
            // 
            // autoDisconnectComboBox
            // 
            this.autoDisconnectComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoDisconnectComboBox.FormattingEnabled = true;
            this.autoDisconnectComboBox.Location = new System.Drawing.Point(137, 47);
            this.autoDisconnectComboBox.Name = "autoDisconnectComboBox";
            this.autoDisconnectComboBox.Size = new System.Drawing.Size(150, 21);
            this.autoDisconnectComboBox.TabIndex = 9;
            this.autoDisconnectComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // autoDisconnectLabel
            // 
            this.autoDisconnectLabel.AutoSize = true;
            this.autoDisconnectLabel.Location = new System.Drawing.Point(8, 51);
            this.autoDisconnectLabel.Name = "autoDisconnectLabel";
            this.autoDisconnectLabel.Size = new System.Drawing.Size(92, 13);
            this.autoDisconnectLabel.TabIndex = 8;
            this.autoDisconnectLabel.Text = "IdAutoDisconnect";
            // 
            // ringToneLevelSpinEdit
            // 
            this.ringToneLevelSpinEdit.EditValue = new decimal(new int[] {
            20,
            0,
            0,
            -2147483648});
            this.ringToneLevelSpinEdit.Enabled = false;
            this.ringToneLevelSpinEdit.Location = new System.Drawing.Point(549, 48);
            this.ringToneLevelSpinEdit.Name = "ringToneLevelSpinEdit";
            this.ringToneLevelSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.ringToneLevelSpinEdit.Properties.Increment = new decimal(new int[] {
            1,
            0,
            0,
            65536});
            this.ringToneLevelSpinEdit.Properties.Mask.EditMask = "##0.0";
            this.ringToneLevelSpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.ringToneLevelSpinEdit.Size = new System.Drawing.Size(150, 20);
            this.ringToneLevelSpinEdit.TabIndex = 1;
            this.ringToneLevelSpinEdit.Visible = false;
            this.ringToneLevelSpinEdit.ValueChanged += new System.EventHandler(this.OnValueChanged);
            // 
            // ringToneLevelLabel
            // 
            this.ringToneLevelLabel.AutoSize = true;
            this.ringToneLevelLabel.Enabled = false;
            this.ringToneLevelLabel.Location = new System.Drawing.Point(454, 52);
            this.ringToneLevelLabel.Name = "ringToneLevelLabel";
            this.ringToneLevelLabel.Size = new System.Drawing.Size(89, 13);
            this.ringToneLevelLabel.TabIndex = 0;
            this.ringToneLevelLabel.Text = "IdRingToneLevel";
            this.ringToneLevelLabel.Visible = false;
            // 
            // autoAnswerRingCountComboBox
            // 
            this.autoAnswerRingCountComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.autoAnswerRingCountComboBox.FormattingEnabled = true;
            this.autoAnswerRingCountComboBox.Location = new System.Drawing.Point(137, 20);
            this.autoAnswerRingCountComboBox.Name = "autoAnswerRingCountComboBox";
            this.autoAnswerRingCountComboBox.Size = new System.Drawing.Size(150, 21);
            this.autoAnswerRingCountComboBox.TabIndex = 7;
            this.autoAnswerRingCountComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // autoAnswerRingCountLabel
            // 
            this.autoAnswerRingCountLabel.AutoSize = true;
            this.autoAnswerRingCountLabel.Location = new System.Drawing.Point(8, 24);
            this.autoAnswerRingCountLabel.Name = "autoAnswerRingCountLabel";
            this.autoAnswerRingCountLabel.Size = new System.Drawing.Size(123, 13);
            this.autoAnswerRingCountLabel.TabIndex = 6;
            this.autoAnswerRingCountLabel.Text = "Auto Answer Ring Count";
            // 
            // lineStatusGroupBox
            // 
            this.lineStatusGroupBox.Controls.Add(this.lineCurrentValueTextBox);
            this.lineStatusGroupBox.Controls.Add(this.lineVoltageValueTextBox);
            this.lineStatusGroupBox.Controls.Add(this.lineFaultMessageValueTextBox);
            this.lineStatusGroupBox.Controls.Add(this.lineInUseTextBox);
            this.lineStatusGroupBox.Controls.Add(this.ringingTextBox);
            this.lineStatusGroupBox.Controls.Add(this.lineReadyTextBox);
            this.lineStatusGroupBox.Controls.Add(this.lineFaultMessageLabel);
            this.lineStatusGroupBox.Controls.Add(this.lineVoltageLabel);
            this.lineStatusGroupBox.Controls.Add(this.lineCurrentLabel);
            this.lineStatusGroupBox.Controls.Add(this.lineInUseLabel);
            this.lineStatusGroupBox.Controls.Add(this.lineReadyLabel);
            this.lineStatusGroupBox.Controls.Add(this.ringingLabel);
            this.lineStatusGroupBox.Dock = System.Windows.Forms.DockStyle.Top;
            this.lineStatusGroupBox.Location = new System.Drawing.Point(0, 0);
            this.lineStatusGroupBox.Name = "lineStatusGroupBox";
            this.lineStatusGroupBox.Padding = new System.Windows.Forms.Padding(8);
            this.lineStatusGroupBox.Size = new System.Drawing.Size(744, 184);
            this.lineStatusGroupBox.TabIndex = 0;
            this.lineStatusGroupBox.TabStop = false;
            this.lineStatusGroupBox.Text = "IdLineStatus";
            // 
            // lineCurrentValueTextBox
            // 
            this.lineCurrentValueTextBox.Location = new System.Drawing.Point(137, 150);
            this.lineCurrentValueTextBox.Name = "lineCurrentValueTextBox";
            this.lineCurrentValueTextBox.ReadOnly = true;
            this.lineCurrentValueTextBox.Size = new System.Drawing.Size(150, 20);
            this.lineCurrentValueTextBox.TabIndex = 13;
            this.lineCurrentValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineVoltageValueTextBox
            // 
            this.lineVoltageValueTextBox.Location = new System.Drawing.Point(137, 124);
            this.lineVoltageValueTextBox.Name = "lineVoltageValueTextBox";
            this.lineVoltageValueTextBox.ReadOnly = true;
            this.lineVoltageValueTextBox.Size = new System.Drawing.Size(150, 20);
            this.lineVoltageValueTextBox.TabIndex = 11;
            this.lineVoltageValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineFaultMessageValueTextBox
            // 
            this.lineFaultMessageValueTextBox.Location = new System.Drawing.Point(137, 98);
            this.lineFaultMessageValueTextBox.Name = "lineFaultMessageValueTextBox";
            this.lineFaultMessageValueTextBox.ReadOnly = true;
            this.lineFaultMessageValueTextBox.Size = new System.Drawing.Size(150, 20);
            this.lineFaultMessageValueTextBox.TabIndex = 9;
            this.lineFaultMessageValueTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineInUseTextBox
            // 
            this.lineInUseTextBox.Location = new System.Drawing.Point(137, 72);
            this.lineInUseTextBox.Name = "lineInUseTextBox";
            this.lineInUseTextBox.ReadOnly = true;
            this.lineInUseTextBox.Size = new System.Drawing.Size(150, 20);
            this.lineInUseTextBox.TabIndex = 5;
            this.lineInUseTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // ringingTextBox
            // 
            this.ringingTextBox.Location = new System.Drawing.Point(137, 46);
            this.ringingTextBox.Name = "ringingTextBox";
            this.ringingTextBox.ReadOnly = true;
            this.ringingTextBox.Size = new System.Drawing.Size(150, 20);
            this.ringingTextBox.TabIndex = 3;
            this.ringingTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineReadyTextBox
            // 
            this.lineReadyTextBox.Location = new System.Drawing.Point(137, 20);
            this.lineReadyTextBox.Name = "lineReadyTextBox";
            this.lineReadyTextBox.ReadOnly = true;
            this.lineReadyTextBox.Size = new System.Drawing.Size(150, 20);
            this.lineReadyTextBox.TabIndex = 1;
            this.lineReadyTextBox.TextAlign = System.Windows.Forms.HorizontalAlignment.Center;
            // 
            // lineFaultMessageLabel
            // 
            this.lineFaultMessageLabel.AutoSize = true;
            this.lineFaultMessageLabel.Location = new System.Drawing.Point(8, 102);
            this.lineFaultMessageLabel.Margin = new System.Windows.Forms.Padding(5);
            this.lineFaultMessageLabel.Name = "lineFaultMessageLabel";
            this.lineFaultMessageLabel.Size = new System.Drawing.Size(102, 13);
            this.lineFaultMessageLabel.TabIndex = 8;
            this.lineFaultMessageLabel.Text = "IdLineFaultMessage";
            // 
            // lineVoltageLabel
            // 
            this.lineVoltageLabel.AutoSize = true;
            this.lineVoltageLabel.Location = new System.Drawing.Point(8, 128);
            this.lineVoltageLabel.Margin = new System.Windows.Forms.Padding(5);
            this.lineVoltageLabel.Name = "lineVoltageLabel";
            this.lineVoltageLabel.Size = new System.Drawing.Size(72, 13);
            this.lineVoltageLabel.TabIndex = 10;
            this.lineVoltageLabel.Text = "IdLineVoltage";
            // 
            // lineCurrentLabel
            // 
            this.lineCurrentLabel.AutoSize = true;
            this.lineCurrentLabel.Location = new System.Drawing.Point(8, 154);
            this.lineCurrentLabel.Margin = new System.Windows.Forms.Padding(5);
            this.lineCurrentLabel.Name = "lineCurrentLabel";
            this.lineCurrentLabel.Size = new System.Drawing.Size(70, 13);
            this.lineCurrentLabel.TabIndex = 12;
            this.lineCurrentLabel.Text = "IdLineCurrent";
            // 
            // lineInUseLabel
            // 
            this.lineInUseLabel.AutoSize = true;
            this.lineInUseLabel.Location = new System.Drawing.Point(8, 76);
            this.lineInUseLabel.Margin = new System.Windows.Forms.Padding(5);
            this.lineInUseLabel.Name = "lineInUseLabel";
            this.lineInUseLabel.Size = new System.Drawing.Size(64, 13);
            this.lineInUseLabel.TabIndex = 4;
            this.lineInUseLabel.Text = "IdLineInUse";
            // 
            // lineReadyLabel
            // 
            this.lineReadyLabel.AutoSize = true;
            this.lineReadyLabel.Location = new System.Drawing.Point(8, 24);
            this.lineReadyLabel.Margin = new System.Windows.Forms.Padding(5);
            this.lineReadyLabel.Name = "lineReadyLabel";
            this.lineReadyLabel.Size = new System.Drawing.Size(67, 13);
            this.lineReadyLabel.TabIndex = 0;
            this.lineReadyLabel.Text = "IdLineReady";
            // 
            // ringingLabel
            // 
            this.ringingLabel.AutoSize = true;
            this.ringingLabel.Location = new System.Drawing.Point(8, 50);
            this.ringingLabel.Margin = new System.Windows.Forms.Padding(5);
            this.ringingLabel.Name = "ringingLabel";
            this.ringingLabel.Size = new System.Drawing.Size(52, 13);
            this.ringingLabel.TabIndex = 2;
            this.ringingLabel.Text = "IdRinging";
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            this.splitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.lineStatusGroupBox);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.generalGroupBox);
            this.splitContainer.Size = new System.Drawing.Size(744, 271);
            this.splitContainer.SplitterDistance = 184;
            this.splitContainer.TabIndex = 2;
            // 
            // LiveCtrlPOTS1GeneralPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "LiveCtrlPOTS1GeneralPanel";
            this.Size = new System.Drawing.Size(744, 271);
            this.generalGroupBox.ResumeLayout(false);
            this.generalGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ringToneLevelSpinEdit.Properties)).EndInit();
            this.lineStatusGroupBox.ResumeLayout(false);
            this.lineStatusGroupBox.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.GroupBox generalGroupBox;
        private System.Windows.Forms.GroupBox lineStatusGroupBox;
        private System.Windows.Forms.Label lineInUseLabel;
        private System.Windows.Forms.Label lineReadyLabel;
        private System.Windows.Forms.Label ringingLabel;
        private System.Windows.Forms.Label lineFaultMessageLabel;
        private System.Windows.Forms.Label lineVoltageLabel;
        private System.Windows.Forms.Label lineCurrentLabel;
        private System.Windows.Forms.ComboBox autoAnswerRingCountComboBox;
        private System.Windows.Forms.Label autoAnswerRingCountLabel;
        private System.Windows.Forms.ComboBox autoDisconnectComboBox;
        private System.Windows.Forms.Label autoDisconnectLabel;
        private System.Windows.Forms.TextBox lineReadyTextBox;
        private System.Windows.Forms.TextBox ringingTextBox;
        private System.Windows.Forms.TextBox lineInUseTextBox;
        private System.Windows.Forms.TextBox lineFaultMessageValueTextBox;
        private System.Windows.Forms.TextBox lineVoltageValueTextBox;
        private System.Windows.Forms.TextBox lineCurrentValueTextBox;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Label ringToneLevelDBLabel;
        private DevExpress.XtraEditors.SpinEdit ringToneLevelSpinEdit;
        private System.Windows.Forms.Label ringToneLevelLabel;
        private System.Windows.Forms.Label callerIDWillNotWorkLabel;
    }
}
