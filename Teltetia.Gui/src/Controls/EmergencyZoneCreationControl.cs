/*
 * Edits a world's emergency zones on copies. SetControlDetail wraps each category and zone of the
 * world in an updatable object, fills the category box and hands the zone list to the list view on
 * the left. Selecting one zone fills the editor on the right with change handling masked. After
 * that, each edit writes every field back to that zone, refreshes its row and reports the change
 * to the world dialog and through AfterModified. New, paste, cut, delete and category deletion
 * change the same lists, flagging deleted items rather than removing them, and the security mode
 * decides which of these are allowed.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Commands;
using Teltetia.Gui.Dialogs;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The emergency zones page of the world dialog: the world's emergency zones, listed on the
    /// left and edited on the right. The zones and their categories are kept as updatable copies
    /// that the dialog executes when it applies; new, changed and deleted zones are reported to the
    /// dialog so its other pages follow.
    /// </summary>
    public class EmergencyZoneCreationControl : UserControl
    {
        /// <summary>
        /// Full functionality edits everything; limited emergency functionality edits the zones
        /// but neither adds nor deletes them; read only edits nothing.
        /// </summary>
        public enum SecurityModes { FullFunctionality, LimitedEmergencyFunctionality, ReadOnly }

        /// <summary>
        /// Null until SetControlDetail runs; the New button stays disabled while it is null.
        /// </summary>
        private World world;
        /// <summary>
        /// Told of each added, updated and deleted zone when set; every call to it is skipped while
        /// it is null.
        /// </summary>
        private WorldPropertyDialog worldDialog;
        /// <summary>
        /// Deleted zones stay in this list with IsDeleted set; they are not removed from it.
        /// </summary>
        private List<UpdatableEmergencyZone> zones = new List<UpdatableEmergencyZone>();
        /// <summary>
        /// Kept the same way as the zones; GetCategory appends categories typed into the editor.
        /// </summary>
        private List<UpdatableEmergencyZoneCategory> zoneCategories = new List<UpdatableEmergencyZoneCategory>();
        private SecurityModes securityMode = SecurityModes.FullFunctionality;
        /// <summary>
        /// Set while ShowSelectedZone writes into the editor, so that the change events this raises
        /// are not taken as user edits.
        /// </summary>
        private bool maskProgramChanges;

        private EmergencyZoneList uxpZoneList;
        private ToolStrip toolStrip;
        private ToolStripButton newButton;
        private ToolStripButton deleteButton;
        private TableLayoutPanel editPanel;
        private NumericUpDown idSpinEdit;
        private TextBox nameTextBox;
        private TextBox descriptionTextBox;
        private ComboBox categoryComboBox;
        private NumericUpDown phasedEvacDelaySpinEdit;
        private ComboBox defaultStateComboBox;

        public event EventHandler AfterModified;

        public EmergencyZoneCreationControl()
        {
            InitializeComponent();
            UpdateControlState();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyZone> Zones
        {
            // Returns the current list. SetControlDetail replaces it with a new one, so a
            // reference taken earlier goes stale.
            get { return zones; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public List<UpdatableEmergencyZoneCategory> ZoneCategories
        {
            get { return zoneCategories; }
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public SecurityModes SecurityMode
        {
            get { return securityMode; }
            set
            {
                securityMode = value;
                // Limited and read only modes both restrict the list view.
                uxpZoneList.Restricted = value != SecurityModes.FullFunctionality;
                UpdateControlState();
            }
        }

        /// <summary>
        /// The highest id of the zones not deleted, 0 when there is none.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public byte HighestZoneId
        {
            get
            {
                byte highest = 0;
                foreach (UpdatableEmergencyZone zone in zones)
                {
                    // Deleted zones are skipped: with zones 2 and 9, where 9 is deleted, the
                    // result is 2 and id 3 is the next one handed out.
                    if (!zone.IsDeleted && zone.Id > highest)
                    {
                        highest = zone.Id;
                    }
                }
                return highest;
            }
        }

        private UpdatableEmergencyZone SelectedZone
        {
            get
            {
                // Null when no zone or more than one zone is selected, so the editor only ever
                // works on a single selection.
                return (uxpZoneList.SelectedItems.Count == 1) ? uxpZoneList.SelectedItems[0].Tag as UpdatableEmergencyZone : null;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Loads the world's emergency zone categories and then its zones; the zones look their
        /// category up among the categories loaded here.
        /// </summary>
        public void SetControlDetail(World world, WorldPropertyDialog worldDialog)
        {
            this.world = world;
            this.worldDialog = worldDialog;

            // Fresh lists drop any copies made by an earlier call.
            zoneCategories = new List<UpdatableEmergencyZoneCategory>();
            foreach (Category category in world.EmergencyZoneCategories)
            {
                zoneCategories.Add(new UpdatableEmergencyZoneCategory(category, false));
            }

            zones = new List<UpdatableEmergencyZone>();
            foreach (EmergencyZone zone in world.EmergencyZones)
            {
                zones.Add(new UpdatableEmergencyZone(zone, false));
            }

            // Categories go into the combo box before the list fills, so that ShowSelectedZone can
            // select the zone's category in it.
            LoadCategories();
            uxpZoneList.Zones = zones;
            ShowSelectedZone();
        }

        public void ReleaseEventHandlers()
        {
            uxpZoneList.ZoneSelected -= OnZoneSelected;
            uxpZoneList.DeleteZone -= OnDeleteZone;
        }

        #endregion

        #region Implementation

        private void LoadCategories()
        {
            categoryComboBox.Items.Clear();
            foreach (UpdatableEmergencyZoneCategory category in zoneCategories)
            {
                // Deleted categories stay in zoneCategories but are not offered in the box.
                if (!category.IsDeleted)
                {
                    categoryComboBox.Items.Add(category);
                }
            }
        }

        private void UpdateControlState()
        {
            // Editing needs exactly one selected zone, New needs a loaded world, and Delete
            // accepts several selected zones.
            bool canEdit = securityMode != SecurityModes.ReadOnly && SelectedZone != null;
            newButton.Enabled = securityMode == SecurityModes.FullFunctionality && world != null;
            deleteButton.Enabled = securityMode == SecurityModes.FullFunctionality && uxpZoneList.SelectedItems.Count > 0;
            editPanel.Enabled = canEdit;
        }

        private void ShowSelectedZone()
        {
            // Every field write below raises its change event; the mask makes OnFieldChanged
            // ignore them.
            maskProgramChanges = true;
            UpdatableEmergencyZone zone = SelectedZone;
            if (zone != null)
            {
                // Clamped into the spin box's range of 1 to 255, because setting Value outside
                // that range throws; a zone with id 0 shows as 1.
                idSpinEdit.Value = Math.Max(idSpinEdit.Minimum, Math.Min(idSpinEdit.Maximum, zone.Id));
                nameTextBox.Text = zone.Name ?? String.Empty;
                descriptionTextBox.Text = zone.Description ?? String.Empty;
                categoryComboBox.SelectedItem = zone.EmergencyZoneCategory;
                // A null or deleted category matches no item, so the text is cleared and no stale
                // name stays visible.
                if (categoryComboBox.SelectedItem == null)
                {
                    categoryComboBox.Text = String.Empty;
                }
                phasedEvacDelaySpinEdit.Value = Math.Min(phasedEvacDelaySpinEdit.Maximum, zone.PhasedEvacDelay);
                defaultStateComboBox.SelectedItem = zone.DefaultEmergencyState;
            }
            else
            {
                // With no single selection, only the text fields are cleared; the spin boxes and
                // state box keep their old values behind the disabled panel.
                nameTextBox.Text = String.Empty;
                descriptionTextBox.Text = String.Empty;
                categoryComboBox.Text = String.Empty;
            }
            maskProgramChanges = false;
            UpdateControlState();
        }

        /// <summary>
        /// A category name not in the list creates a new category.
        /// </summary>
        private UpdatableEmergencyZoneCategory GetCategory(string name)
        {
            // An empty name means no category.
            if (String.IsNullOrEmpty(name))
            {
                return null;
            }
            foreach (UpdatableEmergencyZoneCategory category in zoneCategories)
            {
                // Names must match exactly, case included, and deleted categories are ignored, so
                // typing the name of a deleted category makes a new one.
                if (!category.IsDeleted && category.Name == name)
                {
                    return category;
                }
            }
            // Added to the list and to the combo box at once, so that later lookups and selections
            // find it.
            UpdatableEmergencyZoneCategory newCategory = new UpdatableEmergencyZoneCategory(world, name);
            zoneCategories.Add(newCategory);
            categoryComboBox.Items.Add(newCategory);
            return newCategory;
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
            if (uxpZoneList.SelectedItems.Count == 1)
            {
                ListViewItem item = uxpZoneList.SelectedItems[0];
                UpdatableEmergencyZone zone = (UpdatableEmergencyZone)item.Tag;
                item.Text = zone.Id.ToString();
                item.SubItems[1].Text = zone.Name;
                // Column 0 is the id, 1 the name and 2 the category; a zone without a category
                // shows the no-category text.
                item.SubItems[2].Text = (zone.EmergencyZoneCategory != null) ? zone.EmergencyZoneCategory.Name : Resources.IdNoCategory;
            }
        }

        #endregion

        #region Event Handlers

        private void OnZoneSelected(object sender, EventArgs e)
        {
            ShowSelectedZone();
        }

        private void OnFieldChanged(object sender, EventArgs e)
        {
            UpdatableEmergencyZone zone = SelectedZone;
            // Ignored while ShowSelectedZone fills the editor, and when there is no single
            // selected zone.
            if (maskProgramChanges || zone == null)
            {
                return;
            }

            // Every field is written back on any single change, not just the one whose event
            // fired.
            zone.Id = (byte)idSpinEdit.Value;
            zone.Name = nameTextBox.Text;
            zone.Description = descriptionTextBox.Text;
            // A picked item is used as it is. Otherwise the trimmed typed text is looked up:
            // typing "Floor 2", which no category has, adds a category "Floor 2", and empty text
            // leaves the zone without a category.
            zone.EmergencyZoneCategory = (categoryComboBox.SelectedItem as UpdatableEmergencyZoneCategory) ?? GetCategory(categoryComboBox.Text.Trim());
            zone.PhasedEvacDelay = (ushort)phasedEvacDelaySpinEdit.Value;
            // With nothing picked, the zone keeps its current state.
            if (defaultStateComboBox.SelectedItem != null)
            {
                zone.DefaultEmergencyState = (EmergencyZoneStates)defaultStateComboBox.SelectedItem;
            }

            RefreshSelectedItem();
            if (worldDialog != null)
            {
                worldDialog.RaiseEmergencyZoneUpdatedEvent(zone);
            }
            OnAfterModified();
        }

        /// <summary>
        /// A new zone takes the next free id.
        /// </summary>
        private void OnNewButtonClick(object sender, EventArgs e)
        {
            // Ids are bytes, so at 255 no zone is added; 255 + 1 would wrap to 0.
            if (HighestZoneId >= byte.MaxValue)
            {
                return;
            }
            UpdatableEmergencyZone zone = new UpdatableEmergencyZone();
            zone.World = world;
            // One above the highest live id, with gaps left unfilled: with zones 1, 3 and 7 the
            // new zone gets 8.
            zone.Id = (byte)(HighestZoneId + 1);
            zone.Name = String.Format("{0} {1}", Resources.IdEmergencyZone, zone.Id);
            // Takes the category picked in the editor, else the default category, else null when
            // no default exists.
            zone.EmergencyZoneCategory = (categoryComboBox.SelectedItem as UpdatableEmergencyZoneCategory) ?? zoneCategories.Find(c => c.IsDefaultCategory);
            zones.Add(zone);

            uxpZoneList.SelectedItems.Clear();
            uxpZoneList.AddZoneToList(zone);
            if (worldDialog != null)
            {
                worldDialog.RaiseEmergencyZoneAddedEvent(zone);
            }
            OnAfterModified();
        }

        private void OnDeleteZone(object sender, EventArgs e)
        {
            // The list view's delete command reaches here as well, so the mode is checked again
            // besides the disabled button.
            if (securityMode != SecurityModes.FullFunctionality)
            {
                return;
            }
            // Removing an item from the list also drops it from the selection, so the loop always
            // takes item 0 and ends when none are left.
            while (uxpZoneList.SelectedItems.Count > 0)
            {
                ListViewItem item = uxpZoneList.SelectedItems[0];
                UpdatableEmergencyZone zone = (UpdatableEmergencyZone)item.Tag;
                // Only flagged; the zone stays in zones.
                zone.IsDeleted = true;
                uxpZoneList.Items.Remove(item);
                if (worldDialog != null)
                {
                    worldDialog.RaiseEmergencyZoneDeletedEvent(zone);
                }
            }
            // The selection is now empty, so this clears the editor and disables editing.
            ShowSelectedZone();
            OnAfterModified();
        }

        private void OnCopyZone(object sender, EventArgs e)
        {
            List<UpdatableEmergencyZone> copies = new List<UpdatableEmergencyZone>();
            foreach (ListViewItem item in uxpZoneList.SelectedItems)
            {
                copies.Add(((UpdatableEmergencyZone)item.Tag).CreateCopy(world));
            }
            ClipboardService.SetData(copies);
        }

        private void OnCutZone(object sender, EventArgs e)
        {
            // Copy runs first, so the zones reach the clipboard before they are flagged deleted.
            // Outside full functionality the delete does nothing and a cut acts as a copy.
            OnCopyZone(sender, e);
            OnDeleteZone(sender, e);
        }

        /// <summary>
        /// A pasted zone takes the next free id, this world, and this world's category of the same
        /// name, as a new zone does.
        /// </summary>
        private void OnPasteZone(object sender, EventArgs e)
        {
            // The cast throws if the event args are of any other type.
            foreach (UpdatableEmergencyZone copied in ((EmergencyZoneListEditEventArgs)e).Zones)
            {
                // Checked for each zone. Pasting stops at the first zone that would need an id
                // above 255, and the zones before it stay pasted.
                if (securityMode != SecurityModes.FullFunctionality || HighestZoneId >= byte.MaxValue)
                {
                    break;
                }
                UpdatableEmergencyZone zone = copied.CreateCopy(world);
                zone.World = world;
                zone.Id = (byte)(HighestZoneId + 1);
                // The copied category's name is looked up in this world and created there when
                // missing. A copy without a category gets the default category.
                zone.EmergencyZoneCategory = GetCategory(copied.EmergencyZoneCategory != null ? copied.EmergencyZoneCategory.Name : null) ?? zoneCategories.Find(c => c.IsDefaultCategory);
                zones.Add(zone);
                uxpZoneList.AddZoneToList(zone);
                if (worldDialog != null)
                {
                    worldDialog.RaiseEmergencyZoneAddedEvent(zone);
                }
            }
            // Raised even when the loop added nothing.
            OnAfterModified();
        }

        /// <summary>
        /// The selected zone's category goes; its zones take the default category.
        /// </summary>
        private void OnDeleteCategory(object sender, EventArgs e)
        {
            UpdatableEmergencyZoneCategory category = (SelectedZone != null) ? SelectedZone.EmergencyZoneCategory : null;
            // Nothing is deleted when there is no category or it is the default one.
            if (category == null || category.IsDefaultCategory)
            {
                return;
            }
            foreach (UpdatableEmergencyZone zone in zones)
            {
                if (zone.EmergencyZoneCategory == category)
                {
                    // When no default category exists, these zones end up with no category.
                    zone.EmergencyZoneCategory = zoneCategories.Find(c => c.IsDefaultCategory);
                }
            }
            // Flagged rather than removed, as with zones.
            category.IsDeleted = true;
            LoadCategories();
            uxpZoneList.Zones = zones;
            ShowSelectedZone();
            OnAfterModified();
        }

        #endregion

        #region Component Designer generated code

        private T AddRow<T>(string label, T control) where T : Control
        {
            Label caption = new Label();
            caption.AutoSize = true;
            caption.Anchor = AnchorStyles.Left;
            caption.Text = label;
            // The label goes to column 0 and the control to column 1 of the next empty row;
            // RowCount then grows by one, so rows appear in call order.
            editPanel.Controls.Add(caption, 0, editPanel.RowCount);
            editPanel.Controls.Add(control, 1, editPanel.RowCount);
            editPanel.RowCount++;
            return control;
        }

        /// <summary>
        /// Each editor field feeds OnFieldChanged, and the category box also does so on Leave, so
        /// typed text becomes a category when focus moves away. The id box runs from 1 to 255 and
        /// the delay box from 0 to 65535, the ranges of byte and ushort, so the casts in
        /// OnFieldChanged cannot overflow.
        /// </summary>
        private void InitializeComponent()
        {
            SplitContainer splitContainer = new SplitContainer();
            this.uxpZoneList = new EmergencyZoneList();
            this.toolStrip = new ToolStrip();
            this.newButton = new ToolStripButton(Resources.IdNew);
            this.deleteButton = new ToolStripButton(Resources.IdDelete);
            this.editPanel = new TableLayoutPanel();
            splitContainer.SuspendLayout();
            this.SuspendLayout();

            this.newButton.Click += OnNewButtonClick;
            this.deleteButton.Click += OnDeleteZone;
            this.toolStrip.GripStyle = ToolStripGripStyle.Hidden;
            this.toolStrip.Items.AddRange(new ToolStripItem[] { this.newButton, this.deleteButton });

            this.uxpZoneList.Dock = DockStyle.Fill;
            this.uxpZoneList.FullRowSelect = true;
            this.uxpZoneList.HideSelection = false;
            this.uxpZoneList.View = View.Details;
            this.uxpZoneList.ZoneSelected += OnZoneSelected;
            this.uxpZoneList.DeleteZone += OnDeleteZone;
            this.uxpZoneList.CutZone += OnCutZone;
            this.uxpZoneList.CopyZone += OnCopyZone;
            this.uxpZoneList.PasteZone += OnPasteZone;
            this.uxpZoneList.DeleteCategory += OnDeleteCategory;

            this.editPanel.ColumnCount = 2;
            this.editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.editPanel.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.editPanel.Dock = DockStyle.Fill;
            this.editPanel.RowCount = 0;
            this.idSpinEdit = AddRow(Resources.IdId, new NumericUpDown());
            this.idSpinEdit.Minimum = 1;
            this.idSpinEdit.Maximum = byte.MaxValue;
            this.idSpinEdit.ValueChanged += OnFieldChanged;
            this.nameTextBox = AddRow(Resources.IdName, new TextBox());
            this.nameTextBox.Dock = DockStyle.Fill;
            this.nameTextBox.TextChanged += OnFieldChanged;
            this.descriptionTextBox = AddRow(Resources.IdDescription, new TextBox());
            this.descriptionTextBox.Dock = DockStyle.Fill;
            this.descriptionTextBox.TextChanged += OnFieldChanged;
            this.categoryComboBox = AddRow(Resources.IdCategory, new ComboBox());
            this.categoryComboBox.Dock = DockStyle.Fill;
            this.categoryComboBox.DisplayMember = "Name";
            this.categoryComboBox.SelectedIndexChanged += OnFieldChanged;
            this.categoryComboBox.Leave += OnFieldChanged;
            this.phasedEvacDelaySpinEdit = AddRow(Resources.IdPhasedEvacDelay, new NumericUpDown());
            this.phasedEvacDelaySpinEdit.Maximum = ushort.MaxValue;
            this.phasedEvacDelaySpinEdit.ValueChanged += OnFieldChanged;
            this.defaultStateComboBox = AddRow(Resources.IdDefaultEmergencyState, new ComboBox());
            this.defaultStateComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            foreach (EmergencyZoneStates state in Enum.GetValues(typeof(EmergencyZoneStates)))
            {
                this.defaultStateComboBox.Items.Add(state);
            }
            this.defaultStateComboBox.SelectedIndexChanged += OnFieldChanged;

            splitContainer.Dock = DockStyle.Fill;
            splitContainer.Panel1.Controls.Add(this.uxpZoneList);
            splitContainer.Panel1.Controls.Add(this.toolStrip);
            splitContainer.Panel2.Controls.Add(this.editPanel);
            splitContainer.Size = new Size(694, 422);
            splitContainer.SplitterDistance = 360;

            this.Controls.Add(splitContainer);
            this.Name = "EmergencyZoneCreationControl";
            this.Size = new Size(694, 422);
            splitContainer.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
