using Teltetia.Gui.Commands.AudioFiles;
using Teltetia.Gui.Dialogs;

namespace Teltetia.Gui.AudioFiles
{
    partial class AudioFileManagerDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.ComboBox audioFileTypeComboBox;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private Teltetia.Gui.Controls.BasicAudioFileTree audioFileTreeList;
        private System.Windows.Forms.Button addAudioFilesButton;
        private System.Windows.Forms.Button addFolderButton;
        private System.Windows.Forms.Button deleteButton;
        private System.Windows.Forms.Label sampleRateLabel;
        private System.Windows.Forms.Label bitsPerSampleLabel;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label channelsLabel;
        private System.Windows.Forms.Button helpButton;
        private System.Windows.Forms.Button closeButton;

        #region Windows Form Designer generated code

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AudioFileManagerDialog));
            this.audioFileTypeComboBox = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.addAudioFilesButton = new System.Windows.Forms.Button();
            this.addFolderButton = new System.Windows.Forms.Button();
            this.deleteButton = new System.Windows.Forms.Button();
            this.sampleRateLabel = new System.Windows.Forms.Label();
            this.bitsPerSampleLabel = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.channelsLabel = new System.Windows.Forms.Label();
            this.helpButton = new System.Windows.Forms.Button();
            this.closeButton = new System.Windows.Forms.Button();
            this.summaryLabel = new System.Windows.Forms.Label();
            this.headerLabel = new System.Windows.Forms.Label();
            this.repositoryStateImage = new System.Windows.Forms.PictureBox();
            this.changePanel = new System.Windows.Forms.Panel();
            this.audioFileTreeList = new Teltetia.Gui.Controls.BasicAudioFileTree();
            this.dbLabel = new System.Windows.Forms.Label();
            this.normalisationAdjustmentNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.levelWithRespectToNominalLabel = new System.Windows.Forms.Label();
            this.normaliseEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.label5 = new System.Windows.Forms.Label();
            this.maxLengthLabel = new System.Windows.Forms.Label();
            this.topFlowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.wavePlayerPanel = new System.Windows.Forms.Panel();
            this.wavePlayerControl = new Teltetia.Gui.Controls.AudioFilePlayerControl();
            ((System.ComponentModel.ISupportInitialize)(this.repositoryStateImage)).BeginInit();
            this.changePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalisationAdjustmentNumericUpDown)).BeginInit();
            this.topFlowLayoutPanel.SuspendLayout();
            this.wavePlayerPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // audioFileTypeComboBox
            // 
            this.audioFileTypeComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.audioFileTypeComboBox.FormattingEnabled = true;
            this.audioFileTypeComboBox.Location = new System.Drawing.Point(107, 3);
            this.audioFileTypeComboBox.Name = "audioFileTypeComboBox";
            this.audioFileTypeComboBox.Size = new System.Drawing.Size(227, 21);
            this.audioFileTypeComboBox.TabIndex = 1;
            this.audioFileTypeComboBox.SelectedValueChanged += new System.EventHandler(this.OnAudioFileTypeComboBoxSelectedValueChanged);
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.Location = new System.Drawing.Point(3, 0);
            this.label1.Name = "label1";
            this.label1.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label1.Size = new System.Drawing.Size(98, 20);
            this.label1.TabIndex = 0;
            this.label1.Text = "IdAudioFileType";
            this.label1.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label2.Location = new System.Drawing.Point(340, 0);
            this.label2.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label2.Name = "label2";
            this.label2.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label2.Size = new System.Drawing.Size(86, 20);
            this.label2.TabIndex = 2;
            this.label2.Text = "IdSampleRate";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.Location = new System.Drawing.Point(469, 0);
            this.label3.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label3.Name = "label3";
            this.label3.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label3.Size = new System.Drawing.Size(99, 20);
            this.label3.TabIndex = 4;
            this.label3.Text = "IdBitsPerSample";
            // 
            // addAudioFilesButton
            // 
            this.addAudioFilesButton.AutoSize = true;
            this.addAudioFilesButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.addAudioFilesButton.Image = ((System.Drawing.Image)(resources.GetObject("addAudioFilesButton.Image")));
            this.addAudioFilesButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.addAudioFilesButton.Location = new System.Drawing.Point(3, 30);
            this.addAudioFilesButton.Name = "addAudioFilesButton";
            this.addAudioFilesButton.Size = new System.Drawing.Size(77, 23);
            this.addAudioFilesButton.TabIndex = 10;
            this.addAudioFilesButton.Text = "IdAddFile";
            this.addAudioFilesButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addAudioFilesButton.UseVisualStyleBackColor = true;
            this.addAudioFilesButton.Click += new System.EventHandler(this.OnAddAudioFileClicked);
            // 
            // addFolderButton
            // 
            this.addFolderButton.AutoSize = true;
            this.addFolderButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.addFolderButton.Image = ((System.Drawing.Image)(resources.GetObject("addFolderButton.Image")));
            this.addFolderButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.addFolderButton.Location = new System.Drawing.Point(86, 30);
            this.addFolderButton.Name = "addFolderButton";
            this.addFolderButton.Size = new System.Drawing.Size(90, 23);
            this.addFolderButton.TabIndex = 11;
            this.addFolderButton.Text = "IdAddFolder";
            this.addFolderButton.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.addFolderButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.addFolderButton.UseVisualStyleBackColor = true;
            this.addFolderButton.Click += new System.EventHandler(this.OnAddFolderButtonClicked);
            // 
            // deleteButton
            // 
            this.deleteButton.AutoSize = true;
            this.deleteButton.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.deleteButton.Image = ((System.Drawing.Image)(resources.GetObject("deleteButton.Image")));
            this.deleteButton.ImageAlign = System.Drawing.ContentAlignment.TopLeft;
            this.deleteButton.Location = new System.Drawing.Point(182, 30);
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(73, 23);
            this.deleteButton.TabIndex = 12;
            this.deleteButton.Text = "IdDelete";
            this.deleteButton.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
            this.deleteButton.UseVisualStyleBackColor = true;
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteButtonClicked);
            // 
            // sampleRateLabel
            // 
            this.sampleRateLabel.Location = new System.Drawing.Point(426, 0);
            this.sampleRateLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.sampleRateLabel.Name = "sampleRateLabel";
            this.sampleRateLabel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.sampleRateLabel.Size = new System.Drawing.Size(37, 20);
            this.sampleRateLabel.TabIndex = 3;
            this.sampleRateLabel.Text = "48000";
            this.sampleRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // bitsPerSampleLabel
            // 
            this.bitsPerSampleLabel.AutoSize = true;
            this.bitsPerSampleLabel.Location = new System.Drawing.Point(568, 0);
            this.bitsPerSampleLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.bitsPerSampleLabel.Name = "bitsPerSampleLabel";
            this.bitsPerSampleLabel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.bitsPerSampleLabel.Size = new System.Drawing.Size(19, 20);
            this.bitsPerSampleLabel.TabIndex = 5;
            this.bitsPerSampleLabel.Text = "16";
            this.bitsPerSampleLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.Location = new System.Drawing.Point(593, 0);
            this.label6.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label6.Name = "label6";
            this.label6.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label6.Size = new System.Drawing.Size(70, 20);
            this.label6.TabIndex = 6;
            this.label6.Text = "IdChannels";
            // 
            // channelsLabel
            // 
            this.channelsLabel.AutoSize = true;
            this.channelsLabel.Location = new System.Drawing.Point(663, 0);
            this.channelsLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.channelsLabel.Name = "channelsLabel";
            this.channelsLabel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.channelsLabel.Size = new System.Drawing.Size(13, 20);
            this.channelsLabel.TabIndex = 7;
            this.channelsLabel.Text = "1";
            this.channelsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // helpButton
            // 
            this.helpButton.ImageAlign = System.Drawing.ContentAlignment.TopCenter;
            this.helpButton.Location = new System.Drawing.Point(10, 8);
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new System.Drawing.Size(60, 55);
            this.helpButton.TabIndex = 0;
            this.helpButton.Text = "IdHelp";
            this.helpButton.TextAlign = System.Drawing.ContentAlignment.BottomCenter;
            this.helpButton.UseVisualStyleBackColor = true;
            this.helpButton.Click += new System.EventHandler(this.OnHelpButtonClicked);
            // 
            // closeButton
            // 
            this.closeButton.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Right)));
            this.closeButton.Location = new System.Drawing.Point(774, 24);
            this.closeButton.Name = "closeButton";
            this.closeButton.Size = new System.Drawing.Size(120, 23);
            this.closeButton.TabIndex = 3;
            this.closeButton.Text = "IdClose";
            this.closeButton.UseVisualStyleBackColor = true;
            this.closeButton.Click += new System.EventHandler(this.OnCloseButtonClicked);
            // 
            // summaryLabel
            // 
            this.summaryLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.summaryLabel.AutoEllipsis = true;
            this.summaryLabel.Location = new System.Drawing.Point(130, 34);
            this.summaryLabel.Name = "summaryLabel";
            this.summaryLabel.Size = new System.Drawing.Size(638, 23);
            this.summaryLabel.TabIndex = 2;
            this.summaryLabel.Text = "IdChangeSummary";
            this.summaryLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // headerLabel
            // 
            this.headerLabel.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left)
                        | System.Windows.Forms.AnchorStyles.Right)));
            this.headerLabel.AutoEllipsis = true;
            this.headerLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.headerLabel.Location = new System.Drawing.Point(130, 10);
            this.headerLabel.Name = "headerLabel";
            this.headerLabel.Size = new System.Drawing.Size(638, 24);
            this.headerLabel.TabIndex = 1;
            this.headerLabel.Text = "IdChangeHeader";
            this.headerLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // repositoryStateImage
            // 
            this.repositoryStateImage.BackColor = System.Drawing.Color.Transparent;
            this.repositoryStateImage.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
            this.repositoryStateImage.Location = new System.Drawing.Point(80, 13);
            this.repositoryStateImage.Name = "repositoryStateImage";
            this.repositoryStateImage.Size = new System.Drawing.Size(44, 44);
            this.repositoryStateImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.repositoryStateImage.TabIndex = 15;
            this.repositoryStateImage.TabStop = false;
            // 
            // changePanel
            // 
            this.changePanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.changePanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.changePanel.Controls.Add(this.helpButton);
            this.changePanel.Controls.Add(this.repositoryStateImage);
            this.changePanel.Controls.Add(this.closeButton);
            this.changePanel.Controls.Add(this.headerLabel);
            this.changePanel.Controls.Add(this.summaryLabel);
            this.changePanel.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.changePanel.Location = new System.Drawing.Point(4, 632);
            this.changePanel.Name = "changePanel";
            this.changePanel.Size = new System.Drawing.Size(906, 70);
            this.changePanel.TabIndex = 3;
            // 
            // audioFileTreeList
            // 
            this.audioFileTreeList.Dock = System.Windows.Forms.DockStyle.Fill;
            this.audioFileTreeList.Location = new System.Drawing.Point(4, 98);
            this.audioFileTreeList.Name = "audioFileTreeList";
            this.audioFileTreeList.Padding = new System.Windows.Forms.Padding(0, 4, 0, 4);
            this.audioFileTreeList.Size = new System.Drawing.Size(906, 534);
            this.audioFileTreeList.TabIndex = 2;
            // 
            // dbLabel
            // 
            this.dbLabel.AutoSize = true;
            this.dbLabel.Enabled = false;
            this.topFlowLayoutPanel.SetFlowBreak(this.dbLabel, true);
            this.dbLabel.Location = new System.Drawing.Point(642, 27);
            this.dbLabel.Name = "dbLabel";
            this.dbLabel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.dbLabel.Size = new System.Drawing.Size(29, 21);
            this.dbLabel.TabIndex = 16;
            this.dbLabel.Text = "IddB";
            // 
            // normalisationAdjustmentNumericUpDown
            // 
            this.normalisationAdjustmentNumericUpDown.Enabled = false;
            this.normalisationAdjustmentNumericUpDown.Increment = new decimal(new int[] {
            3,
            0,
            0,
            0});
            this.normalisationAdjustmentNumericUpDown.Location = new System.Drawing.Point(588, 32);
            this.normalisationAdjustmentNumericUpDown.Margin = new System.Windows.Forms.Padding(3, 5, 3, 3);
            this.normalisationAdjustmentNumericUpDown.Maximum = new decimal(new int[] {
            18,
            0,
            0,
            0});
            this.normalisationAdjustmentNumericUpDown.Minimum = new decimal(new int[] {
            18,
            0,
            0,
            -2147483648});
            this.normalisationAdjustmentNumericUpDown.Name = "normalisationAdjustmentNumericUpDown";
            this.normalisationAdjustmentNumericUpDown.Size = new System.Drawing.Size(48, 20);
            this.normalisationAdjustmentNumericUpDown.TabIndex = 15;
            // 
            // levelWithRespectToNominalLabel
            // 
            this.levelWithRespectToNominalLabel.AutoSize = true;
            this.levelWithRespectToNominalLabel.Enabled = false;
            this.levelWithRespectToNominalLabel.Location = new System.Drawing.Point(427, 27);
            this.levelWithRespectToNominalLabel.Name = "levelWithRespectToNominalLabel";
            this.levelWithRespectToNominalLabel.Padding = new System.Windows.Forms.Padding(0, 8, 0, 0);
            this.levelWithRespectToNominalLabel.Size = new System.Drawing.Size(155, 21);
            this.levelWithRespectToNominalLabel.TabIndex = 14;
            this.levelWithRespectToNominalLabel.Text = "IdLevelWithRespectToNominal";
            // 
            // normaliseEnabledCheckBox
            // 
            this.normaliseEnabledCheckBox.AutoSize = true;
            this.normaliseEnabledCheckBox.Location = new System.Drawing.Point(261, 30);
            this.normaliseEnabledCheckBox.Name = "normaliseEnabledCheckBox";
            this.normaliseEnabledCheckBox.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.normaliseEnabledCheckBox.Size = new System.Drawing.Size(160, 21);
            this.normaliseEnabledCheckBox.TabIndex = 13;
            this.normaliseEnabledCheckBox.Text = "IdNormaliseAddedAudioFiles";
            this.normaliseEnabledCheckBox.TextAlign = System.Drawing.ContentAlignment.TopLeft;
            this.normaliseEnabledCheckBox.UseVisualStyleBackColor = true;
            this.normaliseEnabledCheckBox.CheckedChanged += new System.EventHandler(this.OnNormaliseAudioFilesCheckedChanged);
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.Location = new System.Drawing.Point(682, 0);
            this.label5.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.label5.Name = "label5";
            this.label5.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.label5.Size = new System.Drawing.Size(80, 20);
            this.label5.TabIndex = 8;
            this.label5.Text = "IdMaxLength";
            // 
            // maxLengthLabel
            // 
            this.maxLengthLabel.AutoSize = true;
            this.topFlowLayoutPanel.SetFlowBreak(this.maxLengthLabel, true);
            this.maxLengthLabel.Location = new System.Drawing.Point(762, 0);
            this.maxLengthLabel.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.maxLengthLabel.Name = "maxLengthLabel";
            this.maxLengthLabel.Padding = new System.Windows.Forms.Padding(0, 7, 0, 0);
            this.maxLengthLabel.Size = new System.Drawing.Size(25, 20);
            this.maxLengthLabel.TabIndex = 9;
            this.maxLengthLabel.Text = "120";
            this.maxLengthLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // topFlowLayoutPanel
            // 
            this.topFlowLayoutPanel.AutoSize = true;
            this.topFlowLayoutPanel.BackColor = System.Drawing.Color.WhiteSmoke;
            this.topFlowLayoutPanel.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.topFlowLayoutPanel.Controls.Add(this.label1);
            this.topFlowLayoutPanel.Controls.Add(this.audioFileTypeComboBox);
            this.topFlowLayoutPanel.Controls.Add(this.label2);
            this.topFlowLayoutPanel.Controls.Add(this.sampleRateLabel);
            this.topFlowLayoutPanel.Controls.Add(this.label3);
            this.topFlowLayoutPanel.Controls.Add(this.bitsPerSampleLabel);
            this.topFlowLayoutPanel.Controls.Add(this.label6);
            this.topFlowLayoutPanel.Controls.Add(this.channelsLabel);
            this.topFlowLayoutPanel.Controls.Add(this.label5);
            this.topFlowLayoutPanel.Controls.Add(this.maxLengthLabel);
            this.topFlowLayoutPanel.Controls.Add(this.addAudioFilesButton);
            this.topFlowLayoutPanel.Controls.Add(this.addFolderButton);
            this.topFlowLayoutPanel.Controls.Add(this.deleteButton);
            this.topFlowLayoutPanel.Controls.Add(this.normaliseEnabledCheckBox);
            this.topFlowLayoutPanel.Controls.Add(this.levelWithRespectToNominalLabel);
            this.topFlowLayoutPanel.Controls.Add(this.normalisationAdjustmentNumericUpDown);
            this.topFlowLayoutPanel.Controls.Add(this.dbLabel);
            this.topFlowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topFlowLayoutPanel.Location = new System.Drawing.Point(4, 4);
            this.topFlowLayoutPanel.Name = "topFlowLayoutPanel";
            this.topFlowLayoutPanel.Size = new System.Drawing.Size(906, 58);
            this.topFlowLayoutPanel.TabIndex = 0;
            // 
            // wavePlayerPanel
            // 
            this.wavePlayerPanel.Controls.Add(this.wavePlayerControl);
            this.wavePlayerPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.wavePlayerPanel.Location = new System.Drawing.Point(4, 62);
            this.wavePlayerPanel.Name = "wavePlayerPanel";
            this.wavePlayerPanel.Padding = new System.Windows.Forms.Padding(0, 4, 0, 0);
            this.wavePlayerPanel.Size = new System.Drawing.Size(906, 36);
            this.wavePlayerPanel.TabIndex = 1;
            // 
            // wavePlayerControl
            // 
            this.wavePlayerControl.AudioFileStatus = null;
            this.wavePlayerControl.BackColor = System.Drawing.Color.WhiteSmoke;
            this.wavePlayerControl.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.wavePlayerControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.wavePlayerControl.Location = new System.Drawing.Point(0, 4);
            this.wavePlayerControl.Name = "wavePlayerControl";
            this.wavePlayerControl.Padding = new System.Windows.Forms.Padding(2);
            this.wavePlayerControl.Size = new System.Drawing.Size(906, 32);
            this.wavePlayerControl.TabIndex = 0;
            // 
            // AudioFileManagerDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(914, 706);
            this.Controls.Add(this.audioFileTreeList);
            this.Controls.Add(this.wavePlayerPanel);
            this.Controls.Add(this.topFlowLayoutPanel);
            this.Controls.Add(this.changePanel);
            this.Name = "AudioFileManagerDialog";
            this.Padding = new System.Windows.Forms.Padding(4);
            this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
            this.Text = "IdAudioFileManager";
            ((System.ComponentModel.ISupportInitialize)(this.repositoryStateImage)).EndInit();
            this.changePanel.ResumeLayout(false);
            this.changePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.normalisationAdjustmentNumericUpDown)).EndInit();
            this.topFlowLayoutPanel.ResumeLayout(false);
            this.topFlowLayoutPanel.PerformLayout();
            this.wavePlayerPanel.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        #region Private Fields

        private AudioFileProgressDialog addAudioFileProgressDialog;
		private BlockingProgressDialog blockingDialog;
        private AddLocalFilesToAudioFileRepositoryCommand addLocalFilesCommand;
        private System.Windows.Forms.PictureBox repositoryStateImage;
        private System.Windows.Forms.Label headerLabel;
        private System.Windows.Forms.Label summaryLabel;
        private System.Windows.Forms.Panel changePanel;
        private System.Windows.Forms.CheckBox normaliseEnabledCheckBox;
        private System.Windows.Forms.NumericUpDown normalisationAdjustmentNumericUpDown;
        private System.Windows.Forms.Label levelWithRespectToNominalLabel;
        private System.Windows.Forms.Label dbLabel;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label maxLengthLabel;
        private System.Windows.Forms.FlowLayoutPanel topFlowLayoutPanel;
        private System.Windows.Forms.Panel wavePlayerPanel;
        private Teltetia.Gui.Controls.AudioFilePlayerControl wavePlayerControl;

        #endregion
    }
}
