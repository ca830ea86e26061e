/*
 * Lets a user build an ordered playlist of audio elements and play it back. The elements are audio
 * files picked from a tree on the left, plus typed text and timed pauses, shown in a grid on the
 * right. The single source of truth is gridBoundAudioFileList, which the grid sees through
 * bindingSource, so every edit follows one sequence: mutate the list, call ResetBindings, renumber
 * positions, restyle rows and update the length label, set Dirty, drop any player, then refresh
 * the toolbar. Grid row indexes are used directly as list indexes, so the grid is kept sorted by
 * its position column. Playback builds an AudioFilePlayer from the playable rows and uses
 * playbackIndexList to highlight each row as it plays. Subscriptions to the static
 * AudioFileService events are made on construction and must be undone with ReleaseEventHandlers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using DevExpress.Utils.Paint;
using DevExpress.XtraTreeList;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui;
using Teltetia.Gui.AudioFiles;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// A WinForms UserControl whose list limit, add, delete and move commands, and reaction to
    /// edited elements are virtual or protected. A derived panel can change them while reusing the
    /// grid, toolbar and playback logic here.
    /// </summary>
    public class AudioFileListCreationPanel : UserControl
    {
        #region Private Fields

        /// <summary>
        /// Set by DragEnter when the dragged data carries a string, and cleared on DragLeave and
        /// after a drop; DragDrop acts only while it is true.
        /// </summary>
        private bool mDragOverDataGrid;
        /// <summary>
        /// Re-entrancy guard for OnDataGridSorted, whose own Sort call raises Sorted again.
        /// </summary>
        private bool mIgnoreSort;
        private bool mIgnoreChanges;
        /// <summary>
        /// Backing value for Dirty; editing commands set it true, and only outside code sets it
        /// back to false.
        /// </summary>
        private bool mDirty;
        /// <summary>
        /// Non-null from RunCmdPlay until stop, completion or error, including while paused. Its
        /// presence disables every editing command through the CmdCan checks.
        /// </summary>
        private AudioFilePlayer mAudioFilePlayer;
        /// <summary>
        /// Running 1-based position counter. RecomputePositionValues resets it to the list count,
        /// and appended items take ++mItemCounter, so an append after a recompute gets the next
        /// position without renumbering.
        /// </summary>
        private int mItemCounter;
        /// <summary>
        /// Tree hit information captured on a plain left mouse-down. OnTreeMouseMove uses it to
        /// decide whether the pointer has moved far enough to start a drag.
        /// </summary>
        private TreeListHitInfo dragStartHitInfo;
        /// <summary>
        /// When true, RecomputeListLength compares each file's own length with the limit instead of
        /// the running total of all files.
        /// </summary>
        private bool mCalculateLengthPerAudioFile;
        /// <summary>
        /// Selects the status label format in RecomputeListLength: a percentage of the limit with
        /// an h:mm:ss time, or the service's formatted time string.
        /// </summary>
        private bool usePercentageTotal;
        /// <summary>
        /// When true, every add, delete and move command reports itself unavailable; playback is
        /// not affected.
        /// </summary>
        private bool restricted;
        /// <summary>
        /// Wraps gridBoundAudioFileList for the grid. Because a plain List raises no change
        /// notifications, the grid only shows mutations after ResetBindings(false).
        /// </summary>
        private BindingSource bindingSource;
        /// <summary>
        /// Ordered rows of the playlist; its index i is assumed to be grid row i throughout this
        /// class.
        /// </summary>
        private List<GridViewBoundAudioFile> gridBoundAudioFileList;
        /// <summary>
        /// Maps the player's file index to a grid row index. It is needed because text rows are
        /// skipped when building the playback list. For example, rows file, text, file give [0, 2].
        /// </summary>
        private List<int> playbackIndexList;
        /// <summary>
        /// Prefix for the length label. LayoutControl replaces the value with a resource string.
        /// </summary>
        private string audioListLengthText;
        private bool mGridAllowsDuplicateAudioFiles = true;
        private bool mSelectNewRows = true;
        /// <summary>
        /// Limit, in seconds, that RecomputeListLength compares against LengthInSeconds totals;
        /// also the denominator of the percentage display.
        /// </summary>
        private int mMaxWaveListLength = 120;
        /// <summary>
        /// Colours applied to rows over the time limit or beyond the row count limit.
        /// ValidAudioFileList also recognises invalid rows by the text colour.
        /// </summary>
        private Color mErrorSelectionBackgroundColour = Color.Red;
        private Color mErrorSelectionTextColour = Color.White;
        private Color mErrorTextColour = Color.Red;
        private Color mErrorBackgroundColour = Color.White;
        /// <summary>
        /// Image indexes follow the order of the Add calls in CreateToolstrip: 6 is pause and 7 is
        /// resume, which SetPauseButtonImage relies on.
        /// </summary>
        private ImageList mImageList = new ImageList();

        private IContainer components;
        private SplitContainer _splitContainer;
        private Label emptyListLabel;
        private ToolStripContainer rightToolStripContainer;
        private ToolStrip toolStrip;
        private ToolStripButton _add;
        private ToolStripButton _delete;
        private ToolStripButton _up;
        private ToolStripButton _down;
        private ToolStripButton _play;
        private ToolStripButton _pause;
        private ToolStripButton _stop;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripSeparator toolStripSeparator2;
        private DataGridViewEx dataGrid;
        private StatusStrip statusStrip;
        private ToolStripStatusLabel lengthLabel;
        private BasicAudioFileTree basicAudioFileTree;
        private ToolStripButton _addText;
        private ToolStripButton _addPause;

        #endregion

        #region Constructors and Destructor

        /// <summary>
        /// The order matters. InitializeComponent creates the controls, LayoutControl wires the
        /// tree and creates the bound list that UpdateToolstripButtons reads, and only then does
        /// AttachEventHandlers subscribe to service events that touch that list.
        /// </summary>
        public AudioFileListCreationPanel()
        {
            InitializeComponent();

            LayoutControl();
            AttachEventHandlers();

            // The text and pause buttons start hidden; hosts opt in through AddTextVisible and
            // AddPauseVisible.
            this._addText.Visible = false;
            this._addPause.Visible = false;
        }

        #endregion

        #region Public Events

        /// <summary>
        /// The handler receives the panel itself, so a host can re-query the CmdCan and Can
        /// methods.
        /// </summary>
        public delegate void CommandsAvailableChangedHandler(Object obj);

        /// <summary>
        /// Raised by UpdateToolstripButtons at most once per call, and only when at least one
        /// button's Enabled state actually changed.
        /// </summary>
        public event CommandsAvailableChangedHandler CommandsAvailableChanged;

        /// <summary>
        /// Raised by the Dirty setter on every assignment of true, even if Dirty was already true.
        /// </summary>
        public event EventHandler Dirtied;

        #endregion

        #region Public Properties

        /// <summary>
        /// Specifies whether to automatically select newly created rows or not. Default value is true.
        /// </summary>
        public bool SelectNewRows
        {
            // Read by RunCmdAddAudioFile only; the text and pause commands always select their new
            // row.
            get { return mSelectNewRows; }
            set { this.mSelectNewRows = value; }
        }

        /// <summary>
        /// Specifies whether to grid allows duplicate waves or not. Default value is true.
        /// </summary>
        public bool GridAllowsDuplicateAudioFiles
        {
            // When false, RunCmdAddAudioFile skips files already present; SelectedElements and the
            // text and pause commands do not check.
            get { return mGridAllowsDuplicateAudioFiles; }
            set { mGridAllowsDuplicateAudioFiles = value; }
        }

        /// <summary>
        /// Setting the prefix does not refresh the label; the new text appears at the next
        /// RecomputeListLength.
        /// </summary>
        public String AudioListLengthText
        {
            get { return audioListLengthText; }
            set { audioListLengthText = value; }
        }

        public bool CalculateLengthPerAudioFile
        {
            get { return mCalculateLengthPerAudioFile; }
            set
            {
                // Recomputing straight away makes the row colours and label reflect the new
                // comparison mode at once.
                mCalculateLengthPerAudioFile = value;
                this.RecomputePositionValues();
                this.RecomputeListLength();
            }
        }

        public Int32 SplitterDistance
        {
            // OnControlLoaded sets the splitter to three sevenths of the width on Load, so a value
            // set before the control first loads is replaced.
            get { return this._splitContainer.SplitterDistance; }
            set { this._splitContainer.SplitterDistance = value; }
        }

        public Boolean AddTextVisible
        {
            get { return this._addText.Visible; }
            set { this._addText.Visible = value; }
        }

        public Boolean AddPauseVisible
        {
            get { return this._addPause.Visible; }
            set { this._addPause.Visible = value; }
        }

        public bool UsePercentageTotal
        {
            // Has no immediate effect; the label format changes at the next RecomputeListLength.
            get { return usePercentageTotal; }
            set { usePercentageTotal = value; }
        }

        #endregion

        #region Protected Properties

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool IgnoreChanges
        {
            // Only stored and returned by this class.
            get { return mIgnoreChanges; }
            set { mIgnoreChanges = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Int32 MaxAudioFileListLength
        {
            get { return mMaxWaveListLength; }
            set
            {
                // Recomputing re-evaluates every row against the new limit; for example, lowering
                // 120 to 60 turns rows past 60 cumulative seconds red.
                mMaxWaveListLength = value;
                RecomputeListLength();
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorSelectionBackgroundColour
        {
            get { return mErrorSelectionBackgroundColour; }
            // The colour setters do not restyle existing rows; the new colours are applied at the
            // next RecomputeListLength.
            set { mErrorSelectionBackgroundColour = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorSelectionTextColour
        {
            get { return mErrorSelectionTextColour; }
            set { mErrorSelectionTextColour = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorBackgroundColour
        {
            get { return mErrorBackgroundColour; }
            set { mErrorBackgroundColour = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Color ErrorTextColour
        {
            get { return mErrorTextColour; }
            set { mErrorTextColour = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public String[] ValidAudioFileList
        {
            // Counts rows whose first cell text is not the error colour, then returns that many
            // elements from the top of the list. For example, 5 rows with the last two red give
            // elements 0 to 2.
            get
            {
                // The grid is null only if a derived class cleared GridControl; an empty array is
                // returned then.
                if (this.dataGrid != null)
                {
                    Int32 validCount = 0;
                    foreach (DataGridViewRow row in this.dataGrid.Rows)
                    {
                        // The comparison is against the current error colour, so the count
                        // reflects the styling from the last RecomputeListLength.
                        if (row.Cells[0].Style.ForeColor != mErrorTextColour)
                        {
                            validCount++;
                        }
                    }
                    String[] audioFileList = new String[validCount];
                    for (Int32 i = 0; i < validCount; i++)
                    {
                        // Each element is rendered through AudioFileElement.ToString.
                        audioFileList[i] = gridBoundAudioFileList[i].AudioFileElement.ToString();
                    }
                    return audioFileList;
                }
                return new String[0];
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<AudioFileElement> SelectedElements
        {
            // Returns every element in list order, not just the highlighted grid rows.
            get
            {
                List<AudioFileElement> audioFileElements = new List<AudioFileElement>();
                foreach (GridViewBoundAudioFile gridViewBoundAudioFile in this.gridBoundAudioFileList)
                {
                    audioFileElements.Add(gridViewBoundAudioFile.AudioFileElement);
                }
                return audioFileElements;
            }
            // Replaces the whole list. Each element gets a display row according to its kind, then
            // positions, lengths and row styling are rebuilt once at the end.
            set
            {
                if (this.dataGrid != null)
                {
                    // The counter restarts at 0 so the loaded rows are numbered from 1.
                    this.gridBoundAudioFileList.Clear();
                    this.mItemCounter = 0;
                    foreach (AudioFileElement audioFileElement in value)
                    {
                        GridViewBoundAudioFile gridViewBoundAudioFile = null;
                        // Elements are classified in a fixed order: a file status wins, then a
                        // positive pause, then text, then a ToString fallback. An element that has
                        // both a file and text is shown as a file.
                        if (audioFileElement.AudioFileStatus != null)
                        {
                            gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter,
                                                                                this.GetAudioFileNameText(
                                                                                    audioFileElement.AudioFileStatus.
                                                                                        FilenameAndRelativePath),
                                                                                AudioFileService.
                                                                                    GetFormattedTimeStringFromMilliseconds
                                                                                    (audioFileElement.AudioFileStatus.
                                                                                         LengthInMilliseconds),
                                                                                audioFileElement);
                        }
                        else if (audioFileElement.PauseDuration > 0)
                        {
                            // PauseDuration counts tenths of a second. It is multiplied by 100 to
                            // get milliseconds, so 15 becomes 1500 ms.
                            gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter,
                                                                                String.Format("[{0}]",
                                                                                              Teltetia.Resource.Resources.
                                                                                                  IdPause),
                                                                                FormatPause(audioFileElement.PauseDuration*
                                                                                            100), audioFileElement);
                        }
                        else if (audioFileElement.Text != null)
                        {
                            gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter,
                                                                                String.Format("[{0}]",
                                                                                              audioFileElement.Text),
                                                                                String.Empty, audioFileElement);
                        }
                        else
                        {
                            gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter,
                                                                                audioFileElement.ToString(), String.Empty,
                                                                                audioFileElement);
                        }
                        this.gridBoundAudioFileList.Add(gridViewBoundAudioFile);
                    }
                    // Resetting once after the loop avoids rebuilding the grid for each element.
                    // It must precede RecomputeListLength, which styles dataGrid.Rows[i] and needs
                    // those rows to exist.
                    this.bindingSource.ResetBindings(false);
                    this.RecomputePositionValues();
                    this.RecomputeListLength();
                    // Runs only when at least one element was loaded; it forces a layout and
                    // enables the grid's first two child controls.
                    if (this.mItemCounter > 0)
                    {
                        this.dataGrid.PerformLayout();
                        this.dataGrid.Controls[0].Enabled = true;
                        this.dataGrid.Controls[1].Enabled = true;
                    }
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public Boolean Dirty
        {
            get { return this.mDirty; }
            set
            {
                // Setting false only clears the flag; only true raises Dirtied.
                this.mDirty = value;
                if (this.mDirty)
                {
                    this.OnDirtied();
                }
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected DataGridViewEx GridControl
        {
            // Lets derived panels reach the grid directly.
            get { return this.dataGrid; }
            set { dataGrid = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected BasicAudioFileTree TreeControl
        {
            get { return this.basicAudioFileTree; }
            set { this.basicAudioFileTree = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected AudioFilePlayer AudioFilePlayer
        {
            get { return mAudioFilePlayer; }
            set { mAudioFilePlayer = value; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        protected int ItemCounter
        {
            // Lets derived panels that append rows themselves continue the same numbering.
            get { return mItemCounter; }
            set { mItemCounter = value; }
        }

        /// <summary>
        /// Used to restrict the user from adding or removing audio files from the grid.
        /// This is usually done when in safe mode, given that this list is often shared between modules.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool Restricted
        {
            get { return restricted; }
            set
            {
                // Refreshing immediately greys out or restores the editing buttons.
                restricted = value;
                UpdateToolstripButtons();
            }
        }

        #endregion

        #region Constants and Enums

        private enum NodeIcon
        {
            Folder,
            File
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// The static service events hold delegates bound to this instance, so they are removed
        /// here. The tree is also released, disposed and nulled, after which CmdCanAddAudioFile
        /// returns false.
        /// </summary>
        public virtual void ReleaseEventHandlers()
        {
            AudioFileService.AudioFileAdded -= this.OnAudioFileAdded;
            AudioFileService.AudioFileDeleted -= this.OnAudioFileDeleted;
            AudioFileService.AudioFileRenamed -= this.OnAudioFileRenamed;
            AudioFileService.AudioFolderRenamed -= this.OnAudioFolderRenamed;

            if (this.basicAudioFileTree != null)
            {
                basicAudioFileTree.ReleaseEventHandlers();
                basicAudioFileTree.Dispose();
                basicAudioFileTree = null;
            }
        }

        /// <summary>
        /// Adding requires all of the following: no player, at least one file under the focused
        /// tree node, room left in the list, the whole focused folder fitting under the limit, and
        /// no restriction. For example, with a limit of 24 and 20 rows, a folder of 5 files gives
        /// 25, so the command is refused.
        /// </summary>
        public bool CmdCanAddAudioFile()
        {
            if (this.basicAudioFileTree != null)
            {
                Int32 maximumWavesAllowedInList = this.GetMaxAudioFileCount();

                // The count comes from the focused node, not from the selected files, so a folder
                // that is too large blocks adding even a single file from it.
                Int32 audioFilesInFolder = this.basicAudioFileTree.GetAudioFileCount(this.basicAudioFileTree.Tree.FocusedNode);
                if (this.mAudioFilePlayer == null &&
                    audioFilesInFolder > 0 &&
                    this.gridBoundAudioFileList.Count < maximumWavesAllowedInList &&
                    (audioFilesInFolder + this.dataGrid.Rows.Count <= maximumWavesAllowedInList) &&
                    this.restricted == false)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Text and pause elements only need free room under GetMaxAudioFileCount, no player, and
        /// no restriction.
        /// </summary>
        public bool CmdCanAddText()
        {
            if (this.mAudioFilePlayer == null &&
                this.gridBoundAudioFileList.Count < this.GetMaxAudioFileCount() && this.Restricted == false)
            {
                return true;
            }
            return false;
        }

        public bool CmdCanAddPause()
        {
            if (this.mAudioFilePlayer == null &&
                this.gridBoundAudioFileList.Count < this.GetMaxAudioFileCount() && this.Restricted == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Delete, move up and move down share one condition. Moving a row that is already at an
        /// edge is rejected inside the move methods, not here.
        /// </summary>
        public bool CmdCanDelete()
        {
            if (this.dataGrid.SelectedRows.Count > 0 &&
                this.mAudioFilePlayer == null &&
                this.restricted == false)
            {
                return true;
            }
            return false;
        }

        public bool CmdCanMoveUp()
        {
            if (this.dataGrid.SelectedRows.Count > 0 &&
                this.mAudioFilePlayer == null &&
                this.restricted == false)
            {
                return true;
            }
            return false;
        }

        public bool CmdCanMoveDown()
        {
            if (this.dataGrid.SelectedRows.Count > 0 &&
                this.mAudioFilePlayer == null &&
                this.restricted == false)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Playback needs a non-empty list and no existing player; paused playback is resumed
        /// through RunCmdPause instead.
        /// </summary>
        public bool CanBeginPlayback()
        {
            return this.gridBoundAudioFileList.Count > 0 && this.mAudioFilePlayer == null;
        }

        public bool CanPausePlayback()
        {
            return this.mAudioFilePlayer != null && this.mAudioFilePlayer.Paused == false;
        }

        public bool CanResumePlayback()
        {
            return this.mAudioFilePlayer != null && this.mAudioFilePlayer.Paused == true;
        }

        public bool CanStopPlayback()
        {
            return this.mAudioFilePlayer != null;
        }

        /// <summary>
        /// Starts fresh playback of the current list in row order.
        /// </summary>
        public void RunCmdPlay()
        {
            if (this.CanBeginPlayback())
            {
                if (this.AudioFilePlayer != null && this.AudioFilePlayer.Paused == true)
                {
                    this.AudioFilePlayer.ResumePlayback();
                }
                else
                {
                    // Only rows with an audio file or a positive pause are played. Text rows are
                    // skipped, and their row indexes are left out of playbackIndexList.
                    List<AudioFileElement> audioElementsToPlay = new List<AudioFileElement>();

                    // Cleared so indexes from an earlier run cannot leak into row highlighting.
                    this.playbackIndexList.Clear();
                    for (int waveIndex = 0; waveIndex < this.gridBoundAudioFileList.Count; waveIndex++)
                    {
                        AudioFileElement audioElement = this.gridBoundAudioFileList[waveIndex].AudioFileElement;
                        if (audioElement != null && (audioElement.AudioFileStatus != null || audioElement.PauseDuration > 0))
                        {
                            audioElementsToPlay.Add(audioElement);
                            this.playbackIndexList.Add(waveIndex);
                        }
                    }

                    // If nothing is playable, no player is created and the method only refreshes
                    // the toolbar.
                    if (this.playbackIndexList.Count > 0 && this.dataGrid.Rows.Count > this.playbackIndexList[0])
                    {
                        // The handlers are attached before StartPlayback so that completion or
                        // error raised during playback reaches this panel.
                        this.AudioFilePlayer = AudioFileService.PrepareAudioFileListForPlayback(audioElementsToPlay);

                        this.AudioFilePlayer.PlaybackComplete += this.OnPlayCompleted;
                        this.AudioFilePlayer.PlaybackError += this.OnPlaybackError;
                        this.AudioFilePlayer.PlaybackOfCurrentFileCompleted += this.OnPlaybackOfCurrentFileCompleted;

                        // Highlights the first played row. OnPlaybackOfCurrentFileCompleted
                        // advances the highlight through playbackIndexList afterwards.
                        this.dataGrid.ClearSelection();
                        this.dataGrid.Rows[this.playbackIndexList[0]].Selected = true;

                        // A false return only shows a warning; the player created above stays
                        // assigned.
                        if (this.AudioFilePlayer.StartPlayback() == false)
                        {
                            MessageBox.Show(Teltetia.Resource.Resources.IdPlayAudioFileError, Teltetia.Resource.Resources.IdPlayAudioFile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                        }
                    }
                }

                // Runs even when nothing was playable, so button states always match the player
                // field.
                this.UpdateToolstripButtons();
            }
        }

        /// <summary>
        /// Stops by pausing and disposing the player, then resets the pause button to its pause
        /// icon.
        /// </summary>
        public void RunCmdStop()
        {
            if (this.CanStopPlayback())
            {
                this.AudioFilePlayer.PausePlayback();
                this.AudioFilePlayer.Dispose();
                this.AudioFilePlayer = null;

                this.SetPauseButtonImage(false);

                this.UpdateToolstripButtons();
            }
        }

        /// <summary>
        /// Toggles the player between paused and playing. The button switches to the resume icon
        /// while paused so the same button undoes the pause.
        /// </summary>
        public void RunCmdPause()
        {
            if (this.CanPausePlayback() || this.CanResumePlayback())
            {
                if (this.mAudioFilePlayer.Paused == false)
                {
                    this.mAudioFilePlayer.PausePlayback();
                    this.SetPauseButtonImage(true);
                    this.UpdateToolstripButtons();
                }
                else
                {
                    this.mAudioFilePlayer.ResumePlayback();
                    this.SetPauseButtonImage(false);
                    this.UpdateToolstripButtons();
                }
            }
        }

        /// <summary>
        /// Empties the list and refreshes the grid only. The counter, length label, Dirty flag and
        /// toolbar are left as they were.
        /// </summary>
        public virtual void ClearSelectedAudioFiles()
        {
            this.gridBoundAudioFileList.Clear();
            this.bindingSource.ResetBindings(false);
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Called after every list change, completion and error. It pauses before disposing so
        /// audio output stops first, then nulls the field, which re-enables the editing commands.
        /// </summary>
        protected void DestroyAudioFilePlayer()
        {
            if (this.mAudioFilePlayer != null)
            {
                this.mAudioFilePlayer.PausePlayback();
                this.mAudioFilePlayer.Dispose();
                this.mAudioFilePlayer = null;
            }
        }

        /// <summary>
        /// Maximum row count, 24 unless overridden. It limits the add commands, and
        /// RecomputeListLength paints rows at index 24 and above red.
        /// </summary>
        protected virtual Int32 GetMaxAudioFileCount()
        {
            return 24;
        }

        /// <summary>
        /// Linear scan that matches files by the == comparison of AudioFileStatus.
        /// </summary>
        private bool AudioFileExistsInGrid(AudioFileStatus audioFileStatus)
        {
            foreach (GridViewBoundAudioFile gridViewBoundAudioFile in this.gridBoundAudioFileList)
            {
                if (gridViewBoundAudioFile.AudioFileElement.AudioFileStatus == audioFileStatus)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Adds the tree's selected files. An i of -1 appends them; otherwise they are inserted
        /// from row i in selection order. For example, i = 2 with three files fills rows 2, 3 and
        /// 4. Returns the new elements, or null when adding is not allowed.
        /// </summary>
        protected virtual List<AudioFileElement> RunCmdAddAudioFile(Int32 i)
        {
            if (this.CmdCanAddAudioFile())
            {
                List<AudioFileElement> audioElements = new List<AudioFileElement>();
                int audioFilesAdded = 0;
                // The wait cursor is restored in finally, even if building the rows throws.
                Cursor.Current = Cursors.WaitCursor;
                try
                {
                    foreach (AudioFileStatus audioFile in
                        this.basicAudioFileTree.GetSelectedAudioFiles())
                    {
                        // Duplicates are skipped only when the grid disallows them; skipped files
                        // do not advance the insert offset.
                        if (this.mGridAllowsDuplicateAudioFiles || !AudioFileExistsInGrid(audioFile))
                        {
                            AudioFileElement audioFileElement =
                                new AudioFileElement(audioFile);
                            audioElements.Add(audioFileElement);
                            GridViewBoundAudioFile gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter, GetAudioFileNameText(audioFile.FilenameAndRelativePath), AudioFileService.GetFormattedTimeStringFromMilliseconds(audioFile.LengthInMilliseconds), audioFileElement);
                            if (i > -1)
                            {
                                this.gridBoundAudioFileList.Insert(i + audioFilesAdded, gridViewBoundAudioFile);
                            }
                            else
                            {
                                this.gridBoundAudioFileList.Add(gridViewBoundAudioFile);
                            }
                            audioFilesAdded += 1;
                        }
                    }

                    bindingSource.ResetBindings(false);
                    // Appended rows already carry the next counter value. An insert shifts every
                    // later row down, so all positions are renumbered.
                    if (i != -1)
                    {
                        this.RecomputePositionValues();
                    }
                    if (this.mSelectNewRows == true)
                    {
                        // Clear the highlighted selection in the grid too
                        this.dataGrid.ClearSelection();
                        if (i > -1)
                        {
                            // After an insert, the new rows are exactly i to i + added - 1.
                            for (Int32 waveAddedIndex = i; waveAddedIndex < (i + audioFilesAdded); waveAddedIndex++)
                            {
                                this.dataGrid.Rows[waveAddedIndex].Selected = true;
                            }
                        }
                        else
                        {
                            // After an append, the new rows are the last ones. With 10 rows and 3
                            // added, rows 7, 8 and 9 are selected.
                            for (Int32 waveAddedIndex = audioFilesAdded; waveAddedIndex > 0; waveAddedIndex--)
                            {
                                this.dataGrid.Rows[this.dataGrid.Rows.Count - waveAddedIndex].Selected = true;
                            }
                        }
                    }

                    // Recomputed after selection so the totals and red styling include the new
                    // files.
                    this.RecomputeListLength();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
                finally
                {
                    Cursor.Current = Cursors.Default;
                }
                return audioElements;
            }
            return null;
        }

        /// <summary>
        /// Builds the grid name by dropping a leading separator and the first path segment. On
        /// Windows, "\Root\Sub\a.wav" becomes "Sub\a.wav", while a bare "a.wav" stays as it is.
        /// </summary>
        private string GetAudioFileNameText(string fileName)
        {
            string audioFilenameText = fileName;

            // If for some reason the wave list has a \ first character, remove it.
            if (audioFilenameText.IndexOf(Path.DirectorySeparatorChar) == 0)
            {
                audioFilenameText = audioFilenameText.Remove(0, 1);
            }
            string[] splitName = audioFilenameText.Split(Path.DirectorySeparatorChar);
            // Only display the location in relation to their currently selected root folder minus themselves.  
            string sTmp = "";
            for (int count = 0; count < splitName.Length; count++)
            {
                // The first segment is skipped unless it is the only one.
                if (count != 0 || splitName.Length <= 1)
                {
                    if (sTmp.Length > 0)
                    {
                        sTmp = sTmp + Path.DirectorySeparatorChar;
                    }
                    sTmp = sTmp + splitName[count];
                }
            }

            // Falls back to the stripped text when nothing was collected. For an empty name,
            // splitting gives one empty segment and the result is the empty input.
            audioFilenameText = (sTmp.Length > 0) ? sTmp : audioFilenameText;
            return audioFilenameText;
        }

        /// <summary>
        /// Prompts for a text element. A cancelled or empty entry adds nothing and returns null;
        /// otherwise the element is inserted at i, or appended when i is negative.
        /// </summary>
        protected virtual AudioFileElement RunCmdAddText(Int32 i)
        {
            if (this.CmdCanAddText())
            {
                AudioFileElement audioFileElement = null;
                String t = String.Empty;
                InputBox input = new InputBox(Teltetia.Resource.Resources.IdTextElement, Resources.IdEnterTextElement, String.Empty, false);
                if (input.ShowDialog(this) == DialogResult.OK && input.InputText.Length > 0)
                {
                    t = input.InputText;

                    // A negative i means append, which is the same as inserting at Count.
                    Int32 index = i < 0 ? this.gridBoundAudioFileList.Count : i;

                    audioFileElement = new AudioFileElement(t)
                    {
                        IsTextReadOnly = input.ReadOnly,
                    };
                    GridViewBoundAudioFile gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter, String.Format("[{0}]", t), String.Empty, audioFileElement);

                    this.gridBoundAudioFileList.Insert(index, gridViewBoundAudioFile);

                    this.bindingSource.ResetBindings(false);
                    // Appending uses the next counter value, so only an insert needs renumbering.
                    if (i > -1)
                    {
                        this.RecomputePositionValues();
                    }
                    // Clear the highlighted selection in the grid too
                    this.dataGrid.ClearSelection();
                    // Selects the new row: the last row when appended, row i when inserted.
                    this.dataGrid.Rows[i < 0 ? this.gridBoundAudioFileList.Count - 1 : i].Selected = true;

                    this.RecomputeListLength();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
                // The dialog is closed whether or not text was accepted.
                input.Close();
                return audioFileElement;
            }
            return null;
        }

        /// <summary>
        /// Adds a text element without a dialog. The text must be non-empty and the tag non-null;
        /// otherwise nothing changes and null is returned. The grid row object is returned so the
        /// caller can update it later.
        /// </summary>
        public GridViewBoundAudioFile RunCmdAddText(Int32 i, String text, Boolean readOnly, Object tag)
        {
            if (this.CmdCanAddText())
            {
                GridViewBoundAudioFile gridViewBoundAudioFile = null;
                AudioFileElement audioFileElement = null;
                if (text != null && text.Length > 0 && tag != null)
                {
                    Int32 index = i < 0 ? this.gridBoundAudioFileList.Count : i;

                    audioFileElement = new AudioFileElement(text)
                    {
                        IsTextReadOnly = readOnly,
                        Tag = tag
                    };
                    gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter, String.Format("[{0}]", text), String.Empty, audioFileElement);
                    this.gridBoundAudioFileList.Insert(index, gridViewBoundAudioFile);

                    this.bindingSource.ResetBindings(false);
                    if (i > -1)
                    {
                        this.RecomputePositionValues();
                    }
                    // Clear the highlighted selection in the grid too
                    this.dataGrid.ClearSelection();
                    this.dataGrid.Rows[i < 0 ? this.gridBoundAudioFileList.Count - 1 : i].Selected = true;

                    this.RecomputeListLength();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
                return gridViewBoundAudioFile;
            }
            return null;
        }

        /// <summary>
        /// Prompts for a pause, offering 1 second as the default. The accepted value is stored in
        /// tenths of a second: it is shown as d * 100 ms, and the edit dialog receives d / 10
        /// seconds.
        /// </summary>
        protected virtual AudioFileElement RunCmdAddPause(Int32 i)
        {
            if (this.CmdCanAddPause())
            {
                AudioFileElement audioFileElement = null;
                // Assume that a duration of 1s for the pause will do in most cases
                EmergencyPauseInputBox input = new EmergencyPauseInputBox(Teltetia.Resource.Resources.IdAddPauseDuration, Resources.IdEnterLengthOfPauseInS, 1.0f);
                if (input.ShowDialog(this) == DialogResult.OK)
                {
                    Int32 d = input.Pause;

                    // As with text, a negative i appends and any other value inserts at i.
                    Int32 index = i < 0 ? this.gridBoundAudioFileList.Count : i;
                    audioFileElement = new AudioFileElement(d);
                    // For example, a pause value of 10 is displayed as the formatted 1000 ms.
                    GridViewBoundAudioFile gridViewBoundAudioFile = new GridViewBoundAudioFile(++this.mItemCounter, String.Format("[{0}]", Teltetia.Resource.Resources.IdPause), AudioFileService.GetFormattedTimeStringFromMilliseconds(d * 100), audioFileElement);

                    this.gridBoundAudioFileList.Insert(index, gridViewBoundAudioFile);

                    this.bindingSource.ResetBindings(false);
                    if (i > -1)
                    {
                        this.RecomputePositionValues();
                    }
                    // Clear the highlighted selection in the grid too
                    this.dataGrid.ClearSelection();
                    this.dataGrid.Rows[i < 0 ? this.gridBoundAudioFileList.Count - 1 : i].Selected = true;
                    // Pauses add no seconds to the running total, but the recompute still restyles
                    // the rows shifted by an insert.
                    this.RecomputeListLength();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
                input.Close();
                return audioFileElement;
            }
            return null;
        }

        /// <summary>
        /// Removes all highlighted rows and returns their former indexes in descending order, or
        /// null when deletion is not allowed.
        /// </summary>
        protected virtual List<Int32> RunCmdDelete()
        {
            if (this.CmdCanDelete())
            {
                List<Int32> indexes = new List<Int32>();
                foreach (DataGridViewRow row in
                    this.dataGrid.SelectedRows)
                {
                    indexes.Add(row.Index);
                }
                // Descending order keeps the remaining indexes valid. With rows 1 and 3 selected,
                // row 3 is removed first, so row 1 is still at index 1.
                indexes.Sort(delegate(Int32 x, Int32 y) { return y.CompareTo(x); });
                indexes.ForEach(delegate(Int32 index)
                {
                    this.gridBoundAudioFileList.RemoveAt(index);
                });

                this.bindingSource.ResetBindings(false);

                // Positions are renumbered because later rows have moved up.
                this.RecomputePositionValues();

                this.RecomputeListLength();

                this.Dirty = true;

                this.DestroyAudioFilePlayer();

                this.UpdateToolstripButtons();
                return indexes;
            }
            return null;
        }

        /// <summary>
        /// Moves every highlighted row down one place, or moves nothing if any of them is already
        /// last.
        /// </summary>
        protected virtual void RunCmdMoveDown()
        {
            if (this.CmdCanMoveDown())
            {
                // Find the selected rows
                List<Int32> rows = new List<Int32>();
                foreach (DataGridViewRow row in this.dataGrid.SelectedRows)
                {
                    rows.Add(row.Index);
                }
                // Processing from the bottom lets a contiguous block move as a unit. With rows 2
                // and 3 of 5 selected, row 3 moves to 4 and then row 2 moves to 3, so the two rows
                // keep their order.
                rows.Sort(delegate(Int32 x, Int32 y) { return y.CompareTo(x); });

                // Hold the index locations of the selected rows BEFORE we move them
                // so they can be re-highlighted after they're moved
                List<Int32> selectedIndexes = new List<Int32>();

                bool isAtBottom = false;
                foreach (int rowIndex in rows)
                {
                    // Because the lowest row is handled first, a row already at the end is found
                    // before anything has moved, so the abort leaves the list untouched.
                    Int32 newRowIndex = rowIndex + 1;

                    if (newRowIndex < this.gridBoundAudioFileList.Count)
                    {
                        GridViewBoundAudioFile wave = this.gridBoundAudioFileList[rowIndex];
                        // Removing and then inserting at rowIndex + 1 swaps the row with its lower
                        // neighbour.
                        this.gridBoundAudioFileList.RemoveAt(rowIndex);
                        this.gridBoundAudioFileList.Insert(newRowIndex, wave);
                        selectedIndexes.Add(newRowIndex);
                    }
                    else
                    {
                        // If any selected rows are already at the bottom
                        // flag it so the movements can be aborted.
                        isAtBottom = true;
                        break;
                    }
                }

                if (isAtBottom != true)
                {
                    this.bindingSource.ResetBindings(false);

                    // Clear the highlighted selection in the grid too
                    this.dataGrid.ClearSelection();
                    foreach (int i in selectedIndexes)
                    {
                        this.dataGrid.Rows[i].Selected = true;
                    }

                    // Renumbering after the move keeps the Position column, and so the enforced
                    // sort, in list order.
                    this.RecomputePositionValues();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
            }
        }

        /// <summary>
        /// Mirror of RunCmdMoveDown. Rows are processed from the top, so a row already at 0 aborts
        /// the move before anything changes, and a selected block moves up intact.
        /// </summary>
        protected virtual void RunCmdMoveUp()
        {
            if (this.CmdCanMoveUp())
            {
                // Find the selected rows
                List<Int32> rows = new List<Int32>();
                foreach (DataGridViewRow row in
                    this.dataGrid.SelectedRows)
                {
                    rows.Add(row.Index);
                }
                // Ascending order: with rows 1 and 2 selected, row 1 goes to 0 before row 2 goes
                // to 1.
                rows.Sort(delegate(Int32 x, Int32 y) { return x.CompareTo(y); });

                // Hold the index locations of the selected rows BEFORE we move them
                // so they can be re-highlighted after they're moved
                List<Int32> selectedIndexes = new List<Int32>();

                bool isAtTop = false;
                foreach (int rowIndex in rows)
                {
                    Int32 newRowIndex = rowIndex - 1;

                    if (newRowIndex >= 0)
                    {
                        GridViewBoundAudioFile wave = this.gridBoundAudioFileList[rowIndex];
                        this.gridBoundAudioFileList.RemoveAt(rowIndex);
                        this.gridBoundAudioFileList.Insert(newRowIndex, wave);
                        selectedIndexes.Add(newRowIndex);
                    }
                    else
                    {
                        // If any selected rows are already at the top
                        // flag it so the movements can be aborted.
                        isAtTop = true;
                        break;
                    }
                }

                if (isAtTop != true)
                {
                    this.bindingSource.ResetBindings(false);

                    // Clear the highlighted selection in the grid too
                    this.dataGrid.ClearSelection();
                    foreach (int i in selectedIndexes)
                    {
                        this.dataGrid.Rows[i].Selected = true;
                    }

                    this.RecomputePositionValues();

                    this.Dirty = true;

                    this.DestroyAudioFilePlayer();

                    this.UpdateToolstripButtons();
                }
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Sets up the tree to show file names only, without editing, and hooks its mouse, focus,
        /// selection and drawing events. It then builds the toolbar and grid, and fills the initial
        /// button states and length label.
        /// </summary>
        private void LayoutControl()
        {
            this.basicAudioFileTree.StatusColumn.Visible = false;
            this.basicAudioFileTree.LengthColumn.Visible = false;
            this.basicAudioFileTree.TextColumn.Visible = false;
            this.basicAudioFileTree.FileNameColumn.OptionsColumn.AllowEdit = false;

            this.basicAudioFileTree.Tree.FocusedNodeChanged += OnFocusedNodeChanged;
            this.basicAudioFileTree.Tree.CustomDrawNodeCell += OnCustomDrawNodeCell;
            this.basicAudioFileTree.Tree.MouseDown += OnTreeMouseDown;
            this.basicAudioFileTree.Tree.MouseUp += OnTreeMouseUp;
            this.basicAudioFileTree.Tree.MouseMove += OnTreeMouseMove;
            this.basicAudioFileTree.Tree.SelectionChanged += OnTreeSelectionChanged;

            this.emptyListLabel.Text = "IdNoWaveFilesInWorld";
            this.emptyListLabel.BringToFront();
            // The label fills the tree panel with the same background, so when it is shown it
            // covers the tree completely.
            this.emptyListLabel.BackColor = basicAudioFileTree.BackColor;

            this.CreateToolstrip();
            // Must run before UpdateToolstripButtons, which reads gridBoundAudioFileList and
            // playbackIndexList created here.
            this.CreateDataGridView();

            this.UpdateToolstripButtons();

            // The resource prefix is set before the first RecomputeListLength so the initial label
            // uses it.
            this.audioListLengthText = Teltetia.Resource.Resources.IdMessageLength;
            this.RecomputeListLength();
        }

        private void CreateToolstrip()
        {
            // The images are loaded only when the delete bitmap is found; otherwise the button
            // images set in InitializeComponent stay.
            if (ImageService.GetBitmap("delete.bmp") != null)
            {
                this.mImageList.Images.Add(ImageService.GetBitmap("delete.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("down.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("up.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("addacross.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("play.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("stop.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("pause.bmp"));
                this.mImageList.Images.Add(ImageService.GetBitmap("resume.bmp"));
                this.mImageList.Images.Add(ImageService.GetIcon("Text.ico"));
                this.mImageList.Images.Add(ImageService.GetBitmap("add_pause.bmp"));

                // Magenta pixels in the bitmaps are drawn transparent.
                this.mImageList.TransparentColor = Color.Magenta;

                // Set up the ToolStrip buttons
                this._add.Image = this.mImageList.Images[3];
                this._addText.Image = this.mImageList.Images[8];
                this._addPause.Image = this.mImageList.Images[9];
                this._delete.Image = this.mImageList.Images[0];
                this._down.Image = this.mImageList.Images[1];
                this._up.Image = this.mImageList.Images[2];
                this._play.Image = this.mImageList.Images[4];
                this._pause.Image = this.mImageList.Images[6];
                this._stop.Image = this.mImageList.Images[5];
            }
        }

        /// <summary>
        /// Creates the backing list, binding source and playback index list, and defines three
        /// fixed columns bound by property name. Position is column 0, which OnDataGridSorted sorts
        /// on, and the name is column 1, which the double-click editor checks.
        /// </summary>
        private void CreateDataGridView()
        {
            this.bindingSource = new BindingSource();
            this.gridBoundAudioFileList = new List<GridViewBoundAudioFile>();

            this.playbackIndexList = new List<int>();

            // Turning off auto-generation keeps other GridViewBoundAudioFile properties out of the
            // grid.
            this.dataGrid.AutoGenerateColumns = false;

            DataGridViewCellStyle centerTextCellStyle = new DataGridViewCellStyle() { Alignment = DataGridViewContentAlignment.MiddleCenter };

            DataGridViewTextBoxColumn positionColumn = new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "Position",
                HeaderText = String.Empty,
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DefaultCellStyle = centerTextCellStyle,
                ReadOnly = true,
                Resizable = DataGridViewTriState.True,
                FillWeight = 10.0f
            };
            DataGridViewTextBoxColumn textColumn = new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "AudioFileText",
                HeaderText = "IdName",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DefaultCellStyle = centerTextCellStyle,
                ReadOnly = true,
                Resizable = DataGridViewTriState.True,
                FillWeight = 60.0f
            };
            DataGridViewTextBoxColumn textLengthColumn = new DataGridViewTextBoxColumn()
            {
                DataPropertyName = "AudioFileLength",
                HeaderText = "IdLengthS",
                AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill,
                DefaultCellStyle = centerTextCellStyle,
                ReadOnly = true,
                Resizable = DataGridViewTriState.True,
                FillWeight = 30.0f
            };

            this.dataGrid.Columns.Add(positionColumn);
            this.dataGrid.Columns.Add(textColumn);
            this.dataGrid.Columns.Add(textLengthColumn);

            // The data source is set last, once the columns exist, so rows bind to these columns
            // only.
            this.bindingSource.DataSource = this.gridBoundAudioFileList;
            this.dataGrid.DataSource = this.bindingSource;
        }

        private void AttachEventHandlers()
        {
            // The tree's own handlers are attached first, then this panel's subscriptions, which
            // ReleaseEventHandlers removes.
            basicAudioFileTree.AttachEventHandlers();

            AudioFileService.AudioFileAdded += this.OnAudioFileAdded;
            AudioFileService.AudioFileDeleted += this.OnAudioFileDeleted;
            AudioFileService.AudioFileRenamed += this.OnAudioFileRenamed;
            AudioFileService.AudioFolderRenamed += this.OnAudioFolderRenamed;
        }

        private void OnCommandsAvailableChanged()
        {
            if (this.CommandsAvailableChanged != null)
            {
                this.CommandsAvailableChanged(this);
            }
        }

        protected void OnDirtied()
        {
            if (this.Dirtied != null)
            {
                this.Dirtied(this, new EventArgs());
            }
        }

        /// <summary>
        /// Re-applies the row styling and label text whenever visibility changes.
        /// </summary>
        protected override void OnVisibleChanged(EventArgs e)
        {
            base.OnVisibleChanged(e);
            this.RecomputeListLength();
        }

        /// <summary>
        /// Any sort the user starts is immediately replaced by an ascending sort on Position. This
        /// keeps grid row i equal to list index i, which every command relies on.
        /// </summary>
        private void OnDataGridSorted(object sender, EventArgs e)
        {
            if (!this.mIgnoreSort)
            {
                // Keep the grid ordered by the position column.
                this.mIgnoreSort = true;
                this.dataGrid.Sort(this.dataGrid.Columns[0], ListSortDirection.Ascending);
                this.mIgnoreSort = false;
            }
        }

        /// <summary>
        /// Delete and move availability depends on the grid selection, so the toolbar is refreshed
        /// on every selection change.
        /// </summary>
        private void OnDataGridSelectionChanged(object sender, EventArgs e)
        {
            this.UpdateToolstripButtons();
        }

        /// <summary>
        /// Double-clicking the name cell of a text or pause row opens an editor for it; audio file
        /// rows are ignored. A text element whose tag is a TTSElement gets the extended dialog, and
        /// other text gets the plain input box.
        /// </summary>
        private void dataGrid_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            if (e.ColumnIndex == 1 && e.RowIndex >= 0)
            {
                GridViewBoundAudioFile gridViewBoundAudioFile = this.gridBoundAudioFileList[e.RowIndex];
                if (gridViewBoundAudioFile == null)
                {
                    return;
                }
                AudioFileElement audioFileElement = gridViewBoundAudioFile.AudioFileElement;
                // A row without a file and without text is treated as a pause.
                if (audioFileElement.AudioFileStatus == null)
                {
                    if (audioFileElement.Text != null)
                    {
                        TTSElement ttsElement = audioFileElement.Tag as TTSElement;
                        if (ttsElement != null)
                        {
                            TTSElementInputBox input = new TTSElementInputBox(Teltetia.Resource.Resources.IdTextElement, Resources.IdEnterTextElement, audioFileElement.Text, audioFileElement.IsTextReadOnly, ttsElement.TextInputMode, ttsElement.IsList, ttsElement.MaxTextLength);
                            if (input.ShowDialog(this) == DialogResult.OK && input.InputText.Length > 0)
                            {
                                audioFileElement.Text = input.InputText;
                                audioFileElement.IsTextReadOnly = input.ReadOnly;
                                ttsElement.TextInputMode = input.TextMode;
                                ttsElement.IsList = input.IsList;
                                ttsElement.MaxTextLength = input.TextLength;
                                // In list mode, line breaks are shown as commas. On Windows, the
                                // text "a\r\nb" is displayed as "[a, b]".
                                if (ttsElement.IsList)
                                {
                                    gridViewBoundAudioFile.AudioFileText = String.Format("[{0}]", audioFileElement.Text.Replace(Environment.NewLine,", "));
                                }
                                else
                                {
                                    gridViewBoundAudioFile.AudioFileText = String.Format("[{0}]", audioFileElement.Text);
                                }
                                // The derived-class hook runs before Dirty is raised, so it sees
                                // the edited element first.
                                this.AudioFileElementContentChanged(audioFileElement);
                                this.Dirty = true;
                            }
                            input.Dispose();
                        }
                        else
                        {
                            InputBox input = new InputBox(Teltetia.Resource.Resources.IdTextElement, Teltetia.Resource.Resources.IdEnterTextElement, audioFileElement.Text, audioFileElement.IsTextReadOnly);
                            if (input.ShowDialog(this) == DialogResult.OK && input.InputText.Length > 0)
                            {
                                audioFileElement.Text = input.InputText;
                                audioFileElement.IsTextReadOnly = input.ReadOnly;
                                gridViewBoundAudioFile.AudioFileText = String.Format("[{0}]", audioFileElement.Text);
                                this.AudioFileElementContentChanged(audioFileElement);
                                this.Dirty = true;
                            }
                            input.Dispose();
                        }
                    }
                    else
                    {
                        // The stored tenths are converted to seconds for the dialog, so 15 is
                        // offered as 1.5.
                        EmergencyPauseInputBox input = new EmergencyPauseInputBox(Teltetia.Resource.Resources.IdAddPauseDuration, Resources.IdEnterLengthOfPauseInS, (float)audioFileElement.PauseDuration/10.0f);
                        if (input.ShowDialog(this) == DialogResult.OK)
                        {
                            audioFileElement.PauseDuration = input.Pause;
                            // The new value is shown as milliseconds, using the same times-100
                            // scale as when it was added.
                            gridViewBoundAudioFile.AudioFileLength = this.FormatPause(audioFileElement.PauseDuration * 100);
                            this.AudioFileElementContentChanged(audioFileElement);
                            this.Dirty = true;
                        }
                        input.Dispose();
                    }
                    // The grid is refreshed for every non-file row, even if the dialog was
                    // cancelled.
                    this.bindingSource.ResetBindings(false);
                }
            }
        }

        /// <summary>
        /// Empty hook that derived panels override to react after a text or pause element has been
        /// edited in place.
        /// </summary>
        protected virtual void AudioFileElementContentChanged(AudioFileElement afe)
        {
        }

        private void OnAddAudioFileClicked(Object o, EventArgs e)
        {
            // The toolbar add commands pass -1, meaning append at the end.
            this.RunCmdAddAudioFile(-1);
        }

        private void OnAddTextClicked(object sender, EventArgs e)
        {
            this.RunCmdAddText(-1);
        }

        private void OnAddPauseClicked(object sender, EventArgs e)
        {
            this.RunCmdAddPause(-1);
        }

        private void OnDeleteClicked(Object o, EventArgs e)
        {
            this.RunCmdDelete();
        }

        private void OnUpClicked(Object o, EventArgs e)
        {
            this.RunCmdMoveUp();
        }

        private void OnDownClicked(Object o, EventArgs e)
        {
            this.RunCmdMoveDown();
        }

        private void OnPlayClicked(Object sender, EventArgs e)
        {
            // RunCmdPlay checks this condition again itself.
            if (this.CanBeginPlayback())
            {
                this.RunCmdPlay();
            }
        }

        private void OnPauseClicked(object sender, EventArgs e)
        {
            this.RunCmdPause();
        }

        private void OnStopClicked(object sender, EventArgs e)
        {
            if (this.CanStopPlayback())
            {
                this.RunCmdStop();
            }
        }

        private void basicAudioFileTree_AudioFilesActivated(object sender, EventArgs e)
        {
            // Appends the tree's selected files, the same as the add button.
            this.RunCmdAddAudioFile(-1);
        }

        /// <summary>
        /// Starts a drag from the tree once the left button is held on a cell and the pointer
        /// leaves the system drag rectangle centred on the mouse-down point. For example, a 4 by 4
        /// DragSize around (100, 50) spans 98 to 102 and 48 to 52.
        /// </summary>
        private void OnTreeMouseMove(object sender, MouseEventArgs e)
        {
            if (e.Button == MouseButtons.Left &&
                this.dragStartHitInfo != null &&
                this.dragStartHitInfo.HitInfoType == HitInfoType.Cell)
            {

                // Initiate drag
                System.Drawing.Size dragSize = SystemInformation.DragSize;
                Rectangle dragRectangle = new Rectangle(new Point(dragStartHitInfo.MousePoint.X - dragSize.Width / 2,
                    dragStartHitInfo.MousePoint.Y - dragSize.Height / 2), dragSize);

                if (!dragRectangle.Contains(new Point(e.X, e.Y)) &&
                    this.CmdCanAddAudioFile())
                {
                    // The payload is only the cell's display text. The drop handler adds the
                    // tree's current selection and does not read this payload.
                    String selectedAudioFilePath = this.dragStartHitInfo.Node.GetDisplayText(this.dragStartHitInfo.Column);
                    this.basicAudioFileTree.Tree.DoDragDrop(selectedAudioFilePath, DragDropEffects.Copy);
                }
            }
        }

        private void OnTreeMouseDown(object sender, MouseEventArgs e)
        {
            // Only plain left clicks record a drag start, so Ctrl and Shift clicks stay free for
            // multi-selection.
            if (e.Button == MouseButtons.Left && Control.ModifierKeys == Keys.None)
            {
                // While playback is running and not paused, no drag start is recorded.
                if (this.mAudioFilePlayer == null || this.mAudioFilePlayer.Paused)
                {
                    this.dragStartHitInfo = this.basicAudioFileTree.Tree.CalcHitInfo(new Point(e.X, e.Y));
                }
            }
        }

        private void OnTreeMouseUp(object sender, MouseEventArgs e)
        {
            // When a mouse-up leaves every tree node selected, the selection is reduced to the
            // focused node. For example, with 8 of 8 nodes selected, only the focused one remains.
            if (this.basicAudioFileTree.Tree.Selection.Count == this.basicAudioFileTree.Tree.AllNodesCount)
            {
                // Select on focused node only
                this.basicAudioFileTree.Tree.Selection.Clear();
                if (this.basicAudioFileTree.Tree.FocusedNode != null)
                {
                    this.basicAudioFileTree.Tree.FocusedNode.Selected = true;
                }
            }
        }

        private void OnDataGridDragEnter(object sender, DragEventArgs e)
        {
            // Any string payload is accepted, which also arms the flag that DragDrop checks.
            if (e.Data.GetDataPresent(typeof(System.String)))
            {
                e.Effect = DragDropEffects.Copy;
                mDragOverDataGrid = true;
            }
            else
            {
                e.Effect = DragDropEffects.None;
            }
        }

        private void OnDataGridDragLeave(object sender, EventArgs e)
        {
            this.mDragOverDataGrid = false;
        }

        private void OnDataGridDragOver(object sender, DragEventArgs e)
        {
            // Drag coordinates arrive in screen space and are converted to grid client space
            // before hit-testing.
            Point point = this.dataGrid.PointToClient(new Point(e.X, e.Y));
            for (Int32 i = 0; i < this.dataGrid.Rows.Count; i++)
            {
                Rectangle testRect = this.dataGrid.GetRowDisplayRectangle(i, true);
                // The row under the pointer is highlighted as the drop target preview; at most one
                // row is selected.
                if (testRect.Left <= point.X && testRect.Left + testRect.Width >= point.X &&
                    testRect.Top <= point.Y && testRect.Top + testRect.Height >= point.Y)
                {
                    this.dataGrid.ClearSelection();
                    this.dataGrid.Rows[i].Selected = true;
                    break;
                }
            }
        }

        /// <summary>
        /// Adds the tree's selected files at the visible row under the pointer, pushing that row
        /// and later rows down. A drop below the last row leaves dropRow at -1, so the files are
        /// appended.
        /// </summary>
        private void OnDataGridDragDrop(object sender, DragEventArgs e)
        {
            if (mDragOverDataGrid)
            {
                Int32 dropRow = -1;

                Point point = this.dataGrid.PointToClient(new Point(e.X, e.Y));
                Int32 lastRow = this.dataGrid.Rows.GetLastRow(DataGridViewElementStates.Visible);
                // Only displayed rows are tested; if no visible rows exist, GetFirstRow returns -1
                // and the loop does not run.
                for (Int32 i = this.dataGrid.Rows.GetFirstRow(DataGridViewElementStates.Visible); i >= 0 && i <= lastRow; i++)
                {
                    Rectangle testRect = this.dataGrid.GetRowDisplayRectangle(i, true);
                    if (point.X >= testRect.Left && point.X <= testRect.Right &&
                        point.Y >= testRect.Top && point.Y <= testRect.Bottom)
                    {
                        // Found the row that was dropped under
                        dropRow = i;
                        break;
                    }
                }

                RunCmdAddAudioFile(dropRow);

                // Reset the flag.

                this.mDragOverDataGrid = false;
            }
        }

        private void OnAudioFolderRenamed(String oldValue,
                                          String newValue)
        {
            // Renames only refresh the tree; rows already in the grid keep the name text they were
            // created with.
            this.basicAudioFileTree.Tree.RefreshDataSource();
        }

        private void OnAudioFileRenamed(AudioFileStatus previousAudioFile,
                                          AudioFileStatus newAudioFile)
        {
            this.basicAudioFileTree.Tree.RefreshDataSource();
        }

        private void OnAudioFileDeleted(AudioFileStatus audioFile)
        {
            // The service can raise this event on another thread. The call is posted to the UI
            // thread with BeginInvoke and this invocation returns.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(this.OnAudioFileDeleted), new object[] { audioFile });

                return;
            }

            // Walking backwards means a removal does not shift rows that have not been checked
            // yet, so every copy of the deleted file is removed.
            for (int audioFileIndex = this.gridBoundAudioFileList.Count - 1; audioFileIndex >= 0; audioFileIndex--)
            {
                GridViewBoundAudioFile gridViewBoundAudioFile = this.gridBoundAudioFileList[audioFileIndex];
                if (gridViewBoundAudioFile.AudioFileElement != null && 
                    gridViewBoundAudioFile.AudioFileElement.AudioFileStatus == audioFile)
                {
                    this.gridBoundAudioFileList.Remove(gridViewBoundAudioFile);
                    this.RecomputePositionValues();
                    this.RecomputeListLength();
                    this.Dirty = true;
                    // Any player is dropped because its prepared list may include the deleted
                    // file.
                    this.DestroyAudioFilePlayer();
                    this.UpdateToolstripButtons();
                    this.bindingSource.ResetBindings(false);
                }
            }

            // The empty label is shown when the tree has no nodes or the first node holds no audio
            // files.
            if (basicAudioFileTree.Tree.Nodes.Count == 0 || basicAudioFileTree.GetAudioFileCount(basicAudioFileTree.Tree.Nodes[0]) == 0)
            {
                this.emptyListLabel.Show();
                this.emptyListLabel.BringToFront();
                this.UpdateToolstripButtons();
            }
        }

        private void OnAudioFileAdded(AudioFileStatus audioFile)
        {
            // The call is marshalled to the UI thread before touching the label, as in
            // OnAudioFileDeleted.
            if (this.InvokeRequired)
            {
                this.BeginInvoke(new AudioFileEventHandler(this.OnAudioFileAdded), new object[] { audioFile });

                return;
            }

            this.emptyListLabel.Hide();
        }

        private void OnControlLoaded(object sender, EventArgs e)
        {
            // Gives the tree three sevenths of the width; for a width of 606, 1818 / 7 gives 259
            // in integer arithmetic.
            this._splitContainer.SplitterDistance = this._splitContainer.Width*3/7;
        }
        
        /// <summary>
        /// When the tree does not have keyboard focus, its focused node is drawn with a focus
        /// rectangle so the node that add commands count from stays visible. Setting Handled
        /// suppresses the default drawing of that cell.
        /// </summary>
        private void OnCustomDrawNodeCell(object sender, CustomDrawNodeCellEventArgs e)
        {
            // Draw focus rectangle on focused node to indicate focus, since tree only gets enough focus
            // to show highlighted colour
            if (!basicAudioFileTree.Tree.Focused &&
                e.Node == this.basicAudioFileTree.Tree.FocusedNode)
            {
                // Draw the cell text
                e.Graphics.DrawString(e.CellText, e.Appearance.Font, e.Appearance.GetForeBrush(e.Cache), e.EditViewInfo.ClientRect, e.Appearance.GetStringFormat());
                // Draw focus rect
                XPaint stdPainter = new XPaint();
                stdPainter.DrawFocusRectangle(e.Graphics, e.Bounds, e.Appearance.ForeColor, e.Appearance.BackColor);
                // We handled the drawing ourselves
                e.Handled = true;
            }
        }

        private void OnTreeSelectionChanged(object sender,EventArgs e)
        {
            // With more than one node selected, a click keeps the selection so the user can drag
            // the whole group. With one or none, a click replaces the selection as usual.
            if( this.basicAudioFileTree.Tree.Selection.Count > 1)
            {
                // Enable multiple selection if more than 1 node is selected
                this.basicAudioFileTree.Tree.OptionsBehavior.KeepSelectedOnClick = true;
            }
            else
            {
                this.basicAudioFileTree.Tree.OptionsBehavior.KeepSelectedOnClick = false;
            }
            
        }

        private void OnFocusedNodeChanged(object sender,FocusedNodeChangedEventArgs e)
        {
            // CmdCanAddAudioFile counts the files under the focused node, so the add button must
            // be re-evaluated on every focus change.
            this.UpdateToolstripButtons();
        }

        private void OnPlayCompleted(object sender, EventArgs e)
        {
            // Resets the pause icon before the player is destroyed, so a run that finished while
            // paused does not leave the resume icon showing.
            this.SetPauseButtonImage(false);
            this.DestroyAudioFilePlayer();
            this.UpdateToolstripButtons();
        }

        /// <summary>
        /// Moves the highlight to the next played row. The player's current index plus one is
        /// mapped through playbackIndexList. With [0, 2, 3] and current index 0, row 2 is selected.
        /// </summary>
        private void OnPlaybackOfCurrentFileCompleted(object sender, EventArgs e)
        {
            if (this.dataGrid != null)
            {
                this.dataGrid.ClearSelection();

                // After the last file there is no next entry, so the selection is only cleared.
                if (this.AudioFilePlayer.IndexOfFileCurrentlyBeingPlayed + 1 < this.playbackIndexList.Count)
                {
                    int nextRowIndex = this.playbackIndexList[this.AudioFilePlayer.IndexOfFileCurrentlyBeingPlayed + 1];
                    // The list and grid bounds are checked again because rows may have been
                    // removed since playback started.
                    if (nextRowIndex < this.gridBoundAudioFileList.Count)
                    {
                        GridViewBoundAudioFile nextWave = this.gridBoundAudioFileList[nextRowIndex];
                        if (nextWave != null && nextWave.AudioFileElement != null && (nextWave.AudioFileElement.AudioFileStatus != null || nextWave.AudioFileElement.PauseDuration > 0))
                        {
                            if (nextRowIndex < this.dataGrid.RowCount)
                            {
                                this.dataGrid.Rows[nextRowIndex].Selected = true;
                            }
                        }
                    }
                }
            }
            else if (AudioFilePlayer != null)
            {
                // If the data grid has been destroyed, we want to destroy the playback object too.
                DestroyAudioFilePlayer();
            }
        }

        /// <summary>
        /// The player is torn down and the buttons refreshed before the modal warning, so the panel
        /// is usable again when the box closes.
        /// </summary>
        private void OnPlaybackError(object sender, EventArgs e)
        {
            this.SetPauseButtonImage(false);
            this.DestroyAudioFilePlayer();
            this.UpdateToolstripButtons();

            MessageBox.Show(Teltetia.Resource.Resources.IdPlayAudioFileError, Teltetia.Resource.Resources.IdPlayAudioFile, MessageBoxButtons.OK, MessageBoxIcon.Warning);
        }

        /// <summary>
        /// Sets each toolbar button's Enabled state from its matching CmdCan or Can check. The text
        /// and pause buttons are updated even while hidden. CommandsAvailableChanged is raised once
        /// at the end, and only if some button actually changed state.
        /// </summary>
        protected void UpdateToolstripButtons()
        {
            bool fireCommandsAvailableChanged = false;

            if (this.CmdCanAddAudioFile())
            {
                if (!this._add.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._add.Enabled = true;
            }
            else
            {
                if (this._add.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._add.Enabled = false;
            }

            if (this.CmdCanAddText())
            {
                if (!this._addText.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._addText.Enabled = true;
            }
            else
            {
                if (this._addText.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._addText.Enabled = false;
            }

            if (this.CmdCanAddPause())
            {
                if (!this._addPause.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._addPause.Enabled = true;
            }
            else
            {
                if (this._addPause.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._addPause.Enabled = false;
            }

            if (this.CmdCanDelete())
            {
                if (!this._delete.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._delete.Enabled = true;
            }
            else
            {
                if (this._delete.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._delete.Enabled = false;
            }

            if (this.CmdCanMoveUp())
            {
                if (!this._up.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._up.Enabled = true;
            }
            else
            {
                if (this._up.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._up.Enabled = false;
            }

            if (this.CmdCanMoveDown())
            {
                if (!this._down.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._down.Enabled = true;
            }
            else
            {
                if (this._down.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._down.Enabled = false;
            }

            if (this.CanBeginPlayback())
            {
                if (!this._play.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._play.Enabled = true;
            }
            else
            {
                if (this._play.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._play.Enabled = false;
            }

            if (this.CanPausePlayback() || this.CanResumePlayback())
            {
                if (!this._pause.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._pause.Enabled = true;
            }
            else
            {
                if (this._pause.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._pause.Enabled = false;
            }

            if (this.CanStopPlayback())
            {
                if (!this._stop.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._stop.Enabled = true;
            }
            else
            {
                if (this._stop.Enabled)
                {
                    fireCommandsAvailableChanged = true;
                }
                this._stop.Enabled = false;
            }

            if (fireCommandsAvailableChanged)
            {
                this.OnCommandsAvailableChanged();
            }
        }

        /// <summary>
        /// Swaps between the pause icon and tooltip (index 6) and the resume icon and tooltip
        /// (index 7) from mImageList.
        /// </summary>
        private void SetPauseButtonImage(bool paused)
        {
            if (paused)
            {
                this._pause.Image = mImageList.Images[7];
                this._pause.ToolTipText = Teltetia.Resource.Resources.IdResumePausedWaveListPlayback;
            }
            else
            {
                this._pause.Image = mImageList.Images[6];
                this._pause.ToolTipText = Teltetia.Resource.Resources.IdPauseWaveListPlayback;
            }
        }

        /// <summary>
        /// Renumbers every row from 1 in list order. This leaves mItemCounter equal to the row
        /// count, ready for the next append.
        /// </summary>
        protected void RecomputePositionValues()
        {
            mItemCounter = 0;
            foreach (GridViewBoundAudioFile gridViewBoundAudioFile in this.gridBoundAudioFileList)
            {
                gridViewBoundAudioFile.Position = ++mItemCounter;
            }
        }

        /// <summary>
        /// Totals the seconds of audio file rows and styles each row as over or under the limit;
        /// text and pause rows add nothing. With a limit of 120 and files of 50, 50 and 30 seconds,
        /// the totals are 50, 100 and 130, so only the third row turns red.
        /// </summary>
        protected void RecomputeListLength()
        {
            if (this.dataGrid != null)
            {
                Decimal length = 0;
                for (Int32 i = 0; i < this.gridBoundAudioFileList.Count; i++)
                {
                    GridViewBoundAudioFile gridViewBoundAudioFile = this.gridBoundAudioFileList[i];
                    if (gridViewBoundAudioFile.AudioFileElement.AudioFileStatus != null)
                    {
                        if (this.mCalculateLengthPerAudioFile)
                        {
                            // In per-file mode, length holds only the latest file's seconds. A
                            // following text or pause row keeps that value, so it is styled the
                            // same as the file above it.
                            length = (Decimal)gridViewBoundAudioFile.AudioFileElement.AudioFileStatus.LengthInSeconds;
                        }
                        else
                        {
                            length += (Decimal)gridViewBoundAudioFile.AudioFileElement.AudioFileStatus.LengthInSeconds;
                        }
                    }

                    if (length > this.mMaxWaveListLength)
                    {
                        foreach (DataGridViewCell cell in this.dataGrid.Rows[i].Cells)
                        {
                            cell.ToolTipText = Teltetia.Resource.Resources.IdFileBeyondLimit;
                            cell.Style.ForeColor = this.mErrorTextColour;
                            cell.Style.BackColor = this.mErrorBackgroundColour;
                            cell.Style.SelectionForeColor = this.mErrorSelectionTextColour;
                            cell.Style.SelectionBackColor = this.mErrorSelectionBackgroundColour;
                        }
                    }
                    else
                    {
                        foreach (DataGridViewCell cell in this.dataGrid.Rows[i].Cells)
                        {
                            cell.ToolTipText = String.Empty;
                            cell.Style.ForeColor = SystemColors.WindowText;
                            cell.Style.SelectionForeColor = SystemColors.HighlightText;
                            cell.Style.SelectionBackColor = SystemColors.Highlight;
                        }
                    }

                    // Independently of time, every row at index GetMaxAudioFileCount or above is
                    // painted red. With the default, the 25th row and later are marked.
                    foreach (DataGridViewCell cell in dataGrid.Rows[i].Cells)
                    {
                        Int32 maximumWavesAllowedInList = this.GetMaxAudioFileCount();

                        if (i >= maximumWavesAllowedInList)
                        {
                            cell.ToolTipText = Teltetia.Resource.Resources.IdFileBeyondLimit;
                            cell.Style.ForeColor = this.mErrorTextColour;
                            cell.Style.BackColor = this.mErrorBackgroundColour;
                            cell.Style.SelectionForeColor = this.mErrorSelectionTextColour;
                            cell.Style.SelectionBackColor = this.mErrorSelectionBackgroundColour;
                        }
                    }
                }
                // In the non-percentage mode, formatting is left to the service, given the prefix,
                // the total and the limit.
                if (!this.usePercentageTotal)
                {
                    this.lengthLabel.Text = AudioFileService.GetFormattedTimeStringFromSeconds(this.audioListLengthText, length, this.MaxAudioFileListLength);
                }
                else
                {
                    // The label turns red when the total exceeds the limit.
                    if (length > this.MaxAudioFileListLength)
                    {
                        this.lengthLabel.ForeColor = Color.Red;
                    }
                    else
                    {
                        this.lengthLabel.ForeColor = SystemColors.WindowText;
                    }
                    // The ratio is rounded up to a tenth of a percent before formatting. For
                    // example, 100 seconds of 120 gives 0.8333, which becomes 0.834, shown as
                    // 83.4% followed by 0:01:40.00.
                    this.lengthLabel.Text = String.Format("{0} {1:P1} ({2}:{3:D2}:{4:00.00})", this.audioListLengthText, Math.Ceiling(length / this.MaxAudioFileListLength * 1000) / 1000, (int)(length / 3600), (int)((length % 3600) / 60), (length % 60));
                }
            }
        }

        #endregion

        #region Private Methods
        /// <summary>
        /// Loads the available files into the tree, filtered by type, and expands every node. The
        /// empty label is hidden when there are files and shown over the tree when the list is null
        /// or empty.
        /// </summary>
        public void SetControlDetail(List<AudioFileStatus> availableAudioFiles, AudioFileTypes audioFileTypeFilter)
        {
            this.basicAudioFileTree.SetControlDetail(availableAudioFiles, audioFileTypeFilter);
            this.basicAudioFileTree.Tree.ExpandAll();
            if (availableAudioFiles != null && availableAudioFiles.Count > 0)
            {
                this.emptyListLabel.Hide();
                // The add button depends on the tree's file counts, so it is re-evaluated after
                // loading.
                this.UpdateToolstripButtons();
            }
            else
            {
                this.emptyListLabel.Show();
                this.emptyListLabel.BringToFront();
            }
        }

        /// <summary>
        /// Takes milliseconds; callers pass pause tenths multiplied by 100.
        /// </summary>
        protected String FormatPause(Int32 pause)
        {
            return AudioFileService.GetFormattedTimeStringFromMilliseconds(pause);
        }
        #endregion

        protected override void Dispose(bool disposing)
        {
            // Disposes the components container; base.Dispose then disposes the child controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Builds the control tree. A split container holds the file tree and the overlaying empty
        /// label on the left. On the right, a tool strip container holds the grid, the vertical
        /// toolbar and the status strip with the length label. The grid allows drops, allows no
        /// user adds, deletes, resizing or editing, and selects full rows. Grid events, button
        /// clicks and Load are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            DataGridViewCellStyle columnHeadersCellStyle = new DataGridViewCellStyle();
            DataGridViewCellStyle defaultCellStyle = new DataGridViewCellStyle();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(AudioFileListCreationPanel));
            this._splitContainer = new SplitContainer();
            this.basicAudioFileTree = new BasicAudioFileTree();
            this.emptyListLabel = new Label();
            this.rightToolStripContainer = new ToolStripContainer();
            this.statusStrip = new StatusStrip();
            this.lengthLabel = new ToolStripStatusLabel();
            this.dataGrid = new DataGridViewEx();
            this.toolStrip = new ToolStrip();
            this._add = new ToolStripButton();
            this._addText = new ToolStripButton();
            this._addPause = new ToolStripButton();
            this._delete = new ToolStripButton();
            this.toolStripSeparator1 = new ToolStripSeparator();
            this._up = new ToolStripButton();
            this._down = new ToolStripButton();
            this.toolStripSeparator2 = new ToolStripSeparator();
            this._play = new ToolStripButton();
            this._pause = new ToolStripButton();
            this._stop = new ToolStripButton();
            ((ISupportInitialize)(this._splitContainer)).BeginInit();
            this._splitContainer.Panel1.SuspendLayout();
            this._splitContainer.Panel2.SuspendLayout();
            this._splitContainer.SuspendLayout();
            this.rightToolStripContainer.BottomToolStripPanel.SuspendLayout();
            this.rightToolStripContainer.ContentPanel.SuspendLayout();
            this.rightToolStripContainer.LeftToolStripPanel.SuspendLayout();
            this.rightToolStripContainer.SuspendLayout();
            this.statusStrip.SuspendLayout();
            ((ISupportInitialize)(this.dataGrid)).BeginInit();
            this.toolStrip.SuspendLayout();
            this.SuspendLayout();
            // 
            // _splitContainer
            // 
            this._splitContainer.BorderStyle = BorderStyle.FixedSingle;
            this._splitContainer.Dock = DockStyle.Fill;
            this._splitContainer.Location = new Point(0, 0);
            this._splitContainer.Name = "_splitContainer";
            this._splitContainer.Panel1.Controls.Add(this.basicAudioFileTree);
            this._splitContainer.Panel1.Controls.Add(this.emptyListLabel);
            this._splitContainer.Panel2.Controls.Add(this.rightToolStripContainer);
            this._splitContainer.Size = new Size(606, 395);
            this._splitContainer.SplitterDistance = 249;
            this._splitContainer.TabIndex = 0;
            this._splitContainer.Text = "splitContainer1";
            // 
            // basicAudioFileTree
            // 
            this.basicAudioFileTree.Dock = DockStyle.Fill;
            this.basicAudioFileTree.Location = new Point(0, 0);
            this.basicAudioFileTree.Name = "basicAudioFileTree";
            this.basicAudioFileTree.Size = new Size(247, 393);
            this.basicAudioFileTree.TabIndex = 0;
            // 
            // emptyListLabel
            // 
            this.emptyListLabel.Dock = DockStyle.Fill;
            this.emptyListLabel.Location = new Point(0, 0);
            this.emptyListLabel.Name = "emptyListLabel";
            this.emptyListLabel.Size = new Size(247, 393);
            this.emptyListLabel.TabIndex = 1;
            this.emptyListLabel.Text = "Empty list...";
            this.emptyListLabel.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // rightToolStripContainer
            // 
            this.rightToolStripContainer.BottomToolStripPanel.Controls.Add(this.statusStrip);
            this.rightToolStripContainer.ContentPanel.AutoScroll = true;
            this.rightToolStripContainer.ContentPanel.Controls.Add(this.dataGrid);
            this.rightToolStripContainer.ContentPanel.Size = new Size(319, 346);
            this.rightToolStripContainer.Dock = DockStyle.Fill;
            this.rightToolStripContainer.LeftToolStripPanel.Controls.Add(this.toolStrip);
            this.rightToolStripContainer.Location = new Point(0, 0);
            this.rightToolStripContainer.Name = "rightToolStripContainer";
            this.rightToolStripContainer.Size = new Size(351, 393);
            this.rightToolStripContainer.TabIndex = 0;
            this.rightToolStripContainer.Text = "toolStripContainer1";
            // 
            // statusStrip
            // 
            this.statusStrip.Dock = DockStyle.None;
            this.statusStrip.Items.AddRange(new ToolStripItem[] { this.lengthLabel });
            this.statusStrip.Font = new Font("Tahoma", 8.25F);
            this.statusStrip.Location = new Point(0, 0);
            this.statusStrip.Name = "statusStrip";
            this.statusStrip.Size = new Size(351, 22);
            this.statusStrip.SizingGrip = false;
            this.statusStrip.TabIndex = 0;
            this.statusStrip.Text = "statusStrip1";
            // 
            // lengthLabel
            // 
            this.lengthLabel.Name = "lengthLabel";
            this.lengthLabel.Size = new Size(336, 17);
            this.lengthLabel.Spring = true;
            this.lengthLabel.Text = "List Length: 000:12 / 120:00";
            this.lengthLabel.TextAlign = ContentAlignment.MiddleRight;
            // 
            // dataGrid
            // 
            this.dataGrid.AllowDrop = true;
            this.dataGrid.AllowUserToAddRows = false;
            this.dataGrid.AllowUserToDeleteRows = false;
            this.dataGrid.AllowUserToResizeColumns = false;
            this.dataGrid.AllowUserToResizeRows = false;
            columnHeadersCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            columnHeadersCellStyle.BackColor = SystemColors.Control;
            columnHeadersCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            columnHeadersCellStyle.ForeColor = SystemColors.WindowText;
            columnHeadersCellStyle.SelectionBackColor = SystemColors.Highlight;
            columnHeadersCellStyle.SelectionForeColor = SystemColors.HighlightText;
            columnHeadersCellStyle.WrapMode = DataGridViewTriState.True;
            this.dataGrid.ColumnHeadersDefaultCellStyle = columnHeadersCellStyle;
            this.dataGrid.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            defaultCellStyle.Alignment = DataGridViewContentAlignment.MiddleCenter;
            defaultCellStyle.BackColor = SystemColors.Window;
            defaultCellStyle.Font = new Font("Tahoma", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(0)));
            defaultCellStyle.ForeColor = SystemColors.ControlText;
            defaultCellStyle.SelectionBackColor = SystemColors.Highlight;
            defaultCellStyle.SelectionForeColor = SystemColors.HighlightText;
            defaultCellStyle.WrapMode = DataGridViewTriState.False;
            this.dataGrid.DefaultCellStyle = defaultCellStyle;
            this.dataGrid.Dock = DockStyle.Fill;
            this.dataGrid.EditMode = DataGridViewEditMode.EditProgrammatically;
            this.dataGrid.Location = new Point(0, 0);
            this.dataGrid.Name = "dataGrid";
            this.dataGrid.RowContextMenuStrip = null;
            this.dataGrid.RowHeadersVisible = false;
            this.dataGrid.RowHeadersWidthSizeMode = DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGrid.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.dataGrid.Size = new Size(319, 346);
            this.dataGrid.StandardTab = true;
            this.dataGrid.TabIndex = 0;
            this.dataGrid.CellDoubleClick += new DataGridViewCellEventHandler(this.dataGrid_CellDoubleClick);
            this.dataGrid.SelectionChanged += new EventHandler(this.OnDataGridSelectionChanged);
            this.dataGrid.Sorted += new EventHandler(this.OnDataGridSorted);
            this.dataGrid.DragDrop += new DragEventHandler(this.OnDataGridDragDrop);
            this.dataGrid.DragEnter += new DragEventHandler(this.OnDataGridDragEnter);
            this.dataGrid.DragOver += new DragEventHandler(this.OnDataGridDragOver);
            this.dataGrid.DragLeave += new EventHandler(this.OnDataGridDragLeave);
            // 
            // toolStrip
            // 
            this.toolStrip.Dock = DockStyle.None;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] {
            this._add,
            this._addText,
            this._addPause,
            this._delete,
            this.toolStripSeparator1,
            this._up,
            this._down,
            this.toolStripSeparator2,
            this._play,
            this._pause,
            this._stop});
            this.toolStrip.Font = new Font("Tahoma", 8.25F);
            this.toolStrip.Location = new Point(0, 3);
            this.toolStrip.Name = "toolStrip";
            this.toolStrip.Size = new Size(32, 240);
            this.toolStrip.TabIndex = 1;
            this.toolStrip.TabStop = true;
            this.toolStrip.Text = "toolStrip1";
            // 
            // _add
            // 
            this._add.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._add.Image = ((Image)(resources.GetObject("_add.Image")));
            this._add.ImageTransparentColor = Color.Magenta;
            this._add.Name = "_add";
            this._add.Size = new Size(30, 20);
            this._add.Text = "toolStripButton1";
            this._add.ToolTipText = "IdAddToWaveListTooltip";
            this._add.Click += new EventHandler(this.OnAddAudioFileClicked);
            // 
            // _addText
            // 
            this._addText.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._addText.Image = ((Image)(resources.GetObject("_addText.Image")));
            this._addText.ImageTransparentColor = Color.Magenta;
            this._addText.Name = "_addText";
            this._addText.Size = new Size(30, 20);
            this._addText.Text = "IdAddText";
            this._addText.ToolTipText = "IdAddTextToWaveListToolTip";
            this._addText.Visible = false;
            this._addText.Click += new EventHandler(this.OnAddTextClicked);
            // 
            // _addPause
            // 
            this._addPause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._addPause.Image = ((Image)(resources.GetObject("_addPause.Image")));
            this._addPause.ImageTransparentColor = Color.Magenta;
            this._addPause.Name = "_addPause";
            this._addPause.Size = new Size(30, 20);
            this._addPause.Text = "IdAddPause";
            this._addPause.ToolTipText = "IdAddPauseToWaveListToolTip";
            this._addPause.Visible = false;
            this._addPause.Click += new EventHandler(this.OnAddPauseClicked);
            // 
            // _delete
            // 
            this._delete.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._delete.Image = ((Image)(resources.GetObject("_delete.Image")));
            this._delete.ImageTransparentColor = Color.Magenta;
            this._delete.Name = "_delete";
            this._delete.Size = new Size(30, 20);
            this._delete.Text = "toolStripButton2";
            this._delete.ToolTipText = "IdDeleteFromWaveListTooltip";
            this._delete.Click += new EventHandler(this.OnDeleteClicked);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new Size(30, 6);
            // 
            // _up
            // 
            this._up.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._up.Image = ((Image)(resources.GetObject("_up.Image")));
            this._up.ImageTransparentColor = Color.Magenta;
            this._up.Name = "_up";
            this._up.Size = new Size(30, 20);
            this._up.Text = "toolStripButton3";
            this._up.ToolTipText = "IdMoveUpInWaveList";
            this._up.Click += new EventHandler(this.OnUpClicked);
            // 
            // _down
            // 
            this._down.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._down.Image = ((Image)(resources.GetObject("_down.Image")));
            this._down.ImageTransparentColor = Color.Magenta;
            this._down.Name = "_down";
            this._down.Size = new Size(30, 20);
            this._down.Text = "toolStripButton4";
            this._down.ToolTipText = "IdMoveDownInWaveList";
            this._down.Click += new EventHandler(this.OnDownClicked);
            // 
            // toolStripSeparator2
            // 
            this.toolStripSeparator2.Name = "toolStripSeparator2";
            this.toolStripSeparator2.Size = new Size(30, 6);
            // 
            // _play
            // 
            this._play.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._play.Image = ((Image)(resources.GetObject("_play.Image")));
            this._play.ImageTransparentColor = Color.Magenta;
            this._play.Name = "_play";
            this._play.Size = new Size(30, 20);
            this._play.Text = "toolStripButton5";
            this._play.ToolTipText = "IdPlayWaveList";
            this._play.Click += new EventHandler(this.OnPlayClicked);
            // 
            // _pause
            // 
            this._pause.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._pause.Image = ((Image)(resources.GetObject("_pause.Image")));
            this._pause.ImageTransparentColor = Color.Magenta;
            this._pause.Name = "_pause";
            this._pause.Size = new Size(30, 20);
            this._pause.Text = "toolStripButton6";
            this._pause.ToolTipText = "IdPauseWaveListPlayback";
            this._pause.Click += new EventHandler(this.OnPauseClicked);
            // 
            // _stop
            // 
            this._stop.DisplayStyle = ToolStripItemDisplayStyle.Image;
            this._stop.Image = ((Image)(resources.GetObject("_stop.Image")));
            this._stop.ImageTransparentColor = Color.Magenta;
            this._stop.Name = "_stop";
            this._stop.Size = new Size(30, 20);
            this._stop.Text = "toolStripButton7";
            this._stop.ToolTipText = "IdStopWaveListPlayback";
            this._stop.Click += new EventHandler(this.OnStopClicked);
            // 
            // AudioFileListCreationPanel
            // 
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(this._splitContainer);
            this.Name = "AudioFileListCreationPanel";
            this.Size = new Size(606, 395);
            this.Load += new EventHandler(this.OnControlLoaded);
            this._splitContainer.Panel1.ResumeLayout(false);
            this._splitContainer.Panel2.ResumeLayout(false);
            ((ISupportInitialize)(this._splitContainer)).EndInit();
            this._splitContainer.ResumeLayout(false);
            this.rightToolStripContainer.BottomToolStripPanel.ResumeLayout(false);
            this.rightToolStripContainer.BottomToolStripPanel.PerformLayout();
            this.rightToolStripContainer.ContentPanel.ResumeLayout(false);
            this.rightToolStripContainer.LeftToolStripPanel.ResumeLayout(false);
            this.rightToolStripContainer.LeftToolStripPanel.PerformLayout();
            this.rightToolStripContainer.ResumeLayout(false);
            this.rightToolStripContainer.PerformLayout();
            this.statusStrip.ResumeLayout(false);
            this.statusStrip.PerformLayout();
            ((ISupportInitialize)(this.dataGrid)).EndInit();
            this.toolStrip.ResumeLayout(false);
            this.toolStrip.PerformLayout();
            this.ResumeLayout(false);
        }

        #endregion
    }
}
