namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class VoicePromptConfigPanel
    {
        private System.ComponentModel.IContainer components;
        private Teltetia.Gui.Base.PropertyTabPage voicePromptTabPage1;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton1;
        private Teltetia.Gui.Base.PropertyTabPage voicePromptTabPage2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabPage voicePromptTabPage3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabPage voicePromptTabPage4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private VoicePromptLinePanel voicePromptLinePanel1;
        private VoicePromptLinePanel voicePromptLinePanel2;
        private VoicePromptLinePanel voicePromptLinePanel3;
        private VoicePromptLinePanel voicePromptLinePanel4;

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
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voicePromptTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voicePromptLinePanel1 = new VoicePromptLinePanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voicePromptTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voicePromptLinePanel2 = new VoicePromptLinePanel();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voicePromptTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voicePromptLinePanel3 = new VoicePromptLinePanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voicePromptTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voicePromptLinePanel4 = new VoicePromptLinePanel();
            this.voicePromptTabPage1.SuspendLayout();
            this.voicePromptTabPage2.SuspendLayout();
            this.voicePromptTabPage3.SuspendLayout();
            this.voicePromptTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyTabControl
            // 
            this.propertyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.voicePromptTabPage1,
            this.voicePromptTabPage2,
            this.voicePromptTabPage3,
            this.voicePromptTabPage4});
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton1.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton1.Checked = true;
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
            this.propertyTabButton1.TabStop = true;
            this.propertyTabButton1.Text = "IdLine1";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            // 
            // voicePromptTabPage1
            // 
            this.voicePromptTabPage1.Controls.Add(this.voicePromptLinePanel1);
            this.voicePromptTabPage1.Name = "voicePromptTabPage1";
            this.voicePromptTabPage1.NavFlatButton = this.propertyTabButton1;
            this.voicePromptTabPage1.NavIconId = null;
            this.voicePromptTabPage1.NavTextId = "IdLine1";
            this.voicePromptTabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.voicePromptTabPage1.Size = new System.Drawing.Size(852, 429);
            // 
            // voicePromptLinePanel1
            // 
            this.voicePromptLinePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptLinePanel1.Location = new System.Drawing.Point(4, 4);
            this.voicePromptLinePanel1.Name = "voicePromptLinePanel1";
            this.voicePromptLinePanel1.Size = new System.Drawing.Size(844, 421);
            this.voicePromptLinePanel1.TabIndex = 0;
            // 
            // propertyTabButton2
            // 
            this.propertyTabButton2.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton2.BackColor = System.Drawing.Color.Transparent;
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
            this.propertyTabButton2.Text = "IdLine2";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // voicePromptTabPage2
            // 
            this.voicePromptTabPage2.Controls.Add(this.voicePromptLinePanel2);
            this.voicePromptTabPage2.Name = "voicePromptTabPage2";
            this.voicePromptTabPage2.NavFlatButton = this.propertyTabButton2;
            this.voicePromptTabPage2.NavIconId = null;
            this.voicePromptTabPage2.NavTextId = "IdLine2";
            this.voicePromptTabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.voicePromptTabPage2.Size = new System.Drawing.Size(852, 429);
            // 
            // voicePromptLinePanel2
            // 
            this.voicePromptLinePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptLinePanel2.Location = new System.Drawing.Point(4, 4);
            this.voicePromptLinePanel2.Name = "voicePromptLinePanel2";
            this.voicePromptLinePanel2.Size = new System.Drawing.Size(844, 421);
            this.voicePromptLinePanel2.TabIndex = 0;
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
            // voicePromptTabPage3
            // 
            this.voicePromptTabPage3.Controls.Add(this.voicePromptLinePanel3);
            this.voicePromptTabPage3.Name = "voicePromptTabPage3";
            this.voicePromptTabPage3.NavFlatButton = this.propertyTabButton3;
            this.voicePromptTabPage3.NavIconId = null;
            this.voicePromptTabPage3.NavTextId = "IdLine3";
            this.voicePromptTabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.voicePromptTabPage3.Size = new System.Drawing.Size(852, 429);
            // 
            // voicePromptLinePanel3
            // 
            this.voicePromptLinePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptLinePanel3.Location = new System.Drawing.Point(4, 4);
            this.voicePromptLinePanel3.Name = "voicePromptLinePanel3";
            this.voicePromptLinePanel3.Size = new System.Drawing.Size(844, 421);
            this.voicePromptLinePanel3.TabIndex = 0;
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
            // voicePromptTabPage4
            // 
            this.voicePromptTabPage4.Controls.Add(this.voicePromptLinePanel4);
            this.voicePromptTabPage4.Name = "voicePromptTabPage4";
            this.voicePromptTabPage4.NavFlatButton = this.propertyTabButton4;
            this.voicePromptTabPage4.NavIconId = null;
            this.voicePromptTabPage4.NavTextId = "IdLine4";
            this.voicePromptTabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.voicePromptTabPage4.Size = new System.Drawing.Size(852, 429);
            // 
            // voicePromptLinePanel4
            // 
            this.voicePromptLinePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voicePromptLinePanel4.Location = new System.Drawing.Point(4, 4);
            this.voicePromptLinePanel4.Name = "voicePromptLinePanel4";
            this.voicePromptLinePanel4.Size = new System.Drawing.Size(844, 421);
            this.voicePromptLinePanel4.TabIndex = 0;
            // 
            // VoicePromptConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "VoicePromptConfigPanel";
            this.voicePromptTabPage1.ResumeLayout(false);
            this.voicePromptTabPage2.ResumeLayout(false);
            this.voicePromptTabPage3.ResumeLayout(false);
            this.voicePromptTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
