/*
 * Edits the zones of one world: the left list shows the zones and the right panel edits the
 * properties and background channels of the selected zones. SetControlDetail must run first; it
 * binds the dialog and world, fills the channel tree, rebuilds takenZones and the category box,
 * subscribes to ObserverService and loads the list. Most edits are written into every selected
 * UpdatableZone, reported through worldDialog.RaiseZoneUpdatedEvent and announced by
 * AfterModified; the zone id edits only the first selected zone. The maskProgramChanges flag is
 * raised whenever the code fills controls itself, so their change handlers don't write those
 * values back into zones. Device and input events prune channel assignments and refresh the tree.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using DevExpress.XtraTreeList.Nodes;
using Teltetia.Gui.Commands;
using DevExpress.XtraTreeList;
using Teltetia.BusinessLayer;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    public partial class ZoneCreationControl : UserControl
    {
        /// <summary>
        /// ReadOnly restricts the zone list and channel tree and disables the properties group;
        /// FullFunctionality lifts those limits. ApplySecurityMode applies the mode as soon as
        /// SecurityMode is set.
        /// </summary>
        public enum SecurityModes { FullFunctionality, ReadOnly };

        #region Members

        /// <summary>
        /// Raised with null EventArgs after user edits to zones, categories or channel assignments,
        /// and after device or input changes that drop channel assignments from zones.
        /// </summary>
        public event EventHandler AfterModified;
        /// <summary>
        /// Holds the editable zone and category collections, keyed by world; it is set by
        /// SetControlDetail, and most handlers dereference it, so they need SetControlDetail to
        /// have run first.
        /// </summary>
        WorldPropertyDialog worldDialog;
        /// <summary>
        /// The world whose zones are shown; taken from worldDialog.UpdatableWorld.World and used to
        /// filter device events and index the dialog's collections.
        /// </summary>
        World world;
        /// <summary>
        /// The category whose IsDefaultCategory is true, found by InitialiseCategories; it stays
        /// null if no category has that flag. Zones with no category or one unknown to the combo
        /// box get it.
        /// </summary>
        UpdatableZoneCategory defaultCategory;
        /// <summary>
        /// While true, every property and channel change handler returns without touching zones. It
        /// is set around programmatic fills so that loading a zone into the editor doesn't write
        /// the shown values back into the selected zones.
        /// </summary>
        bool maskProgramChanges;
        /// <summary>
        /// One CheckState per channel of the tree, by the tree's channel index. UpdateChannelStates
        /// builds it from the first selected zone and UpdateBackgroundChannelsSelectionState marks
        /// channels Indeterminate where selected zones differ.
        /// </summary>
        System.Windows.Forms.CheckState[] channelStates;
        ZoneCreationControl.SecurityModes securityMode;

        /// <summary>
        /// Contains all zone id's that are taken.   This is used to determine zone id's available
        /// for assignment when sequentially creating zones or copy zone props.
        /// </summary>
        private readonly List<byte> takenZones = new List<byte>();
        #endregion

        #region Constructors

        /// <summary>
        /// InitializeComponent must run first because it creates every control the following lines
        /// touch.
        /// </summary>
        public ZoneCreationControl()
        {
            InitializeComponent();

            // Only these three labels and the two volume tooltips get their text from Resources
            // here; the other captions keep the text set in InitializeComponent.
            label1.Text = Resources.IdName;
            label2.Text = Resources.IdDescription;
            label3.Text = Resources.IdCategory;

            toolTip1.SetToolTip(this.uxpMinimumVolume, Resources.IdZoneCreationControlMinMaxVolumeRequiresWR1);
            toolTip1.SetToolTip(this.uxpMaximumVolume, Resources.IdZoneCreationControlMinMaxVolumeRequiresWR1);

            // Toolbar images are loaded at run time through ImageService rather than set in the
            // designer.
            uxpNewZone.Image = ImageService.GetBitmap("new.bmp");
            uxpDeleteZone.Image = ImageService.GetBitmap("delete.bmp");
            uxpCopyZone.Image = ImageService.GetBitmap("copy.bmp");
            // Raises the description limit to 255 characters; the designer leaves this text box at
            // its default limit.
            uxpZoneDescription.MaxLength = 255;

            // Wired here rather than in the designer; see OnZoneListMouseUp for how a focused but
            // unselected item is handled.
            uxpZoneList.MouseUp += OnZoneListMouseUp;
        }

        #endregion

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanCreateZone
        {
            // Needs a bound world, full functionality and fewer than 255 listed zones, since ids
            // run from 1 to 255. With 255 zones listed this is false, so New and Duplicate are
            // disabled and PasteZone stops adding copies.
            get { return world != null && SecurityMode == SecurityModes.FullFunctionality && this.ZoneCount < 255; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDeleteZone
        {
            // Depends on the focused item, not on the selection, so the button state can differ
            // from what DeleteZone acts on.
            get { return worldDialog != null && uxpZoneList.FocusedItem != null && SecurityMode == SecurityModes.FullFunctionality; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public bool CanDuplicateZone
        {
            // Duplicating adds zones, so it inherits every condition of CanCreateZone and also
            // needs a focused item.
            get { return uxpZoneList.FocusedItem != null && CanCreateZone; }
        }

        /// <summary>
        /// Scans the list for the largest UpdatableZone.Id and returns 0 when the list is empty.
        /// Every item's Tag must be an UpdatableZone; the as-cast result is dereferenced without a
        /// null check.
        /// </summary>
        public int HighestZoneId
        {
            get
            {
                int highestZones = 0;
                foreach (ListViewItem item in uxpZoneList.Items)
                {
                    UpdatableZone updatableZone = item.Tag as UpdatableZone;
                    if (highestZones < updatableZone.Id)
                        highestZones = updatableZone.Id;
                }
                return highestZones;
            }
        }

        /// <summary>
        /// Counts the items in the list, so it reflects the zones shown rather than world.Zones.
        /// </summary>
        public int ZoneCount
        {
            get { return uxpZoneList.Items.Count; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public ZoneCreationControl.SecurityModes SecurityMode
        {
            get { return securityMode; }
            // The setter stores the mode and reapplies it at once, which also refreshes the
            // toolbar buttons.
            set { securityMode = value; ApplySecurityMode(); }
        }

        #endregion

        #region layout

        /// <summary>
        /// Sets zone detail from the zones of the dialog's world.
        /// </summary>
        /// <param name="worldDialog"></param>
        /// <param name="audias"></param>
        public void SetControlDetail(WorldPropertyDialog worldDialog, List<UpdatableCobraNetBackgroundInput> audias)
        {
            // The order matters: editing is switched off while the list may still be empty,
            // takenZones and categories are built before the zones are loaded, and EnableEditing
            // only turns the panel back on once the list has items.
            DisableEditing();

            this.worldDialog = worldDialog;
            world = worldDialog.UpdatableWorld.World;

            // The tree receives both the world's VI6 devices and the audia inputs passed in by the
            // caller.
            uxpZoneBackgroundChannels.SetControlDetail(world, world.VI6s, audias);
            RecalculateTakenZones();
            InitialiseCategories();
            // Each call adds the ObserverService subscriptions again; ReleaseEventHandlers removes
            // one set, so the two calls need to be paired.
            SetEventHandlers();
            this.uxpZoneList.Zones = this.worldDialog.Zones[world];
            EnableEditing();

            // Volume limits are editable only when the world has a WR1; FillControlsWithZone
            // re-evaluates this for each selection.
            if (this.world.WR1s.Count == 0)
            {
                this.uxpMinimumVolume.Enabled = false;
                this.uxpMaximumVolume.Enabled = false;
            }
            SetCommandButtonStates();
        }

        /// <summary>
        /// Subscribes the device handlers that keep the channel tree and the volume controls in
        /// step with VI6 and WR1 changes.
        /// </summary>
        public void SetEventHandlers()
        {
            ObserverService.VI6Added += VI6_Added;
            ObserverService.VI6Updated += VI6_Updated;
            ObserverService.VI6Deleted += VI6_Deleted;
            ObserverService.WR1Added += WR1_Added;
            ObserverService.WR1Deleted += WR1_Deleted;
        }

        /// <summary>
        /// Removes exactly the five subscriptions that SetEventHandlers adds.
        /// </summary>
        public void ReleaseEventHandlers()
        {
            ObserverService.VI6Added -= VI6_Added;
            ObserverService.VI6Updated -= VI6_Updated;
            ObserverService.VI6Deleted -= VI6_Deleted;
            ObserverService.WR1Added -= WR1_Added;
            ObserverService.WR1Deleted -= WR1_Deleted;
        }

        /// <summary>
        /// Clears the editor under the mask, so no selected zone is changed. The category returns
        /// to the default and the tree is cleared; the id, volume and priority controls keep their
        /// last values.
        /// </summary>
        private void ResetControls()
        {
            maskProgramChanges = true;
            uxpZoneName.Text = string.Empty;
            uxpZoneDescription.Text = string.Empty;
            uxpZoneCategory.SelectedItem = this.defaultCategory;
            localInputCheckBox.Checked = false;
            localInputNameTextBox.Text = string.Empty;
            localInputNameTextBox.Enabled = localInputCheckBox.Checked;
            uxpZoneBackgroundChannels.SelectedChannels = null;
            maskProgramChanges = false;
        }

        /// <summary>
        /// Merges the selected zones into one display zone: a field keeps the first zone's value
        /// while all zones agree, otherwise it takes the value of a fresh UpdatableZone. Example:
        /// names "A", "A", "B" give the default name; ids 3 and 4 give Id 0, which disables the id
        /// box. Comparison is against the running merged value, so once a field falls back to the
        /// default, a later zone whose value equals that default keeps it. An empty list changes
        /// nothing.
        /// </summary>
        private void FillControlsWithZone(List<UpdatableZone> zones)
        {
            if (zones.Count > 0)
            {
                // start by building an updatable zone that can reflect any differences between the zones
                UpdatableZone defaultZone = new UpdatableZone();
                UpdatableZone partialDifferenceZone = new UpdatableZone();
                partialDifferenceZone.Name = zones[0].Name;
                partialDifferenceZone.Description = zones[0].Description;
                partialDifferenceZone.LocalInput = zones[0].LocalInput;
                partialDifferenceZone.LocalInputName = zones[0].LocalInputName;
                partialDifferenceZone.VolumeRangeMin = zones[0].VolumeRangeMin;
                partialDifferenceZone.VolumeRangeMax = zones[0].VolumeRangeMax;
                partialDifferenceZone.ZoneCategory = zones[0].ZoneCategory;
                partialDifferenceZone.PageInhibitPriorityThreshold = zones[0].PageInhibitPriorityThreshold;
                partialDifferenceZone.Id = zones[0].Id;

                for (int index = 1; index < zones.Count; index++)
                {
                    if (partialDifferenceZone.Name != zones[index].Name)
                        partialDifferenceZone.Name = defaultZone.Name;

                    if (partialDifferenceZone.Description != zones[index].Description)
                        partialDifferenceZone.Description = defaultZone.Description;

                    if (partialDifferenceZone.LocalInput != zones[index].LocalInput)
                        partialDifferenceZone.LocalInput = defaultZone.LocalInput;

                    if (partialDifferenceZone.LocalInputName != zones[index].LocalInputName)
                        partialDifferenceZone.LocalInputName = defaultZone.LocalInputName;

                    if (partialDifferenceZone.VolumeRangeMin != zones[index].VolumeRangeMin)
                        partialDifferenceZone.VolumeRangeMin = defaultZone.VolumeRangeMin;

                    if (partialDifferenceZone.VolumeRangeMax != zones[index].VolumeRangeMax)
                        partialDifferenceZone.VolumeRangeMax = defaultZone.VolumeRangeMax;

                    // A null category makes FillControlsWithZone clear the combo box text instead
                    // of selecting an item.
                    if (partialDifferenceZone.ZoneCategory != zones[index].ZoneCategory)
                        partialDifferenceZone.ZoneCategory = null;

                    // Differing thresholds fall back to one below the universe's emergency
                    // threshold, the same value CreateZone gives new zones; Convert.ToByte throws
                    // OverflowException if that result is outside 0 to 255.
                    if (partialDifferenceZone.PageInhibitPriorityThreshold != zones[index].PageInhibitPriorityThreshold)
                        partialDifferenceZone.PageInhibitPriorityThreshold = Convert.ToByte(Project.Universe.EmergencyPriorityThreshold - 1);

                    if (partialDifferenceZone.Id != zones[index].Id)
                        partialDifferenceZone.Id = 0;
                }
                FillControlsWithZone(partialDifferenceZone);
            }
        }


        /// <summary>
        /// Fills every editor control from one zone under the mask, so the change handlers
        /// triggered by these assignments leave the zones untouched.
        /// </summary>
        private void FillControlsWithZone(UpdatableZone zone)
        {
            maskProgramChanges = true;
            //Enable Control base on Security mode
            groupBox1.Enabled = securityMode == SecurityModes.ReadOnly ? false : true;
            // The channel group stays enabled in ReadOnly mode; the tree's Restricted flag, set by
            // ApplySecurityMode, governs it instead.
            groupBox2.Enabled = true;

            // Id 0 marks a merged selection with differing ids; the box is disabled and keeps
            // showing its previous value.
            if (zone.Id == 0)
                uxpZoneId.Enabled = false;
            else
            {
                uxpZoneId.Enabled = true;
                uxpZoneId.Value = zone.Id;
            }

            // Uses channelStates as last built by UpdateChannelStates; OnZoneSelected rebuilds it
            // just before calling this path.
            UpdateBackgroundChannelsSelectionState();
            uxpZoneName.Text = zone.Name;
            uxpZoneDescription.Text = zone.Description;
            localInputCheckBox.Checked = zone.LocalInput;
            localInputNameTextBox.Text = zone.LocalInputName;
            localInputNameTextBox.Enabled = localInputCheckBox.Checked;
            // Volume limits need at least one WR1 in the world, matching the check in
            // SetControlDetail.
            uxpMinimumVolume.Enabled = this.world.WR1s.Count > 0;
            uxpMaximumVolume.Enabled = this.world.WR1s.Count > 0;
            // NumericUpDown.Value throws ArgumentOutOfRangeException outside Minimum and Maximum;
            // the designer sets no range for the volume boxes, so the WinForms default of 0 to 100
            // applies.
            uxpMinimumVolume.Value = zone.VolumeRangeMin;
            uxpMaximumVolume.Value = zone.VolumeRangeMax;

            if (zone.ZoneCategory == null)
                uxpZoneCategory.ResetText();
            else
            {
                this.uxpZoneCategory.SelectedItem = null; // the comboBox never resets itself if set to the same item, even if the items names are different.
                this.uxpZoneCategory.SelectedItem = zone.ZoneCategory;
            }

            uxpZoneBackgroundChannels.Enabled = true;
            // The designer range for this box is 1 to 255, so a threshold of 0 would throw here.
            pageInhibitPriorityNumericUpDown.Value = zone.PageInhibitPriorityThreshold;
            maskProgramChanges = false;
        }

        /// <summary>
        /// Matches on the underlying Zone.Id. The selection is cleared at each match, so if several
        /// items match, only the last one stays selected and focused.
        /// </summary>
        public void SelectZoneById(int zoneId)
        {
            foreach (ListViewItem item in uxpZoneList.Items)
            {
                if ((item.Tag as UpdatableZone).Zone.Id == zoneId)
                {
                    uxpZoneList.SelectedItems.Clear();
                    item.Focused = true;
                    item.Selected = true;
                }
            }
        }
        #endregion

        #region methods

        /// <summary>
        /// Recalculates the set of existing zones.
        /// </summary>
        private void RecalculateTakenZones()
        {
            // Rebuilt from the world's Zones rather than from the dialog's updatable zones; id 0
            // is skipped because the code uses 0 to mean no id.
            takenZones.Clear();
            foreach (Zone zone in world.Zones)
            {
                if (zone.Id != 0)
                {
                    takenZones.Add(zone.Id);
                }
            }
        }

        /// <summary>
        /// Allocates a fresh array sized to the tree's current channel count, with Checked where
        /// the first selected zone holds the channel. It must be rerun whenever the tree gains or
        /// loses channels, because UpdateBackgroundChannelsSelectionState indexes this array by
        /// tree channel index.
        /// </summary>
        private void UpdateChannelStates()
        {
            channelStates = new CheckState[uxpZoneBackgroundChannels.Channels.Count];
            for (int i = 0; i < channelStates.Length; i++)
            {
                if(uxpZoneList.SelectedItems.Count > 0 && (uxpZoneList.SelectedItems[0].Tag as UpdatableZone).BackgroundChannels.Contains(uxpZoneBackgroundChannels.Channels[i]))
                    channelStates[i] = CheckState.Checked;
                else
                    channelStates[i] = CheckState.Unchecked;
            }
        }

        /// <summary>
        /// Does nothing when the list is empty or nothing is selected.
        /// </summary>
        private void UpdateBackgroundChannelsSelectionState()
        {
            int i = 0;

            if (uxpZoneList.Items.Count > 0 && uxpZoneList.SelectedItems.Count > 0)
            {
                UpdatableZone firstZone = uxpZoneList.SelectedItems[0].Tag as UpdatableZone;
                // Only the first and last selected zones are compared. Example: with zones A, B
                // and C selected, a channel held by A and C but not by B stays Checked.
                UpdatableZone lastZone = uxpZoneList.SelectedItems[uxpZoneList.SelectedItems.Count - 1].Tag as UpdatableZone;

                // set array elements to indeterminate where zones differ.
                for (i = 0; i < uxpZoneBackgroundChannels.Channels.Count; i++)
                {
                    IAudioInputChannel channel = uxpZoneBackgroundChannels.Channels[i];
                    if(channelStates[i] != CheckState.Indeterminate && firstZone.BackgroundChannels.Contains(channel) != lastZone.BackgroundChannels.Contains(channel))
                        channelStates[i] = CheckState.Indeterminate;
                }

                // now update the zone list view based on the calculated array.
                bool cachedMaskingState = maskProgramChanges;
                // Masked because setting a node state raises the tree's AfterCheckNode, which
                // would otherwise write the state into every selected zone. The previous flag is
                // restored rather than cleared, since callers such as FillControlsWithZone already
                // mask.
                maskProgramChanges = true;
                for (i = 0; i < channelStates.Length; i++)
                {
                    uxpZoneBackgroundChannels.SetChannelState(i, channelStates[i]);
                }
                maskProgramChanges = cachedMaskingState;
            }
        }

        /// <summary>
        /// Called after every change that can affect the selection, the zone count, the bound world
        /// or the security mode.
        /// </summary>
        private void SetCommandButtonStates()
        {
            uxpNewZone.Enabled = CanCreateZone;
            uxpDeleteZone.Enabled = CanDeleteZone;
            uxpCopyZone.Enabled = CanDuplicateZone;
        }

        /// <summary>
        /// Forwards the rename to the channel tree, which shows channels by world.
        /// </summary>
        public void UpdateWorldName(World world, string name)
        {
            uxpZoneBackgroundChannels.UpdateWorldName(world, name);
        }

        /// <summary>
        /// Create a new zone.
        /// </summary>
        private void CreateZone()
        {
            // With a current id of 0 the search starts at 1 and reserves the first free id in
            // takenZones. Example: with ids 1, 2 and 4 taken, the zone gets 3 and the name is the
            // IdZone resource followed by " 3". When no id is free the search returns 0,
            // IsValidZoneId rejects it and no zone is created.
            UpdatableZone zone = new UpdatableZone();
            zone.Id = GetLowestAvailableZoneId(0, true);

            if (IsValidZoneId(zone.Id))
            {
                zone.World = world;
                zone.Name = string.Format("{0} {1}", Resources.IdZone, zone.Id);
                zone.Description = zone.Name;
                // The new zone takes the category shown in the combo box, or the default one when
                // nothing is selected.
                zone.ZoneCategory = uxpZoneCategory.SelectedItem as UpdatableZoneCategory;
                zone.PageInhibitPriorityThreshold = Convert.ToByte(Project.Universe.EmergencyPriorityThreshold - 1);

                if (zone.ZoneCategory == null)
                {
                    zone.ZoneCategory = defaultCategory;
                }

                // The selection is cleared before the new item is added to the list and registered
                // with the dialog.
                uxpZoneList.SelectedItems.Clear();
                uxpZoneList.AddZoneToList(zone);
                worldDialog.AddZone(zone);

                RaiseAfterModifiedEvent();
                SetCommandButtonStates();
            }
            // Runs even when no zone was created; it only enables the panel when the list has
            // items.
            EnableEditing();
        }

        /// <summary>
        /// Delete zone.
        /// </summary>
        private void DeleteZone()
        {
            if(uxpZoneList.SelectedItems.Count > 0)
            {
                // The index of the first selected item is kept so that, after deletion, the item
                // now at that position can be selected.
                int itemIndex = uxpZoneList.SelectedItems[0].Index;

                this.SuspendLayout();
                foreach (ListViewItem item in uxpZoneList.SelectedItems)
                {
                    UpdatableZone updatableZone = item.Tag as UpdatableZone;
                    updatableZone.IsDeleted = true;
                    // The zone's id is freed so that later creations and pastes can reuse it.
                    takenZones.Remove(updatableZone.Id);
                    item.Remove();
                    uxpZoneBackgroundChannels.SelectedChannels = null;
                    worldDialog.DeleteZone(updatableZone);
                }
                this.ResumeLayout();
                RaiseAfterModifiedEvent();

                // The index is clamped to the last remaining item. Example: with 5 items and the
                // item at index 4 deleted, 4 remain and index 3 is selected. An empty list
                // disables the editor instead.
                if (uxpZoneList.Items.Count > 0)
                {
                    if (itemIndex >= uxpZoneList.Items.Count)
                        itemIndex = uxpZoneList.Items.Count - 1;
                    uxpZoneList.Items[itemIndex].Selected = true;
                }
                else
                    DisableEditing();
            }

            SetCommandButtonStates();
        }

        /// <summary>
        /// copy zone method.
        /// </summary>
        private void CopyZone()
        {
            // The selected zones are gathered and deselected before pasting, and PasteZone gives
            // each copy a fresh id from takenZones.
            List<UpdatableZone> zoneList = new List<UpdatableZone>();
            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone updatableZone = item.Tag as UpdatableZone;
                zoneList.Add(updatableZone);
            }
            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                item.Selected = false;
            }

            PasteZone(zoneList);
            RaiseAfterModifiedEvent();
            SetCommandButtonStates();
        }

        private void EnableEditing()
        {
            // The panel is enabled only when there is a zone to edit; ApplySecurityMode then sets
            // the properties group back to the mode's state.
            if (uxpZoneList.Items.Count > 0)
            {
                uxpSplitContainer.Panel2.Enabled = true;
                ApplySecurityMode();
            }
        }

        private void DisableEditing()
        {
            // Disables the editor panel only when no zones are left, so it never hides the editor
            // while zones exist.
            if (uxpZoneList.Items.Count == 0)
                uxpSplitContainer.Panel2.Enabled = false;
        }

        private void ApplySecurityMode()
        {
            // The restriction applies to both the zone list and the channel tree, and only the
            // properties group is disabled; the toolbar follows through SetCommandButtonStates.
            if (securityMode == SecurityModes.ReadOnly)
            {
                uxpZoneList.Restricted = true;
                uxpZoneBackgroundChannels.Restricted = true;
                groupBox1.Enabled = false;
            }
            else
            {
                uxpZoneList.Restricted = false;
                uxpZoneBackgroundChannels.Restricted = false;
                groupBox1.Enabled = true;
            }
            SetCommandButtonStates();
        }

        private void InitialiseCategories()
        {
            // List.Find returns null when no category has IsDefaultCategory, so defaultCategory
            // may be null after this.
            defaultCategory = worldDialog.ZoneCategories[world].Find(delegate(UpdatableZoneCategory match) { return match.IsDefaultCategory; });
            foreach (UpdatableZoneCategory category in worldDialog.ZoneCategories[world])
            {
                uxpZoneCategory.Items.Add(category);
            }
            // The initial selection is masked so that it doesn't raise OnZoneCategoryChanged as a
            // user edit.
            maskProgramChanges = true;
            uxpZoneCategory.SelectedItem = this.defaultCategory;
            maskProgramChanges = false;
        }
        #endregion

        #region events

        /// <summary>
        /// Applies the text typed into the category box. Each branch selects an item without the
        /// mask, so OnZoneCategoryChanged runs and assigns that category to every selected zone:
        /// empty text selects the default category, a matching Name selects the existing item, and
        /// new text creates one through AddCategory.
        /// </summary>
        private void uxpAddCategory_Click(object sender, EventArgs e)
        {
            if (uxpZoneList.SelectedItems.Count == 0)
            {
                return;
            }

            if (string.IsNullOrEmpty(uxpZoneCategory.Text))
            {
                uxpZoneCategory.SelectedIndex = uxpZoneCategory.Items.IndexOf(defaultCategory);
                return;
            }

            bool categoryExists = false;

            foreach (UpdatableZoneCategory item in uxpZoneCategory.Items)
            {
                if (item.Name == uxpZoneCategory.Text)
                {
                    uxpZoneCategory.SelectedIndex = uxpZoneCategory.Items.IndexOf(item);
                    // An existing category that RemoveUnusedCategories had marked deleted is
                    // revived when it is chosen again.
                    item.IsDeleted = false; // keep the item alive as long as we need it
                    categoryExists = true;
                    break;
                }
            }
            if (!categoryExists)
            {
                AddCategory();
            }
            RemoveUnusedCategories();
        }

        /// <summary>
        /// Starts at index 1, which assumes the default category is the first item. A category no
        /// listed zone uses is marked IsDeleted and removed from the dialog but stays in the combo
        /// box, with the index advancing in both branches; choosing it again clears IsDeleted.
        /// </summary>
        private void RemoveUnusedCategories()
        {
            int i = 1;
            while (i < uxpZoneCategory.Items.Count)  // skip default category
            {
                bool categoryIsUnused = true;
                foreach (ListViewItem item in uxpZoneList.Items)
                {
                    UpdatableZone zone = item.Tag as UpdatableZone;
                    UpdatableZoneCategory cat = uxpZoneCategory.Items[i] as UpdatableZoneCategory;
                    if (zone.ZoneCategory == cat)
                    {
                        categoryIsUnused = false;
                        break;
                    }
                }
                if (categoryIsUnused)
                {
                    UpdatableZoneCategory category = uxpZoneCategory.Items[i] as UpdatableZoneCategory;
                    if (category.IsNew)
                    {
                        i++;
                    }
                    else
                    {
                        i++;
                    }
                    category.IsDeleted = true;
                    this.worldDialog.RemoveZoneCategory(category);
                }
                else
                    i++;
            }
        }

        /// <summary>
        /// Selecting the new item raises OnZoneCategoryChanged before the category is registered
        /// with the dialog; the selected zones then use it, so RemoveUnusedCategories leaves it
        /// alone.
        /// </summary>
        private void AddCategory()
        {
            UpdatableZoneCategory newCategory = new UpdatableZoneCategory(world, uxpZoneCategory.Text);
            uxpZoneCategory.Items.Add(newCategory);
            uxpZoneCategory.SelectedItem = newCategory;
            worldDialog.AddZoneCategory(newCategory);
        }

        /// <summary>
        /// For each selected zone's category, clears it from every listed zone, shows the
        /// no-category text in the category column and removes the category from the combo box and
        /// the dialog. A category whose Name equals Resources.IdNoCategory is never removed. Later
        /// zones that shared a removed category already have null and are skipped.
        /// </summary>
        private void OnDeleteCategory(object sender, EventArgs e)
        {
            if (uxpZoneList.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZoneCategory category = (item.Tag as UpdatableZone).ZoneCategory;

                if (category != null && category.Name != Resources.IdNoCategory)
                {
                    foreach (ListViewItem listItem in uxpZoneList.Items)
                    {
                        UpdatableZone zone = listItem.Tag as UpdatableZone;
                        if (zone.ZoneCategory == category)
                        {
                            listItem.SubItems[2].Text = Resources.IdNoCategory;
                            zone.ZoneCategory = null;
                        }
                    }
                    uxpZoneCategory.Items.Remove(category);
                    worldDialog.RemoveZoneCategory(category);
                }
            }
            // Not masked, so OnZoneCategoryChanged then gives the default category to every
            // selected zone, replacing the null set above.
            uxpZoneCategory.SelectedItem = defaultCategory;
        }

        private void OnPasteZone(object sender, EventArgs e)
        {
            // The event argument must be a ZoneListEditEventArgs; any other type yields null here
            // and the Zones access throws.
            List<UpdatableZone> zoneList = (e as ZoneListEditEventArgs).Zones;
            PasteZone(zoneList);
            RaiseAfterModifiedEvent();
            EnableEditing();
        }

        /// <summary>
        /// Adds copies of the given zones until CanCreateZone turns false; since each copy enlarges
        /// the list, pasting stops once 255 zones are listed.
        /// </summary>
        private void PasteZone(List<UpdatableZone> zoneList)
        {
            foreach (UpdatableZone zone in zoneList)
            {
                if (!CanCreateZone)
                    break;

                // The copy is made for this world, and its category is replaced by the default
                // when it is missing or not in this world's combo box, as with zones copied from
                // another world.
                UpdatableZone copy = zone.CreateCopy(world);
                copy.Id = GetLowestAvailableZoneId();
                if (copy.ZoneCategory == null || !uxpZoneCategory.Items.Contains(copy.ZoneCategory))
                    copy.ZoneCategory = defaultCategory;

                // A copy whose id search found nothing gets 0 and is dropped instead of being
                // listed.
                if (copy.Id > 0)
                {
                    uxpZoneList.AddZoneToList(copy);
                    worldDialog.AddZone(copy);
                }
            }
            SetCommandButtonStates();
        }

        /// <summary>
        /// Puts the results of CreateCopy on the clipboard rather than the listed zones themselves;
        /// OnPasteZone later makes copies of these again.
        /// </summary>
        private void OnCopyZone(object sender, EventArgs e)
        {
            if (uxpZoneList.SelectedItems.Count == 0)
                return;

            var updatableZoneList = new List<UpdatableZone>();
            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone updatableZone = item.Tag as UpdatableZone;
                if (updatableZone != null)
                    updatableZoneList.Add(updatableZone.CreateCopy(world));
            }
            ClipboardService.SetData(updatableZoneList);
        }

        /// <summary>
        /// Unlike copy, cut puts the listed zone objects on the clipboard; DeleteZone then marks
        /// them IsDeleted and frees their ids, and pasting creates fresh copies with new ids.
        /// </summary>
        private void OnCutZone(object sender, EventArgs e)
        {
            if (uxpZoneList.SelectedItems.Count == 0)
                return;

            var updatableZoneList = new List<UpdatableZone>();
            // Every selected zone goes to the clipboard, as DeleteZone then removes every
            // selected zone.
            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone updatableZone = item.Tag as UpdatableZone;
                if (updatableZone != null)
                    updatableZoneList.Add(updatableZone);
            }
            ClipboardService.SetData(updatableZoneList);
            DeleteZone();
        }

        /// <summary>
        /// Passes null EventArgs, so subscribers must not read the argument.
        /// </summary>
        private void RaiseAfterModifiedEvent()
        {
            if (this.AfterModified != null)
            {
                this.AfterModified(this, null);
            }
        }

        /// <summary>
        /// When the focused item is not selected, it is selected again and the editor is filled
        /// from that zone alone. The mask is held throughout so that OnZoneSelected, which checks
        /// the flag, doesn't refill the editor meanwhile.
        /// </summary>
        private void OnZoneListMouseUp(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            this.maskProgramChanges = true;

            if (uxpZoneList.FocusedItem != null)
            {
                if (!uxpZoneList.FocusedItem.Selected)
                {
                    uxpZoneList.FocusedItem.Selected = true;
                    UpdatableZone updatableZone = (UpdatableZone)uxpZoneList.FocusedItem.Tag;
                    FillControlsWithZone(updatableZone);
                }
            }
            this.maskProgramChanges = false;
        }

        /// <summary>
        /// Toggles whether the tree shows only the channels that are checked.
        /// </summary>
        private void OnShowSelectedCheckedChanged(object sender, EventArgs e)
        {
            uxpZoneBackgroundChannels.ShowSelectedOnly = cbShowSelected.Checked;
        }

        #region UI Events

        /// <summary>
        /// Rechecks the toolbar buttons whenever the control is shown or hidden.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            SetCommandButtonStates();
        }

        private void uxpNewZone_Click(object sender, EventArgs e)
        {
            CreateZone();
        }

        private void uxpDeleteZone_Click(object sender, EventArgs e)
        {
            DeleteZone();
        }

        private void uxpCopyZone_Click(object sender, EventArgs e)
        {
            CopyZone();
        }

        /// <summary>
        /// Ignored while masked, so only user clicks change zones. The clicked node's state, and
        /// through recursion that of its child nodes, is applied to every selected zone.
        /// </summary>
        private void uxpZoneBackgroundChannels_NodeChecked(object sender, NodeEventArgs e)
        {
            if (!this.maskProgramChanges)
            {
                foreach (ListViewItem item in uxpZoneList.SelectedItems)
                {
                    UpdatableZone updatableZone = item.Tag as UpdatableZone;
                    IAudioInputChannel channel = e.Node.Tag as IAudioInputChannel;
                    UpdateZoneBackgroundChannel(e.Node, updatableZone, channel);
                }
                RaiseAfterModifiedEvent();
            }
        }

        /// <summary>
        /// Nodes whose Tag is not a channel only pass the call on to their children. A checked
        /// channel is added only when absent, so no zone holds it twice; an unchecked one is
        /// removed. Each child is applied by its own Checked state, not its parent's.
        /// </summary>
        private static void UpdateZoneBackgroundChannel(TreeListNode node, UpdatableZone updatableZone, IAudioInputChannel channel)
        {
            if(channel != null)
            {
                if (node.Checked)
                {
                    if (!updatableZone.BackgroundChannels.Contains(channel))
                        updatableZone.BackgroundChannels.Add(channel);
                }
                else
                    updatableZone.BackgroundChannels.Remove(channel);
            }
            
            foreach (TreeListNode childNode in node.Nodes)
            {
                channel = childNode.Tag as IAudioInputChannel;
                UpdateZoneBackgroundChannel(childNode, updatableZone, channel);
            }
        }

        /// <summary>
        /// Returns while masked so that selections made by the code don't refill the editor. The
        /// wait cursor is restored and the buttons refreshed in the finally block even if filling
        /// throws.
        /// </summary>
        private void OnZoneSelected(object sender, EventArgs e)
        {
            if (maskProgramChanges)
                return;

            Cursor.Current = Cursors.WaitCursor;
            try
            {
                if (uxpZoneList.FocusedItem != null && uxpZoneList.FocusedItem.Tag is UpdatableZone)
                {
                    if (uxpZoneList.SelectedItems.Count > 0)
                    {
                        List<UpdatableZone> zoneList = new List<UpdatableZone>();
                        foreach (ListViewItem item in uxpZoneList.SelectedItems)
                        {
                            UpdatableZone updatableZone = item.Tag as UpdatableZone;
                            zoneList.Add(updatableZone);
                        }
                        // Must precede FillControlsWithZone, which calls
                        // UpdateBackgroundChannelsSelectionState and so reads the channel states
                        // built here.
                        UpdateChannelStates();
                        FillControlsWithZone(zoneList);
                    }
                    else
                        ResetControls();
                }
            }
            finally
            {
                SetCommandButtonStates();
                Cursor.Current = Cursors.Default;
            }
        }

        private void uxpZoneList_DeleteZone(object sender, EventArgs e)
        {
            DeleteZone();
        }

        /// <summary>
        /// Assigns the chosen category to every selected zone and shows its name in the category
        /// column, or the no-category text when the name is null.
        /// </summary>
        private void OnZoneCategoryChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            UpdatableZoneCategory category = uxpZoneCategory.SelectedItem as UpdatableZoneCategory;
            if (category != null)
            {
                foreach (ListViewItem item in uxpZoneList.SelectedItems)
                {
                    UpdatableZone zone = item.Tag as UpdatableZone;
                    zone.ZoneCategory = category;
                    if(category.Name == null)
                        item.SubItems[2].Text = Resources.IdNoCategory;
                    else
                        item.SubItems[2].Text = category.Name;
                    // Choosing a category revives it if it had been marked deleted.
                    category.IsDeleted = false;
                    this.worldDialog.RaiseZoneUpdatedEvent(zone);
                }
                // The categories the zones held before may now be unused and get marked deleted
                // here.
                RemoveUnusedCategories();
                RaiseAfterModifiedEvent();
            }
        }

        /// <summary>
        /// The new name also goes into the second column of each selected item.
        /// </summary>
        private void OnZoneNameChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                zone.Name = uxpZoneName.Text;
                item.SubItems[1].Text = zone.Name;
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// The description is written into every selected zone; no list column shows it.
        /// </summary>
        private void OnZoneDescriptionChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                zone.Description = uxpZoneDescription.Text;
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// The name box follows the checkbox. Turning local input on for a zone without a name
        /// fills in the IdLocalInput resource; setting the text box is not masked, so
        /// OnZoneLocalInputNameChanged then writes that name into every selected zone.
        /// </summary>
        private void localInputCheckBox_CheckedChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                zone.LocalInput = localInputCheckBox.Checked;
                localInputNameTextBox.Enabled = zone.LocalInput;

                if (zone.LocalInput && string.IsNullOrEmpty(zone.LocalInputName))
                {
                    zone.LocalInputName = Resources.IdLocalInput;
                    localInputNameTextBox.Text = zone.LocalInputName;
                }
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// Writes the text box contents into every selected zone, including the default name set by
        /// localInputCheckBox_CheckedChanged.
        /// </summary>
        private void OnZoneLocalInputNameChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                zone.LocalInputName = localInputNameTextBox.Text;
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// A minimum above the maximum is pulled back to the maximum. That assignment is not
        /// masked, so the handler runs again with equal values and stores them. Example: maximum
        /// 40, user enters 50; the box becomes 40 and every selected zone gets a minimum of 40.
        /// </summary>
        private void uxpMinimumVolume_ValueChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                if ((int)uxpMinimumVolume.Value <= (int)uxpMaximumVolume.Value)
                    zone.VolumeRangeMin = (int)uxpMinimumVolume.Value;
                else
                    uxpMinimumVolume.Value = uxpMaximumVolume.Value;
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// Mirrors the minimum handler: a maximum below the minimum is raised to the minimum, and
        /// the re-entered handler stores that value.
        /// </summary>
        private void uxpMaximumVolume_ValueChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
                return;

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                if (uxpMaximumVolume.Value >= uxpMinimumVolume.Value)
                    zone.VolumeRangeMax = (int)uxpMaximumVolume.Value;
                else
                    uxpMaximumVolume.Value = uxpMinimumVolume.Value;
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// Convert.ToByte fits because the designer limits this box to 1 to 255.
        /// </summary>
        private void OnPageInhibitPriorityValueChanged(object sender, EventArgs e)
        {
            if (maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
            {
                return;
            }

            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                UpdatableZone zone = item.Tag as UpdatableZone;
                zone.PageInhibitPriorityThreshold = Convert.ToByte(this.pageInhibitPriorityNumericUpDown.Value);
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
            }
            RaiseAfterModifiedEvent();
        }
        #endregion

        /// <summary>
        /// Only devices of this world are added; the channel states are rebuilt because the tree's
        /// channel count changed.
        /// </summary>
        private void VI6_Added(object sender, UniverseEntityEventArgs e)
        {
            VI6 vi6Device = e.UniverseEntity as VI6;
            if (vi6Device != null && vi6Device.World == world)
            {
                uxpZoneBackgroundChannels.AddVI6(vi6Device);
                UpdateChannelStates();
            }
        }

        /// <summary>
        /// Runs under the mask so that tree updates don't count as user edits, and restores the
        /// previous flag at the end.
        /// </summary>
        private void VI6_Updated(object sender, UniverseEntityEventArgs e)
        {
            bool cachedMaskingState = maskProgramChanges;
            maskProgramChanges = true;

            VI6 vi6Device = e.UniverseEntity as VI6;
            if (vi6Device != null && vi6Device.World == world)
            {
                // remove (and prepare to update) selections for the channels no longer visible in the UI
                bool updateChannelSelections = false;
                // For every zone, removes the background channels of this device whose type is not
                // Paging. The index only advances when nothing is removed, because Remove shifts
                // the later elements down.
                foreach (UpdatableZone zone in worldDialog.Zones[world])
                {
                    int i = 0;
                    while (i < zone.BackgroundChannels.Count)
                    {
                        DeviceAudioInputChannel di = zone.BackgroundChannels[i] as DeviceAudioInputChannel;
                        if (di != null && di.HardwareDevice == vi6Device && di.InputChannelType != InputChannelType.Paging)
                        {
                            zone.BackgroundChannels.Remove(di);
                            updateChannelSelections = true;
                        }
                        else
                            i++;
                    }
                }
                // prepare to udpdate channel selections, if channel types changed
                foreach (DeviceAudioInputChannel channel in vi6Device.InputChannels)
                {
                    // A Paging channel of the device missing from the tree also calls for the
                    // states to be rebuilt after the tree update.
                    if (channel.InputChannelType == InputChannelType.Paging)
                    {
                        if (!uxpZoneBackgroundChannels.Channels.Contains(channel))
                        {
                            updateChannelSelections = true;
                        }
                    }
                }

                uxpZoneBackgroundChannels.UpdateVI6(vi6Device);

                // States are rebuilt after UpdateVI6 so that they match the tree's new channel
                // list.
                if (updateChannelSelections)
                {
                    UpdateChannelStates();
                    UpdateBackgroundChannelsSelectionState();
                }
            }
            maskProgramChanges = cachedMaskingState;
        }

        private void VI6_Deleted(object sender, UniverseEntityEventArgs e)
        {
            // A direct cast, so a non-VI6 entity throws InvalidCastException; there is no world
            // filter, and every channel of that device is removed from this world's zones.
            VI6 vi6Device = (VI6)e.UniverseEntity;
            foreach (UpdatableZone zone in worldDialog.Zones[world])
            {
                int i = 0;
                while (i < zone.BackgroundChannels.Count)
                {
                    DeviceAudioInputChannel device = zone.BackgroundChannels[i] as DeviceAudioInputChannel;
                    if (device != null && device.HardwareDevice == vi6Device)
                    {
                        zone.BackgroundChannels.Remove(device);
                    }
                    else
                        i++;
                }
            }
            uxpZoneBackgroundChannels.RemoveVI6(e.UniverseEntity as VI6);
            UpdateChannelStates();
        }

        /// <summary>
        /// Called by the owner for new inputs; the states are rebuilt because the tree gained
        /// channels.
        /// </summary>
        public void AudiaBackgroundInputAdded(UpdatableCobraNetBackgroundInput audia)
        {
            uxpZoneBackgroundChannels.AddCobranetInput(audia);
            UpdateChannelStates();
        }

        /// <summary>
        /// Removes from every zone the channels of this input that are no longer Active, refreshes
        /// the tree and states, and raises AfterModified only when a zone actually changed.
        /// </summary>
        public void AudiaBackgroundInput_Updated(UpdatableCobraNetBackgroundInput audia)
        {
            bool doRaiseAfterModifiedEvent = false;
            foreach (UpdatableZone zone in worldDialog.Zones[world])
            {
                int i = 0;
                while (i < zone.BackgroundChannels.Count)
                {
                    UpdatableCobraNetAudioInputBundleChannel channel = zone.BackgroundChannels[i] as UpdatableCobraNetAudioInputBundleChannel;
                    if (channel != null && channel.AudiaBackgroundInput == audia 
                        && !channel.Active)
                    {
                            zone.BackgroundChannels.Remove(channel);
                            doRaiseAfterModifiedEvent = true;
                    }
                    else
                        i++;
                }
            }

            uxpZoneBackgroundChannels.UpdateCobranetInput(audia);
            UpdateChannelStates();
            UpdateBackgroundChannelsSelectionState();

            if (doRaiseAfterModifiedEvent)
                RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// Removes every channel of the deleted input from every zone before the input leaves the
        /// tree, then rebuilds the states and reports a change only if a zone lost a channel.
        /// </summary>
        public void AudiaBackgroundInput_Deleted(UpdatableCobraNetBackgroundInput audia)
        {
            bool doRaiseAfterModifiedEvent = false;
            foreach (UpdatableZone zone in worldDialog.Zones[world])
            {
                int i = 0;
                while (i < zone.BackgroundChannels.Count)
                {
                    UpdatableCobraNetAudioInputBundleChannel channel = zone.BackgroundChannels[i] as UpdatableCobraNetAudioInputBundleChannel;
                    if(channel != null && channel.AudiaBackgroundInput == audia)
                    {
                        zone.BackgroundChannels.Remove(channel);
                        doRaiseAfterModifiedEvent = true;
                    }
                    else
                        i++;
                }
            }

            uxpZoneBackgroundChannels.RemoveCobranetInput(audia);
            UpdateChannelStates();
            UpdateBackgroundChannelsSelectionState();

            if (doRaiseAfterModifiedEvent)
                RaiseAfterModifiedEvent();
        }

        /// <summary>
        /// Volume limits are enabled only while zones are selected; no world filter is applied to
        /// the event.
        /// </summary>
        private void WR1_Added(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            if (this.uxpZoneList.SelectedItems.Count > 0)
            {
                this.uxpMinimumVolume.Enabled = true;
                this.uxpMaximumVolume.Enabled = true;
            }
        }

        /// <summary>
        /// Disables the volume limits when the world has at most one WR1 at the time the event
        /// arrives.
        /// </summary>
        private void WR1_Deleted(object sender, Teltetia.BusinessLayer.UniverseEntityEventArgs e)
        {
            if (world.WR1s.Count <= 1)
            {
                this.uxpMinimumVolume.Enabled = false;
                this.uxpMaximumVolume.Enabled = false;
            }
        }

        /// <summary>
        /// Changes the id of the first selected zone only, using ChangeZoneId to resolve the
        /// requested value. The resolved id is written back to the box under the mask, so a refused
        /// value reverts the box to the zone's id.
        /// </summary>
        private void OnZoneIdChanged(object sender, EventArgs e)
        {
            if (this.maskProgramChanges || uxpZoneList.SelectedItems.Count == 0)
            {
                return;
            }

            UpdatableZone zone = uxpZoneList.SelectedItems[0].Tag as UpdatableZone;
            if(zone.Id != this.uxpZoneId.Value )
            {
                // save the current id for the zone.
                byte newId = ChangeZoneId(zone.Id, (byte)uxpZoneId.Value);
                zone.Id = newId;

                // mask the OnZoneIdChanged event to ensure it doesn't process our next changes.
                maskProgramChanges = true;
                this.uxpZoneId.Value = zone.Id;
                maskProgramChanges = false;

                // The item text shows the id, so it is refreshed along with the zone.
                uxpZoneList.SelectedItems[0].Text = zone.Id.ToString();
                this.worldDialog.RaiseZoneUpdatedEvent(zone);
                RaiseAfterModifiedEvent();
            }
        }

        /// <summary>
        /// A step of exactly one, as from the spin arrows, moves to the nearest free id in that
        /// direction. Example: zone 5 with 6 and 7 taken, stepping up to 6 gives 8. Any other value
        /// is taken only if free; otherwise the current id is kept. The subtraction is done on
        /// ints, so Math.Abs sees a negative difference.
        /// </summary>
        private byte ChangeZoneId(byte currentId, byte newId)
        {
            // Check if the new ID is sequential.
            if (Math.Abs(newId - currentId) == 1)
            {
                return GetLowestAvailableZoneId(currentId, newId > currentId);
            }

            // Check if the new ID is valid and not yet taken.
            if (IsValidZoneId(newId) && !takenZones.Contains(newId))
            {
                takenZones.Remove(currentId);
                takenZones.Add(newId);
                return newId;
            }

            return currentId; // keep the current ID
        }
        #endregion

        private static bool IsValidZoneId(byte zoneId)
        {
            // For a byte the upper check always holds, so this only rejects 0, which the code uses
            // to mean no id.
            return zoneId >= 1 && zoneId <= 255;
        }

        /// <summary>
        /// Returns the lowest available zone id in the available range, else 0.
        /// </summary>
        /// <returns></returns>
        private byte GetLowestAvailableZoneId()
        {
            // Reserves and returns the first id not in takenZones. Example: with 1, 2 and 3 taken
            // it adds 4 and returns 4. The loop condition always holds for a byte, so the explicit
            // stop at 255 prevents the counter wrapping to 0; it also stops outside the id box's
            // range.
            for (byte i = 1; i <= 255; i++)
            {
                if (!takenZones.Contains(i))
                {
                    takenZones.Add(i);
                    return i;
                }
                else if (i == 255 || (byte)i > uxpZoneId.Maximum || (byte)i < uxpZoneId.Minimum) // Break if we reach the maximum allowed ID or the current id is outside of the available range
                    break;
            }
            return 0; // Return 0 if no available ID is found
        }

        /// <summary>
        /// Returns the closes unique zone id either in the ascending (+1) or descending (-1) order or currentId if not available.
        /// </summary>
        /// <param name="currentId"></param>
        /// <param name="ascending"></param>
        /// <returns></returns>
        private byte GetLowestAvailableZoneId(byte currentId, bool ascending)
        {
            // The current id is the fallback result. A current id of 0 starts the search at 1;
            // removing 0 from takenZones later has no effect because 0 is never added.
            byte lowestAvailableId = currentId;
            byte zoneIdToTest = currentId;
            if(currentId < 1 || currentId > 255)
                zoneIdToTest = 1;

            if (ascending)
            {
                // Ascending: the first free id at or above the start is reserved and the current
                // id freed, provided it is within the id box's maximum (255 in the designer). If
                // 255 is reached while taken, the current id is kept.
                while (zoneIdToTest <= 255)
                {
                    if (!takenZones.Contains(zoneIdToTest))
                    {
                        if((ushort)zoneIdToTest <= uxpZoneId.Maximum)
                        {
                            lowestAvailableId = zoneIdToTest;
                            takenZones.Add(zoneIdToTest);
                            takenZones.Remove(currentId);
                        }
                        break;
                    }
                    else if (zoneIdToTest == 255)
                        break;
                    zoneIdToTest++;
                }
            }
            else
            {
                // Descending: the first free id at or below the start is reserved. Example:
                // current 5 with 2, 3, 4 and 5 taken gives 1; if every lower id is taken, the loop
                // ends at 0 and the current id is returned.
                while (zoneIdToTest >= 1)
                {
                    if (!takenZones.Contains(zoneIdToTest))
                    {
                        if ((ushort)zoneIdToTest >= uxpZoneId.Minimum)
                        {
                            lowestAvailableId = zoneIdToTest;
                            takenZones.Add(zoneIdToTest);
                            takenZones.Remove(currentId);
                        }
                        break;
                    }
                    zoneIdToTest--;
                }
            }
            return lowestAvailableId;
        }
    }
}
