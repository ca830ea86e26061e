/*
 * Main-window behaviour for messages sent to the already running instance, the status bar, the
 * bottom log tabs, the flashing alarm button and the paste-special menu. A message brings the
 * window to the front and may open the project file it names. The status bar label shows either
 * the project state or a progress caption. Methods that may be called off the UI thread re-queue
 * themselves through BeginInvoke before touching controls. The two log viewers are created on
 * first use and hosted in a collapsible lower panel that these methods expand and the tab close
 * button collapses.
 */
using System;
using System.IO;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Models;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Main
{
    public partial class MainWindowView : BaseWindowView
    {
        #region Methods

        /// <summary>
        /// With no project loaded, the file is opened without checking its extension. Otherwise
        /// only a different file ending in ".vop" (compared case-sensitively) is opened, and only
        /// after the user confirms. A file with the same path as the current project is ignored.
        /// ArgumentException and IOException are shown as an error message instead of propagating.
        /// </summary>
        public void ProcessTeltetiaInstanceMessage(string message)
        {
            try
            {
                //force existing instance to show
                Activate();
                WindowState = FormWindowState.Maximized;

                //only if this application was started with a command line argument
                if (String.Empty != message)
                {
                    // FullName turns a relative argument into an absolute path, so the comparison
                    // below uses an absolute path.
                    var projectFile = new FileInfo(message);
                    if (null == Project.Universe)
                    {
                        CommandCacheService.ProjectOpen.Execute(projectFile.FullName);
                    }

                    else if (projectFile.FullName != Project.CurrentFileName &&
                        projectFile.Extension == ".vop" &&
                        MessageService.AskQuestion(projectFile.FullName, Resources.IdOpenProject))
                    {
                        CommandCacheService.ProjectOpen.Execute(projectFile.FullName);
                    }
                }
            }
            catch (ArgumentException ex)
            {
                MessageService.ShowError(string.Format(Resources.IdErrFailedToLoadProject, message, ex));
            }
            catch (IOException ex)
            {
                MessageService.ShowError(string.Format(Resources.IdErrFailedToLoadProject, message, ex));
            }
        }

        /// <summary>
        /// The label shows only the file name, not the full path, together with the icon of the
        /// open-project command.
        /// </summary>
        public void UpdateProjectStatusBarInfo(bool isProjectOpen)
        {
            if (!isProjectOpen)
            {
                statusBarProgressLabel.Text = Resources.IdNoProject;
                statusBarProgressLabel.Image = null;
            }
            else
            {
                statusBarProgressLabel.Text = Path.GetFileName(Project.CurrentFileName);
                statusBarProgressLabel.Image = CommandCacheService.ProjectOpen.Image;
            }
        }

        /// <summary>
        /// Unlike UpdateStatusBarProgress, this does not marshal, so it must run on the UI thread.
        /// HideStatusBarProgress hides only the bar, leaving this caption and image until something
        /// resets them.
        /// </summary>
        public void ShowStatusBarProgress(String labelText, Image image)
        {
            statusBarProgressLabel.Text = labelText;
            statusBarProgressLabel.Image = image;
            statusBarProgressBar.Visible = true;
        }

        /// <summary>
        /// Safe to call from worker threads: BeginInvoke queues the call and returns at once. The
        /// IsDisposed check drops updates that are still queued when the window is closed.
        /// </summary>
        public void UpdateStatusBarProgress(int value)
        {
            if (InvokeRequired)
            {
                BeginInvoke((Action<int>)UpdateStatusBarProgress, value);
                return;
            }

            if (!statusBarProgressBar.IsDisposed)
            {
                statusBarProgressBar.Value = value;
            }
        }

        public void HideStatusBarProgress()
        {
            statusBarProgressBar.Visible = false;
        }

        /// <summary>
        /// The viewer is built only on the first call and reused afterwards. Each call unhides its
        /// tab, selects it and expands the panel.
        /// </summary>
        public void ShowLogViewer()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)ShowLogViewer);
                return;
            }

            if (networkLogViewer == null)
            {
                networkLogViewer = new Teltetia.Gui.Controls.NetworkLogViewer();
                networkLogViewer.Dock = DockStyle.Fill;

                networkLogTabPage.Controls.Add(networkLogViewer);
            }

            networkLogTabPage.PageVisible = true;
            mMainDetails.SelectedTabPage = networkLogTabPage;
            TabGroupCollapsed = false;
        }

        /// <summary>
        /// Follows the same lazy pattern as ShowLogViewer, but for the compilation log tab.
        /// </summary>
        public void ShowCompilerLogViewer()
        {
            if (InvokeRequired)
            {
                BeginInvoke((MethodInvoker)ShowCompilerLogViewer);
                return;
            }

            if (compilationLogViewer == null)
            {
                compilationLogViewer = new Teltetia.Gui.Controls.CompilationLogViewer();
                compilationLogViewer.Dock = DockStyle.Fill;

                compilationLogTabPage.Controls.Add(compilationLogViewer);
            }

            compilationLogTabPage.PageVisible = true;
            mMainDetails.SelectedTabPage = compilationLogTabPage;
            TabGroupCollapsed = false;
        }

        /// <summary>
        /// Collapses the whole panel rather than closing a tab, so the existing viewers survive and
        /// are shown again by the Show methods.
        /// </summary>
        private void mMainDetails_CloseButtonClick(object sender, EventArgs e)
        {
            TabGroupCollapsed = true;
        }

        #endregion Methods

        #region Properties

        /// <summary>
        /// True hides the second panel of splitContainer1.
        /// </summary>
        private bool TabGroupCollapsed
        {
            get
            {
                return this.splitContainer1.Panel2Collapsed;
            }
            set
            {
                this.splitContainer1.Panel2Collapsed = value;
            }
        }

        #endregion Properties

        #region Event handlers

        private void OnAlarmFlashTimerTick(object sender, EventArgs e)
        {
            if (InvokeRequired)
            {
                BeginInvoke((EventHandler)OnAlarmFlashTimerTick, sender, e);
                return;
            }

            SetAlarmButtonColor();
        }

        /// <summary>
        /// While online with the button enabled, each tick swaps between the alarm color and the
        /// system Control color, so two ticks make one blink. Otherwise the button is reset to
        /// Control so it cannot stay highlighted.
        /// </summary>
        private void SetAlarmButtonColor()
        {
            if (NetworkService.Online && mAcknowledgeAlarmsToolStripButtonEx.Enabled)
            {
                if (mAcknowledgeAlarmsToolStripButtonEx.BackColor == DefaultTreeColor.AlarmSummaryBadColor)
                {
                    mAcknowledgeAlarmsToolStripButtonEx.BackColor = Color.FromKnownColor(KnownColor.Control);
                }
                else
                {
                    mAcknowledgeAlarmsToolStripButtonEx.BackColor = DefaultTreeColor.AlarmSummaryBadColor;
                }
            }
            else
            {
                mAcknowledgeAlarmsToolStripButtonEx.BackColor = Color.FromKnownColor(KnownColor.Control);
            }
        }

        /// <summary>
        /// The old items are cleared first so entries from the previous opening don't pile up. With
        /// no selection the submenu stays empty.
        /// </summary>
        private void OnEditMenuItemOpening(object sender, EventArgs e)
        {
            // Populate paste special menu item
            this.pasteSpecialToolStripMenuItem.DropDownItems.Clear();
            MainTreeEntityAdapter entity = mainTreeListController.SelectedEntityAdapter;
            if (null != entity)
            {
                foreach (ToolStripItem stripItem in entity.PasteSpecialToolStripMenuItems)
                {
                    this.pasteSpecialToolStripMenuItem.DropDownItems.Add(stripItem);
                }
            }
        }

        #endregion Event handlers

        #region Overrides

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
