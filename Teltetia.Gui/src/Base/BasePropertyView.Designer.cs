namespace Teltetia.Gui.Base
{
    partial class BasePropertyView
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.tabMain = new DevExpress.XtraTab.XtraTabPage();
            this.mainPanel = new System.Windows.Forms.Panel();
            this.propertyTabControl1 = new Teltetia.Gui.Base.PropertyTabControl();
            this.propertyTabPage1 = new Teltetia.Gui.Base.PropertyTabPage();
            this.propertyTabButton1 = new Teltetia.Gui.Base.PropertyTabButton();
            this.topPanel = new System.Windows.Forms.Panel();
            this.layoutControl1 = new DevExpress.XtraLayout.LayoutControl();
            this.deviceNameTextBox = new System.Windows.Forms.TextBox();
            this.cbId = new Teltetia.Gui.Controls.IdSwitchPopupContainerEdit();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.layoutControlGroup1 = new DevExpress.XtraLayout.LayoutControlGroup();
            this.layoutControlItemName = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemDescription = new DevExpress.XtraLayout.LayoutControlItem();
            this.layoutControlItemId = new DevExpress.XtraLayout.LayoutControlItem();
            this.deviceDialogStateIndicator = new Teltetia.Gui.Controls.DeviceDialogStateIndicator();
            this.bottomIndicatorPanel = new System.Windows.Forms.Panel();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.tabMain.SuspendLayout();
            this.mainPanel.SuspendLayout();
            this.topPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).BeginInit();
            this.layoutControl1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemName)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemId)).BeginInit();
            this.bottomIndicatorPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.tabMain;
            this.tabControl.Size = new System.Drawing.Size(792, 521);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabMain});
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Controls.Add(this.mainPanel);
            this.tabMain.Controls.Add(this.topPanel);
            this.tabMain.Name = "tabMain";
            this.tabMain.Padding = new System.Windows.Forms.Padding(3);
            this.tabMain.Size = new System.Drawing.Size(784, 493);
            this.tabMain.Text = "IdConfigurationSettings";
            // 
            // mainPanel
            // 
            this.mainPanel.BackColor = System.Drawing.SystemColors.Control;
            this.mainPanel.Controls.Add(this.propertyTabControl1);
            this.mainPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.mainPanel.Location = new System.Drawing.Point(3, 54);
            this.mainPanel.Name = "mainPanel";
            this.mainPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.mainPanel.Size = new System.Drawing.Size(778, 436);
            this.mainPanel.TabIndex = 2;
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.propertyTabControl1.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.propertyTabControl1.Location = new System.Drawing.Point(0, 4);
            this.propertyTabControl1.Name = "propertyTabControl1";
            this.propertyTabControl1.NavBorderColor = System.Drawing.Color.Black;
            this.propertyTabControl1.NavButtonHeight = 60;
            this.propertyTabControl1.NavButtonWidth = 75;
            this.propertyTabControl1.NavEndColor = System.Drawing.Color.SteelBlue;
            this.propertyTabControl1.NavGradientAngle = 90;
            this.propertyTabControl1.NavGradientInset = ((short)(1));
            this.propertyTabControl1.NavShadowColor = System.Drawing.Color.DarkGray;
            this.propertyTabControl1.NavShadowWidth = 0;
            this.propertyTabControl1.NavStartColor = System.Drawing.Color.Azure;
            this.propertyTabControl1.NavToolStripPosition = Teltetia.Gui.Base.PropertyTabControl.NavPosition.Left;
            this.propertyTabControl1.NavUseGradient = true;
            this.propertyTabControl1.SelectNewTabPages = true;
            this.propertyTabControl1.Size = new System.Drawing.Size(778, 432);
            this.propertyTabControl1.TabIndex = 1;
            this.propertyTabControl1.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.propertyTabPage1});
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Name = "propertyTabPage1";
            this.propertyTabPage1.NavFlatButton = this.propertyTabButton1;
            this.propertyTabPage1.NavIconId = null;
            this.propertyTabPage1.NavTextId = "New Page";
            this.propertyTabPage1.Size = new System.Drawing.Size(695, 430);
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
            this.propertyTabButton1.Size = new System.Drawing.Size(75, 60);
            this.propertyTabButton1.TabIndex = 0;
            this.propertyTabButton1.TabStop = true;
            this.propertyTabButton1.Text = "New Page";
            this.propertyTabButton1.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.propertyTabButton1.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageAboveText;
            this.propertyTabButton1.UseVisualStyleBackColor = false;
            // 
            // topPanel
            // 
            this.topPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topPanel.Controls.Add(this.layoutControl1);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(3, 3);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(778, 51);
            this.topPanel.TabIndex = 1;
            // 
            // layoutControl1
            // 
            this.layoutControl1.AllowCustomizationMenu = false;
            this.layoutControl1.Appearance.Control.BackColor = System.Drawing.Color.Cornsilk;
            this.layoutControl1.Appearance.Control.BackColor2 = System.Drawing.Color.Tan;
            this.layoutControl1.Appearance.Control.BorderColor = System.Drawing.Color.Black;
            this.layoutControl1.Appearance.Control.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.layoutControl1.Appearance.Control.Options.UseBackColor = true;
            this.layoutControl1.Appearance.Control.Options.UseBorderColor = true;
            this.layoutControl1.BackColor = System.Drawing.SystemColors.Control;
            this.layoutControl1.Controls.Add(this.deviceNameTextBox);
            this.layoutControl1.Controls.Add(this.cbId);
            this.layoutControl1.Controls.Add(this.descriptionTextBox);
            this.layoutControl1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.layoutControl1.Location = new System.Drawing.Point(0, 0);
            this.layoutControl1.Name = "layoutControl1";
            this.layoutControl1.Root = this.layoutControlGroup1;
            this.layoutControl1.Size = new System.Drawing.Size(776, 49);
            this.layoutControl1.TabIndex = 9;
            this.layoutControl1.Text = "layoutControl1";
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Location = new System.Drawing.Point(5, 23);
            this.deviceNameTextBox.Margin = new System.Windows.Forms.Padding(3, 0, 6, 3);
            this.deviceNameTextBox.MaxLength = 30;
            this.deviceNameTextBox.Name = "deviceNameTextBox";
            this.deviceNameTextBox.Size = new System.Drawing.Size(171, 20);
            this.deviceNameTextBox.TabIndex = 1;
            // 
            // cbId
            // 
            this.cbId.BackColor = System.Drawing.Color.Transparent;
            this.cbId.HexID = 0;
            this.cbId.IsSingleSwitch = false;
            this.cbId.Location = new System.Drawing.Point(640, 23);
            this.cbId.Name = "cbId";
            this.cbId.ShowDecimalOnly = false;
            this.cbId.Size = new System.Drawing.Size(131, 21);
            this.cbId.TabIndex = 5;
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(186, 23);
            this.descriptionTextBox.Margin = new System.Windows.Forms.Padding(3, 0, 8, 3);
            this.descriptionTextBox.MaxLength = 100;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(444, 20);
            this.descriptionTextBox.TabIndex = 3;
            // 
            // layoutControlGroup1
            // 
            this.layoutControlGroup1.AppearanceGroup.BackColor = System.Drawing.Color.Cornsilk;
            this.layoutControlGroup1.AppearanceGroup.BackColor2 = System.Drawing.Color.Tan;
            this.layoutControlGroup1.AppearanceGroup.BorderColor = System.Drawing.Color.Black;
            this.layoutControlGroup1.AppearanceGroup.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBackColor = true;
            this.layoutControlGroup1.AppearanceGroup.Options.UseBorderColor = true;
            this.layoutControlGroup1.CustomizationFormText = "layoutControlGroup1";
            this.layoutControlGroup1.GroupBordersVisible = false;
            this.layoutControlGroup1.Items.AddRange(new DevExpress.XtraLayout.BaseLayoutItem[] {
            this.layoutControlItemName,
            this.layoutControlItemDescription,
            this.layoutControlItemId});
            this.layoutControlGroup1.Location = new System.Drawing.Point(0, 0);
            this.layoutControlGroup1.Name = "layoutControlGroup1";
            this.layoutControlGroup1.OptionsItemText.TextToControlDistance = 5;
            this.layoutControlGroup1.Size = new System.Drawing.Size(776, 49);
            this.layoutControlGroup1.Text = "layoutControlGroup1";
            this.layoutControlGroup1.TextVisible = false;
            // 
            // layoutControlItemName
            // 
            this.layoutControlItemName.Control = this.deviceNameTextBox;
            this.layoutControlItemName.CustomizationFormText = "IdName";
            this.layoutControlItemName.Location = new System.Drawing.Point(0, 0);
            this.layoutControlItemName.Name = "layoutControlItemName";
            this.layoutControlItemName.Size = new System.Drawing.Size(181, 49);
            this.layoutControlItemName.Text = "IdName";
            this.layoutControlItemName.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemName.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItemName.TextToControlDistance = 5;
            // 
            // layoutControlItemDescription
            // 
            this.layoutControlItemDescription.Control = this.descriptionTextBox;
            this.layoutControlItemDescription.CustomizationFormText = "IdDescription";
            this.layoutControlItemDescription.Location = new System.Drawing.Point(181, 0);
            this.layoutControlItemDescription.Name = "layoutControlItemDescription";
            this.layoutControlItemDescription.Size = new System.Drawing.Size(454, 49);
            this.layoutControlItemDescription.Text = "IdDescription";
            this.layoutControlItemDescription.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemDescription.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItemDescription.TextToControlDistance = 5;
            // 
            // layoutControlItemId
            // 
            this.layoutControlItemId.Control = this.cbId;
            this.layoutControlItemId.CustomizationFormText = "IdId";
            this.layoutControlItemId.Location = new System.Drawing.Point(635, 0);
            this.layoutControlItemId.Name = "layoutControlItemId";
            this.layoutControlItemId.Size = new System.Drawing.Size(141, 49);
            this.layoutControlItemId.Text = "IdId";
            this.layoutControlItemId.TextLocation = DevExpress.Utils.Locations.Top;
            this.layoutControlItemId.TextSize = new System.Drawing.Size(63, 13);
            this.layoutControlItemId.TextToControlDistance = 5;
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.AlwaysShowSave = false;
            this.deviceDialogStateIndicator.BackColor = System.Drawing.Color.GhostWhite;
            this.deviceDialogStateIndicator.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.deviceDialogStateIndicator.ConfigChanged = false;
            this.deviceDialogStateIndicator.Dock = System.Windows.Forms.DockStyle.Fill;
            this.deviceDialogStateIndicator.LiveControlChanged = false;
            this.deviceDialogStateIndicator.Location = new System.Drawing.Point(0, 0);
            this.deviceDialogStateIndicator.Name = "deviceDialogStateIndicator";
            this.deviceDialogStateIndicator.SaveEnabled = true;
            this.deviceDialogStateIndicator.SaveRestricted = false;
            this.deviceDialogStateIndicator.ScheduleChanged = false;
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(790, 70);
            this.deviceDialogStateIndicator.TabIndex = 1;
            this.deviceDialogStateIndicator.ZoneChanged = false;
            // 
            // bottomIndicatorPanel
            // 
            this.bottomIndicatorPanel.Controls.Add(this.deviceDialogStateIndicator);
            this.bottomIndicatorPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bottomIndicatorPanel.Location = new System.Drawing.Point(0, 521);
            this.bottomIndicatorPanel.Name = "bottomIndicatorPanel";
            this.bottomIndicatorPanel.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.bottomIndicatorPanel.Size = new System.Drawing.Size(792, 70);
            this.bottomIndicatorPanel.TabIndex = 2;
            // 
            // BasePropertyView
            // 
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(792, 591);
            this.Controls.Add(this.tabControl);
            this.Controls.Add(this.bottomIndicatorPanel);
            this.DoubleBuffered = true;
            this.HelpButton = true;
            this.Name = "BasePropertyView";
            this.StartPosition = System.Windows.Forms.FormStartPosition.Manual;
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.tabMain.ResumeLayout(false);
            this.mainPanel.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControl1)).EndInit();
            this.layoutControl1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlGroup1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemName)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemDescription)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.layoutControlItemId)).EndInit();
            this.bottomIndicatorPanel.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        protected internal DevExpress.XtraTab.XtraTabControl tabControl;
        protected internal DevExpress.XtraTab.XtraTabPage tabMain;
        protected internal Teltetia.Gui.Base.PropertyTabControl propertyTabControl1;
        protected internal Teltetia.Gui.Base.PropertyTabPage propertyTabPage1;
        protected internal Teltetia.Gui.Base.PropertyTabButton propertyTabButton1;
        protected Teltetia.Gui.Controls.DeviceDialogStateIndicator deviceDialogStateIndicator;
        private System.Windows.Forms.Panel mainPanel;
        private System.Windows.Forms.Panel topPanel;
        private DevExpress.XtraLayout.LayoutControl layoutControl1;
        protected internal System.Windows.Forms.TextBox deviceNameTextBox;
        protected internal Teltetia.Gui.Controls.IdSwitchPopupContainerEdit cbId;
        protected internal System.Windows.Forms.TextBox descriptionTextBox;
        private DevExpress.XtraLayout.LayoutControlGroup layoutControlGroup1;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemName;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemDescription;
        private DevExpress.XtraLayout.LayoutControlItem layoutControlItemId;
        private System.Windows.Forms.Panel bottomIndicatorPanel;
    }
}
