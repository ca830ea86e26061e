/*
 * Edits a TelcoLine's preamble mode and preamble list through an embedded PreamblePriorityPanel,
 * whose radio buttons, grid, audio length column and binding list the constructor borrows so this
 * class can drive them directly. SetControlDetail loads a line into those controls and remembers
 * it, and SetEntityDetail writes the chosen mode and the panel's list back to that line or to
 * another one. Copy and paste carry the three mode flags and duplicated preamble rows through a
 * PreambleClipboardData. Edits in the inner panel reach OnChanging only after AddEventHandlers has
 * subscribed to its Modified event.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    public class PreambleLinePanel : BaseTelcoDeviceEntityPanel 
    {
        #region private data members

        /// <summary>
        /// Stays null until SetControlDetail receives a TelcoLine; SetEntityDetail(),
        /// PerformValidation and the world branch of GetAudioFileList read it.
        /// </summary>
        private TelcoLine line;
        private ToolStripRadioButton universeRadioButton;
        private ToolStripRadioButton worldRadioButton;
        private ToolStripRadioButton deviceRadioButton;
        private DevExpress.XtraGrid.Columns.GridColumn audioLengthColumn;
        private DevExpress.XtraGrid.Views.Grid.GridView gridView;
        private BindingList<PreambleViewData> dataSource;

        #endregion

        #region construction

        public PreambleLinePanel()
        {
            InitializeComponent();

            universeRadioButton = preamblePriorityPanel.UniverseRadioButton;
            worldRadioButton = preamblePriorityPanel.WorldRadioButton;
            deviceRadioButton = preamblePriorityPanel.DeviceRadioButton;

            audioLengthColumn = preamblePriorityPanel.AudioLengthColumn;
            gridView = preamblePriorityPanel.GridView;
            // This is the inner panel's own list, so clearing or adding items here changes the
            // grid rows directly.
            dataSource = preamblePriorityPanel.DataSource;

            // Setting Width, MinWidth and MaxWidth all to 125 fixes the column at 125 pixels so it
            // cannot be resized.
            audioLengthColumn.Width = 125;
            audioLengthColumn.MaxWidth = 125;
            audioLengthColumn.MinWidth = 125;
        }

        #endregion

        #region public

        public override void AddEventHandlers()
        {
            preamblePriorityPanel.Modified += OnPreamblePriorityPanelModified;
        }

        public override void RemoveEventHandlers()
        {
            preamblePriorityPanel.Modified -= OnPreamblePriorityPanelModified;

            // Also detaches the inner panel's own handlers.
            preamblePriorityPanel.RemoveEventHandlers();
        }

        public override void SetControlDetail(DeviceEntity entity)
        {
            line = entity as TelcoLine;
            if (line != null)
            {
                // Universe and World lock the grid against editing; Custom leaves AllowEditing as
                // it was, and OnPreamblePriorityPanelModified sets it again from the Custom
                // button.
                switch (line.PreambleMode)
                {
                    case PreambleMode.Universe:
                        universeRadioButton.Checked = true;
                        preamblePriorityPanel.AllowEditing = false;
                        break;
                    case PreambleMode.World:
                        worldRadioButton.Checked = true;
                        preamblePriorityPanel.AllowEditing = false;
                        break;
                    case PreambleMode.Custom:
                        deviceRadioButton.Checked = true;
                        break;
                }

                preamblePriorityPanel.SetPreambleList(line.Preambles);
            }
        }

        public override void SetEntityDetail()
        {
            // Writes into the line last loaded by SetControlDetail; if that entity was not a
            // TelcoLine, the call writes nothing.
            SetEntityDetail(line);
        }
 
        public override void SetEntityDetail(DeviceEntity entity)
        {
            TelcoLine dstLine = entity as TelcoLine;
            if (dstLine != null)
            {
                // The device button is checked first, then world; when neither is checked the line
                // gets Universe.
                if (deviceRadioButton.Checked)
                {
                    dstLine.PreambleMode = PreambleMode.Custom; ;
                }
                else if (worldRadioButton.Checked)
                {
                    dstLine.PreambleMode = PreambleMode.World;
                }
                else
                {
                    dstLine.PreambleMode = PreambleMode.Universe;
                }

                // Clearing before AddRange leaves the line with exactly the panel's list rather
                // than the old entries plus the new ones.
                dstLine.Preambles.Clear();
                dstLine.Preambles.AddRange(preamblePriorityPanel.GetPreambleList());
            }
        }

        public override List<string> PerformValidation()
        {
            List<string> errorList = new List<string>();

            // While the disabled overlay is shown no checks run and an empty list is returned.
            if (!IsDisabledPanelVisible)
            {
                // Only a Custom mode list is checked for conflicting priority ranges.
                if (preamblePriorityPanel.DeviceRadioButton.Checked && 
                    PreambleManager.ValidatePreambleRanges(preamblePriorityPanel.GetPreambleList()) == false)
                {
                    // The message reads as the line label, the line number, a colon, then the
                    // conflict text.
                    errorList.Add(string.Format(@"{0} {1}: {2}", Resources.IdLine, line.LineNumber,
                        Resources.IdPreamblePrioritiesHaveConflictingRanges));
                }
            }

            return errorList;
        }

        public override BaseClipboardData CopyClipboard()
        {
            // need to make sure the current cell gets processed
            gridView.PostEditor();

            // Duplicating means later grid edits do not change what was copied.
            List<PreambleViewData> preambleProxyList = DuplicatePreambleProxyList(dataSource);

            return new PreambleClipboardData(universeRadioButton.Checked, worldRadioButton.Checked,
                deviceRadioButton.Checked, preambleProxyList);
        }

        public override void PasteClipboard(BaseClipboardData clipboardData)
        {
            PreambleClipboardData data = clipboardData as PreambleClipboardData;

            if (data != null)
            {
                // make a copy of the clipboard contents to prevent multiple
                // pastes with the same data from screwing up
                List<PreambleViewData> preambleList = DuplicatePreambleProxyList(data.Preambles);

                // remove existing preambles
                dataSource.Clear();

                // paste the new preambles
                foreach (PreambleViewData proxy in preambleList)
                {
                    dataSource.Add(proxy);
                }

                // The three flags are restored exactly as copied, after the rows are replaced.
                universeRadioButton.Checked = data.IsUniverse;
                worldRadioButton.Checked = data.IsWorld;
                deviceRadioButton.Checked = data.IsDevice;

                // Toolbar state is refreshed because the row set has just changed.
                preamblePriorityPanel.UpdateToolBarButtonState();

                // Reports the paste as a change in the same way as an edit in the inner panel.
                OnChanging();
            }
        }

        /// <summary>
        /// Collects the audio files of whichever list the selected mode uses, skipping preambles
        /// with no audio file; repeated files are kept.
        /// </summary>
        public override List<AudioFile> GetAudioFileList()
        {
            List<AudioFile> fileList = new List<AudioFile>();
            SortedPreambleList preambleList = null;

            // if the universe or world preamble setting is being used, 
            // just use the audio file list attached to the universe or world preamble list
            if (universeRadioButton.Checked)
            {
                preambleList = Teltetia.BusinessLayer.Project.Universe.Preambles;                 
            }
            else if (worldRadioButton.Checked)
            {
                // Assumes the line's hardware device is a WorldEntity; the cast throws an
                // InvalidCastException otherwise.
                preambleList = ((WorldEntity)line.HardwareDevice).World.Preambles;
            }

            if (preambleList != null)
            {
                foreach (Preamble preamble in preambleList)
                {
                    if (preamble.AudioFile != null)
                    {
                        fileList.Add(preamble.AudioFile);
                    }
                }
            }
            // since the device preamble setting is being used, use the audio file list
            // attached to this line
            else
            {
                // Reads the grid rows, so unsaved edits in Custom mode are included.
                foreach (PreambleViewData proxy in dataSource)
                {
                    if (proxy.AudioFile != null)
                    {
                        fileList.Add(proxy.AudioFile);
                    }
                }
            }

            return fileList;
        }

        #endregion

        #region private

        /// <summary>
        /// Copies only MinPriority, MaxPriority and the AudioFile reference into a new Preamble;
        /// the audio file object itself is shared, not copied.
        /// </summary>
        private PreambleViewData DuplicatePreambleProxy(PreambleViewData proxy)
        {
            return new PreambleViewData(new Preamble()
            {
                MinPriority = proxy.MinPriority,
                MaxPriority = proxy.MaxPriority,
                AudioFile = proxy.AudioFile
            });
        }

        /// <summary>
        /// Takes an IList so both the grid's BindingList and the clipboard's list can be passed;
        /// order is kept, and any element that is not a PreambleViewData makes the foreach cast
        /// throw.
        /// </summary>
        private List<PreambleViewData> DuplicatePreambleProxyList(IList proxyList)
        {
            List<PreambleViewData> newProxyList = new List<PreambleViewData>();

            foreach (PreambleViewData prevProxy in proxyList)
            {
                PreambleViewData newProxy = DuplicatePreambleProxy(prevProxy);

                newProxyList.Add(newProxy);
            }

            return newProxyList;
        }

        private void OnPreamblePriorityPanelModified(object sender, EventArgs e)
        {
            // Editing is re-evaluated on every Modified event, so it is enabled only while Custom
            // mode is selected.
            preamblePriorityPanel.AllowEditing = deviceRadioButton.Checked;

            OnChanging();
        }

        #endregion

        #region: Visual Studio generated code

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Disposes designer-created components only when called from Dispose rather than from
            // a finalizer.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.preamblePriorityPanel = new PreamblePriorityPanel();
            this.SuspendLayout();
            // 
            // disabledPanel
            // 
            this.disabledPanel.Size = new System.Drawing.Size(634, 479);
            // 
            // preamblePriorityPanel
            // 
            this.preamblePriorityPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.preamblePriorityPanel.Location = new System.Drawing.Point(0, 0);
            this.preamblePriorityPanel.Name = "preamblePriorityPanel";
            this.preamblePriorityPanel.Size = new System.Drawing.Size(634, 479);
            this.preamblePriorityPanel.TabIndex = 1;
            // 
            // PreambleLinePanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.Controls.Add(this.preamblePriorityPanel);
            this.Name = "PreambleLinePanel";
            this.Size = new System.Drawing.Size(634, 479);
            this.Controls.SetChildIndex(this.disabledPanel, 0);
            this.Controls.SetChildIndex(this.preamblePriorityPanel, 0);
            this.ResumeLayout(false);
        }

        #endregion

        /// <summary>
        /// Designer container disposed in Dispose when set.
        /// </summary>
        private IContainer components;

        /// <summary>
        /// Created in InitializeComponent and docked to fill the panel; every borrowed control and
        /// list comes from it.
        /// </summary>
        private PreamblePriorityPanel preamblePriorityPanel;
    }
}
