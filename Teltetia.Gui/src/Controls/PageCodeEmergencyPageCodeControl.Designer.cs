namespace Teltetia.Gui.Controls
{
    partial class PageCodeEmergencyPageCodeControl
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

        private void InitializeComponent()
        {
            this.pageCodeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.emergencyPageCodeComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
            this.pageCodeRadioButton = new System.Windows.Forms.RadioButton();
            this.emergencyPageCodeRadioButton = new System.Windows.Forms.RadioButton();
            this.noneRadioButton = new System.Windows.Forms.RadioButton();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyPageCodeComboBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // pageCodeComboBox
            // 
            this.pageCodeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pageCodeComboBox.Location = new System.Drawing.Point(146, 31);
            this.pageCodeComboBox.Name = "pageCodeComboBox";
            this.pageCodeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.pageCodeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.pageCodeComboBox.Size = new System.Drawing.Size(193, 20);
            this.pageCodeComboBox.TabIndex = 1;
            this.pageCodeComboBox.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // emergencyPageCodeComboBox
            // 
            this.emergencyPageCodeComboBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.emergencyPageCodeComboBox.Location = new System.Drawing.Point(146, 57);
            this.emergencyPageCodeComboBox.Name = "emergencyPageCodeComboBox";
            this.emergencyPageCodeComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.emergencyPageCodeComboBox.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.emergencyPageCodeComboBox.Size = new System.Drawing.Size(193, 20);
            this.emergencyPageCodeComboBox.TabIndex = 3;
            this.emergencyPageCodeComboBox.EditValueChanged += new System.EventHandler(this.OnEditValueChanged);
            // 
            // pageCodeRadioButton
            // 
            this.pageCodeRadioButton.AutoSize = true;
            this.pageCodeRadioButton.Checked = true;
            this.pageCodeRadioButton.Location = new System.Drawing.Point(11, 33);
            this.pageCodeRadioButton.Name = "pageCodeRadioButton";
            this.pageCodeRadioButton.Size = new System.Drawing.Size(84, 17);
            this.pageCodeRadioButton.TabIndex = 0;
            this.pageCodeRadioButton.TabStop = true;
            this.pageCodeRadioButton.Text = "IdPageCode";
            this.pageCodeRadioButton.UseVisualStyleBackColor = true;
            this.pageCodeRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // emergencyPageCodeRadioButton
            // 
            this.emergencyPageCodeRadioButton.AutoSize = true;
            this.emergencyPageCodeRadioButton.Location = new System.Drawing.Point(11, 59);
            this.emergencyPageCodeRadioButton.Name = "emergencyPageCodeRadioButton";
            this.emergencyPageCodeRadioButton.Size = new System.Drawing.Size(137, 17);
            this.emergencyPageCodeRadioButton.TabIndex = 2;
            this.emergencyPageCodeRadioButton.Text = "IdEmergencyPageCode";
            this.emergencyPageCodeRadioButton.UseVisualStyleBackColor = true;
            this.emergencyPageCodeRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // noneRadioButton
            // 
            this.noneRadioButton.AutoSize = true;
            this.noneRadioButton.Location = new System.Drawing.Point(11, 8);
            this.noneRadioButton.Name = "noneRadioButton";
            this.noneRadioButton.Size = new System.Drawing.Size(90, 17);
            this.noneRadioButton.TabIndex = 4;
            this.noneRadioButton.Text = "IdUnassigned";
            this.noneRadioButton.UseVisualStyleBackColor = true;
            this.noneRadioButton.CheckedChanged += new System.EventHandler(this.OnRadioButtonCheckedChanged);
            // 
            // PageCodeEmergencyPageCodeControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.noneRadioButton);
            this.Controls.Add(this.emergencyPageCodeRadioButton);
            this.Controls.Add(this.pageCodeRadioButton);
            this.Controls.Add(this.pageCodeComboBox);
            this.Controls.Add(this.emergencyPageCodeComboBox);
            this.Name = "PageCodeEmergencyPageCodeControl";
            this.Size = new System.Drawing.Size(358, 86);
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeComboBox.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.emergencyPageCodeComboBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private DevExpress.XtraEditors.ComboBoxEdit pageCodeComboBox;
        private DevExpress.XtraEditors.ComboBoxEdit emergencyPageCodeComboBox;
        private System.Windows.Forms.RadioButton pageCodeRadioButton;
        private System.Windows.Forms.RadioButton emergencyPageCodeRadioButton;
        private System.Windows.Forms.RadioButton noneRadioButton;
    }
}
