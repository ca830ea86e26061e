/*
 * Edits a preamble configuration as four tabbed lines, each a PreambleLinePanel docked in its own
 * tab page with a flat navigation button. The constructor builds the designer controls, then
 * registers the line panels and tab pages in the same order in the inherited entityPanels and
 * entityTabPages lists, so a panel and its page share an index. LayoutControl runs the inherited
 * layout first and then picks one icon for all four tabs from the device type.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Drawing;
    using System.Windows.Forms;
    using Teltetia.Devices;
    using Teltetia.Gui.Base;
    using Teltetia.Gui.Config;
    using Teltetia.Resource;
    using Teltetia.Gui.Services;

    /// <summary>
    /// Represents a user control to present and edit a <see cref="PreambleConfig"/>.
    /// </summary>
    public class PreambleConfigPanel : BaseTelcoDeviceConfigPanel
    {
        /// <summary>
        /// Specifies the <see cref="IContainer"/> of used components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Page n, button n and line panel n belong together: each page links to its button through
        /// NavFlatButton and hosts its line panel.
        /// </summary>
        private PropertyTabPage preambleTabPage1;
        private PropertyTabButton propertyTabButton1;
        private PreambleLinePanel preambleLinePanel1;
        private PropertyTabPage preambleTabPage2;
        private PropertyTabButton propertyTabButton2;
        private PropertyTabPage preambleTabPage3;
        private PropertyTabButton propertyTabButton3;
        private PropertyTabPage preambleTabPage4;
        private PropertyTabButton propertyTabButton4;
        private PreambleLinePanel preambleLinePanel2;
        private PreambleLinePanel preambleLinePanel3;
        private PreambleLinePanel preambleLinePanel4;

        /// <summary>
        /// The line panels and tab pages are added in the same order, so index n in entityPanels
        /// matches index n in entityTabPages. Four lines are the fixed maximum.
        /// </summary>
        public PreambleConfigPanel()
        {
            // This must run before the Add calls below, because it creates the panels and pages;
            // otherwise null entries would be registered.
            InitializeComponent();

            // Add order sets each line's index, so swapping two Add calls would pair a panel with
            // another line's tab page.
            this.entityPanels.Add(this.preambleLinePanel1);
            this.entityPanels.Add(this.preambleLinePanel2);
            this.entityPanels.Add(this.preambleLinePanel3);
            this.entityPanels.Add(this.preambleLinePanel4);

            this.entityTabPages.Add(this.preambleTabPage1);
            this.entityTabPages.Add(this.preambleTabPage2);
            this.entityTabPages.Add(this.preambleTabPage3);
            this.entityTabPages.Add(this.preambleTabPage4);

            // Add DuplicateConfig Button.
            this.duplicateConfigLabel.Text = Resources.IdDuplicatePreambleSettings;

            // Turn on the audio length label.
            this.audioLengthLabel.Visible = true;
        }

        public override void LayoutControl()
        {
            // The icon choice below reads the inherited deviceType field, so it must hold the
            // current device type before this method runs.
            base.LayoutControl();

            // Only VoipLine gets the VoIP icon. Every other device type falls back to the phone
            // line icon.
            if (this.deviceType == DeviceType.VoIP1)
            {
                // The same file is requested for each page, so all four tabs show one icon, for
                // example four VoIP icons for VoIP1.
                this.preambleTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.preambleTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.preambleTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
                this.preambleTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Voip_Line.png");
            }
            else
            {
                this.preambleTabPage1.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.preambleTabPage2.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.preambleTabPage3.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
                this.preambleTabPage4.NavIconId = ImageService.GetBitmap24x24("Single_Phone_Line.png");
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            // The base call disposes the child controls, including the four line panels and their
            // tab pages.
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// InitializeComponent is required support for designer, to add components to container.
        /// This is called in the constructor of this control.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.preambleTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.preambleLinePanel1 = new Teltetia.Gui.Controls.DevicePanels.PreambleLinePanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.preambleTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.preambleTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.preambleTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
            this.preambleLinePanel2 = new Teltetia.Gui.Controls.DevicePanels.PreambleLinePanel();
            this.preambleLinePanel3 = new Teltetia.Gui.Controls.DevicePanels.PreambleLinePanel();
            this.preambleLinePanel4 = new Teltetia.Gui.Controls.DevicePanels.PreambleLinePanel();
            this.preambleTabPage1.SuspendLayout();
            this.preambleTabPage2.SuspendLayout();
            this.preambleTabPage3.SuspendLayout();
            this.preambleTabPage4.SuspendLayout();
            this.SuspendLayout();
            // 
            // propertyTabControl
            // 
            this.propertyTabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.preambleTabPage1,
            this.preambleTabPage2,
            this.preambleTabPage3,
            this.preambleTabPage4});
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
            // preambleTabPage1
            // 
            this.preambleTabPage1.Controls.Add(this.preambleLinePanel1);
            this.preambleTabPage1.Name = "preambleTabPage1";
            this.preambleTabPage1.NavFlatButton = this.propertyTabButton1;
            this.preambleTabPage1.NavIconId = null;
            this.preambleTabPage1.NavTextId = "IdLine1";
            this.preambleTabPage1.Padding = new System.Windows.Forms.Padding(4);
            this.preambleTabPage1.Size = new System.Drawing.Size(852, 429);
            // 
            // preambleLinePanel1
            // 
            this.preambleLinePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleLinePanel1.Location = new System.Drawing.Point(4, 4);
            this.preambleLinePanel1.Name = "preambleLinePanel1";
            this.preambleLinePanel1.Size = new System.Drawing.Size(844, 421);
            this.preambleLinePanel1.TabIndex = 0;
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
            // preambleTabPage2
            // 
            this.preambleTabPage2.Controls.Add(this.preambleLinePanel2);
            this.preambleTabPage2.Name = "preambleTabPage2";
            this.preambleTabPage2.NavFlatButton = this.propertyTabButton2;
            this.preambleTabPage2.NavIconId = null;
            this.preambleTabPage2.NavTextId = "IdLine2";
            this.preambleTabPage2.Padding = new System.Windows.Forms.Padding(4);
            this.preambleTabPage2.Size = new System.Drawing.Size(852, 429);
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
            // preambleTabPage3
            // 
            this.preambleTabPage3.Controls.Add(this.preambleLinePanel3);
            this.preambleTabPage3.Name = "preambleTabPage3";
            this.preambleTabPage3.NavFlatButton = this.propertyTabButton3;
            this.preambleTabPage3.NavIconId = null;
            this.preambleTabPage3.NavTextId = "IdLine3";
            this.preambleTabPage3.Padding = new System.Windows.Forms.Padding(4);
            this.preambleTabPage3.Size = new System.Drawing.Size(852, 429);
            // 
            // propertyTabButton4
            // 
            this.propertyTabButton4.Appearance = System.Windows.Forms.Appearance.Button;
            this.propertyTabButton4.BackColor = System.Drawing.Color.Transparent;
            this.propertyTabButton4.Checked = true;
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
            this.propertyTabButton4.TabStop = true;
            this.propertyTabButton4.Text = "New Page";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            // 
            // preambleTabPage4
            // 
            this.preambleTabPage4.Controls.Add(this.preambleLinePanel4);
            this.preambleTabPage4.Name = "preambleTabPage4";
            this.preambleTabPage4.NavFlatButton = this.propertyTabButton4;
            this.preambleTabPage4.NavIconId = null;
            this.preambleTabPage4.NavTextId = "IdLine4";
            this.preambleTabPage4.Padding = new System.Windows.Forms.Padding(4);
            this.preambleTabPage4.Size = new System.Drawing.Size(852, 429);
            // 
            // preambleLinePanel2
            // 
            this.preambleLinePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleLinePanel2.Location = new System.Drawing.Point(4, 4);
            this.preambleLinePanel2.Name = "preambleLinePanel2";
            this.preambleLinePanel2.Size = new System.Drawing.Size(844, 421);
            this.preambleLinePanel2.TabIndex = 0;
            // 
            // preambleLinePanel3
            // 
            this.preambleLinePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleLinePanel3.Location = new System.Drawing.Point(4, 4);
            this.preambleLinePanel3.Name = "preambleLinePanel3";
            this.preambleLinePanel3.Size = new System.Drawing.Size(844, 421);
            this.preambleLinePanel3.TabIndex = 0;
            // 
            // preambleLinePanel4
            // 
            this.preambleLinePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preambleLinePanel4.Location = new System.Drawing.Point(4, 4);
            this.preambleLinePanel4.Name = "preambleLinePanel4";
            this.preambleLinePanel4.Size = new System.Drawing.Size(844, 421);
            this.preambleLinePanel4.TabIndex = 0;
            // 
            // PreambleConfigPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Name = "PreambleConfigPanel";
            this.preambleTabPage1.ResumeLayout(false);
            this.preambleTabPage2.ResumeLayout(false);
            this.preambleTabPage3.ResumeLayout(false);
            this.preambleTabPage4.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
