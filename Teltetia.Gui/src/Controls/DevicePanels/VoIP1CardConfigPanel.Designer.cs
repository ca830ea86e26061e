namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class VoIP1CardConfigPanel
    {
        /// <summary>Required designer variable.</summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>Clean up any resources being used.</summary>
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

        private void InitializeComponent()
        {
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipCardTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipCardPanel1 = new VoIP1CardPanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.voipCardTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.voipCardPanel2 = new VoIP1CardPanel();
            ((System.Windows.Forms.Control)(this.voipCardTabPage1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.voipCardTabPage2)).SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyTabControl
            // 
            this.propertyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.voipCardTabPage1,
            this.voipCardTabPage2});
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
            this.propertyTabButton1.Text = "IdCard1";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            // 
            // voipCardTabPage1
            // 
            ((System.Windows.Forms.Control)(this.voipCardTabPage1)).Controls.Add(this.voipCardPanel1);
            ((System.Windows.Forms.Control)(this.voipCardTabPage1)).Name = "voipCardTabPage1";
            this.voipCardTabPage1.NavFlatButton = this.propertyTabButton1;
            this.voipCardTabPage1.NavIconId = null;
            this.voipCardTabPage1.NavTextId = "IdCard1";
            ((System.Windows.Forms.Control)(this.voipCardTabPage1)).Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipCardTabPage1.Size = new System.Drawing.Size(852, 429);
            // 
            // voipCardPanel1
            // 
            this.voipCardPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipCardPanel1.Location = new System.Drawing.Point(8, 4);
            this.voipCardPanel1.Name = "voipCardPanel1";
            this.voipCardPanel1.Size = new System.Drawing.Size(836, 417);
            this.voipCardPanel1.TabIndex = 0;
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
            this.propertyTabButton2.Text = "IdCard2";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            // 
            // voipCardTabPage2
            // 
            ((System.Windows.Forms.Control)(this.voipCardTabPage2)).Controls.Add(this.voipCardPanel2);
            ((System.Windows.Forms.Control)(this.voipCardTabPage2)).Name = "voipCardTabPage2";
            this.voipCardTabPage2.NavFlatButton = this.propertyTabButton2;
            this.voipCardTabPage2.NavIconId = null;
            this.voipCardTabPage2.NavTextId = "IdCard2";
            ((System.Windows.Forms.Control)(this.voipCardTabPage2)).Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.voipCardTabPage2.Size = new System.Drawing.Size(852, 429);
            // 
            // voipCardPanel2
            // 
            this.voipCardPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voipCardPanel2.Location = new System.Drawing.Point(8, 4);
            this.voipCardPanel2.Name = "voipCardPanel2";
            this.voipCardPanel2.Size = new System.Drawing.Size(836, 417);
            this.voipCardPanel2.TabIndex = 2;
            // 
            // VoIP1CardConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "VoIP1CardConfigPanel";
            ((System.Windows.Forms.Control)(this.voipCardTabPage1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.voipCardTabPage2)).ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Teltetia.Gui.Base.PropertyTabPage voipCardTabPage1;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton1;
        private Teltetia.Gui.Base.PropertyTabPage voipCardTabPage2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private VoIP1CardPanel voipCardPanel1;
        private VoIP1CardPanel voipCardPanel2;
    }
}
