/*
 * Lets the user assign one world entry, or none, to each of up to ten preset buttons.
 * DevicePresetButtonPanel holds ten combo boxes, and each of the two subclasses supplies the entry
 * list, the title and one typed property per button. Setting World refills every combo box from
 * GetEntries and keeps any selection that is still listed. SetButton selects an entry and adds it
 * if it is missing, so values set before World are kept when World lists them. Both paths run with
 * ignoreEvents set, so AfterModified reports only selections made in the combo boxes.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.DevicePanels
{
    /// <summary>
    /// Assigns an entry of the world to each preset button of a paging station: buttons 1 to 4,
    /// or 1 to 9 and 0. Shared by the page code and emergency page code panels.
    /// </summary>
    public abstract class DevicePresetButtonPanel : UserControl
    {
        /// <summary>
        /// Ten buttons, 1 to 9 and 0; button 0 sits at index 9 of the arrays below.
        /// </summary>
        protected const int ButtonCount = 10;

        private readonly ComboBox[] buttonComboBoxes = new ComboBox[ButtonCount];
        private readonly Label[] buttonLabels = new Label[ButtonCount];
        private GroupBox groupBox;
        private TableLayoutPanel layoutPanel;
        private World world;
        /// <summary>
        /// Starts at ten, matching the TenButton default of both subclasses.
        /// </summary>
        private int visibleButtonCount = ButtonCount;
        /// <summary>
        /// Set while the panel itself changes selections, so OnSelectedIndexChanged stays silent.
        /// </summary>
        private bool ignoreEvents;

        public event EventHandler AfterModified;

        protected DevicePresetButtonPanel(string title)
        {
            InitializeComponent(title);
        }

        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public World World
        {
            get { return world; }
            set
            {
                world = value;
                ignoreEvents = true;
                foreach (ComboBox comboBox in buttonComboBoxes)
                {
                    // Read before Items.Clear, which drops the selection.
                    object selected = comboBox.SelectedItem;
                    comboBox.Items.Clear();
                    comboBox.Items.Add(Resources.IdNone);
                    if (world != null)
                    {
                        foreach (object entry in GetEntries(world))
                        {
                            comboBox.Items.Add(entry);
                        }
                    }
                    // Example: if the world no longer lists the selected entry, or the world is
                    // null, the box falls back to None. An entry that SetButton added but the
                    // world does not list is dropped here.
                    comboBox.SelectedItem = (selected != null && comboBox.Items.Contains(selected)) ? selected : Resources.IdNone;
                }
                ignoreEvents = false;
            }
        }

        public bool ShowGroupBox
        {
            // Reports true only while the caption is non-empty, so an empty Title reads as false
            // even after this is set to true.
            get { return groupBox.Text.Length > 0; }
            set
            {
                // Hiding clears the caption and flattens the frame; showing restores Title.
                groupBox.Text = value ? Title : String.Empty;
                groupBox.FlatStyle = value ? FlatStyle.Standard : FlatStyle.Flat;
            }
        }

        public void ReleaseEventHandlers()
        {
            foreach (ComboBox comboBox in buttonComboBoxes)
            {
                comboBox.SelectedIndexChanged -= OnSelectedIndexChanged;
            }
        }

        /// <summary>
        /// Called once per combo box on each assignment of a non-null World, so ten times per
        /// assignment.
        /// </summary>
        protected abstract IEnumerable GetEntries(World world);

        protected abstract string Title { get; }

        /// <summary>
        /// Shows the first buttonCount buttons; the others keep their values but are hidden.
        /// </summary>
        protected void SetVisibleButtonCount(int buttonCount)
        {
            // Example: 4 shows buttons 1 to 4 (indices 0 to 3) and hides the rest, whose
            // selections can still be read through GetButton.
            visibleButtonCount = buttonCount;
            for (int i = 0; i < ButtonCount; i++)
            {
                buttonLabels[i].Visible = i < visibleButtonCount;
                buttonComboBoxes[i].Visible = i < visibleButtonCount;
            }
        }

        /// <summary>
        /// Button n (1 to 9) is entry n - 1 and button 0 the tenth entry.
        /// </summary>
        protected object GetButton(int button)
        {
            object selected = buttonComboBoxes[ToIndex(button)].SelectedItem;
            // The None entry is a string, so any string selection maps to null.
            return (selected is string) ? null : selected;
        }

        protected void SetButton(int button, object entry)
        {
            ComboBox comboBox = buttonComboBoxes[ToIndex(button)];
            ignoreEvents = true;
            // A missing entry is added so it can be shown even when the world does not list it or
            // World is not yet set.
            if (entry != null && !comboBox.Items.Contains(entry))
            {
                comboBox.Items.Add(entry);
            }
            // Null selects None.
            comboBox.SelectedItem = entry ?? Resources.IdNone;
            ignoreEvents = false;
        }

        private static int ToIndex(int button)
        {
            // Maps 0 to 9 and n to n - 1, so 1 gives 0 and 9 gives 8.
            return (button == 0) ? ButtonCount - 1 : button - 1;
        }

        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (!ignoreEvents && AfterModified != null)
            {
                AfterModified(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Lays out ten rows of a label and a combo box. The label text is (i + 1) % 10, so the
        /// last row reads 0. Each box starts on None, selected before the handler is attached, so
        /// no event fires.
        /// </summary>
        private void InitializeComponent(string title)
        {
            this.groupBox = new GroupBox();
            this.layoutPanel = new TableLayoutPanel();
            this.groupBox.SuspendLayout();
            this.layoutPanel.SuspendLayout();
            this.SuspendLayout();

            this.layoutPanel.AutoScroll = true;
            this.layoutPanel.ColumnCount = 2;
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.ColumnStyles.Add(new ColumnStyle(SizeType.AutoSize));
            this.layoutPanel.Dock = DockStyle.Fill;
            this.layoutPanel.RowCount = ButtonCount;
            for (int i = 0; i < ButtonCount; i++)
            {
                Label label = new Label();
                label.AutoSize = true;
                label.Anchor = AnchorStyles.Left;
                label.Text = ((i + 1) % ButtonCount).ToString();
                buttonLabels[i] = label;

                ComboBox comboBox = new ComboBox();
                comboBox.DropDownStyle = ComboBoxStyle.DropDownList;
                comboBox.Width = 300;
                comboBox.Items.Add(Resources.IdNone);
                comboBox.SelectedIndex = 0;
                comboBox.SelectedIndexChanged += OnSelectedIndexChanged;
                buttonComboBoxes[i] = comboBox;

                this.layoutPanel.Controls.Add(label, 0, i);
                this.layoutPanel.Controls.Add(comboBox, 1, i);
            }

            this.groupBox.Controls.Add(this.layoutPanel);
            this.groupBox.Dock = DockStyle.Fill;
            this.groupBox.Text = title;
            this.Controls.Add(this.groupBox);
            this.Size = new Size(671, 412);
            this.layoutPanel.ResumeLayout(false);
            this.groupBox.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }

    /// <summary>
    /// The page codes of a paging station's preset buttons.
    /// </summary>
    public class DevicePageCodePanel : DevicePresetButtonPanel
    {
        /// <summary>
        /// FourButton shows buttons 1 to 4; TenButton shows all ten.
        /// </summary>
        public enum DevicePageCodePanelTypes { FourButton, TenButton }

        private DevicePageCodePanelTypes panelType = DevicePageCodePanelTypes.TenButton;

        public DevicePageCodePanel()
            : base(Resources.IdPageCodes)
        {
        }

        /// <summary>
        /// Only visibility changes: hidden buttons keep their page codes, and PageCode5 to
        /// PageCode9 and PageCode0 still return them.
        /// </summary>
        public DevicePageCodePanelTypes PanelType
        {
            get { return panelType; }
            set
            {
                panelType = value;
                SetVisibleButtonCount(value == DevicePageCodePanelTypes.FourButton ? 4 : ButtonCount);
            }
        }

        /// <summary>
        /// Returns the same caption that was passed to the base constructor, so ShowGroupBox can
        /// restore it.
        /// </summary>
        protected override string Title
        {
            get { return Resources.IdPageCodes; }
        }

        protected override IEnumerable GetEntries(World world)
        {
            return world.PageCodes;
        }

        /// <summary>
        /// Each property reads or sets one button, and PageCode0 is the tenth box. A None selection
        /// reads as null. The attributes keep the designer from serializing the value.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode0 { get { return (PageCode)GetButton(0); } set { SetButton(0, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode1 { get { return (PageCode)GetButton(1); } set { SetButton(1, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode2 { get { return (PageCode)GetButton(2); } set { SetButton(2, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode3 { get { return (PageCode)GetButton(3); } set { SetButton(3, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode4 { get { return (PageCode)GetButton(4); } set { SetButton(4, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode5 { get { return (PageCode)GetButton(5); } set { SetButton(5, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode6 { get { return (PageCode)GetButton(6); } set { SetButton(6, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode7 { get { return (PageCode)GetButton(7); } set { SetButton(7, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode8 { get { return (PageCode)GetButton(8); } set { SetButton(8, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public PageCode PageCode9 { get { return (PageCode)GetButton(9); } set { SetButton(9, value); } }
    }

    /// <summary>
    /// The emergency page codes of a paging station's preset buttons.
    /// </summary>
    public class DeviceEmergencyPageCodePanel : DevicePresetButtonPanel
    {
        /// <summary>
        /// Same meaning as in DevicePageCodePanel.
        /// </summary>
        public enum DeviceEmergencyPageCodePanelTypes { FourButton, TenButton }

        private DeviceEmergencyPageCodePanelTypes panelType = DeviceEmergencyPageCodePanelTypes.TenButton;

        public DeviceEmergencyPageCodePanel()
            : base(Resources.IdEmergencyPageCodes)
        {
        }

        /// <summary>
        /// As in DevicePageCodePanel, hidden buttons keep their emergency page codes.
        /// </summary>
        public DeviceEmergencyPageCodePanelTypes PanelType
        {
            get { return panelType; }
            set
            {
                panelType = value;
                SetVisibleButtonCount(value == DeviceEmergencyPageCodePanelTypes.FourButton ? 4 : ButtonCount);
            }
        }

        protected override string Title
        {
            get { return Resources.IdEmergencyPageCodes; }
        }

        /// <summary>
        /// Entries come from the world's emergency page codes rather than its page codes.
        /// </summary>
        protected override IEnumerable GetEntries(World world)
        {
            return world.EmergencyPageCodes;
        }

        /// <summary>
        /// Same mapping as the page code properties: EmergencyPageCode0 is the tenth box, and None
        /// reads as null.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode0 { get { return (EmergencyPageCode)GetButton(0); } set { SetButton(0, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode1 { get { return (EmergencyPageCode)GetButton(1); } set { SetButton(1, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode2 { get { return (EmergencyPageCode)GetButton(2); } set { SetButton(2, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode3 { get { return (EmergencyPageCode)GetButton(3); } set { SetButton(3, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode4 { get { return (EmergencyPageCode)GetButton(4); } set { SetButton(4, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode5 { get { return (EmergencyPageCode)GetButton(5); } set { SetButton(5, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode6 { get { return (EmergencyPageCode)GetButton(6); } set { SetButton(6, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode7 { get { return (EmergencyPageCode)GetButton(7); } set { SetButton(7, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode8 { get { return (EmergencyPageCode)GetButton(8); } set { SetButton(8, value); } }
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public EmergencyPageCode EmergencyPageCode9 { get { return (EmergencyPageCode)GetButton(9); } set { SetButton(9, value); } }
    }
}
