namespace Teltetia.Gui.Controls
{
    partial class TeltetiaCobraNetInputSourceCreationControl
    {
        private System.ComponentModel.IContainer components = null;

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
            this.audiaInputSourceMenu = new System.Windows.Forms.MenuStrip();
            this._pageCodesLabel = new System.Windows.Forms.ToolStripLabel();
            this._seperator = new System.Windows.Forms.ToolStripSeparator();
            this.addNewAudiaBackgroundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.editAudiaBackgroundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.deleteAudiaBackgroundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateAudiaBackgroundToolStripButton = new System.Windows.Forms.ToolStripButton();
            this.uxpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.audiaListView = new System.Windows.Forms.ListView();
            this.nameColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.descriptionColumnHeader = new System.Windows.Forms.ColumnHeader();
            this.bundleNumberColumnHeader = new System.Windows.Forms.ColumnHeader();
            this._layoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.bundleChannelConfigurationGroupBox = new Teltetia.Gui.Controls.SecuredControls.SecuredGroupBox();
            this.nameTextBox8 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel8CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label8 = new System.Windows.Forms.Label();
            this.nameTextBox7 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel7CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label6 = new System.Windows.Forms.Label();
            this.nameTextBox6 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel6CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.nameTextBox5 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel5CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label4 = new System.Windows.Forms.Label();
            this.nameTextBox4 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel4CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.nameTextBox3 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel3CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label2 = new System.Windows.Forms.Label();
            this.nameTextBox2 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel2CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.label1 = new System.Windows.Forms.Label();
            this.nameTextBox1 = new Teltetia.Gui.Controls.SecuredControls.SecuredTextBox();
            this.bundleChannel1CheckBox = new Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox();
            this.ass1Label = new System.Windows.Forms.Label();
            this.assHeaderLabel = new System.Windows.Forms.Label();
            this.label7 = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.audiaInputSourceMenu.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).BeginInit();
            this.uxpSplitContainer.Panel1.SuspendLayout();
            this.uxpSplitContainer.Panel2.SuspendLayout();
            this.uxpSplitContainer.SuspendLayout();
            this.bundleChannelConfigurationGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // audiaInputSourceMenu
            // 
            this.audiaInputSourceMenu.BackColor = System.Drawing.Color.Transparent;
            this.audiaInputSourceMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this._pageCodesLabel,
            this._seperator,
            this.addNewAudiaBackgroundToolStripButton,
            this.editAudiaBackgroundToolStripButton,
            this.deleteAudiaBackgroundToolStripButton,
            this.duplicateAudiaBackgroundToolStripButton});
            this.audiaInputSourceMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.audiaInputSourceMenu.Location = new System.Drawing.Point(3, 3);
            this.audiaInputSourceMenu.Name = "audiaInputSourceMenu";
            this.audiaInputSourceMenu.Padding = new System.Windows.Forms.Padding(2);
            this.audiaInputSourceMenu.Size = new System.Drawing.Size(795, 27);
            this.audiaInputSourceMenu.TabIndex = 2;
            this.audiaInputSourceMenu.TabStop = true;
            this.audiaInputSourceMenu.Text = "toolStrip1";
            // 
            // _pageCodesLabel
            // 
            this._pageCodesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this._pageCodesLabel.Name = "_pageCodesLabel";
            this._pageCodesLabel.Size = new System.Drawing.Size(138, 20);
            this._pageCodesLabel.Text = "IdTeltetiaCobraNetInputs";
            // 
            // _seperator
            // 
            this._seperator.Name = "_seperator";
            this._seperator.Size = new System.Drawing.Size(6, 23);
            // 
            // addNewAudiaBackgroundToolStripButton
            // 
            this.addNewAudiaBackgroundToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.addNewAudiaBackgroundToolStripButton.Name = "addNewAudiaBackgroundToolStripButton";
            this.addNewAudiaBackgroundToolStripButton.Size = new System.Drawing.Size(45, 20);
            this.addNewAudiaBackgroundToolStripButton.Text = "IdNew";
            this.addNewAudiaBackgroundToolStripButton.Click += new System.EventHandler(this.OnAddNewAudiaBackgroundClicked);
            // 
            // editAudiaBackgroundToolStripButton
            // 
            this.editAudiaBackgroundToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.editAudiaBackgroundToolStripButton.Name = "editAudiaBackgroundToolStripButton";
            this.editAudiaBackgroundToolStripButton.Size = new System.Drawing.Size(41, 20);
            this.editAudiaBackgroundToolStripButton.Text = "IdEdit";
            this.editAudiaBackgroundToolStripButton.Click += new System.EventHandler(this.OnEditAudiaBackgroundClicked);
            // 
            // deleteAudiaBackgroundToolStripButton
            // 
            this.deleteAudiaBackgroundToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteAudiaBackgroundToolStripButton.Name = "deleteAudiaBackgroundToolStripButton";
            this.deleteAudiaBackgroundToolStripButton.Size = new System.Drawing.Size(54, 20);
            this.deleteAudiaBackgroundToolStripButton.Text = "IdDelete";
            this.deleteAudiaBackgroundToolStripButton.Click += new System.EventHandler(this.OnDeleteAudiaBackgroundClicked);
            // 
            // duplicateAudiaBackgroundToolStripButton
            // 
            this.duplicateAudiaBackgroundToolStripButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateAudiaBackgroundToolStripButton.Name = "duplicateAudiaBackgroundToolStripButton";
            this.duplicateAudiaBackgroundToolStripButton.Size = new System.Drawing.Size(71, 20);
            this.duplicateAudiaBackgroundToolStripButton.Text = "IdDuplicate";
            this.duplicateAudiaBackgroundToolStripButton.Click += new System.EventHandler(this.OnCopyAudiaBackgroundClicked);
            // 
            // uxpSplitContainer
            // 
            this.uxpSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSplitContainer.IsSplitterFixed = true;
            this.uxpSplitContainer.Location = new System.Drawing.Point(3, 30);
            this.uxpSplitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.uxpSplitContainer.Name = "uxpSplitContainer";
            this.uxpSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // uxpSplitContainer.Panel1
            // 
            this.uxpSplitContainer.Panel1.Controls.Add(this.audiaListView);
            // 
            // uxpSplitContainer.Panel2
            // 
            this.uxpSplitContainer.Panel2.Controls.Add(this.bundleChannelConfigurationGroupBox);
            this.uxpSplitContainer.Panel2.Controls.Add(this._layoutPanel);
            this.uxpSplitContainer.Size = new System.Drawing.Size(795, 530);
            this.uxpSplitContainer.SplitterDistance = 250;
            this.uxpSplitContainer.TabIndex = 3;
            // 
            // audiaListView
            // 
            this.audiaListView.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.nameColumnHeader,
            this.descriptionColumnHeader,
            this.bundleNumberColumnHeader});
            this.audiaListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audiaListView.FullRowSelect = true;
            this.audiaListView.HideSelection = false;
            this.audiaListView.Location = new System.Drawing.Point(0, 0);
            this.audiaListView.Name = "audiaListView";
            this.audiaListView.ShowGroups = false;
            this.audiaListView.Size = new System.Drawing.Size(793, 248);
            this.audiaListView.TabIndex = 1;
            this.audiaListView.UseCompatibleStateImageBehavior = false;
            this.audiaListView.View = System.Windows.Forms.View.Details;
            this.audiaListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler(this.audiaListView_ColumnClick);
            this.audiaListView.SelectedIndexChanged += new System.EventHandler(this.OnAudiaListSelectedIndexChanged);
            this.audiaListView.DoubleClick += new System.EventHandler(this.OnAudiaListViewDoubleClicked);
            this.audiaListView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.audiaListView_KeyUp);
            // 
            // nameColumnHeader
            // 
            this.nameColumnHeader.Text = "IdName";
            this.nameColumnHeader.Width = 185;
            // 
            // descriptionColumnHeader
            // 
            this.descriptionColumnHeader.Text = "IdDescription";
            this.descriptionColumnHeader.Width = 465;
            // 
            // bundleNumberColumnHeader
            // 
            this.bundleNumberColumnHeader.Text = "IdBundle";
            this.bundleNumberColumnHeader.Width = 110;
            // 
            // _layoutPanel
            // 
            this._layoutPanel.AutoSize = true;
            this._layoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this._layoutPanel.Location = new System.Drawing.Point(3, 3);
            this._layoutPanel.Name = "_layoutPanel";
            this._layoutPanel.Size = new System.Drawing.Size(0, 0);
            this._layoutPanel.TabIndex = 0;
            // 
            // bundleChannelConfigurationGroupBox
            // 
            this.bundleChannelConfigurationGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox8);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel8CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label8);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox7);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel7CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label6);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox6);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel6CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label5);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox5);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel5CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label4);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox4);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel4CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label3);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox3);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel3CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label2);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox2);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel2CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label1);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.nameTextBox1);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.bundleChannel1CheckBox);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.ass1Label);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.assHeaderLabel);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label7);
            this.bundleChannelConfigurationGroupBox.Controls.Add(this.label17);
            this.bundleChannelConfigurationGroupBox.Enabled = false;
            this.bundleChannelConfigurationGroupBox.Location = new System.Drawing.Point(6, 6);
            this.bundleChannelConfigurationGroupBox.Margin = new System.Windows.Forms.Padding(6);
            this.bundleChannelConfigurationGroupBox.Name = "bundleChannelConfigurationGroupBox";
            this.bundleChannelConfigurationGroupBox.Restricted = false;
            this.bundleChannelConfigurationGroupBox.Size = new System.Drawing.Size(781, 263);
            this.bundleChannelConfigurationGroupBox.TabIndex = 1;
            this.bundleChannelConfigurationGroupBox.TabStop = false;
            this.bundleChannelConfigurationGroupBox.Text = "IdBundleChannelConfiguration";
            // 
            // nameTextBox8
            // 
            this.nameTextBox8.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox8.Enabled = false;
            this.nameTextBox8.Location = new System.Drawing.Point(139, 234);
            this.nameTextBox8.MaxLength = 50;
            this.nameTextBox8.Name = "nameTextBox8";
            this.nameTextBox8.Restricted = false;
            this.nameTextBox8.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox8.TabIndex = 32;
            this.nameTextBox8.TextChanged += new System.EventHandler(this.OnNameTextBox8TextChanged);
            // 
            // bundleChannel8CheckBox
            // 
            this.bundleChannel8CheckBox.AutoCheck = false;
            this.bundleChannel8CheckBox.AutoSize = true;
            this.bundleChannel8CheckBox.Location = new System.Drawing.Point(91, 237);
            this.bundleChannel8CheckBox.Name = "bundleChannel8CheckBox";
            this.bundleChannel8CheckBox.Restricted = false;
            this.bundleChannel8CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel8CheckBox.TabIndex = 31;
            this.bundleChannel8CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel8CheckBox.Click += new System.EventHandler(this.OnBundleChannel8CheckChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(24, 232);
            this.label8.Name = "label8";
            this.label8.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label8.Size = new System.Drawing.Size(22, 19);
            this.label8.TabIndex = 30;
            this.label8.Text = "Id8";
            // 
            // nameTextBox7
            // 
            this.nameTextBox7.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox7.Enabled = false;
            this.nameTextBox7.Location = new System.Drawing.Point(139, 208);
            this.nameTextBox7.MaxLength = 50;
            this.nameTextBox7.Name = "nameTextBox7";
            this.nameTextBox7.Restricted = false;
            this.nameTextBox7.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox7.TabIndex = 29;
            this.nameTextBox7.TextChanged += new System.EventHandler(this.OnNameTextBox7TextChanged);
            // 
            // bundleChannel7CheckBox
            // 
            this.bundleChannel7CheckBox.AutoCheck = false;
            this.bundleChannel7CheckBox.AutoSize = true;
            this.bundleChannel7CheckBox.Location = new System.Drawing.Point(91, 211);
            this.bundleChannel7CheckBox.Name = "bundleChannel7CheckBox";
            this.bundleChannel7CheckBox.Restricted = false;
            this.bundleChannel7CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel7CheckBox.TabIndex = 28;
            this.bundleChannel7CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel7CheckBox.Click += new System.EventHandler(this.OnBundleChannel7CheckChanged);
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(24, 206);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label6.Size = new System.Drawing.Size(22, 19);
            this.label6.TabIndex = 27;
            this.label6.Text = "Id7";
            // 
            // nameTextBox6
            // 
            this.nameTextBox6.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox6.Enabled = false;
            this.nameTextBox6.Location = new System.Drawing.Point(139, 182);
            this.nameTextBox6.MaxLength = 50;
            this.nameTextBox6.Name = "nameTextBox6";
            this.nameTextBox6.Restricted = false;
            this.nameTextBox6.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox6.TabIndex = 26;
            this.nameTextBox6.TextChanged += new System.EventHandler(this.OnNameTextBox6TextChanged);
            // 
            // bundleChannel6CheckBox
            // 
            this.bundleChannel6CheckBox.AutoCheck = false;
            this.bundleChannel6CheckBox.AutoSize = true;
            this.bundleChannel6CheckBox.Location = new System.Drawing.Point(91, 185);
            this.bundleChannel6CheckBox.Name = "bundleChannel6CheckBox";
            this.bundleChannel6CheckBox.Restricted = false;
            this.bundleChannel6CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel6CheckBox.TabIndex = 25;
            this.bundleChannel6CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel6CheckBox.Click += new System.EventHandler(this.OnBundleChannel6CheckChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(24, 180);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label5.Size = new System.Drawing.Size(22, 19);
            this.label5.TabIndex = 24;
            this.label5.Text = "Id6";
            // 
            // nameTextBox5
            // 
            this.nameTextBox5.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox5.Enabled = false;
            this.nameTextBox5.Location = new System.Drawing.Point(139, 156);
            this.nameTextBox5.MaxLength = 50;
            this.nameTextBox5.Name = "nameTextBox5";
            this.nameTextBox5.Restricted = false;
            this.nameTextBox5.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox5.TabIndex = 23;
            this.nameTextBox5.TextChanged += new System.EventHandler(this.OnNameTextBox5TextChanged);
            // 
            // bundleChannel5CheckBox
            // 
            this.bundleChannel5CheckBox.AutoCheck = false;
            this.bundleChannel5CheckBox.AutoSize = true;
            this.bundleChannel5CheckBox.Location = new System.Drawing.Point(91, 159);
            this.bundleChannel5CheckBox.Name = "bundleChannel5CheckBox";
            this.bundleChannel5CheckBox.Restricted = false;
            this.bundleChannel5CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel5CheckBox.TabIndex = 22;
            this.bundleChannel5CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel5CheckBox.Click += new System.EventHandler(this.OnBundleChannel5CheckChanged);
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(24, 154);
            this.label4.Name = "label4";
            this.label4.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label4.Size = new System.Drawing.Size(22, 19);
            this.label4.TabIndex = 21;
            this.label4.Text = "Id5";
            // 
            // nameTextBox4
            // 
            this.nameTextBox4.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox4.Enabled = false;
            this.nameTextBox4.Location = new System.Drawing.Point(139, 130);
            this.nameTextBox4.MaxLength = 50;
            this.nameTextBox4.Name = "nameTextBox4";
            this.nameTextBox4.Restricted = false;
            this.nameTextBox4.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox4.TabIndex = 20;
            this.nameTextBox4.TextChanged += new System.EventHandler(this.OnNameTextBox4TextChanged);
            // 
            // bundleChannel4CheckBox
            // 
            this.bundleChannel4CheckBox.AutoCheck = false;
            this.bundleChannel4CheckBox.AutoSize = true;
            this.bundleChannel4CheckBox.Location = new System.Drawing.Point(91, 133);
            this.bundleChannel4CheckBox.Name = "bundleChannel4CheckBox";
            this.bundleChannel4CheckBox.Restricted = false;
            this.bundleChannel4CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel4CheckBox.TabIndex = 19;
            this.bundleChannel4CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel4CheckBox.Click += new System.EventHandler(this.OnBundleChannel4CheckChanged);
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(24, 128);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label3.Size = new System.Drawing.Size(22, 19);
            this.label3.TabIndex = 18;
            this.label3.Text = "Id4";
            // 
            // nameTextBox3
            // 
            this.nameTextBox3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox3.Enabled = false;
            this.nameTextBox3.Location = new System.Drawing.Point(139, 104);
            this.nameTextBox3.MaxLength = 50;
            this.nameTextBox3.Name = "nameTextBox3";
            this.nameTextBox3.Restricted = false;
            this.nameTextBox3.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox3.TabIndex = 17;
            this.nameTextBox3.TextChanged += new System.EventHandler(this.OnNameTextBox3TextChanged);
            // 
            // bundleChannel3CheckBox
            // 
            this.bundleChannel3CheckBox.AutoCheck = false;
            this.bundleChannel3CheckBox.AutoSize = true;
            this.bundleChannel3CheckBox.Location = new System.Drawing.Point(91, 107);
            this.bundleChannel3CheckBox.Name = "bundleChannel3CheckBox";
            this.bundleChannel3CheckBox.Restricted = false;
            this.bundleChannel3CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel3CheckBox.TabIndex = 16;
            this.bundleChannel3CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel3CheckBox.Click += new System.EventHandler(this.OnBundleChannel3CheckChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(24, 102);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label2.Size = new System.Drawing.Size(22, 19);
            this.label2.TabIndex = 15;
            this.label2.Text = "Id3";
            // 
            // nameTextBox2
            // 
            this.nameTextBox2.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox2.Enabled = false;
            this.nameTextBox2.Location = new System.Drawing.Point(139, 78);
            this.nameTextBox2.MaxLength = 50;
            this.nameTextBox2.Name = "nameTextBox2";
            this.nameTextBox2.Restricted = false;
            this.nameTextBox2.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox2.TabIndex = 14;
            this.nameTextBox2.TextChanged += new System.EventHandler(this.OnNameTextBox2TextChanged);
            // 
            // bundleChannel2CheckBox
            // 
            this.bundleChannel2CheckBox.AutoCheck = false;
            this.bundleChannel2CheckBox.AutoSize = true;
            this.bundleChannel2CheckBox.Location = new System.Drawing.Point(91, 81);
            this.bundleChannel2CheckBox.Name = "bundleChannel2CheckBox";
            this.bundleChannel2CheckBox.Restricted = false;
            this.bundleChannel2CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel2CheckBox.TabIndex = 13;
            this.bundleChannel2CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel2CheckBox.Click += new System.EventHandler(this.OnBundleChannel2CheckChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(24, 76);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.label1.Size = new System.Drawing.Size(22, 19);
            this.label1.TabIndex = 12;
            this.label1.Text = "Id2";
            // 
            // nameTextBox1
            // 
            this.nameTextBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.nameTextBox1.Enabled = false;
            this.nameTextBox1.Location = new System.Drawing.Point(139, 52);
            this.nameTextBox1.MaxLength = 50;
            this.nameTextBox1.Name = "nameTextBox1";
            this.nameTextBox1.Restricted = false;
            this.nameTextBox1.Size = new System.Drawing.Size(617, 20);
            this.nameTextBox1.TabIndex = 11;
            this.nameTextBox1.TextChanged += new System.EventHandler(this.OnNameTextBox1TextChanged);
            // 
            // bundleChannel1CheckBox
            // 
            this.bundleChannel1CheckBox.AutoCheck = false;
            this.bundleChannel1CheckBox.AutoSize = true;
            this.bundleChannel1CheckBox.Location = new System.Drawing.Point(91, 55);
            this.bundleChannel1CheckBox.Name = "bundleChannel1CheckBox";
            this.bundleChannel1CheckBox.Restricted = false;
            this.bundleChannel1CheckBox.Size = new System.Drawing.Size(15, 14);
            this.bundleChannel1CheckBox.TabIndex = 10;
            this.bundleChannel1CheckBox.Tag = "";
            this.bundleChannel1CheckBox.UseVisualStyleBackColor = true;
            this.bundleChannel1CheckBox.Click += new System.EventHandler(this.OnBundleChannel1CheckChanged);
            // 
            // ass1Label
            // 
            this.ass1Label.AutoSize = true;
            this.ass1Label.Location = new System.Drawing.Point(24, 50);
            this.ass1Label.Name = "ass1Label";
            this.ass1Label.Padding = new System.Windows.Forms.Padding(0, 6, 0, 0);
            this.ass1Label.Size = new System.Drawing.Size(22, 19);
            this.ass1Label.TabIndex = 8;
            this.ass1Label.Text = "Id1";
            // 
            // assHeaderLabel
            // 
            this.assHeaderLabel.AutoSize = true;
            this.assHeaderLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.assHeaderLabel.Location = new System.Drawing.Point(3, 26);
            this.assHeaderLabel.Margin = new System.Windows.Forms.Padding(0);
            this.assHeaderLabel.Name = "assHeaderLabel";
            this.assHeaderLabel.Size = new System.Drawing.Size(61, 13);
            this.assHeaderLabel.TabIndex = 5;
            this.assHeaderLabel.Text = "IdNumber";
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.Location = new System.Drawing.Point(69, 26);
            this.label7.Margin = new System.Windows.Forms.Padding(0);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(64, 13);
            this.label7.TabIndex = 7;
            this.label7.Text = "IdEnabled";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label17.Location = new System.Drawing.Point(136, 26);
            this.label17.Margin = new System.Windows.Forms.Padding(0);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(50, 13);
            this.label17.TabIndex = 6;
            this.label17.Text = "IdName";
            // 
            // TeltetiaCobraNetInputSourceCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpSplitContainer);
            this.Controls.Add(this.audiaInputSourceMenu);
            this.Name = "TeltetiaCobraNetInputSourceCreationControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(801, 563);
            this.audiaInputSourceMenu.ResumeLayout(false);
            this.audiaInputSourceMenu.PerformLayout();
            this.uxpSplitContainer.Panel1.ResumeLayout(false);
            this.uxpSplitContainer.Panel2.ResumeLayout(false);
            this.uxpSplitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).EndInit();
            this.uxpSplitContainer.ResumeLayout(false);
            this.bundleChannelConfigurationGroupBox.ResumeLayout(false);
            this.bundleChannelConfigurationGroupBox.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.MenuStrip audiaInputSourceMenu;
        private System.Windows.Forms.ToolStripLabel _pageCodesLabel;
        private System.Windows.Forms.ToolStripSeparator _seperator;
        private System.Windows.Forms.ToolStripButton addNewAudiaBackgroundToolStripButton;
        private System.Windows.Forms.ToolStripButton deleteAudiaBackgroundToolStripButton;
        private System.Windows.Forms.ToolStripButton duplicateAudiaBackgroundToolStripButton;
        private System.Windows.Forms.SplitContainer uxpSplitContainer;
        private System.Windows.Forms.FlowLayoutPanel _layoutPanel;
        private Teltetia.Gui.Controls.SecuredControls.SecuredGroupBox bundleChannelConfigurationGroupBox;
        private System.Windows.Forms.ListView audiaListView;
        private System.Windows.Forms.ColumnHeader nameColumnHeader;
        private System.Windows.Forms.ColumnHeader descriptionColumnHeader;
        private System.Windows.Forms.ColumnHeader bundleNumberColumnHeader;
        private System.Windows.Forms.Label assHeaderLabel;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label ass1Label;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox1;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel1CheckBox;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox8;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel8CheckBox;
        private System.Windows.Forms.Label label8;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox7;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel7CheckBox;
        private System.Windows.Forms.Label label6;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox6;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel6CheckBox;
        private System.Windows.Forms.Label label5;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox5;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel5CheckBox;
        private System.Windows.Forms.Label label4;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox4;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel4CheckBox;
        private System.Windows.Forms.Label label3;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox3;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel3CheckBox;
        private System.Windows.Forms.Label label2;
        private Teltetia.Gui.Controls.SecuredControls.SecuredTextBox nameTextBox2;
        private Teltetia.Gui.Controls.SecuredControls.SecuredCheckBox bundleChannel2CheckBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.ToolStripButton editAudiaBackgroundToolStripButton;
    }
}
