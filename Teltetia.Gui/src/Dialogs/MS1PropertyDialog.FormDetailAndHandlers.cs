/*
 * Fills the MS1 dialog's controls from the device held in ms1 and reacts to edits made in them.
 * SetFormDetail copies each setting into its control. The VoIP extension, email notification and
 * VoIP route grids get lists of new objects, which the add and remove handlers then change in
 * place. Most handlers end in OnConfigGeneralChanged, whose effect the load undoes by clearing
 * ConfigModified at its end, so edits count only after the load finishes. Project events about pin
 * groups, page codes and the universe redraw the pin group list or the extension grid instead of
 * recording an edit. A few handlers also enable dependent controls, reorder codecs or open a grid
 * editor.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// The event handlers the MS1 dialog's controls and the project's observer events are wired
    /// to: most record that the configuration was changed, some also enable the controls that
    /// depend on the change or edit the VoIP route, email notification and codec lists.
    /// </summary>
    public partial class MS1PropertyDialog : HardwarePropertyViewDialog
    {
        /// <summary>
        /// Copies the device into the form, the reverse of SetEntityDetail. The grids get copies
        /// of the device's lists, so nothing reaches the device before Apply.
        /// </summary>
        public override void SetFormDetail()
        {
            // Runs first, so the parts of the form shared with other hardware are filled before
            // the MS1 settings.
            base.SetFormDetail();

            ipAddressIPAddressControl.SetAddress(ms1.ControlIPAddress);
            txtVoipAddress.SetAddress(ms1.Voip.IPAddress);
            txtVoipNetMask.SetAddress(ms1.Voip.NetMask);
            txtVoipGateway.SetAddress(ms1.Voip.Gateway);
            // Both radio buttons are set from the one flag, so exactly one of them ends up checked
            // whatever the form showed before.
            radioBtnUseVoIPPort.Checked = ms1.Voip.UseDedicatedVoIPPort;
            radioBtnUseControlPort.Checked = !ms1.Voip.UseDedicatedVoIPPort;

            // A new PageCode is made on every load and given to each copied extension whose page
            // code is null, so all such extensions share this one object and none of them has a
            // null page code.
            defaultPageCode = new PageCode();
            voipExtensionDataSource = new List<VoIPExtension>();
            foreach (VoIPExtension extension in ms1.VoIPExtensions)
            {
                VoIPExtension copy = new VoIPExtension(extension);
                copy.MappedPageCode = extension.MappedPageCode ?? defaultPageCode;
                voipExtensionDataSource.Add(copy);
            }
            voipExtensionGrid.DataSource = voipExtensionDataSource;
            voicePromptPanel.SetControlDetail(ms1.VoIPPrompts, ms1.DeviceType);

            cbxVoipEnabled.Checked = ms1.VoipEnabled;
            cbxQualify.Checked = ms1.Voip.Qualify;
            cboInsecure.SelectedValue = ms1.Voip.Insecure;
            if (cboInsecure.SelectedIndex < 0)
            {
                // Port and No are not offered (a new MS1 starts with Port): the first offered value shows.
                cboInsecure.SelectedIndex = 0;
            }
            cbxCanInvite.Checked = ms1.Voip.CanInvite;
            txtUserName.Text = ms1.Voip.UserName;
            txtPassword.Text = ms1.Voip.Password;
            spinCallLimit.Value = ms1.Voip.CallLimit;
            cbxAllowAllUsers.Checked = ms1.Voip.AllowCallFromAnyUser;
            txtMaxReg.Value = ms1.Voip.MaxRegistrationTime;
            txtMinReg.Value = ms1.Voip.MinRegistrationTime;
            txtDefaultReg.Value = ms1.Voip.DefaultRegistrationTime;
            txtSipT1Timer.Value = ms1.Voip.SipT1Timer;
            txtRtpTimeout.Value = ms1.Voip.RtpTimeout;
            cboDtmfMode.SelectedValue = ms1.Voip.DtmfMode;
            txtMaxJitter.Value = ms1.Voip.MaxJitterBuffer;
            cbxSendCompactSIPHeaders.Checked = ms1.Voip.SendCompactS1Headers;
            // The combo is matched by its text, so its items must be the enum names;
            // cboQos_SelectedIndexChanged compares this same text with QoS.ToS.
            cboQos.Text = ms1.Voip.Qos.ToString();
            cboPrecedence.Text = ms1.Voip.IpPrecedence.ToString();
            cbxLowDelay.Checked = ms1.Voip.LowDelay;
            cbxThroughput.Checked = ms1.Voip.MaxThroughput;
            cbxReliability.Checked = ms1.Voip.Reliability;
            cbxMinCost.Checked = ms1.Voip.MinCost;
            cboDscpForSignalling.Text = ms1.Voip.DscpForSignaling.ToString();
            cboDscpForRtp.Text = ms1.Voip.DscpForRtp.ToString();
            LoadCodecs(ms1);
            allowNonStandardG726CheckBox.Checked = ms1.Voip.AllowNonStandardG726;
            txtDtmfTones.Text = ms1.Voip.DtmfTones;
            spinDtmfTonesWaitPeriod.Value = ms1.Voip.DtmfTonesWaitTimeout;

            enableEmailNotificationCheckBox.Checked = ms1.Email.EmailNotificationEnabled;
            // Any method other than DirectSend shows as relay via SMTP, so exactly one of the two
            // buttons is checked.
            directSendRadioButton.Checked = ms1.Email.EmailTransmissionMethod == EmailTransmissionMethods.DirectSend;
            relayViaSMTPRadioButton.Checked = !directSendRadioButton.Checked;
            smtpServerTextBox.Text = ms1.Email.SMTPServer;
            useSMTPAuthenticationCheckBox.Checked = ms1.Email.UseSMTPAuthentication;
            smtpUsernameTextBox.Text = ms1.Email.SMTPUsername;
            smtpPasswordTextBox.Text = ms1.Email.SMTPPassword;
            useNonStandardSMTPPortCheckBox.Checked = ms1.Email.UseNonStandardSMTPPort;
            smtpPortNumericUpDown.Value = ms1.Email.SMTPPort;
            emailNotificationDataSource = new List<EmailNotification>();
            foreach (EmailNotification notification in ms1.Email.EmailNotifications)
            {
                // Each notification is rebuilt from its fields and its list of sources, so grid
                // edits land on an object separate from the device's.
                emailNotificationDataSource.Add(new EmailNotification(notification.SourceEmail, notification.DestinationEmail,
                    notification.Frequency, notification.GetSources(), notification.Attachment));
            }
            emailNotificationGrid.DataSource = emailNotificationDataSource;

            voipRouteDataSource = new List<VoIPRoute>();
            foreach (VoIPRoute route in ms1.VoIPRoutes)
            {
                // Only the network, subnet mask and gateway are carried into the grid's route
                // objects.
                voipRouteDataSource.Add(new VoIPRoute(route.Network, route.SubnetMask, route.Gateway));
            }
            voipRouteGrid.DataSource = voipRouteDataSource;

            enableRS232CheckBox.Checked = ms1.RS232Enabled;
            baudRateComboBox.SelectedValue = ms1.RS232Settings.BaudRate;
            stopBitsComboBox.SelectedValue = ms1.RS232Settings.StopBits;
            parityComboBox.SelectedValue = ms1.RS232Settings.Parity;
            dataBitsComboBox.SelectedValue = ms1.RS232Settings.DataBits;
            flowControlComboBox.SelectedValue = ms1.RS232Settings.FlowControl;

            // Each preamble button is set from its own comparison; the Custom mode is shown on the
            // Device button.
            preamblePanel.DeviceRadioButton.Checked = ms1.PreambleMode == PreambleMode.Custom;
            preamblePanel.WorldRadioButton.Checked = ms1.PreambleMode == PreambleMode.World;
            preamblePanel.UniverseRadioButton.Checked = ms1.PreambleMode == PreambleMode.Universe;
            preamblePanel.SetPreambleList(ms1.Preambles);

            radioBtnUseLiwpPort.Checked = ms1.UseDedicatedLiveInterworldPagingPort;
            radioBtnUseControlPortForLiwp.Checked = !ms1.UseDedicatedLiveInterworldPagingPort;
            ipLan4GatewayAddressControl.SetAddress(ms1.Lan4GatewayIPAddress);
            ipLan4AddressControl.SetAddress(ms1.Lan4IPAddress);
            ipLan4SubNetMaskAddressControl.SetAddress(ms1.Lan4SubNetMaskIPAddress);
            jitterBufferComboBox.SelectedValue = ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMode;
            maxBufferSizeSpinEdit.Value = ms1.AdvancedLiveInterworldPagingConfig.JitterBufferMaxSize;
            resyncThresholdSpinEdit.Value = ms1.AdvancedLiveInterworldPagingConfig.JitterBufferResyncThreshold;
            targetExtraSpinEdit.Value = ms1.AdvancedLiveInterworldPagingConfig.JitterBufferTargetExtra;
            sipCoSPrioritySpinEdit.Value = ms1.AdvancedLiveInterworldPagingConfig.SipL2CoSPriority;
            sipQoSDiffServComboBox.SelectedValue = ms1.AdvancedLiveInterworldPagingConfig.SipL3QoSDiffserv;
            rtpCoSPrioritySpinEdit.Value = ms1.AdvancedLiveInterworldPagingConfig.RtpL2CoSPriority;
            rtpQoSDiffServComboBox.SelectedValue = ms1.AdvancedLiveInterworldPagingConfig.RtpL3QoSDiffserv;

            LoadPinGroups(ms1);
            // Filling the controls fires their changed handlers; a freshly loaded form is not edited.
            ConfigModified = false;
        }

        /// <summary>
        /// Orders VoIP extension numbers by value (so "9" comes before "10"); text that is not a
        /// number sorts as text, after the numbers.
        /// </summary>
        private static int CompareVoIPExtensionNumbers(string value1, string value2)
        {
            // For "9" and "10" both parse and 9 < 10 gives a negative result. For "12" and "abc"
            // only the first parses, so -1 puts the number first. long.TryParse also accepts a
            // leading sign and surrounding spaces, so "-3" sorts before "0". A value past the
            // range of long fails to parse and sorts with the text.
            long number1;
            long number2;
            bool isNumber1 = long.TryParse(value1, out number1);
            bool isNumber2 = long.TryParse(value2, out number2);
            if (isNumber1 && isNumber2)
            {
                return number1.CompareTo(number2);
            }
            // Reached when at most one side is a number: if exactly one is, the number comes
            // first.
            if (isNumber1 != isNumber2)
            {
                return isNumber1 ? -1 : 1;
            }
            // Neither side parses here. Ordinal comparison goes by character code, so "B" sorts
            // before "a". A null string fails TryParse, and it sorts before any other text; two
            // nulls compare equal.
            return string.Compare(value1, value2, StringComparison.Ordinal);
        }

        private void OnFrequencyComboEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            // Raised while the value is changing, before the new value is committed, so the change
            // is recorded at that point.
            OnConfigGeneralChanged(sender, e);
        }

        private void OnVoIPEnabledCheckedChanged(object sender, EventArgs e)
        {
            // The VoIP controls are shown or hidden to match the box before the change is
            // recorded.
            ShowHideVoIPControls();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnPreamblePanelModified(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void PinGroupItemChecked(object sender, ItemCheckedEventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// A pin group added, changed or deleted in the project is shown in the list again (the
        /// checks follow the device's saved pin groups).
        /// </summary>
        private void OnPinGroupAdded(object sender, PinGroupEventArgs e)
        {
            ReloadPinGroups();
        }

        private void OnPinGroupUpdated(object sender, PinGroupEventArgs e)
        {
            ReloadPinGroups();
        }

        private void OnPinGroupDeleted(object sender, PinGroupEventArgs e)
        {
            ReloadPinGroups();
        }

        private void ReloadPinGroups()
        {
            // The ItemChecked handler is detached before the list is rebuilt, so checks set while
            // loading do not reach PinGroupItemChecked and mark the configuration as changed.
            lvPinGroups.ItemChecked -= PinGroupItemChecked;
            LoadPinGroups(ms1);
        }

        /// <summary>
        /// The extensions show their page codes, so a page code change is shown in the grid.
        /// </summary>
        private void OnPageCodeAdded(object sender, PageCodeEventArgs e)
        {
            voipExtensionGrid.RefreshDataSource();
        }

        private void OnPageCodeDeleted(object sender, PageCodeEventArgs e)
        {
            voipExtensionGrid.RefreshDataSource();
        }

        private void OnPageCodeUpdated(object sender, PageCodeEventArgs e)
        {
            voipExtensionGrid.RefreshDataSource();
        }

        private void OnUniverseUpdated(object sender, UniverseEntityEventArgs e)
        {
            // A universe change redraws the extension grid in the same way as a page code change.
            voipExtensionGrid.RefreshDataSource();
        }

        /// <summary>
        /// The page code list of an extension offers the page codes of the MS1's world.
        /// </summary>
        private void OnPageCodeComboBoxQueryPopUp(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The list is emptied and refilled each time it opens, so page codes added since the
            // last opening appear and none appear twice.
            pageCodeComboBox.Items.Clear();
            foreach (PageCode pageCode in ms1.World.PageCodes)
            {
                pageCodeComboBox.Items.Add(pageCode);
            }
        }

        private void OnExtensionOptionValueChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnIPAddressFieldChanged(object sender, Teltetia.Win32Controls.FieldChangedEventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnAllowNonStandardG726CheckBoxCheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void btnSelectAll_Click(object sender, EventArgs e)
        {
            // Checks every codec in the list, then records the change once.
            CheckItems(true);
            OnConfigGeneralChanged(sender, e);
        }

        private void lsAllowedCodecs_ItemCheck(object sender, ItemCheckEventArgs e)
        {
            // ItemCheck is raised before the item's check state changes; only the fact that
            // something changed is recorded here.
            OnConfigGeneralChanged(sender, e);
        }

        private void btnMoveUp_Click(object sender, EventArgs e)
        {
            MoveSelectedCodec(-1);
            OnConfigGeneralChanged(sender, e);
        }

        private void btnMoveDown_Click(object sender, EventArgs e)
        {
            MoveSelectedCodec(1);
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Moves the selected codec one place up (-1) or down (1) in the order of preference,
        /// keeping its check.
        /// </summary>
        private void MoveSelectedCodec(int offset)
        {
            int index = lsAllowedCodecs.SelectedIndex;
            int newIndex = index + offset;
            // Nothing moves when no codec is selected (index -1), when the first item would move
            // up (newIndex -1), or when the last item would move down (newIndex equal to the
            // count).
            if (index < 0 || newIndex < 0 || newIndex >= lsAllowedCodecs.Items.Count)
            {
                return;
            }
            object item = lsAllowedCodecs.Items[index];
            // Read before the item is removed, because the list does not keep the check of a
            // removed item.
            bool isChecked = lsAllowedCodecs.GetItemChecked(index);
            lsAllowedCodecs.Items.RemoveAt(index);
            // Example: items A, B, C with B selected (index 1) and offset -1 give newIndex 0.
            // After RemoveAt the list is A, C, and Insert gives B, A, C. newIndex is still a valid
            // position after the removal, because it was checked against the count before it.
            lsAllowedCodecs.Items.Insert(newIndex, item);
            lsAllowedCodecs.SetItemChecked(newIndex, isChecked);
            // The selection is set again so the moved codec stays selected and can be moved
            // another step.
            lsAllowedCodecs.SelectedIndex = newIndex;
        }

        private void cbxLowDelay_CheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// The type of service settings apply to ToS, the code points to DiffServ.
        /// </summary>
        private void cboQos_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Any value other than ToS, including text that is not in the list, enables the two
            // DSCP boxes and disables the type of service ones.
            bool typeOfService = cboQos.Text == QoS.ToS.ToString();
            cboPrecedence.Enabled = typeOfService;
            cbxLowDelay.Enabled = typeOfService;
            cbxThroughput.Enabled = typeOfService;
            cbxReliability.Enabled = typeOfService;
            cbxMinCost.Enabled = typeOfService;
            cboDscpForSignalling.Enabled = !typeOfService;
            cboDscpForRtp.Enabled = !typeOfService;
        }

        private void OnMB1NetworkConnectionTypeSelectedValueChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnAllowCallFromAnyUserCheckedChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnAddVoIPRouteButtonClicked(object sender, EventArgs e)
        {
            // A List does not tell the grid that a row was added, so the grid is refreshed by hand
            // before the focused row is selected.
            voipRouteDataSource.Add(new VoIPRoute());
            voipRouteGrid.RefreshDataSource();
            voipRouteGridView.SelectRow(voipRouteGridView.FocusedRowHandle);
            SetVoIPRouteGridButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnRemoveVoIPRouteButtonClicked(object sender, EventArgs e)
        {
            // Selected rows are deleted when there are any; otherwise only the focused row is
            // deleted. Nothing is deleted when no row has focus (negative handle).
            if (voipRouteGridView.SelectedRowsCount > 0)
            {
                voipRouteGridView.DeleteSelectedRows();
            }
            else if (voipRouteGridView.FocusedRowHandle >= 0)
            {
                voipRouteGridView.DeleteRow(voipRouteGridView.FocusedRowHandle);
            }
            // Closes any editor left open on a removed row, then works out the route button states
            // again.
            voipRouteGridView.HideEditor();
            SetVoIPRouteGridButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// The VoIP address settings apply only when VoIP uses its own port.
        /// </summary>
        private void OnPortSelectionForVoIPChanged(object sender, EventArgs e)
        {
            panelVoipNetwork.Enabled = radioBtnUseVoIPPort.Checked;
            // Called after the panel is enabled or disabled, so the route button states are worked
            // out with the new port choice.
            SetVoIPRouteGridButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// The LAN 4 address settings apply only when live inter-world paging uses its own port.
        /// </summary>
        private void OnPortSelectionForLiwpChanged(object sender, EventArgs e)
        {
            // All three LAN 4 address fields follow the dedicated-port button together.
            ipLan4AddressControl.Enabled = radioBtnUseLiwpPort.Checked;
            ipLan4SubNetMaskAddressControl.Enabled = radioBtnUseLiwpPort.Checked;
            ipLan4GatewayAddressControl.Enabled = radioBtnUseLiwpPort.Checked;
            OnConfigGeneralChanged(sender, e);
        }

        private void OnAddEmailNotificationButtonClicked(object sender, EventArgs e)
        {
            emailNotificationDataSource.Add(new EmailNotification());
            // The new empty notification is only in the list until the grid is refreshed; the
            // focused row is then selected and the buttons are updated.
            emailNotificationGrid.RefreshDataSource();
            emailNotificationGridView.SelectRow(emailNotificationGridView.FocusedRowHandle);
            SetEmailNotificationGridButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Notifications are edited in the grid: this opens the editor of the focused cell.
        /// </summary>
        private void OnEditEmailNotificationButtonClicked(object sender, EventArgs e)
        {
            emailNotificationGridView.ShowEditor();
        }

        private void OnRemoveEmailNotificationButtonClicked(object sender, EventArgs e)
        {
            // The same rule as for VoIP routes: delete the selected rows, or else the focused row
            // if one has focus.
            if (emailNotificationGridView.SelectedRowsCount > 0)
            {
                emailNotificationGridView.DeleteSelectedRows();
            }
            else if (emailNotificationGridView.FocusedRowHandle >= 0)
            {
                emailNotificationGridView.DeleteRow(emailNotificationGridView.FocusedRowHandle);
            }
            emailNotificationGridView.HideEditor();
            SetEmailNotificationGridButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnBaudRateComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnEnableRS232CheckedChanged(object sender, EventArgs e)
        {
            // The RS-232 controls are enabled or disabled to match the box before the change is
            // recorded.
            EnableDisableRS232Support(enableRS232CheckBox.Checked);
            OnConfigGeneralChanged(sender, e);
        }
    }
}
