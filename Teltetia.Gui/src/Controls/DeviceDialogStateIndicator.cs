/*
 * Maintains a dialog footer from a few flags. Four pending-change flags, three save flags and an
 * internal buttons flag each call UpdateState when set. UpdateState picks the label text from
 * which kinds of change are pending, shows Apply while anything is pending or AlwaysShowSave is
 * set, and enables it only if the buttons, SaveEnabled and a cleared SaveRestricted all allow it.
 * Button clicks are forwarded as the control's own events, with this control as the sender.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls
{
    /// <summary>
    /// The strip at the foot of a property dialog: tells the user which kinds of change are pending
    /// (configuration, including zone and schedule changes, and live control) and holds the Apply,
    /// Cancel and Help buttons. Apply is shown while changes are pending, or always when
    /// AlwaysShowSave is set, and is usable only while SaveEnabled is set and SaveRestricted is not.
    /// </summary>
    public class DeviceDialogStateIndicator : UserControl
    {
        private bool configChanged;
        private bool liveControlChanged;
        private bool scheduleChanged;
        private bool zoneChanged;
        /// <summary>
        /// With these defaults, a new indicator has a usable Apply button, but it stays hidden
        /// until a change is flagged.
        /// </summary>
        private bool saveEnabled = true;
        private bool saveRestricted;
        private bool alwaysShowSave;
        private bool buttonsEnabled = true;

        private Label stateLabel;
        private Button applyButton;
        private Button cancelButton;
        private Button helpButton;
        private FlowLayoutPanel buttonPanel;

        public event EventHandler ApplyClicked;
        public event EventHandler CancelClicked;
        public event EventHandler HelpClicked;

        public DeviceDialogStateIndicator()
        {
            InitializeComponent();
            // Run once after the controls exist, so the label and Apply button match the initial
            // flags.
            UpdateState();
        }

        #region Properties

        public bool ConfigChanged
        {
            get { return configChanged; }
            // Every setter updates the footer at once. Setting several flags in a row refreshes it
            // once per flag.
            set { configChanged = value; UpdateState(); }
        }

        public bool LiveControlChanged
        {
            get { return liveControlChanged; }
            set { liveControlChanged = value; UpdateState(); }
        }

        public bool ScheduleChanged
        {
            get { return scheduleChanged; }
            set { scheduleChanged = value; UpdateState(); }
        }

        public bool ZoneChanged
        {
            get { return zoneChanged; }
            set { zoneChanged = value; UpdateState(); }
        }

        public bool SaveEnabled
        {
            get { return saveEnabled; }
            set { saveEnabled = value; UpdateState(); }
        }

        /// <summary>
        /// Set when the current user may not save; changes can then only be discarded.
        /// </summary>
        public bool SaveRestricted
        {
            get { return saveRestricted; }
            set { saveRestricted = value; UpdateState(); }
        }

        public bool AlwaysShowSave
        {
            get { return alwaysShowSave; }
            set { alwaysShowSave = value; UpdateState(); }
        }

        #endregion

        #region Methods

        /// <summary>
        /// Clears every pending-change flag.
        /// </summary>
        public void Reset()
        {
            // Only the change flags are cleared. The save flags and the
            // DisableButtons/EnableButtons state are kept.
            configChanged = false;
            liveControlChanged = false;
            scheduleChanged = false;
            zoneChanged = false;
            UpdateState();
        }

        /// <summary>
        /// Blocks the buttons while the dialog is busy (for example while live control values are
        /// being sent).
        /// </summary>
        public void DisableButtons()
        {
            buttonsEnabled = false;
            UpdateState();
        }

        public void EnableButtons()
        {
            buttonsEnabled = true;
            UpdateState();
        }

        private void UpdateState()
        {
            // Guards against running before InitializeComponent has created the controls.
            if (stateLabel == null)
            {
                return;
            }

            // Schedule and zone changes count as configuration changes, both for the label and for
            // Apply's visibility.
            bool configPending = configChanged || scheduleChanged || zoneChanged;
            // Combined config-and-live-control changes are tested first, so the later single-kind
            // branches see only one kind pending.
            if (configPending && liveControlChanged)
            {
                stateLabel.Text = Resources.IdChangesConfigAndLiveControlInDialog;
            }
            else if (configPending)
            {
                stateLabel.Text = Resources.IdChangesConfigInDialog;
            }
            else if (liveControlChanged)
            {
                stateLabel.Text = Resources.IdChangesLiveControlInDialog;
            }
            else
            {
                stateLabel.Text = Resources.IdChangesNoneDialog;
            }

            // Visible and enabled are worked out separately. For example, a pending config change
            // with SaveRestricted set shows Apply disabled, so the user can only cancel.
            applyButton.Visible = alwaysShowSave || configPending || liveControlChanged;
            applyButton.Enabled = buttonsEnabled && saveEnabled && !saveRestricted;
            // Cancel and Help depend only on DisableButtons/EnableButtons, never on the save
            // flags.
            cancelButton.Enabled = buttonsEnabled;
            helpButton.Enabled = buttonsEnabled;
        }

        private void OnApplyButtonClick(object sender, EventArgs e)
        {
            if (ApplyClicked != null)
            {
                // The original click arguments are passed through, with this control as the
                // sender.
                ApplyClicked(this, e);
            }
        }

        private void OnCancelButtonClick(object sender, EventArgs e)
        {
            if (CancelClicked != null)
            {
                CancelClicked(this, e);
            }
        }

        private void OnHelpButtonClick(object sender, EventArgs e)
        {
            if (HelpClicked != null)
            {
                HelpClicked(this, e);
            }
        }

        #endregion

        /// <summary>
        /// The button panel lays out right to left, so Help, the first button added, sits at the
        /// right edge and Apply ends up leftmost. The docked label takes the rest of the width.
        /// </summary>
        private void InitializeComponent()
        {
            this.stateLabel = new Label();
            this.buttonPanel = new FlowLayoutPanel();
            this.helpButton = new Button();
            this.cancelButton = new Button();
            this.applyButton = new Button();
            this.buttonPanel.SuspendLayout();
            this.SuspendLayout();
            // 
            // stateLabel
            // 
            this.stateLabel.Dock = DockStyle.Fill;
            this.stateLabel.Name = "stateLabel";
            this.stateLabel.Padding = new Padding(8, 0, 0, 0);
            this.stateLabel.TextAlign = ContentAlignment.MiddleLeft;
            // 
            // buttonPanel
            // 
            this.buttonPanel.Controls.Add(this.helpButton);
            this.buttonPanel.Controls.Add(this.cancelButton);
            this.buttonPanel.Controls.Add(this.applyButton);
            this.buttonPanel.Dock = DockStyle.Right;
            this.buttonPanel.FlowDirection = FlowDirection.RightToLeft;
            this.buttonPanel.Name = "buttonPanel";
            this.buttonPanel.Padding = new Padding(0, 20, 4, 0);
            this.buttonPanel.Size = new Size(260, 70);
            this.buttonPanel.WrapContents = false;
            // 
            // buttons
            // 
            this.helpButton.Name = "helpButton";
            this.helpButton.Size = new Size(75, 25);
            this.helpButton.Text = Resources.IdHelp;
            this.helpButton.Click += new EventHandler(this.OnHelpButtonClick);
            this.cancelButton.Name = "cancelButton";
            this.cancelButton.Size = new Size(75, 25);
            this.cancelButton.Text = Resources.IdCancel;
            this.cancelButton.Click += new EventHandler(this.OnCancelButtonClick);
            this.applyButton.Name = "applyButton";
            this.applyButton.Size = new Size(75, 25);
            this.applyButton.Text = Resources.IdApply;
            this.applyButton.Click += new EventHandler(this.OnApplyButtonClick);
            // 
            // DeviceDialogStateIndicator
            // 
            this.Controls.Add(this.stateLabel);
            this.Controls.Add(this.buttonPanel);
            this.Name = "DeviceDialogStateIndicator";
            this.Size = new Size(790, 70);
            this.buttonPanel.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
