using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Teltetia.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Resource;

namespace Teltetia.Gui.AudioFiles
{
    /// <summary>
    /// Progress of an audio file import: an overall bar, and one panel for each file being
    /// converted at the same time. The method given is started once the dialog is shown; the
    /// owner closes the dialog when the import has finished.
    /// </summary>
    public class AudioFileProgressDialog : BaseWindowView
    {
        /// <summary>
        /// As many panels as the import runs files at once.
        /// </summary>
        private const int MaximumNumberOfFilePanels = 10;
        private const int FilePanelHeight = 50;

        private readonly MethodInvoker methodToRun;
        private readonly object panelLock = new object();
        private readonly Dictionary<string, AudioFileProgressPanel> panelsInUse = new Dictionary<string, AudioFileProgressPanel>();
        private readonly List<AudioFileProgressPanel> freePanels = new List<AudioFileProgressPanel>();

        private ProgressBar overallProgressBar;
        private Panel filePanelContainer;

        public AudioFileProgressDialog(MethodInvoker methodToRun)
        {
            this.methodToRun = methodToRun;
            InitializeComponent();
            AdjustScreenLocationAndHeight(MaximumNumberOfFilePanels);
        }

        /// <summary>
        /// Shows the progress of one file on the panel given to that file (a free panel on its
        /// first report); the panel is freed once the file is completed. Safe from any thread.
        /// </summary>
        public void Report(AudioFileProgress progress)
        {
            AudioFileProgressPanel panel;
            lock (panelLock)
            {
                if (!panelsInUse.TryGetValue(progress.FileName, out panel))
                {
                    if (freePanels.Count == 0)
                    {
                        return;
                    }
                    panel = freePanels[0];
                    freePanels.RemoveAt(0);
                    panelsInUse.Add(progress.FileName, panel);
                }

                if (progress.State == AudioProgressState.OverallTaskCompleted)
                {
                    panelsInUse.Remove(progress.FileName);
                    freePanels.Add(panel);
                }
            }

            panel.Progress.Report(progress);
        }

        public void ReportOverallProgress(int progress)
        {
            overallProgressBar.Value = Math.Max(overallProgressBar.Minimum, Math.Min(overallProgressBar.Maximum, progress));
        }

        /// <summary>
        /// Shows one file panel for each file that can be converted at once (at most ten) and
        /// centres the dialog for its new height.
        /// </summary>
        public void AdjustScreenLocationAndHeight(int totalFileCount)
        {
            int panelCount = Math.Max(1, Math.Min(MaximumNumberOfFilePanels, totalFileCount));
            lock (panelLock)
            {
                foreach (AudioFileProgressPanel panel in panelsInUse.Values)
                {
                    filePanelContainer.Controls.Remove(panel);
                }
                foreach (AudioFileProgressPanel panel in freePanels)
                {
                    filePanelContainer.Controls.Remove(panel);
                }
                panelsInUse.Clear();
                freePanels.Clear();
                for (int index = 0; index < panelCount; index++)
                {
                    AudioFileProgressPanel panel = new AudioFileProgressPanel();
                    panel.Dock = DockStyle.Top;
                    filePanelContainer.Controls.Add(panel);
                    freePanels.Add(panel);
                }
            }

            ClientSize = new Size(ClientSize.Width, 40 + panelCount * FilePanelHeight);
            Rectangle workingArea = Screen.FromControl(this).WorkingArea;
            Location = new Point(workingArea.Left + (workingArea.Width - Width) / 2, workingArea.Top + Math.Max(0, (workingArea.Height - Height) / 2));
        }

        protected override void OnShown(EventArgs e)
        {
            base.OnShown(e);
            if (methodToRun != null)
            {
                methodToRun();
            }
        }

        private void InitializeComponent()
        {
            overallProgressBar = new ProgressBar();
            filePanelContainer = new Panel();
            SuspendLayout();
            overallProgressBar.Dock = DockStyle.Top;
            overallProgressBar.Height = 22;
            filePanelContainer.Dock = DockStyle.Fill;
            filePanelContainer.AutoScroll = true;
            Controls.Add(filePanelContainer);
            Controls.Add(overallProgressBar);
            Padding = new Padding(8);
            ClientSize = new Size(623, 40 + FilePanelHeight);
            ControlBox = false;
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            ShowInTaskbar = false;
            StartPosition = FormStartPosition.Manual;
            Text = string.Format("{0} {1}", Resources.IdAdding, Resources.IdAudioFiles);
            ResumeLayout(false);
        }
    }
}
