namespace Teltetia.Gui.Controls.DevicePanels
{
    partial class CallActionConfigPanel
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
            this.callActionTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.callActionLinePanel1 = new CallActionLinePanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.callActionTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.callActionLinePanel2 = new CallActionLinePanel();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.callActionTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
            this.callActionLinePanel3 = new CallActionLinePanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.callActionTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
            this.callActionLinePanel4 = new CallActionLinePanel();
            ((System.Windows.Forms.Control)(this.callActionTabPage1)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.callActionTabPage2)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.callActionTabPage3)).SuspendLayout();
            ((System.Windows.Forms.Control)(this.callActionTabPage4)).SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyTabControl
            // 
            this.propertyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.callActionTabPage1,
            this.callActionTabPage2,
            this.callActionTabPage3,
            this.callActionTabPage4});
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
            // callActionTabPage1
            // 
            ((System.Windows.Forms.Control)(this.callActionTabPage1)).Controls.Add(this.callActionLinePanel1);
            ((System.Windows.Forms.Control)(this.callActionTabPage1)).Name = "callActionTabPage1";
            this.callActionTabPage1.NavFlatButton = this.propertyTabButton1;
            this.callActionTabPage1.NavIconId = null;
            this.callActionTabPage1.NavTextId = "IdLine1";
            ((System.Windows.Forms.Control)(this.callActionTabPage1)).Padding = new System.Windows.Forms.Padding(4);
            this.callActionTabPage1.Size = new System.Drawing.Size(852, 429);
            // 
            // callActionLinePanel1
            // 
            this.callActionLinePanel1.ControlInputs = null;
            this.callActionLinePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionLinePanel1.Location = new System.Drawing.Point(4, 4);
            this.callActionLinePanel1.Name = "callActionLinePanel1";
            this.callActionLinePanel1.Size = new System.Drawing.Size(844, 421);
            this.callActionLinePanel1.TabIndex = 0;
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
            // callActionTabPage2
            // 
            ((System.Windows.Forms.Control)(this.callActionTabPage2)).Controls.Add(this.callActionLinePanel2);
            ((System.Windows.Forms.Control)(this.callActionTabPage2)).Name = "callActionTabPage2";
            this.callActionTabPage2.NavFlatButton = this.propertyTabButton2;
            this.callActionTabPage2.NavIconId = null;
            this.callActionTabPage2.NavTextId = "IdLine2";
            ((System.Windows.Forms.Control)(this.callActionTabPage2)).Padding = new System.Windows.Forms.Padding(4);
            this.callActionTabPage2.Size = new System.Drawing.Size(852, 429);
            // 
            // callActionLinePanel2
            // 
            this.callActionLinePanel2.ControlInputs = null;
            this.callActionLinePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionLinePanel2.Location = new System.Drawing.Point(4, 4);
            this.callActionLinePanel2.Name = "callActionLinePanel2";
            this.callActionLinePanel2.Size = new System.Drawing.Size(844, 421);
            this.callActionLinePanel2.TabIndex = 0;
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
            // callActionTabPage3
            // 
            ((System.Windows.Forms.Control)(this.callActionTabPage3)).Controls.Add(this.callActionLinePanel3);
            ((System.Windows.Forms.Control)(this.callActionTabPage3)).Name = "callActionTabPage3";
            this.callActionTabPage3.NavFlatButton = this.propertyTabButton3;
            this.callActionTabPage3.NavIconId = null;
            this.callActionTabPage3.NavTextId = "IdLine3";
            ((System.Windows.Forms.Control)(this.callActionTabPage3)).Padding = new System.Windows.Forms.Padding(4);
            this.callActionTabPage3.Size = new System.Drawing.Size(852, 429);
            // 
            // callActionLinePanel3
            // 
            this.callActionLinePanel3.ControlInputs = null;
            this.callActionLinePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionLinePanel3.Location = new System.Drawing.Point(4, 4);
            this.callActionLinePanel3.Name = "callActionLinePanel3";
            this.callActionLinePanel3.Size = new System.Drawing.Size(844, 421);
            this.callActionLinePanel3.TabIndex = 0;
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
            // callActionTabPage4
            // 
            ((System.Windows.Forms.Control)(this.callActionTabPage4)).Controls.Add(this.callActionLinePanel4);
            ((System.Windows.Forms.Control)(this.callActionTabPage4)).Name = "callActionTabPage4";
            this.callActionTabPage4.NavFlatButton = this.propertyTabButton4;
            this.callActionTabPage4.NavIconId = null;
            this.callActionTabPage4.NavTextId = "IdLine4";
            ((System.Windows.Forms.Control)(this.callActionTabPage4)).Padding = new System.Windows.Forms.Padding(4);
            this.callActionTabPage4.Size = new System.Drawing.Size(852, 429);
            // 
            // callActionLinePanel4
            // 
            this.callActionLinePanel4.ControlInputs = null;
            this.callActionLinePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.callActionLinePanel4.Location = new System.Drawing.Point(4, 4);
            this.callActionLinePanel4.Name = "callActionLinePanel4";
            this.callActionLinePanel4.Size = new System.Drawing.Size(844, 421);
            this.callActionLinePanel4.TabIndex = 0;
            // 
            // CallActionConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "CallActionConfigPanel";
            ((System.Windows.Forms.Control)(this.callActionTabPage1)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.callActionTabPage2)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.callActionTabPage3)).ResumeLayout(false);
            ((System.Windows.Forms.Control)(this.callActionTabPage4)).ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private Teltetia.Gui.Base.PropertyTabPage callActionTabPage1;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton1;
        private Teltetia.Gui.Base.PropertyTabPage callActionTabPage2;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton2;
        private Teltetia.Gui.Base.PropertyTabPage callActionTabPage3;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton3;
        private Teltetia.Gui.Base.PropertyTabPage callActionTabPage4;
        private Teltetia.Gui.Base.PropertyTabButton propertyTabButton4;
        private CallActionLinePanel callActionLinePanel4;
        private CallActionLinePanel callActionLinePanel3;
        private CallActionLinePanel callActionLinePanel1;
        private CallActionLinePanel callActionLinePanel2;
    }
}
