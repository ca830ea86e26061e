namespace Teltetia.Gui.Controls
{
    partial class SpecifyELDManuallyDialog
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Windows Form Designer generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.locationTextBox = new DevExpress.XtraEditors.TextEdit();
            this.dialogButtons1 = new DialogButtons();
            this.macAddressTextBox = new DevExpress.XtraEditors.TextEdit();
            ((System.ComponentModel.ISupportInitialize)(this.macAddressTextBox.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 22);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(77, 13);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdMACAddress";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 50);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(57, 13);
            this.label2.TabIndex = 2;
            this.label2.Text = "IdLocation";
            // 
            // locationTextBox
            // 
            this.locationTextBox.Location = new System.Drawing.Point(109, 47);
            this.locationTextBox.Name = "locationTextBox";
            this.locationTextBox.Size = new System.Drawing.Size(291, 20);
            this.locationTextBox.TabIndex = 3;
            this.locationTextBox.Text = "IdUnknown";
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 76);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(409, 37);
            this.dialogButtons1.TabIndex = 4;
            this.dialogButtons1.VisibleButtons = StandardButtons.Ok | StandardButtons.Cancel;
            // 
            // macAddressTextBox
            // 
            this.macAddressTextBox.Location = new System.Drawing.Point(109, 19);
            this.macAddressTextBox.Name = "macAddressTextBox";
            this.macAddressTextBox.Properties.Mask.EditMask = "[0-9A-F][0-9A-F]:[0-9A-F][0-9A-F]:[0-9A-F][0-9A-F]:[0-9A-F][0-9A-F]:[0-9A-F][0-9A-F" +
                "]:[0-9A-F][0-9A-F]";
            this.macAddressTextBox.Properties.Mask.MaskType = DevExpress.XtraEditors.Mask.MaskType.RegEx;
            this.macAddressTextBox.Properties.Mask.ShowPlaceHolders = false;
            this.macAddressTextBox.Properties.NullText = "00:00:00:00:00:00";
            this.macAddressTextBox.Size = new System.Drawing.Size(155, 20);
            this.macAddressTextBox.TabIndex = 1;
            // 
            // SpecifyELDManuallyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(409, 113);
            this.Controls.Add(this.macAddressTextBox);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.locationTextBox);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "SpecifyELDManuallyDialog";
            this.Text = "IdSpecifyELDManually";
            ((System.ComponentModel.ISupportInitialize)(this.macAddressTextBox.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private DevExpress.XtraEditors.TextEdit locationTextBox;
        private DialogButtons dialogButtons1;
        private DevExpress.XtraEditors.TextEdit macAddressTextBox;
    }
}
