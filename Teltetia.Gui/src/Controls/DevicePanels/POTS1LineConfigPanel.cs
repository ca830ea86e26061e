/*
 * Shows four identical per-line settings panels, each on its own tab page with a navigation button
 * in a row along the top. The constructor adds the panels and the tab pages to the inherited
 * entityPanels and entityTabPages lists in matching order, so index n in either list means the
 * same line. ShowOrHideDisabledPanels uses that shared index to pick a tab page. LayoutControl
 * sets the tab icons after the base layout runs, and ShowAdvancedSettings passes one flag to all
 * four panels.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    public class POTS1LineConfigPanel : BaseTelcoDeviceConfigPanel
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Constructor.
        /// </summary>
        public POTS1LineConfigPanel()
        {
            InitializeComponent();

            // The order here must match the tab page order below, because both lists are read with
            // the same entity index, 0 through 3.
            entityPanels.Add( devicePOTSLinePanel1 );
            entityPanels.Add( devicePOTSLinePanel2 );
            entityPanels.Add( devicePOTSLinePanel3 );
            entityPanels.Add( devicePOTSLinePanel4 );

            entityTabPages.Add( potsLineTabPage1 );
            entityTabPages.Add( potsLineTabPage2 );
            entityTabPages.Add( potsLineTabPage3 );
            entityTabPages.Add( potsLineTabPage4 );

            // The duplicate-settings label gets line-specific resource text, and the audio length
            // label is hidden because it does not apply to this panel.
            duplicateConfigLabel.Text = Teltetia.Resource.Resources.IdDuplicatePOTSLineSettings;
            audioLengthLabel.Visible = false;
        }

        /// <summary>
        /// Recalculates the layout of the control and sets the nav bar icons of the line tabs.
        /// </summary>
        public override void LayoutControl()
        {
            base.LayoutControl();

            // The designer leaves NavIconId null, so the tab icons appear only after LayoutControl
            // has run. All four tabs use the same 24x24 bitmap.
            potsLineTabPage1.NavIconId = Gui.Services.ImageService.GetBitmap24x24( "Single_Phone_Line.png" );
            potsLineTabPage2.NavIconId = Gui.Services.ImageService.GetBitmap24x24( "Single_Phone_Line.png" );
            potsLineTabPage3.NavIconId = Gui.Services.ImageService.GetBitmap24x24( "Single_Phone_Line.png" );
            potsLineTabPage4.NavIconId = Gui.Services.ImageService.GetBitmap24x24( "Single_Phone_Line.png" );
        }

        /// <summary>
        /// Shows or hides advanced settings.
        /// </summary>
        /// <param name="enable">True to enable settings, false to disable.</param>
        public void ShowAdvancedSettings( bool enable )
        {
            devicePOTSLinePanel1.ShowAdvancedSettings( enable );
            devicePOTSLinePanel2.ShowAdvancedSettings( enable );
            devicePOTSLinePanel3.ShowAdvancedSettings( enable );
            devicePOTSLinePanel4.ShowAdvancedSettings( enable );
        }

        /// <summary>
        /// When an entity is disabled, hide or show the user interface element, and change
        /// padding accordingly. 
        /// </summary>
        /// <param name="entityIndex">Index of entity.</param>
        /// <param name="show">True to show controls that do not apply to disabled entities, False to hide.</param>
        public override void ShowOrHideDisabledPanels( int entityIndex, bool show )
        {
            base.ShowOrHideDisabledPanels( entityIndex, show );

            // entityIndex must be 0–3, since it indexes the four tab pages added in the
            // constructor. Shown controls get an even 4-pixel padding, and hidden ones get back
            // the designer's 8,4,8,8.
            entityTabPages[ entityIndex ].Padding = show ? new System.Windows.Forms.Padding( 4 ) :
                new System.Windows.Forms.Padding( 8, 4, 8, 8 );
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose( bool disposing )
        {
            // Owned components are released only on explicit disposal, not from a finalizer. Base
            // disposal runs in both cases.
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.potsLineTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.devicePOTSLinePanel1 = new POTS1LinePanel();
            this.propertyTabButton2 = new Teltetia.Gui.Base.PropertyTabButton();
            this.potsLineTabPage2 = new Teltetia.Gui.Base.PropertyTabPage();
            this.devicePOTSLinePanel2 = new POTS1LinePanel();
            this.propertyTabButton3 = new Teltetia.Gui.Base.PropertyTabButton();
            this.potsLineTabPage3 = new Teltetia.Gui.Base.PropertyTabPage();
            this.devicePOTSLinePanel3 = new POTS1LinePanel();
            this.propertyTabButton4 = new Teltetia.Gui.Base.PropertyTabButton();
            this.potsLineTabPage4 = new Teltetia.Gui.Base.PropertyTabPage();
            this.devicePOTSLinePanel4 = new POTS1LinePanel();
            this.potsLineTabPage1.SuspendLayout();
            this.potsLineTabPage2.SuspendLayout();
            this.potsLineTabPage3.SuspendLayout();
            this.potsLineTabPage4.SuspendLayout();
            this.SuspendLayout();
            //
            // propertyTabControl
            //
            this.propertyTabControl.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] { this.potsLineTabPage1,
                this.potsLineTabPage2, this.potsLineTabPage3, this.potsLineTabPage4 } );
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
            this.propertyTabButton1.Font = new System.Drawing.Font( "Tahoma", 8.25F );
            this.propertyTabButton1.Location = new System.Drawing.Point( 2, 2 );
            this.propertyTabButton1.Name = "propertyTabButton1";
            this.propertyTabButton1.Size = new System.Drawing.Size( 70, 60 );
            this.propertyTabButton1.TabIndex = 0;
            this.propertyTabButton1.Text = "IdLine1";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            //
            // potsLineTabPage1
            //
            this.potsLineTabPage1.Controls.Add( this.devicePOTSLinePanel1 );
            this.potsLineTabPage1.Name = "potsLineTabPage1";
            this.potsLineTabPage1.NavFlatButton = this.propertyTabButton1;
            this.potsLineTabPage1.NavIconId = null;
            this.potsLineTabPage1.NavTextId = "IdLine1";
            this.potsLineTabPage1.Padding = new System.Windows.Forms.Padding( 8, 4, 8, 8 );
            this.potsLineTabPage1.Size = new System.Drawing.Size( 852, 429 );
            //
            // devicePOTSLinePanel1
            //
            this.devicePOTSLinePanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePOTSLinePanel1.Location = new System.Drawing.Point( 8, 4 );
            this.devicePOTSLinePanel1.Name = "devicePOTSLinePanel1";
            this.devicePOTSLinePanel1.Size = new System.Drawing.Size( 836, 417 );
            this.devicePOTSLinePanel1.TabIndex = 0;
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
            this.propertyTabButton2.Font = new System.Drawing.Font( "Tahoma", 8.25F );
            this.propertyTabButton2.Location = new System.Drawing.Point( 74, 2 );
            this.propertyTabButton2.Name = "propertyTabButton2";
            this.propertyTabButton2.Size = new System.Drawing.Size( 70, 60 );
            this.propertyTabButton2.TabIndex = 1;
            this.propertyTabButton2.TabStop = true;
            this.propertyTabButton2.Text = "IdLine2";
            this.propertyTabButton2.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton2.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton2.UseVisualStyleBackColor = false;
            //
            // potsLineTabPage2
            //
            this.potsLineTabPage2.Controls.Add( this.devicePOTSLinePanel2 );
            this.potsLineTabPage2.Name = "potsLineTabPage2";
            this.potsLineTabPage2.NavFlatButton = this.propertyTabButton2;
            this.potsLineTabPage2.NavIconId = null;
            this.potsLineTabPage2.NavTextId = "IdLine2";
            this.potsLineTabPage2.Padding = new System.Windows.Forms.Padding( 8, 4, 8, 8 );
            this.potsLineTabPage2.Size = new System.Drawing.Size( 852, 429 );
            //
            // devicePOTSLinePanel2
            //
            this.devicePOTSLinePanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePOTSLinePanel2.Location = new System.Drawing.Point( 8, 4 );
            this.devicePOTSLinePanel2.Name = "devicePOTSLinePanel2";
            this.devicePOTSLinePanel2.Size = new System.Drawing.Size( 836, 417 );
            this.devicePOTSLinePanel2.TabIndex = 0;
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
            this.propertyTabButton3.Font = new System.Drawing.Font( "Tahoma", 8.25F );
            this.propertyTabButton3.Location = new System.Drawing.Point( 146, 2 );
            this.propertyTabButton3.Name = "propertyTabButton3";
            this.propertyTabButton3.Size = new System.Drawing.Size( 70, 60 );
            this.propertyTabButton3.TabIndex = 2;
            this.propertyTabButton3.Text = "IdLine3";
            this.propertyTabButton3.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton3.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton3.UseVisualStyleBackColor = false;
            //
            // potsLineTabPage3
            //
            this.potsLineTabPage3.Controls.Add( this.devicePOTSLinePanel3 );
            this.potsLineTabPage3.Name = "potsLineTabPage3";
            this.potsLineTabPage3.NavFlatButton = this.propertyTabButton3;
            this.potsLineTabPage3.NavIconId = null;
            this.potsLineTabPage3.NavTextId = "IdLine3";
            this.potsLineTabPage3.Padding = new System.Windows.Forms.Padding( 8, 4, 8, 8 );
            this.potsLineTabPage3.Size = new System.Drawing.Size( 852, 429 );
            //
            // devicePOTSLinePanel3
            //
            this.devicePOTSLinePanel3.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePOTSLinePanel3.Location = new System.Drawing.Point( 8, 4 );
            this.devicePOTSLinePanel3.Name = "devicePOTSLinePanel3";
            this.devicePOTSLinePanel3.Size = new System.Drawing.Size( 836, 417 );
            this.devicePOTSLinePanel3.TabIndex = 0;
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
            this.propertyTabButton4.Font = new System.Drawing.Font( "Tahoma", 8.25F );
            this.propertyTabButton4.Location = new System.Drawing.Point( 218, 2 );
            this.propertyTabButton4.Name = "propertyTabButton4";
            this.propertyTabButton4.Size = new System.Drawing.Size( 70, 60 );
            this.propertyTabButton4.TabIndex = 3;
            this.propertyTabButton4.Text = "IdLine4";
            this.propertyTabButton4.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton4.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton4.UseVisualStyleBackColor = false;
            //
            // potsLineTabPage4
            //
            this.potsLineTabPage4.Controls.Add( this.devicePOTSLinePanel4 );
            this.potsLineTabPage4.Name = "potsLineTabPage4";
            this.potsLineTabPage4.NavFlatButton = this.propertyTabButton4;
            this.potsLineTabPage4.NavIconId = null;
            this.potsLineTabPage4.NavTextId = "IdLine4";
            this.potsLineTabPage4.Padding = new System.Windows.Forms.Padding( 8, 4, 8, 8 );
            this.potsLineTabPage4.Size = new System.Drawing.Size( 852, 429 );
            //
            // devicePOTSLinePanel4
            //
            this.devicePOTSLinePanel4.Dock = System.Windows.Forms.DockStyle.Fill;
            this.devicePOTSLinePanel4.Location = new System.Drawing.Point( 8, 4 );
            this.devicePOTSLinePanel4.Name = "devicePOTSLinePanel4";
            this.devicePOTSLinePanel4.Size = new System.Drawing.Size( 836, 417 );
            this.devicePOTSLinePanel4.TabIndex = 0;
            //
            // POTS1LineConfigPanel
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "POTS1LineConfigPanel";
            this.potsLineTabPage1.ResumeLayout( false );
            this.potsLineTabPage2.ResumeLayout( false );
            this.potsLineTabPage3.ResumeLayout( false );
            this.potsLineTabPage4.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Tab page n holds panel n and is reached through button n. The 70-pixel buttons are 72
        /// pixels apart, at x = 2, 74, 146 and 218.
        /// </summary>
        private Base.PropertyTabPage potsLineTabPage1;
        private Base.PropertyTabButton propertyTabButton1;
        private Base.PropertyTabPage potsLineTabPage2;
        private Base.PropertyTabButton propertyTabButton2;
        private Base.PropertyTabPage potsLineTabPage3;
        private Base.PropertyTabButton propertyTabButton3;
        private Base.PropertyTabPage potsLineTabPage4;
        private Base.PropertyTabButton propertyTabButton4;
        private POTS1LinePanel devicePOTSLinePanel1;
        private POTS1LinePanel devicePOTSLinePanel2;
        private POTS1LinePanel devicePOTSLinePanel3;
        private POTS1LinePanel devicePOTSLinePanel4;
    }
}
