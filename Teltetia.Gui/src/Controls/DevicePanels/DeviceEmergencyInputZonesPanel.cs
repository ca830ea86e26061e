/*
 * Shows one editable row per emergency zone input of an LSI and writes the edits back on request.
 * SetControlDetail rebuilds the rows under a fixed header row and takes the zone and message
 * choices from World, so World must be set first or the combo boxes offer nothing. Each InputRow
 * ties an input to its four editors. Edits set Modified and raise AfterModified through
 * OnValueChanged unless IgnoreModified is set. SetEntityDetail copies the editors into the inputs,
 * and ValidateConfiguration can be called before it to reject a message that two zones share.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Edits the emergency zone inputs of an LSI: for each physical input its name and description,
    /// the emergency zone it raises and the emergency message played there. The edits are kept in
    /// the controls until SetEntityDetail writes them to the LSI.
    /// </summary>
    public class DeviceEmergencyInputZonesPanel : UserControl
    {
        /// <summary>
        /// Ties one input of the LSI to its editors; SetEntityDetail writes the editor values back
        /// through Input.
        /// </summary>
        private class InputRow
        {
            public DeviceEmergencyZoneInput Input;
            public TextBox NameTextBox;
            public TextBox DescriptionTextBox;
            public ComboBox ZoneComboBox;
            public ComboBox MessageComboBox;
        }

        /// <summary>
        /// Kept in the order of the LSI's EmergencyZoneInputs at the time SetControlDetail built
        /// them; ReleaseEventHandlers, SetEntityDetail and ValidateConfiguration all walk this
        /// list.
        /// </summary>
        private readonly List<InputRow> rows = new List<InputRow>();
        private World world;
        private LSI lsi;
        private bool ignoreModified;
        private bool modified;

        private TableLayoutPanel layoutPanel;

        public event EventHandler AfterModified;

        public DeviceEmergencyInputZonesPanel()
        {
            InitializeComponent();
        }

        #region Properties

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return world; }
            set { world = value; }
        }

        /// <summary>
        /// While set, edits do not raise AfterModified.
        /// </summary>
        public bool IgnoreModified
        {
            get { return ignoreModified; }
            set { ignoreModified = value; }
        }

        /// <summary>
        /// Set by any edit since the last SetControlDetail or SetEntityDetail.
        /// </summary>
        public bool Modified
        {
            get { return modified; }
            set { modified = value; }
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// One row per emergency zone input of the LSI, the choices taken from World.
        /// </summary>
        public void SetControlDetail(LSI lsi)
        {
            this.lsi = lsi;
            // The previous flag is restored afterwards rather than cleared, so a caller that had
            // set IgnoreModified still has it set after the rows are rebuilt.
            bool previousIgnoreModified = ignoreModified;
            ignoreModified = true;

            // Old rows go first, with their handlers detached, so SetEntityDetail never writes a
            // stale input back.
            ClearRows();
            layoutPanel.SuspendLayout();
            for (int index = 0; index < lsi.EmergencyZoneInputs.Count; index++)
            {
                AddRow(index, lsi.EmergencyZoneInputs[index]);
            }
            layoutPanel.ResumeLayout(true);

            // A fresh load counts as unmodified.
            modified = false;
            ignoreModified = previousIgnoreModified;
        }

        public void SetEntityDetail()
        {
            foreach (InputRow row in rows)
            {
                row.Input.Name = row.NameTextBox.Text;
                row.Input.Description = row.DescriptionTextBox.Text;
                // The None entry is a string, so the as cast yields null and clears the zone.
                row.Input.EmergencyZone = row.ZoneComboBox.SelectedItem as EmergencyZone;
                // The message list has no None entry, so the cast yields null only when nothing is
                // selected, which happens when World offered no messages.
                row.Input.EmergencyMessage = row.MessageComboBox.SelectedItem as EmergencyMessage;
            }
            modified = false;
        }

        /// <summary>
        /// An emergency message may be played by the inputs of one emergency zone only; the user is
        /// warned and false returned when inputs of two zones share a message.
        /// </summary>
        public bool ValidateConfiguration()
        {
            Dictionary<EmergencyMessage, EmergencyZone> zoneOfMessage = new Dictionary<EmergencyMessage, EmergencyZone>();
            foreach (InputRow row in rows)
            {
                EmergencyZone zone = row.ZoneComboBox.SelectedItem as EmergencyZone;
                EmergencyMessage message = row.MessageComboBox.SelectedItem as EmergencyMessage;
                // Rows without a zone or a message, or with a mute message, are skipped, so any
                // number of zones may share a mute message.
                if (zone == null || message == null || message.IsMuteMessage)
                {
                    continue;
                }

                EmergencyZone assignedZone;
                // Example: row 1 has zone Z1 and message M, and row 2 has zone Z2 and message M.
                // Row 2 finds M already mapped to Z1, and because Z1 != Z2 the warning is shown.
                // The same message used twice in one zone passes.
                if (zoneOfMessage.TryGetValue(message, out assignedZone))
                {
                    if (assignedZone != zone)
                    {
                        MessageService.ShowWarning(Resources.IdErrPhysicalInputEmergencyMessageAssignment);
                        return false;
                    }
                }
                else
                {
                    zoneOfMessage.Add(message, zone);
                }
            }
            return true;
        }

        public void ReleaseEventHandlers()
        {
            foreach (InputRow row in rows)
            {
                row.NameTextBox.TextChanged -= OnValueChanged;
                row.DescriptionTextBox.TextChanged -= OnValueChanged;
                row.ZoneComboBox.SelectedIndexChanged -= OnValueChanged;
                row.MessageComboBox.SelectedIndexChanged -= OnValueChanged;
            }
        }

        #endregion

        #region Implementation

        private void ClearRows()
        {
            // Handlers are detached before the rows are dropped, so the old editors no longer
            // raise AfterModified.
            ReleaseEventHandlers();
            rows.Clear();
            // Row 0 holds the headers and is kept.
            while (layoutPanel.RowCount > 1)
            {
                layoutPanel.RowCount--;
            }
            // Walks backwards because disposing a child removes it from Controls, which shifts the
            // indices after it; controls in row 0 are kept.
            for (int i = layoutPanel.Controls.Count - 1; i >= 0; i--)
            {
                if (layoutPanel.GetRow(layoutPanel.Controls[i]) > 0)
                {
                    layoutPanel.Controls[i].Dispose();
                }
            }
        }

        private void AddRow(int index, DeviceEmergencyZoneInput input)
        {
            InputRow row = new InputRow();
            row.Input = input;

            Label channelLabel = new Label();
            channelLabel.AutoSize = true;
            channelLabel.Anchor = AnchorStyles.Left;
            // Inputs are numbered from 1 in the first column.
            channelLabel.Text = (index + 1).ToString();

            row.NameTextBox = new TextBox();
            row.NameTextBox.Width = 160;
            row.NameTextBox.Text = input.Name ?? String.Empty;

            row.DescriptionTextBox = new TextBox();
            row.DescriptionTextBox.Width = 200;
            row.DescriptionTextBox.Text = input.Description ?? String.Empty;

            row.ZoneComboBox = new ComboBox();
            row.ZoneComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            row.ZoneComboBox.Width = 180;
            row.ZoneComboBox.Items.Add(Resources.IdNone);
            if (world != null)
            {
                foreach (EmergencyZone zone in world.EmergencyZones)
                {
                    row.ZoneComboBox.Items.Add(zone);
                }
            }
            // A stored zone is selected only if World lists it. Otherwise None is shown, and
            // SetEntityDetail then writes null.
            row.ZoneComboBox.SelectedItem = (input.EmergencyZone != null && row.ZoneComboBox.Items.Contains(input.EmergencyZone)) ? (object)input.EmergencyZone : Resources.IdNone;

            row.MessageComboBox = new ComboBox();
            row.MessageComboBox.DropDownStyle = ComboBoxStyle.DropDownList;
            row.MessageComboBox.Width = 180;
            if (world != null)
            {
                foreach (EmergencyMessage message in world.EmergencyMessages)
                {
                    row.MessageComboBox.Items.Add(message);
                }
            }
            // If World's messages do not include the stored message, the first message is selected
            // instead, so saving replaces it. With no messages, nothing is selected.
            if (input.EmergencyMessage != null && row.MessageComboBox.Items.Contains(input.EmergencyMessage))
            {
                row.MessageComboBox.SelectedItem = input.EmergencyMessage;
            }
            else if (row.MessageComboBox.Items.Count > 0)
            {
                row.MessageComboBox.SelectedIndex = 0;
            }

            // Handlers are attached only after the initial values are set, so filling the row does
            // not mark the panel modified.
            row.NameTextBox.TextChanged += OnValueChanged;
            row.DescriptionTextBox.TextChanged += OnValueChanged;
            row.ZoneComboBox.SelectedIndexChanged += OnValueChanged;
            row.MessageComboBox.SelectedIndexChanged += OnValueChanged;

            // RowCount before the increment is the index of the new row: with only the header
            // present, the first input lands in row 1.
            int rowIndex = layoutPanel.RowCount;
            layoutPanel.RowCount++;
            layoutPanel.Controls.Add(channelLabel, 0, rowIndex);
            layoutPanel.Controls.Add(row.NameTextBox, 1, rowIndex);
            layoutPanel.Controls.Add(row.DescriptionTextBox, 2, rowIndex);
            layoutPanel.Controls.Add(row.ZoneComboBox, 3, rowIndex);
            layoutPanel.Controls.Add(row.MessageComboBox, 4, rowIndex);
            rows.Add(row);
        }

        private void OnValueChanged(object sender, EventArgs e)
        {
            // The controls still change while this is set; only the flag and the event are
            // suppressed.
            if (ignoreModified)
            {
                return;
            }
            modified = true;
            if (AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Bold caption for the header row that InitializeComponent builds.
        /// </summary>
        private static Label CreateHeader(string text)
        {
            Label header = new Label();
            header.AutoSize = true;
            header.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
            header.Text = text;
            return header;
        }

        /// <summary>
        /// Builds five auto-sized columns with the captions in row 0 and RowCount 1, the state that
        /// ClearRows returns to.
        /// </summary>
        private void InitializeComponent()
        {
            this.layoutPanel = new TableLayoutPanel();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();
            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.ColumnCount = 5;
            for (int i = 0; i < 5; i++)
            {
                this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            }
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.Name = "layoutPanel";
            this.layoutPanel.Padding = new Padding(4);
            this.layoutPanel.RowCount = 1;
            this.layoutPanel.Controls.Add(CreateHeader(Resources.IdInput), 0, 0);
            this.layoutPanel.Controls.Add(CreateHeader(Resources.IdName), 1, 0);
            this.layoutPanel.Controls.Add(CreateHeader(Resources.IdDescription), 2, 0);
            this.layoutPanel.Controls.Add(CreateHeader(Resources.IdEmergencyZone), 3, 0);
            this.layoutPanel.Controls.Add(CreateHeader(Resources.IdEmergencyMessage), 4, 0);
            this.Controls.Add(this.layoutPanel);
            this.Name = "DeviceEmergencyInputZonesPanel";
            this.Size = new Size(800, 300);
            this.layoutPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
