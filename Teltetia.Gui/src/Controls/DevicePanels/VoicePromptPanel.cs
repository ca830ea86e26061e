/*
 * The panel loads a line's prompts into proxy rows bound to the grid. The user picks a file for
 * each row from a combo box, and each pick refreshes that row's length. The chosen files are
 * committed later by SetEntityDetail. The grid handlers are not attached by the constructor: the
 * host calls AddEventHandlers, and until then edits neither update the length nor raise Modified.
 * SetControlDetail must run before SetEntityDetail, since the write-back reads only the rows
 * currently in the list.
 */
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Grid of a line's voice prompts: each prompt keeps its number and name and is given an audio
    /// file from the VoIP prompt files of the audio repository. The grid edits VoicePromptProxy
    /// copies; SetEntityDetail writes the chosen files back.
    /// </summary>
    public class VoicePromptPanel : UserControl
    {
        /// <summary>
        /// The grid is bound to this one list instance in the constructor, so loading clears and
        /// refills it rather than replacing it.
        /// </summary>
        private readonly List<VoicePromptProxy> dataSource = new List<VoicePromptProxy>();

        private ToolStrip menuStrip;
        private ToolStripLabel toolStripLabel;
        private GridControl gridControl;
        private GridView gridView;
        private GridColumn promptNumberColumn;
        private GridColumn promptNameColumn;
        private GridColumn audioFileColumn;
        private GridColumn audioLengthColumn;
        private RepositoryItemComboBox audioFileComboBox;

        public event EventHandler Modified;

        public VoicePromptPanel()
        {
            InitializeComponent();
            // Binding must follow InitializeComponent, which creates gridControl.
            gridControl.DataSource = dataSource;
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<VoicePromptProxy> DataSource
        {
            get { return dataSource; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStripLabel ToolStripLabel
        {
            get { return toolStripLabel; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ToolStrip MenuStrip
        {
            get { return menuStrip; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridControl GridControl
        {
            get { return gridControl; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public GridColumn AudioLengthColumn
        {
            get { return audioLengthColumn; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Each call subscribes the handlers again, so pair every call with one RemoveEventHandlers
        /// call to keep Modified from firing more than once per edit.
        /// </summary>
        public void AddEventHandlers()
        {
            gridView.CellValueChanged += OnGridViewCellValueChanged;
            gridView.CustomColumnDisplayText += OnGridViewCustomColumnDisplayText;
            audioFileComboBox.QueryPopUp += OnAudioFileComboBoxQueryPopUp;
        }

        public void RemoveEventHandlers()
        {
            gridView.CellValueChanged -= OnGridViewCellValueChanged;
            gridView.CustomColumnDisplayText -= OnGridViewCustomColumnDisplayText;
            audioFileComboBox.QueryPopUp -= OnAudioFileComboBoxQueryPopUp;
        }

        /// <summary>
        /// Shows one row per prompt, in the order given.
        /// </summary>
        public void SetControlDetail(BaseList<VoicePrompt> voicePrompts, DeviceType deviceType)
        {
            dataSource.Clear();
            if (voicePrompts != null)
            {
                foreach (VoicePrompt voicePrompt in voicePrompts)
                {
                    dataSource.Add(new VoicePromptProxy(voicePrompt));
                }
            }
            // A plain List raises no change notifications, so the grid only sees the new rows
            // after this refresh.
            gridControl.RefreshDataSource();
        }

        /// <summary>
        /// Writes the chosen audio files back. Without duplicate, each row's own prompt is updated;
        /// with duplicate, the given prompts (another line's) take the file of the row with the
        /// same prompt number.
        /// </summary>
        public void SetEntityDetail(BaseList<VoicePrompt> voicePrompts, bool duplicate)
        {
            // Commits a value still held by an open combo editor, so a pick the user has not yet
            // left is included in the write-back.
            gridView.PostEditor();
            if (!duplicate)
            {
                foreach (VoicePromptProxy proxy in dataSource)
                {
                    // A row left at IdNone, or whose file cannot be found, sets its wrapped
                    // prompt's audio file to null.
                    proxy.Execute();
                }
                return;
            }

            if (voicePrompts == null)
            {
                return;
            }
            foreach (VoicePrompt voicePrompt in voicePrompts)
            {
                // Rows are matched by prompt number, and the first match wins: a target prompt
                // numbered 3 takes the file of row 3. Target prompts with no matching row keep
                // their current file.
                VoicePromptProxy proxy = dataSource.Find(p => p.PromptNumber == voicePrompt.PromptNumber);
                if (proxy != null)
                {
                    // GetAudioFile returns null for an IdNone row, so that target prompt's file is
                    // cleared.
                    voicePrompt.AudioFile = proxy.GetAudioFile();
                }
            }
        }

        #endregion

        #region Event Handling

        private void OnModified()
        {
            if (Modified != null)
            {
                Modified(this, EventArgs.Empty);
            }
        }

        private void OnAudioFileComboBoxQueryPopUp(object sender, CancelEventArgs e)
        {
            // Rebuilt on every opening so the list follows the repository.
            List<AudioFileStatus> available = AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.VOIPPrompt);
            // Sorted by relative path with the current culture's rules, so the list reads
            // alphabetically for the user.
            available.Sort((x, y) => String.Compare(x.FilenameAndPartialRelativePath, y.FilenameAndPartialRelativePath, StringComparison.CurrentCulture));

            audioFileComboBox.Items.Clear();
            // IdNone comes first; choosing it sets the row's path to IdNone, which the proxy
            // treats as no file, so the length becomes 0 and the write-back stores null.
            audioFileComboBox.Items.Add(Resources.IdNone);
            foreach (AudioFileStatus status in available)
            {
                audioFileComboBox.Items.Add(status.FilenameAndPartialRelativePath);
            }
        }

        private void OnGridViewCellValueChanged(object sender, DevExpress.XtraGrid.Views.Base.CellValueChangedEventArgs e)
        {
            // Only a file pick recomputes the length, but any cell change still raises Modified.
            if (e.Column == audioFileColumn)
            {
                VoicePromptProxy proxy = gridView.GetRow(e.RowHandle) as VoicePromptProxy;
                if (proxy != null)
                {
                    proxy.UpdateAudioFileLength();
                    // Redraws the row so the new AudioLength appears in its column.
                    gridView.RefreshRow(e.RowHandle);
                }
            }
            OnModified();
        }

        private void OnGridViewCustomColumnDisplayText(object sender, CustomColumnDisplayTextEventArgs e)
        {
            if (e.Column == audioLengthColumn)
            {
                int value = Convert.ToInt32(e.Value);
                // Lengths under 1 ms, including the 0 of a row with no file, show as blank; other
                // values are formatted by the audio file service.
                e.DisplayText = (value < 1) ? String.Empty : AudioFileService.GetFormattedTimeStringFromMilliseconds(value);
            }
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// DisableTextEditor restricts the file column to the listed items. Each FieldName must
        /// match a property name on VoicePromptProxy, or that column stays empty.
        /// </summary>
        private void InitializeComponent()
        {
            this.menuStrip = new ToolStrip();
            this.toolStripLabel = new ToolStripLabel();
            this.gridControl = new GridControl();
            this.gridView = new GridView();
            this.promptNumberColumn = new GridColumn();
            this.promptNameColumn = new GridColumn();
            this.audioFileColumn = new GridColumn();
            this.audioLengthColumn = new GridColumn();
            this.audioFileComboBox = new RepositoryItemComboBox();
            ((ISupportInitialize)(this.gridControl)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.menuStrip.Items.AddRange(new ToolStripItem[] { this.toolStripLabel });
            this.menuStrip.Name = "menuStrip";
            this.toolStripLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.toolStripLabel.Name = "toolStripLabel";
            this.toolStripLabel.Text = "IdVoicePrompts";
            // 
            // audioFileComboBox
            // 
            this.audioFileComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // gridControl
            // 
            this.gridControl.Dock = DockStyle.Fill;
            this.gridControl.MainView = this.gridView;
            this.gridControl.Name = "gridControl";
            this.gridControl.RepositoryItems.Add(this.audioFileComboBox);
            this.gridControl.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.gridView });
            // 
            // gridView
            // 
            this.gridView.Columns.AddRange(new GridColumn[] { this.promptNumberColumn, this.promptNameColumn, this.audioFileColumn, this.audioLengthColumn });
            this.gridView.GridControl = this.gridControl;
            this.gridView.Name = "gridView";
            this.gridView.OptionsView.ShowGroupPanel = false;
            // 
            // columns
            // 
            this.promptNumberColumn.Caption = Resources.IdNumber;
            this.promptNumberColumn.FieldName = "PromptNumber";
            this.promptNumberColumn.OptionsColumn.AllowEdit = false;
            this.promptNumberColumn.Visible = true;
            this.promptNumberColumn.Width = 70;
            this.promptNameColumn.Caption = Resources.IdName;
            this.promptNameColumn.FieldName = "PromptName";
            this.promptNameColumn.OptionsColumn.AllowEdit = false;
            this.promptNameColumn.Visible = true;
            this.promptNameColumn.Width = 200;
            this.audioFileColumn.Caption = Resources.IdAudioFile;
            this.audioFileColumn.ColumnEdit = this.audioFileComboBox;
            this.audioFileColumn.FieldName = "AudioPartialRelativePath";
            this.audioFileColumn.Visible = true;
            this.audioFileColumn.Width = 250;
            this.audioLengthColumn.Caption = Resources.IdDuration;
            this.audioLengthColumn.FieldName = "AudioLength";
            this.audioLengthColumn.OptionsColumn.AllowEdit = false;
            this.audioLengthColumn.Visible = true;
            this.audioLengthColumn.Width = 125;
            // 
            // VoicePromptPanel
            // 
            this.Controls.Add(this.gridControl);
            this.Controls.Add(this.menuStrip);
            this.Name = "VoicePromptPanel";
            this.Size = new System.Drawing.Size(641, 382);
            ((ISupportInitialize)(this.gridControl)).EndInit();
            this.menuStrip.ResumeLayout(false);
            this.menuStrip.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
