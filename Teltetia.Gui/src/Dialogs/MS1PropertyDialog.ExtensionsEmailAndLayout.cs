/*
 * Drives the MS1 property dialog's email-notification page, its three editable grids and the
 * form's first layout. Check boxes and radio buttons on the email page recompute which controls
 * are enabled through UpdateEnabledStateOfControlOnEmailNotificationsPage. Every handler that
 * changes a value then passes the edit to OnConfigGeneralChanged. The extension, route and email
 * grids share one selection handler and one key handler, which pick their action by comparing the
 * sender with each view. On the extension grid, IsVoIPExtensionOptionEditable decides whether an
 * editor may open, whether a check box is drawn greyed and whether a cell shows a tooltip.
 * LayoutForm binds combo boxes, sets icons and spin ranges and builds the disabled overlays, and
 * SaveVoIPExtensions writes the grid's rows back into an MS1.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.DXErrorProvider;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using Teltetia.Core;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Services;
using Teltetia.Gui.Wizards;
using Teltetia.Resource;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DevicePanels;

namespace Teltetia.Gui.Dialogs
{
    /// <summary>
    /// Property dialog to edit the properties of a MS1.
    /// </summary>
    public partial class MS1PropertyDialog : HardwarePropertyViewDialog
    {
        

        #region Private methods

        /// <summary>
        /// Recomputes enabled states from the current check and radio states alone, so it can be
        /// called after any change and always gives the same result. Example: notifications on with
        /// direct send chosen leaves both radio buttons and the notification group enabled but the
        /// SMTP group disabled.
        /// </summary>
        private void UpdateEnabledStateOfControlOnEmailNotificationsPage()
        {
            if (enableEmailNotificationCheckBox.Checked)
            {
                directSendRadioButton.Enabled = true;
                relayViaSMTPRadioButton.Enabled = true;
                // The SMTP group is enabled only while relaying is chosen, so choosing direct send
                // greys it even with notifications on.
                smtpSettingsGroupBox.Enabled = relayViaSMTPRadioButton.Checked;
                notificationSettingsGroupBox.Enabled = true;
            }
            else
            {
                directSendRadioButton.Enabled = false;
                relayViaSMTPRadioButton.Enabled = false;
                smtpSettingsGroupBox.Enabled = false;
                notificationSettingsGroupBox.Enabled = false;
            }

            // These three are set outside the if/else, so they follow their own check boxes
            // whether notifications are on or off.
            smtpUsernameTextBox.Enabled = useSMTPAuthenticationCheckBox.Checked;
            smtpPasswordTextBox.Enabled = useSMTPAuthenticationCheckBox.Checked;
            smtpPortNumericUpDown.Enabled = useNonStandardSMTPPortCheckBox.Checked;
        }

        /// <summary>
        /// Shared by both transmission radio buttons. The relay choice decides whether the SMTP
        /// group is enabled, so the states are recomputed before the change is reported.
        /// </summary>
        private void OnEmailTransmissionTypeRadioButtonsCheckChanged(object sender, EventArgs e)
        {
            UpdateEnabledStateOfControlOnEmailNotificationsPage();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// One handler serves the extension, route and email grids and refreshes only the matching
        /// toolbar. A sender that is not a GridView, or is another view, is ignored.
        /// </summary>
        private void OnGridViewSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid != null)
            {
                if (grid.Equals(voipExtensionGridView))
                {
                    SetExtensionToolStripButtonStates();
                    return;
                }
                if (grid.Equals(voipRouteGridView))
                {
                    SetVoIPRouteGridButtonStates();
                    return;
                }
                if (grid.Equals(emailNotificationGridView))
                {
                    SetEmailNotificationGridButtonStates();
                    return;
                }
            }
        }

        /// <summary>
        /// Delete is routed to the matching button's PerformClick, so keyboard and toolbar removal
        /// run the same handler. The !IsEditing test lets Delete act on text inside an open cell
        /// editor instead of removing rows.
        /// </summary>
        private void OnGridViewKeyDown(object sender, KeyEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            if (grid != null && !grid.IsEditing)
            {
                if (e.KeyCode == Keys.Delete)
                {
                    if (grid.Equals(voipExtensionGridView))
                    {
                        deleteExtensionButton.PerformClick();
                        return;
                    }
                    if (grid.Equals(voipRouteGridView))
                    {
                        deleteRouteButton.PerformClick();
                        return;
                    }
                    if (grid.Equals(emailNotificationGridView))
                    {
                        removeEmailButton.PerformClick();
                        return;
                    }
                    // A Delete on a view that is none of the three does nothing.
                    return;
                }
                else if (e.KeyCode == Keys.Escape)
                {
                    // Escape clears the selection row by row but leaves the focused row as it is.
                    foreach (int index in grid.GetSelectedRows())
                    {
                        grid.UnselectRow(index);
                    }
                }
            }
        }

        /// <summary>
        /// Turning the master switch on or off changes the enabled state of every control on the
        /// page, so the states are recomputed before the change is reported.
        /// </summary>
        private void OnEnableEmailNotificationsCheckboxCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStateOfControlOnEmailNotificationsPage();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnUseSMTPAuthenticationCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStateOfControlOnEmailNotificationsPage();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnUseNonStandardSMTPPortCheckBoxCheckedChanged(object sender, EventArgs e)
        {
            UpdateEnabledStateOfControlOnEmailNotificationsPage();
            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Text and number edits only need to be reported. They do not change which controls are
        /// enabled, so these handlers skip the enabled-state update.
        /// </summary>
        private void OnSMTPUsernameChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnSMTPPasswordChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnSMTPAuthenicationTypeChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnSMTPPortNumberChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }

        private void OnSMTPServerChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(sender, e);
        }




        /// <summary>
        /// The cell and value in the event arguments are not used. The dialog itself is passed as
        /// the sender so the edit counts as a general configuration change.
        /// </summary>
        private void OnGridViewCellValueChanging(object sender, CellValueChangedEventArgs e)
        {
            OnConfigGeneralChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The wizard needs at least one supported page code. With none, an error box is shown and
        /// nothing opens. The wizard receives the current extension data source along with the
        /// world and the page codes.
        /// </summary>
        private void OnExtensionWizardButtonClicked(object sender, EventArgs e)
        {
            List<PageCode> availablePageCodes = GetSupportedPageCodes();
            if (availablePageCodes.Count == 0)
            {
                MessageBox.Show(Resources.IdMS1VoIPNoSuitablePageCodeForWizard, Resources.IdMS1VoIPExtensionWizardErrorCaption, MessageBoxButtons.OK, MessageBoxIcon.Hand);
                return;
            }

            VoIPExtensionWizard wizard = new VoIPExtensionWizard(ms1.World, availablePageCodes, voipExtensionDataSource);
            // Cancelling the wizard leaves the grid and the configuration untouched.
            if (wizard.ShowDialog() != DialogResult.OK)
            {
                return;
            }

            List<VoIPExtension> newVoIPExtensionList = wizard.VoIPExtensionList;
            // Only the extensions returned by an accepted wizard reach the grid. The toolbar,
            // focus and change report follow.
            AddNewVoIPExtensionsToGrid(newVoIPExtensionList, true);

            SetExtensionToolStripButtonStates();
            voipExtensionGridView.Focus();
            OnConfigGeneralChanged(this, e);
        }

        /// <summary>
        /// Copies the focused cell's value into the same column of every other data row and
        /// re-validates each row it changes. Example: with five rows, focused row 2 and a ring
        /// duration of 3, rows 0, 1, 3 and 4 get 3.
        /// </summary>
        private void OnContextDuplicateThisColumnClicked(object sender, EventArgs e)
        {
            // The column was set as focused by OnExtensionGridViewPopupMenuShowing just before the
            // menu opened, so this is the header that was right-clicked.
            GridColumn column = voipExtensionGridView.FocusedColumn;
            object valueToDuplicate = voipExtensionGridView.FocusedValue;
            for (int i = 0; i < voipExtensionGridView.DataRowCount; i++)
            {
                if (i != voipExtensionGridView.FocusedRowHandle)
                {
                    voipExtensionGridView.SetRowCellValue(i, column, valueToDuplicate);
                    VoIPExtension voipExtension = voipExtensionGridView.GetRow(i) as VoIPExtension;
                    ValidateVoIPExtensionOptions(voipExtension);
                }
            }
            // The data source is refreshed once after the loop, not once per row.
            voipExtensionGrid.RefreshDataSource();
            OnConfigGeneralChanged(this, e);
        }

        /// <summary>
        /// Opens the duplicate-column menu only on a column header click, only when the grid has
        /// more than one row, and never for the extension or paging mode columns. With a single row
        /// there is no other row to copy into.
        /// </summary>
        private void OnExtensionGridViewPopupMenuShowing(object sender, DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventArgs e)
        {
            DevExpress.XtraGrid.Views.Grid.GridView grid = sender as DevExpress.XtraGrid.Views.Grid.GridView;
            DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = e.HitInfo;
            if (grid != null && grid.RowCount > 1 && hitInfo != null && hitInfo.InColumn)
            {
                if (hitInfo.Column != extensionColumn && hitInfo.Column != pagingModeColumn)
                {
                    // The column is focused first because the duplicate handler reads
                    // FocusedColumn and FocusedValue rather than the hit info.
                    grid.FocusedColumn = hitInfo.Column;
                    extensionGridContextMenuStrip.Show(voipExtensionGrid, e.Point);
                }
            }
        }

        private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            // Acts only when no tooltip has been chosen yet and the pointer is over the extension
            // grid.
            if (e.Info == null && e.SelectedControl == voipExtensionGrid)
            {
                // Headers get a titled explanation for each known column, while data cells get a
                // tooltip only when they are not editable. Columns not listed here get no header
                // tooltip.
                DevExpress.XtraGrid.Views.Grid.ViewInfo.GridHitInfo hitInfo = (voipExtensionGrid.FocusedView as DevExpress.XtraGrid.Views.Grid.GridView).CalcHitInfo(e.ControlMousePosition);
                if (hitInfo.InColumn)
                {
                    if (hitInfo.Column.Equals(extensionColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionNumberExplanation, Resources.IdExtensionNumber);
                        return;
                    }
                    if (hitInfo.Column.Equals(pageCodeColumn))
                    {
                        string stringToDisplay = Resources.IdExtensionOptionMappedPageCodeExplanation;
                        e.Info = new ToolTipControlInfo(hitInfo.Column, stringToDisplay, Resources.IdMappedPageCode);
                        return;
                    }
                    if (hitInfo.Column.Equals(pagingModeColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionPagingModeExplanation, Resources.IdPagingMode);
                        return;
                    }
                    if (hitInfo.Column.Equals(ringDurationColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionRingCountExplanation, Resources.IdRingDuration);
                        return;
                    }
                    if (hitInfo.Column.Equals(pinAccessColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionPinAccessExplanation, Resources.IdPinAccess);
                        return;
                    }
                    if (hitInfo.Column.Equals(welcomeColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionWelcomePromptExplanation, Resources.IdWelcomePrompt);
                        return;
                    }
                    if (hitInfo.Column.Equals(pageNowColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionPageNowPromptExplanation, Resources.IdPageNowPrompt);
                        return;
                    }
                    if (hitInfo.Column.Equals(pageRecordedColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionPageRecordedPromptExplanation, Resources.IdPageRecordedPrompt);
                        return;
                    }
                    if (hitInfo.Column.Equals(hangUpColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionHangUpExplanation, Resources.IdTransmitPageAfterHangUp);
                        return;
                    }
                    if (hitInfo.Column.Equals(continuousColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionContinuousPagingExplanation, Resources.IdContinuousPaging);
                        return;
                    }
                    if (hitInfo.Column.Equals(conferenceColumn))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, Resources.IdExtensionOptionConferenceSynchronisationExplanation, Resources.IdConferenceSynchronisation);
                        return;
                    }
                }
                else if (hitInfo.InRowCell)
                {
                    // The text shown is whatever voipExtensionOptionNotEditableReason holds after
                    // this check. Editable cells get no tooltip.
                    if (!IsVoIPExtensionOptionEditable(hitInfo.Column, hitInfo.RowHandle))
                    {
                        e.Info = new ToolTipControlInfo(hitInfo.Column, voipExtensionOptionNotEditableReason);
                        return;
                    }
                }
            }
        }

        /// <summary>
        /// Non-editable check box cells are drawn with a disabled check state. e.Handled is not
        /// set, so the grid still draws the cell, only with the changed state. Cells whose editor
        /// is not a check edit are drawn as usual.
        /// </summary>
        private void OnExtensionGridViewCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            if (!this.IsVoIPExtensionOptionEditable(e.Column, e.RowHandle))
            {
                CheckEditViewInfo viewInfo = (e.Cell as GridCellInfo).ViewInfo as CheckEditViewInfo;
                if (viewInfo != null)
                {
                    viewInfo.CheckInfo.State = DevExpress.Utils.Drawing.ObjectState.Disabled;
                }
            }
        }

        /// <summary>
        /// Only the extension column uses CompareVoIPExtensionNumbers in place of the grid's
        /// default comparison. Other columns keep the default because e.Handled stays false.
        /// </summary>
        private void OnExtensionGridViewCustomColumnSort(object sender, CustomColumnSortEventArgs e)
        {
            if (e.Column.Equals(extensionColumn))
            {
                string value1 = e.Value1 as string;
                string value2 = e.Value2 as string;
                e.Handled = true;
                e.Result = CompareVoIPExtensionNumbers(value1, value2);
            }
        }

        /// <summary>
        /// Uses the same editability test as the tooltip and custom draw handlers, so a greyed cell
        /// never opens an editor.
        /// </summary>
        private void OnExtensionGridViewShowingEditor(object sender, CancelEventArgs e)
        {
            if (!this.IsVoIPExtensionOptionEditable(voipExtensionGridView.FocusedColumn, voipExtensionGridView.FocusedRowHandle))
            {
                e.Cancel = true;
                return;
            }
        }

        private void OnAddExtensionButtonClicked(object sender, EventArgs e)
        {
            // A new row starts from the default page code and takes the lowest extension number
            // still available.
            VoIPExtension extension = new VoIPExtension(defaultPageCode);
            extension.Extension = GetLowestAvailableExtensionNumer();
            voipExtensionDataSource.Add(extension);
            // The grid is refreshed before the focused row is selected, so the selection reflects
            // the updated data source.
            voipExtensionGrid.RefreshDataSource();
            voipExtensionGridView.SelectRow(voipExtensionGridView.FocusedRowHandle);
            SetExtensionToolStripButtonStates();

            OnConfigGeneralChanged(this, e);
        }

        /// <summary>
        /// Selected rows take priority. With no selection, only the focused row is removed, and
        /// only when its handle is zero or more, which marks a data row rather than a group or
        /// new-item row.
        /// </summary>
        private void OnRemoveExtensionButtonClicked(object sender, EventArgs e)
        {
            if (voipExtensionGridView.SelectedRowsCount > 0)
            {
                voipExtensionGridView.DeleteSelectedRows();
            }
            else if (voipExtensionGridView.FocusedRowHandle >= 0)
            {
                voipExtensionGridView.DeleteRow(voipExtensionGridView.FocusedRowHandle);
            }
            // After the removal the newly focused row is selected and any open editor is closed,
            // then the toolbar buttons are updated for the new selection.
            voipExtensionGridView.SelectRow(voipExtensionGridView.FocusedRowHandle);
            voipExtensionGridView.HideEditor();
            SetExtensionToolStripButtonStates();

            OnConfigGeneralChanged(sender, e);
        }

        /// <summary>
        /// Copies each selected row into a new extension with a fresh number. With nothing selected
        /// no rows are added, but the grid is still refreshed and the change reported.
        /// </summary>
        private void OnDuplicateExtensionButtonClicked(object sender, EventArgs e)
        {
            if (voipExtensionGridView.SelectedRowsCount > 0)
            {
                foreach (int selectedRowHandle in voipExtensionGridView.GetSelectedRows())
                {
                    VoIPExtension extension = new VoIPExtension(voipExtensionGridView.GetRow(selectedRowHandle) as VoIPExtension);
                    // The number is taken after the previous copy was added to the data source, so
                    // each call sees the earlier copies.
                    extension.Extension = GetLowestAvailableExtensionNumer();
                    voipExtensionDataSource.Add(extension);

                    // The count is checked after each add. Example: 998 entries with five rows
                    // selected adds two copies, reaching 1000, and the loop stops.
                    if (voipExtensionDataSource.Count >= 1000)
                        break;
                }
            }
            voipExtensionGrid.RefreshDataSource();
            SetExtensionToolStripButtonStates();
            OnConfigGeneralChanged(sender, e);
        }

        private void OnAdvancedLiveInterworldPagingSettingChanged(object sender, EventArgs e)
        {
            OnConfigGeneralChanged(this, e);
        }

        private void OnJitterBufferComboBoxSelectedIndexChanged(object sender, EventArgs e)
        {
            // SelectedValue is unboxed as JitterBufferMode because LayoutForm binds this combo
            // with the enum key as its ValueMember.
            RefreshJitterBufferRelatedControls((JitterBufferMode)jitterBufferComboBox.SelectedValue);
            OnConfigGeneralChanged(this, e);
        }

        #endregion

        #region Protected methods

        /// <summary>
        /// The base layout runs first. Everything after it only sets up this dialog's controls, and
        /// the email page's enabled states are applied once the email controls have been filled.
        /// </summary>
        protected override void LayoutForm()
        {
            base.LayoutForm();

            propertyTabPage1.NavTextId = Resources.IdGeneralMenu;
            propertyTabPage1.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
            propertyTabPage2.NavTextId = Resources.IdWR1Zone;
            propertyTabPage2.NavIconId = ImageService.GetBitmap24x24("blank24.bmp");
            ptpVoipExtensions.NavTextId = Resources.IdVoIPExtensions;
            ptpVoipExtensions.NavIconId = ImageService.GetBitmap24x24("VoIP_24.png");
            ptpVoipAdvanced.NavIconId = ImageService.GetBitmap24x24("advanced_24.png");
            ptpVoipOptions.NavIconId = ImageService.GetBitmap24x24("voip_security_24.png");
            ptpVoipPrompts.NavIconId = ImageService.GetBitmap24x24("wav_24.png");
            ptpEmailNotification.NavIconId = ImageService.GetBitmap24x24("mail_24.png");
            optionsTabPage.NavIconId = ImageService.GetBitmap24x24("general24.bmp");
            preambleTabPage.NavIconId = ImageService.GetBitmap24x24("wav_24.png");

            // Example: a device named Lobby gets the title "Lobby - " followed by the MS1 config
            // title resource.
            Text = string.Format("{0} - {1}", ms1.Name, Resources.IdMS1ConfigTitle);

            cbId.IsSingleSwitch = false;

            // The data source is the enum's names, so this combo's items and values are name
            // strings, not enum values. The two DSCP combos below work the same way.
            cboQos.DataSource = Enum.GetNames(typeof(QoS));

            // Key and Value are the members of the KeyValuePair<Enum, string> entries that
            // EnumHelper.ToList returns, as the loop below shows. Key is the enum value and Value
            // is the display text.
            cboDtmfMode.DisplayMember = "Value";
            cboDtmfMode.ValueMember = "Key";
            cboDtmfMode.DataSource = Teltetia.Core.EnumHelper.ToList(typeof(Teltetia.Core.DualToneMultiFrequency));

            cboInsecure.DisplayMember = "Value";
            cboInsecure.ValueMember = "Key";
            ArrayList insecureSource = Teltetia.Core.EnumHelper.ToList(typeof(Teltetia.Core.Insecure)) as ArrayList;
            ArrayList filteredInsecureSource = new ArrayList();
            // Filtering works on a copy of the list, so the hidden Insecure values never reach
            // the combo box but stay in the enum.
            foreach (System.Collections.Generic.KeyValuePair<Enum, string> entry in insecureSource)
            {
                // Insecure.Port and Insecure.No are hidden from this GUI, as are the values of the later
                // scheme after Insecure.Very.
                if ((Insecure)entry.Key != Insecure.Port && (Insecure)entry.Key != Insecure.No && (Insecure)entry.Key <= Insecure.Very)
                {
                    filteredInsecureSource.Add(entry);
                }
            }
            // Only the filtered copy is bound, so the combo can only return one of the Insecure
            // keys that passed the filter.
            cboInsecure.DataSource = filteredInsecureSource;

            cboDscpForSignalling.DataSource = Enum.GetNames(typeof(DifferentiatedServicesCodePoint));
            cboDscpForRtp.DataSource = Enum.GetNames(typeof(DifferentiatedServicesCodePoint));

            // A fixed list of five baud rates. Each EnumComboBoxItem is bound through its Text for
            // display and its Value for the selected enum.
            EnumComboBoxItem<BaudRate>[] baudRates = new EnumComboBoxItem<BaudRate>[5];
            baudRates[0] = new EnumComboBoxItem<BaudRate>(BaudRate.Baud9600);
            baudRates[1] = new EnumComboBoxItem<BaudRate>(BaudRate.Baud19200);
            baudRates[2] = new EnumComboBoxItem<BaudRate>(BaudRate.Baud38400);
            baudRates[3] = new EnumComboBoxItem<BaudRate>(BaudRate.Baud57600);
            baudRates[4] = new EnumComboBoxItem<BaudRate>(BaudRate.Baud115200);

            baudRateComboBox.DisplayMember = "Text";
            baudRateComboBox.ValueMember = "Value";
            baudRateComboBox.DataSource = baudRates;

            EnumComboBoxItem<System.IO.Ports.StopBits>[] stopBitsList = new EnumComboBoxItem<System.IO.Ports.StopBits>[2];
            stopBitsList[0] = new EnumComboBoxItem<System.IO.Ports.StopBits>(System.IO.Ports.StopBits.One);
            stopBitsList[1] = new EnumComboBoxItem<System.IO.Ports.StopBits>(System.IO.Ports.StopBits.Two);

            stopBitsComboBox.DisplayMember = "Text";
            stopBitsComboBox.ValueMember = "Value";
            stopBitsComboBox.DataSource = stopBitsList;

            EnumComboBoxItem<System.IO.Ports.Parity>[] parityList = new EnumComboBoxItem<System.IO.Ports.Parity>[3];
            parityList[0] = new EnumComboBoxItem<System.IO.Ports.Parity>(System.IO.Ports.Parity.None);
            parityList[1] = new EnumComboBoxItem<System.IO.Ports.Parity>(System.IO.Ports.Parity.Odd);
            parityList[2] = new EnumComboBoxItem<System.IO.Ports.Parity>(System.IO.Ports.Parity.Even);

            parityComboBox.DisplayMember = "Text";
            parityComboBox.ValueMember = "Value";
            parityComboBox.DataSource = parityList;

            // DataBits here is the device enum, not a System.IO.Ports type, and only seven and
            // eight bits are offered.
            EnumComboBoxItem<DataBits>[] dataBits = new EnumComboBoxItem<DataBits>[2];
            dataBits[0] = new EnumComboBoxItem<DataBits>(Teltetia.Devices.DataBits.Seven);
            dataBits[1] = new EnumComboBoxItem<DataBits>(Teltetia.Devices.DataBits.Eight);

            dataBitsComboBox.DisplayMember = "Text";
            dataBitsComboBox.ValueMember = "Value";
            dataBitsComboBox.DataSource = dataBits;

            EnumComboBoxItem<System.IO.Ports.Handshake>[] flowControls = new EnumComboBoxItem<System.IO.Ports.Handshake>[3];
            flowControls[0] = new EnumComboBoxItem<System.IO.Ports.Handshake>(System.IO.Ports.Handshake.None);
            flowControls[1] = new EnumComboBoxItem<System.IO.Ports.Handshake>(System.IO.Ports.Handshake.XOnXOff);
            // Unlike the other entries, RequestToSend is built with Resources.IdHardware as an
            // extra argument.
            flowControls[2] = new EnumComboBoxItem<System.IO.Ports.Handshake>(System.IO.Ports.Handshake.RequestToSend, Resources.IdHardware);

            flowControlComboBox.DisplayMember = "Text";
            flowControlComboBox.ValueMember = "Value";
            flowControlComboBox.DataSource = flowControls;

            jitterBufferComboBox.DisplayMember = "Value";
            jitterBufferComboBox.ValueMember = "Key";
            jitterBufferComboBox.DataSource = Teltetia.Core.EnumHelper.ToList(typeof(JitterBufferMode));

            sipQoSDiffServComboBox.DisplayMember = "Value";
            sipQoSDiffServComboBox.ValueMember = "Key";
            sipQoSDiffServComboBox.DataSource = Teltetia.Core.EnumHelper.ToList(typeof(QoSDiffServMode));

            rtpQoSDiffServComboBox.DisplayMember = "Value";
            rtpQoSDiffServComboBox.ValueMember = "Key";
            rtpQoSDiffServComboBox.DataSource = Teltetia.Core.EnumHelper.ToList(typeof(QoSDiffServMode));

            // The height grows by 24 while the top moves up by 24, so Top + Height stays the same
            // and the list grows upward with its bottom edge fixed.
            lvPinGroups.Height += 24;
            lvPinGroups.Top -= 24;

            // Creates the hidden overlay panels on the four VoIP pages before the page contents
            // are set up.
            SetDisabledPanels();
            
            HideAudioLiveControlTab();

            // The frequency items come from the EmailNotificationFrequencies enum, and an
            // EditValueChanging handler is attached through the RepositoryItem view of the combo.
            frequencyCombo.Items.AddRange(EnumComboBoxItem<EmailNotificationFrequencies>.GetComboBoxArray());
            ((RepositoryItem)frequencyCombo).EditValueChanging += OnFrequencyComboEditValueChanging;

            sourcesCheckedComboBox.Items.AddRange(EnumComboBoxItem<EmailNotificationSources>.GetComboBoxArray());

            // Applied once here so the page matches the loaded check box states before any change
            // event fires.
            UpdateEnabledStateOfControlOnEmailNotificationsPage();

            /* VoIP */
            newExtensionButton.Image = ImageService.GetBitmap("new.bmp");
            deleteExtensionButton.Image = ImageService.GetBitmap("delete.bmp");
            duplicateExtensionButton.Image = ImageService.GetBitmap("copy.bmp");
            extensionWizardButton.Image = ImageService.GetBitmap("wizard.bmp");
            // The menu item is wired to OnContextDuplicateThisColumnClicked, which
            // OnExtensionGridViewPopupMenuShowing shows for eligible column headers.
            extensionGridContextMenuStrip.Items.Add(Resources.IdDuplicateThisColumn, null, new EventHandler(this.OnContextDuplicateThisColumnClicked));
            
            EnableDisableRS232Support(false);

            // 20000 ms sets the preamble limit to 20 seconds.
            preamblePanel.MaxAudioFileLengthInMilliseconds = 20000;
            voicePromptPanel.ToolStripLabel.Text = Resources.IdVoIPPrompts;

            // The three jitter buffer spin edits accept 1 up to int.MaxValue, so zero and negative
            // values cannot be entered.
            maxBufferSizeSpinEdit.Properties.MinValue = 1;
            maxBufferSizeSpinEdit.Properties.MaxValue = int.MaxValue;

            resyncThresholdSpinEdit.Properties.MinValue = 1;
            resyncThresholdSpinEdit.Properties.MaxValue = int.MaxValue;

            targetExtraSpinEdit.Properties.MinValue = 1;
            targetExtraSpinEdit.Properties.MaxValue = int.MaxValue;

            // CoS priorities run from 0 to 7, the eight values a three-bit priority field can
            // hold.
            sipCoSPrioritySpinEdit.Properties.MinValue = 0;
            sipCoSPrioritySpinEdit.Properties.MaxValue = 7;

            rtpCoSPrioritySpinEdit.Properties.MinValue = 0;
            rtpCoSPrioritySpinEdit.Properties.MaxValue = 7;
        }

        #endregion

        #region VoIP

        /// <summary>
        /// Writes into the MS1 passed in, which hides the ms1 field. The device list is cleared and
        /// rebuilt in grid order. Each row is stored as a new VoIPExtension built from it, not the
        /// row object itself.
        /// </summary>
        private void SaveVoIPExtensions(MS1 ms1)
        {
            ms1.VoIPExtensions.Clear();
            foreach (VoIPExtension voipExtension in voipExtensionDataSource)
            {
                VoIPExtension copy = new VoIPExtension(voipExtension);

                PageCode mappedPageCode = voipExtension.MappedPageCode;
                // A mapped page code with PageNo 0 is saved as null on the copy only, so the grid
                // row keeps its page code. Example: a row mapped to page 0 is saved with
                // MappedPageCode null.
                if (mappedPageCode.PageNo == 0)
                {
                    copy.MappedPageCode = null;
                }

                ms1.VoIPExtensions.Add(copy);
            }
        }

        #endregion

        #region Disable Panels

        /// <summary>
        /// Builds four overlay panels with the same VoIP-disabled text, one for each VoIP page. New
        /// instances replace the fields on each call.
        /// </summary>
        private void SetDisabledPanels()
        {
            paVoipExtensionsDisabled = new DisabledPanel()
                                           {
                                               DisabledText = Resources.IdVoipDisabled,
                                               DisabledDescription = Resources.IdVoipDisabledDescription
                                           };
            paVoipAdvancedDisabled = new DisabledPanel()
                                         {
                                             DisabledText = Resources.IdVoipDisabled,
                                             DisabledDescription = Resources.IdVoipDisabledDescription
                                         };
            paVoipPromptListDisabled = new DisabledPanel()
                                           {
                                               DisabledText = Resources.IdVoipDisabled,
                                               DisabledDescription = Resources.IdVoipDisabledDescription
                                           };
            paVoipOptionsDisabled = new DisabledPanel()
                                        {
                                            DisabledText = Resources.IdVoipDisabled,
                                            DisabledDescription = Resources.IdVoipDisabledDescription
                                        };

            InitDisabledPanel(paVoipExtensionsDisabled);
            InitDisabledPanel(paVoipAdvancedDisabled);
            InitDisabledPanel(paVoipPromptListDisabled);
            InitDisabledPanel(paVoipOptionsDisabled);

            // Each overlay is added to its own tab page's controls, so the panel it covers is the
            // page it belongs to.
            ptpVoipExtensions.Controls.Add(paVoipExtensionsDisabled);
            ptpVoipAdvanced.Controls.Add(paVoipAdvancedDisabled);
            ptpVoipPrompts.Controls.Add(paVoipPromptListDisabled);
            ptpVoipOptions.Controls.Add(paVoipOptionsDisabled);
        }

        /// <summary>
        /// Fill docking makes a shown overlay cover the whole page. It starts hidden, and its
        /// resource strings are applied here.
        /// </summary>
        private static void InitDisabledPanel(DisabledPanel panel)
        {
            panel.Dock = DockStyle.Fill;
            panel.Visible = false;
            ResourceService.SetResourceStrings(panel);
        }

        #endregion
    }
}
