/*
 * Edits per-project options held in the project universe's ProjectInfo through five check boxes.
 * LoadSettings copies ProjectInfo into the boxes, and SaveSettings copies them back and clears the
 * changed flag. Each box's CheckedChanged handler sets that flag, which SettingsChanged reports.
 * The large master/slave box also shows a warning on a change, which is suppressed while the
 * constructor loads.
 */
#region Using directives

using System;
using System.Windows.Forms;
using Teltetia.Gui.Services;
using Teltetia.Gui.Services.Settings;
using Teltetia.Core;
using Teltetia.BusinessLayer;

#endregion

namespace Teltetia.Gui.Settings
{
    /// <summary>
    /// This is the general panel in the options dialog.
    /// </summary>
    public partial class PerProjectGeneralPanel : UserControl
    {       
        /// <summary>
        /// Set by any box's change handler and cleared only by SaveSettings.
        /// </summary>
        private bool changed = false;

        public PerProjectGeneralPanel()
        {
            InitializeComponent();

            // Raised only around the constructor's load, so filling the boxes shows no warning. A
            // later LoadSettings call runs with the flag cleared and can show one.
            ignoreEventsWhileLoading = true;
            LoadSettings();
            ignoreEventsWhileLoading = false;
            ResourceService.SetResourceStrings(this);
        }
        /// <summary>
        /// Field initialisers run before the constructor body, so this is already true when
        /// InitializeComponent wires the handlers.
        /// </summary>
        private bool ignoreEventsWhileLoading = true;

        public bool SettingsChanged
        {
            get { return changed; }
        }

        /// <summary>
        /// These properties return the boxes' current state, which may not yet be saved to
        /// ProjectInfo.
        /// </summary>
        public bool SupportLargeMasterSlaveEmergencySystems
        {
            get { return supportLargeMasterSlaveSystemsCheckBox.Checked; }
        }

        public bool OptimiseCobraNetBackgroundAllocation
        {
            get { return optimiseCobraNetBackgroundAllocationCheckBox.Checked; }
        }

        public void LoadSettings()
        {
            this.neverWarnAboutInterrogationCheckBox.Checked = Project.Universe.ProjectInfo.SkipDeviceInterrogation;
            this.checkFirmwareVersionCheckBox.Checked = Project.Universe.ProjectInfo.CheckFirmwareVersionBeforeSend;
            this.optimiseCobraNetBackgroundAllocationCheckBox.Checked = Project.Universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation;
            this.supportLargeMasterSlaveSystemsCheckBox.Checked = Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems;
            this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Checked = Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2;
        }

        public void SaveSettings()
        {
            // Each box is written regardless of the changed flag.
            Project.Universe.ProjectInfo.SkipDeviceInterrogation = this.neverWarnAboutInterrogationCheckBox.Checked;
            Project.Universe.ProjectInfo.CheckFirmwareVersionBeforeSend = this.checkFirmwareVersionCheckBox.Checked;
            Project.Universe.ProjectInfo.OptimiseBackgroundCobraNetBundleAllocation = this.optimiseCobraNetBackgroundAllocationCheckBox.Checked;
            Project.Universe.ProjectInfo.SupportLargeMasterSlaveEmergencySystems = this.supportLargeMasterSlaveSystemsCheckBox.Checked;
            Project.Universe.ProjectInfo.SupportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2 = this.supportAdditionalImpedanceRangeOnChannelsMonitoredByPLD2CheckBox.Checked;
            changed = false;
        }

        private void OnSettingsCheckboxCheckedChanged(object sender, EventArgs e)
        {
            changed = true;
        }

        private void OnSupportLargeMasterSlaveSystemsCheckboxCheckedChanged(object sender, EventArgs e)
        {
            // Don't warn if initialising checkboxes
            if (ignoreEventsWhileLoading)
            {
                return;
            }

            // The warning depends on the new state, with one message for enabling and another for
            // disabling.
            if (supportLargeMasterSlaveSystemsCheckBox.Checked)
            {
                
                MessageService.ShowWarning(                    
                    Resource.Resources.IdSupportForLargeMasterSlaveEmergencySystemsBreaksBackwardsCompatibilityForCobraNetAudioBundleNumbers
                );
            }
            else
            {
                MessageService.ShowWarning(
                    Resource.Resources.IdDisablingSupportForLargeMasterSlaveEmergencySystemsChangesBundleAllocationAlgorithm
                );
            }

            // After the warning, the change is counted like any other box's.
            OnSettingsCheckboxCheckedChanged(sender, e);
        }
    }
}
