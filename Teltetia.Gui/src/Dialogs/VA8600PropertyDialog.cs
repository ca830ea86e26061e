/*
 * Gives a VA8600 amplifier its own version of the shared amplifier property dialog.
 * InitializeComponent adjusts the inherited designer controls and adds a VA8600 impedance
 * monitoring panel, which the ImpedanceMonitoringPanel override then hands to the base dialog.
 * LayoutForm sets the title and help keyword and shows or hides grid columns and option controls.
 * ValidateFormDetails adds a 2400 W limit on top of the base checks, summing the configuration
 * grid rows in ComputeTotalPowerUsedByAmplifier.
 */
using System.Windows.Forms;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog for a VA8600 amplifier. It shows line impedance monitoring and rejects
    /// configurations whose total power exceeds the amplifier's limit.
    /// </summary>
    public class VA8600PropertyDialog : BaseAmplifierDialog
    {
        /// <summary>
        /// Set only by the amplifier constructor; LayoutForm reads its Name, so a dialog built with
        /// the parameterless constructor leaves it null.
        /// </summary>
        private Teltetia.Core.VA8600 va8600;
        private System.ComponentModel.IContainer components;
        private Teltetia.Gui.Controls.DevicePanels.VA8600ImpedanceMonitoringPanel vA8600ImpedanceMonitoringPanel;
        
        public VA8600PropertyDialog()
        {
            InitializeComponent();

        }

        public VA8600PropertyDialog(Teltetia.Core.VA8600 amp)
            : base(amp)
        {
            InitializeComponent();

            // Assigned after InitializeComponent so the amplifier is in place before LayoutForm
            // builds the title from it.
            this.va8600 = amp;
        }

        protected override void LayoutForm()
        {
            base.LayoutForm();

            this.helpProvider.SetHelpKeyword(this, "VA-8600");

            // The title is the amplifier's name, a dash, then the VA8600 title resource.
            this.Text = string.Format("{0} - {1}", this.va8600.Name, Resources.IdVA8600ConfigTitle);

            this.ConfigPanel.PowerColumn.Visible = true;
            this.ConfigPanel.OutputColumn.Visible = true;
            this.ConfigPanel.ElementColumn.Visible = true;
            this.ConfigPanel.ParmColumn.BestFit();
            // The mains and both auxiliary power-fault checkboxes and the ground-fault panel stay
            // in the designer but are hidden for this model.
            this.psuFaultTriggersAlarmCheckBox.Visible = false;
            this.aux1PowerFaultTriggersAlarmCheckBox.Visible = false;
            this.aux2PowerFaultTriggersAlarmCheckBox.Visible = false;
            this.panelGroundFaultOptions.Visible = false;
        }

        /// <summary>
        /// Validates the form details.
        /// </summary>
        /// <returns>true if the form details are valid; otherwise false.</returns>
        protected override bool ValidateFormDetails()
        {
            bool retval = base.ValidateFormDetails();

            // Power is checked only when base validation passed, so only one message is shown. For
            // example, three assigned rows at 800 W each give 2400 and pass; a fourth row fails.
            if (retval && this.ComputeTotalPowerUsedByAmplifier() > 2400)
            {
                MessageService.ShowInformation(Resources.IdVA8600OverPower);
                // Returning false tells the caller the form is invalid after the message has been
                // shown.
                retval = false;

                // Make sure the first property tab page is the active one.
                if (this.propertyTabControl1.SelectedTabPage != this.propertyTabPage1)
                {
                    // Switches to the first property page, where the configuration grid is, so the
                    // rows behind the overload can be seen.
                    this.propertyTabControl1.ActivatePage(this.propertyTabPage1);
                }
            }

            return retval;
        }

        /// <summary>
        /// Sums the wattage of every row assigned to a zone or emergency zone. Failover rows count
        /// only in channel failover mode when the row before them does not fail over.
        /// </summary>
        private int ComputeTotalPowerUsedByAmplifier()
        {
            int retval = 0;

            // The failover mode is read once before the loop; each failover row depends on it.
            AmplifierFailoverMode mode = this.GetSelectedFailoverMode();

            // Example: in Chassis mode, a failover row whose previous row has its failover box
            // unchecked is counted. In any other mode, failover rows are never counted. A row with
            // neither zone nor emergency zone adds nothing.
            for (int index = 0; index < this.ConfigPanel.DataSource.Count; index++)
            {
                // Count failover rows only in channel mode when the previous row is not set to fail over
                if (this.ConfigPanel.IsFailoverRow(index) == false
                    || (mode == AmplifierFailoverMode.Chassis && !this.ConfigPanel.GetFailoverCheckBoxValue(index - 1)))
                {
                    if ((this.ConfigPanel.DataSource[index].Zone != null) ||
                        (this.ConfigPanel.DataSource[index].EmergencyZone != null))
                    {
                        // Converts the row's power level to watts through the manager, so the 2400
                        // limit is compared in watts.
                        retval += NetworkedAmplifierProcessorManager.GetPowerUsageInWatts(this.ConfigPanel.DataSource[index].PowerLevel);
                    }
                }
            }

            return retval;
        }

        /// <summary>
        /// Gives the base dialog the VA8600-specific panel instead of the generic one.
        /// </summary>
        protected override DeviceImpedanceMonitoringPanel ImpedanceMonitoringPanel
        {
            get
            {
                return vA8600ImpedanceMonitoringPanel;
            }
        }

        public override void SetFormDetail()
        {
            base.SetFormDetail();
            // Placed after the base call so the level column stays hidden once the base has filled
            // in the details.
            this.configPanel.LevelColumn.Visible = false;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Overrides sizes and texts of controls inherited from the base dialog. It docks the
        /// VA8600 panel to fill the impedance tab and moves it to child index 0, in front of the
        /// undocked generic panel. Suspend and resume calls are paired so layout runs once at the
        /// end.
        /// </summary>
        private void InitializeComponent()
        {
            this.vA8600ImpedanceMonitoringPanel = new Teltetia.Gui.Controls.DevicePanels.VA8600ImpedanceMonitoringPanel();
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
            this.eldAssignmentControl.CardNotPresentOrUnconfiguredText = "IdCardNotPresentOrUnconfigured";
            this.eldAssignmentControl.SupportPLD = true;
            this.eldAssignmentControl.SupportELD = true;
            // 
            // tabFailoverAlarmsAndLogging
            // 
            this.tabFailoverAlarmsAndLogging.Size = new System.Drawing.Size(1176, 686);
            // 
            // failoverStatusLabel
            // 
            this.failoverStatusLabel.Location = new System.Drawing.Point(875, 2);
            // 
            // configPanel
            // 
            this.configPanel.Size = new System.Drawing.Size(1069, 588);
            // 
            // failoverOptionsGroupBox
            // 
            this.failoverOptionsGroupBox.Size = new System.Drawing.Size(674, 50);
            this.failoverOptionsGroupBox.Text = "Failover Mode";
            // 
            // chan1GroundFaultTriggersAlarmCheckBox
            // 
            this.chan1GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan1GroundFaultTriggersAlarmCheckBox.Text = "Channel 1 Ground Fault Triggers Alarm";
            // 
            // chan4GroundFaultTriggersAlarmCheckBox
            // 
            this.chan4GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan4GroundFaultTriggersAlarmCheckBox.Text = "Channel 4 Ground Fault Triggers Alarm";
            // 
            // chan3GroundFaultTriggersAlarmCheckBox
            // 
            this.chan3GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan3GroundFaultTriggersAlarmCheckBox.Text = "Channel 3 Ground Fault Triggers Alarm";
            // 
            // chan2GroundFaultTriggersAlarmCheckBox
            // 
            this.chan2GroundFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(211, 17);
            this.chan2GroundFaultTriggersAlarmCheckBox.Text = "Channel 2 Ground Fault Triggers Alarm";
            // 
            // optionsTabPage
            // 
            this.optionsTabPage.NavTextId = "Options";
            this.optionsTabPage.Size = new System.Drawing.Size(686, 419);
            // 
            // channelGroundFaultOptionsGroupBox
            // 
            this.channelGroundFaultOptionsGroupBox.Size = new System.Drawing.Size(674, 70);
            this.channelGroundFaultOptionsGroupBox.Text = "Ground Fault Options";
            // 
            // sevenToOneRadioButton
            // 
            this.sevenToOneRadioButton.Text = "7 : 1 Channel";
            // 
            // three2OneRadioButton
            // 
            this.three2OneRadioButton.Text = "3 : 1 Channel";
            // 
            // chassisRadioButton
            // 
            this.chassisRadioButton.Text = "Chassis";
            // 
            // one2OneRadioButton
            // 
            this.one2OneRadioButton.Text = "1 : 1 Channel";
            // 
            // standAloneRadioButton
            // 
            this.standAloneRadioButton.Text = "Standalone";
            // 
            // generalFaultOptionsGroupBox
            // 
            this.generalFaultOptionsGroupBox.Size = new System.Drawing.Size(674, 115);
            this.generalFaultOptionsGroupBox.Text = "General Options";
            // 
            // poe1FaultTriggersAlarmCheckbox
            // 
            this.poe1FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(153, 17);
            this.poe1FaultTriggersAlarmCheckbox.Text = "PoE-1 Fault Triggers Alarm";
            // 
            // poe2FaultTriggersAlarmCheckbox
            // 
            this.poe2FaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(153, 17);
            this.poe2FaultTriggersAlarmCheckbox.Text = "PoE-2 Fault Triggers Alarm";
            // 
            // aux1PowerFaultTriggersAlarmCheckBox
            // 
            this.aux1PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(222, 17);
            this.aux1PowerFaultTriggersAlarmCheckBox.Text = "Aux-1 Power Supply Fault Triggers Alarm";
            // 
            // secondaryNetworkFaultTriggersAlarmCheckbox
            // 
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(178, 17);
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Text = "Enable Secondary Network Port";
            // 
            // eldTriggersFailoverFaultCheckbox
            // 
            this.eldTriggersFailoverFaultCheckbox.Size = new System.Drawing.Size(164, 17);
            this.eldTriggersFailoverFaultCheckbox.Text = "ELD Fault Triggers Failover";
            // 
            // psuFaultTriggersAlarmCheckBox
            // 
            this.psuFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(220, 17);
            this.psuFaultTriggersAlarmCheckBox.Text = "Mains Power Supply Fault Triggers Alarm";
            // 
            // aux2PowerFaultTriggersAlarmCheckBox
            // 
            this.aux2PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(222, 17);
            this.aux2PowerFaultTriggersAlarmCheckBox.Text = "Aux-2 Power Supply Fault Triggers Alarm";
            // 
            // stopEmergencyLossOfNetworkCheckbox
            // 
            this.stopEmergencyLossOfNetworkCheckbox.Size = new System.Drawing.Size(279, 17);
            this.stopEmergencyLossOfNetworkCheckbox.Text = "Stop Emergency Announcements on Loss of Network";
            // 
            // panel1
            // 
            this.panel1.Size = new System.Drawing.Size(674, 6);
            // 
            // panelGroundFaultOptions
            // 
            this.panelGroundFaultOptions.Location = new System.Drawing.Point(6, 181);
            this.panelGroundFaultOptions.Size = new System.Drawing.Size(674, 76);
            // 
            // panel2
            // 
            this.panel2.Location = new System.Drawing.Point(6, 257);
            this.panel2.Size = new System.Drawing.Size(674, 6);
            // 
            // impedanceTabPage
            // 
            this.impedanceTabPage.Controls.Add(this.vA8600ImpedanceMonitoringPanel);
            this.impedanceTabPage.Size = new System.Drawing.Size(1176, 686);
            this.impedanceTabPage.Controls.SetChildIndex(this.deviceImpedanceMonitoringPanel, 0);
            this.impedanceTabPage.Controls.SetChildIndex(this.vA8600ImpedanceMonitoringPanel, 0);
            // 
            // deviceImpedanceMonitoringPanel
            // 
            this.deviceImpedanceMonitoringPanel.Dock = System.Windows.Forms.DockStyle.None;
            this.deviceImpedanceMonitoringPanel.Location = new System.Drawing.Point(3, 107);
            this.deviceImpedanceMonitoringPanel.Size = new System.Drawing.Size(459, 549);
            // 
            // impedanceMonitoringFaultTriggersFailoverCheckBox
            // 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Text = "Impedance Monitoring Fault Triggers Failover";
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
            this.tabMain.Size = new System.Drawing.Size(1166, 659);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1160, 598);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Size = new System.Drawing.Size(1077, 596);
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
            this.deviceNameTextBox.Size = new System.Drawing.Size(260, 20);
            // 
            // cbId
            // 
            this.cbId.Location = new System.Drawing.Point(953, 23);
            this.cbId.Size = new System.Drawing.Size(200, 21);
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(275, 23);
            this.descriptionTextBox.Size = new System.Drawing.Size(668, 20);
            // 
            // vA8600ImpedanceMonitoringPanel
            // 
            this.vA8600ImpedanceMonitoringPanel.BackColor = System.Drawing.Color.White;
            this.vA8600ImpedanceMonitoringPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.vA8600ImpedanceMonitoringPanel.LiveControlTxEnabled = false;
            this.vA8600ImpedanceMonitoringPanel.Location = new System.Drawing.Point(3, 3);
            this.vA8600ImpedanceMonitoringPanel.Name = "vA8600ImpedanceMonitoringPanel";
            this.vA8600ImpedanceMonitoringPanel.Size = new System.Drawing.Size(1170, 680);
            this.vA8600ImpedanceMonitoringPanel.TabIndex = 10;
            // 
            // VA8600PropertyDialog
            // 
            this.ClientSize = new System.Drawing.Size(1192, 792);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.IsLineMonitoringSupported = true;
            this.Name = "VA8600PropertyDialog";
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
