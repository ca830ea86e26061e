/*
 * Part of the MS1 property dialog that attaches and detaches its change handlers and keeps the
 * VoIP pages in step with the data being edited. The helpers switch VoIP tabs between their real
 * controls and a disabled placeholder, move codec and pin group choices between the MS1 object and
 * list controls, and find the next free extension number. They also filter page codes, merge
 * wizard-made extensions into the extension grid, and decide which extension grid cells may be
 * edited. The extension helpers share voipExtensionDataSource. The editability check also records
 * the refusal text in voipExtensionOptionNotEditableReason.
 */
#region Using Directives

using System;
using System.Linq;
using System.Resources;
using System.Windows.Forms;
using System.Collections.Generic;


using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Firmware;
using Teltetia.Firmware.Package;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;

using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Security;


using Teltetia.Resource;

#endregion

namespace Teltetia.Gui.Dialogs
{
	public partial class MS1PropertyDialog : HardwarePropertyViewDialog
	{
		#region EventHandlers

		protected override void AddEventHandlers()
		{
			// The base handlers are attached first, then every edit control that changes stored
			// settings is routed to OnConfigGeneralChanged. The VoIP checkbox gets its own
			// handler.
			base.AddEventHandlers();

			txtPassword.TextChanged += OnConfigGeneralChanged;
			txtUserName.TextChanged += OnConfigGeneralChanged;

			txtDtmfTones.EditValueChanged += OnConfigGeneralChanged;
			spinDtmfTonesWaitPeriod.EditValueChanged += OnConfigGeneralChanged;
			spinCallLimit.EditValueChanged += OnConfigGeneralChanged;

			cboInsecure.SelectedIndexChanged += OnConfigGeneralChanged;
			cboQos.SelectedIndexChanged += OnConfigGeneralChanged;
			cboPrecedence.SelectedIndexChanged += OnConfigGeneralChanged;
			cboDscpForSignalling.SelectedIndexChanged += OnConfigGeneralChanged;
			cboDscpForRtp.SelectedIndexChanged += OnConfigGeneralChanged;
			cbxVoipEnabled.CheckedChanged += OnVoIPEnabledCheckedChanged;
			cbxQualify.CheckedChanged += OnConfigGeneralChanged;
			cbxCanInvite.CheckedChanged += OnConfigGeneralChanged;

			preamblePanel.Modified += OnPreamblePanelModified;

			// The voice prompt panel attaches its own internal handlers first, and its Modified
			// event is then treated like any other general setting edit.
			voicePromptPanel.AddEventHandlers();
			voicePromptPanel.Modified += OnConfigGeneralChanged;

			// Pin group, page code and universe changes made elsewhere reach this dialog through
			// ObserverService, so its lists can follow them while it is open.
			ObserverService.PinGroupAdded += OnPinGroupAdded;
			ObserverService.PinGroupUpdated += OnPinGroupUpdated;
			ObserverService.PinGroupDeleted += OnPinGroupDeleted;

			ObserverService.PageCodeAdded += OnPageCodeAdded;
			ObserverService.PageCodeDeleted += OnPageCodeDeleted;
			ObserverService.PageCodeUpdated += OnPageCodeUpdated;
			ObserverService.UniverseUpdated += OnUniverseUpdated;
		}

		protected override void RemoveEventHandlers()
		{
			// This mirrors AddEventHandlers, so each subscription made there is removed here.
			// Detaching from ObserverService stops its later events from calling into this dialog.
			base.RemoveEventHandlers();

			txtPassword.TextChanged -= OnConfigGeneralChanged;
			txtUserName.TextChanged -= OnConfigGeneralChanged;

			txtDtmfTones.EditValueChanged -= OnConfigGeneralChanged;
			spinDtmfTonesWaitPeriod.EditValueChanged -= OnConfigGeneralChanged;
			spinCallLimit.EditValueChanged -= OnConfigGeneralChanged;

			cboInsecure.SelectedIndexChanged -= OnConfigGeneralChanged;
			cboQos.SelectedIndexChanged -= OnConfigGeneralChanged;
			cboPrecedence.SelectedIndexChanged -= OnConfigGeneralChanged;
			cboDscpForSignalling.SelectedIndexChanged -= OnConfigGeneralChanged;
			cboDscpForRtp.SelectedIndexChanged -= OnConfigGeneralChanged;
			cbxVoipEnabled.CheckedChanged -= OnVoIPEnabledCheckedChanged;
			cbxQualify.CheckedChanged -= OnConfigGeneralChanged;
			cbxCanInvite.CheckedChanged -= OnConfigGeneralChanged;

			preamblePanel.RemoveEventHandlers();
			preamblePanel.Modified -= OnPreamblePanelModified;

			voicePromptPanel.RemoveEventHandlers();
			voicePromptPanel.Modified -= OnConfigGeneralChanged;

			ObserverService.PinGroupAdded -= OnPinGroupAdded;
			ObserverService.PinGroupUpdated -= OnPinGroupUpdated;
			ObserverService.PinGroupDeleted -= OnPinGroupDeleted;

			ObserverService.PageCodeAdded -= OnPageCodeAdded;
			ObserverService.PageCodeDeleted -= OnPageCodeDeleted;
			ObserverService.PageCodeUpdated -= OnPageCodeUpdated;
			ObserverService.UniverseUpdated -= OnUniverseUpdated;
		}

		#endregion

		private void EnableDisableRS232Support(bool enabled)
		{
			// One flag drives all five serial settings together, so they are enabled or disabled
			// as a group.
			baudRateComboBox.Enabled = enabled;

			stopBitsComboBox.Enabled = enabled;

			parityComboBox.Enabled = enabled;

			dataBitsComboBox.Enabled = enabled;

			flowControlComboBox.Enabled = enabled;
		}

		private void ShowHideVoIPControls()
		{
			// All VoIP network and user controls follow the state of cbxVoipEnabled.
			if (cbxVoipEnabled.Checked == true)
			{
				// Extensions
				HideVoipDisabledPanel();

				// Network
				grpVoIPNetwork.Enabled = true;
				radioBtnUseControlPort.Enabled = true;
				radioBtnUseVoIPPort.Enabled = true;
				// The VoIP network panel is only usable when VoIP is on and the dedicated VoIP
				// port is chosen; choosing the control port leaves it disabled.
				panelVoipNetwork.Enabled = radioBtnUseVoIPPort.Checked;
				panelVoIPUsers.Enabled = true;
			}
			else
			{
				// Extensions
				ShowVoipDisabledPanel();

				// Network
				grpVoIPNetwork.Enabled = false;
				radioBtnUseControlPort.Enabled = false;
				radioBtnUseVoIPPort.Enabled = false;
				panelVoipNetwork.Enabled = false;
				panelVoIPUsers.Enabled = false;
			}
		}

		private void SetChildControlVisible(PropertyTabPage tabPage, bool visible)
		{

			// Only the tab page's direct child controls are changed; controls nested inside them
			// keep their own Visible value.
			foreach (Control control in tabPage.Controls)
			{
				control.Visible = visible;
			}
		}

		private void ShowVoipDisabledPanel()
		{
			// Each VoIP tab first has every child hidden, then its placeholder shown. The
			// placeholder is set after the loop, so it ends up visible even if it is one of the
			// tab's own controls.
			ptpVoipExtensions.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipExtensions, false);
			paVoipExtensionsDisabled.Visible = true;

			ptpVoipAdvanced.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipAdvanced, false);
			paVoipAdvancedDisabled.Visible = true;

			ptpVoipPrompts.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipPrompts, false);
			paVoipPromptListDisabled.Visible = true;

			ptpVoipOptions.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipOptions, false);
			paVoipOptionsDisabled.Visible = true;
		}

		private void HideVoipDisabledPanel()
		{
			// This reverses ShowVoipDisabledPanel. Extensions and Prompts keep a padding of 4,
			// while Advanced and Options go back to 8 instead of the 4 used in the disabled state.
			ptpVoipExtensions.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipExtensions, true);
			paVoipExtensionsDisabled.Visible = false;

			ptpVoipAdvanced.Padding = new Padding(8);
			SetChildControlVisible(ptpVoipAdvanced, true);
			paVoipAdvancedDisabled.Visible = false;

			ptpVoipPrompts.Padding = new Padding(4);
			SetChildControlVisible(ptpVoipPrompts, true);
			paVoipPromptListDisabled.Visible = false;

			ptpVoipOptions.Padding = new Padding(8);
			SetChildControlVisible(ptpVoipOptions, true);
			paVoipOptionsDisabled.Visible = false;
		}

		private void SaveCodecs(MS1 ms1)
		{
			// Items are written in list order with one entry per item. For example, two items give
			// "A,B" once the trailing comma is trimmed, and an empty list gives an empty string.
			string strOptions = string.Empty;

			// just reformat codecs settings as Codec=Enabled,Codec=Enabled
			for (int lp = 0; lp < this.lsAllowedCodecs.Items.Count; lp++)
			{
				CodecValue codecValue = new CodecValue();
				// The checked state of each row becomes the codec's Enabled flag, and the row text
				// becomes its Name.
				codecValue.Enabled = this.lsAllowedCodecs.GetItemChecked(lp);
				codecValue.Name = this.lsAllowedCodecs.Items[lp].ToString();
				strOptions += codecValue.ToString() + ",";
			}
			strOptions = strOptions.TrimEnd(new char[] { ',' });
			ms1.Voip.AllowedCodecsFromString(strOptions);
		}

		private void LoadCodecs(MS1 ms1)
		{
			// Fill a list from the currently selected codec list and indicate if it is selected
			this.lsAllowedCodecs.Items.Clear();
			// This is called before AllowedCodecs is read, so the list is filled from whatever
			// codecs the Voip object holds after the call.
			ms1.Voip.EnsureAllSupportedCodecsAreLoaded();
			foreach (CodecValue codecValue in ms1.Voip.AllowedCodecs)
			{
				this.lsAllowedCodecs.Items.Add(codecValue.Name, codecValue.Enabled);
			}
		}

		private void CheckItems(bool isChecked)
		{
			// Set the items to checked state
			for (int lp = 0; lp < this.lsAllowedCodecs.Items.Count; lp++)
			{
				// Every row is set to the same state, which lets one call check or clear the whole
				// codec list.
				this.lsAllowedCodecs.SetItemChecked(lp, isChecked);
			}
		}

		private void LoadPinGroups(MS1 ms1)
		{
			// populate the pin group list view
			lvPinGroups.Columns.Clear();
			// Columns and items are rebuilt on each call, so calling it again replaces the list
			// instead of appending to it.
			lvPinGroups.Columns.Add(Resources.IdPinGroupName).Width = 180;
			lvPinGroups.Columns.Add(Resources.IdDescription).Width = 240;

			lvPinGroups.HeaderStyle = ColumnHeaderStyle.Clickable;
			lvPinGroups.View = View.Details;
			lvPinGroups.FullRowSelect = true;
			lvPinGroups.CheckBoxes = true;
			lvPinGroups.Items.Clear();

			// Create a graphics object
			lvPinGroups.CreateGraphics().Dispose();

			// Iterate through all available pin groups
			foreach (PinGroup pinGroup in Project.Universe.PinGroups)
			{
				PinGroupItem item = new PinGroupItem(pinGroup);
				// A pin group is checked only if the MS1's own PinGroups list contains it. A null
				// list leaves every item unchecked.
				lvPinGroups.Items.Add(item).Checked = IsPinGroupSelected(pinGroup, ms1.PinGroups);
			}

			// This is so it does not go into the items checked event when its being setup
			lvPinGroups.ItemChecked += new ItemCheckedEventHandler(this.PinGroupItemChecked);
		}

		private bool IsPinGroupSelected(PinGroup pinGroup, BaseList<PinGroup> list)
		{
			return list != null && list.Contains(pinGroup);
		}

		private string GetLowestAvailableExtensionNumer()
		{
			// An empty grid, or one whose extensions are all non-numeric, yields
			// VoIPExtension.DefaultExtensionNumber.
			if (voipExtensionDataSource.Count == 0)
			{
				return VoIPExtension.DefaultExtensionNumber;
			}

			List<long> currentExtsionNumbers = new List<long>();
			foreach (VoIPExtension extension in this.voipExtensionDataSource)
			{
				long extensionNumber = 0;
				// Only extensions that parse as whole numbers count, and each value is kept once.
				if (long.TryParse(extension.Extension, out extensionNumber))
				{
					if (!currentExtsionNumbers.Contains(extensionNumber))
						currentExtsionNumbers.Add(extensionNumber);
				}
			}

			// A new list but no value for extension? What happened?
			if (currentExtsionNumbers.Count == 0)
			{
				return VoIPExtension.DefaultExtensionNumber;
			}

			currentExtsionNumbers.Sort(delegate(long x, long y)
			{
				return x.CompareTo(y);
			});

			// The search starts just above the smallest number in use, so it finds the first gap
			// above that number, not the lowest free number overall.
			long extensionStartNumber = currentExtsionNumbers[0];
			long extensionEndNumber = currentExtsionNumbers[0];
			string lowestAvailableExtensionNumber = string.Empty;

			while (true)
			{
				// Example: extensions "01", "02" and "05" give the sorted list 1, 2, 5. The next
				// value, 2, is taken, so extensionEndNumber becomes 2. Then 3 is free and fits, so
				// the loop breaks.
				extensionStartNumber++;
				if (!currentExtsionNumbers.Contains(extensionStartNumber))
				{
					lowestAvailableExtensionNumber = extensionStartNumber.ToString();
					// If a free number has more digits than extensionTextEdit allows, the search
					// restarts from 0 and continues upward from 1.
					if (lowestAvailableExtensionNumber.Length <= extensionTextEdit.MaxLength)
						break;

					extensionStartNumber = 0;
				}

				// This tracks the last taken number below the free one. Its stored text sets the
				// zero-padding width for the result.
				extensionEndNumber = extensionStartNumber;
			}

			// If the next number didn't get padded, as it just bumps to the next number (9-10)
			// add padding in case this was a single number digit range.
			int paddingDigits = 0;
			foreach (VoIPExtension ext in this.voipExtensionDataSource)
			{
				long extNumber = 0;
				// In the example, the extension whose number equals 2 is "02", so paddingDigits is
				// 2.
				if (long.TryParse(ext.Extension, out extNumber) && extNumber == extensionEndNumber)
				{
					paddingDigits = ext.Extension.Length;
					break;
				}
			}

			lowestAvailableExtensionNumber = extensionStartNumber.ToString();
			if (paddingDigits > 0)
			{
				// This turns 3 into "03", matching the width of its neighbour. A number already at
				// least that wide is left unchanged by PadLeft.
				lowestAvailableExtensionNumber = extensionStartNumber.ToString().PadLeft(paddingDigits, '0');
			}

			return lowestAvailableExtensionNumber;
		}

		private List<PageCode> GetSupportedPageCodes()
		{
			// The world's page codes are copied into a list before filtering.
			List<PageCode> pageCodes = new List<PageCode>(this.ms1.World.PageCodes.ToList());
			List<PageCode> results = new List<PageCode>();

			foreach (PageCode pageCode in pageCodes)
			{
				// A page code is kept if it is a recorded announcement or its live page length is
				// not infinite.
				if (pageCode.IsRecordedAnnouncement || pageCode.LivePageLengthType != LivePageLengthType.Infinite)
				{
					// Do not include repeat until stopped page codes, as these are stopped by not-programmable buttons (Pin 19 for example, eliminating the need for this functionality)
					if (!pageCode.AutoRepeat.Enabled || !pageCode.AutoRepeat.IsInfinitePlayback)
					{
						results.Add(pageCode);
					}
				}
			}

			return results;
		}

		private void AddNewVoIPExtensionsToGrid(List<VoIPExtension> wizardExtensions, bool isOverride)
		{
			foreach (VoIPExtension wizardExtension in wizardExtensions)
			{
				// Each wizard extension is passed to MS1Manager.ValidateVoIPExtension before it is
				// added.
				this.ValidateVoIPExtensionOptions(wizardExtension);

				// If we are allowed to replace existing extensions, find the existing one and remove the selected one.
				if (isOverride)
				{
					// With override set, an existing row with the same Extension text is removed
					// first, so the new one takes its place. Without override, both are kept.
					VoIPExtension existed = this.voipExtensionDataSource.Find(x => x.Extension.Equals(wizardExtension.Extension));
					if (existed != null)
						voipExtensionDataSource.Remove(existed);
				}

				voipExtensionDataSource.Add(wizardExtension);

				// Adding stops once the grid holds 1000 rows, and the remaining wizard extensions
				// are not added.
				if (this.voipExtensionDataSource.Count >= 1000)
					break;
			}

			// Clear selections
			foreach (int index in this.voipExtensionGridView.GetSelectedRows())
				this.voipExtensionGridView.UnselectRow(index);

			// Select new extensions
			foreach (var newExtension in wizardExtensions)
			{
				// The wizard's new rows are located by their position in the data source and
				// selected, after any earlier selection is cleared.
				int rowIndex = this.voipExtensionDataSource.IndexOf(newExtension);
				int rowHandle = this.voipExtensionGridView.GetRowHandle(rowIndex);
				this.voipExtensionGridView.SelectRow(rowHandle);
			}

			// The grid is refreshed after the data source changes, so the added and removed rows
			// appear.
			this.voipExtensionGrid.RefreshDataSource();
		}

		private void ValidateVoIPExtensionOptions(VoIPExtension extension)
		{
			MS1Manager.ValidateVoIPExtension(extension);
		}

		private bool IsVoIPExtensionOptionEditable(DevExpress.XtraGrid.Columns.GridColumn column, int rowHandle)
		{
			// Every column is editable unless one of the rules below refuses it. Most refusals
			// also store tooltip text in voipExtensionOptionNotEditableReason.
			bool editable = true;
			VoIPExtension extRow = this.voipExtensionGridView.GetRow(rowHandle) as VoIPExtension;
			// Live-paging options are locked when the row pages pre-recorded audio or needs
			// conference synchronisation. The pre-recorded test comes first, so its reason wins
			// when both apply.
			if (column.Equals(pageNowColumn) || column.Equals(pageRecordedColumn) || column.Equals(hangUpColumn) || column.Equals(continuousColumn))
			{
				// Page Live/Pre-Recorded - Only editable when paging live.
				// Hang Up - Only editable when paging live.
				// Continuous - Only editable when paging live.
				if (extRow.PagingMode.Equals(Resources.IdPreRecorded))
				{
					this.voipExtensionOptionNotEditableReason = Resources.IdToolTipLivePagingRelatedOptions;
					editable = false;
				}
				else if (extRow.IsConferenceSyncRequired)
				{
					this.voipExtensionOptionNotEditableReason = Resources.IdToolTipConferenceSynchronisationEnabled;
					editable = false;
				}
			}

			// This chain runs after the live-paging checks. Only the branch that matches the
			// column can change the result.
			if (column.Equals(conferenceColumn) && extRow.MappedPageCode != null && extRow.MappedPageCode.IsInterworld())
			{
				// Conference paging is not supported for interworld zones.
				editable = false;
			}
			else if (column.Equals(welcomeColumn))
			{
				// Whenever PreRecorded is set, this button should have no effect
				// If the zone is for conference, the welcome message isn't played for second user, as second user is auto-configured.
				if (extRow.PagingMode.Equals(Resources.IdPreRecorded) && !extRow.IsPinAccessEnabled)
				{
					this.voipExtensionOptionNotEditableReason = Resources.IdToolTipWelcomeOptionNotApplicable;
					editable = false;
				}
				else if (extRow.IsConferenceSyncRequired)
				{
					this.voipExtensionOptionNotEditableReason = Resources.IdToolTipConferenceSynchronisationEnabled;
					editable = false;
				}
			}
			else if (column.Equals(pinAccessColumn) && extRow.IsConferenceSyncRequired)
			{
				this.voipExtensionOptionNotEditableReason = Resources.IdToolTipConferenceSynchronisationEnabled;
				editable = false;
			}

			return editable;
		}

		private void SetExtensionToolStripButtonStates()
		{
			// The wizard button uses the same CanAddExtension test as the new-extension button,
			// since both add rows.
			newExtensionButton.Enabled = CanAddExtension;
			deleteExtensionButton.Enabled = CanDeleteExtension;
			duplicateExtensionButton.Enabled = CanDuplicateExtension;
			extensionWizardButton.Enabled = CanAddExtension;
		}

		private void SetVoIPRouteGridButtonStates()
		{
			addRouteButton.Enabled = CanAddRoute;
			deleteRouteButton.Enabled = CanDeleteRoute;
		}

		#region Email Settings UI

		private void SetEmailNotificationGridButtonStates()
		{
			addEmailButton.Enabled = CanAddEmailSetting;
			removeEmailButton.Enabled = CanDeleteEmailSetting;
		}

		#endregion

		private void RefreshJitterBufferRelatedControls(JitterBufferMode jitterBufferMode)
		{
			// Disabled mode turns off all three settings. Fixed mode turns on all three. Any other
			// mode turns on max buffer size and resync threshold but leaves target extra off.
			maxBufferSizeSpinEdit.Enabled = jitterBufferMode != JitterBufferMode.Disabled;
			resyncThresholdSpinEdit.Enabled = jitterBufferMode != JitterBufferMode.Disabled;
			targetExtraSpinEdit.Enabled = jitterBufferMode == JitterBufferMode.Fixed;
		}

		private void RefreshAdvancedLiveInterworldStreamingControls()
		{
			// Refreshes the logic dilenieating advanced streaming controls between the extended
			// and regular firmware hardware versions
			if (ms1.IsExtendedHardware)
			{
				this.advancedLiveInterworldPagingGroupBox.Visible = true;
				if (Project.Universe.EnabledLiveStreamInterWorldPaging)
				{
					advancedLiveInterworldPagingGroupBox.Enabled = true;
				}
				else
				{
					advancedLiveInterworldPagingGroupBox.Enabled = false;
				}
			}
			else
			{
				this.advancedLiveInterworldPagingGroupBox.Visible = false;
				this.advancedLiveInterworldPagingGroupBox.Enabled = false;
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are disposed only on an explicit Dispose call. The base class
			// then releases the rest of the form.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
