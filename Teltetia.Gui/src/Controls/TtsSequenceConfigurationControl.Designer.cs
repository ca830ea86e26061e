namespace Teltetia.Gui.Controls
{
    partial class TtsSequenceConfigurationControl
    {
        private System.ComponentModel.IContainer components;

        protected override void Dispose( bool disposing )
        {
            if ( disposing && ( components != null ) )
            {
                components.Dispose();
            }
            base.Dispose( disposing );
        }

        #region Component Designer generated code
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.IdTtsConfiguration = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.uxpNew = new System.Windows.Forms.ToolStripButton();
            this.uxpDelete = new System.Windows.Forms.ToolStripButton();
            this.uxpDuplicate = new System.Windows.Forms.ToolStripButton();
            this.uxpToolStrip = new System.Windows.Forms.MenuStrip();
            this.mColorDialog = new System.Windows.Forms.ColorDialog();
            this.uxpSplitContainer = new System.Windows.Forms.SplitContainer();
            this.uxpSequences = new SequenceListView( this.components );
            this.SequenceHeader = new System.Windows.Forms.ColumnHeader();
            this.uxpScrollingControl = new ScrollingControl();
            this.uxpGeneralConfiguration = new System.Windows.Forms.GroupBox();
            this.prioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.uxpAutoRepeat = new System.Windows.Forms.CheckBox();
            this.uxpSignageEnabled = new System.Windows.Forms.CheckBox();
            this.uxpSignageText = new System.Windows.Forms.TextBox();
            this.uxpPreamble = new System.Windows.Forms.CheckBox();
            this.IdPriority = new System.Windows.Forms.Label();
            this.IdName = new System.Windows.Forms.Label();
            this.nameTextBox = new System.Windows.Forms.TextBox();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.IdWaves = new DevExpress.XtraTab.XtraTabPage();
            this.uxpElementListCreationPanel = new TTSElementListCreationPanel();
            this.IdZones = new DevExpress.XtraTab.XtraTabPage();
            this.panel2 = new System.Windows.Forms.Panel();
            this.uxpZoneCheckTree = new ZoneCheckTree();
            this.IdText = new DevExpress.XtraTab.XtraTabPage();
            this.panel1 = new System.Windows.Forms.Panel();
            this.IdSelectTextColor = new System.Windows.Forms.GroupBox();
            this.uxpTextColour = new System.Windows.Forms.Button();
            this.uxpTextFixed = new System.Windows.Forms.RadioButton();
            this.uxpTextScrolling = new System.Windows.Forms.RadioButton();
            this.voiceTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.voiceListView = new TTSVoiceListView( this.components );
            this.autoRepeatTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.uxpAutoRepeatPagingControl = new AutoRepeatPagingControl();
            this.uxpToolStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).BeginInit();
            this.uxpSplitContainer.Panel1.SuspendLayout();
            this.uxpSplitContainer.Panel2.SuspendLayout();
            this.uxpSplitContainer.SuspendLayout();
            this.uxpGeneralConfiguration.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.IdWaves.SuspendLayout();
            this.IdZones.SuspendLayout();
            this.panel2.SuspendLayout();
            this.IdText.SuspendLayout();
            this.panel1.SuspendLayout();
            this.IdSelectTextColor.SuspendLayout();
            this.voiceTabPage.SuspendLayout();
            this.autoRepeatTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // IdTtsConfiguration
            // 
            this.IdTtsConfiguration.Font = new System.Drawing.Font( "Tahoma", 8.25F, System.Drawing.FontStyle.Bold );
            this.IdTtsConfiguration.Name = "IdTtsConfiguration";
            this.IdTtsConfiguration.Size = new System.Drawing.Size( 101, 20 );
            this.IdTtsConfiguration.Text = "IdTTSSequences";
            this.IdTtsConfiguration.ToolTipText = "IdTTS1Configuration";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size( 6, 23 );
            // 
            // uxpNew
            // 
            this.uxpNew.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpNew.Name = "uxpNew";
            this.uxpNew.Size = new System.Drawing.Size( 45, 20 );
            this.uxpNew.Text = "IdNew";
            // 
            // uxpDelete
            // 
            this.uxpDelete.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDelete.Name = "uxpDelete";
            this.uxpDelete.Size = new System.Drawing.Size( 54, 20 );
            this.uxpDelete.Text = "IdDelete";
            // 
            // uxpDuplicate
            // 
            this.uxpDuplicate.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.uxpDuplicate.Name = "uxpDuplicate";
            this.uxpDuplicate.Size = new System.Drawing.Size( 71, 20 );
            this.uxpDuplicate.Text = "IdDuplicate";
            // 
            // uxpToolStrip
            // 
            this.uxpToolStrip.BackColor = System.Drawing.Color.Transparent;
            this.uxpToolStrip.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.uxpToolStrip.Items.AddRange( new System.Windows.Forms.ToolStripItem[] {
            this.IdTtsConfiguration,
            this.toolStripSeparator1,
            this.uxpNew,
            this.uxpDelete,
            this.uxpDuplicate} );
            this.uxpToolStrip.Font = new System.Drawing.Font( "Tahoma", 8.25F );
            this.uxpToolStrip.Location = new System.Drawing.Point( 3, 3 );
            this.uxpToolStrip.Name = "uxpToolStrip";
            this.uxpToolStrip.Padding = new System.Windows.Forms.Padding( 2 );
            this.uxpToolStrip.Size = new System.Drawing.Size( 807, 27 );
            this.uxpToolStrip.TabIndex = 0;
            this.uxpToolStrip.TabStop = true;
            this.uxpToolStrip.Text = "toolStrip1";
            // 
            // uxpSplitContainer
            // 
            this.uxpSplitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.uxpSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSplitContainer.Location = new System.Drawing.Point( 3, 30 );
            this.uxpSplitContainer.Margin = new System.Windows.Forms.Padding( 0 );
            this.uxpSplitContainer.Name = "uxpSplitContainer";
            // 
            // uxpSplitContainer.Panel1
            // 
            this.uxpSplitContainer.Panel1.Controls.Add( this.uxpSequences );
            // 
            // uxpSplitContainer.Panel2
            // 
            this.uxpSplitContainer.Panel2.Controls.Add( this.uxpScrollingControl );
            this.uxpSplitContainer.Panel2.Controls.Add( this.uxpGeneralConfiguration );
            this.uxpSplitContainer.Panel2.Controls.Add( this.tabControl );
            this.uxpSplitContainer.Size = new System.Drawing.Size( 807, 766 );
            this.uxpSplitContainer.SplitterDistance = 300;
            this.uxpSplitContainer.TabIndex = 1;
            // 
            // uxpSequences
            // 
            this.uxpSequences.CausesValidation = false;
            this.uxpSequences.Columns.AddRange( new System.Windows.Forms.ColumnHeader[] {
            this.SequenceHeader} );
            this.uxpSequences.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpSequences.FullRowSelect = true;
            this.uxpSequences.HideSelection = false;
            this.uxpSequences.Location = new System.Drawing.Point( 0, 0 );
            this.uxpSequences.Name = "uxpSequences";
            this.uxpSequences.SelectedSequence = null;
            this.uxpSequences.Size = new System.Drawing.Size( 298, 764 );
            this.uxpSequences.TabIndex = 0;
            this.uxpSequences.UseCompatibleStateImageBehavior = false;
            this.uxpSequences.View = System.Windows.Forms.View.Details;
            this.uxpSequences.World = null;
            // 
            // SequenceHeader
            // 
            this.SequenceHeader.Text = "Sequences";
            this.SequenceHeader.Width = 150;
            // 
            // uxpScrollingControl
            // 
            this.uxpScrollingControl.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpScrollingControl.BackColor = System.Drawing.SystemColors.GrayText;
            this.uxpScrollingControl.Location = new System.Drawing.Point( 3, 707 );
            this.uxpScrollingControl.Name = "uxpScrollingControl";
            this.uxpScrollingControl.Size = new System.Drawing.Size( 492, 54 );
            this.uxpScrollingControl.TabIndex = 2;
            this.uxpScrollingControl.Text = "scrollingControl1";
            this.uxpScrollingControl.TextColor = System.Drawing.Color.Empty;
            this.uxpScrollingControl.Visible = false;
            // 
            // uxpGeneralConfiguration
            // 
            this.uxpGeneralConfiguration.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpGeneralConfiguration.Controls.Add( this.prioritySpinEdit );
            this.uxpGeneralConfiguration.Controls.Add( this.uxpAutoRepeat );
            this.uxpGeneralConfiguration.Controls.Add( this.uxpSignageEnabled );
            this.uxpGeneralConfiguration.Controls.Add( this.uxpSignageText );
            this.uxpGeneralConfiguration.Controls.Add( this.uxpPreamble );
            this.uxpGeneralConfiguration.Controls.Add( this.IdPriority );
            this.uxpGeneralConfiguration.Controls.Add( this.IdName );
            this.uxpGeneralConfiguration.Controls.Add( this.nameTextBox );
            this.uxpGeneralConfiguration.Location = new System.Drawing.Point( 3, 3 );
            this.uxpGeneralConfiguration.Name = "uxpGeneralConfiguration";
            this.uxpGeneralConfiguration.Size = new System.Drawing.Size( 495, 128 );
            this.uxpGeneralConfiguration.TabIndex = 0;
            this.uxpGeneralConfiguration.TabStop = false;
            this.uxpGeneralConfiguration.Text = "IdGeneral";
            // 
            // prioritySpinEdit
            // 
            this.prioritySpinEdit.EditValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.prioritySpinEdit.Location = new System.Drawing.Point( 113, 54 );
            this.prioritySpinEdit.Name = "prioritySpinEdit";
            this.prioritySpinEdit.Properties.Buttons.AddRange( new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()} );
            this.prioritySpinEdit.Properties.IsFloatValue = false;
            this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
            this.prioritySpinEdit.Properties.MaxValue = new decimal( new int[] {
            255,
            0,
            0,
            0} );
            this.prioritySpinEdit.Properties.MinValue = new decimal( new int[] {
            1,
            0,
            0,
            0} );
            this.prioritySpinEdit.Size = new System.Drawing.Size( 100, 20 );
            this.prioritySpinEdit.TabIndex = 3;
            // 
            // uxpAutoRepeat
            // 
            this.uxpAutoRepeat.AutoSize = true;
            this.uxpAutoRepeat.Location = new System.Drawing.Point( 17, 107 );
            this.uxpAutoRepeat.Margin = new System.Windows.Forms.Padding( 25, 6, 3, 3 );
            this.uxpAutoRepeat.Name = "uxpAutoRepeat";
            this.uxpAutoRepeat.Size = new System.Drawing.Size( 92, 17 );
            this.uxpAutoRepeat.TabIndex = 5;
            this.uxpAutoRepeat.Text = "IdAutoRepeat";
            this.uxpAutoRepeat.UseVisualStyleBackColor = true;
            this.uxpAutoRepeat.CheckedChanged += new System.EventHandler( this.OnAutoRepeatCheckChanged );
            // 
            // uxpSignageEnabled
            // 
            this.uxpSignageEnabled.AutoSize = true;
            this.uxpSignageEnabled.Location = new System.Drawing.Point( 17, 133 );
            this.uxpSignageEnabled.Margin = new System.Windows.Forms.Padding( 25, 6, 3, 3 );
            this.uxpSignageEnabled.Name = "uxpSignageEnabled";
            this.uxpSignageEnabled.Size = new System.Drawing.Size( 74, 17 );
            this.uxpSignageEnabled.TabIndex = 17;
            this.uxpSignageEnabled.Text = "IdSignage";
            this.uxpSignageEnabled.UseVisualStyleBackColor = true;
            this.uxpSignageEnabled.Visible = false;
            this.uxpSignageEnabled.CheckedChanged += new System.EventHandler( this.OnSignageEnabledCheckChanged );
            // 
            // uxpSignageText
            // 
            this.uxpSignageText.Location = new System.Drawing.Point( 113, 130 );
            this.uxpSignageText.Name = "uxpSignageText";
            this.uxpSignageText.Size = new System.Drawing.Size( 281, 20 );
            this.uxpSignageText.TabIndex = 16;
            this.uxpSignageText.Visible = false;
            this.uxpSignageText.TextChanged += new System.EventHandler( this.OnSignageTextChanged );
            // 
            // uxpPreamble
            // 
            this.uxpPreamble.AutoSize = true;
            this.uxpPreamble.Location = new System.Drawing.Point( 17, 81 );
            this.uxpPreamble.Name = "uxpPreamble";
            this.uxpPreamble.Size = new System.Drawing.Size( 79, 17 );
            this.uxpPreamble.TabIndex = 4;
            this.uxpPreamble.Text = "IdPreamble";
            this.uxpPreamble.UseVisualStyleBackColor = true;
            // 
            // IdPriority
            // 
            this.IdPriority.AutoSize = true;
            this.IdPriority.Location = new System.Drawing.Point( 14, 57 );
            this.IdPriority.Name = "IdPriority";
            this.IdPriority.Size = new System.Drawing.Size( 47, 13 );
            this.IdPriority.TabIndex = 2;
            this.IdPriority.Text = "IdPriority";
            // 
            // IdName
            // 
            this.IdName.AutoSize = true;
            this.IdName.Location = new System.Drawing.Point( 14, 31 );
            this.IdName.Name = "IdName";
            this.IdName.Size = new System.Drawing.Size( 44, 13 );
            this.IdName.TabIndex = 0;
            this.IdName.Text = "IdName";
            // 
            // nameTextBox
            // 
            this.nameTextBox.Location = new System.Drawing.Point( 113, 28 );
            this.nameTextBox.MaxLength = 100;
            this.nameTextBox.Name = "nameTextBox";
            this.nameTextBox.Size = new System.Drawing.Size( 281, 20 );
            this.nameTextBox.TabIndex = 1;
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point( 3, 137 );
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.IdWaves;
            this.tabControl.Size = new System.Drawing.Size( 496, 624 );
            this.tabControl.TabIndex = 1;
            this.tabControl.TabPages.AddRange( new DevExpress.XtraTab.XtraTabPage[] {
            this.IdWaves,
            this.IdZones,
            this.IdText,
            this.voiceTabPage,
            this.autoRepeatTabPage} );
            // 
            // IdWaves
            // 
            this.IdWaves.Controls.Add( this.uxpElementListCreationPanel );
            this.IdWaves.Name = "IdWaves";
            this.IdWaves.Padding = new System.Windows.Forms.Padding( 3 );
            this.IdWaves.Size = new System.Drawing.Size( 490, 596 );
            this.IdWaves.Text = "IdElements";
            // 
            // uxpElementListCreationPanel
            // 
            this.uxpElementListCreationPanel.AddPauseVisible = false;
            this.uxpElementListCreationPanel.AddTextVisible = false;
            this.uxpElementListCreationPanel.AudioListLengthText = "Message Length:";
            this.uxpElementListCreationPanel.CalculateLengthPerAudioFile = false;
            this.uxpElementListCreationPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpElementListCreationPanel.GridAllowsDuplicateAudioFiles = true;
            this.uxpElementListCreationPanel.Location = new System.Drawing.Point( 3, 3 );
            this.uxpElementListCreationPanel.Name = "uxpElementListCreationPanel";
            this.uxpElementListCreationPanel.SelectNewRows = true;
            this.uxpElementListCreationPanel.Size = new System.Drawing.Size( 484, 590 );
            this.uxpElementListCreationPanel.SplitterDistance = 206;
            this.uxpElementListCreationPanel.TabIndex = 0;
            this.uxpElementListCreationPanel.UsePercentageTotal = false;
            // 
            // IdZones
            // 
            this.IdZones.Controls.Add( this.panel2 );
            this.IdZones.Name = "IdZones";
            this.IdZones.Padding = new System.Windows.Forms.Padding( 3 );
            this.IdZones.Size = new System.Drawing.Size( 490, 596 );
            this.IdZones.Text = "IdZones";
            // 
            // panel2
            // 
            this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel2.Controls.Add( this.uxpZoneCheckTree );
            this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel2.Location = new System.Drawing.Point( 3, 3 );
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size( 484, 590 );
            this.panel2.TabIndex = 2;
            // 
            // uxpZoneCheckTree
            // 
            this.uxpZoneCheckTree.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.uxpZoneCheckTree.DebugName = "TTS Sequence";
            this.uxpZoneCheckTree.Location = new System.Drawing.Point( 3, 3 );
            this.uxpZoneCheckTree.Name = "uxpZoneCheckTree";
            this.uxpZoneCheckTree.Restricted = false;
            this.uxpZoneCheckTree.Size = new System.Drawing.Size( 476, 583 );
            this.uxpZoneCheckTree.TabIndex = 1;
            // 
            // IdText
            // 
            this.IdText.Controls.Add( this.panel1 );
            this.IdText.Name = "IdText";
            this.IdText.Padding = new System.Windows.Forms.Padding( 3 );
            this.IdText.Size = new System.Drawing.Size( 490, 596 );
            this.IdText.Text = "IdText";
            // 
            // panel1
            // 
            this.panel1.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.panel1.Controls.Add( this.IdSelectTextColor );
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point( 3, 3 );
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size( 484, 590 );
            this.panel1.TabIndex = 1;
            // 
            // IdSelectTextColor
            // 
            this.IdSelectTextColor.Controls.Add( this.uxpTextColour );
            this.IdSelectTextColor.Controls.Add( this.uxpTextFixed );
            this.IdSelectTextColor.Controls.Add( this.uxpTextScrolling );
            this.IdSelectTextColor.Location = new System.Drawing.Point( 3, 3 );
            this.IdSelectTextColor.Name = "IdSelectTextColor";
            this.IdSelectTextColor.Size = new System.Drawing.Size( 504, 224 );
            this.IdSelectTextColor.TabIndex = 0;
            this.IdSelectTextColor.TabStop = false;
            this.IdSelectTextColor.Text = "IdSelectTextColor";
            // 
            // uxpTextColour
            // 
            this.uxpTextColour.Location = new System.Drawing.Point( 36, 28 );
            this.uxpTextColour.Name = "uxpTextColour";
            this.uxpTextColour.Size = new System.Drawing.Size( 150, 27 );
            this.uxpTextColour.TabIndex = 1;
            this.uxpTextColour.Text = "IdColourButton";
            this.uxpTextColour.UseVisualStyleBackColor = true;
            this.uxpTextColour.Click += new System.EventHandler( this.OnOpenColourDialog );
            // 
            // uxpTextFixed
            // 
            this.uxpTextFixed.AutoSize = true;
            this.uxpTextFixed.Location = new System.Drawing.Point( 36, 71 );
            this.uxpTextFixed.Name = "uxpTextFixed";
            this.uxpTextFixed.Size = new System.Drawing.Size( 59, 17 );
            this.uxpTextFixed.TabIndex = 1;
            this.uxpTextFixed.TabStop = true;
            this.uxpTextFixed.Text = "IdFixed";
            this.uxpTextFixed.UseVisualStyleBackColor = true;
            // 
            // uxpTextScrolling
            // 
            this.uxpTextScrolling.AutoSize = true;
            this.uxpTextScrolling.Location = new System.Drawing.Point( 36, 94 );
            this.uxpTextScrolling.Name = "uxpTextScrolling";
            this.uxpTextScrolling.Size = new System.Drawing.Size( 74, 17 );
            this.uxpTextScrolling.TabIndex = 0;
            this.uxpTextScrolling.TabStop = true;
            this.uxpTextScrolling.Text = "IdScrolling";
            this.uxpTextScrolling.UseVisualStyleBackColor = true;
            // 
            // voiceTabPage
            // 
            this.voiceTabPage.Controls.Add( this.voiceListView );
            this.voiceTabPage.Name = "voiceTabPage";
            this.voiceTabPage.Padding = new System.Windows.Forms.Padding( 3 );
            this.voiceTabPage.Size = new System.Drawing.Size( 490, 596 );
            this.voiceTabPage.Text = "IdVoice";
            // 
            // voiceListView
            // 
            this.voiceListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.voiceListView.Location = new System.Drawing.Point( 3, 3 );
            this.voiceListView.Name = "voiceListView";
            this.voiceListView.SelectedVoice = null;
            this.voiceListView.Size = new System.Drawing.Size( 484, 590 );
            this.voiceListView.TabIndex = 0;
            this.voiceListView.UseCompatibleStateImageBehavior = false;
            this.voiceListView.View = System.Windows.Forms.View.Details;
            this.voiceListView.Voices = null;
            this.voiceListView.ColumnClick += new System.Windows.Forms.ColumnClickEventHandler( this.OnVoiceListViewColumnClicked );
            // 
            // autoRepeatTabPage
            // 
            this.autoRepeatTabPage.Controls.Add( this.uxpAutoRepeatPagingControl );
            this.autoRepeatTabPage.Name = "autoRepeatTabPage";
            this.autoRepeatTabPage.Size = new System.Drawing.Size( 490, 596 );
            this.autoRepeatTabPage.Text = "IdAutoRepeat";
            // 
            // uxpAutoRepeatPagingControl
            // 
            this.uxpAutoRepeatPagingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAutoRepeatPagingControl.Location = new System.Drawing.Point( 0, 0 );
            this.uxpAutoRepeatPagingControl.Name = "uxpAutoRepeatPagingControl";
            this.uxpAutoRepeatPagingControl.Size = new System.Drawing.Size( 490, 596 );
            this.uxpAutoRepeatPagingControl.TabIndex = 0;
            // 
            // TtsSequenceConfigurationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF( 6F, 13F );
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add( this.uxpSplitContainer );
            this.Controls.Add( this.uxpToolStrip );
            this.Name = "TtsSequenceConfigurationControl";
            this.Padding = new System.Windows.Forms.Padding( 3 );
            this.Size = new System.Drawing.Size( 813, 799 );
            this.uxpToolStrip.ResumeLayout( false );
            this.uxpToolStrip.PerformLayout();
            this.uxpSplitContainer.Panel1.ResumeLayout( false );
            this.uxpSplitContainer.Panel2.ResumeLayout( false );
            ((System.ComponentModel.ISupportInitialize)(this.uxpSplitContainer)).EndInit();
            this.uxpSplitContainer.ResumeLayout( false );
            this.uxpGeneralConfiguration.ResumeLayout( false );
            this.uxpGeneralConfiguration.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout( false );
            this.IdWaves.ResumeLayout( false );
            this.IdZones.ResumeLayout( false );
            this.panel2.ResumeLayout( false );
            this.IdText.ResumeLayout( false );
            this.panel1.ResumeLayout( false );
            this.IdSelectTextColor.ResumeLayout( false );
            this.IdSelectTextColor.PerformLayout();
            this.voiceTabPage.ResumeLayout( false );
            this.autoRepeatTabPage.ResumeLayout( false );
            this.ResumeLayout( false );
            this.PerformLayout();
        }
        #endregion

        private SequenceListView uxpSequences;
        private System.Windows.Forms.SplitContainer uxpSplitContainer;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private DevExpress.XtraTab.XtraTabPage IdWaves;
        private DevExpress.XtraTab.XtraTabPage IdZones;
        private DevExpress.XtraTab.XtraTabPage IdText;
        private System.Windows.Forms.GroupBox IdSelectTextColor;
        private System.Windows.Forms.RadioButton uxpTextFixed;
        private System.Windows.Forms.RadioButton uxpTextScrolling;
        private System.Windows.Forms.ToolStripLabel IdTtsConfiguration;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
        private System.Windows.Forms.ToolStripButton uxpNew;
        private System.Windows.Forms.ToolStripButton uxpDelete;
        private System.Windows.Forms.ToolStripButton uxpDuplicate;
        private System.Windows.Forms.MenuStrip uxpToolStrip;
        private System.Windows.Forms.GroupBox uxpGeneralConfiguration;
        private System.Windows.Forms.CheckBox uxpPreamble;
        private System.Windows.Forms.Label IdPriority;
        private System.Windows.Forms.Label IdName;
        private System.Windows.Forms.TextBox nameTextBox;
        private ScrollingControl uxpScrollingControl;
        private System.Windows.Forms.ColumnHeader SequenceHeader;
        private System.Windows.Forms.Button uxpTextColour;
        private System.Windows.Forms.ColorDialog mColorDialog;
        private TTSElementListCreationPanel uxpElementListCreationPanel;
        private System.Windows.Forms.Panel panel1;
        private ZoneCheckTree uxpZoneCheckTree;
        private System.Windows.Forms.Panel panel2;
        private DevExpress.XtraTab.XtraTabPage voiceTabPage;
        private TTSVoiceListView voiceListView;
        private System.Windows.Forms.CheckBox uxpSignageEnabled;
        private System.Windows.Forms.TextBox uxpSignageText;
        private System.Windows.Forms.CheckBox uxpAutoRepeat;
        private DevExpress.XtraTab.XtraTabPage autoRepeatTabPage;
        private AutoRepeatPagingControl uxpAutoRepeatPagingControl;
        private DevExpress.XtraEditors.SpinEdit prioritySpinEdit;
    }
}
