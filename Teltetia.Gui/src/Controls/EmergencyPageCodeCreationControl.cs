/*
 * Edits the world's emergency page codes, with a list on the left and, on the right, an editor
 * table for the selected code above a tree of the emergency zones it pages. SetControlDetail
 * copies the world's categories and page codes into updatable objects and loads the list and the
 * tree. Selecting a single item runs ShowSelectedPageCode, which fills the editors with
 * maskProgramChanges set. Editor changes then run OnFieldChanged, which writes every field back to
 * the selected copy, and zone checks run OnZoneCheckChanged; both raise AfterModified. New appends
 * a copy, Delete flags the selected copies as deleted, and SecurityMode decides which actions are
 * enabled.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The emergency page codes page of the world dialog: the world's emergency page codes, listed
    /// on the left and edited on the right with the emergency zones each one pages. The page codes
    /// and their categories are kept as updatable copies that the dialog executes when it applies.
    /// </summary>
    public class EmergencyPageCodeCreationControl : UserControl
    {
        /// <summary>
        /// Full functionality edits everything; limited emergency functionality edits the page
        /// codes but neither adds nor deletes them; read only edits nothing.
        /// </summary>
        public enum SecurityModes { FullFunctionality, LimitedEmergencyFunctionality, ReadOnly }

        /// <summary>
        /// Null until SetControlDetail runs, which keeps New disabled; new page codes are created
        /// for this world.
        /// </summary>
        private World world;
        /// <summary>
        /// Deleted page codes stay in this list with IsDeleted set; the count limit and the
        /// next-number search skip them.
        /// </summary>
        private List<UpdatableEmergencyPageCode> pageCodes = new List<UpdatableEmergencyPageCode>();
        private List<UpdatableEmergencyPageCodeCategory> emergencyPageCodeCategories = new List<UpdatableEmergencyPageCodeCategory>();
        private SecurityModes securityMode = SecurityModes.FullFunctionality;
        /// <summary>
        /// Set while ShowSelectedPageCode loads the editors, so the change events this fires
        /// neither write the loaded values back into the page code nor raise AfterModified.
        /// </summary>
        private bool maskProgramChanges;

        private EmergencyPageCodeList uxpPageCodeList;
        private ToolStripButton newButton;
        private ToolStripButton deleteButton;
        private TableLayoutPanel editPanel;
        private NumericUpDown pageCodeSpinEdit;
        private TextBox nameTextBox;
        private TextBox descriptionTextBox;
        private ComboBox categoryComboBox;
        private NumericUpDown prioritySpinEdit;
        private CheckBox playPreambleCheckBox;
        private CheckBox delayedReleaseCheckBox;
        private CheckBox storeAndForwardCheckBox;
        private ComboBox pageLengthTypeComboBox;
        private NumericUpDown customPageLengthSpinEdit;
        private CheckBox signageEnabledCheckBox;
        private TextBox signageTextBox;
        private ZoneCheckTree uxpZoneCheckTree;

        public event EventHandler AfterModified;

        public EmergencyPageCodeCreationControl()
        {
            InitializeComponent();
            UpdateControlState();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyPageCode> PageCodes
        {
            get { return pageCodes; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyPageCodeCategory> EmergencyPageCodeCategories
        {
            get { return emergencyPageCodeCategories; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecurityModes SecurityMode
        {
            get { return securityMode; }
            set
            {
                securityMode = value;
                // Only read only restricts the zone tree; limited mode still lets the zones of a
                // page code be checked.
                uxpZoneCheckTree.Restricted = value == SecurityModes.ReadOnly;
                UpdateControlState();
            }
        }

        private UpdatableEmergencyPageCode SelectedPageCode
        {
            get
            {
                // Exactly one selected item counts. With two or more selected this is null, so the
                // editors are disabled while Delete stays available.
                return (uxpPageCodeList.SelectedItems.Count == 1) ? uxpPageCodeList.SelectedItems[0].Tag as UpdatableEmergencyPageCode : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the world's emergency page code categories, then its page codes, which look their
        /// categories and the dialog's emergency zones up; the emergency zones page must be loaded
        /// first.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            // Fresh lists replace the previous ones rather than being cleared, so a list read from
            // PageCodes before this call is no longer the one being edited.
            this.world = world;

            emergencyPageCodeCategories = new List<UpdatableEmergencyPageCodeCategory>();
            foreach (Category category in world.EmergencyPageCodeCategories)
            {
                emergencyPageCodeCategories.Add(new UpdatableEmergencyPageCodeCategory(category, false));
            }

            pageCodes = new List<UpdatableEmergencyPageCode>();
            foreach (EmergencyPageCode pageCode in world.EmergencyPageCodes)
            {
                pageCodes.Add(new UpdatableEmergencyPageCode(pageCode, false));
            }

            // The combo box holds the same category objects as emergencyPageCodeCategories and
            // shows their Name through DisplayMember.
            categoryComboBox.Items.Clear();
            foreach (UpdatableEmergencyPageCodeCategory category in emergencyPageCodeCategories)
            {
                categoryComboBox.Items.Add(category);
            }

            List<IUpdatableZone> zoneList = new List<IUpdatableZone>();
            foreach (UpdatableEmergencyZone zone in worldDialog.EmergencyZones)
            {
                // Emergency zones deleted on the zones page are left out of the tree.
                if (!zone.IsDeleted)
                {
                    zoneList.Add(zone);
                }
            }
            uxpZoneCheckTree.SetControlDetail(world, zoneList);

            uxpPageCodeList.PageCodes = pageCodes;
            // Brings the editors and the zone tree in line with whatever the list now has
            // selected.
            ShowSelectedPageCode();
        }

        public void SelectEmergencyPageCode(EmergencyPageCode emergencyPageCode)
        {
            foreach (ListViewItem item in uxpPageCodeList.Items)
            {
                UpdatableEmergencyPageCode pageCode = item.Tag as UpdatableEmergencyPageCode;
                // Every item of any other page code is deselected.
                item.Selected = pageCode != null && pageCode.EmergencyPageCode == emergencyPageCode;
                if (item.Selected)
                {
                    item.EnsureVisible();
                }
            }
        }

        public void AddZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.AddZone(zone);
        }

        public void UpdateZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.UpdateZone(zone);
        }

        public void DeleteZone(IUpdatableZone zone)
        {
            uxpZoneCheckTree.DeleteZone(zone);
            // Besides leaving the tree, the zone is taken out of every page code's zones, deleted
            // page codes included, so no page code keeps a zone the tree can no longer show.
            UpdatableEmergencyZone emergencyZone = zone as UpdatableEmergencyZone;
            foreach (UpdatableEmergencyPageCode pageCode in pageCodes)
            {
                pageCode.EmergencyZones.Remove(emergencyZone);
            }
        }

        public void UpdateWorld(World world)
        {
            uxpZoneCheckTree.UpdateWorld(world);
        }

        public void UpdateWorldName(World world, string name)
        {
            uxpZoneCheckTree.UpdateWorldName(world, name);
        }

        public void ReleaseEventHandlers()
        {
            // Only the list and zone tree subscriptions are removed; the toolbar and editor
            // handlers stay attached.
            uxpPageCodeList.PageCodeSelected -= OnPageCodeSelected;
            uxpPageCodeList.DeleteCode -= OnDeleteCode;
            uxpZoneCheckTree.ZoneCheckChanged -= OnZoneCheckChanged;
        }

        #endregion

        #region Implementation

        private void UpdateControlState()
        {
            // For example, in limited mode with one page code selected, the editors and the tree
            // are enabled while New and Delete are not; in read only mode none of them are.
            bool canEdit = securityMode != SecurityModes.ReadOnly && SelectedPageCode != null;
            newButton.Enabled = securityMode == SecurityModes.FullFunctionality && world != null;
            deleteButton.Enabled = securityMode == SecurityModes.FullFunctionality && uxpPageCodeList.SelectedItems.Count > 0;
            editPanel.Enabled = canEdit;
            uxpZoneCheckTree.Enabled = canEdit;
            // Combo index i stands for page length type i + 1, and no selection gives 0; only
            // Custom enables the seconds editor.
            customPageLengthSpinEdit.Enabled = canEdit && (LivePageLengthType)Math.Max(0, pageLengthTypeComboBox.SelectedIndex + 1) == LivePageLengthType.Custom;
            signageTextBox.Enabled = canEdit && signageEnabledCheckBox.Checked;
        }

        private void ShowSelectedPageCode()
        {
            maskProgramChanges = true;
            UpdatableEmergencyPageCode pageCode = SelectedPageCode;
            if (pageCode != null)
            {
                // Values are clamped into each editor's range because NumericUpDown rejects an
                // out-of-range Value; a stored page code of 0, for example, shows as 1.
                pageCodeSpinEdit.Value = Math.Max(pageCodeSpinEdit.Minimum, Math.Min(pageCodeSpinEdit.Maximum, pageCode.PageCode));
                nameTextBox.Text = pageCode.Name ?? String.Empty;
                descriptionTextBox.Text = pageCode.Description ?? String.Empty;
                categoryComboBox.SelectedItem = pageCode.EmergencyPageCodeCategory;
                // Only the lower bound is applied here, so a priority of 0 shows as 1.
                prioritySpinEdit.Value = Math.Max(prioritySpinEdit.Minimum, pageCode.PagingPriority);
                playPreambleCheckBox.Checked = pageCode.PlayPreamble;
                delayedReleaseCheckBox.Checked = pageCode.DelayedRelease;
                storeAndForwardCheckBox.Checked = pageCode.StoreAndForward;
                // The inverse of the index mapping in OnFieldChanged: type value 1 selects the
                // first entry.
                pageLengthTypeComboBox.SelectedIndex = (int)pageCode.EmergencyPageLengthType - 1;
                customPageLengthSpinEdit.Value = Math.Max(customPageLengthSpinEdit.Minimum, Math.Min(customPageLengthSpinEdit.Maximum, pageCode.CustomPageLength));
                signageEnabledCheckBox.Checked = pageCode.SignageEnabled;
                signageTextBox.Text = pageCode.SignageText ?? String.Empty;

                List<IUpdatableZone> selectedZones = new List<IUpdatableZone>();
                // Null entries are skipped so the tree receives only real zones.
                foreach (UpdatableEmergencyZone zone in pageCode.EmergencyZones)
                {
                    if (zone != null)
                    {
                        selectedZones.Add(zone);
                    }
                }
                uxpZoneCheckTree.SelectedZones = selectedZones;
            }
            else
            {
                // With no single selection the tree shows no checked zones.
                uxpZoneCheckTree.SelectedZones = null;
            }
            // The mask is lifted before UpdateControlState, which reads the freshly loaded page
            // length type and signage box.
            maskProgramChanges = false;
            UpdateControlState();
        }

        private void OnAfterModified()
        {
            if (AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        private void RefreshSelectedItem()
        {
            // Only a single selection is refreshed; the sub-item checks let this work when the
            // list has fewer than three columns.
            if (uxpPageCodeList.SelectedItems.Count == 1)
            {
                ListViewItem item = uxpPageCodeList.SelectedItems[0];
                UpdatableEmergencyPageCode pageCode = (UpdatableEmergencyPageCode)item.Tag;
                item.Text = pageCode.PageCode.ToString();
                if (item.SubItems.Count > 1)
                {
                    item.SubItems[1].Text = pageCode.Name;
                }
                if (item.SubItems.Count > 2)
                {
                    // A page code without a category is shown with the IdNoCategory text.
                    item.SubItems[2].Text = (pageCode.EmergencyPageCodeCategory != null) ? pageCode.EmergencyPageCodeCategory.Name : Resources.IdNoCategory;
                }
            }
        }

        #endregion

        #region Event Handlers

        private void OnPageCodeSelected(object sender, EventArgs e)
        {
            ShowSelectedPageCode();
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            UpdatableEmergencyPageCode pageCode = SelectedPageCode;
            // Runs before the mask check, so loading a page length type or a signage flag still
            // enables or disables the editors that depend on it.
            UpdateControlState();
            if (maskProgramChanges || pageCode == null)
            {
                return;
            }

            // Every field is written back, not only the one whose editor changed, so after an edit
            // the copy matches all editors.
            pageCode.PageCode = (ushort)pageCodeSpinEdit.Value;
            pageCode.Name = nameTextBox.Text;
            pageCode.Description = descriptionTextBox.Text;
            pageCode.EmergencyPageCodeCategory = categoryComboBox.SelectedItem as UpdatableEmergencyPageCodeCategory;
            pageCode.PagingPriority = (byte)prioritySpinEdit.Value;
            pageCode.PlayPreamble = playPreambleCheckBox.Checked;
            pageCode.DelayedRelease = delayedReleaseCheckBox.Checked;
            pageCode.StoreAndForward = storeAndForwardCheckBox.Checked;
            // Index plus one maps back to the type; with no selection this gives 0.
            pageCode.EmergencyPageLengthType = (LivePageLengthType)(pageLengthTypeComboBox.SelectedIndex + 1);
            pageCode.CustomPageLength = (int)customPageLengthSpinEdit.Value;
            pageCode.SignageEnabled = signageEnabledCheckBox.Checked;
            pageCode.SignageText = signageTextBox.Text;

            // Updates the list's code, name and category columns before listeners are told.
            RefreshSelectedItem();
            OnAfterModified();
        }

        private void OnZoneCheckChanged(object sender, NodeEventArgs e)
        {
            UpdatableEmergencyPageCode pageCode = SelectedPageCode;
            if (maskProgramChanges || pageCode == null)
            {
                return;
            }
            // The zone set is rebuilt from the tree's checked zones; a null SelectedZones counts
            // as none, and zones that are not emergency zones are dropped.
            pageCode.EmergencyZones.Clear();
            foreach (IUpdatableZone zone in uxpZoneCheckTree.SelectedZones ?? new List<IUpdatableZone>())
            {
                UpdatableEmergencyZone emergencyZone = zone as UpdatableEmergencyZone;
                if (emergencyZone != null)
                {
                    pageCode.EmergencyZones.Add(emergencyZone);
                }
            }
            OnAfterModified();
        }

        /// <summary>
        /// A new page code takes the next free page code number.
        /// </summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // The limit counts only page codes not marked deleted; at the limit New does nothing.
            if (pageCodes.FindAll(p => !p.IsDeleted).Count >= SystemLimits.MaxEmergencyPageCodes)
            {
                return;
            }
            ushort highest = 0;
            foreach (UpdatableEmergencyPageCode existing in pageCodes)
            {
                if (!existing.IsDeleted && existing.PageCode > highest)
                {
                    highest = existing.PageCode;
                }
            }
            UpdatableEmergencyPageCode pageCode = new UpdatableEmergencyPageCode(world);
            // The new code is one more than the highest live code: with 3 and 7 in use it is 8,
            // with none in use it is 1, and when 65535 is the highest it stays at 65535.
            pageCode.PageCode = (ushort)Math.Min(ushort.MaxValue, highest + 1);
            pageCode.Name = String.Format("{0} {1}", Resources.IdPageCode, pageCode.PageCode);
            // Find returns null when no category is the default, which leaves the new page code
            // without a category.
            pageCode.EmergencyPageCodeCategory = emergencyPageCodeCategories.Find(target => target.IsDefaultCategory);
            pageCodes.Add(pageCode);

            // Selecting the new item alone makes it the SelectedPageCode that the editors work on.
            uxpPageCodeList.SelectedItems.Clear();
            ListViewItem item = uxpPageCodeList.AddPageCodeToList(pageCode);
            item.Selected = true;
            OnAfterModified();
        }

        private void OnDeleteCode(object sender, EventArgs e)
        {
            // Also reached through the list's DeleteCode event, which does not pass through the
            // Delete button, so the mode is checked here as well.
            if (securityMode != SecurityModes.FullFunctionality)
            {
                return;
            }
            // Removes the first selected item on each pass until none remain; the page codes
            // themselves stay in pageCodes with IsDeleted set.
            while (uxpPageCodeList.SelectedItems.Count > 0)
            {
                ListViewItem item = uxpPageCodeList.SelectedItems[0];
                ((UpdatableEmergencyPageCode)item.Tag).IsDeleted = true;
                uxpPageCodeList.Items.Remove(item);
            }
            // With the selection gone, this clears the zone tree and disables the editors.
            ShowSelectedPageCode();
            OnAfterModified();
        }

        #endregion

        #region Component Designer generated code

        /// <summary>
        /// Appends the label and control as the next row, using RowCount as its index, and returns
        /// the control so a field can be assigned in one statement.
        /// </summary>
        private T AddRow<T>(string label, T control) where T : Control
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;
            editPanel.Controls.Add(caption, 0, editPanel.RowCount);
            editPanel.Controls.Add(control, 1, editPanel.RowCount);
            editPanel.RowCount++;
            return control;
        }

        /// <summary>
        /// Each check box row writes back through OnFieldChanged like the other editors.
        /// </summary>
        private CheckBox AddCheckRow(string label)
        {
            CheckBox checkBox = AddRow(label, new CheckBox());
            checkBox.AutoSize = true;
            checkBox.CheckedChanged += OnFieldChanged;
            return checkBox;
        }

        /// <summary>
        /// Spin ranges are page code 1 to 65535, priority 1 to 255, and custom length 1 to 86400
        /// seconds; page length entries are added in Enum.GetValues order, which is the order the
        /// index-plus-one mapping follows.
        /// </summary>
        private void InitializeComponent()
        {
            SplitContainer splitContainer = new SplitContainer();
            SplitContainer detailSplitContainer = new SplitContainer();
            ToolStrip toolStrip = new ToolStrip();
            this.uxpPageCodeList = new EmergencyPageCodeList();
            this.newButton = new ToolStripButton(Resources.IdNew);
            this.deleteButton = new ToolStripButton(Resources.IdDelete);
            this.editPanel = new TableLayoutPanel();
            this.uxpZoneCheckTree = new ZoneCheckTree();
            splitContainer.SuspendLayout();
            detailSplitContainer.SuspendLayout();
            this.SuspendLayout();

            this.newButton.Click += OnNewButtonClick;
            this.deleteButton.Click += OnDeleteCode;
            toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            toolStrip.Items.AddRange(new ToolStripItem[] { this.newButton, this.deleteButton });

            this.uxpPageCodeList.Dock = DockStyle.Fill;
            this.uxpPageCodeList.FullRowSelect = true;
            this.uxpPageCodeList.HideSelection = false;
            this.uxpPageCodeList.View = View.Details;
            this.uxpPageCodeList.PageCodeSelected += OnPageCodeSelected;
            this.uxpPageCodeList.DeleteCode += OnDeleteCode;

            this.editPanel.AutoScroll = true;
            this.editPanel.ColumnCount = 2;
            this.editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.editPanel.Dock = DockStyle.Fill;
            this.editPanel.RowCount = 0;
            this.pageCodeSpinEdit = AddRow(Resources.IdPageCode, new NumericUpDown());
            this.pageCodeSpinEdit.Minimum = 1;
            this.pageCodeSpinEdit.Maximum = ushort.MaxValue;
            this.pageCodeSpinEdit.ValueChanged += OnFieldChanged;
            this.nameTextBox = AddRow(Resources.IdName, new TextBox());
            this.nameTextBox.Dock = DockStyle.Fill;
            this.nameTextBox.TextChanged += OnFieldChanged;
            this.descriptionTextBox = AddRow(Resources.IdDescription, new TextBox());
            this.descriptionTextBox.Dock = DockStyle.Fill;
            this.descriptionTextBox.TextChanged += OnFieldChanged;
            this.categoryComboBox = AddRow(Resources.IdCategory, new ComboBox());
            this.categoryComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            this.categoryComboBox.DisplayMember = "Name";
            this.categoryComboBox.Dock = DockStyle.Fill;
            this.categoryComboBox.SelectedIndexChanged += OnFieldChanged;
            this.prioritySpinEdit = AddRow(Resources.IdPagingPriority, new NumericUpDown());
            this.prioritySpinEdit.Minimum = 1;
            this.prioritySpinEdit.Maximum = byte.MaxValue;
            this.prioritySpinEdit.ValueChanged += OnFieldChanged;
            this.playPreambleCheckBox = AddCheckRow(Resources.IdPlayPreamble);
            this.delayedReleaseCheckBox = AddCheckRow(Resources.IdDelayedRelease);
            this.storeAndForwardCheckBox = AddCheckRow(Resources.IdStoreAndForward);
            this.pageLengthTypeComboBox = AddRow(Resources.IdLivePageLength, new ComboBox());
            this.pageLengthTypeComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (LivePageLengthType lengthType in Enum.GetValues(typeof(LivePageLengthType)))
            {
                this.pageLengthTypeComboBox.Items.Add(lengthType);
            }
            this.pageLengthTypeComboBox.SelectedIndexChanged += OnFieldChanged;
            this.customPageLengthSpinEdit = AddRow(Resources.IdSeconds, new NumericUpDown());
            this.customPageLengthSpinEdit.Minimum = 1;
            this.customPageLengthSpinEdit.Maximum = 24 * 60 * 60;
            this.customPageLengthSpinEdit.ValueChanged += OnFieldChanged;
            this.signageEnabledCheckBox = AddCheckRow(Resources.IdSignage);
            this.signageTextBox = AddRow(Resources.IdSignageText, new TextBox());
            this.signageTextBox.Dock = DockStyle.Fill;
            this.signageTextBox.TextChanged += OnFieldChanged;

            this.uxpZoneCheckTree.DebugName = "Emergency page code zones";
            this.uxpZoneCheckTree.Dock = DockStyle.Fill;
            this.uxpZoneCheckTree.ZoneCheckChanged += OnZoneCheckChanged;

            detailSplitContainer.Dock = DockStyle.Fill;
            detailSplitContainer.Orientation = Orientation.Horizontal;
            detailSplitContainer.Panel1.Controls.Add(this.editPanel);
            detailSplitContainer.Panel2.Controls.Add(this.uxpZoneCheckTree);

            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(this.uxpPageCodeList);
            splitContainer.Panel1.Controls.Add(toolStrip);
            splitContainer.Panel2.Controls.Add(detailSplitContainer);
            splitContainer.Size = new Size(694, 422);
            splitContainer.SplitterDistance = 320;

            this.Controls.Add(splitContainer);
            this.Name = "EmergencyPageCodeCreationControl";
            this.Size = new Size(694, 422);
            detailSplitContainer.ResumeLayout(false);
            splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
