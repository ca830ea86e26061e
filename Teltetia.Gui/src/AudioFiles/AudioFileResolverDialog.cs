/*
 * Asks how missing audio files should be handled and returns the choice as its DialogResult:
 * Ignore, OK after replacing them, or Retry after opening the audio file manager.
 */
using System;
using System.Windows.Forms;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.AudioFiles
{
    /// <summary>
    /// Shown when an opened project names audio files that the repository no longer holds. The
    /// user ignores them, replaces each with the shortest local file of its type, or resolves them
    /// by hand in the audio file manager.
    /// </summary>
    public class AudioFileResolverDialog : BaseWindowView
    {
        private Label questionLabel;
        private Button ignoreMissingButton;
        private Button replaceMissingButton;
        private Button manualResolveButton;

        public AudioFileResolverDialog()
        {
            InitializeComponent();
        }

        private void OnIgnoreMissingButtonClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Ignore;
        }

        private void OnReplaceMissingButtonClick(object sender, EventArgs e)
        {
            // The replacement runs before OK is set, so OK is only set once that call has
            // returned.
            AudioFileService.ReplaceMissingAudioFiles();
            DialogResult = DialogResult.OK;
        }

        private void OnManualResolveButtonClick(object sender, EventArgs e)
        {
            // Retry is set before the manager command runs, so it is already the result while that
            // command executes.
            DialogResult = DialogResult.Retry;
            CommandCacheService.ShowAudioFileManager.Execute();
        }

        private void InitializeComponent()
        {
            this.questionLabel = new System.Windows.Forms.Label();
            this.ignoreMissingButton = new System.Windows.Forms.Button();
            this.replaceMissingButton = new System.Windows.Forms.Button();
            this.manualResolveButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // questionLabel
            // 
            this.questionLabel.Location = new System.Drawing.Point(12, 12);
            this.questionLabel.Name = "questionLabel";
            this.questionLabel.Size = new System.Drawing.Size(370, 40);
            this.questionLabel.Text = "IdHowShouldTheMissingAudioFilesBeResolved";
            // 
            // ignoreMissingButton
            // 
            this.ignoreMissingButton.Location = new System.Drawing.Point(12, 60);
            this.ignoreMissingButton.Name = "ignoreMissingButton";
            this.ignoreMissingButton.Size = new System.Drawing.Size(116, 23);
            this.ignoreMissingButton.TabIndex = 0;
            this.ignoreMissingButton.Text = "IdIgnoreMissing";
            this.ignoreMissingButton.UseVisualStyleBackColor = true;
            this.ignoreMissingButton.Click += new System.EventHandler(this.OnIgnoreMissingButtonClick);
            // 
            // replaceMissingButton
            // 
            this.replaceMissingButton.Location = new System.Drawing.Point(139, 60);
            this.replaceMissingButton.Name = "replaceMissingButton";
            this.replaceMissingButton.Size = new System.Drawing.Size(116, 23);
            this.replaceMissingButton.TabIndex = 1;
            this.replaceMissingButton.Text = "IdReplaceMissing";
            this.replaceMissingButton.UseVisualStyleBackColor = true;
            this.replaceMissingButton.Click += new System.EventHandler(this.OnReplaceMissingButtonClick);
            // 
            // manualResolveButton
            // 
            this.manualResolveButton.Location = new System.Drawing.Point(266, 60);
            this.manualResolveButton.Name = "manualResolveButton";
            this.manualResolveButton.Size = new System.Drawing.Size(116, 23);
            this.manualResolveButton.TabIndex = 2;
            this.manualResolveButton.Text = "IdManualResolve";
            this.manualResolveButton.UseVisualStyleBackColor = true;
            this.manualResolveButton.Click += new System.EventHandler(this.OnManualResolveButtonClick);
            // 
            // AudioFileResolverDialog
            // 
            this.ClientSize = new System.Drawing.Size(394, 95);
            this.Controls.Add(this.questionLabel);
            this.Controls.Add(this.ignoreMissingButton);
            this.Controls.Add(this.replaceMissingButton);
            this.Controls.Add(this.manualResolveButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "AudioFileResolverDialog";
            this.Text = "IdMissingAudioFilesDetected";
            this.ResumeLayout(false);
        }
    }
}
