namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class VoIP1LineConfigPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private Teltetia.Gui.Base.PropertyTabPage voipLineTabPage1;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton1;
        private Teltetia.Gui.Base.PropertyTabPage voipLineTabPage2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabPage voipLineTabPage3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabPage voipLineTabPage4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel voipLinePanel1;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel voipLinePanel2;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel voipLinePanel3;
        private Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel voipLinePanel4;

        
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
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipLineTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipLinePanel1 = new Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipLineTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipLinePanel2 = new Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipLineTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipLinePanel3 = new Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipLineTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipLinePanel4 = new Teltetia.Gui.Controls.DevicePanels.VoIP1LinePanel();
            this.voipLineTabPage1.SuspendLayout();
            this.voipLineTabPage2.SuspendLayout();
            this.voipLineTabPage3.SuspendLayout();
            this.voipLineTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyTabControl
            // 
            this.propertyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.voipLineTabPage1,
            this.voipLineTabPage2,
            this.voipLineTabPage3,
            this.voipLineTabPage4});
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton1.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton1.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton1.Location = new System.Drawing.Point(2, 2);
            this.propertyTabButton1.Name = "propertyTabButton1";
            this.propertyTabButton1.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton1.TabIndex = 0;
            this.propertyTabButton1.Text = "IdLine1";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            // 
            // voipLineTabPage1
            // 
            this.voipLineTabPage1.Controls.Add(this.voipLinePanel1);
            this.voipLineTabPage1.Name = "voipLineTabPage1";
            this.voipLineTabPage1.NavFlatButton = this.propertyTabButton1;
            this.voipLineTabPage1.NavIconId = null;
            this.voipLineTabPage1.NavTextId = "IdLine1";
            this.voipLineTabPage1.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipLineTabPage1.Size = new System.Drawing.Size(852, 429);
            // 
            // voipLinePanel1
            // 
            this.voipLinePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipLinePanel1.Location = new System.Drawing.Point(8, 4);
            this.voipLinePanel1.Name = "voipLinePanel1";
            this.voipLinePanel1.Size = new System.Drawing.Size(836, 417);
            this.voipLinePanel1.TabIndex = 0;
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton2.Checked = true;
            this.propertyTabButton2.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton2.FlatAppearance.BorderSize = 0;
            this.propertyTabButton2.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton2.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton2.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton2.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton2.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton2.Location = new System.Drawing.Point(74, 2);
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdLine2";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // voipLineTabPage2
            // 
            this.voipLineTabPage2.Controls.Add(this.voipLinePanel2);
            this.voipLineTabPage2.Name = "voipLineTabPage2";
            this.voipLineTabPage2.NavFlatButton = this.propertyTabButton2;
            this.voipLineTabPage2.NavIconId = null;
            this.voipLineTabPage2.NavTextId = "IdLine2";
            this.voipLineTabPage2.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipLineTabPage2.Size = new System.Drawing.Size(852, 429);
            // 
            // voipLinePanel2
            // 
            this.voipLinePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipLinePanel2.Location = new System.Drawing.Point(8, 4);
            this.voipLinePanel2.Name = "voipLinePanel2";
            this.voipLinePanel2.Size = new System.Drawing.Size(836, 417);
            this.voipLinePanel2.TabIndex = 0;
            // 
            // propertyTabButton3
            // 
            this.propertyTabButton3.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton3.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton3.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton3.FlatAppearance.BorderSize = 0;
            this.propertyTabButton3.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton3.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton3.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton3.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton3.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton3.Location = new System.Drawing.Point(146, 2);
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton3.TabIndex = 2;
            this.propertyTabButton3.Text = "IdLine3";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            // 
            // voipLineTabPage3
            // 
            this.voipLineTabPage3.Controls.Add(this.voipLinePanel3);
            this.voipLineTabPage3.Name = "voipLineTabPage3";
            this.voipLineTabPage3.NavFlatButton = this.propertyTabButton3;
            this.voipLineTabPage3.NavIconId = null;
            this.voipLineTabPage3.NavTextId = "IdLine3";
            this.voipLineTabPage3.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipLineTabPage3.Size = new System.Drawing.Size(852, 429);
            // 
            // voipLinePanel3
            // 
            this.voipLinePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipLinePanel3.Location = new System.Drawing.Point(8, 4);
            this.voipLinePanel3.Name = "voipLinePanel3";
            this.voipLinePanel3.Size = new System.Drawing.Size(836, 417);
            this.voipLinePanel3.TabIndex = 0;
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton4.FlatAppearance.BorderSize = 0;
            this.propertyTabButton4.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton4.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton4.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            this.propertyTabButton4.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.propertyTabButton4.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabButton4.Location = new System.Drawing.Point(218, 2);
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size(70, 60);
            this.propertyTabButton4.TabIndex = 3;
            this.propertyTabButton4.Text = "IdLine4";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // voipLineTabPage4
            // 
            this.voipLineTabPage4.Controls.Add(this.voipLinePanel4);
            this.voipLineTabPage4.Name = "voipLineTabPage4";
            this.voipLineTabPage4.NavFlatButton = this.propertyTabButton4;
            this.voipLineTabPage4.NavIconId = null;
            this.voipLineTabPage4.NavTextId = "IdLine4";
            this.voipLineTabPage4.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipLineTabPage4.Size = new System.Drawing.Size(852, 429);
            // 
            // voipLinePanel4
            // 
            this.voipLinePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipLinePanel4.Location = new System.Drawing.Point(8, 4);
            this.voipLinePanel4.Name = "voipLinePanel4";
            this.voipLinePanel4.Size = new System.Drawing.Size(836, 417);
            this.voipLinePanel4.TabIndex = 0;
            // 
            // VoIP1LineConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "VoIP1LineConfigPanel";
            this.voipLineTabPage1.ResumeLayout(false);
            this.voipLineTabPage2.ResumeLayout(false);
            this.voipLineTabPage3.ResumeLayout(false);
            this.voipLineTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
