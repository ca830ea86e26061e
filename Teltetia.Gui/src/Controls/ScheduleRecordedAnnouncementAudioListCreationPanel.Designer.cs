namespace Teltetia.Gui.Controls
{
    partial class ScheduleRecordedAnnouncementAudioListCreationPanel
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
            this.priorityLabel = new System.Windows.Forms.Label();
            this.preambleCheckBox = new System.Windows.Forms.CheckBox();
            this.prioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.scheduleAudioFileListCreationPanel = new Teltetia.Gui.Controls.ScheduleAudioListCreationPanel();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // priorityLabel
            // 
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new System.Drawing.Point(6, 20);
            this.priorityLabel.Name = "priorityLabel";
            this.priorityLabel.Size = new System.Drawing.Size(47, 13);
            this.priorityLabel.TabIndex = 0;
            this.priorityLabel.Text = "IdPriority";
            // 
            // preambleCheckBox
            // 
            this.preambleCheckBox.AutoSize = true;
            this.preambleCheckBox.Location = new System.Drawing.Point(9, 46);
            this.preambleCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.preambleCheckBox.Name = "preambleCheckBox";
            this.preambleCheckBox.Size = new System.Drawing.Size(79, 17);
            this.preambleCheckBox.TabIndex = 2;
            this.preambleCheckBox.Text = "IdPreamble";
            this.preambleCheckBox.UseVisualStyleBackColor = true;
            this.preambleCheckBox.CheckedChanged += new System.EventHandler(this.OnPreambleCheckedChanged);
            // 
            // prioritySpinEdit
            // 
            this.prioritySpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.prioritySpinEdit.Location = new System.Drawing.Point(114, 17);
            this.prioritySpinEdit.Name = "prioritySpinEdit";
            this.prioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prioritySpinEdit.Properties.IsFloatValue = false;
            this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
            this.prioritySpinEdit.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.prioritySpinEdit.Properties.MaxValue = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.prioritySpinEdit.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.prioritySpinEdit.Size = new System.Drawing.Size(100, 20);
            this.prioritySpinEdit.TabIndex = 1;
            this.prioritySpinEdit.ValueChanged += new System.EventHandler(this.OnDirtied);
            // 
            // scheduleAudioFileListCreationPanel
            // 
            this.scheduleAudioFileListCreationPanel.AddPauseVisible = true;
            this.scheduleAudioFileListCreationPanel.AddTextVisible = false;
            this.scheduleAudioFileListCreationPanel.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.scheduleAudioFileListCreationPanel.AudioListLengthText = "Message Length:";
            this.scheduleAudioFileListCreationPanel.CalculateLengthPerAudioFile = false;
            this.scheduleAudioFileListCreationPanel.GridAllowsDuplicateAudioFiles = true;
            this.scheduleAudioFileListCreationPanel.Location = new System.Drawing.Point(3, 70);
            this.scheduleAudioFileListCreationPanel.Name = "scheduleAudioFileListCreationPanel";
            this.scheduleAudioFileListCreationPanel.SelectNewRows = true;
            this.scheduleAudioFileListCreationPanel.Size = new System.Drawing.Size(389, 415);
            this.scheduleAudioFileListCreationPanel.SplitterDistance = 166;
            this.scheduleAudioFileListCreationPanel.TabIndex = 4;
            this.scheduleAudioFileListCreationPanel.UsePercentageTotal = false;
            this.scheduleAudioFileListCreationPanel.Dirtied += new System.EventHandler(this.OnDirtied);
            // 
            // ScheduleRecordedAnnouncementAudioListCreationPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.prioritySpinEdit);
            this.Controls.Add(this.preambleCheckBox);
            this.Controls.Add(this.scheduleAudioFileListCreationPanel);
            this.Controls.Add(this.priorityLabel);
            this.Name = "ScheduleRecordedAnnouncementAudioListCreationPanel";
            this.Size = new System.Drawing.Size(395, 491);
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Label priorityLabel;
        private Teltetia.Gui.Controls.ScheduleAudioListCreationPanel scheduleAudioFileListCreationPanel;
        private System.Windows.Forms.CheckBox preambleCheckBox;
        private DevExpress.XtraEditors.SpinEdit prioritySpinEdit;
    }
}
