/*
 * Shows the progress of an audio file operation in a group box: the caption holds the file name, a
 * label holds the progress text, and a bar shows the percentage or a marquee. The Progress
 * property hands out a System.Progress created in the constructor, and each Report by a producer
 * raises ProgressChanged, which runs OnProgressChanged. System.Progress captures the
 * SynchronizationContext current when it is constructed. When the panel is built on the UI thread,
 * reports made on worker threads are therefore posted back to that thread before the controls are
 * touched. IsFinished follows the state of the latest report.
 */
using System;
using System.Windows.Forms;

using Teltetia.AudioFiles;

namespace Teltetia.Gui.Controls
{
    public class AudioFileProgressPanel : UserControl
    {
        #region Properties
         
        /// <summary>
        /// Exposed as IProgress so callers can only report; the handler stays private to the panel.
        /// </summary>
        public IProgress<AudioFileProgress> Progress
        {
            get { return progress; }
        }

        public bool IsFinished
        {
            get { return isFinished; }
        }
        #endregion

        #region Private methods
        
        private void OnProgressChanged(object sender, AudioFileProgress e)
        {
            // Becomes false again if a later report has any state other than Done.
            isFinished = (e.State == AudioProgressState.Done);
            this.label.Text = e.ProgressText;
            this.groupControl.Text = e.FileName;
            // In marquee mode the percentage in the report is ignored.
            if (e.ShowMarquee == true)
                this.progressBarControl.Style = ProgressBarStyle.Marquee;
            else
            {
                if (this.progressBarControl.Style != ProgressBarStyle.Continuous)
                    this.progressBarControl.Style = ProgressBarStyle.Continuous;
                // ProgressBar throws ArgumentOutOfRangeException for values outside Minimum to
                // Maximum, which are 0 and 100 here because the designer leaves them unset.
                this.progressBarControl.Value = e.ProgressPercentage;
            }
        }
        #endregion


        #region Protected methods
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

         private void InitializeComponent()
        {
            this.panel1 = new System.Windows.Forms.Panel();
            this.progressBarControl = new System.Windows.Forms.ProgressBar();
            this.label = new System.Windows.Forms.Label();
            this.groupControl = new DevExpress.XtraEditors.GroupControl();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).BeginInit();
            this.groupControl.SuspendLayout();
            this.SuspendLayout();
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.progressBarControl);
            this.panel1.Controls.Add(this.label);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(6, 25);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(595, 19);
            this.panel1.TabIndex = 3;
            // 
            // progressBarControl
            // 
            this.progressBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.progressBarControl.Location = new System.Drawing.Point(144, 0);
            this.progressBarControl.Name = "progressBarControl";
            this.progressBarControl.Size = new System.Drawing.Size(451, 19);
            this.progressBarControl.TabIndex = 1;
            // 
            // label
            // 
            this.label.AutoEllipsis = true;
            this.label.Dock = System.Windows.Forms.DockStyle.Left;
            this.label.Location = new System.Drawing.Point(0, 0);
            this.label.Name = "label";
            this.label.Size = new System.Drawing.Size(144, 19);
            this.label.TabIndex = 2;
            this.label.Text = "...";
            this.label.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // groupControl
            // 
            this.groupControl.AppearanceCaption.Options.UseTextOptions = true;
            this.groupControl.AppearanceCaption.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
            this.groupControl.Controls.Add(this.panel1);
            this.groupControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.groupControl.Location = new System.Drawing.Point(0, 0);
            this.groupControl.LookAndFeel.UseDefaultLookAndFeel = false;
            this.groupControl.Name = "groupControl";
            this.groupControl.Padding = new System.Windows.Forms.Padding(4);
            this.groupControl.Size = new System.Drawing.Size(607, 50);
            this.groupControl.TabIndex = 1;
            // 
            // AudioFileProgressPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.groupControl);
            this.Name = "AudioFileProgressPanel";
            this.Size = new System.Drawing.Size(607, 50);
            this.panel1.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.groupControl)).EndInit();
            this.groupControl.ResumeLayout(false);
            this.ResumeLayout(false);

        }
         #endregion

         #region Components
         private System.ComponentModel.IContainer components;
         private System.Windows.Forms.Label label;
         private System.Windows.Forms.ProgressBar progressBarControl;
         private System.Windows.Forms.Panel panel1;
         private DevExpress.XtraEditors.GroupControl groupControl;
         #endregion


        #region Private fields
        private System.Progress<AudioFileProgress> progress;
        private bool isFinished;
        #endregion


        public AudioFileProgressPanel()
        {
            InitializeComponent();

            this.progress = new System.Progress<AudioFileProgress>();
            this.progress.ProgressChanged += OnProgressChanged;

            // Clears the designer's "..." placeholder so nothing is shown until the first report
            // arrives.
            this.label.Text = string.Empty;
            this.groupControl.Text = string.Empty;
            this.progressBarControl.Value = 0;
        }
    }
}
