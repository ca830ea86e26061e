/*
 * Property dialog for a VA2060 amplifier, built on the base amplifier dialog. LayoutForm adjusts
 * the inherited controls for this model. SetFormDetail copies the channel 1 and 2 ground-fault
 * alarm flags from the device into checkboxes, and SetEntityDetail writes them back. Each override
 * runs the base version first.
 */
using System.Drawing;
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
    public class VA2060PropertyDialog : BaseAmplifierDialog
    {
        /// <summary>
        /// Device being edited; only the amp constructor assigns it, so the layout and detail
        /// methods need that constructor.
        /// </summary>
        private Teltetia.Core.VA2060 va2060;
        private System.ComponentModel.IContainer components;
        
        public VA2060PropertyDialog()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="VA2060PropertyDialog"/> class.
        /// </summary>
        /// <param name="amp">The amp.</param>
        public VA2060PropertyDialog(Teltetia.Core.VA2060 amp)
            : base(amp)
        {
            InitializeComponent();

            this.va2060 = amp;
        }

        /// <summary>
        /// Layouts the form.
        /// </summary>
        protected override void LayoutForm()
        {
            base.LayoutForm();

            // Replaces the "Place Holder" keyword set in InitializeComponent.
            this.helpProvider.SetHelpKeyword(this, "VA-2060");

            this.Text = this.va2060.Name + " - " + Resources.IdVA2060Properties;

            OutputLevelPanel.HideGainKnobs = true;
            OutputFailoverLevelPanel.HideGainKnobs = true;

            // The power-supply fault checkboxes are shown only when IsAnEVariant is true.
            this.aux1PowerFaultTriggersAlarmCheckBox.Visible = this.va2060.IsAnEVariant;
            this.aux2PowerFaultTriggersAlarmCheckBox.Visible = this.va2060.IsAnEVariant;
            this.psuFaultTriggersAlarmCheckBox.Visible = this.va2060.IsAnEVariant;

            // the VA2060 does not have channel 3,4 ground fault triggers alarm
            this.chan3GroundFaultTriggersAlarmCheckBox.Visible = false;
            this.chan4GroundFaultTriggersAlarmCheckBox.Visible = false;

            this.configPanel.LevelColumn.Visible = false;
        }

        /// <summary>
        /// Sets the form detail.
        /// </summary>
        public override void SetFormDetail()
        {
            base.SetFormDetail();

            OutputLevelPanel.AdjustMeterHeight();
            OutputFailoverLevelPanel.AdjustMeterHeight();

            // Only channels 1 and 2 are read; the channel 3 and 4 checkboxes stay hidden and are
            // neither read nor written.
            this.chan1GroundFaultTriggersAlarmCheckBox.Checked = this.va2060.GetChannelGroundFaultTriggersAlarm(1);
            this.chan2GroundFaultTriggersAlarmCheckBox.Checked = this.va2060.GetChannelGroundFaultTriggersAlarm(2);
        }

        /// <summary>
        /// Sets the entity detail.
        /// </summary>
        public override void SetEntityDetail()
        {
            base.SetEntityDetail();

            // Reverses SetFormDetail, storing the checkbox states on the device after the base
            // class has saved its own fields.
            this.va2060.SetChannelGroundFaultTriggersAlarm(1, this.chan1GroundFaultTriggersAlarmCheckBox.Checked);
            this.va2060.SetChannelGroundFaultTriggersAlarm(2, this.chan2GroundFaultTriggersAlarmCheckBox.Checked);
        }

        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on the Dispose() path, not during finalization.
            if (disposing && (components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }
        
        /// <summary>
        /// Resizes and relabels controls inherited from the base dialog, with layout suspended so
        /// it runs only once at the end.
        /// </summary>
        private void InitializeComponent()
        {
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
            this.eldAssignmentControl.BackColor = System.Drawing.Color.White;
            this.eldAssignmentControl.Size = new System.Drawing.Size(1160, 653);
            this.eldAssignmentControl.SupportELD = true;
            // 
            // delayPanel
            // 
            this.delayPanel.Size = new System.Drawing.Size(1010, 585);
            // 
            // tabFailoverAlarmsAndLogging
            // 
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabFailoverAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabFailoverAlarmsAndLogging.Size = new System.Drawing.Size(1166, 642);
            // 
            // tabAnalogInputs
            // 
            this.tabAnalogInputs.Size = new System.Drawing.Size(1166, 659);
            // 
            // configPanel
            // 
            this.configPanel.Size = new System.Drawing.Size(1069, 571);
            // 
            // outputLevelPanel
            // 
            this.outputLevelPanel.Size = new System.Drawing.Size(1160, 653);
            // 
            // failoverOptionsGroupBox
            // 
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
            this.optionsTabPage.Size = new System.Drawing.Size(1077, 579);
            // 
            // channelGroundFaultOptionsGroupBox
            // 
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
            this.aux1PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 45);
            // 
            // secondaryNetworkFaultTriggersAlarmCheckbox
            // 
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Size = new System.Drawing.Size(178, 17);
            this.secondaryNetworkFaultTriggersAlarmCheckbox.Text = "Enable Secondary Network Port";
            // 
            // eldTriggersFailoverFaultCheckbox
            // 
            this.eldTriggersFailoverFaultCheckbox.Size = new System.Drawing.Size(164, 17);
            this.eldTriggersFailoverFaultCheckbox.Text = "ELD-1 Fault Triggers Failover";
            this.eldTriggersFailoverFaultCheckbox.Location = new System.Drawing.Point(15, 68);
            // 
            // psuFaultTriggersAlarmCheckBox
            // 
            this.psuFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(220, 17);
            this.psuFaultTriggersAlarmCheckBox.Text = "Mains Power Supply Fault Triggers Alarm";
            this.psuFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 22);
            // 
            // aux2PowerFaultTriggersAlarmCheckBox
            // 
            this.aux2PowerFaultTriggersAlarmCheckBox.Size = new System.Drawing.Size(222, 17);
            this.aux2PowerFaultTriggersAlarmCheckBox.Text = "Aux-2 Power Supply Fault Triggers Alarm";
            this.aux2PowerFaultTriggersAlarmCheckBox.Location = new System.Drawing.Point(306, 68);
            // 
            // stopEmergencyLossOfNetworkCheckbox
            // 
            this.stopEmergencyLossOfNetworkCheckbox.Size = new System.Drawing.Size(279, 17);
            this.stopEmergencyLossOfNetworkCheckbox.Text = "Stop Emergency Announcements on Loss of Network";
            // 
            // impedanceTabPage
            // 
            this.impedanceTabPage.Size = new System.Drawing.Size(1166, 659);
            this.impedanceTabPage.Controls.SetChildIndex(this.deviceImpedanceMonitoringPanel, 0);
            // 
            // deviceImpedanceMonitoringPanel
            // 
            this.deviceImpedanceMonitoringPanel.Size = new System.Drawing.Size(1160, 653);
            // 
            // impedanceMonitoringFaultTriggersFailoverCheckBox
            // 
            this.impedanceMonitoringFaultTriggersFailoverCheckBox.Text = "Impedance Monitoring Fault Triggers Failover";
            // 
            // softOverloadDetectionCheckBox
            // 
            this.softOverloadDetectionCheckBox.Size = new System.Drawing.Size(177, 17);
            this.softOverloadDetectionCheckBox.Text = "Enable Soft Overload Detection";
            // 
            // tabAlarmsAndLogging
            // 
            this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
            this.tabAlarmsAndLogging.Size = new System.Drawing.Size(1166, 659);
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
            this.tabControl.Size = new System.Drawing.Size(1174, 670);
            // 
            // tabMain
            // 
            this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
            this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
            this.tabMain.Size = new System.Drawing.Size(1166, 642);
            // 
            // propertyTabControl1
            // 
            this.propertyTabControl1.Size = new System.Drawing.Size(1160, 581);
            // 
            // propertyTabPage1
            // 
            this.propertyTabPage1.Size = new System.Drawing.Size(1077, 579);
            // 
            // propertyTabButton1
            // 
            this.propertyTabButton1.FlatAppearance.BorderColor = System.Drawing.Color.Navy;
            this.propertyTabButton1.FlatAppearance.BorderSize = 0;
            this.propertyTabButton1.FlatAppearance.CheckedBackColor = System.Drawing.Color.NavajoWhite;
            this.propertyTabButton1.FlatAppearance.MouseDownBackColor = System.Drawing.Color.Wheat;
            this.propertyTabButton1.FlatAppearance.MouseOverBackColor = System.Drawing.Color.PapayaWhip;
            // 
            // VA2060PropertyDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.ClientSize = new System.Drawing.Size(1182, 748);
            this.helpProvider.SetHelpKeyword(this, "Place Holder");
            this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
            this.Name = "VA2060PropertyDialog";
            this.PageActiveRelayTypeText = "IdParOutput";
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
