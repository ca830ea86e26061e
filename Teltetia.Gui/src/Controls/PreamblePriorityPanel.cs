/*
 * Edits a list of preambles in a grid where each row pairs a minimum and maximum priority with an
 * audio file and shows that file's length, with a footer total that turns red above a configurable
 * limit. Rows are PreambleViewData wrappers around Preamble objects, held in one BindingList bound
 * to the grid; SetPreambleList fills it and GetPreambleList reads it back. Cell edits, the New and
 * Delete buttons, the Delete and Insert keys and the radio buttons raise Modified. The constructor
 * subscribes to static AudioFileService events and grid events, so owners must call
 * RemoveEventHandlers when done with the control.
 */
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class PreamblePriorityPanel : UserControl
	{
        /// <summary>
        /// Created once and bound to the grid for the control's whole life; the DataSource
        /// property, GetPreambleList and the footer total all read this same list.
        /// </summary>
        private readonly BindingList<PreambleViewData> dataSource;
        /// <summary>
        /// Sentinel entry whose path text is inserted first in the combo list and compared in
        /// OnAudioFileComboBoxEditValueChanging to turn the "none" choice back into a null audio
        /// file.
        /// </summary>
        private readonly AudioFileStatus audioFileStatusNone;
        /// <summary>
        /// Recomputed by CalculateTotalAudioFileLength on every footer draw; its value between
        /// draws is not used.
        /// </summary>
        private int totalAudioFileLength;
        /// <summary>
        /// Footer threshold in milliseconds; starts at the PreambleManager default and can be
        /// changed through MaxAudioFileLengthInMilliseconds.
        /// </summary>
        private int maxAudioFileLengthInMilliseconds;

        public event EventHandler Modified;

        public PreamblePriorityPanel()
        {
            // LayoutControl must follow InitializeComponent because it sets images and options on
            // controls created there.
            InitializeComponent();
            LayoutControl();

            this.dataSource = new BindingList<PreambleViewData>();
            this.mainGrid.DataSource = this.dataSource;

            this.maxAudioFileLengthInMilliseconds = PreambleManager.DefaultMaximumLengthOfPreamblesInMilliseconds;

            this.audioFileStatusNone = new AudioFileStatus
                (
                    Teltetia.Devices.AudioFileTypes.Preambles,
                    Resources.IdNone, 
                    AudioFileLocation.LocalAndRemote
                );
            
            // The static service events keep a reference to this control until RemoveEventHandlers
            // detaches them.
            this.AttachEventHandlers();
		}

        #region Properties
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public BindingList<PreambleViewData> DataSource
        {
            get { return this.dataSource; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridView GridView
        {
            get { return this.mainGridView; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripRadioButton UniverseRadioButton
        {
            get { return this.universeRadioButton; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripRadioButton WorldRadioButton
        {
            get { return this.worldRadioButton; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripRadioButton DeviceRadioButton
        {
            get { return this.deviceRadioButton; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn AudioLengthColumn
        {
            get { return this.audioLengthColumn; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ToolStripSeparator UniverseSeperator
        {
            get { return this.universeSeperator; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ToolStripSeparator WorldSeparator
        {
            get { return this.worldSeparator; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        internal ToolStripSeparator DeviceSeparator
        {
            get { return this.deviceSeparator; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool AllowEditing
        {
            get { return this.mainGrid.Enabled; }

            set
            {
                this.newButton.Enabled = value;
                this.deleteButton.Enabled = value;
                // The grid must be enabled before UpdateToolBarButtonState runs, because that
                // method checks AllowEditing, which reads mainGrid.Enabled; enabling then narrows
                // the buttons to what the row count allows.
                this.mainGrid.Enabled = value;
                if (value)
                {
                    this.UpdateToolBarButtonState();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public int MaxAudioFileLengthInMilliseconds
        {
            get { return this.maxAudioFileLengthInMilliseconds; }
            set { this.maxAudioFileLengthInMilliseconds = value; }
        }
        #endregion

        #region Private Methods
        private void AttachEventHandlers()
        {
            // These service events may fire off the UI thread; both handlers re-post themselves
            // through BeginInvoke.
            AudioFileService.AudioFileDeleted += new AudioFileEventHandler(OnAudioFileDeleted);
            AudioFileService.AudioFileRenamed += new AudioFileChangedEventHandler(OnAudioFileRenamed);

            this.audioFileComboBox.CustomDisplayText += new CustomDisplayTextEventHandler(OnAudioFileComboBoxCustomDisplayText);
            this.audioFileComboBox.QueryPopUp += new CancelEventHandler(OnAudioFileComboBoxQueryPopUp);
            
            this.mainGridView.MouseDown += new MouseEventHandler(this.OnMouseDown);
            this.mainGridView.KeyUp += new KeyEventHandler(this.OnKeyUp);
        }

        private void OnModified()
        {
            if (this.Modified != null)
            {
                this.Modified(this, new EventArgs());
            }
        }

        private void LayoutControl()
        {
            this.newButton.Image = ImageService.GetBitmap("new.bmp");
            this.deleteButton.Image = ImageService.GetBitmap("delete.bmp");
            // The list is empty until rows are added, so Delete starts disabled.
            this.deleteButton.Enabled = false;

            // Opens the cell editor on the first mouse press instead of after a second click.
            this.mainGridView.OptionsBehavior.EditorShowMode = DevExpress.Utils.EditorShowMode.MouseDown;
        }

        private void UpdateColumnValuesForSelectedRows(object value, GridColumn column)
        {
            try
            {
                // EndUpdate runs in finally so grid repainting resumes even if setting a cell
                // throws.
                this.mainGridView.BeginUpdate();

                foreach (int rowIndex in this.mainGridView.GetSelectedRows())
                {
                    this.mainGridView.SetRowCellValue(rowIndex, column, value);
                }
            }
            finally
            {
                this.mainGridView.EndUpdate();
            }
        }

        private void CalculateTotalAudioFileLength()
        {
            // Each distinct AudioFile is counted once; with rows using files A (2000 ms), A and B
            // (500 ms) the total is 2500, not 4500.
            List<AudioFile> doneAudioFileList = new List<AudioFile>();

            this.totalAudioFileLength = 0;

            foreach (PreambleViewData preamble in this.dataSource)
            {
                AudioFile audioFile = preamble.AudioFile;
                if (audioFile != null && !doneAudioFileList.Contains(audioFile))
                {
                    doneAudioFileList.Add(audioFile);
                    this.totalAudioFileLength += AudioFileService.GetAudioFileStatus(audioFile).LengthInMilliseconds;
                }
            }
        }

        private int AudioFileComparison(AudioFileStatus x, AudioFileStatus y)
        {
            // Orders the combo entries by their displayed path text, using the culture-aware
            // string comparison.
            return x.FilenameAndPartialRelativePath.CompareTo(y.FilenameAndPartialRelativePath);
        }
        #endregion

        #region Event Handling
        private void OnAudioFileDeleted(AudioFileStatus audioFileStatus)
        {
            if (this.InvokeRequired)
            {
                // Re-posts the call to the UI thread asynchronously and returns, so the grid is
                // touched only on its own thread.
                this.BeginInvoke(new AudioFileEventHandler(this.OnAudioFileDeleted), new object[] { audioFileStatus });
                return;
            }

            // Commits any open editor first so the loop compares committed cell values.
            this.mainGridView.PostEditor();

            for (int rowIndex = 0; rowIndex < this.mainGridView.RowCount; rowIndex++)
            {
                AudioFile audioFile = this.mainGridView.GetRowCellValue(rowIndex, this.audioFileColumn) as AudioFile;
                if (audioFile != null && audioFile.FilenameAndRelativePath == audioFileStatus.FilenameAndRelativePath)
                {
                    // Rows that used the deleted file fall back to no audio file, shown as the
                    // "none" text.
                    this.mainGridView.SetRowCellValue(rowIndex, this.audioFileColumn, null);
                    this.mainGridView.UpdateTotalSummary();
                }
            }
        }

        /// <summary>
        /// Only repaints matching cells; the new name appears because
        /// OnAudioFileComboBoxCustomDisplayText asks AudioFileService for the current status on
        /// each draw.
        /// </summary>
        private void OnAudioFileRenamed(AudioFileStatus previousAudioFileStatus, AudioFileStatus newAudioFileStatus)
        {
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileChangedEventHandler(this.OnAudioFileRenamed), new object[] { previousAudioFileStatus, newAudioFileStatus });
                return;
            }

            this.mainGridView.PostEditor();

            for (int rowIndex = 0; rowIndex < this.mainGridView.RowCount; rowIndex++)
            {
                AudioFile audioFile = mainGridView.GetRowCellValue(rowIndex, this.audioFileColumn) as AudioFile;
                if (audioFile != null && audioFile.FilenameAndRelativePath == newAudioFileStatus.FilenameAndRelativePath)
                {
                    this.mainGridView.RefreshRowCell(rowIndex, this.audioFileColumn);
                }
            }
        }
        
        private void OnAudioFileComboBoxCustomDisplayText(object sender, CustomDisplayTextEventArgs e)
        {
            // Cells hold AudioFile objects, but the combo items are path strings, so the shown
            // text is built from the file's current status; null shows the "none" resource.
            AudioFile audioFile = e.Value as AudioFile;
            if (audioFile != null)
            {
                AudioFileStatus status = AudioFileService.GetAudioFileStatus(audioFile);
                e.DisplayText = status.FilenameAndPartialRelativePath;
            }
            else
            {
                e.DisplayText = Resources.IdNone;
            }
        }

        private void OnAudioFileComboBoxQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            ComboBoxEdit comboBox = sender as ComboBoxEdit;

            // rebuild tones combo box every time to ensure full accuracy
            comboBox.Properties.Items.Clear();

            // Items are plain path strings; OnAudioFileComboBoxEditValueChanging converts the
            // chosen string back into an AudioFile.
            List<AudioFileStatus> availableAudioFiles = AudioFileService.GetAvailableAudioFilesOfType(Teltetia.Devices.AudioFileTypes.Preambles);
            availableAudioFiles.Sort(new Comparison<AudioFileStatus>(AudioFileComparison));
            foreach (AudioFileStatus status in availableAudioFiles)
            {
                comboBox.Properties.Items.Add(status.FilenameAndPartialRelativePath);
            }

            // Inserted after sorting so the "none" entry always stays at the top.
            comboBox.Properties.Items.Insert(0, this.audioFileStatusNone.FilenameAndPartialRelativePath);
        }

        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // Commits a pending cell edit before the list changes.
            this.mainGridView.PostEditor();

            Preamble preamble = null;
            if (dataSource.Count == 0)
            {
                preamble = PreambleManager.Create();
            }
            else
            {
                // A new row is created from the last row's Preamble; only the first row uses the
                // parameterless Create.
                preamble = PreambleManager.Create(dataSource[dataSource.Count - 1].Preamble);
            }

            PreambleViewData preambleViewData = new PreambleViewData(preamble);
            dataSource.Add(preambleViewData);

            this.OnModified();

            this.UpdateToolBarButtonState();

            // Delete is enabled here only when editing is allowed and rows exist; since sorting
            // and grouping are disabled, the new row's handle equals its list index, Count - 1.
            if (this.deleteButton.Enabled)
            {
                this.mainGridView.ClearSelection();
                this.mainGridView.FocusedRowHandle = this.dataSource.Count - 1;
                this.SelectFocusedRow();
            }
        }

        private void OnDeleteButtonClick(object sender, EventArgs e)
        {
            // Modified is raised only when rows were actually removed.
            if (this.mainGridView.SelectedRowsCount > 0)
            {
                this.mainGridView.DeleteSelectedRows();
                this.OnModified();
            }

            this.UpdateToolBarButtonState();

            if (this.deleteButton.Enabled)
            {
                this.SelectFocusedRow();
            }
        }

        private void OnAudioFileComboBoxEditValueChanged(object sender, EventArgs e)
        {
            // Posts the combo value to the cell at once, so the change reaches the row without
            // leaving the cell.
            mainGridView.PostEditor();
            this.OnModified();
        }

        private void OnAudioFileComboBoxEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Length is stored on the focused row only; copying to other selected rows in
            // OnMainGridViewCellValueChanging covers only the audio file column.
            PreambleViewData preamble = (PreambleViewData)this.mainGridView.GetRow(this.mainGridView.FocusedRowHandle);
            string value = e.NewValue as string;

            // The selected string is compared with the sentinel's path text; a match stores null
            // and a zero length.
            if (value.Equals(this.audioFileStatusNone.FilenameAndPartialRelativePath))
            {
                e.NewValue = null;
                preamble.Length = 0;
            }
            else
            {
                AudioFileStatus status = AudioFileService.GetAudioFileStatus(Teltetia.Devices.AudioFileTypes.Preambles, value);
                e.NewValue = AudioFileService.GetAudioFile(status);
                // Length is in milliseconds and feeds the length column and its display text.
                preamble.Length = status.LengthInMilliseconds;
            }

            this.mainGridView.UpdateTotalSummary();
        }

        private void OnMainGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            // With several rows selected, an audio file choice is copied to every selected row, so
            // one edit can set many rows.
            if (this.mainGridView.SelectedRowsCount > 1 && e.Column == this.audioFileColumn)
            {
                this.UpdateColumnValuesForSelectedRows(e.Value, this.audioFileColumn);
            }

            this.OnModified();
        }

        private void OnGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == this.audioLengthColumn)
            {
                int value = Convert.ToInt32(e.Value);
                // Zero or negative lengths, as for rows with no audio file, show an empty cell;
                // for example 0 gives "".
                if (value < 1)
                {
                    e.DisplayText = string.Empty;
                }
                else
                {
                    e.DisplayText = AudioFileService.GetFormattedTimeStringFromMilliseconds(value);
                }
            }
        }

        private void OnCustomDrawFooterCell(object sender, FooterCellCustomDrawEventArgs e)
        {
            // The footer replaces the grid's own sum with the de-duplicated total, so shared files
            // are not counted twice.
            if (e.Column == this.audioLengthColumn && e.Info.SummaryItem.SummaryType == SummaryItemType.Sum)
            {
                string text = Resources.IdTotal;

                this.CalculateTotalAudioFileLength();
                int totalAudioFileLengthInMilliseconds = this.totalAudioFileLength;
                e.Info.DisplayText = AudioFileService.GetFormattedTimeStringFromMilliseconds(text, totalAudioFileLengthInMilliseconds);

                // For example, with a 30000 ms limit, a 32000 ms total is drawn red and 30000 ms
                // is drawn in the normal text colour.
                if (totalAudioFileLengthInMilliseconds > this.maxAudioFileLengthInMilliseconds)
                {
                    e.Appearance.ForeColor = System.Drawing.Color.Red;
                }
                else
                {
                    e.Appearance.ForeColor = System.Drawing.Color.FromKnownColor(System.Drawing.KnownColor.ControlText);
                }
            }
        }

        private void OnRadioButtonCheckedChanged(object sender, EventArgs e)
        {
            this.OnModified();
        }

        private void OnMouseDown(object sender, MouseEventArgs e)
        {
            // Handles clicks only while several rows are selected, so single-row clicks keep the
            // grid's default behaviour.
            if (this.mainGridView.SelectedRowsCount > 1)
            {
                GridHitInfo grid = this.mainGridView.CalcHitInfo(e.Location);
                if (grid.InRowCell && this.mainGridView.FocusedRowHandle == grid.RowHandle)
                {
                    this.mainGridView.ShowEditor();

                    ComboBoxEdit comboBox = this.mainGridView.ActiveEditor as ComboBoxEdit;
                    if (comboBox != null)
                    {
                        comboBox.ShowPopup();
                        // Marking the click handled stops the grid from processing it further,
                        // which keeps the multi-row selection for the combo choice to apply to.
                        DXMouseEventArgs.GetMouseArgs(e).Handled = true;
                    }
                }
            }
        }

        private void OnKeyUp(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Delete)
            {
                // Keys go through the buttons so the same enable checks and handlers apply.
                this.deleteButton.PerformClick();
            }
            else if (e.KeyData == Keys.Insert)
            {
                this.newButton.PerformClick();
            }
        }
        #endregion

        #region Public Methods
        public void RemoveEventHandlers()
        {
            // Removing a new delegate with the same target and method detaches the one added in
            // AttachEventHandlers, because delegates compare by target and method.
            AudioFileService.AudioFileDeleted -= new AudioFileEventHandler(OnAudioFileDeleted);
            AudioFileService.AudioFileRenamed -= new AudioFileChangedEventHandler(OnAudioFileRenamed);

            this.audioFileComboBox.CustomDisplayText -= new CustomDisplayTextEventHandler(OnAudioFileComboBoxCustomDisplayText);
            this.audioFileComboBox.QueryPopUp -= new CancelEventHandler(OnAudioFileComboBoxQueryPopUp);

            this.mainGridView.MouseDown -= new MouseEventHandler(this.OnMouseDown);
            this.mainGridView.KeyUp -= new KeyEventHandler(this.OnKeyUp);
        }

        public void UpdateToolBarButtonState()
        {
            // While editing is off, the setter of AllowEditing has already disabled both buttons,
            // so this method does nothing.
            if (this.AllowEditing)
            {
                // For example, with a limit of 16 and 16 rows, New is disabled.
                this.newButton.Enabled = this.dataSource.Count < PreambleManager.SystemLimit;
                this.deleteButton.Enabled = this.dataSource.Count > 0;
            }
        }

        public void SelectFocusedRow()
        {
            // A handle of -1 or lower means no row is focused, as with an empty grid.
            if (this.mainGridView.FocusedRowHandle > -1)
            {
                this.mainGridView.SelectRow(this.mainGridView.FocusedRowHandle);
            }
        }

        /// <summary>
        /// Appends to the existing rows without clearing them first and does not raise Modified.
        /// </summary>
        public void SetPreambleList(SortedPreambleList preambles)
        {
            foreach (Preamble preamble in preambles)
            {
                PreambleViewData preambleViewData = new PreambleViewData(preamble);
                this.dataSource.Add(preambleViewData);
            }

            this.UpdateToolBarButtonState();
            this.SelectFocusedRow();
        }

        public SortedPreambleList GetPreambleList()
        {
            // Builds a new list on each call from the wrapped Preamble objects in the current row
            // order.
            SortedPreambleList preambles = new SortedPreambleList();
            foreach (PreambleViewData preamble in this.dataSource)
            {
                preambles.Add(preamble.Preamble);
            }

            return preambles;
        }
        #endregion
    }
}
