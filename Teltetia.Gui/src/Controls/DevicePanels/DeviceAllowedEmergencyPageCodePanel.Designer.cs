namespace Teltetia.Gui.Controls.DevicePanels {
    partial class DeviceAllowedEmergencyPageCodePanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing ) {
            if ( disposing && ( components != null ) ) {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent() {
            this.groupBox = new System.Windows.Forms.GroupBox();
            this.uxpDeviceCategorisedEmergencyPageCodes = new DeviceCategoryEmergencyPageCodes();
            this.groupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // groupBox
            // 
            this.groupBox.Controls.Add( this.uxpDeviceCategorisedEmergencyPageCodes );
            this.groupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupBox.Location = new System.Drawing.Point( 0, 0 );
            this.groupBox.Name = "groupBox";
            this.groupBox.Size = new System.Drawing.Size( 256, 244 );
            this.groupBox.TabIndex = 0;
            this.groupBox.TabStop = false;
            this.groupBox.Text = "IdAllowedEmergencyPageCodes";
            // 
            // uxpDeviceCategorisedEmergencyPageCodes
            // 
            this.uxpDeviceCategorisedEmergencyPageCodes.Anchor = ( (System.Windows.Forms.AnchorStyles)( ( ( ( System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom )
                        | System.Windows.Forms.AnchorStyles.Left )
                        | System.Windows.Forms.AnchorStyles.Right ) ) );
            this.uxpDeviceCategorisedEmergencyPageCodes.Location = new System.Drawing.Point( 4, 17 );
            this.uxpDeviceCategorisedEmergencyPageCodes.Name = "uxpDeviceCategorisedEmergencyPageCodes";
            this.uxpDeviceCategorisedEmergencyPageCodes.Size = new System.Drawing.Size( 248, 221 );
            this.uxpDeviceCategorisedEmergencyPageCodes.TabIndex = 0;
            this.uxpDeviceCategorisedEmergencyPageCodes.AfterModified += new System.EventHandler( this.deviceCategoryPageCodes1_AfterModified );
            // 
            // DeviceAllowedEmergencyPageCodePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.groupBox );
            this.Name = "DeviceAllowedEmergencyPageCodePanel";
            this.Size = new System.Drawing.Size( 256, 244 );
            this.groupBox.ResumeLayout( false );
            this.ResumeLayout( false );

        }

        #endregion

        private System.Windows.Forms.GroupBox groupBox;
        private DeviceCategoryEmergencyPageCodes uxpDeviceCategorisedEmergencyPageCodes;
    }
}
