namespace Teltetia.Gui.Controls
{
    partial class VTPAudioFileCreationControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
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

        /// <summary> 
        /// Required method for DLL support - modify contents with code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.uxpAudioFileSelectionPanel = new Teltetia.Gui.Controls.VTPAudioFileSelectionPanel();
            this.vtpAudioFilesMenu = new System.Windows.Forms.MenuStrip();
            this.vtpAudioFilesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.vtpAudioFilesMenu.SuspendLayout();
            this.SuspendLayout();
            // 
            // uxpAudioFileSelectionPanel
            // 
            this.uxpAudioFileSelectionPanel.AddPauseVisible = false;
            this.uxpAudioFileSelectionPanel.AddTextVisible = false;
            this.uxpAudioFileSelectionPanel.AudioListLengthText = "Audio Capacity Used:";
            this.uxpAudioFileSelectionPanel.CalculateLengthPerAudioFile = false;
            this.uxpAudioFileSelectionPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.uxpAudioFileSelectionPanel.Location = new System.Drawing.Point(0, 27);
            this.uxpAudioFileSelectionPanel.Name = "uxpAudioFileSelectionPanel";
            this.uxpAudioFileSelectionPanel.Size = new System.Drawing.Size(703, 476);
            this.uxpAudioFileSelectionPanel.SplitterDistance = 301;
            this.uxpAudioFileSelectionPanel.TabIndex = 0;
            this.uxpAudioFileSelectionPanel.UsePercentageTotal = true;
            this.uxpAudioFileSelectionPanel.SelectNewRows = false;
            // 
            // vtpAudioFilesMenu
            // 
            this.vtpAudioFilesMenu.BackColor = System.Drawing.Color.Transparent;
            this.vtpAudioFilesMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.vtpAudioFilesLabel,
            this.toolStripSeparator1});
            this.vtpAudioFilesMenu.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.vtpAudioFilesMenu.Location = new System.Drawing.Point(0, 0);
            this.vtpAudioFilesMenu.Name = "vtpAudioFilesMenu";
            this.vtpAudioFilesMenu.Padding = new System.Windows.Forms.Padding(2);
            this.vtpAudioFilesMenu.Size = new System.Drawing.Size(703, 27);
            this.vtpAudioFilesMenu.TabIndex = 1;
            this.vtpAudioFilesMenu.TabStop = true;
            this.vtpAudioFilesMenu.Text = "toolStrip1";
            // 
            // vtpAudioFilesLabel
            // 
            this.vtpAudioFilesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.vtpAudioFilesLabel.Name = "vtpAudioFilesLabel";
            this.vtpAudioFilesLabel.Size = new System.Drawing.Size(97, 20);
            this.vtpAudioFilesLabel.Text = "IdVTPAudioFiles";
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 23);
            // 
            // VTPAudioFileCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.uxpAudioFileSelectionPanel);
            this.Controls.Add(this.vtpAudioFilesMenu);
            this.Name = "VTPAudioFileCreationControl";
            this.Size = new System.Drawing.Size(703, 503);
            this.vtpAudioFilesMenu.ResumeLayout(false);
            this.vtpAudioFilesMenu.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        /// <summary>
        /// Set up with pause and text adding hidden, new rows not selected, and UsePercentageTotal
        /// on. Every member of the control dereferences this field without a null check.
        /// </summary>
        private VTPAudioFileSelectionPanel uxpAudioFileSelectionPanel;
        private System.Windows.Forms.MenuStrip vtpAudioFilesMenu;
        private System.Windows.Forms.ToolStripLabel vtpAudioFilesLabel;
        private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    }
}
