/*
 * Edits the page codes of one world. A list of codes sits on the left and tabbed editors on the
 * right. SetControlDetail wraps each of the world's page codes in an UpdatablePageCode, reserves
 * its number in allocatedPageCodes and hands the list to the list view. Selecting rows fills the
 * editors through FillControlsWithCode, which merges several selected codes into one reference
 * code. Each editor's change handler writes its value into every selected code and raises
 * AfterModified. The maskProgramChanges flag stops those handlers from writing back while the code
 * itself fills the controls.
 */
using System;
using System.Windows.Forms;
using Teltetia.Core;
using System.Collections.Generic;
using Teltetia.Gui.Commands;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Services;
using Teltetia.Devices;
using Teltetia.Gui.Dialogs;
using DevExpress.XtraEditors.Controls;
using System.ComponentModel;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The PageCodeCreationControl allows users to create page codes in current world
    /// </summary>
    public class PageCodeCreationControl : UserControl
    {
        /// <summary>
        /// sets a mode related to security level
        /// </summary>
        public enum SecurityModes
        {
            /// <summary>
            /// Allows user to preform all operations possible
            /// </summary>
            FullFunctionality,

            /// <summary>
            /// doesnt allow user to change anything, but allows for playback of audiofiles
            /// </summary>
            ReadOnly,
        }
        #region Variables

        #region Updatable PageCode objects

        /// <summary>
        /// Stores updadtablepagecodeobejcts
        /// </summary>
        private readonly List<UpdatablePageCode> updatablePageCodes = new List<UpdatablePageCode>();
        /// <summary>
        /// applies pagecodes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatablePageCode> PageCodes { get { return updatablePageCodes; } }

        #endregion

        #region Updatable PageCodeCategory objects

        /// <summary>
        /// updatable page categories
        /// </summary>
        private readonly List<UpdatablePageCodeCategory> pageCodeCategories = new List<UpdatablePageCodeCategory>();
        /// <summary>
        /// applies pagecategorycodes
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatablePageCodeCategory> PageCodeCategories { get { return pageCodeCategories; } }
        #endregion

        #region ListViewHelperObjects

        /// <summary>
        /// pagecodes that are already allocated, prevents users from assinging multiple pages the same value?
        /// </summary>
        private readonly List<int> allocatedPageCodes = new List<int>();
        #endregion

        ///<summary>
        /// world releted variable, stores control wide variable?
        /// </summary>
        private World world;

        /// <summary>
        /// The world whose page codes are edited.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World { get { return world; } }

        #region Dialogs

        /// <summary>
        /// Dialog used for world controls (names, zones, amplifers, pagecodes)
        /// </summary>
        private WorldPropertyDialog worldDialog;
        #endregion
        /// <summary>
        /// suppresses the handling of changes made to the controls by the program
        /// </summary>
        private bool maskProgramChanges;

        /// <summary>
        /// The category entry named Resources.IdNoCategory, looked up in InitialiseCategories.
        /// ResetControls and uxpAddCategory_Click fall back to it. It is null when the world has no
        /// category with that name, and then those fallbacks select nothing.
        /// </summary>
        private UpdatablePageCodeCategory noCategory;

        /// <summary>
        /// Backing field of SecurityMode. Until the setter runs it holds FullFunctionality, the
        /// enum's first member. ApplySecurityMode and the three Can... properties read it.
        /// </summary>
        private SecurityModes securityMode;

        #endregion

        #region Initialisation and Destruction (constructor, dispose)
        /// <summary>
        /// Constructs a new PageCodeCreationControl
        /// </summary>
        public PageCodeCreationControl()
        {
                // InitializeComponent creates every child control, so it must run before any of
                // them is touched below.
                InitializeComponent();

                // The world is still null here, so all three command buttons start disabled until
                // SetControlDetail supplies a world.
                SetCommandButtonStates();

                // Limits the number editor to the page code range that ChangePageCodeId and
                // GetLowestAvailablePageCodeId also enforce.
                pageCodeNumericUpDown.Minimum = PageCode.MinPageCodeNumber;
                pageCodeNumericUpDown.Maximum = PageCode.MaxPageCodeNumber;
                pageCodeNameTextBox.MaxLength = PageCode.NameCharsMax;
                // The message and auto-repeat tabs stay hidden until the shown code is a recorded
                // announcement or has auto-repeat enabled; FillControlsWithCode and the check
                // handlers reveal them.
                messageTabPage.PageVisible = false;
                autoRepeatTabPage.PageVisible = false;
                newButton.Image = ImageService.GetBitmap("new.bmp");
                deleteButton.Image = ImageService.GetBitmap("delete.bmp");
                duplicateButton.Image = ImageService.GetBitmap("copy.bmp");

                // Subscribe to Delete events of list
                pageCodeListView.DeleteCode += OnPageCodesDeleted;
                // OnPageCodeListMouseUp handles a click that leaves the focused row unselected.
                pageCodeListView.MouseUp += OnPageCodeListMouseUp;

                // Each auto-repeat setting has its own handler, which copies that one field from
                // the editor's AutoRepeat into every selected code.
                autoRepeatPagingControl.AllowInfiniteRepetitionChanged += OnAllowInfiniteRepetitionChanged;
                autoRepeatPagingControl.InfiniteRepetitionChanged += OnInfiniteRepetitionChanged;
                autoRepeatPagingControl.UserAdjustableOfRepetitionCountChanged += OnUserAdjustableOfRepetitionCountChanged;
                autoRepeatPagingControl.UserAdjustableOfRepetitionIntervalChanged += OnUserAdjustableOfRepetitionIntervalChanged;
                autoRepeatPagingControl.DefaultRepetitionCountChanged += OnDefaultRepetitionCountChanged;
                autoRepeatPagingControl.MinimumRepetitionCountChanged += OnMinimumRepetitionCountChanged;
                autoRepeatPagingControl.MaximumRepetitionCountChanged += OnMaximumRepetitionCountChanged;
                autoRepeatPagingControl.DefaultRepetitionIntervalChanged += OnDefaultRepetitionIntervalChanged;
                autoRepeatPagingControl.MinimumRepetitionIntervalChanged += OnMinimumRepetitionIntervalChanged;
                autoRepeatPagingControl.MaximumRepetitionIntervalChanged += OnMaximumRepetitionIntervalChanged;
                autoRepeatPagingControl.RepetitionIntervalTimeBaseChanged += OnRepetitionIntervalTimeBaseChanged;
        }

        #endregion

        #region ControlInitialization

        /// <summary>
        /// Binds the control to a world and to the dialog that owns it. The Can... properties, the
        /// renumbering helpers and every change handler rely on the world, the dialog and the lists
        /// filled here, so this must run before the user edits anything. A second call rebuilds the
        /// lists from the new world.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            // Layout is suspended while lists and controls are rebuilt and resumed at the end.
            // DisableEditing acts only if the list view holds no rows at this point.
            this.SuspendLayout();
            DisableEditing();
            this.world = world;
            this.worldDialog = worldDialog;

            // With the world now set, the create, delete and duplicate buttons can be recomputed.
            SetCommandButtonStates();
            // Categories are loaded before the page codes, so noCategory and the combo box items
            // already exist when the first code is selected.
            InitialiseCategories();
            // Clearing both lists means a rebinding starts from the new world's codes only and
            // frees numbers reserved for the previous world.
            updatablePageCodes.Clear();
            allocatedPageCodes.Clear();

            foreach (var itemPageCode in world.PageCodes)
            {
                // Every existing number is reserved so that new, copied or renumbered codes skip
                // it.
                allocatedPageCodes.Add(itemPageCode.PageNo);
                // pageCode context 'resets' update flag to False
                // this allows for proper dirty tree handling in World dialog and pagecode dialog
                var updatablePageCode = new UpdatablePageCode(itemPageCode, false);
                updatablePageCodes.Add(updatablePageCode);
            }

            // The handlers read each row's Tag back as the UpdatablePageCode it shows, so edits go
            // into these wrapper objects rather than into the world's page codes.
            pageCodeListView.PageCodes = updatablePageCodes;

            // Gives the message editor the recorded-announcement audio files. Its Dirtied event
            // only raises AfterModified. AudioListChanged copies the edited list into the selected
            // codes.
            recordedAnnouncementControl.SetControlDetail(AudioFileService.GetAvailableAudioFilesOfType(AudioFileTypes.RecordedAnnouncements), AudioFileTypes.RecordedAnnouncements);
            recordedAnnouncementControl.Dirtied += OnAudioFileListDirtied;
            recordedAnnouncementControl.AudioListChanged += OnAudioFileListModified;

            // update zone listViewTree from worldDialog
            List<IUpdatableZone> worldZones = new List<IUpdatableZone>();
            // create worldZones list
            foreach (KeyValuePair<World, List<UpdatableZone>> pair in worldDialog.Zones)
            {
                // Flattens the dialog's per-world zone lists into one list, so the zone tree
                // offers zones of every world, not just this one.
                foreach (UpdatableZone zone in pair.Value)
                {
                    worldZones.Add(zone);
                }
            }           
            pageCodeZoneCheckTree.SetControlDetail(worldDialog.UpdatableWorld.World, worldZones); //-- set the pageCodeZoneCheckTree before changing evenhandlers!!
            pageCodeZoneCheckTree.ZoneCheckChanged += OnZoneNodeCheckChanged;
            // Removes a zone deleted in the dialog from every page code, selected or not.
            worldDialog.ZoneDeleted += worldDialog_ZoneDeleted;
            // Selecting the first row puts a page code into the editors from the start; with no
            // rows nothing is selected and the editors stay disabled.
            if (pageCodeListView.Items.Count > 0)
            {
                pageCodeListView.Items[0].Selected = true;
            }

            // Reset the value of the stream live inter world paging checkbox, if 'EnabledstreamLiveToRemoteWorlds' is set to false.
            if ((!Project.Universe.EnabledLiveStreamInterWorldPaging || !livePageRadioButton.Checked))
            {
                // The box is forced off and locked, so it cannot be turned on while the universe
                // setting or the live mode rules it out.
                streamLiveToRemoteWorldsCheckBox.Checked = false;
                streamLiveToRemoteWorldsCheckBox.Enabled = false;
            }
            // Re-enables the editor panel and applies the security mode, but only when the list
            // now holds at least one page code.
            EnableEditing();
            this.ResumeLayout();
        }

        /// <summary>
        /// Sets the zone tree's MaskProgramChanges flag and leaves it set. FillControlsWithCode
        /// raises the same flag only while it fills the tree.
        /// </summary>
        public void OnFormClosing()
        {
            pageCodeZoneCheckTree.MaskProgramChanges = true;
        }

        /// <summary>
        /// Detaches this control from the zone tree, the list's delete event and the auto-repeat
        /// editor, and asks the message editor to release its own handlers. Call it before the
        /// control is discarded so these children stop calling back into it.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            pageCodeZoneCheckTree.ZoneCheckChanged -= OnZoneNodeCheckChanged;
            pageCodeListView.DeleteCode -= OnPageCodesDeleted;
            recordedAnnouncementControl.ReleaseEventHandlers();
            autoRepeatPagingControl.AllowInfiniteRepetitionChanged -= OnAllowInfiniteRepetitionChanged;
            autoRepeatPagingControl.InfiniteRepetitionChanged -= OnInfiniteRepetitionChanged;
            autoRepeatPagingControl.UserAdjustableOfRepetitionCountChanged -= OnUserAdjustableOfRepetitionCountChanged;
            autoRepeatPagingControl.UserAdjustableOfRepetitionIntervalChanged -= OnUserAdjustableOfRepetitionIntervalChanged;
            autoRepeatPagingControl.DefaultRepetitionCountChanged -= OnDefaultRepetitionCountChanged;
            autoRepeatPagingControl.MinimumRepetitionCountChanged -= OnMinimumRepetitionCountChanged;
            autoRepeatPagingControl.MaximumRepetitionCountChanged -= OnMaximumRepetitionCountChanged;
            autoRepeatPagingControl.DefaultRepetitionIntervalChanged -= OnDefaultRepetitionIntervalChanged;
            autoRepeatPagingControl.MinimumRepetitionIntervalChanged -= OnMinimumRepetitionIntervalChanged;
            autoRepeatPagingControl.MaximumRepetitionIntervalChanged -= OnMaximumRepetitionIntervalChanged;
        }

        /// <summary>
        /// Selects a pagecode by its ID.
        /// </summary>
        /// <param name="pageCodeId">The ID of the pagecode to select.</param>
        public void SelectPageCodeById(int pageCodeId)
        {
            // Matches rows by page number, not by any database id. On a match the existing
            // selection is cleared before the row is focused and selected. If no row matches, the
            // selection is left as it was. Every row's Tag is expected to hold an
            // UpdatablePageCode.
            foreach (System.Windows.Forms.ListViewItem pageCodeListItem in pageCodeListView.Items)
            {
                if ((pageCodeListItem.Tag as UpdatablePageCode).PageCode.PageNo == pageCodeId)
                {
                    pageCodeListView.SelectedItems.Clear();
                    pageCodeListItem.Focused = true;
                    pageCodeListItem.Selected = true;
                }
            }
        }

        #endregion


        /// <summary>
        /// function to reset most commonly changed paramter back to default?-null?
        /// </summary>
        private void ResetControls()
        {
            // Blanks the editors; OnPageCodeSelected uses it when a row is focused but none is
            // selected. The caller's mask state is saved and restored, not simply cleared, so a
            // caller that is already masking keeps its mask. While masked, none of these
            // assignments writes into a page code.
            bool maskChanges = this.maskProgramChanges;
            maskProgramChanges = true;

            pageCodeNameTextBox.Text = string.Empty;
            prioritySpinEdit.EditValue = null;
            delayedReleaseCheckBox.Checked = false;
            playPreambleCheckBox.Checked = false;
            autoRepeatCheckBox.Checked = false;
            // Checking the universe and live radio buttons unchecks their siblings in each group
            // box.
            universeRadioButton.Checked = true;
            signageEnabledCheckBox.Checked = false;
            signageTextBox.Text = string.Empty;
            signageTextBox.Enabled = false;
            livePageRadioButton.Checked = true;

            // Returns the combo box to the no-category entry, or to no selection when noCategory
            // is null.
            pageCodeCategoryComboBox.SelectedItem = noCategory;

            // Recomputes which paging options are visible and enabled for the live mode just
            // restored.
            UpdatePagingOptionsControlsVisibility();

            this.maskProgramChanges = maskChanges;
        }

        /// <summary>
        /// Builds one reference code that stands for the whole selection. It starts as a copy of
        /// the first code. Any field that differs in a later code falls back to the value of a
        /// freshly constructed page code, or of a default AutoRepeat. Example: priorities 5, 5 and
        /// 7 merge to 0, which the single-code overload shows as an empty priority box. An empty
        /// list leaves the controls untouched.
        /// </summary>
        private void FillControlsWithCode(List<UpdatablePageCode> pageCodes)
        {
            if (pageCodes.Count > 0)
            {
                // aggregatePageCode is never edited; it only supplies constructor default values
                // for fields that disagree across the selection.
                UpdatablePageCode aggregatePageCode = new UpdatablePageCode(pageCodes[0].World);
                UpdatablePageCode referencePageCode = new UpdatablePageCode(pageCodes[0].World);

                // Fields are copied into a separate object, so the merge below changes the
                // reference code rather than the first selected code.
                referencePageCode.PageNo = pageCodes[0].PageNo;
                referencePageCode.PriorityId = pageCodes[0].PriorityId;
                referencePageCode.Name = pageCodes[0].Name;
                referencePageCode.PageCodeCategory = pageCodes[0].PageCodeCategory;
                referencePageCode.RecordedAnnouncement = pageCodes[0].RecordedAnnouncement;
                referencePageCode.PreambleFlag = pageCodes[0].PreambleFlag;
                // A new AutoRepeat is built from the first code's one, and only that new object's
                // fields are reset below.
                referencePageCode.AutoRepeat = new AutoRepeat(pageCodes[0].AutoRepeat);
                // Supplies fallback values for auto-repeat fields that differ across the
                // selection.
                var defaultAutoRepeat = new AutoRepeat();
                referencePageCode.DelayedRelease = pageCodes[0].DelayedRelease;
                referencePageCode.StoreAndForward = pageCodes[0].StoreAndForward;
                // StreamLiveToRemoteWorlds
                referencePageCode.EnabledStreamLiveToRemoteWorlds = pageCodes[0].EnabledStreamLiveToRemoteWorlds;
                referencePageCode.LivePageLengthType = pageCodes[0].LivePageLengthType;
                referencePageCode.CustomLivePageLength = pageCodes[0].CustomLivePageLength;
                referencePageCode.PageCodeAudioFiles.AddRange(pageCodes[0].PageCodeAudioFiles);
                referencePageCode.Zones.AddRange(pageCodes[0].Zones);

                // Starts at index 1 because index 0 is already in the reference. Each later code
                // is compared against the reference as merged so far.
                for (int pageCodeIndex = 1; pageCodeIndex < pageCodes.Count; pageCodeIndex++)
                {
                    //if the references priority does not match with one fillingpagecodeslist
                    if (referencePageCode.PriorityId != pageCodes[pageCodeIndex].PriorityId)
                    {
                        // Priority 0 marks a mixed selection; the single-code overload turns it
                        // into an empty spin edit.
                        referencePageCode.PriorityId = (byte)0;//reference pagecode priority = 0
                    }

                    //if the references position number does not match with one fillingpagecodeslist
                    if (referencePageCode.PageNo != pageCodes[pageCodeIndex].PageNo)
                    {
                        // Page number 0 marks a mixed selection, and the single-code overload then
                        // disables the number editor. Selected codes always hold distinct numbers,
                        // so any multi-selection ends here and several codes can never be
                        // renumbered at once.
                        referencePageCode.PageNo = (ushort)0;//reference pagecode pagenumber = 0
                    }

                    //if the references name does not match with one fillingpagecodeslist
                    if (referencePageCode.Name != pageCodes[pageCodeIndex].Name)
                    {
                        referencePageCode.Name = aggregatePageCode.Name;//reference pagecode pagename = default name
                    }

                    // A mixed category takes a new page code's default category; the single-code
                    // overload resets the combo text if that is null.
                    if (referencePageCode.PageCodeCategory != pageCodes[pageCodeIndex].PageCodeCategory)
                    {
                        referencePageCode.PageCodeCategory = aggregatePageCode.PageCodeCategory;
                    }

                    if (referencePageCode.RecordedAnnouncement != pageCodes[pageCodeIndex].RecordedAnnouncement)
                    {
                        referencePageCode.RecordedAnnouncement = aggregatePageCode.RecordedAnnouncement;
                    }

                    if (referencePageCode.PreambleFlag != pageCodes[pageCodeIndex].PreambleFlag)
                    {
                        referencePageCode.PreambleFlag = aggregatePageCode.PreambleFlag;
                    }

                    // Each AutoRepeat field is merged on its own, so a selection can show a shared
                    // repetition count while its intervals fall back to defaults.
                    if (referencePageCode.AutoRepeat.Enabled != pageCodes[pageCodeIndex].AutoRepeat.Enabled)
                    {
                        referencePageCode.AutoRepeat.Enabled = defaultAutoRepeat.Enabled;
                    }

                    if (referencePageCode.AutoRepeat.IsInfinitePlayback != pageCodes[pageCodeIndex].AutoRepeat.IsInfinitePlayback)
                    {
                        referencePageCode.AutoRepeat.IsInfinitePlayback = defaultAutoRepeat.IsInfinitePlayback;
                    }

                    if (referencePageCode.AutoRepeat.RepetitionCount != pageCodes[pageCodeIndex].AutoRepeat.RepetitionCount)
                    {
                        referencePageCode.AutoRepeat.RepetitionCount = defaultAutoRepeat.RepetitionCount;
                    }

                    if (referencePageCode.AutoRepeat.MinimumRepetitionCount != pageCodes[pageCodeIndex].AutoRepeat.MinimumRepetitionCount)
                    {
                        referencePageCode.AutoRepeat.MinimumRepetitionCount = defaultAutoRepeat.MinimumRepetitionCount;
                    }

                    if (referencePageCode.AutoRepeat.MaximumRepetitionCount != pageCodes[pageCodeIndex].AutoRepeat.MaximumRepetitionCount)
                    {
                        referencePageCode.AutoRepeat.MaximumRepetitionCount = defaultAutoRepeat.MaximumRepetitionCount;
                    }

                    if (referencePageCode.AutoRepeat.RepetitionInterval != pageCodes[pageCodeIndex].AutoRepeat.RepetitionInterval)
                    {
                        referencePageCode.AutoRepeat.RepetitionInterval = defaultAutoRepeat.RepetitionInterval;
                    }

                    if (referencePageCode.AutoRepeat.MinimumRepetitionInterval != pageCodes[pageCodeIndex].AutoRepeat.MinimumRepetitionInterval)
                    {
                        referencePageCode.AutoRepeat.MinimumRepetitionInterval = defaultAutoRepeat.MinimumRepetitionInterval;
                    }

                    if (referencePageCode.AutoRepeat.MaximumRepetitionInterval != pageCodes[pageCodeIndex].AutoRepeat.MaximumRepetitionInterval)
                    {
                        referencePageCode.AutoRepeat.MaximumRepetitionInterval = defaultAutoRepeat.MaximumRepetitionInterval;
                    }

                    if (referencePageCode.AutoRepeat.AllowInfinitePlayback != pageCodes[pageCodeIndex].AutoRepeat.AllowInfinitePlayback)
                    {
                        referencePageCode.AutoRepeat.AllowInfinitePlayback = defaultAutoRepeat.AllowInfinitePlayback;
                    }

                    if (referencePageCode.AutoRepeat.CanModifyRepetitionCount != pageCodes[pageCodeIndex].AutoRepeat.CanModifyRepetitionCount)
                    {
                        referencePageCode.AutoRepeat.CanModifyRepetitionCount = defaultAutoRepeat.CanModifyRepetitionCount;
                    }

                    if (referencePageCode.AutoRepeat.CanModifyRepetitionInterval != pageCodes[pageCodeIndex].AutoRepeat.CanModifyRepetitionInterval)
                    {
                        referencePageCode.AutoRepeat.CanModifyRepetitionInterval = defaultAutoRepeat.CanModifyRepetitionInterval;
                    }

                    if (referencePageCode.AutoRepeat.IsRepetitionIntervalSecondBased != pageCodes[pageCodeIndex].AutoRepeat.IsRepetitionIntervalSecondBased)
                    {
                        referencePageCode.AutoRepeat.IsRepetitionIntervalSecondBased = defaultAutoRepeat.IsRepetitionIntervalSecondBased;
                    }

                    if (referencePageCode.DelayedRelease != pageCodes[pageCodeIndex].DelayedRelease) referencePageCode.DelayedRelease = aggregatePageCode.DelayedRelease;

                    if (referencePageCode.StoreAndForward != pageCodes[pageCodeIndex].StoreAndForward) referencePageCode.StoreAndForward = aggregatePageCode.StoreAndForward;

                    // STREAMLIVETOREMOTEWORLDS
                    if (referencePageCode.EnabledStreamLiveToRemoteWorlds != pageCodes[pageCodeIndex].EnabledStreamLiveToRemoteWorlds) referencePageCode.EnabledStreamLiveToRemoteWorlds = aggregatePageCode.EnabledStreamLiveToRemoteWorlds;

                    if (referencePageCode.LivePageLengthType != pageCodes[pageCodeIndex].LivePageLengthType) referencePageCode.LivePageLengthType = aggregatePageCode.LivePageLengthType;
                    if (referencePageCode.CustomLivePageLength != pageCodes[pageCodeIndex].CustomLivePageLength) referencePageCode.CustomLivePageLength = aggregatePageCode.CustomLivePageLength;

                    // Audio lists count as equal only when they have the same length and IsEqual
                    // holds at each position, in order. Any difference empties the reference list,
                    // so the message editor shows no files for that mixed selection.
                    if (referencePageCode.PageCodeAudioFiles.Count == pageCodes[pageCodeIndex].PageCodeAudioFiles.Count)
                    {
                        for (int pca = 0; pca < referencePageCode.PageCodeAudioFiles.Count; pca++)
                        {
                            if (!pageCodes[pageCodeIndex].PageCodeAudioFiles[pca].IsEqual(referencePageCode.PageCodeAudioFiles[pca]))
                            {
                                referencePageCode.PageCodeAudioFiles.Clear();
                                break;
                            }
                        }
                    }
                    else referencePageCode.PageCodeAudioFiles.Clear();

                    // Zone lists match when they have the same count and every reference zone is
                    // contained in the other list; order does not matter. Any mismatch clears the
                    // zones, so the tree shows none checked.
                    if (referencePageCode.Zones.Count == pageCodes[pageCodeIndex].Zones.Count)
                    {
                        for (int zone = 0; zone < referencePageCode.Zones.Count; zone++)
                        {
                            if (!pageCodes[pageCodeIndex].Zones.Contains(referencePageCode.Zones[zone]))
                            {
                                referencePageCode.Zones.Clear();
                                break;
                            }
                        }
                    }
                    else referencePageCode.Zones.Clear();
                }

                // The merged code is then shown exactly like a single selection.
                FillControlsWithCode(referencePageCode);
            }
        }

        /// <summary>
        /// Copies one code's values into every editor. Both masks are raised first, so the change
        /// events fired by these assignments do not write the values back into the selected codes.
        /// At the end they are set to false, not restored to earlier values. Only the list overload
        /// calls this method, so the code shown is always the merged reference code.
        /// </summary>
        private void FillControlsWithCode(UpdatablePageCode pageCode)
        {
            maskProgramChanges = true;
            pageCodeZoneCheckTree.MaskProgramChanges = true;

            // Both branches give the same text for an empty name; a null name takes the else
            // branch.
            if (pageCode.Name == String.Empty)
            {
                pageCodeNameTextBox.Text = String.Empty;
            }
            else
            {
                pageCodeNameTextBox.Text = pageCode.Name;
            }

            // Number 0 disables the editor but leaves its previous value in place.
            if (pageCode.PageNo == 0)
            {
                pageCodeNumericUpDown.Enabled = false;
            }
            else
            {
                pageCodeNumericUpDown.Enabled = true;
                pageCodeNumericUpDown.Value = pageCode.PageNo;
            }

            // Priority 0 becomes an empty edit value rather than 0, because the spin edit's range
            // starts at 1.
            if (pageCode.PriorityId == 0)
            {
                prioritySpinEdit.EditValue = null;
            }
            else
            {
                prioritySpinEdit.Value = pageCode.PriorityId;
            }

            // These are the reference code's lists, never a selected code's own. Edits reach the
            // selected codes only through OnAudioFileListModified and OnZoneNodeCheckChanged.
            recordedAnnouncementControl.PageCodeAudioFiles = pageCode.PageCodeAudioFiles;
            pageCodeZoneCheckTree.SelectedZones = CreatePageCodeZoneList(pageCode.Zones);

            // The auto-repeat editor gets the reference code's AutoRepeat. Its change events then
            // copy single fields into the selected codes.
            autoRepeatPagingControl.AutoRepeat = pageCode.AutoRepeat;

            if (pageCode.PageCodeCategory == null)
            {
                pageCodeCategoryComboBox.ResetText();
            }
            else
            {
                // Clearing first makes the combo box re-apply the category even when the same item
                // was already selected. The index-changed handler returns early because the mask
                // is raised.
                pageCodeCategoryComboBox.SelectedItem = null;
                pageCodeCategoryComboBox.SelectedItem = pageCode.PageCodeCategory;

            }

            playPreambleCheckBox.CheckState = pageCode.PreambleFlag ? CheckState.Checked : CheckState.Unchecked;

            signageEnabledCheckBox.CheckState = pageCode.SignageEnabled ? CheckState.Checked : CheckState.Unchecked;
            if (pageCode.SignageEnabled)
            {
                signageTextBox.Enabled = true;
                signageTextBox.Text = pageCode.SignageText;
            }
            else
            {
                signageTextBox.Enabled = false;
                signageTextBox.Text = null;
            }

            // Recorded and live share one group box, so checking one unchecks the other. The
            // message tab is shown only for recorded announcements.
            if (pageCode.RecordedAnnouncement)
            {
                recordedAnnouncementRadioButton.Checked = true;
                messageTabPage.PageVisible = true;
            }
            else
            {
                livePageRadioButton.Checked = true;
                messageTabPage.PageVisible = false;
            }

            autoRepeatCheckBox.CheckState = pageCode.AutoRepeat.Enabled ? CheckState.Checked : CheckState.Unchecked;
            if (pageCode.AutoRepeat.Enabled)
            {
                autoRepeatTabPage.PageVisible = true;
            }
            else
            {
                autoRepeatTabPage.PageVisible = false;
            }

            delayedReleaseCheckBox.CheckState = pageCode.DelayedRelease ? CheckState.Checked : CheckState.Unchecked;
            storeAndForwardCheckBox.CheckState = pageCode.StoreAndForward ? CheckState.Checked : CheckState.Unchecked;

            // A LivePageLengthType outside these three cases leaves the radio buttons as they
            // were.
            switch (pageCode.LivePageLengthType)
            {
                case LivePageLengthType.Universe:
                    universeRadioButton.Checked = true;
                    break;

                case LivePageLengthType.Infinite:
                    infiniteRadioButton.Checked = true;
                    break;

                case LivePageLengthType.Custom:
                    customRadioButton.Checked = true;
                    break;
            }

            // The stored length is in seconds and is split across the three spin edits. Example:
            // 3725 seconds gives 1 hour, 2 minutes and 5 seconds.
            TimeSpan customPageLengthTimeSpan = TimeSpan.FromSeconds(pageCode.CustomLivePageLength);
            customLengthHoursSpinEdit.Value = customPageLengthTimeSpan.Hours;
            customLengthMinutesSpinEdit.Value = customPageLengthTimeSpan.Minutes;
            customLengthSecondsSpinEdit.Value = customPageLengthTimeSpan.Seconds;

            // StreamLiveToRemoteWorlds
            streamLiveToRemoteWorldsCheckBox.Checked = pageCode.EnabledStreamLiveToRemoteWorlds && Project.Universe.EnabledLiveStreamInterWorldPaging && !pageCode.RecordedAnnouncement;
            streamLiveToRemoteWorldsCheckBox.Enabled = !pageCode.RecordedAnnouncement && Project.Universe.EnabledLiveStreamInterWorldPaging;

            // Runs before the masks drop, so the option checkboxes' enabled states match the
            // values just loaded.
            UpdatePagingOptionsControlsVisibility();

            maskProgramChanges = false;
            pageCodeZoneCheckTree.MaskProgramChanges = false;
        }

        /// <summary>
        /// Converts the concrete zone list into the interface list the tree expects. List&lt;T&gt;
        /// is not covariant, so each item is added to a new list, and the tree gets that new list
        /// rather than the code's own.
        /// </summary>
        private static List<IUpdatableZone> CreatePageCodeZoneList(List<UpdatableZone> zones)
        {
            List<IUpdatableZone> pageCodeZones = new List<IUpdatableZone>();
            foreach (UpdatableZone zone in zones)
            {
                pageCodeZones.Add(zone);
            }
            return pageCodeZones;
        }

        /// <summary>
        /// Sets visibility and enabled state from the current radio buttons and checkboxes only; no
        /// page code is read. A recorded announcement hides every live-only option and enables
        /// auto-repeat. For a live page, streaming to remote worlds, an infinite length or a custom
        /// length over 120 seconds disables auto-repeat, delayed release and store and forward.
        /// </summary>
        private void UpdatePagingOptionsControlsVisibility()
        {
            if (recordedAnnouncementRadioButton.Checked)
            {
                autoRepeatCheckBox.Enabled = true;
                delayedReleaseCheckBox.Visible = false;
                storeAndForwardCheckBox.Visible = false;
                livePageLengthGroupBox.Visible = false;
                // StreamLiveToRemoteWorlds
                streamLiveToRemoteWorldsCheckBox.Visible = false;
            }
            else
            {
                delayedReleaseCheckBox.Visible = true;
                storeAndForwardCheckBox.Visible = true;
                livePageLengthGroupBox.Visible = true;
                // StreamLiveToRemoteWorlds
                streamLiveToRemoteWorldsCheckBox.Visible = true;
                // Here the streaming box is enabled by the universe setting alone, whatever the
                // shown code holds.
                streamLiveToRemoteWorldsCheckBox.Enabled = Project.Universe.EnabledLiveStreamInterWorldPaging;

                // Hours, minutes and seconds are editable only while the custom length option is
                // checked.
                customLengthHoursSpinEdit.Enabled = customRadioButton.Checked;
                customLengthMinutesSpinEdit.Enabled = customRadioButton.Checked;
                customLengthSecondsSpinEdit.Enabled = customRadioButton.Checked;

                // Example: 0 h 2 min 1 s is 121 seconds, over 120, so the three options are
                // disabled. Exactly 2 min 0 s is 120 and keeps them enabled.
                if (streamLiveToRemoteWorldsCheckBox.Checked || infiniteRadioButton.Checked || (customRadioButton.Checked && (CustomPageLength.TotalSeconds >120)))
                {
                    autoRepeatCheckBox.Enabled = false;
                    delayedReleaseCheckBox.Enabled = false;
                    storeAndForwardCheckBox.Enabled = false;
                }
                else
                {
                    autoRepeatCheckBox.Enabled = true;
                    delayedReleaseCheckBox.Enabled = true;
                    // Store and forward stays locked while delayed release or auto-repeat is
                    // checked, because both handlers force it on.
                    storeAndForwardCheckBox.Enabled = !(delayedReleaseCheckBox.Checked || autoRepeatCheckBox.Checked);
                }
            }
        }

        /// <summary>
        /// Evaluates the paging options.
        /// </summary>
        /// <param name="updatablePageCode">The updatable page code.</param>
        private void EvaluatePagingOptions(UpdatablePageCode updatablePageCode)
        {
            // Writes the checked live-length option into the code; if no option is checked, the
            // type is left unchanged. For an infinite length, or a custom length over 120 seconds,
            // it also unchecks the three option boxes. Each unchecking that changes a box runs
            // that box's handler, which writes false into every selected code unless masked.
            if (universeRadioButton.Checked)
            {
                updatablePageCode.LivePageLengthType = LivePageLengthType.Universe;
            }
            else if (infiniteRadioButton.Checked)
            {
                updatablePageCode.LivePageLengthType = LivePageLengthType.Infinite;

                //Page lengths greater than 2 minutes must not use auto-repeat, delayed release or store and forward
                //when operating in network mode (v3.9 hardware or above to hear announcements)
                autoRepeatCheckBox.Checked = false;
                delayedReleaseCheckBox.Checked = false;
                storeAndForwardCheckBox.Checked = false;
            }
            else if (customRadioButton.Checked)
            {
                updatablePageCode.LivePageLengthType = LivePageLengthType.Custom;

                //Page lengths greater than 2 minutes must not use auto-repeat, delayed release or store and forward
                //when operating in network mode (v3.9 hardware or above to hear announcements)
                if (CustomPageLength.TotalSeconds > 120)
                {
                    autoRepeatCheckBox.Checked = false;
                    delayedReleaseCheckBox.Checked = false;
                    storeAndForwardCheckBox.Checked = false;
                }
            }
        }

        /// <summary>
        /// Re-enables the editor panel only when at least one row exists. ApplySecurityMode then
        /// disables the configuration controls again if the mode is read-only.
        /// </summary>
        private void EnableEditing()
        {
            if (pageCodeListView.Items.Count > 0)
            {
                splitContainer.Panel2.Enabled = true;
                ApplySecurityMode();
            }
        }



        /// <summary>
        /// disables editing is page code list vie cont is 0, also clears the selected audio files
        /// </summary>
        private void DisableEditing()
        {
            if (pageCodeListView.Items.Count == 0)
            {
                recordedAnnouncementControl.ClearSelectedAudioFiles();
                splitContainer.Panel2.Enabled = false;
            }
        }

        /// <summary>
        /// applies security mode to page code control/pagecodelistview
        /// </summary>
        private void ApplySecurityMode()
        {
            // Read-only mode restricts the zone tree and the message editor, disables every
            // top-level control on the configuration tab and switches the auto-repeat editor to
            // its own read-only mode. Full mode reverses each of these. Command buttons are
            // refreshed last because the Can... properties read securityMode.
            if (securityMode == SecurityModes.ReadOnly)
            {
                pageCodeZoneCheckTree.Restricted = true;
                recordedAnnouncementControl.Restricted = true;
                UpdateEnabledState(false);
                autoRepeatPagingControl.SecurityMode = AutoRepeatPagingControl.SecurityModes.ReadOnly;
            }
            else
            {
                pageCodeZoneCheckTree.Restricted = false;
                recordedAnnouncementControl.Restricted = false;
                UpdateEnabledState(true);
                autoRepeatPagingControl.SecurityMode = AutoRepeatPagingControl.SecurityModes.FullFunctionality;
            }

            SetCommandButtonStates();
        }

        private void UpdateEnabledState(bool enabled)
        {
            // Only the tab's direct children, its group boxes, are switched. In WinForms a
            // disabled container also disables every control inside it.
            for (int index = 0; index < configurationTabPage.Controls.Count; index++)
            {
                configurationTabPage.Controls[index].Enabled = enabled;
            }
        }

        #region Events

        /// <summary>
        /// Occurs after a view has been modified but before the modifications
        /// have been saved back to the view's associated object.
        /// </summary>
        public event EventHandler AfterModified;

        /// <summary>
        /// Invokes the AfterModified event handlers.
        /// </summary>
        private void RaiseAfterModifiedEvent()
        {
            // Only OnZoneNodeCheckChanged uses this; every other handler calls OnAfterModified,
            // which raises the same event.
            if (AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Mothod for pagecode creation control form
        /// Adds a zone to the form's pagecodezonecheckTree child 
        /// </summary>
        /// <param name="zone"> The zone being added</param>
        public void AddZone(IUpdatableZone zone)
        {
            // These zone and world methods only keep the zone tree in step. None of them changes
            // any page code's zone list.
            pageCodeZoneCheckTree.AddZone(zone);
        }

        /// <summary>
        /// Method for updating a pagecodezonecheckTree
        /// </summary>
        /// <param name="zone"> The zone being updated</param>
        public void UpdateZone(IUpdatableZone zone)
        {
            pageCodeZoneCheckTree.UpdateZone(zone);
        }

        public void DeleteZone(IUpdatableZone zone)
        {
            // Only the tree changes here; page codes lose a deleted zone through
            // worldDialog_ZoneDeleted.
            pageCodeZoneCheckTree.DeleteZone(zone);
        }

        /// <summary>
        /// Updates the world in the zone tree.
        /// </summary>
        /// <param name="world"></param>
        public void UpdateWorld(World world)
        {
            pageCodeZoneCheckTree.UpdateWorld(world);
        }

        public void DeleteWorld(World world)
        {
            // Page codes that still list zones of the deleted world are left unchanged here.
            pageCodeZoneCheckTree.DeleteWorld(world);
        }

        public void UpdateWorldName(World world, string name)
        {
            pageCodeZoneCheckTree.UpdateWorldName(world, name);
        }

        /// <summary>
        /// Re-applies the universe's inter-world streaming switch to every listed code. When the
        /// switch is off, each live code loses streaming. If any of its zones belongs to another
        /// world, that code is switched to store and forward instead. Recorded codes, and live
        /// codes with only local zones, keep their store and forward setting.
        /// </summary>
        public void UpdateLiveStreamingInterWorldPaging()
        {
            foreach (ListViewItem item in pageCodeListView.Items)
            {
                var updatablePageCode = item.Tag as UpdatablePageCode;
                if ((updatablePageCode != null) && !Project.Universe.EnabledLiveStreamInterWorldPaging && !updatablePageCode.RecordedAnnouncement)
                {
                    updatablePageCode.EnabledStreamLiveToRemoteWorlds = false;

                    foreach (UpdatableZone zone in updatablePageCode.Zones)
                    {
                        // ReferenceEquals compares identity, so a zone counts as remote only when
                        // its World is a different object from the code's world.
                        if (!ReferenceEquals(zone.World, updatablePageCode.World))
                        {
                            updatablePageCode.StoreAndForward = true;
                            break;
                        }
                    }
                }
            }

            // Refreshes the checkboxes from the focused code only. No mask is raised, so any box
            // whose value changes runs its handler and copies that value into all selected codes.
            if (pageCodeListView.FocusedItem != null)
            {
                var updatablePageCode = pageCodeListView.FocusedItem.Tag as UpdatablePageCode;
                if (updatablePageCode != null)
                {
                    streamLiveToRemoteWorldsCheckBox.Checked = updatablePageCode.EnabledStreamLiveToRemoteWorlds;
                    storeAndForwardCheckBox.Checked = updatablePageCode.StoreAndForward;
                    UpdatePagingOptionsControlsVisibility();
                }
            }
        }
        #endregion

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCreatePageCode
        {
            get
            {
                // True only once a world is bound, the list is below SystemLimits.MaxPageCodes and
                // the mode allows editing. CreatePageCode checks it again, so a disabled button is
                // not the only guard.
                return (world != null) &&
                    (pageCodeListView.Items.Count < SystemLimits.MaxPageCodes) &&
                    SecurityMode == SecurityModes.FullFunctionality;
            }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeletePageCode
        {
            // Needs a focused row, not necessarily a selected one; DeletePageCode then acts on the
            // selected rows.
            get { return (world != null) && (pageCodeListView.FocusedItem != null) && SecurityMode == SecurityModes.FullFunctionality; }
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicatePageCode
        {
            get
            {
                // Same conditions as creating, since each copy adds a row, plus a focused row to
                // copy from.
                return (world != null)
                    && (pageCodeListView.FocusedItem != null)
                    && (pageCodeListView.Items.Count < SystemLimits.MaxPageCodes)
                    && SecurityMode == SecurityModes.FullFunctionality;
            }
        }

        // ReSharper disable UnusedMember.Global
        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecurityModes SecurityMode
        {
            get { return securityMode; }
            // The mode is applied at once, even before SetControlDetail has bound a world.
            set
            {
                securityMode = value;
                ApplySecurityMode();
            }
        }
        // ReSharper restore UnusedMember.Global


        public void StopAudio()
        {
            // Stops playback in the message editor; OnPageCodeSelected calls it on every selection
            // change.
            recordedAnnouncementControl.RunCmdStop();
        }

        private void SetCommandButtonStates()
        {
            // The buttons do not update themselves. Call this after anything that changes the
            // world, the row count, the focused row or the security mode.
            newButton.Enabled = CanCreatePageCode;
            deleteButton.Enabled = CanDeletePageCode;
            duplicateButton.Enabled = CanDuplicatePageCode;
        }

        /// <summary>
        /// Creates a new code in this world.
        /// </summary>
        public void CreatePageCode()
        {
            // Adds one code with the lowest free number. When every number is taken the helper
            // returns 0 and nothing is added. Example: with the minimum at 1 and numbers 1, 2 and
            // 4 taken, the new code gets 3 and is named Resources.IdPageCode followed by 3.
            if (CanCreatePageCode)
            {
                UpdatablePageCode updatablePageCode = new UpdatablePageCode(world);
                updatablePageCode.PageNo = GetLowestAvailablePageCodeId(0, true);
                if (updatablePageCode.PageNo > 0)
                {
                    updatablePageCode.Name = String.Format("{0} {1}", Resources.IdPageCode, updatablePageCode.PageNo);
                    // Every new code starts in the no-category entry; Find returns null when the
                    // world has no such category.
                    updatablePageCode.PageCodeCategory = pageCodeCategories.Find((target) => target.Name == Resources.IdNoCategory);

                    updatablePageCodes.Add(updatablePageCode);

                    // Clearing the selection first means no existing code stays selected next to
                    // the new row.
                    pageCodeListView.SelectedItems.Clear();
                    pageCodeListView.AddPageCodeToList(updatablePageCode);
                    OnAfterModified();
                }

                // Runs even when no number was free; it enables the panel only if rows exist.
                EnableEditing();
            }
        }

        /// <summary>
        /// Deletes the selected codes in this world.
        /// </summary>
        public void DeletePageCode()
        {
            // Removes every selected row. A code that is new in this session is dropped from
            // updatablePageCodes. An existing code stays in that list flagged IsDeleted. Either
            // way its number is released in allocatedPageCodes for reuse.
            if(CanDeletePageCode)
            {
                int index = 0;
                if (pageCodeListView.SelectedItems.Count > 0)
                {
                    // The first selected row's index is kept, so the row that moves into its place
                    // can be selected afterwards.
                    index = pageCodeListView.SelectedItems[0].Index;
                    foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                    {
                        UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;
                        if (updatablePageCode.IsNew)
                        {
                            updatablePageCodes.Remove(updatablePageCode);
                        }
                        updatablePageCode.IsDeleted = true;
                        selectedItem.Remove();
                        allocatedPageCodes.Remove(updatablePageCode.PageNo);

                    }
                    OnAfterModified();
                }

                if (pageCodeListView.Items.Count > 0)
                {
                    // Example: deleting rows 3 and 4 of five leaves index 3 past the end, so it is
                    // clamped to 2, the new last row.
                    if (index >= pageCodeListView.Items.Count)
                    {
                        index = pageCodeListView.Items.Count - 1;
                    }

                    pageCodeListView.Items[index].Selected = true;
                }
                else
                {
                    // With no rows left, the editors are emptied and locked and the view returns
                    // to the first tab.
                    pageCodeZoneCheckTree.SelectedZones = null;
                    tabControl.SelectedTabPageIndex = 0;
                    UpdatePagingOptionsControlsVisibility();
                    DisableEditing();
                    messageTabPage.PageVisible = false;
                }
                SetCommandButtonStates();
            }
        }

        /// <summary>
        /// Duplicates every selected code through PasteCode. BeginUpdate and EndUpdate keep the
        /// list from redrawing for each added row. AfterModified is raised even when no copy got a
        /// number.
        /// </summary>
        public void CopyPageCode()
        {
            if (CanDuplicatePageCode)
            {
                pageCodeListView.BeginUpdate();
                List<UpdatablePageCode> updatablePageCodeList = new List<UpdatablePageCode>();
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;
                    if (updatablePageCode != null)
                    {
                        updatablePageCodeList.Add(updatablePageCode);
                    }
                }
                PasteCode(updatablePageCodeList);
                pageCodeListView.EndUpdate();
                OnAfterModified();
            }
        }

        /// <summary>
        /// Each copy comes from CreateCopy and takes the lowest free number. That number is
        /// reserved before the next copy asks, so no two copies share a number. Example: copying
        /// codes 1 and 2 while 1 to 4 are taken gives copies 5 and 6. A code is skipped when no
        /// number is left.
        /// </summary>
        private void PasteCode(List<UpdatablePageCode> updatablePageCodeList)
        {
            pageCodeListView.SelectedItems.Clear();

            foreach (UpdatablePageCode updatablePageCode in updatablePageCodeList)
            {
                System.UInt16 id = GetLowestAvailablePageCodeId(0, true);
                if (id > 0)
                {
                    var newUpdatablePageCode = updatablePageCode.CreateCopy();
                    newUpdatablePageCode.PageNo = id;

                    updatablePageCodes.Add(newUpdatablePageCode);
                    pageCodeListView.AddPageCodeToList(newUpdatablePageCode);
                }
            }

            SetCommandButtonStates();
        }

        /// <summary>
        /// After a click, a focused row that is not selected gets selected and is shown on its own.
        /// The mask is raised during that change, so OnPageCodeSelected returns early if reached,
        /// and this method fills the editors itself. Afterwards the mask is set to false whatever
        /// it was before.
        /// </summary>
        private void OnPageCodeListMouseUp(object sender, MouseEventArgs e)
        {
            maskProgramChanges = true;
            if ((pageCodeListView.FocusedItem != null) && (!pageCodeListView.FocusedItem.Selected))
            {
                pageCodeListView.FocusedItem.Selected = true;
                UpdatablePageCode tag = (UpdatablePageCode)pageCodeListView.FocusedItem.Tag;
                List<UpdatablePageCode> updatablePageCodeList = new List<UpdatablePageCode>();
                updatablePageCodeList.Add(tag);
                FillControlsWithCode(updatablePageCodeList);
            }
            maskProgramChanges = false;
        }

        // Event that occurs when un-selecting the audio files.
        private void OnAudioFileListDirtied(object sender, EventArgs e)
        {
            // Only signals the owner; OnAudioFileListModified copies the changed list itself.
            OnAfterModified();
        }

        /// <summary>
        /// Replaces each selected code's audio list with new PageCodeAudioFile objects built from
        /// the editor's list, so the codes hold no entry objects of the editor's list. The
        /// reference check skips a code whose list is the very object shown in the editor.
        /// </summary>
        private void OnAudioFileListModified(object sender, EventArgs e)
        {
            if (pageCodeListView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.PageCodeAudioFiles != recordedAnnouncementControl.PageCodeAudioFiles)
                    {
                        updatablePageCode.PageCodeAudioFiles.Clear();

                        for (int i = 0; i < recordedAnnouncementControl.PageCodeAudioFiles.Count; i++)
                        {
                            updatablePageCode.PageCodeAudioFiles.Add(new PageCodeAudioFile(recordedAnnouncementControl.PageCodeAudioFiles[i]));
                        }
                    }
                }
            }
        }

        #region Event Handlers

        private void OnNewButtonClicked(object sender, EventArgs e)
        {
            CreatePageCode();
        }

        private void OnDeleteButtonClicked(object sender, EventArgs e)
        {
            DeletePageCode();
        }

        private void OnCopyButtonClicked(object sender, EventArgs e)
        {
            CopyPageCode();
        }

        /// <summary>
        /// Handles a change of the zone tree event. The change of the zone tree will alter the free allocation of zones.
        /// </summary>
        /// <param name="sender">The affected zone tree.</param>
        /// <param name="e">The event arguments.</param>
        private void OnZoneNodeCheckChanged(object sender, DevExpress.XtraTreeList.NodeEventArgs e)
        {
            // Replaces the zone list of every selected code with the zones now checked in the
            // tree, so a multi-selection ends up with identical zone lists.
            if (pageCodeListView.SelectedItems.Count > 0)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    updatablePageCode.Zones.Clear();
                    for (int z = 0; z < pageCodeZoneCheckTree.SelectedZones.Count; z++)
                    {
                        updatablePageCode.Zones.Add(pageCodeZoneCheckTree.SelectedZones[z] as UpdatableZone);
                    }
                }

                RaiseAfterModifiedEvent();
            }
        }

        /// <summary>
        /// Runs for every page code, selected or not. The index advances only when nothing was
        /// removed, so repeated entries of the zone are all removed. The == test compares
        /// references.
        /// </summary>
        private void worldDialog_ZoneDeleted(IUpdatableZone zone)
        {
            foreach(var pageCode in updatablePageCodes)
            {
                for(int i = 0; i < pageCode.Zones.Count; )
                {
                    if(pageCode.Zones[i] == zone)
                    {
                        pageCode.Zones.RemoveAt(i);
                    }
                    else
                    {
                        i++;
                    }
                }
            }
        }

        /// <summary>
        /// Every auto-repeat handler below follows one pattern. It returns while masked or with
        /// nothing selected. Otherwise it copies one field from the sender's AutoRepeat into each
        /// selected code whose auto-repeat is enabled, and raises AfterModified. Codes with
        /// auto-repeat off keep their old value.
        /// </summary>
        private void OnRepetitionIntervalTimeBaseChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled)
                    {
                        updatablePageCode.AutoRepeat.IsRepetitionIntervalSecondBased = autoRepeatPagingControl.AutoRepeat.IsRepetitionIntervalSecondBased;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Interval limits reach only codes that let the user adjust the interval, i.e.
        /// CanModifyRepetitionInterval is set.
        /// </summary>
        private void OnMaximumRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && updatablePageCode.AutoRepeat.CanModifyRepetitionInterval)
                    {
                        updatablePageCode.AutoRepeat.MaximumRepetitionInterval = autoRepeatPagingControl.AutoRepeat.MaximumRepetitionInterval;
                    }
                }

                OnAfterModified();
            }
        }

        private void OnMinimumRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && updatablePageCode.AutoRepeat.CanModifyRepetitionInterval)
                    {
                        updatablePageCode.AutoRepeat.MinimumRepetitionInterval = autoRepeatPagingControl.AutoRepeat.MinimumRepetitionInterval;
                    }
                }

                OnAfterModified();
            }
        }

        private void OnDefaultRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled)
                    {
                        updatablePageCode.AutoRepeat.RepetitionInterval = autoRepeatPagingControl.AutoRepeat.RepetitionInterval;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Count limits reach only codes whose CanModifyRepetitionCount is set.
        /// </summary>
        private void OnMaximumRepetitionCountChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && updatablePageCode.AutoRepeat.CanModifyRepetitionCount)
                    {
                        updatablePageCode.AutoRepeat.MaximumRepetitionCount = autoRepeatPagingControl.AutoRepeat.MaximumRepetitionCount;
                    }
                }

                OnAfterModified();
            }
        }

        private void OnMinimumRepetitionCountChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && updatablePageCode.AutoRepeat.CanModifyRepetitionCount)
                    {
                        updatablePageCode.AutoRepeat.MinimumRepetitionCount = autoRepeatPagingControl.AutoRepeat.MinimumRepetitionCount;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// The default count is skipped for codes currently set to infinite playback.
        /// </summary>
        private void OnDefaultRepetitionCountChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && !updatablePageCode.AutoRepeat.IsInfinitePlayback)
                    {
                        updatablePageCode.AutoRepeat.RepetitionCount = autoRepeatPagingControl.AutoRepeat.RepetitionCount;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// This flag is copied into every enabled code. It then decides whether later
        /// interval-limit changes reach that code.
        /// </summary>
        private void OnUserAdjustableOfRepetitionIntervalChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled)
                    {
                        updatablePageCode.AutoRepeat.CanModifyRepetitionInterval = autoRepeatPagingControl.AutoRepeat.CanModifyRepetitionInterval;
                    }
                }

                OnAfterModified();
            }
        }

        private void OnUserAdjustableOfRepetitionCountChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled)
                    {
                        updatablePageCode.AutoRepeat.CanModifyRepetitionCount = autoRepeatPagingControl.AutoRepeat.CanModifyRepetitionCount;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// The condition reduces to: the count is not user-modifiable, or infinite playback is
        /// allowed. A code that lets users change the count but disallows infinite playback keeps
        /// its IsInfinitePlayback value.
        /// </summary>
        private void OnInfiniteRepetitionChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled)
                    {
                        if (!updatablePageCode.AutoRepeat.CanModifyRepetitionCount || (updatablePageCode.AutoRepeat.CanModifyRepetitionCount && updatablePageCode.AutoRepeat.AllowInfinitePlayback))
                        {
                            updatablePageCode.AutoRepeat.IsInfinitePlayback = autoRepeatPagingControl.AutoRepeat.IsInfinitePlayback;
                        }
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Copied only into codes whose count is user-modifiable. OnInfiniteRepetitionChanged reads
        /// this flag for exactly those codes.
        /// </summary>
        private void OnAllowInfiniteRepetitionChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            AutoRepeatPagingControl autoRepeatPagingControl = sender as AutoRepeatPagingControl;
            if (autoRepeatPagingControl != null)
            {
                foreach (ListViewItem selectedItem in pageCodeListView.SelectedItems)
                {
                    UpdatablePageCode updatablePageCode = selectedItem.Tag as UpdatablePageCode;

                    if (updatablePageCode.AutoRepeat.Enabled && updatablePageCode.AutoRepeat.CanModifyRepetitionCount)
                    {
                        updatablePageCode.AutoRepeat.AllowInfinitePlayback = autoRepeatPagingControl.AutoRepeat.AllowInfinitePlayback;
                    }
                }

                OnAfterModified();
            }
        }

        /// <summary>
        /// Rebuilds the category list and the combo box items from the world. Each category's World
        /// is set first. Each is then wrapped with the same false second argument that
        /// SetControlDetail passes for page codes.
        /// </summary>
        private void InitialiseCategories()
        {
            pageCodeCategoryComboBox.Items.Clear();
            pageCodeCategories.Clear();

            //add category items to collection from world
            foreach (var category in world.PageCodeCategories)
            {
                category.World = world;
                UpdatablePageCodeCategory tmpCategory = new UpdatablePageCodeCategory(category, false);
                // This list is cleared above, so each rebinding holds the world's categories
                // only once.
                pageCodeCategories.Add(tmpCategory);
                pageCodeCategoryComboBox.Items.Add(tmpCategory);
            }

            // identify default no-category
            noCategory = pageCodeCategories.Find((match) => match.Name == Resources.IdNoCategory);

            // set combo on the 'no category' entry
            maskProgramChanges = true;
            // The mask stops uxpPageCodeCategory_SelectedIndexChanged from giving the no-category
            // entry to the selected codes while the list is rebuilt.
            pageCodeCategoryComboBox.SelectedItem = noCategory;
            maskProgramChanges = false;
        }

        /// <summary>
        /// Treats the combo text as the wanted category, and only when a code is selected. Empty
        /// text picks the no-category entry. A name matching an item exactly, case-sensitive,
        /// selects that item. Any other text creates a new category. When the index changes,
        /// uxpPageCodeCategory_SelectedIndexChanged assigns the result to the selected codes.
        /// </summary>
        private void uxpAddCategory_Click(object sender, EventArgs e)
        {
            if ((pageCodeListView.SelectedItems.Count == 0))
            {
                return;
            }

            if (string.IsNullOrEmpty(pageCodeCategoryComboBox.Text))
            {
                // IndexOf gives -1 when noCategory is null or missing, which leaves the combo box
                // with no selection.
                pageCodeCategoryComboBox.SelectedIndex = pageCodeCategoryComboBox.Items.IndexOf(noCategory);
            }
            else
            {
                //set flag
                bool categoryExists = false;

                //if the comboBox text matches an item in the comboBox list, select it
                foreach (UpdatablePageCodeCategory updatableCategory in pageCodeCategoryComboBox.Items)
                {
                    if (updatableCategory.Name == pageCodeCategoryComboBox.Text)
                    {
                        pageCodeCategoryComboBox.SelectedIndex = pageCodeCategoryComboBox.Items.IndexOf(updatableCategory);
                        categoryExists = true;
                        break;
                    }
                }

                //if the category didn't already exist, add it
                if (!categoryExists)
                {
                    AddCategory();
                }
            }
        }

        private void AddCategory()
        {
            // The new category takes the typed name and joins both lists. Selecting it runs the
            // index-changed handler, which gives it to the selected codes.
            UpdatablePageCodeCategory addedCategory = new UpdatablePageCodeCategory(world, pageCodeCategoryComboBox.Text);
            pageCodeCategories.Add(addedCategory);
            pageCodeCategoryComboBox.Items.Add(addedCategory);
            pageCodeCategoryComboBox.SelectedItem = addedCategory;
        }

        private void OnPageCodesDeleted(object sender, EventArgs e)
        {
            DeletePageCode();
        }

        /// <summary>
        /// A focused row with one or more selected rows is shown through the merge in
        /// FillControlsWithCode. A focused row with nothing selected resets the editors. With no
        /// focused row the editors stay as they are. Playback stops and the button states are
        /// refreshed on every call, and a wait cursor shows while the controls fill.
        /// </summary>
        private void OnPageCodeSelected(object sender, EventArgs e)
        {
            if (maskProgramChanges)
            {
                return;
            }

            Cursor cursor = Cursor.Current;
            Cursor.Current = Cursors.WaitCursor;

            this.SuspendLayout();
            if (pageCodeListView.FocusedItem != null)
            {
                if (pageCodeListView.SelectedItems.Count > 0)
                {
                    List<UpdatablePageCode> selectedPageCodes = new List<UpdatablePageCode>();
                    for (int i = 0; i < pageCodeListView.SelectedItems.Count; i++)
                    {
                        selectedPageCodes.Add(pageCodeListView.SelectedItems[i].Tag as UpdatablePageCode);
                    }

                    FillControlsWithCode(selectedPageCodes);
                }
                else
                {
                    ResetControls();
                }
            }
            StopAudio();

            this.ResumeLayout();

            SetCommandButtonStates();
            Cursor.Current = cursor;
        }

        /// <summary>
        /// changes the selected pagecategory and change's the list view?
        /// </summary>
        private void uxpPageCodeCategory_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Gives the chosen category to each selected code and writes its name into the row's
            // third column, sub-item 2. A null name is shown as Resources.IdNoCategory. Typing in
            // the combo box does not change SelectedItem, so typed text takes effect only through
            // the add-category button.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            UpdatablePageCodeCategory selectedItem = pageCodeCategoryComboBox.SelectedItem as UpdatablePageCodeCategory;
            if (selectedItem != null)
            {
                foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
                {
                    (pageCodeItem.Tag as UpdatablePageCode).PageCodeCategory = selectedItem;
                    if (selectedItem.Name == null)
                    {
                        pageCodeItem.SubItems[2].Text = Resources.IdNoCategory;
                    }
                    else
                    {
                        pageCodeItem.SubItems[2].Text = selectedItem.Name;
                    }
                }

                OnAfterModified();
            }
        }


        /// <summary>
        /// Applies the page code name to the selected page codes and the list view
        /// </summary>
        private void uxpPageCodeName_TextChanged(object sender, EventArgs e)
        {
            // Each keystroke renames every selected code and its second column, sub-item 1, so a
            // multi-selection ends up with identical names. The constructor caps the length
            // through MaxLength.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                (pageCodeItem.Tag as UpdatablePageCode).Name = pageCodeNameTextBox.Text;
                pageCodeItem.SubItems[1].Text = pageCodeNameTextBox.Text;
            }

            OnAfterModified();
        }

        /// <summary>
        /// Confims the preamble with the pagecode
        /// </summary>
        private void uxpPlayPreamble_CheckChanged(object sender, EventArgs e)
        {
            // For a mixed selection the box shows the merged default, and the first click sets one
            // value on all selected codes.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                pageCode.PreambleFlag = playPreambleCheckBox.Checked;
            }

            OnAfterModified();
        }

        /// <summary>
        /// When Delayed release is changed, it also synchronizes with the page codes and enables store and forward
        /// </summary>
        private void uxpDelayedRelease_CheckChanged(object sender, EventArgs e)
        {
            // Turning delayed release on also forces store and forward on, in the codes and in the
            // checkbox. Turning it off leaves store and forward as it was. Checking that box runs
            // uxpStoreAndForward_CheckedChanged, which writes the same value again.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                pageCode.DelayedRelease = delayedReleaseCheckBox.Checked;
                if (pageCode.DelayedRelease)
                {
                    pageCode.StoreAndForward = true;
                }
            }

            if (delayedReleaseCheckBox.Checked)
            {
                storeAndForwardCheckBox.Checked = true;
            }

            UpdatePagingOptionsControlsVisibility();
            OnAfterModified();
        }


        /// <summary>
        /// onPriorityValueChanged, syncs priority value with assigned pagecode
        /// </summary>
        private void OnPriorityValueChanged(object sender, EventArgs e)
        {
            // Convert.ToByte rounds the decimal and throws outside 0 to 255; the spin edit's range
            // of 1 to 255 stays inside that.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                (pageCodeItem.Tag as UpdatablePageCode).PriorityId = Convert.ToByte(prioritySpinEdit.Value);
            }

            OnAfterModified();
        }

        /// <summary>
        /// Applies the paging mode (live or pre-recorded) to the selected page codes
        /// </summary>
        private void uxpRecorded_CheckedChanged(object sender, EventArgs e)
        {
            // Both radio buttons share this handler, so one switch runs it for each button whose
            // state changes. Switching to live re-applies the checked live-length option through
            // EvaluatePagingOptions.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode updatablePageCode = pageCodeItem.Tag as UpdatablePageCode;
                updatablePageCode.RecordedAnnouncement = recordedAnnouncementRadioButton.Checked;
                if (livePageRadioButton.Checked)
                {
                    EvaluatePagingOptions(updatablePageCode);
                }
            }

            if (recordedAnnouncementRadioButton.Checked)
            {
                messageTabPage.PageVisible = true;
            }
            else
            {
                messageTabPage.PageVisible = false;
            }


            UpdatePagingOptionsControlsVisibility();

            OnAfterModified();
        }

        /// <summary>
        /// OnSignageEnabled applies the signage flag to the selected page codes
        /// </summary>
        private void uxpSignageEnabled_CheckChanged(object sender, EventArgs e)
        {
            // The text box is editable only while signage is enabled. Turning signage off keeps
            // the text already stored in the codes.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                (pageCodeItem.Tag as UpdatablePageCode).SignageEnabled = signageEnabledCheckBox.Checked;
            }

            signageTextBox.Enabled = signageEnabledCheckBox.Checked;
            OnAfterModified();
        }

        /// <summary>
        /// OnSignageEnabledTextBox, coupled with signage bool, syncs signage text
        /// </summary>
        private void uxpSignageText_TextChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                (pageCodeItem.Tag as UpdatablePageCode).SignageText = signageTextBox.Text;
            }

            OnAfterModified();
        }

        /// <summary>
        /// Reads if auto repeat is checked in pagecodes and syncs with pagecode object lists
        /// </summary>
        private void uxpAutoRepeat_CheckedChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            System.Console.WriteLine("uxpAutoRepeat_CheckedChanged");

            // Turning auto-repeat on forces store and forward on in every selected code and in the
            // checkbox, and shows the auto-repeat tab. Turning it off only hides the tab.
            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                pageCode.AutoRepeat.Enabled = autoRepeatCheckBox.Checked;

                if (pageCode.AutoRepeat.Enabled)
                {
                    // Store & Forward is a 'must have' when using auto-repeat!
                    pageCode.StoreAndForward = true;
                }
            }

            if (autoRepeatCheckBox.Checked)
            {
                storeAndForwardCheckBox.Checked = true;
                autoRepeatTabPage.PageVisible = true;
            }
            else
            {
                autoRepeatTabPage.PageVisible = false;
            }


            UpdatePagingOptionsControlsVisibility();

            OnAfterModified();
        }

        /// <summary>
        /// Reads if page store & forward is checked in pagecodes and syncs with pagecode object lists
        /// </summary>
        private void uxpStoreAndForward_CheckedChanged(object sender, EventArgs e)
        {
            // Writes the checkbox straight through. The rules that force it on or off are in the
            // delayed release, auto-repeat, streaming and length handlers.
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                (pageCodeItem.Tag as UpdatablePageCode).StoreAndForward = storeAndForwardCheckBox.Checked;
            }

            OnAfterModified();
        }

        /// <summary>
        /// Event that occurs when the 'StreamLiveToRemoteWorlds' checkbox is changed.
        /// </summary>
        private void OnStreamLiveToRemoteWorldsCheckedChanged(object sender, EventArgs e)
        {
            // The three boxes are cleared before the mask test, so this also happens while
            // FillControlsWithCode loads a code. Their own handlers then decide whether the
            // clearing reaches any code.
            if (streamLiveToRemoteWorldsCheckBox.Checked)
            {
                autoRepeatCheckBox.Checked = false;
                delayedReleaseCheckBox.Checked = false;
                storeAndForwardCheckBox.Checked = false;
            }

            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                pageCode.EnabledStreamLiveToRemoteWorlds = streamLiveToRemoteWorldsCheckBox.Checked;

                // Streaming live to remote worlds excludes auto-repeat, delayed release and store
                // and forward, so enabling it switches all three off in each selected code.
                if (pageCode.EnabledStreamLiveToRemoteWorlds)
                {
                    pageCode.AutoRepeat.Enabled = false;
                    pageCode.DelayedRelease = false;
                    pageCode.StoreAndForward = false;
                }
            }

            UpdatePagingOptionsControlsVisibility();
            OnAfterModified();
        }

        /// <summary>
        /// Runs for each radio button whose state changes, including the one being unchecked.
        /// EvaluatePagingOptions reads whichever button is checked at that moment.
        /// </summary>
        private void OnLivePageLengthOptionChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                EvaluatePagingOptions(pageCode);
            }

            UpdatePagingOptionsControlsVisibility();
            OnAfterModified();
        }

        /// <summary>
        /// Any of the three spin edits stores the combined length in seconds into every selected
        /// code, whatever length option is checked. Example: 1 h 0 min 30 s stores 3630. The
        /// 120-second test reads the spin edits, not the code.
        /// </summary>
        private void OnCustomPageLengthChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || pageCodeListView.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem pageCodeItem in pageCodeListView.SelectedItems)
            {
                UpdatablePageCode pageCode = pageCodeItem.Tag as UpdatablePageCode;
                pageCode.CustomLivePageLength = (int)CustomPageLength.TotalSeconds;

                //Page lengths greater than 2 minutes must not use auto-repeat, delayed release or store and forward
                //when operating in network mode (v3.9 hardware or above to hear announcements)
                if (CustomPageLength.TotalSeconds > 120)
                {
                    autoRepeatCheckBox.Checked = false;
                    delayedReleaseCheckBox.Checked = false;
                    storeAndForwardCheckBox.Checked = false;
                }
            }

            UpdatePagingOptionsControlsVisibility();
            OnAfterModified();
        }
        #endregion

        /// <summary>
        /// Raises the same event as RaiseAfterModifiedEvent but passes null as the event arguments.
        /// </summary>
        private void OnAfterModified()
        {
            if (AfterModified != null) AfterModified(this, null);
        }

        [Browsable(false)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public System.TimeSpan CustomPageLength
        {
            get
            {
                // Truncates each decimal spin value to int. With hours capped at 12 and minutes
                // and seconds at 59, the largest length is 12:59:59, which is 46799 seconds.
                return new System.TimeSpan((int)customLengthHoursSpinEdit.Value, (int)customLengthMinutesSpinEdit.Value, (int)customLengthSecondsSpinEdit.Value);
            }
        }

        /// <summary>
        /// Only the first selected code is renumbered; a multi-selection disables the editor
        /// through the merge. The granted number can differ from the typed one, so it is written
        /// back into the editor under the mask and into the row text.
        /// </summary>
        private void uxpPageCode_ValueChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || (pageCodeListView.SelectedItems.Count == 0)) return;

            var updatablePageCode = (UpdatablePageCode)pageCodeListView.SelectedItems[0].Tag;

            if (updatablePageCode.PageNo != pageCodeNumericUpDown.Value)
            {
                updatablePageCode.PageNo = ChangePageCodeId(updatablePageCode.PageNo, (ushort)pageCodeNumericUpDown.Value);

                maskProgramChanges = true;
                pageCodeNumericUpDown.Value = updatablePageCode.PageNo;
                maskProgramChanges = false;

                pageCodeListView.SelectedItems[0].Text = updatablePageCode.PageNo.ToString();

                OnAfterModified();
            }
        }

        /// <summary>
        /// A step of exactly one, as from the arrows, searches from the current number in that
        /// direction for the next free number. Any larger jump is accepted only if the target is in
        /// range and free; otherwise the old number stays. Example: at 5 with 6 and 7 taken,
        /// pressing up gives 8, while typing 7 keeps 5.
        /// </summary>
        private ushort ChangePageCodeId(ushort currentId, ushort newId)
        {
            if (Math.Abs(newId - currentId) == 1)
            {
                return GetLowestAvailablePageCodeId(currentId, newId > currentId);
            }

            // Bail if newId is less that minimum
            if (newId < PageCode.MinPageCodeNumber) return currentId;
            // Bail if newId is greater that maximum
            if (newId > PageCode.MaxPageCodeNumber) return currentId;

            // The old number is released only when a new one is reserved, so allocatedPageCodes
            // keeps matching the numbers in use.
            if (!allocatedPageCodes.Contains(newId))
            {
                allocatedPageCodes.Remove(currentId);
                allocatedPageCodes.Add(newId);
                return newId;
            }

            // Didn't find a new id
            return currentId;
        }

        /// <summary>
        /// Searches from currentId, or from the minimum when currentId is out of range, in the
        /// given direction for the first number not in allocatedPageCodes. It reserves that number
        /// and releases currentId. When none is free it returns currentId and reserves nothing.
        /// When 0 lies below the minimum, calling with 0 ascending yields the lowest free number,
        /// or 0 if all are taken.
        /// </summary>
        private ushort GetLowestAvailablePageCodeId(ushort currentId, bool ascending)
        {
            ushort availableId = currentId;
            ushort idx = currentId;

            // identify range that must be observed
            if ((currentId < PageCode.MinPageCodeNumber)|| (currentId > PageCode.MaxPageCodeNumber))
            {
                // select alternate starting point 
                idx = (ushort)PageCode.MinPageCodeNumber;
            }

            if (ascending)
            {
                while (idx <= PageCode.MaxPageCodeNumber)
                {
                    if (!allocatedPageCodes.Contains(idx))
                    {
                        availableId = idx;
                        allocatedPageCodes.Add(idx);
                        // Removing a currentId that was never reserved, such as the 0 passed by
                        // CreatePageCode, does nothing; List.Remove just returns false.
                        allocatedPageCodes.Remove(currentId);
                        break;
                    }
                    idx++;
                }
            }
            else
            {
                while (idx >= PageCode.MinPageCodeNumber)
                {
                    if (!allocatedPageCodes.Contains(idx))
                    {
                        availableId = idx;
                        allocatedPageCodes.Add(idx);
                        allocatedPageCodes.Remove(currentId);
                        break;
                    }
                    idx--;
                }
            }
            return availableId;
        }

        protected override void Dispose(bool disposing)
        {
            // Disposes the designer's component container. The base UserControl disposes the child
            // controls held in Controls.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Initialisation

        /// <summary>
        /// All components created in code added to the component container, will be disposed automatically
        /// during parent dispose.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Child controls created by InitializeComponent; the handlers above read and write them by
        /// these names.
        /// </summary>
        private PageCodeList pageCodeListView;
        private ZoneCheckTree pageCodeZoneCheckTree;
        private PageCodeRecordedAnnouncementCreationControl recordedAnnouncementControl;
        private AutoRepeatPagingControl autoRepeatPagingControl;
        private System.Windows.Forms.ToolStripLabel pageCodesLabel;
        private System.Windows.Forms.MenuStrip mainMenuStrip;
        private System.Windows.Forms.ToolStripButton newButton;
        private System.Windows.Forms.ToolStripButton deleteButton;
        private System.Windows.Forms.ToolStripButton duplicateButton;
        private System.Windows.Forms.ToolStripSeparator toolStripSeperator;
        private DevExpress.XtraTab.XtraTabPage zoneTabPage;
        private DevExpress.XtraTab.XtraTabPage messageTabPage;
        private DevExpress.XtraTab.XtraTabControl tabControl;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private DevExpress.XtraTab.XtraTabPage configurationTabPage;
        private System.Windows.Forms.CheckBox autoRepeatCheckBox;
        private System.Windows.Forms.CheckBox signageEnabledCheckBox;
        private System.Windows.Forms.TextBox signageTextBox;
        private System.Windows.Forms.GroupBox pagingModeGroupBox;
        private System.Windows.Forms.RadioButton recordedAnnouncementRadioButton;
        private System.Windows.Forms.RadioButton livePageRadioButton;
        private System.Windows.Forms.Button addCategoryButton;
        private System.Windows.Forms.Label categoryLabel;
        private System.Windows.Forms.ComboBox pageCodeCategoryComboBox;
        private System.Windows.Forms.TextBox pageCodeNameTextBox;
        private System.Windows.Forms.CheckBox playPreambleCheckBox;
        private System.Windows.Forms.Label nameLabel;
        private System.Windows.Forms.CheckBox delayedReleaseCheckBox;
        private System.Windows.Forms.Label codeLabel;
        private System.Windows.Forms.NumericUpDown pageCodeNumericUpDown;
        private System.Windows.Forms.Label priorityLabel;
        private System.Windows.Forms.GroupBox signageGroupBox;
        private System.Windows.Forms.GroupBox generalGroupBox;
        private DevExpress.XtraTab.XtraTabPage autoRepeatTabPage;
        private System.Windows.Forms.GroupBox livePageLengthGroupBox;
        private System.Windows.Forms.RadioButton universeRadioButton;
        private System.Windows.Forms.RadioButton customRadioButton;
        private System.Windows.Forms.RadioButton infiniteRadioButton;
        /// <summary>
        /// label10, label14 and label13 are the seconds, hours and minutes captions beside the
        /// custom length spin edits.
        /// </summary>
        private System.Windows.Forms.Label label10;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.GroupBox pagingOptionsGroupBox;
        private System.Windows.Forms.CheckBox storeAndForwardCheckBox;
        private DevExpress.XtraEditors.SpinEdit customLengthHoursSpinEdit;
        private DevExpress.XtraEditors.SpinEdit customLengthMinutesSpinEdit;
        private DevExpress.XtraEditors.SpinEdit customLengthSecondsSpinEdit;
        private DevExpress.XtraEditors.SpinEdit prioritySpinEdit;
        private System.Windows.Forms.CheckBox streamLiveToRemoteWorldsCheckBox;

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.mainMenuStrip = new System.Windows.Forms.MenuStrip();
            this.pageCodesLabel = new System.Windows.Forms.ToolStripLabel();
            this.toolStripSeperator = new System.Windows.Forms.ToolStripSeparator();
            this.newButton = new System.Windows.Forms.ToolStripButton();
            this.deleteButton = new System.Windows.Forms.ToolStripButton();
            this.duplicateButton = new System.Windows.Forms.ToolStripButton();
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.pageCodeListView = new Teltetia.Gui.Controls.PageCodeList();
            this.tabControl = new DevExpress.XtraTab.XtraTabControl();
            this.configurationTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.livePageLengthGroupBox = new System.Windows.Forms.GroupBox();
            this.customLengthSecondsSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.customLengthMinutesSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.customLengthHoursSpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.universeRadioButton = new System.Windows.Forms.RadioButton();
            this.customRadioButton = new System.Windows.Forms.RadioButton();
            this.infiniteRadioButton = new System.Windows.Forms.RadioButton();
            this.label10 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.pagingOptionsGroupBox = new System.Windows.Forms.GroupBox();
            this.streamLiveToRemoteWorldsCheckBox = new System.Windows.Forms.CheckBox();
            this.autoRepeatCheckBox = new System.Windows.Forms.CheckBox();
            this.storeAndForwardCheckBox = new System.Windows.Forms.CheckBox();
            this.delayedReleaseCheckBox = new System.Windows.Forms.CheckBox();
            this.playPreambleCheckBox = new System.Windows.Forms.CheckBox();
            this.signageGroupBox = new System.Windows.Forms.GroupBox();
            this.signageEnabledCheckBox = new System.Windows.Forms.CheckBox();
            this.signageTextBox = new System.Windows.Forms.TextBox();
            this.generalGroupBox = new System.Windows.Forms.GroupBox();
            this.prioritySpinEdit = new DevExpress.XtraEditors.SpinEdit();
            this.codeLabel = new System.Windows.Forms.Label();
            this.pageCodeCategoryComboBox = new System.Windows.Forms.ComboBox();
            this.categoryLabel = new System.Windows.Forms.Label();
            this.pageCodeNumericUpDown = new System.Windows.Forms.NumericUpDown();
            this.pageCodeNameTextBox = new System.Windows.Forms.TextBox();
            this.addCategoryButton = new System.Windows.Forms.Button();
            this.priorityLabel = new System.Windows.Forms.Label();
            this.nameLabel = new System.Windows.Forms.Label();
            this.pagingModeGroupBox = new System.Windows.Forms.GroupBox();
            this.recordedAnnouncementRadioButton = new System.Windows.Forms.RadioButton();
            this.livePageRadioButton = new System.Windows.Forms.RadioButton();
            this.zoneTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.pageCodeZoneCheckTree = new Teltetia.Gui.Controls.ZoneCheckTree();
            this.messageTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.recordedAnnouncementControl = new Teltetia.Gui.Controls.PageCodeRecordedAnnouncementCreationControl();
            this.autoRepeatTabPage = new DevExpress.XtraTab.XtraTabPage();
            this.autoRepeatPagingControl = new Teltetia.Gui.Controls.AutoRepeatPagingControl();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.mainMenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).BeginInit();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.configurationTabPage.SuspendLayout();
            this.livePageLengthGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthSecondsSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthMinutesSpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthHoursSpinEdit.Properties)).BeginInit();
            this.pagingOptionsGroupBox.SuspendLayout();
            this.signageGroupBox.SuspendLayout();
            this.generalGroupBox.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeNumericUpDown)).BeginInit();
            this.pagingModeGroupBox.SuspendLayout();
            this.zoneTabPage.SuspendLayout();
            this.messageTabPage.SuspendLayout();
            this.autoRepeatTabPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // mainMenuStrip
            // 
            this.mainMenuStrip.BackColor = System.Drawing.Color.Transparent;
            this.mainMenuStrip.Font = new System.Drawing.Font("Tahoma", 8.25F);
            this.mainMenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.pageCodesLabel,
            this.toolStripSeperator,
            this.newButton,
            this.deleteButton,
            this.duplicateButton});
            this.mainMenuStrip.Location = new System.Drawing.Point(3, 3);
            this.mainMenuStrip.Name = "mainMenuStrip";
            this.mainMenuStrip.Padding = new System.Windows.Forms.Padding(2);
            this.mainMenuStrip.Size = new System.Drawing.Size(737, 27);
            this.mainMenuStrip.TabIndex = 0;
            this.mainMenuStrip.TabStop = true;
            this.mainMenuStrip.Text = "toolStrip1";
            // 
            // pageCodesLabel
            // 
            this.pageCodesLabel.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.pageCodesLabel.Name = "pageCodesLabel";
            this.pageCodesLabel.Size = new System.Drawing.Size(81, 20);
            this.pageCodesLabel.Text = "IdPageCodes";
            // 
            // toolStripSeperator
            // 
            this.toolStripSeperator.Name = "toolStripSeperator";
            this.toolStripSeperator.Size = new System.Drawing.Size(6, 23);
            // 
            // newButton
            // 
            this.newButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.newButton.Name = "newButton";
            this.newButton.Size = new System.Drawing.Size(42, 20);
            this.newButton.Text = "IdNew";
            this.newButton.Click += new System.EventHandler(this.OnNewButtonClicked);
            // 
            // deleteButton
            // 
            this.deleteButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.deleteButton.Name = "deleteButton";
            this.deleteButton.Size = new System.Drawing.Size(52, 20);
            this.deleteButton.Text = "IdDelete";
            this.deleteButton.Click += new System.EventHandler(this.OnDeleteButtonClicked);
            // 
            // duplicateButton
            // 
            this.duplicateButton.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.duplicateButton.Name = "duplicateButton";
            this.duplicateButton.Size = new System.Drawing.Size(65, 20);
            this.duplicateButton.Text = "IdDuplicate";
            this.duplicateButton.Click += new System.EventHandler(this.OnCopyButtonClicked);
            // 
            // splitContainer
            // 
            this.splitContainer.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.Location = new System.Drawing.Point(3, 30);
            this.splitContainer.Margin = new System.Windows.Forms.Padding(0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.pageCodeListView);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.tabControl);
            this.splitContainer.Panel2.Controls.Add(this.flowLayoutPanel);
            this.splitContainer.Size = new System.Drawing.Size(737, 678);
            this.splitContainer.SplitterDistance = 292;
            this.splitContainer.TabIndex = 1;
            // 
            // pageCodeListView
            // 
            this.pageCodeListView.CausesValidation = false;
            this.pageCodeListView.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCodeListView.FullRowSelect = true;
            this.pageCodeListView.HideSelection = false;
            this.pageCodeListView.Location = new System.Drawing.Point(0, 0);
            this.pageCodeListView.Name = "pageCodeListView";
            this.pageCodeListView.Size = new System.Drawing.Size(290, 676);
            this.pageCodeListView.TabIndex = 0;
            this.pageCodeListView.UseCompatibleStateImageBehavior = false;
            this.pageCodeListView.View = System.Windows.Forms.View.Details;
            this.pageCodeListView.PageCodeSelected += new System.EventHandler(this.OnPageCodeSelected);
            // 
            // tabControl
            // 
            this.tabControl.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
            | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl.Location = new System.Drawing.Point(3, 5);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedTabPage = this.configurationTabPage;
            this.tabControl.Size = new System.Drawing.Size(431, 668);
            this.tabControl.TabIndex = 0;
            this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.configurationTabPage,
            this.zoneTabPage,
            this.messageTabPage,
            this.autoRepeatTabPage});
            // 
            // configurationTabPage
            // 
            this.configurationTabPage.Controls.Add(this.livePageLengthGroupBox);
            this.configurationTabPage.Controls.Add(this.pagingOptionsGroupBox);
            this.configurationTabPage.Controls.Add(this.signageGroupBox);
            this.configurationTabPage.Controls.Add(this.generalGroupBox);
            this.configurationTabPage.Controls.Add(this.pagingModeGroupBox);
            this.configurationTabPage.Name = "configurationTabPage";
            this.configurationTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.configurationTabPage.Size = new System.Drawing.Size(423, 640);
            this.configurationTabPage.Text = "IdConfiguration";
            // 
            // livePageLengthGroupBox
            // 
            this.livePageLengthGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.livePageLengthGroupBox.Controls.Add(this.customLengthSecondsSpinEdit);
            this.livePageLengthGroupBox.Controls.Add(this.customLengthMinutesSpinEdit);
            this.livePageLengthGroupBox.Controls.Add(this.customLengthHoursSpinEdit);
            this.livePageLengthGroupBox.Controls.Add(this.universeRadioButton);
            this.livePageLengthGroupBox.Controls.Add(this.customRadioButton);
            this.livePageLengthGroupBox.Controls.Add(this.infiniteRadioButton);
            this.livePageLengthGroupBox.Controls.Add(this.label10);
            this.livePageLengthGroupBox.Controls.Add(this.label14);
            this.livePageLengthGroupBox.Controls.Add(this.label13);
            this.livePageLengthGroupBox.Location = new System.Drawing.Point(6, 351);
            this.livePageLengthGroupBox.Name = "livePageLengthGroupBox";
            this.livePageLengthGroupBox.Size = new System.Drawing.Size(411, 99);
            this.livePageLengthGroupBox.TabIndex = 14;
            this.livePageLengthGroupBox.TabStop = false;
            this.livePageLengthGroupBox.Text = "IdLivePageLength";
            // 
            // customLengthSecondsSpinEdit
            // 
            this.customLengthSecondsSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.customLengthSecondsSpinEdit.Location = new System.Drawing.Point(278, 64);
            this.customLengthSecondsSpinEdit.Name = "customLengthSecondsSpinEdit";
            this.customLengthSecondsSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.customLengthSecondsSpinEdit.Properties.IsFloatValue = false;
            this.customLengthSecondsSpinEdit.Properties.Mask.EditMask = "N00";
            this.customLengthSecondsSpinEdit.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.customLengthSecondsSpinEdit.Size = new System.Drawing.Size(43, 20);
            this.customLengthSecondsSpinEdit.TabIndex = 93;
            this.customLengthSecondsSpinEdit.ValueChanged += new System.EventHandler(this.OnCustomPageLengthChanged);
            // 
            // customLengthMinutesSpinEdit
            // 
            this.customLengthMinutesSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.customLengthMinutesSpinEdit.Location = new System.Drawing.Point(171, 64);
            this.customLengthMinutesSpinEdit.Name = "customLengthMinutesSpinEdit";
            this.customLengthMinutesSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.customLengthMinutesSpinEdit.Properties.IsFloatValue = false;
            this.customLengthMinutesSpinEdit.Properties.Mask.EditMask = "N00";
            this.customLengthMinutesSpinEdit.Properties.MaxValue = new decimal(new int[] {
            59,
            0,
            0,
            0});
            this.customLengthMinutesSpinEdit.Size = new System.Drawing.Size(43, 20);
            this.customLengthMinutesSpinEdit.TabIndex = 92;
            this.customLengthMinutesSpinEdit.ValueChanged += new System.EventHandler(this.OnCustomPageLengthChanged);
            // 
            // customLengthHoursSpinEdit
            // 
            this.customLengthHoursSpinEdit.EditValue = new decimal(new int[] {
            0,
            0,
            0,
            0});
            this.customLengthHoursSpinEdit.Location = new System.Drawing.Point(74, 64);
            this.customLengthHoursSpinEdit.Name = "customLengthHoursSpinEdit";
            this.customLengthHoursSpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.customLengthHoursSpinEdit.Properties.IsFloatValue = false;
            this.customLengthHoursSpinEdit.Properties.Mask.EditMask = "N00";
            this.customLengthHoursSpinEdit.Properties.MaxValue = new decimal(new int[] {
            12,
            0,
            0,
            0});
            this.customLengthHoursSpinEdit.Size = new System.Drawing.Size(43, 20);
            this.customLengthHoursSpinEdit.TabIndex = 91;
            this.customLengthHoursSpinEdit.ValueChanged += new System.EventHandler(this.OnCustomPageLengthChanged);
            // 
            // universeRadioButton
            // 
            this.universeRadioButton.AutoSize = true;
            this.universeRadioButton.Location = new System.Drawing.Point(7, 19);
            this.universeRadioButton.Name = "universeRadioButton";
            this.universeRadioButton.Size = new System.Drawing.Size(76, 17);
            this.universeRadioButton.TabIndex = 12;
            this.universeRadioButton.TabStop = true;
            this.universeRadioButton.Text = "IdUniverse";
            this.universeRadioButton.UseVisualStyleBackColor = true;
            this.universeRadioButton.CheckedChanged += new System.EventHandler(this.OnLivePageLengthOptionChanged);
            // 
            // customRadioButton
            // 
            this.customRadioButton.AutoSize = true;
            this.customRadioButton.Location = new System.Drawing.Point(7, 65);
            this.customRadioButton.Name = "customRadioButton";
            this.customRadioButton.Size = new System.Drawing.Size(69, 17);
            this.customRadioButton.TabIndex = 14;
            this.customRadioButton.TabStop = true;
            this.customRadioButton.Text = "IdCustom";
            this.customRadioButton.UseVisualStyleBackColor = true;
            this.customRadioButton.CheckedChanged += new System.EventHandler(this.OnLivePageLengthOptionChanged);
            // 
            // infiniteRadioButton
            // 
            this.infiniteRadioButton.AutoSize = true;
            this.infiniteRadioButton.Location = new System.Drawing.Point(7, 42);
            this.infiniteRadioButton.Name = "infiniteRadioButton";
            this.infiniteRadioButton.Size = new System.Drawing.Size(65, 17);
            this.infiniteRadioButton.TabIndex = 13;
            this.infiniteRadioButton.TabStop = true;
            this.infiniteRadioButton.Text = "IdInfinite";
            this.infiniteRadioButton.UseVisualStyleBackColor = true;
            this.infiniteRadioButton.CheckedChanged += new System.EventHandler(this.OnLivePageLengthOptionChanged);
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(327, 67);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(58, 13);
            this.label10.TabIndex = 89;
            this.label10.Text = "IdSeconds";
            this.label10.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(123, 67);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(44, 13);
            this.label14.TabIndex = 85;
            this.label14.Text = "IdHours";
            this.label14.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(220, 67);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(53, 13);
            this.label13.TabIndex = 87;
            this.label13.Text = "IdMinutes";
            this.label13.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pagingOptionsGroupBox
            // 
            this.pagingOptionsGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagingOptionsGroupBox.Controls.Add(this.streamLiveToRemoteWorldsCheckBox);
            this.pagingOptionsGroupBox.Controls.Add(this.autoRepeatCheckBox);
            this.pagingOptionsGroupBox.Controls.Add(this.storeAndForwardCheckBox);
            this.pagingOptionsGroupBox.Controls.Add(this.delayedReleaseCheckBox);
            this.pagingOptionsGroupBox.Controls.Add(this.playPreambleCheckBox);
            this.pagingOptionsGroupBox.Location = new System.Drawing.Point(6, 190);
            this.pagingOptionsGroupBox.Name = "pagingOptionsGroupBox";
            this.pagingOptionsGroupBox.Size = new System.Drawing.Size(411, 155);
            this.pagingOptionsGroupBox.TabIndex = 13;
            this.pagingOptionsGroupBox.TabStop = false;
            this.pagingOptionsGroupBox.Text = "IdPagingOptions";
            // 
            // streamLiveToRemoteWorldsCheckBox
            // 
            this.streamLiveToRemoteWorldsCheckBox.AutoSize = true;
            this.streamLiveToRemoteWorldsCheckBox.Location = new System.Drawing.Point(8, 126);
            this.streamLiveToRemoteWorldsCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.streamLiveToRemoteWorldsCheckBox.Name = "streamLiveToRemoteWorldsCheckBox";
            this.streamLiveToRemoteWorldsCheckBox.Size = new System.Drawing.Size(171, 17);
            this.streamLiveToRemoteWorldsCheckBox.TabIndex = 4;
            this.streamLiveToRemoteWorldsCheckBox.Text = "IdStreamLiveToRemoteWorlds";
            this.streamLiveToRemoteWorldsCheckBox.UseVisualStyleBackColor = true;
            this.streamLiveToRemoteWorldsCheckBox.CheckedChanged += new System.EventHandler(this.OnStreamLiveToRemoteWorldsCheckedChanged);
            // 
            // autoRepeatCheckBox
            // 
            this.autoRepeatCheckBox.AutoSize = true;
            this.autoRepeatCheckBox.Location = new System.Drawing.Point(8, 48);
            this.autoRepeatCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.autoRepeatCheckBox.Name = "autoRepeatCheckBox";
            this.autoRepeatCheckBox.Size = new System.Drawing.Size(92, 17);
            this.autoRepeatCheckBox.TabIndex = 1;
            this.autoRepeatCheckBox.Text = "IdAutoRepeat";
            this.autoRepeatCheckBox.UseVisualStyleBackColor = true;
            this.autoRepeatCheckBox.CheckedChanged += new System.EventHandler(this.uxpAutoRepeat_CheckedChanged);
            // 
            // storeAndForwardCheckBox
            // 
            this.storeAndForwardCheckBox.AutoSize = true;
            this.storeAndForwardCheckBox.Location = new System.Drawing.Point(8, 100);
            this.storeAndForwardCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.storeAndForwardCheckBox.Name = "storeAndForwardCheckBox";
            this.storeAndForwardCheckBox.Size = new System.Drawing.Size(117, 17);
            this.storeAndForwardCheckBox.TabIndex = 3;
            this.storeAndForwardCheckBox.Text = "IdStoreAndForward";
            this.storeAndForwardCheckBox.UseVisualStyleBackColor = true;
            this.storeAndForwardCheckBox.CheckedChanged += new System.EventHandler(this.uxpStoreAndForward_CheckedChanged);
            // 
            // delayedReleaseCheckBox
            // 
            this.delayedReleaseCheckBox.AutoSize = true;
            this.delayedReleaseCheckBox.Location = new System.Drawing.Point(8, 74);
            this.delayedReleaseCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.delayedReleaseCheckBox.Name = "delayedReleaseCheckBox";
            this.delayedReleaseCheckBox.Size = new System.Drawing.Size(113, 17);
            this.delayedReleaseCheckBox.TabIndex = 2;
            this.delayedReleaseCheckBox.Text = "IdDelayedRelease";
            this.delayedReleaseCheckBox.UseVisualStyleBackColor = true;
            this.delayedReleaseCheckBox.CheckedChanged += new System.EventHandler(this.uxpDelayedRelease_CheckChanged);
            // 
            // playPreambleCheckBox
            // 
            this.playPreambleCheckBox.AutoSize = true;
            this.playPreambleCheckBox.Location = new System.Drawing.Point(8, 22);
            this.playPreambleCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.playPreambleCheckBox.Name = "playPreambleCheckBox";
            this.playPreambleCheckBox.Size = new System.Drawing.Size(99, 17);
            this.playPreambleCheckBox.TabIndex = 0;
            this.playPreambleCheckBox.Text = "IdPlayPreamble";
            this.playPreambleCheckBox.UseVisualStyleBackColor = true;
            this.playPreambleCheckBox.CheckedChanged += new System.EventHandler(this.uxpPlayPreamble_CheckChanged);
            // 
            // signageGroupBox
            // 
            this.signageGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.signageGroupBox.Controls.Add(this.signageEnabledCheckBox);
            this.signageGroupBox.Controls.Add(this.signageTextBox);
            this.signageGroupBox.Location = new System.Drawing.Point(6, 586);
            this.signageGroupBox.Name = "signageGroupBox";
            this.signageGroupBox.Size = new System.Drawing.Size(411, 53);
            this.signageGroupBox.TabIndex = 2;
            this.signageGroupBox.TabStop = false;
            this.signageGroupBox.Text = "IdSignage";
            this.signageGroupBox.Visible = false;
            // 
            // signageEnabledCheckBox
            // 
            this.signageEnabledCheckBox.AutoSize = true;
            this.signageEnabledCheckBox.Location = new System.Drawing.Point(9, 22);
            this.signageEnabledCheckBox.Margin = new System.Windows.Forms.Padding(25, 6, 3, 3);
            this.signageEnabledCheckBox.Name = "signageEnabledCheckBox";
            this.signageEnabledCheckBox.Size = new System.Drawing.Size(74, 17);
            this.signageEnabledCheckBox.TabIndex = 0;
            this.signageEnabledCheckBox.Text = "IdEnabled";
            this.signageEnabledCheckBox.UseVisualStyleBackColor = true;
            this.signageEnabledCheckBox.CheckedChanged += new System.EventHandler(this.uxpSignageEnabled_CheckChanged);
            // 
            // signageTextBox
            // 
            this.signageTextBox.Location = new System.Drawing.Point(90, 20);
            this.signageTextBox.MaxLength = 100;
            this.signageTextBox.Name = "signageTextBox";
            this.signageTextBox.Size = new System.Drawing.Size(290, 20);
            this.signageTextBox.TabIndex = 1;
            this.signageTextBox.TextChanged += new System.EventHandler(this.uxpSignageText_TextChanged);
            // 
            // generalGroupBox
            // 
            this.generalGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.generalGroupBox.Controls.Add(this.prioritySpinEdit);
            this.generalGroupBox.Controls.Add(this.codeLabel);
            this.generalGroupBox.Controls.Add(this.pageCodeCategoryComboBox);
            this.generalGroupBox.Controls.Add(this.categoryLabel);
            this.generalGroupBox.Controls.Add(this.pageCodeNumericUpDown);
            this.generalGroupBox.Controls.Add(this.pageCodeNameTextBox);
            this.generalGroupBox.Controls.Add(this.addCategoryButton);
            this.generalGroupBox.Controls.Add(this.priorityLabel);
            this.generalGroupBox.Controls.Add(this.nameLabel);
            this.generalGroupBox.Location = new System.Drawing.Point(6, 6);
            this.generalGroupBox.Name = "generalGroupBox";
            this.generalGroupBox.Size = new System.Drawing.Size(411, 131);
            this.generalGroupBox.TabIndex = 0;
            this.generalGroupBox.TabStop = false;
            this.generalGroupBox.Text = "IdGeneral";
            // 
            // prioritySpinEdit
            // 
            this.prioritySpinEdit.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.prioritySpinEdit.Location = new System.Drawing.Point(90, 69);
            this.prioritySpinEdit.Name = "prioritySpinEdit";
            this.prioritySpinEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.prioritySpinEdit.Properties.IsFloatValue = false;
            this.prioritySpinEdit.Properties.Mask.EditMask = "N00";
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
            this.prioritySpinEdit.Size = new System.Drawing.Size(93, 20);
            this.prioritySpinEdit.TabIndex = 5;
            this.prioritySpinEdit.ValueChanged += new System.EventHandler(this.OnPriorityValueChanged);
            // 
            // codeLabel
            // 
            this.codeLabel.AutoSize = true;
            this.codeLabel.Location = new System.Drawing.Point(6, 19);
            this.codeLabel.Margin = new System.Windows.Forms.Padding(3, 3, 3, 0);
            this.codeLabel.Name = "codeLabel";
            this.codeLabel.Size = new System.Drawing.Size(41, 13);
            this.codeLabel.TabIndex = 0;
            this.codeLabel.Text = "IdCode";
            // 
            // pageCodeCategoryComboBox
            // 
            this.pageCodeCategoryComboBox.FormattingEnabled = true;
            this.pageCodeCategoryComboBox.Location = new System.Drawing.Point(90, 96);
            this.pageCodeCategoryComboBox.MaxLength = 50;
            this.pageCodeCategoryComboBox.Name = "pageCodeCategoryComboBox";
            this.pageCodeCategoryComboBox.Size = new System.Drawing.Size(124, 21);
            this.pageCodeCategoryComboBox.TabIndex = 7;
            this.pageCodeCategoryComboBox.SelectedIndexChanged += new System.EventHandler(this.uxpPageCodeCategory_SelectedIndexChanged);
            // 
            // categoryLabel
            // 
            this.categoryLabel.AutoSize = true;
            this.categoryLabel.Location = new System.Drawing.Point(6, 99);
            this.categoryLabel.Name = "categoryLabel";
            this.categoryLabel.Size = new System.Drawing.Size(58, 13);
            this.categoryLabel.TabIndex = 6;
            this.categoryLabel.Text = "IdCategory";
            // 
            // pageCodeNumericUpDown
            // 
            this.pageCodeNumericUpDown.Location = new System.Drawing.Point(90, 17);
            this.pageCodeNumericUpDown.Name = "pageCodeNumericUpDown";
            this.pageCodeNumericUpDown.Size = new System.Drawing.Size(93, 20);
            this.pageCodeNumericUpDown.TabIndex = 1;
            this.pageCodeNumericUpDown.ValueChanged += new System.EventHandler(this.uxpPageCode_ValueChanged);
            // 
            // pageCodeNameTextBox
            // 
            this.pageCodeNameTextBox.Location = new System.Drawing.Point(90, 43);
            this.pageCodeNameTextBox.Name = "pageCodeNameTextBox";
            this.pageCodeNameTextBox.Size = new System.Drawing.Size(170, 20);
            this.pageCodeNameTextBox.TabIndex = 3;
            this.pageCodeNameTextBox.Text = "Text";
            this.pageCodeNameTextBox.TextChanged += new System.EventHandler(this.uxpPageCodeName_TextChanged);
            // 
            // addCategoryButton
            // 
            this.addCategoryButton.Location = new System.Drawing.Point(220, 94);
            this.addCategoryButton.Name = "addCategoryButton";
            this.addCategoryButton.Size = new System.Drawing.Size(40, 22);
            this.addCategoryButton.TabIndex = 8;
            this.addCategoryButton.Text = "IdAddCategory";
            this.addCategoryButton.UseVisualStyleBackColor = true;
            this.addCategoryButton.Click += new System.EventHandler(this.uxpAddCategory_Click);
            // 
            // priorityLabel
            // 
            this.priorityLabel.AutoSize = true;
            this.priorityLabel.Location = new System.Drawing.Point(6, 72);
            this.priorityLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.priorityLabel.Name = "priorityLabel";
            this.priorityLabel.Size = new System.Drawing.Size(47, 13);
            this.priorityLabel.TabIndex = 4;
            this.priorityLabel.Text = "IdPriority";
            // 
            // nameLabel
            // 
            this.nameLabel.AutoSize = true;
            this.nameLabel.Location = new System.Drawing.Point(6, 46);
            this.nameLabel.Margin = new System.Windows.Forms.Padding(3, 6, 3, 0);
            this.nameLabel.Name = "nameLabel";
            this.nameLabel.Size = new System.Drawing.Size(44, 13);
            this.nameLabel.TabIndex = 2;
            this.nameLabel.Text = "IdName";
            // 
            // pagingModeGroupBox
            // 
            this.pagingModeGroupBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.pagingModeGroupBox.Controls.Add(this.recordedAnnouncementRadioButton);
            this.pagingModeGroupBox.Controls.Add(this.livePageRadioButton);
            this.pagingModeGroupBox.Location = new System.Drawing.Point(6, 143);
            this.pagingModeGroupBox.Name = "pagingModeGroupBox";
            this.pagingModeGroupBox.Size = new System.Drawing.Size(411, 41);
            this.pagingModeGroupBox.TabIndex = 1;
            this.pagingModeGroupBox.TabStop = false;
            this.pagingModeGroupBox.Text = "IdPagingMode";
            // 
            // recordedAnnouncementRadioButton
            // 
            this.recordedAnnouncementRadioButton.AutoSize = true;
            this.recordedAnnouncementRadioButton.Location = new System.Drawing.Point(93, 19);
            this.recordedAnnouncementRadioButton.Name = "recordedAnnouncementRadioButton";
            this.recordedAnnouncementRadioButton.Size = new System.Drawing.Size(97, 17);
            this.recordedAnnouncementRadioButton.TabIndex = 1;
            this.recordedAnnouncementRadioButton.TabStop = true;
            this.recordedAnnouncementRadioButton.Text = "IdPreRecorded";
            this.recordedAnnouncementRadioButton.UseVisualStyleBackColor = true;
            this.recordedAnnouncementRadioButton.CheckedChanged += new System.EventHandler(this.uxpRecorded_CheckedChanged);
            // 
            // livePageRadioButton
            // 
            this.livePageRadioButton.AutoSize = true;
            this.livePageRadioButton.Location = new System.Drawing.Point(9, 19);
            this.livePageRadioButton.Name = "livePageRadioButton";
            this.livePageRadioButton.Size = new System.Drawing.Size(54, 17);
            this.livePageRadioButton.TabIndex = 0;
            this.livePageRadioButton.TabStop = true;
            this.livePageRadioButton.Text = "IdLive";
            this.livePageRadioButton.UseVisualStyleBackColor = true;
            this.livePageRadioButton.CheckedChanged += new System.EventHandler(this.uxpRecorded_CheckedChanged);
            // 
            // zoneTabPage
            // 
            this.zoneTabPage.Controls.Add(this.pageCodeZoneCheckTree);
            this.zoneTabPage.Name = "zoneTabPage";
            this.zoneTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.zoneTabPage.Size = new System.Drawing.Size(423, 640);
            this.zoneTabPage.Text = "IdZones";
            // 
            // pageCodeZoneCheckTree
            // 
            this.pageCodeZoneCheckTree.DebugName = "Page Codes";
            this.pageCodeZoneCheckTree.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pageCodeZoneCheckTree.Location = new System.Drawing.Point(3, 3);
            this.pageCodeZoneCheckTree.Name = "pageCodeZoneCheckTree";
            this.pageCodeZoneCheckTree.Restricted = false;
            this.pageCodeZoneCheckTree.Size = new System.Drawing.Size(417, 634);
            this.pageCodeZoneCheckTree.TabIndex = 0;
            // 
            // messageTabPage
            // 
            this.messageTabPage.Controls.Add(this.recordedAnnouncementControl);
            this.messageTabPage.Name = "messageTabPage";
            this.messageTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.messageTabPage.Size = new System.Drawing.Size(423, 640);
            this.messageTabPage.Text = "IdMessages";
            // 
            // recordedAnnouncementControl
            // 
            this.recordedAnnouncementControl.AddPauseVisible = false;
            this.recordedAnnouncementControl.AddTextVisible = false;
            this.recordedAnnouncementControl.AudioListLengthText = "Message Length:";
            this.recordedAnnouncementControl.CalculateLengthPerAudioFile = false;
            this.recordedAnnouncementControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.recordedAnnouncementControl.GridAllowsDuplicateAudioFiles = true;
            this.recordedAnnouncementControl.Location = new System.Drawing.Point(3, 3);
            this.recordedAnnouncementControl.Name = "recordedAnnouncementControl";
            this.recordedAnnouncementControl.SelectNewRows = true;
            this.recordedAnnouncementControl.Size = new System.Drawing.Size(417, 634);
            this.recordedAnnouncementControl.SplitterDistance = 177;
            this.recordedAnnouncementControl.TabIndex = 0;
            this.recordedAnnouncementControl.UsePercentageTotal = false;
            // 
            // autoRepeatTabPage
            // 
            this.autoRepeatTabPage.Controls.Add(this.autoRepeatPagingControl);
            this.autoRepeatTabPage.Name = "autoRepeatTabPage";
            this.autoRepeatTabPage.Padding = new System.Windows.Forms.Padding(3);
            this.autoRepeatTabPage.Size = new System.Drawing.Size(423, 640);
            this.autoRepeatTabPage.Text = "IdAutoRepeat";
            // 
            // autoRepeatPagingControl
            // 
            this.autoRepeatPagingControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.autoRepeatPagingControl.Location = new System.Drawing.Point(3, 3);
            this.autoRepeatPagingControl.Name = "autoRepeatPagingControl";
            this.autoRepeatPagingControl.Size = new System.Drawing.Size(417, 634);
            this.autoRepeatPagingControl.TabIndex = 0;
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.AutoSize = true;
            this.flowLayoutPanel.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.flowLayoutPanel.Location = new System.Drawing.Point(3, 3);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(0, 0);
            this.flowLayoutPanel.TabIndex = 0;
            // 
            // PageCodeCreationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Controls.Add(this.mainMenuStrip);
            this.Name = "PageCodeCreationControl";
            this.Padding = new System.Windows.Forms.Padding(3);
            this.Size = new System.Drawing.Size(743, 711);
            this.mainMenuStrip.ResumeLayout(false);
            this.mainMenuStrip.PerformLayout();
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainer)).EndInit();
            this.splitContainer.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.configurationTabPage.ResumeLayout(false);
            this.livePageLengthGroupBox.ResumeLayout(false);
            this.livePageLengthGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthSecondsSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthMinutesSpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.customLengthHoursSpinEdit.Properties)).EndInit();
            this.pagingOptionsGroupBox.ResumeLayout(false);
            this.pagingOptionsGroupBox.PerformLayout();
            this.signageGroupBox.ResumeLayout(false);
            this.signageGroupBox.PerformLayout();
            this.generalGroupBox.ResumeLayout(false);
            this.generalGroupBox.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.prioritySpinEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pageCodeNumericUpDown)).EndInit();
            this.pagingModeGroupBox.ResumeLayout(false);
            this.pagingModeGroupBox.PerformLayout();
            this.zoneTabPage.ResumeLayout(false);
            this.messageTabPage.ResumeLayout(false);
            this.autoRepeatTabPage.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion Auto-generated initialization code
    }
}
