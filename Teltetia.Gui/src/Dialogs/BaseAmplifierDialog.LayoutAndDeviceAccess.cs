/*
 * Holds the amplifier dialog's event wiring, tab and navigation layout, pre-save validation, and
 * its responses to device status and network security changes. When chassis failover is selected,
 * the status and live-control overrides also weigh the failover amplifier's online, disabled and
 * live-controllable state, alongside the primary amplifier, through FailoverAmpDeviceTypeId.
 * AddEventHandlers and RemoveEventHandlers pair up subscriptions on the child panels. LayoutForm
 * configures tabs, captions and panels from the amplifier's device type.
 * WorkOutIfLiveControlIsAvailable decides whether the live control panels can be used, and
 * SetupLiveUserControls binds those panels to WorldId and the amplifier's device id.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using DevExpress.XtraNavBar;
using DevExpress.XtraTab;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.DevicePanels;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Controls.Logging;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Services;
using Teltetia.Resource;

using LiveFloatingPointCrossoverEqControl = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointCrossoverEqControl;
using LiveFloatingPointDynamicsControl = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointDynamicsControl;
using LiveFloatingPointRoomEqControl = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointRoomEqControl;
using LiveFloatingPointSpeakerEqControl = Teltetia.Gui.Controls.LiveControl.LiveFloatingPointSpeakerEqControl;

namespace Teltetia.Gui.Dialogs
  {
  /// <summary>
  /// Generalized amplifier panel that can be used either for a multi-channel amp or single channel amp
  /// </summary>
  public partial class BaseAmplifierDialog : HardwarePropertyViewDialog
    {
    #region Events

    #region Event Handler Attachment

    /// <summary>
    /// Attaches the base dialog's handlers first and then the child panels' handlers. Most DSP
    /// panel modification events go to the shared OnLiveControlGeneralChanged handler, while config
    /// panel changes go to their own handlers.
    /// </summary>
    protected override void AddEventHandlers()
      {
      base.AddEventHandlers();

      eldAssignmentControl.PldDetectionChanged                               += OnPLDDetectionRunning;
      eldAssignmentControl.ELDConfigModified                                 += OnLiveControlGeneralChanged;
      // The ELD control's own internal handlers are attached only after this dialog has subscribed
      // to its events.
      eldAssignmentControl.AttachEventHandlers();

      // Every panel in each list gets both of its user-request events, so the number of panels
      // makes no difference to the wiring.
      for (int i = 0; i < deviceNotRespondingLiveControlPanelList.Count; i++)
        {
        deviceNotRespondingLiveControlPanelList[i].UserRequestedRetryLiveControlAcquire     += OnUserRequestedRetryLiveControlRequestAfterFailedRequest;
        deviceNotRespondingLiveControlPanelList[i].UserRequestedUseLocalSettings            += OnUserRequestedUseLocalLiveControlAfterFailedRequest;
        }
      for (int i = 0; i < deviceOrLocalLiveControlPanelList.Count; i++)
        {
        deviceOrLocalLiveControlPanelList[i].UserRequestedUseLocal                          += OnUserRequestedUseLocalLiveControlAfterSuccessfulRequest;
        deviceOrLocalLiveControlPanelList[i].UserRequestedUseNetwork                        += OnUserRequestedUseNetworkLiveControlAfterSuccessfulRequest;
        }
      speakerEqElementComboBox.SelectedIndexChanged                          += OnSpeakerEqComboSelectedIndexChanged;
      configPanel.AfterModified                                              += OnConfigGeneralChanged;
      configPanel.ChannelTypeChanged                                         += OnConfigPanelChanged;
      configPanel.FailoverChannelChanged                                     += OnConfigPanelChanged;
      configPanel.OutputChannelChanged                                       += OnOutputChannelChanged;
      configPanel.NameValueChanged                                           += OnNameValueChanged;
      // BundleNumber is subscribed with a getter, so the config panel calls back into this dialog
      // through GetBundleNumber to obtain the bundle number.
      configPanel.BundleNumber                                               += GetBundleNumber;
      duckerPanel.Modified                                                   += OnLiveControlGeneralChanged;
      delayPanel.Modified                                                    += OnLiveControlGeneralChanged;
      outputLevelPanel.Modified                                              += OnLiveControlGeneralChanged;
      outputLevelPanel.FaderChanged                                          += OnPrimaryOutputLevelPanelFaderChanged;
      outputLevelPanel.KnobChanged                                           += OnPrimaryOutputLevelPanelKnobChanged;
      outputLevelPanel.LevelControlUnavailableLabelClicked                   += OnOutputLevelPanelLevelControlUnavailableLabelClicked;
      outputFailoverLevelPanel.Modified                                      += OnLiveControlGeneralChanged;
      outputFailoverLevelPanel.FaderChanged                                  += OnFailoverOutputLevelPanelFaderChanged;
      outputFailoverLevelPanel.KnobChanged                                   += OnFailoverOutputLevelPanelKnobChanged;
      outputFailoverLevelPanel.LevelControlUnavailableLabelClicked           += OnOutputFailoverLevelPanelLevelControlUnavailableLabelClicked;
      speakerEqControl.EqChanged                                             += OnLiveControlGeneralChanged;
      dynamicsControl.DynamicsChanged                                        += OnDynamicsControlChanged;
      biquadEqControl.EqChanged                                              += OnLiveControlGeneralChanged;
      analogInputPanel.Modified                                              += OnLiveControlGeneralChanged;
      crossoverEqControl.EqChanged                                           += OnLiveControlGeneralChanged;
      crossoverEqControl.PresetLoad                                          += OnCrossoverPresetLoad;
      // Impedance panel events are hooked only when line monitoring is supported, and
      // Commissioning also needs PLD support on the ELD control.
      if (IsLineMonitoringSupported)
        {
        ImpedanceMonitoringPanel.Changed                                     += OnLiveControlGeneralChanged;
        if(eldAssignmentControl.SupportPLD == true)
          ImpedanceMonitoringPanel.Commissioning                             += OnIMCommissioningRunning;
        }
      tabControl.SelectedPageChanged                                         += OnTabControlSelectedIndexChanged;
      // Paired with the unsubscribe at the end of RemoveEventHandlers.
      BundleAllocation.AllocationAlgorithmChanged                            += OnCobraNetBundleAllocationAlgorithmChanged;
      }
    #endregion Event Handler Attachment

    #region Event Handler Release

    /// <summary>
    /// Running activities are stopped first: impedance monitoring, PLD detection and the diagnostic
    /// panel. After that, handlers are detached, either one by one or through each panel's own
    /// release method.
    /// </summary>
    protected override void RemoveEventHandlers()
      {
      base.RemoveEventHandlers();

      // Uses the same IsLineMonitoringSupported condition as AddEventHandlers. Monitoring is
      // stopped before its Changed handler is removed.
      if (IsLineMonitoringSupported)
        {
        ImpedanceMonitoringPanel.StopMonitoring();
        ImpedanceMonitoringPanel.Changed                                     -= OnLiveControlGeneralChanged;
        }

      // PLD detection is stopped only when the ELD control reports PLD support.
      if (eldAssignmentControl.SupportPLD == true)
        eldAssignmentControl.StopPLDDetection();

      // deviceDiagnosticPanel is only set through AddDiagnosticPanel in LayoutForm for device
      // types that DiagnosticManager supports, so it can be null here.
      if (deviceDiagnosticPanel != null)
        deviceDiagnosticPanel.Close();

      failoverLogDisplay.DetachEventHandlers();

      // FaderChanged is removed here. The panel's other events are released by its
      // ReleaseEventHandlers call.
      outputLevelPanel.FaderChanged                                          -= OnPrimaryOutputLevelPanelFaderChanged;
      outputLevelPanel.ReleaseEventHandlers();
      outputFailoverLevelPanel.FaderChanged                                  -= OnFailoverOutputLevelPanelFaderChanged;
      outputFailoverLevelPanel.ReleaseEventHandlers();
      configPanel.ChannelTypeChanged                                         -= OnConfigPanelChanged;
      configPanel.FailoverChannelChanged                                     -= OnConfigPanelChanged;
      configPanel.NameValueChanged                                           -= OnNameValueChanged;
      configPanel.OutputChannelChanged                                       -= OnOutputChannelChanged;
      // Pairs with configPanel.AttachStaticEventHandlers in LayoutForm.
      configPanel.ReleaseStaticEventHandlers();
      analogInputPanel.ReleaseEventHandlers();
      duckerPanel.ReleaseEventHandlers();
      delayPanel.ReleaseEventHandlers();
      eldAssignmentControl.ReleaseEventHandlers();

      BundleAllocation.AllocationAlgorithmChanged                            -= OnCobraNetBundleAllocationAlgorithmChanged;
      }

    #endregion Event Handler Release

    #endregion Events

    #region Layout

    /// <summary>
    /// Runs after the base layout. It sets the icon, tab order and visibility, navigation captions
    /// and icons, and then lays out each DSP panel against configPanel and the amplifier's world
    /// and device id.
    /// </summary>
    protected override void LayoutForm()
      {
      base.LayoutForm();
      
      Icon = ImageService.GetIcon16x16(amplifier.DeviceType, Color.White);

      // If DiagnosticManager does not support the device type, the diagnostic tab is removed from
      // the tab control rather than hidden.
      if(DiagnosticManager.SupportsDiagnostic(amplifier.DeviceType))
        {
        AddDiagnosticPanel();
        if(deviceDiagnosticPanel != null)
          {
          // MaxChannelCount follows the amplifier's output channels, so an amplifier with 4 output
          // channels gives 4.
          deviceDiagnosticPanel.Device          = amplifier;
          deviceDiagnosticPanel.MaxChannelCount = amplifier.OutputChannels.Count;
          }
        }
      else
        {
        tabControl.TabPages.Remove(diagnosticTabPage);
        }

      // Both the impedance panel and the ELD control ask this dialog whether a channel is
      // available in failover mode, through the same callback.
      ImpedanceMonitoringPanel.IsChannelAvailableInFailoverMode             += IsChannelAvailableInFailoverMode;
      eldAssignmentControl.IsChannelAvailableInFailoverMode                 += IsChannelAvailableInFailoverMode;

      // Each Move places the page at the given index in the current collection. The second move
      // therefore works on the order left by the first, putting analog inputs at index 1 and then
      // alarms at index 6.
      tabControl.TabPages.Move(1, tabAnalogInputs);
      tabControl.TabPages.Move(6, tabAlarmsAndLogging);
      // The failover tabs and the analog inputs tab start hidden. NetworkSecurityVerified can show
      // the failover alarms tab later when chassis failover is selected.
      HideFailoverAlarmsAndLoggingTab();
      HideFailoverLevelLiveControlTab();
      tabAnalogInputs.PageVisible = false;

      // Hidden until NetworkSecurityVerified finds chassis failover selected. DeviceStatusUpdated
      // only refreshes the label while it is visible.
      failoverStatusLabel.Visible = false;

      HideCrossoverTab();
      crossoverTabPage.NavTextId = Resources.IdCrossOver;
      crossoverTabPage.NavIconId = ImageService.GetBitmap24x24("xover24.bmp");
      crossoverEqControl.PresetDirectoryName = SettingsService.ApplicationSettings.Environment.PresetLocation;
      // Paired with the PresetLoad subscription to OnCrossoverPresetLoad in AddEventHandlers.
      crossoverEqControl.HandlePresetLoadManually = true;

      speakerEqGroupBox.Text                        = Resources.IdElement;
      tabLevelLiveControl.Text                      = Resources.IdLevelLiveControl;
      tabFailoverLevelLiveControl.Text              = Resources.IdFailoverLevelLiveControl;
      tabFailoverAlarmsAndLogging.Text              = Resources.IdFailoverAlarmsAndLogging.Replace("&", "&&");  // have to use '&&" in order to show the '&' character in the caption
      tabTestLiveControl.Text                       = Resources.IdTest;

      // The 'General' (property view) tab    
      propertyTabPage1.NavTextId                    = Resources.IdGeneralMenu;
      propertyTabPage1.NavIconId                    = ImageService.GetBitmap24x24("general24.bmp");

      // The options page reuses the general page's icon.
      optionsTabPage.NavIconId                      = ImageService.GetBitmap24x24("general24.bmp");

      // Live Control tab
      tabLiveControl.Text                           = Resources.IdDSPLiveControl;

      duckerTabPage.NavTextId                       = Resources.IdDucker;
      duckerTabPage.NavIconId                       = ImageService.GetBitmap24x24("ducker24.bmp");

      filtersTabPage.NavTextId                      = Resources.IdFilters;
      filtersTabPage.NavIconId                      = ImageService.GetBitmap24x24("eq24.bmp");

      dynamicsTabPage.NavTextId                     = Resources.IdDynamics;
      dynamicsTabPage.NavIconId                     = ImageService.GetBitmap24x24("compressor24.bmp");
      // The dynamics control uses the standard live type, with the soft knee setting hidden.
      dynamicsControl.LiveControlType               = LiveFloatingPointDynamicsControl.LiveTypes.Standard;
      dynamicsControl.SoftKneeVisible               = false;

      speakerEqTabPage.NavTextId                    = Resources.IdSpeakerEq;
      speakerEqTabPage.NavIconId                    = ImageService.GetBitmap24x24("spkreq24.bmp");

      delayTabPage.NavTextId                        = Resources.IdDelay;
      delayTabPage.NavIconId                        = ImageService.GetBitmap24x24("delay24.bmp");
      
      // Released again by ReleaseStaticEventHandlers in RemoveEventHandlers.
      configPanel.AttachStaticEventHandlers();
      configPanel.PowerColumn.Visible               = false;
      configPanel.ElementColumn.Visible             = true;
      // BestFit sizes the parameter column to its contents after the power column is hidden and
      // the element column is shown.
      configPanel.ParmColumn.BestFit();
      
      tabLevelLiveControl.PageVisible               = true;

      tabLiveControl.Text                           = Resources.IdDSPLiveControl;

      navBarControl.PaintStyleName                  = "Office3View";
      // TrimStart strips any leading '&' mnemonic markers from the resource text, so "&Outputs"
      // becomes "Outputs".
      navBarControl.Groups[0].Caption               = Resources.IdOutputs.TrimStart('&');
      navBarControl.Appearance.Background.BackColor = Color.Azure;
      navBarControl.Appearance.Background.BackColor2 = Color.SteelBlue;
      navBarControl.Appearance.Background.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Vertical;
      navBarControl.Appearance.GroupBackground.BackColor = Color.Transparent;
      navBarControl.HotTrackedItemCursor            = Cursors.Default;

      // The device id is read once and passed to every panel's LayoutControl, together with
      // configPanel and the amplifier's world.
      DeviceTypeId     deviceTypeId = amplifier.GetDeviceTypeId();

      duckerPanel.LayoutControl(configPanel, amplifier.World, deviceTypeId);
      delayPanel.LayoutControl(configPanel, amplifier.World, deviceTypeId);
      outputLevelPanel.LayoutControl(configPanel, amplifier.World, deviceTypeId);
      outputFailoverLevelPanel.LayoutControl(configPanel, amplifier.World, deviceTypeId);
      analogInputPanel.LayoutControl(configPanel, amplifier.World, deviceTypeId);
      // Both the room EQ and speaker EQ controls show five filters and load presets from the
      // configured preset location.
      biquadEqControl.VisibleFilters                = 5;
      biquadEqControl.PresetDirectoryName           = SettingsService.ApplicationSettings.Environment.PresetLocation;
      biquadEqControl.LiveControlType               = LiveFloatingPointRoomEqControl.LiveTypes.Standard;
      speakerEqControl.VisibleFilters               = 5;
      speakerEqControl.PresetDirectoryName          = SettingsService.ApplicationSettings.Environment.PresetLocation;

      // The chassis radio button is placed at the stand-alone radio button's location, so both
      // occupy the same spot on the form.
      chassisRadioButton.Location                   = standAloneRadioButton.Location;
      impedanceTabPage.PageVisible                  = IsLineMonitoringSupported;
      impedanceMonitoringFaultTriggersFailoverCheckBox.Visible = IsLineMonitoringSupported;

      // The taller height of 116 against 91 leaves 25 extra pixels for the impedance-fault
      // checkbox, which is made visible above under the same condition.
      if(IsLineMonitoringSupported)
        generalFaultOptionsGroupBox.Height          = 116;
      else
        generalFaultOptionsGroupBox.Height          = 91;
      }

    #endregion Layout

    #region Form Details Validation

    /// <summary>
    /// Method for the class to perform validation of the form details.
    /// If the details are invalid, it will return false and perform any specific message dialogs required to show the user the reason why the form was invalid.
    /// </summary>
    /// <returns>
    /// True if the details on the form are valid
    /// False if the details are invalid and require correction
    /// </returns>
    protected override bool ValidateFormDetails()
      {
      // The multiway and failover checks stop at the first failure and show a single message. The
      // later checks instead collect every problem into one list and show them all together.
      string errorTxt;
      // The four multiway types are checked in order. The enum's description names the offending
      // type in the message.
      if (!ConfigPanel.IsMultiwayElementValid(AudioOutputChannelTypes.Multiway1))
        {
        errorTxt = EnumHelper.GetDescription(AudioOutputChannelTypes.Multiway1);
        MessageService.ShowInformation(String.Format(Resources.IdMultiwayElementMustBeUnique, errorTxt));
        return false;
        }

      if (!ConfigPanel.IsMultiwayElementValid(AudioOutputChannelTypes.Multiway2))
        {
        errorTxt = EnumHelper.GetDescription(AudioOutputChannelTypes.Multiway2);
        MessageService.ShowInformation(String.Format(Resources.IdMultiwayElementMustBeUnique, errorTxt));
        return false;
        }

      if (!ConfigPanel.IsMultiwayElementValid(AudioOutputChannelTypes.Multiway3))
        {
        errorTxt = EnumHelper.GetDescription(AudioOutputChannelTypes.Multiway3);
        MessageService.ShowInformation(String.Format(Resources.IdMultiwayElementMustBeUnique, errorTxt));
        return false;
        }

      if (!ConfigPanel.IsMultiwayElementValid(AudioOutputChannelTypes.Multiway4))
        {
        errorTxt = EnumHelper.GetDescription(AudioOutputChannelTypes.Multiway4);
        MessageService.ShowInformation(String.Format(Resources.IdMultiwayElementMustBeUnique, errorTxt));
        return false;
        }

      // Channel-to-channel failover is any failover mode other than Standalone without chassis
      // failover. It is rejected when no output channel has a failover channel selected.
      if (ChassisFailoverSelected == false && GetSelectedFailoverMode() != AmplifierFailoverMode.Standalone && configPanel.IsAnyFailoverChannelSelected() == false)
        {
        MessageService.ShowInformation(Resources.IdChannelToChannelFailoverRequiresAtLeastOneChannelConfiguredForFailover);
        return false;
        }

      // The ELD validation result is the list that the impedance and per-channel checks below add
      // to.
      var exceptions = eldAssignmentControl.ValidateELDAssignments();

      if (IsLineMonitoringSupported)
        {
        // The ELDs already assigned to this amplifier are passed to the impedance panel so it can
        // validate against them.
        List<int> existingELD = eldAssignmentControl.GetAssignedELDs(amplifier);
        exceptions.AddRange(ImpedanceMonitoringPanel.ValidateDetails(existingELD));
        }

      // ANC accepts either a zone or an emergency zone, but CobraNet input needs a normal zone. A
      // channel with PerformAnc and CobraNetInputEnabled set, Zone null and EmergencyZone set
      // passes the ANC check but fails the CobraNet check.
      foreach (AmplifierOutputChannel outputChannel in outputChannelDataSource)
        {
        if (outputChannel.PerformAnc && outputChannel.Zone == null && outputChannel.EmergencyZone == null)
          {
          exceptions.Add(String.Format(Resources.IdANCRequiresZoneOnOutputChannel, outputChannel.ChannelId));
          }
        if (outputChannel.CobraNetInputEnabled && outputChannel.Zone == null)
          {
          exceptions.Add(String.Format(Resources.IdOutputChannelCobraNetEnabledWithoutZone, outputChannel.ChannelId));
          }
        }

      // All collected messages are shown in one modal FormValidationWindow, and false is returned
      // after it closes.
      if (exceptions.Count > 0)
        {
        FormValidationWindow frmValidationWindow = new FormValidationWindow(exceptions);
        frmValidationWindow.ShowDialog();

        return false;
        }

      return true;
      }

    #endregion Form Details Validation

    #region Device Access and Status Logic

    #region Device Status Updates

    #region Updates Resulting From Device Polling

    /// <summary>
    /// With chassis failover, updates from the failover amplifier in the same world are also
    /// accepted, on top of whatever the base dialog accepts.
    /// </summary>
    protected override bool IsTheDialogInterestedInDeviceStatusUpdatesFromThisDevice(byte world, DeviceTypeId device)
      {
      if (ChassisFailoverSelected)
        {
        return base.IsTheDialogInterestedInDeviceStatusUpdatesFromThisDevice(world, device) || (world == WorldId && device == FailoverAmpDeviceTypeId);
        }

      return base.IsTheDialogInterestedInDeviceStatusUpdatesFromThisDevice(world, device);
      }

    protected override void DeviceStatusUpdated(DeviceStatusEventArgs e)
      {
      base.DeviceStatusUpdated(e);

      // The failover label is only refreshed while it is visible and chassis failover is selected.
      // Level control availability is then recomputed on the same update.
      if (failoverStatusLabel != null && failoverStatusLabel.Visible == true && this.ChassisFailoverSelected == true)
        {
        // If chassis failover was selected, then update the failover device status too
        UpdateFailoverStatusLabel();

        UpdateLevelControlAvailability();
        }
      }

    /// <summary>
    /// With chassis failover, the label combines the states of both amplifiers. Green means both
    /// are online and enabled, yellow means both are online with at least one disabled, and red
    /// covers every other case. For example, primary online and enabled with failover online but
    /// disabled gives the secondary-disabled text in yellow.
    /// </summary>
    protected override void SetDeviceStatusLabel()
      {
      if (ChassisFailoverSelected == true)
        {
        // Custom device status label setting for primary and chassis failover

        DeviceTypeId primaryDevice = amplifier.GetDeviceTypeId();
        DeviceTypeId failoverDevice = FailoverAmpDeviceTypeId;

        // updating the device status label
        if (NetworkService.IsSecurityVerified)
          {
          // The disabled state is only checked when both devices are online. If just one is
          // online, the label names that one, in red.
          bool primaryDeviceOnline = DeviceService.IsDeviceOnline(WorldId, primaryDevice);
          bool failoverDeviceOnline = DeviceService.IsDeviceOnline(WorldId, failoverDevice);
          if (primaryDeviceOnline && failoverDeviceOnline)
            {
            bool primaryDeviceDisabled = DeviceService.IsDeviceDisabled(WorldId, primaryDevice);
            bool failoverDeviceDisabled = DeviceService.IsDeviceDisabled(WorldId, failoverDevice);
            if (primaryDeviceDisabled || failoverDeviceDisabled)
              {
              if (primaryDeviceDisabled && failoverDeviceDisabled)
                deviceStatusLabel.Text = Resources.IdBothDevicesAreDisabled;
              else if (primaryDeviceDisabled)
                deviceStatusLabel.Text = Resources.IdPrimaryIsDisabled;
              else
                deviceStatusLabel.Text = Resources.IdSecondaryIsDisabled;

              deviceStatusLabel.BackColor = TrafficLightColors.YellowColor;
              }
            else
              {
              deviceStatusLabel.Text = Resources.IdBothDevicesAreOnline;
              deviceStatusLabel.BackColor = TrafficLightColors.GreenColor;
              }
            }
          else if (primaryDeviceOnline)
            {
            deviceStatusLabel.Text = Resources.IdOnlyPrimaryIsOnline;
            deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
            }
          else if (failoverDeviceOnline)
            {
            deviceStatusLabel.Text = Resources.IdOnlySecondaryIsOnline;
            deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
            }
          else
            {
            deviceStatusLabel.Text = Resources.IdBothDevicesAreOffline;
            deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
            }
          }
        else
          {
          // Without security verification, the text tells an unverified network apart from an
          // offline one, and both are shown in red.
          if (NetworkService.Online)
            {
            deviceStatusLabel.Text = Resources.IdNetworkIsNotVerified;
            }
          else
            {
            deviceStatusLabel.Text = Resources.IdNetworkIsOffline;
            }
          deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
          }
        }
      else
        {
        base.SetDeviceStatusLabel();
        }
      }

    #endregion Updates Resulting From Device Polling

    #region Updates Resulting From NetworkService Events

    /// <summary>
    /// Runs the base handling first. It then shows the failover status label when chassis failover
    /// is selected, and shows the testing tab and notifies the impedance, diagnostic and ELD
    /// panels.
    /// </summary>
    protected override void NetworkSecurityVerified()
      {
      base.NetworkSecurityVerified();
      if (this.ChassisFailoverSelected == true)
        {
        failoverStatusLabel.Visible = true;
        // The failover alarms tab is only considered when alarmsLogsAllowed is set, and it is
        // hidden if the failover device is disabled.
        if (alarmsLogsAllowed)
          {
          // chassis failover device is shown in separate tab... so if failover device is excluded, don't show the failover alarms and logging tab
          if (DeviceService.IsDeviceDisabled(WorldId, FailoverAmpDeviceTypeId))
            HideFailoverAlarmsAndLoggingTab();
          else
            ShowFailoverAlarmsAndLoggingTab();
          }
        }

      ShowTestingTab();

      if (IsLineMonitoringSupported)
        {
        ImpedanceMonitoringPanel.NetworkSecurityVerified();
        }

      if (deviceDiagnosticPanel != null)
        deviceDiagnosticPanel.NetworkSecurityVerified();

      // The ELD control is notified only when it supports ELD or PLD.
      if (eldAssignmentControl.SupportELD || eldAssignmentControl.SupportPLD)
        {
        eldAssignmentControl.NetworkSecurityVerified();  
        }
      }

    /// <summary>
    /// Reverses NetworkSecurityVerified's visible changes by hiding the failover status label and
    /// testing tab, and tells the impedance and diagnostic panels about the restriction.
    /// </summary>
    protected override void NetworkServiceRestricted()
      {
      base.NetworkServiceRestricted();

      failoverStatusLabel.Visible = false;
      HideTestingTab();

      if (IsLineMonitoringSupported)
        {
        ImpedanceMonitoringPanel.NetworkServiceRestricted();
        }

      if (deviceDiagnosticPanel != null)
        deviceDiagnosticPanel.NetworkServiceRestricted();
      }

    #endregion Updates Resulting From NetworkService Events

    #endregion Device Status Updates

    #region Determination of If The User Can Access LiveControl/DspAccess

    /// <summary>
    /// Work out if all the devices which are included in the dialog are LiveControllable
    /// </summary>
    /// <returns></returns>
    protected override bool DevicesShownInDialogAreLiveControllable()
      {
      // True when the primary is live-controllable, or when chassis failover is selected and the
      // failover amplifier is. A controllable failover amplifier alone is enough.
      DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
      return DeviceService.IsDeviceLiveControllable(WorldId, deviceTypeId) || (ChassisFailoverSelected && DeviceService.IsDeviceLiveControllable(WorldId, FailoverAmpDeviceTypeId));
      }

    /// <summary>
    /// One of the states in the Double-Authentication-State-Machine has been reached, so the document is ready
    /// </summary>
    protected override void WorkOutIfLiveControlIsAvailable()
      {
      // Nothing changes while network security is unverified. Otherwise one of three outcomes
      // applies: live control is allowed, the offline panel is shown, or the unavailable panel is
      // shown with reasons.
      DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
      if (NetworkService.IsSecurityVerified)
        {
        if (DevicesShownInDialogAreLiveControllable())
          {
          // The unavailable panel is hidden, and whether live control is permitted is then decided
          // again from the user's security.
          HideLiveControlUnavailableLiveControlPanel();
          ResetWhetherLiveControlIsPermittedAccordingToUserSecurity();
          }
        else if ((!ChassisFailoverSelected && !DeviceService.IsDeviceOnline(WorldId, deviceTypeId))
             || (ChassisFailoverSelected && !DeviceService.IsDeviceOnline(WorldId, deviceTypeId) && !DeviceService.IsDeviceOnline(WorldId, FailoverAmpDeviceTypeId)))
          {
          // Offline means the primary is offline without chassis failover, or both amplifiers are
          // offline with it.
          ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline();
          }
        else // The device wasn't online to check its configuration when polled
          {
          // Both flags start false and are passed to ShowLiveControlUnavailableLiveControlPanel to
          // choose the explanation shown.
          bool           isDeviceConfiguredDifferently = false;
          bool           doesDeviceConfigurationPermitsUs = false;
          // See if the device was configured with another version of Teltetia before
          if (DeviceService.WasDeviceConfiguredWithAReleaseVersionOfTheGUI(WorldId, deviceTypeId))
            {
            // This device was configured with a release version of Teltetia before
            if (!Project.IsTeltetiaReleaseVersion)
              {
              // This software is a development build, and the device was configured using a release version of Teltetia
              isDeviceConfiguredDifferently = true;
              }
            }
          else
            {
            // This device was not configured with a release version of Teltetia before
            if (Project.IsTeltetiaReleaseVersion)
              {
              // This software is a release build, and the device was configured using a development version of Teltetia
              isDeviceConfiguredDifferently = true;
              }
            }

          // See if the device was configured with a higher access level revision of the GUI software
          uint mostRecentRevisionUsedToConfigureDevice = DeviceService.GetGUIBuildNumberUsedToConfigureTheDevice(WorldId, deviceTypeId);
          // For example, a device configured by build 120 when this assembly's VersionNumber is
          // 110 sets the flag. A build number of 0 only sets it when this software is a release
          // build.
          if ((mostRecentRevisionUsedToConfigureDevice == 0 && Project.IsTeltetiaReleaseVersion) || // Device was configured with a development build number
              (mostRecentRevisionUsedToConfigureDevice > AssemblyInfoService.VersionNumber))      // Device was configured with a more recent release build number
            {
            doesDeviceConfigurationPermitsUs = true;
            }

          // liveCtrlAllowed is cleared in this branch before the unavailable panel is shown.
          liveCtrlAllowed = false;
          ShowLiveControlUnavailableLiveControlPanel(isDeviceConfiguredDifferently, doesDeviceConfigurationPermitsUs);
          }
        }
      }

    #endregion Determination of If The User Can Access LiveControl/DspAccess

    #region LiveControl Related - Controller Setup & Request

    /// <summary>
    /// Binds the level, ducker, delay and analog input panels and the EQ and dynamics controllers
    /// to WorldId and the amplifier's device id. It then applies the chassis failover settings or
    /// clears them.
    /// </summary>
    protected override void SetupLiveUserControls()
      {
      DeviceTypeId deviceTypeId = amplifier.GetDeviceTypeId();
      duckerPanel.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId);
      delayPanel.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId);
      outputLevelPanel.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId);
      analogInputPanel.SetControlDeviceTypeForLiveControl(WorldId, deviceTypeId);
      // The selected nav bar item's Tag is treated as a zero-based channel index, so Tag 2 gives
      // ioCount 3. With no link selected, channel 1 is used.
      int ioCount = 1;
      if (navBarControl.SelectedLink != null)
        ioCount = (int) navBarControl.SelectedLink.Item.Tag + 1;
      biquadEqController.SetupLiveUserControl(WorldId, deviceTypeId, ioCount);
      dynamicsController.SetupLiveUserControl(WorldId, deviceTypeId, ioCount);
      speakerEqController.SetupLiveUserControl(WorldId, deviceTypeId, ioCount);

      if (IsLineMonitoringSupported)
        {
        // The impedance panel and ELD control are always set up with a count of 1, not the
        // selected channel.
        ImpedanceMonitoringPanel.SetupLiveUserControl(WorldId, deviceTypeId, 1);
        }

      if (eldAssignmentControl.SupportPLD == true || eldAssignmentControl.SupportELD == true)
        {
        eldAssignmentControl.SetupLiveUserControl(WorldId, deviceTypeId, 1);
        }

      if (ChassisFailoverSelected)
        {
        SetupLiveUserControlsForChassisFailover();
        }
      else
        {
        ClearChassisFailoverSettingsFromLiveControl();
        }

      // The primary control state group is hidden only for a VA2060 configured for N-to-one
      // failover, and shown in every other case.
      if (deviceTypeId.DeviceType == DeviceType.VA2060 && ConfigPanel.IsN2OneFailover())
        {
        groupBoxControlStatePrimary.Visible = false;
        }
      else
        {
        groupBoxControlStatePrimary.Visible = true;
        }
      
      }

    /// <summary>
    /// Passes the transmit flag to every live panel, including the failover level panel and
    /// crossover control. The impedance panel gets it only when line monitoring is supported.
    /// </summary>
    protected override void EnableLiveControlTx(bool enabled)
      {
      duckerPanel.SetLiveControlTxEnabled(enabled);
      delayPanel.SetLiveControlTxEnabled(enabled);
      outputLevelPanel.SetLiveControlTxEnabled(enabled);
      outputFailoverLevelPanel.SetLiveControlTxEnabled(enabled);
      speakerEqControl.LiveControlTxEnabled = enabled;
      dynamicsControl.LiveControlTxEnabled = enabled;
      biquadEqControl.LiveControlTxEnabled = enabled;
      analogInputPanel.SetLiveControlTxEnabled(enabled);
      crossoverEqControl.LiveControlTxEnabled = enabled;

      if (IsLineMonitoringSupported)
        ImpedanceMonitoringPanel.LiveControlTxEnabled = enabled;

      eldAssignmentControl.LiveControlTxEnabled = enabled;
      }

    #endregion LiveControl Related - Controller Setup & Request

    #endregion Device Access and Status Logic
    }
  }
