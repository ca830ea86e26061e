/*
 * Configures a property dialog shared by two amplifier models, adjusting the inherited layout,
 * failover controls, validation and per-channel ground-fault alarms. LayoutForm chooses the title
 * and help keyword by DeviceType and shows only as many ground-fault checkboxes as the amplifier
 * supports. SetupFailoverControls reconciles radio buttons and fault-trigger checkboxes with both
 * the selected failover mode and the amplifier's saved one. ValidateFormDetails adds a wattage
 * budget summed from the config panel rows. SetFormDetail and SetEntityDetail move ground-fault
 * flags between the amplifier and the same eight-checkbox array, so index i always means channel
 * i+1.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Configuration dialog shared by the VA-8150CV and VA-4300CV; anything that differs by model
    /// is keyed on amplifier.DeviceType.
    /// </summary>
    public class VAXXXXCVPropertyDialog : BaseAmplifierDialog
    {
        /// <summary>
        /// The amplifier being edited. Every override below reads it and casts it to
        /// SmallAmplifier, which throws InvalidCastException if the instance is a different type.
        /// </summary>
        private NetworkedAmplifierProcessor amplifier;

        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Leaves amplifier null, so only the designer layout is usable from this constructor.
        /// </summary>
        public VAXXXXCVPropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// This is the only constructor that sets amplifier; LayoutForm and the validation code
        /// read it without a null check.
        /// </summary>
        public VAXXXXCVPropertyDialog(NetworkedAmplifierProcessor amp)
            : base(amp)
        {
            InitializeComponent();
            amplifier = amp;
        }

        protected override void LayoutForm()
        {
            base.LayoutForm();
            // Any DeviceType other than VA8150CV falls through to the VA-4300CV title and help
            // keyword.
            if (amplifier.DeviceType == DeviceType.VA8150CV)
            {
                helpProvider.SetHelpKeyword(this, "VA-8150CV");
                Text=string.Format("{0} - {1}", amplifier.Name, Resources.IdVA8150CVConfigTitle);
            }
            else
            {
                helpProvider.SetHelpKeyword(this, "VA-4300CV");
                Text=string.Format("{0} - {1}", amplifier.Name, Resources.IdVA4300CVConfigTitle);
            }

            ConfigPanel.OutputColumn.Visible = true;
            ConfigPanel.ElementColumn.Visible = true;
            // BestFit runs after the two columns become visible so the widths account for them.
            ConfigPanel.ParmColumn.BestFit();
            foreach (LiveCtrlDelayTable table in delayPanel.DelayTables)
            {
                // Every delay table in the live delay panel is capped at 32000.
                table.MaxDelayTime = 32000;
            }
            psuFaultTriggersAlarmCheckBox.Visible = true;
            aux1PowerFaultTriggersAlarmCheckBox.Visible = true;
            aux2PowerFaultTriggersAlarmCheckBox.Visible = true;
            panelGroundFaultOptions.Visible = true;
            // Only the model's own channels offer a ground fault option.
            CheckBox[] groundFaultCheckBoxes = GetChannelGroundFaultCheckBoxes();
            for (int i = 0; i < groundFaultCheckBoxes.Length; i++)
            {
                // For example, a supported count of 4 shows checkboxes 0 to 3 (channels 1 to 4)
                // and hides 4 to 7.
                groundFaultCheckBoxes[i].Visible = i < ((SmallAmplifier)amplifier).GetGroundFaultSupportedChannelCount();
            }
            // Only the VA-8150CV offers the 7:1 failover choice.
            sevenToOneRadioButton.Visible = amplifier.DeviceType == DeviceType.VA8150CV;
        }

        /// <summary>
        /// The whole response to a failover change on a channel is delegated to
        /// UpdateELDFailoverStatus.
        /// </summary>
        protected override void OnChannelFailoverChanged(object sender, EventArgs e)
        {
            UpdateELDFailoverStatus();
        }

        protected override void SetupFailoverControls()
        {
            // The selected radio button decides which columns and checkboxes are enabled, while
            // the amplifier's saved FailoverMode decides whether chassis or standalone layout is
            // shown.
            AmplifierFailoverMode fo = GetSelectedFailoverMode();
            
            // The per-row failover column appears only for the n:1 choices; with Chassis or
            // Standalone selected it is hidden.
            configPanel.FailoverColumn.Visible = fo != AmplifierFailoverMode.Chassis && fo != AmplifierFailoverMode.Standalone;
            bool isChassisType = amplifier.FailoverMode == AmplifierFailoverMode.Chassis ? true : false;
            standAloneRadioButton.Enabled = amplifier.FailoverMode != AmplifierFailoverMode.Chassis;
            one2OneRadioButton.Visible = !isChassisType ? true : false;
            three2OneRadioButton.Visible = !isChassisType ? true : false;
            sevenToOneRadioButton.Visible = !isChassisType && amplifier.DeviceType == DeviceType.VA8150CV ? true : false;
            chassisRadioButton.Visible = isChassisType ? true : false;
            // changed is true when the checkbox was disabled before this call, so a box is only
            // re-checked on the transition back to enabled, and a user's unchecking survives later
            // calls.
            bool changed = !eldTriggersFailoverFaultCheckbox.Enabled;
            //# When in "None" failover mode ELD faults cannot trigger failover
            eldTriggersFailoverFaultCheckbox.Enabled = fo != AmplifierFailoverMode.Standalone;
            if (eldTriggersFailoverFaultCheckbox.Enabled == false)
            {
                // Standalone forces the ELD trigger off, so a stale tick cannot be saved for a
                // mode that has no failover.
                eldTriggersFailoverFaultCheckbox.Checked = false;
            }
            else if (changed == true) // Only check the checkbox when failover/eld control gets turned back on
            {
                // Reached only on the disabled-to-enabled transition, e.g. switching from
                // Standalone to 1:1. A later call while still enabled leaves the user's choice
                // alone.
                eldTriggersFailoverFaultCheckbox.Checked = true; //# Default check the box
            }

            // Impedance monitoring follows the same rule as ELD: cleared and locked under FF,
            // checked again when re-enabled.
            changed = !impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled;
            // Same Standalone test as the ELD checkbox, so both triggers are always enabled or
            // disabled together.
            impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled = fo != AmplifierFailoverMode.Standalone;
            if (impedanceMonitoringFaultTriggersFailoverCheckBox.Enabled == false)
            {
                impedanceMonitoringFaultTriggersFailoverCheckBox.Checked = false;
            }
            else if (changed == true)
            {
                impedanceMonitoringFaultTriggersFailoverCheckBox.Checked = true; //# Default check the box
            }
        }

        protected override bool ValidateFormDetails()
        {
            bool valid = base.ValidateFormDetails();
            if (valid)
            {

                // Both models currently share the same 1200 W budget.
                int maxPower = amplifier.DeviceType == DeviceType.VA8150CV ? 1200 :
                    1200;
                //  Validate wattage
                if (ComputeTotalPowerUsedByAmplifier() > maxPower)
                {
                    // The message is model-specific even though the limit is not.
                    MessageService.ShowInformation(amplifier.DeviceType == DeviceType.VA8150CV ? Resources.IdVA8150CVOverPower : Resources.IdVA4300CVOverPower);
                    valid = false;
                    // Jump to the tab holding the zone configuration so the user can see which
                    // assignments push the total over budget.
                    if (propertyTabControl1.SelectedTabPage != propertyTabPage1)
                    {
                        // Only switches pages when needed, avoiding a redundant activation if the
                        // user is already there.
                        propertyTabControl1.ActivatePage(propertyTabPage1);
                    }
                }
            }

            // watch for ELD and PLD
            foreach (AmplifierOutputChannel outputChannel in outputChannelDataSource)
            {
                // This runs even when validation failed, so an output with no ELDs is reset to
                // ELDType.None on every validation attempt, successful or not.
                if (outputChannel.EldCount == 0)
                {
                    outputChannel.ELDType = ELDType.None;
                }
            }

            // A failure from the base validation skips the power check entirely and is returned
            // unchanged.
            return valid;
        }

        /// <summary>
        /// Sums the watts of rows that have a zone or emergency zone. Primary rows always count. A
        /// failover row counts only in FP mode when the row above it has its failover box
        /// unchecked; otherwise it shares the primary's power. For example, two assigned primaries
        /// at 300 W each give 600 W.
        /// </summary>
        private int ComputeTotalPowerUsedByAmplifier()
        {
            int totalPower = 0;
            AmplifierFailoverMode fo = GetSelectedFailoverMode();
            // Rows without a Zone and without an EmergencyZone add nothing. Per the test below, a
            // failover row is counted only when the selected mode is Chassis and the row before it
            // has its failover box unchecked. Example: two assigned 300 W primaries plus such a
            // chassis failover row at 300 W gives 900 W.
            for (int index = 0; index < ConfigPanel.DataSource.Count; index++)
            {
                //# Failover check boxes don't increment the index
                //# Failover channels will use the same power as the primary channels
                if (!ConfigPanel.IsFailoverRow(index) || (fo == AmplifierFailoverMode.Chassis && ConfigPanel.GetFailoverCheckBoxValue(index-1) == false ))
                {
                    if (ConfigPanel.DataSource[index].Zone != null || ConfigPanel.DataSource[index].EmergencyZone != null)
                    {
                        // PowerLevel is converted to watts by the manager, so the sum is in the
                        // same unit as the maxPower limit in ValidateFormDetails.
                        totalPower += NetworkedAmplifierProcessorManager.GetPowerUsageInWatts(ConfigPanel.DataSource[index].PowerLevel);
                    }
                }
            }
            return totalPower;
        }

        /// <summary>
        /// Loads the ground-fault flags from the amplifier into the checkboxes. SetEntityDetail
        /// performs the reverse copy, so the two form a round trip over the same channel numbering.
        /// </summary>
        public override void SetFormDetail()
        {
            base.SetFormDetail();
            // The level column is hidden for these models.
            configPanel.LevelColumn.Visible = false;
            // Both meter panels are resized after the base has filled the form.
            OutputLevelPanel.AdjustMeterHeight();
            OutputFailoverLevelPanel.AdjustMeterHeight();

            // Channel numbers are 1-based, so checkbox 0 shows channel 1.
            CheckBox[] groundFaultCheckBoxes = GetChannelGroundFaultCheckBoxes();
            for (int i = 0; i < groundFaultCheckBoxes.Length; i++)
            {
                groundFaultCheckBoxes[i].Checked = ((SmallAmplifier)amplifier).GetChannelGroundFaultTriggersAlarm(i + 1);
            }
        }

        public override void SetEntityDetail()
        {
            base.SetEntityDetail();

            // All eight checkboxes are written back, including those LayoutForm hid for a model
            // with fewer supported channels.
            CheckBox[] groundFaultCheckBoxes = GetChannelGroundFaultCheckBoxes();
            for (int i = 0; i < groundFaultCheckBoxes.Length; i++)
            {
                ((SmallAmplifier)amplifier).SetChannelGroundFaultTriggersAlarm(i + 1, groundFaultCheckBoxes[i].Checked);
            }
        }

        /// <summary>
        /// Array position fixes the channel mapping and the fixed length of eight bounds every loop
        /// above. Reordering this list would swap which channel each checkbox reads and writes.
        /// </summary>
        private CheckBox[] GetChannelGroundFaultCheckBoxes()
        {
            return new CheckBox[] { chan1GroundFaultTriggersAlarmCheckBox, chan2GroundFaultTriggersAlarmCheckBox, chan3GroundFaultTriggersAlarmCheckBox, chan4GroundFaultTriggersAlarmCheckBox,
                chan5GroundFaultTriggersAlarmCheckBox, chan6GroundFaultTriggersAlarmCheckBox, chan7GroundFaultTriggersAlarmCheckBox, chan8GroundFaultTriggersAlarmCheckBox };
        }

        /// <summary>
        /// Disposes only the local components container; the inherited controls are released by
        /// base.Dispose.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Channels 5 to 8 are declared here, while the checkboxes for channels 1 to 4 are
        /// inherited from the base dialog.
        /// </summary>
        private System.Windows.Forms.CheckBox chan8GroundFaultTriggersAlarmCheckBox;
        private System.Windows.Forms.CheckBox chan7GroundFaultTriggersAlarmCheckBox;
        private System.Windows.Forms.CheckBox chan6GroundFaultTriggersAlarmCheckBox;
        private System.Windows.Forms.CheckBox chan5GroundFaultTriggersAlarmCheckBox;

        /// <summary>
        /// Creates the four extra ground-fault checkboxes and places them in a second column of the
        /// ground-fault group box. The remaining statements resize, relabel and re-stack inherited
        /// controls, all between SuspendLayout and ResumeLayout so no layout pass runs midway. Text
        /// values are resource ids rather than display text.
        /// </summary>
        private void InitializeComponent()
        {
            this.chan5GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan6GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan7GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.chan8GroundFaultTriggersAlarmCheckBox = new System.Windows.Forms.CheckBox();
            this.failoverOptionsGroupBox.SuspendLayout();
            this.optionsTabPage.SuspendLayout();
            this.channelGroundFaultOptionsGroupBox.SuspendLayout();
            this.generalFaultOptionsGroupBox.SuspendLayout();
            this.panelGroundFaultOptions.SuspendLayout();
            this.impedanceTabPage.SuspendLayout();
            this.tabLiveControl.SuspendLayout();
            this.liveControlPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
            this.tabControl.SuspendLayout();
            this.propertyTabPage1.SuspendLayout();
            this.SuspendLayout();
            // 
            // eldAssignmentControl
            // 
            this.eldAssignmentControl.SupportPLD = true;
            this.eldAssignmentControl.SupportELD = true;
            // 
            // delayPanel
            // 
            this.delayPanel.Size = new System.Drawing.Size(1010, 585);
            // 
            // tabFailoverAlarmsAndLogging
            // 
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabFailoverAlarmsAndLogging.Size = new System.Drawing.Size(1176, 686);
            // 
            // failoverStatusLabel
            // 
            this.failoverStatusLabel.Location = new System.Drawing.Point(875, 2);
            // 
            // configPanel
            // 
            this.configPanel.Size = new System.Drawing.Size(1079, 615);
            // 
            // failoverOptionsGroupBox
            // 
            this.failoverOptionsGroupBox.Size = new System.Drawing.Size(1075, 50);
            this.failoverOptionsGroupBox.Text = "IdFailoverMode";
            // 
            // chan1GroundFaultTriggersAlarmCheckBox
            // 
            this.chan1GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan1GroundFaultTriggersAlarmCheckBox.Text = "IdChannel1GroundFaultTriggersAlarm";
            // 
            // chan4GroundFaultTriggersAlarmCheckBox
            // 
            this.chan4GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(15, 91);
            this.chan4GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan4GroundFaultTriggersAlarmCheckBox.Text = "IdChannel4GroundFaultTriggersAlarm";
            // 
            // chan3GroundFaultTriggersAlarmCheckBox
            // 
            this.chan3GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(15, 68);
            this.chan3GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan3GroundFaultTriggersAlarmCheckBox.Text = "IdChannel3GroundFaultTriggersAlarm";
            // 
            // chan2GroundFaultTriggersAlarmCheckBox
            // 
            this.chan2GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan2GroundFaultTriggersAlarmCheckBox.Text = "IdChannel2GroundFaultTriggersAlarm";
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.NavTextId = "IdOptions";
            this.optionsTabPage.Size = new System.Drawing.Size(1087, 623);
            // 
            // channelGroundFaultOptionsGroupBox
            // 
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan8GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan7GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan6GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Controls.Add(this.chan5GroundFaultTriggersAlarmCheckBox);
            this.channelGroundFaultOptionsGroupBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.channelGroundFaultOptionsGroupBox.Size = new System.Drawing.Size(1075, 116);
            this.channelGroundFaultOptionsGroupBox.Text = "IdGroundFaultOptions";
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan3GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan2GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan4GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan1GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan5GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan6GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan7GroundFaultTriggersAlarmCheckBox, 0);
            this.channelGroundFaultOptionsGroupBox.Controls.SetChildIndex(this.chan8GroundFaultTriggersAlarmCheckBox, 0);
            // 
            // sevenToOneRadioButton
            // 
            this.sevenToOneRadioButton.Text = "IdSeven2One";
            // 
            // three2OneRadioButton
            // 
            this.three2OneRadioButton.Text = "IdThree2One";
            // 
            // chassisRadioButton
            // 
            this.chassisRadioButton.Text = "IdChassis";
            // 
            // one2OneRadioButton
            // 
            this.one2OneRadioButton.Text = "IdOne2One";
            // 
            // standAloneRadioButton
            // 
            this.standAloneRadioButton.Text = "IdStandalone";
            // 
            // generalFaultOptionsGroupBox
            // 
            this.generalFaultOptionsGroupBox.Size = new System.Drawing.Size(1075, 115);
            this.generalFaultOptionsGroupBox.Text = "IdGeneralOptions";
            // 
            // poe1FaultTriggersAlarmCheckbox
            // 
            this.poe1FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(153, 17);
            this.poe1FaultTriggersAlarmCheckbox.Text = "IdPoE1FaultTriggersAlarm";
            // 
            // poe2FaultTriggersAlarmCheckbox
            // 
            this.poe2FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(153, 17);
            this.poe2FaultTriggersAlarmCheckbox.Text = "IdPoE2FaultTriggersAlarm";
            // 
            // aux1PowerFaultTriggersAlarmCheckBox
            // 
            this.aux1PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(222, 17);
            this.aux1PowerFaultTriggersAlarmCheckBox.Text = "IdAux1FaultTriggersAlarm";
            // 
            // secondaryNetworkFaultTriggersAlarmCheckbox
            // 
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(178, 17);
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Text = "IdSecondaryNetworkPortEnabled";
            // 
            // eldTriggersFailoverFaultCheckbox
            // 
            this.eldTriggersFailoverFaultCheckbox.Size = new System.Drawing.Size(164, 17);
            this.eldTriggersFailoverFaultCheckbox.Text = "IdELDFaultTriggersFailover";
            // 
            // psuFaultTriggersAlarmCheckBox
            // 
            this.psuFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(220, 17);
            this.psuFaultTriggersAlarmCheckBox.Text = "IdMainPSUFaultTriggersAlarm";
            // 
            // aux2PowerFaultTriggersAlarmCheckBox
            // 
            this.aux2PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(222, 17);
            this.aux2PowerFaultTriggersAlarmCheckBox.Text = "IdAux2FaultTriggersAlarm";
            // 
            // stopEmergencyLossOfNetworkCheckbox
            // 
            this.stopEmergencyLossOfNetworkCheckbox.Size = new System.Drawing.Size(279, 17);
            this.stopEmergencyLossOfNetworkCheckbox.Text = "IdStopEmergencyAnnouncementsLossOfNetwork";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(1075, 6);
            // 
            // panelGroundFaultOptions
            // 
            this.panelGroundFaultOptions.Location = new System.Drawing.Point(6, 181);
            this.panelGroundFaultOptions.Size = new System.Drawing.Size(1075, 122);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(6, 303);
            this.panel2.Size = new System.Drawing.Size(1075, 6);
            // 
            // impedanceTabPage
            // 
            this.impedanceTabPage.Appearance.PageClient.BackColor = System.Drawing.Color.White;
            this.impedanceTabPage.Appearance.PageClient.Options.UseBackColor = true;
            this.impedanceTabPage.Controls.SetChildIndex(deviceImpedanceMonitoringPanel, 0);
            // 
            // impedanceMonitoringFaultTriggersFailoverCheckBox
            // 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Text = "IdImpedanceMonitoringFaultTriggersFailover";
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(1166, 659);
            // 
            // deviceStatusLabel
            // 
            this.deviceStatusLabel.Location = new System.Drawing.Point(1033, 3);
            // 
            // tabLiveControl
            // 
            this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
            this.tabLiveControl.Size = new System.Drawing.Size(1166, 659);
            // 
            // propertyTabControl2
            // 
            this.propertyTabControl2.Size = new System.Drawing.Size(1012, 653);
            // 
            // gradientUserControl6
            // 
            this.gradientUserControl6.Size = new System.Drawing.Size(144, 653);
            // 
            // liveControlPanel
            // 
            this.liveControlPanel.Size = new System.Drawing.Size(1166, 659);
            // 
            // fillerPanel
            // 
            this.fillerPanel.Size = new System.Drawing.Size(4, 653);
            // 
            // tabControl
            // 
            this.tabControl.SelectedTabPage = this.tabFailoverAlarmsAndLogging;
            this.tabControl.Size = new System.Drawing.Size(1184, 714);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1176, 686);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1170, 625);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Size = new System.Drawing.Size(1087, 623);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            // 
            // deviceDialogStateIndicator
            // 
            this.deviceDialogStateIndicator.Size = new System.Drawing.Size(1182, 70);
            // 
            // deviceNameTextBox
            // 
            this.deviceNameTextBox.Size = new System.Drawing.Size(262, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(961, 23);
            this.cbId.Size = new System.Drawing.Size(202, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(277, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(674, 20);
            // 
            // chan5GroundFaultTriggersAlarmCheckBox
            // 
            this.chan5GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan5GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 20);
            this.chan5GroundFaultTriggersAlarmCheckBox.Name = "chan5GroundFaultTriggersAlarmCheckBox";
            this.chan5GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan5GroundFaultTriggersAlarmCheckBox.TabIndex = 4;
            this.chan5GroundFaultTriggersAlarmCheckBox.Text = "IdChannel5GroundFaultTriggersAlarm";
            this.chan5GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // chan6GroundFaultTriggersAlarmCheckBox
            // 
            this.chan6GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan6GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 45);
            this.chan6GroundFaultTriggersAlarmCheckBox.Name = "chan6GroundFaultTriggersAlarmCheckBox";
            this.chan6GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan6GroundFaultTriggersAlarmCheckBox.TabIndex = 5;
            this.chan6GroundFaultTriggersAlarmCheckBox.Text = "IdChannel6GroundFaultTriggersAlarm";
            this.chan6GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // chan7GroundFaultTriggersAlarmCheckBox
            // 
            this.chan7GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan7GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 68);
            this.chan7GroundFaultTriggersAlarmCheckBox.Name = "chan7GroundFaultTriggersAlarmCheckBox";
            this.chan7GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan7GroundFaultTriggersAlarmCheckBox.TabIndex = 6;
            this.chan7GroundFaultTriggersAlarmCheckBox.Text = "IdChannel7GroundFaultTriggersAlarm";
            this.chan7GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // chan8GroundFaultTriggersAlarmCheckBox
            // 
            this.chan8GroundFaultTriggersAlarmCheckBox.AutoSize = true;
            this.chan8GroundFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 91);
            this.chan8GroundFaultTriggersAlarmCheckBox.Name = "chan8GroundFaultTriggersAlarmCheckBox";
            this.chan8GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan8GroundFaultTriggersAlarmCheckBox.TabIndex = 7;
            this.chan8GroundFaultTriggersAlarmCheckBox.Text = "IdChannel8GroundFaultTriggersAlarm";
            this.chan8GroundFaultTriggersAlarmCheckBox.UseVisualStyleBackColor = true;
            // 
            // VAXXXXCVPropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1192, 792);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.IsLineMonitoringSupported = true;
            this.Name = "VAXXXXCVPropertyDialog";
            this.PageActiveRelayTypeText = "IdParmOutput";
            this.helpProvider.SetShowHelp(this, true);
            this.failoverOptionsGroupBox.ResumeLayout(false);
            this.optionsTabPage.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.ResumeLayout(false);
            this.channelGroundFaultOptionsGroupBox.PerformLayout();
            this.generalFaultOptionsGroupBox.ResumeLayout(false);
            this.generalFaultOptionsGroupBox.PerformLayout();
            this.panelGroundFaultOptions.ResumeLayout(false);
            this.impedanceTabPage.ResumeLayout(false);
            this.tabLiveControl.ResumeLayout(false);
            this.liveControlPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
            this.tabControl.ResumeLayout(false);
            this.propertyTabPage1.ResumeLayout(false);
            this.ResumeLayout(false);

        }
    }
}
