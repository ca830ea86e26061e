/*
 * Presents a paging station's auxiliary-port settings as typed properties over a mode combo box,
 * three radio-button groups and a page-code drop-down. Reads map an unchecked group to None, while
 * writes fall back to a default button, so None never round-trips. BindEnumDescriptionToComboBox
 * must run before the AuxPortMode setter can select anything, because it fills the dictionary
 * behind the combo box. Choosing a mode enables the group boxes that apply to it, and every
 * control handler ends in OnModified, which raises AfterModified. ReleaseEventHandlers undoes all
 * of these links.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;

namespace Teltetia.Gui.Controls.DevicePanels
{
    [Category("Device Panels")]
    public partial class DevicePagingStationAuxPortPanel : UserControl
    {
        /// <summary>
        /// Maps each mode's description text (shown in the combo box) to its enum value (the
        /// combo's SelectedValue). It stays empty until BindEnumDescriptionToComboBox fills it.
        /// </summary>
        private Dictionary<string, PagingStationAuxPortModes> auxPortModeList;

        public PageCodeDropDown PageCodeComboBox
        {
            get { return uxpVM1PageCodeDropDown; }
        }

        public PagingStationAuxPortModes AuxPortMode
        {
            // Falls back to Disabled when nothing is selected, for example before the combo box
            // has been bound.
            get
            {
                if (cbBox_AuxPortMode.SelectedValue != null)
                {
                    return (PagingStationAuxPortModes)(cbBox_AuxPortMode.SelectedValue);
                }
                else
                {
                    return PagingStationAuxPortModes.Disabled;
                }
            }
            set
            {
                // Values not offered in the list are ignored. On an emergency station, setting
                // AuxiliaryMicrophone leaves the current selection unchanged.
                if (auxPortModeList.ContainsValue(value))
                {
                    cbBox_AuxPortMode.SelectedValue = value;
                }
            }
        }

        public PagingStationPTTSources PTTSource
        {
            get
            {
                // Buttons are tested in the order Local, Discrete, Serial. None comes back only
                // while no PTT button is checked, which is the case until the setter first runs.
                if (radioBtn_PTTLocal.Checked)    { return PagingStationPTTSources.Local; }
                else if(radioBtn_PTTDiscrete.Checked) { return PagingStationPTTSources.Discrete;}
                else if(radioBtn_PTTSerial.Checked) { return PagingStationPTTSources.Serial; }
                return PagingStationPTTSources.None;
            }
            set
            {
                // Any value other than Discrete or Serial, including None, checks Local.
                switch (value)
                {
                    case PagingStationPTTSources.Discrete:    radioBtn_PTTDiscrete.Checked = true; break;
                    case PagingStationPTTSources.Serial:         radioBtn_PTTSerial.Checked = true; break;
                    default:                                    radioBtn_PTTLocal.Checked = true; break;
                }
            }
        }

        public PagingStationAudioSources AudioSource
        {
            get
            {
                if (radioBtn_AudioLocal.Checked)    { return PagingStationAudioSources.Local; }
                else if(radioBtn_AudioRemote.Checked) { return PagingStationAudioSources.Remote;}
                return PagingStationAudioSources.None;
            }
            set
            {
                // Anything but Remote, including None, checks Local.
                if (value == PagingStationAudioSources.Remote)
                {
                    radioBtn_AudioRemote.Checked = true;
                }
                else
                {
                    radioBtn_AudioLocal.Checked = true;
                }
            }
        }

        public PagingStationVAM1PageCodeOptions VAM1PageCodeOption
        {
            get
            {
                if (radioBtn_DefaultPageCode.Checked) { return PagingStationVAM1PageCodeOptions.FollowPagingStation; }
                else if(radioBtn_SpecificPageCode.Checked) { return PagingStationVAM1PageCodeOptions.UseSpecificPageCode; }
                return PagingStationVAM1PageCodeOptions.None;
            }
            set
            {
                // Checking the specific-code button fires OnPageCodeOptionChanged, which enables
                // the page-code drop-down. Any other value checks the default button and disables
                // it.
                if (value == PagingStationVAM1PageCodeOptions.UseSpecificPageCode)
                {
                    radioBtn_SpecificPageCode.Checked = true;
                }
                else
                {
                    radioBtn_DefaultPageCode.Checked = true;
                }
            }
        }

        public PageCode VAM1SpecificPageCode
        {
            get { return uxpVM1PageCodeDropDown.SelectedPageCode; }
            set
            {
                // Null values and codes not present in the drop-down's Items are ignored, so the
                // previous selection stays.
                if (value != null && uxpVM1PageCodeDropDown.Items.Contains(value))
                {
                    uxpVM1PageCodeDropDown.SelectedPageCode = value;
                }
            }
        }

        public PagingStationSecurityLockingMethods SecurityLockingMethod
        {
            get
            {
                if (radioBtn_SecurityDiscrete.Checked)  { return PagingStationSecurityLockingMethods.Discrete; }
                else if(radioBtn_SecuritySerial.Checked) { return PagingStationSecurityLockingMethods.Serial; }
                return PagingStationSecurityLockingMethods.None;
            }
            set
            {
                // Anything but Discrete, including None, checks Serial.
                if (value == PagingStationSecurityLockingMethods.Discrete)
                {
                    radioBtn_SecurityDiscrete.Checked = true;
                }
                else
                {
                    radioBtn_SecuritySerial.Checked = true;
                }
            }
        }

        public DevicePagingStationAuxPortPanel()
        {
            InitializeComponent();
            // Created empty here. BindEnumDescriptionToComboBox fills it later with Add, so
            // calling that method a second time would hit keys that already exist.
            auxPortModeList = new Dictionary<string, PagingStationAuxPortModes>();
            
            // Apply language strings
            if (!this.DesignMode) { ResourceService.SetResourceStrings(this); }
        }

        /// <summary>
        /// Raised on programmatic property writes as well as user edits, because the handlers react
        /// to CheckedChanged and SelectedIndexChanged whatever the source. Moving a radio selection
        /// fires CheckedChanged on both the old and the new button, so one switch raises this event
        /// twice.
        /// </summary>
        public event EventHandler AfterModified;

        private void OnPTTSourceChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        private void OnAudioSourceChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        private void OnPageCodeOptionChanged(object sender, EventArgs e)
        {
            // The drop-down follows the specific-code button on every change in this pair.
            uxpVM1PageCodeDropDown.Enabled = radioBtn_SpecificPageCode.Checked;
            OnModified();
        }

        private void OnSecurityMethodChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        private void OnAuxPortModeSelectedIndexChanged(object sender, EventArgs e)
        {
            // Reads the bound enum value through the ValueMember set up in
            // BindEnumDescriptionToComboBox.
            PagingStationAuxPortModes selectedAuxPortMode = ((PagingStationAuxPortModes)(cbBox_AuxPortMode.SelectedValue));

            // Disabled turns off all three group boxes.
            if (selectedAuxPortMode.Equals(PagingStationAuxPortModes.Disabled))
            {
                grpBox_RmtCtrl.Enabled = false;
                grpBox_Jetway.Enabled = false;
                grpBox_Security.Enabled = false;
            }
            else if (selectedAuxPortMode.Equals(PagingStationAuxPortModes.RemoteControl) || selectedAuxPortMode.Equals(PagingStationAuxPortModes.RemoteControlViaLSI))
            {
                grpBox_RmtCtrl.Enabled = true;
                grpBox_Jetway.Enabled = false;
                grpBox_Security.Enabled = true;
            }
            else if (selectedAuxPortMode.Equals(PagingStationAuxPortModes.AuxiliaryMicrophone))
            {
                grpBox_RmtCtrl.Enabled = false;
                grpBox_Jetway.Enabled = true;
                grpBox_Security.Enabled = false;
                // The group box is now enabled, so this keeps the drop-down greyed unless a
                // specific page code is chosen.
                uxpVM1PageCodeDropDown.Enabled = radioBtn_SpecificPageCode.Checked; 

            }
            else if (selectedAuxPortMode.Equals(PagingStationAuxPortModes.SecurityAccess))
            {
                grpBox_RmtCtrl.Enabled = false;
                grpBox_Jetway.Enabled = false;
                grpBox_Security.Enabled = true;
            }

            OnModified();
        }

        private void OnPageCodeDropDownSelectedIndexChanged(object sender, EventArgs e)
        {
            OnModified();
        }

        private void OnModified()
        {
            // Sends this panel as sender with fresh EventArgs. It does nothing when no handler is
            // attached.
            if (AfterModified != null) { AfterModified(this, new EventArgs()); }
        }

        /// <summary>
        /// Returns true unless all three conditions hold: a remote-control mode (RemoteControl or
        /// RemoteControlViaLSI), a Discrete PTT source and Discrete security locking. For example,
        /// RemoteControl with Discrete PTT and Discrete locking is switched to Serial locking and
        /// returns false. That switch raises AfterModified twice through the radio handlers.
        /// </summary>
        private bool ValidateSecurityLockingMethod()
        {
            if (AuxPortMode.Equals(PagingStationAuxPortModes.RemoteControl) || AuxPortMode.Equals(PagingStationAuxPortModes.RemoteControlViaLSI))
            {
                if (PTTSource.Equals(PagingStationPTTSources.Discrete))
                {
                    if (SecurityLockingMethod.Equals(PagingStationSecurityLockingMethods.Discrete))
                    {
                        SecurityLockingMethod = PagingStationSecurityLockingMethods.Serial;
                        return false;
                    }
                }
            }

            return true;
        }

        /// <summary>
        /// Builds the mode list according to the station type and binds it. Neither list contains
        /// SecurityAccess.
        /// </summary>
        public void BindEnumDescriptionToComboBox(bool isEmergencyPagingStation)
        {
            // When this panel is used for an emergency paging station, the auxiliary mic functionality will be removed as
            // an option.  This is because emergency paging stations utilize paging zones for single way communication.  The
            // auxiliary mic functionality is for interrupting voice announcements and is not relevant to emergency paging
            // stations.
            //
            // As a result of removing Auxiliary Mic functionality from emergency paging stations, we can remove the groupbox
            // thats deals with the Jetway emulation module.

            if (isEmergencyPagingStation) { grpBox_Jetway.Visible = false; }

            // The security box is disabled and hidden for both station types. The mode handler can
            // enable it again, but it stays invisible.
            grpBox_Security.Enabled = false;
            grpBox_Security.Visible = false;

            if (isEmergencyPagingStation)
            {
                // Emergency stations offer Disabled, RemoteControl and RemoteControlViaLSI.
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.Disabled)
                    , PagingStationAuxPortModes.Disabled);
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.RemoteControl)
                    , PagingStationAuxPortModes.RemoteControl);
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.RemoteControlViaLSI)
                    , PagingStationAuxPortModes.RemoteControlViaLSI);
            }
            else
            {
                // Other stations offer Disabled, RemoteControl and AuxiliaryMicrophone.
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.Disabled)
                        , PagingStationAuxPortModes.Disabled);
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.RemoteControl)
                        , PagingStationAuxPortModes.RemoteControl);
                auxPortModeList.Add(EnumHelper.GetDescription(PagingStationAuxPortModes.AuxiliaryMicrophone)
                        , PagingStationAuxPortModes.AuxiliaryMicrophone);
            }

            // Binding the dictionary through a BindingSource lists its KeyValuePair entries. The
            // combo box then shows each Key and reports each Value as SelectedValue, which the
            // AuxPortMode getter casts back to the enum.
            cbBox_AuxPortMode.DisplayMember = "Key";
            cbBox_AuxPortMode.ValueMember = "Value";
            cbBox_AuxPortMode.DataSource = new BindingSource(auxPortModeList, null);
            // Disabled is first in both lists. Setting it here makes the default explicit and
            // relies on the mode handler to grey out the dependent group boxes.
            AuxPortMode = PagingStationAuxPortModes.Disabled;
        }

        public void ReleaseEventHandlers()
        {
            // Subscribers are dropped before the control handlers are detached, so no change made
            // during teardown reaches outside code.
            AfterModified = null;

            // These unhook the handlers wired in InitializeComponent. Afterwards, changes to the
            // controls no longer update enablement or raise events.
            radioBtn_PTTLocal.CheckedChanged -= OnPTTSourceChanged;
            radioBtn_PTTDiscrete.CheckedChanged -= OnPTTSourceChanged;
            radioBtn_PTTSerial.CheckedChanged -= OnPTTSourceChanged;
            radioBtn_AudioLocal.CheckedChanged -= OnAudioSourceChanged;
            radioBtn_AudioRemote.CheckedChanged -= OnAudioSourceChanged;
            radioBtn_SpecificPageCode.CheckedChanged -= OnPageCodeOptionChanged;
            radioBtn_DefaultPageCode.CheckedChanged -= OnPageCodeOptionChanged;
            radioBtn_SecuritySerial.CheckedChanged -= OnSecurityMethodChanged;
            radioBtn_SecurityDiscrete.CheckedChanged -= OnSecurityMethodChanged;
            cbBox_AuxPortMode.SelectedIndexChanged -= OnAuxPortModeSelectedIndexChanged;
            uxpVM1PageCodeDropDown.SelectedIndexChanged -= OnPageCodeDropDownSelectedIndexChanged;

            // Passes the release down to the page-code drop-down's own handlers.
            uxpVM1PageCodeDropDown.ReleaseEventHandlers();
        }
    }
}
