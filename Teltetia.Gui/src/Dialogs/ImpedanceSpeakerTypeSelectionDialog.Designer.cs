namespace Teltetia.Gui.Dialogs
{
    partial class ImpedanceSpeakerTypeSelectionDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ImpedanceSpeakerTypeSelectionDialog));
            this.speakerTypeLabel = new System.Windows.Forms.Label();
            this.speakerTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.dialogButtons = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // speakerTypeLabel
            // 
            this.speakerTypeLabel.AutoSize = true;
            this.speakerTypeLabel.Location = new System.Drawing.Point(12, 37);
            this.speakerTypeLabel.Name = "speakerTypeLabel";
            this.speakerTypeLabel.Size = new System.Drawing.Size(80, 13);
            this.speakerTypeLabel.TabIndex = 11;
            this.speakerTypeLabel.Text = "IdSpeakerType";
            // 
            // speakerTypeComboBox
            // 
            this.speakerTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.speakerTypeComboBox.FormattingEnabled = true;
            this.speakerTypeComboBox.Location = new System.Drawing.Point(123, 34);
            this.speakerTypeComboBox.Name = "speakerTypeComboBox";
            this.speakerTypeComboBox.Size = new System.Drawing.Size(200, 21);
            this.speakerTypeComboBox.TabIndex = 12;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 9);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(311, 13);
            this.label1.TabIndex = 13;
            this.label1.Text = "IdPleaseSelectTheTypeOfSpeakerToUseInAutoCharacterisation";
            // 
            // dialogButtons
            // 
            this.dialogButtons.ButtonWidth = 75;
            this.dialogButtons.DialogController = true;
            this.dialogButtons.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons.Location = new System.Drawing.Point(0, 72);
            this.dialogButtons.Name = "dialogButtons";
            this.dialogButtons.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons.Size = new System.Drawing.Size(335, 37);
            this.dialogButtons.TabIndex = 14;
            this.dialogButtons.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok;
            // 
            // ImpedanceSpeakerTypeSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(335, 109);
            this.ControlBox = false;
            this.Controls.Add(this.dialogButtons);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.speakerTypeLabel);
            this.Controls.Add(this.speakerTypeComboBox);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "ImpedanceSpeakerTypeSelectionDialog";
            this.ShowInTaskbar = false;
            this.Text = "IdImpedanceSpeakerTypeSelection";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label speakerTypeLabel;
        private System.Windows.Forms.ComboBox speakerTypeComboBox;
        private System.Windows.Forms.Label label1;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons;
    }
}
