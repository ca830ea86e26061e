namespace Teltetia.MS1.DeviceMaintenance
{
    partial class NetworkInterfaceSelectionDialog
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
            this.networkInterfaceLabel = new System.Windows.Forms.Label();
            this.comboBox = new System.Windows.Forms.ComboBox();
            this.dialogButtons1 = new Teltetia.Gui.Controls.DialogButtons();
            this.SuspendLayout();
            // 
            // networkInterfaceLabel
            // 
            this.networkInterfaceLabel.AutoSize = true;
            this.networkInterfaceLabel.Location = new System.Drawing.Point(8, 12);
            this.networkInterfaceLabel.Name = "networkInterfaceLabel";
            this.networkInterfaceLabel.Size = new System.Drawing.Size(98, 13);
            this.networkInterfaceLabel.TabIndex = 0;
            this.networkInterfaceLabel.Text = "IdNetworkInterface";
            // 
            // comboBox
            // 
            this.comboBox.DisplayMember = "Name";
            this.comboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox.FormattingEnabled = true;
            this.comboBox.Location = new System.Drawing.Point(112, 8);
            this.comboBox.Name = "comboBox";
            this.comboBox.Size = new System.Drawing.Size(378, 21);
            this.comboBox.TabIndex = 1;
            // 
            // dialogButtons1
            // 
            this.dialogButtons1.ButtonWidth = 75;
            this.dialogButtons1.DialogController = true;
            this.dialogButtons1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.dialogButtons1.Location = new System.Drawing.Point(0, 33);
            this.dialogButtons1.Name = "dialogButtons1";
            this.dialogButtons1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.dialogButtons1.Size = new System.Drawing.Size(502, 37);
            this.dialogButtons1.TabIndex = 2;
            this.dialogButtons1.VisibleButtons = Teltetia.Gui.Controls.StandardButtons.Ok | Teltetia.Gui.Controls.StandardButtons.Cancel;
            // 
            // NetworkInterfaceSelectionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(502, 70);
            this.Controls.Add(this.dialogButtons1);
            this.Controls.Add(this.comboBox);
            this.Controls.Add(this.networkInterfaceLabel);
            this.DoubleBuffered = true;
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "NetworkInterfaceSelectionDialog";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "IdPleaseSpecifyTheNetworkInterfaceConnectedToTheCobraNetNetwork";
            this.Load += new System.EventHandler(this.OnFormLoaded);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.Label networkInterfaceLabel;
        private System.Windows.Forms.ComboBox comboBox;
        private Teltetia.Gui.Controls.DialogButtons dialogButtons1;
    }
}
