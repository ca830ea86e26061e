/*
 * Edits the options of a VI8 device in a WinForms user control, with three flags on checkboxes and
 * the status-in and status-out chaining choices on two drop-down lists. SetFormDetail copies a VI8
 * into the controls and binds the lists, and ApplyChanges writes the controls back, so
 * SetFormDetail must run first for the lists to hold any items. Every checkbox change goes through
 * OnCheckedChanged and every list selection change through OnSelectedIndexChanged; both raise
 * Changing, and the monitoring checkbox also decides whether the lists can be edited. The public
 * properties read and write the controls directly and keep no separate copy of the values.
 */
namespace Teltetia.Gui.Controls.DevicePanels
{
    using System;
    using System.Windows.Forms;

    using Teltetia.Core;
    using Teltetia.Devices;

    /// <summary>
    /// Options panel for an interface unit: fault alarms, status monitoring and the daisy-chain
    /// wiring of status in and out.
    /// </summary>
    public class DeviceVI8OptionsPanel : UserControl
    {
        private System.ComponentModel.IContainer components;

        private GroupBox optionsGroupBox;

        private CheckBox statusMonitoringCheckBox;

        private CheckBox secondaryPSUFaultTriggersAlarmCheckBox;

        private CheckBox enableSecondaryNetworkPortCheckbox;

        private ComboBox soConnectionComboBox;

        private ComboBox siConnectionComboBox;

        private Label theStatusOutIsConnectedToLabel;

        private Label theStatusInIsBeingUsedForLabel;

        private GroupBox daisyChainingGroupBox;

        /// <summary>
        /// InitializeComponent wires all handlers here, so any later Checked or selection change,
        /// including one made in code, reaches OnCheckedChanged or OnSelectedIndexChanged; the
        /// lists stay empty until SetFormDetail binds them.
        /// </summary>
        public DeviceVI8OptionsPanel()
        {
            this.InitializeComponent();
        }

        /// <summary>
        /// Backed by the checkbox named for enabling the secondary network port, though the
        /// property and label refer to fault alarms.
        /// </summary>
        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get
            {
                return this.enableSecondaryNetworkPortCheckbox.Checked;
            }

            set
            {
                this.enableSecondaryNetworkPortCheckbox.Checked = value;
            }
        }

        public bool SecondaryPSUFaultTriggersAlarm
        {
            get
            {
                return this.secondaryPSUFaultTriggersAlarmCheckBox.Checked;
            }

            set
            {
                this.secondaryPSUFaultTriggersAlarmCheckBox.Checked = value;
            }
        }

        public bool StatusMonitoring
        {
            get
            {
                return this.statusMonitoringCheckBox.Checked;
            }

            set
            {
                this.statusMonitoringCheckBox.Checked = value;
            }
        }

        /// <summary>
        /// Falls back to DaisyChainingNotUsed when no item is selected.
        /// </summary>
        public VI8SODaisyChainingConfiguraton SODaisyChainingConfiguraton
        {
            get
            {
                // With no selection, which is the case until SetFormDetail binds the list, the
                // getter returns FirePanel.
                var value = VI8SODaisyChainingConfiguraton.FirePanel;
                if (this.soConnectionComboBox.SelectedValue != null)
                {
                    value = (VI8SODaisyChainingConfiguraton)this.soConnectionComboBox.SelectedValue;
                }

                return value;
            }
        }

        /// <summary>
        /// Falls back to NetworkWatchdogFault when no item is selected.
        /// </summary>
        public VI8SIDaisyChainingConfiguraton SIDaisyChainingConfiguraton
        {
            get
            {
                // With no selection the getter returns SIConnectedToCIorUnused.
                var value = VI8SIDaisyChainingConfiguraton.SIConnectedToCIorUnused;
                if (this.siConnectionComboBox.SelectedValue != null)
                {
                    value = (VI8SIDaisyChainingConfiguraton)this.siConnectionComboBox.SelectedValue;
                }

                return value;
            }
        }

        /// <summary>
        /// The flags are set before the lists are bound, so the lists' enabled state is settled
        /// first; binding and setting SelectedValue then go through OnSelectedIndexChanged.
        /// </summary>
        public void SetFormDetail(VI8 vi8)
        {
            this.SecondaryNetworkFaultTriggersAlarm = vi8.SecondaryNetworkFaultTriggersAlarm;
            this.SecondaryPSUFaultTriggersAlarm = vi8.SecondaryPSUFaultTriggersAlarm;
            // If this changes Checked, CheckedChanged already runs the handler, so with the direct
            // call below StatusMonitoringChanged and Changing fire twice.
            this.StatusMonitoring = vi8.StatusMonitoringEnabled;

            // Called directly because setting Checked to the value it already has raises no
            // CheckedChanged, so the combo boxes would keep a stale enabled state.
            this.OnCheckedChanged(this.statusMonitoringCheckBox, EventArgs.Empty);

            // DisplayMember and ValueMember are set before DataSource so that binding uses the
            // Key/Value pairs at once.
            this.soConnectionComboBox.DisplayMember = "Value";
            this.soConnectionComboBox.ValueMember = "Key";
            this.soConnectionComboBox.DataSource = EnumHelper.ToList(typeof(VI8SODaisyChainingConfiguraton));
            // The selection is set after the DataSource; setting it earlier has no items to match.
            this.soConnectionComboBox.SelectedValue = vi8.SODaisyChainingConfiguration;

            this.siConnectionComboBox.DisplayMember = "Value";
            this.siConnectionComboBox.ValueMember = "Key";
            this.siConnectionComboBox.DataSource = EnumHelper.ToList(typeof(VI8SIDaisyChainingConfiguraton));
            this.siConnectionComboBox.SelectedValue = vi8.SIDaisyChainingConfiguration;
        }

        /// <summary>
        /// Called before SetFormDetail has bound the lists, both selections are null, so only the
        /// three flags are written to the device.
        /// </summary>
        public void ApplyChanges(VI8 vi8)
        {
            vi8.SecondaryNetworkFaultTriggersAlarm = this.SecondaryNetworkFaultTriggersAlarm;
            vi8.SecondaryPSUFaultTriggersAlarm = this.SecondaryPSUFaultTriggersAlarm;
            vi8.StatusMonitoringEnabled = this.StatusMonitoring;

            // A null selection leaves the device's stored value unchanged rather than applying the
            // getter's fallback.
            if (this.soConnectionComboBox.SelectedValue != null)
            {
                vi8.SODaisyChainingConfiguration = (VI8SODaisyChainingConfiguraton)this.soConnectionComboBox.SelectedValue;
            }

            if (this.siConnectionComboBox.SelectedValue != null)
            {
                vi8.SIDaisyChainingConfiguration = (VI8SIDaisyChainingConfiguraton)this.siConnectionComboBox.SelectedValue;
            }
        }

        /// <summary>
        /// Raised when the monitoring checkbox or either combo box changes.
        /// </summary>
        public EventHandler StatusMonitoringChanged;

        /// <summary>
        /// Raised on every checkbox or combo box change, including while SetFormDetail fills the
        /// form.
        /// </summary>
        public EventHandler Changing;

        /// <summary>
        /// Handles auto enabling/disabling of dependent controls and
        /// firing relevant events.
        /// </summary>
        private void OnCheckedChanged(object sender, EventArgs e)
        {
            // The direct call from SetFormDetail passes the monitoring checkbox as sender, so this
            // branch runs then; the other two checkboxes go straight to Changing.
            if (sender == this.statusMonitoringCheckBox)
            {
                // The chaining selectors can only be edited while monitoring is enabled.
                this.siConnectionComboBox.Enabled = this.statusMonitoringCheckBox.Checked;
                this.soConnectionComboBox.Enabled = this.statusMonitoringCheckBox.Checked;

                // StatusMonitoringChanged and Changing are public delegate fields, not events, so
                // they stay null until assigned and must be checked before invoking.
                if (this.StatusMonitoringChanged != null)
                {
                    this.StatusMonitoringChanged(this, e);
                }
            }

            // We always fire the Changing event.
            if (this.Changing != null)
            {
                this.Changing(this, e);
            }
        }

        /// <summary>
        /// Shared by both lists; unlike OnCheckedChanged it ignores the sender, so a change in
        /// either list raises both delegates.
        /// </summary>
        private void OnSelectedIndexChanged(object sender, EventArgs e)
        {
            if (this.StatusMonitoringChanged != null)
            {
                this.StatusMonitoringChanged(this, e);
            }

            // We always fire the Changing event.
            if (this.Changing != null)
            {
                this.Changing(this, e);
            }
        }

        /// <summary>
        /// components is only disposed when disposing is true; the child controls are released by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// Places the two alarm checkboxes in the upper group and the monitoring checkbox with both
        /// lists in the lower one, then attaches the handlers. Both lists use DropDownList, so only
        /// bound items can be picked and SelectedValue is either null or a list key. Layout is
        /// suspended while controls are added and resumed at the end.
        /// </summary>
        private void InitializeComponent()
        {
            this.optionsGroupBox = new System.Windows.Forms.GroupBox();
            this.secondaryPSUFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.enableSecondaryNetworkPortCheckbox = new System.Windows.Forms.CheckBox();
            this.statusMonitoringCheckBox = new System.Windows.Forms.CheckBox();
            this.soConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.siConnectionComboBox = new System.Windows.Forms.ComboBox();
            this.theStatusOutIsConnectedToLabel = new System.Windows.Forms.Label();
            this.theStatusInIsBeingUsedForLabel = new System.Windows.Forms.Label();
            this.daisyChainingGroupBox = new System.Windows.Forms.GroupBox();
            this.optionsGroupBox.SuspendLayout();
            this.daisyChainingGroupBox.SuspendLayout();
            this.SuspendLayout();
            // 
            // optionsGroupBox
            // 
            this.optionsGroupBox.Controls.Add(this.secondaryPSUFaultTriggersAlarmCheckBox);
            this.optionsGroupBox.Controls.Add(this.enableSecondaryNetworkPortCheckbox);
            this.optionsGroupBox.Location = new System.Drawing.Point(0, 0);
            this.optionsGroupBox.Name = "optionsGroupBox";
            this.optionsGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.optionsGroupBox.Size = new System.Drawing.Size(620, 68);
            this.optionsGroupBox.TabIndex = 0;
            this.optionsGroupBox.TabStop = false;
            this.optionsGroupBox.Text = "IdGeneralOptions";
            // 
            // secondaryPSUFaultTriggersAlarmCheckBox
            // 
            this.secondaryPSUFaultTriggersAlarmCheckBox.AutoSize = true;
            this.secondaryPSUFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(11, 43);
            this.secondaryPSUFaultTriggersAlarmCheckBox.Name = "secondaryPSUFaultTriggersAlarmCheckBox";
            this.secondaryPSUFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(235, 17);
            this.secondaryPSUFaultTriggersAlarmCheckBox.TabIndex = 1;
            this.secondaryPSUFaultTriggersAlarmCheckBox.Text = "IdSecondaryPowerSupplyFaultTriggersAlarm";
            this.secondaryPSUFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            this.secondaryPSUFaultTriggersAlarmCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // enableSecondaryNetworkPortCheckbox
            // 
            this.enableSecondaryNetworkPortCheckbox.AutoSize = true;
            this.enableSecondaryNetworkPortCheckbox.Location = new System.Drawing.Point(11, 20);
            this.enableSecondaryNetworkPortCheckbox.Name = "enableSecondaryNetworkPortCheckbox";
            this.enableSecondaryNetworkPortCheckbox.Size = new System.Drawing.Size(184, 17);
            this.enableSecondaryNetworkPortCheckbox.TabIndex = 0;
            this.enableSecondaryNetworkPortCheckbox.Text = "IdSecondaryNetworkPortEnabled";
            this.enableSecondaryNetworkPortCheckbox.UseVisualStyleBackColor = true;
            this.enableSecondaryNetworkPortCheckbox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // statusMonitoringCheckBox
            // 
            this.statusMonitoringCheckBox.AutoSize = true;
            this.statusMonitoringCheckBox.Location = new System.Drawing.Point(11, 20);
            this.statusMonitoringCheckBox.Name = "statusMonitoringCheckBox";
            this.statusMonitoringCheckBox.Size = new System.Drawing.Size(181, 17);
            this.statusMonitoringCheckBox.TabIndex = 2;
            this.statusMonitoringCheckBox.Text = "IdEnableDeviceStatusMonitoring";
            this.statusMonitoringCheckBox.UseVisualStyleBackColor = true;
            this.statusMonitoringCheckBox.CheckedChanged += new System.EventHandler(this.OnCheckedChanged);
            // 
            // soConnectionComboBox
            // 
            this.soConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.soConnectionComboBox.FormattingEnabled = true;
            this.soConnectionComboBox.Location = new System.Drawing.Point(277, 72);
            this.soConnectionComboBox.Name = "soConnectionComboBox";
            this.soConnectionComboBox.Size = new System.Drawing.Size(328, 21);
            this.soConnectionComboBox.TabIndex = 3;
            this.soConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // siConnectionComboBox
            // 
            this.siConnectionComboBox.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.siConnectionComboBox.FormattingEnabled = true;
            this.siConnectionComboBox.Location = new System.Drawing.Point(277, 45);
            this.siConnectionComboBox.Name = "siConnectionComboBox";
            this.siConnectionComboBox.Size = new System.Drawing.Size(328, 21);
            this.siConnectionComboBox.TabIndex = 4;
            this.siConnectionComboBox.SelectedIndexChanged += new System.EventHandler(this.OnSelectedIndexChanged);
            // 
            // theStatusOutIsConnectedToLabel
            // 
            this.theStatusOutIsConnectedToLabel.AutoSize = true;
            this.theStatusOutIsConnectedToLabel.Location = new System.Drawing.Point(8, 75);
            this.theStatusOutIsConnectedToLabel.Name = "theStatusOutIsConnectedToLabel";
            this.theStatusOutIsConnectedToLabel.Size = new System.Drawing.Size(202, 13);
            this.theStatusOutIsConnectedToLabel.TabIndex = 5;
            this.theStatusOutIsConnectedToLabel.Text = "IdTheStatusOutOfThisVI8IsConnectedTo";
            // 
            // theStatusInIsBeingUsedForLabel
            // 
            this.theStatusInIsBeingUsedForLabel.AutoSize = true;
            this.theStatusInIsBeingUsedForLabel.Location = new System.Drawing.Point(8, 48);
            this.theStatusInIsBeingUsedForLabel.Name = "theStatusInIsBeingUsedForLabel";
            this.theStatusInIsBeingUsedForLabel.Size = new System.Drawing.Size(196, 13);
            this.theStatusInIsBeingUsedForLabel.TabIndex = 6;
            this.theStatusInIsBeingUsedForLabel.Text = "IdTheStatusInOfThisVI8IsBeingUsedFor";
            // 
            // daisyChainingGroupBox
            // 
            this.daisyChainingGroupBox.Controls.Add(this.theStatusInIsBeingUsedForLabel);
            this.daisyChainingGroupBox.Controls.Add(this.statusMonitoringCheckBox);
            this.daisyChainingGroupBox.Controls.Add(this.theStatusOutIsConnectedToLabel);
            this.daisyChainingGroupBox.Controls.Add(this.soConnectionComboBox);
            this.daisyChainingGroupBox.Controls.Add(this.siConnectionComboBox);
            this.daisyChainingGroupBox.Location = new System.Drawing.Point(0, 74);
            this.daisyChainingGroupBox.Name = "daisyChainingGroupBox";
            this.daisyChainingGroupBox.Padding = new System.Windows.Forms.Padding(8, 4, 8, 8);
            this.daisyChainingGroupBox.Size = new System.Drawing.Size(620, 106);
            this.daisyChainingGroupBox.TabIndex = 1;
            this.daisyChainingGroupBox.TabStop = false;
            this.daisyChainingGroupBox.Text = "IdDaisyChainingConfiguration";
            // 
            // DeviceVI8OptionsPanel
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.daisyChainingGroupBox);
            this.Controls.Add(this.optionsGroupBox);
            this.Name = "DeviceVI8OptionsPanel";
            this.Size = new System.Drawing.Size(621, 183);
            this.optionsGroupBox.ResumeLayout(false);
            this.optionsGroupBox.PerformLayout();
            this.daisyChainingGroupBox.ResumeLayout(false);
            this.daisyChainingGroupBox.PerformLayout();
            this.ResumeLayout(false);
        }
    }
}
