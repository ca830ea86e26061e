/*
 * Edits one hardware device's description and id, and mirrors that device's live control state,
 * alarms, logs and meters while the network is security-verified. FormLoad stacks four overlay
 * panels on the live control tab. Network and device-status events are marshalled to the UI thread
 * and decide which panel shows and whether live control is allowed. A request fetches the device's
 * blocks and compares them by CRC with the dialog's own blocks: a match starts metering and
 * transmission, and a difference lets the user choose. The first retrieved set is kept so cancel
 * or close can send it back, while cancelling and liveCtrlSendInProgress hold the dialog open.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using DevExpress.Utils;
using DevExpress.XtraNavBar;
using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Layout;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraWizard;
using DevExpress.XtraTab;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Base;
using Teltetia.Gui.Controls;
using Teltetia.Gui.Controls.LiveControl;
using Teltetia.Gui.Security;
using Teltetia.Gui.Services;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;
using TrafficLightColors = Teltetia.Gui.TrafficLightColors;
using Resources = Teltetia.Resource.Resources;

#endregion Using Directives

namespace Teltetia.Gui.Dialogs
{
  // ************************************************************************
  /// <summary>
  /// The dialog which is used to edit/view a Hardware device
  /// </summary>
  public class HardwarePropertyViewDialog : BasePropertyViewDual, ILiveControlDialog, IMeteringSink
  {
    #region Constants

    /// <summary>
    /// Handed to the live control service as the minimum display time, in milliseconds, for a
    /// retrieval that reports back to this dialog.
    /// </summary>
    public const int MinimumDisplayTimeForLiveControlRetrievalInMilliseconds = 1500;
    /// <summary>
    /// Minimum display time for a send to the first device in a send; sends to later devices pass
    /// zero and no sink.
    /// </summary>
    public const int MinimumDisplayTimeForLiveControlTransmissionInMilliseconds = 1500;

    #endregion Constants

    #region Member Variables

    /// <summary>
    /// Progress overlay on the live control tab. FormLoad creates it, so it is null before then,
    /// which is why some Show and Hide methods check it for null.
    /// </summary>
    protected TransmitLiveControlPanel liveControlSynchronisationPanel;
    /// <summary>
    /// Shown after a successful request whose blocks differ from the dialog's, so the user can pick
    /// device or local values.
    /// </summary>
    protected DeviceOrLocalLiveControlPanel deviceOrLocalLiveCtrlPanel;
    /// <summary>
    /// Shown when fewer blocks came back than the dialog holds locally, offering a retry or keeping
    /// local settings.
    /// </summary>
    protected DeviceNotRespondingLiveControlPanel deviceNotRespondingLiveCtrlPanel;
    /// <summary>
    /// Shown when the device is online but not live controllable (release or build mismatch), or
    /// when it is offline.
    /// </summary>
    protected LiveControlUnavailableControlPanel liveControlUnavailableLiveCtrlPanel;
    /// <summary>
    /// Cleared when the user lacks edit permission or the device is online but not controllable.
    /// Restored from security by ResetWhetherLiveControlIsPermittedAccordingToUserSecurity.
    /// DialogIsLiveControllable requires it.
    /// </summary>
    protected bool liveCtrlAllowed = true;
    /// <summary>
    /// Set once a request completes. RefreshLiveControl will not request again until
    /// ApplySecuritySettings or a network restriction clears it.
    /// </summary>
    protected bool liveCtrlRequestsDone = false;
    /// <summary>
    /// Guards RequestLiveControlValues against overlapping requests. It is cleared on completion or
    /// when the network is restricted.
    /// </summary>
    protected bool liveCtrlRequestInProgress = false;
    /// <summary>
    /// Set when a send or revert starts and cleared in OnLiveControlSendsCompleted. While it is
    /// set, tab selection and closing are cancelled and no new send starts.
    /// </summary>
    protected bool liveCtrlSendInProgress = false;
    /// <summary>
    /// Mirrors the alarms-and-logging permission. When false, status and verification events leave
    /// that tab hidden.
    /// </summary>
    protected bool alarmsLogsAllowed = true;
    /// <summary>
    /// Set by RequestAlarms and cleared on network restriction, so alarms are fetched once per
    /// verified session rather than on every tab visit.
    /// </summary>
    private bool alarmRequestsDone = false;
    /// <summary>
    /// Set when Cancel or closing starts a revert send. It suppresses network event handling and
    /// tab switching, and makes the send's completion call base.Cancel.
    /// </summary>
    private bool cancelling = false;
    /// <summary>
    /// True between StartMetering and StopMetering. Incoming meter data is dropped unless it is
    /// set.
    /// </summary>
    private bool registeredForMetering = false;
    protected XtraTabPage tabAlarmsAndLogging;
    private Teltetia.Gui.Controls.Logging.LogDisplay logDisplay;
    private Teltetia.Gui.Controls.Alarms.AlarmDisplay alarmDisplay;
    private Teltetia.Core.HardwareDevice hardwareDevice;
    private System.Windows.Forms.SplitContainer alarmsAndLoggingSplitContainer;
    protected Label deviceStatusLabel;

    /// <summary>
    /// Snapshot of the blocks retrieved by the first completed request. It is only filled when
    /// empty, so later requests do not replace it, and Cancel and closing revert to it.
    /// </summary>
    List<ConfigBlockLiveControl> deviceLiveControlBlocks = new List<ConfigBlockLiveControl>();
    /// <summary>
    /// Collects the blocks the device answered successfully for the current request. It is cleared
    /// at the start of every request and appended to under a lock.
    /// </summary>
    protected List<ConfigBlockLiveControl> liveControlBlocksRetrievedFromTheDevice = new List<ConfigBlockLiveControl>();
    /// <summary>
    /// The dialog's own blocks for the device. Completion compares them with the retrieved blocks,
    /// and a send replaces them with the first device's list.
    /// </summary>
    List<ConfigBlockLiveControl> localLiveControlBlocks = new List<ConfigBlockLiveControl>();

    #endregion Member Variables

    #region Constructors

    // *********************************************************************
    /// <summary>
    /// Basic Constructor
    /// </summary>
    public HardwarePropertyViewDialog()
    {
      // hardwareDevice stays null on this path, so members that dereference it without a check,
      // such as World and WorldId, cannot be used on an instance built this way.
      InitializeComponent();
    }

    // *********************************************************************
    /// <summary>
    /// HardwarePropertyViewDialog constructor
    /// </summary>
    /// <param name="hardwareDevice">HardwareDevice being edited/viewed in the view</param>
    public HardwarePropertyViewDialog(HardwareDevice hardwareDevice)
      : base(hardwareDevice)
    {
      // The base constructor receives the device as well; this class keeps its own typed reference
      // for the hardware-specific calls.
      InitializeComponent();

      this.hardwareDevice = hardwareDevice;
    }

    #endregion Constructors

    #region Properties

    // *********************************************************************
    /// <summary>
    /// Get for the world object for the device being handled in the dialog
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    protected World World
    {
      // Dereferences hardwareDevice with no null check.
      get { return hardwareDevice.World; }
    }

    // *********************************************************************
    /// <summary>
    /// Get for the world id for the device being handled in the dialog.
    /// </summary>
    [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public byte WorldId
    {
      // The world id byte passed, together with the device type id, to every device, logging and
      // live control service call.
      get { return World.Id; }
    }

    #endregion Properties

    #region Public Functions

    // *********************************************************************
    /// <summary>
    /// Apply any security checks to the tabs/buttons/pages required.  This
    /// is used by derived classes to shut things off.
    /// </summary>
    protected override void ApplySecuritySettings()
    {
      // The base settings are applied first, then the live control permission is worked out from
      // the most to the least privileged feature.
      base.ApplySecuritySettings();

      // Edit permission clears liveCtrlRequestsDone, so the next refresh requests the device's
      // values again.
      if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
      {
        liveCtrlRequestsDone = false;
        liveCtrlAllowed = true;
      }
      else if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewLiveControlFeature)))
      {
        // View-only users keep the live control tab but lose the synchronisation and unavailable
        // overlays.
        liveCtrlAllowed = false;
        HideLiveControlSynchronisationPanel();
        HideLiveControlUnavailableLiveControlPanel();
      }
      else
      {  // Hardware device
        // Users with neither permission also lose the audio tab.
        liveCtrlAllowed = false;
        HideLiveControlSynchronisationPanel();
        HideLiveControlUnavailableLiveControlPanel();
        HideAudioLiveControlTab();
      }

      // With permission, the log display is pointed at this device straight away rather than
      // waiting for the tab to be selected.
      if (SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsViewAlarmsAndLoggingFeature)))
      {
        alarmsLogsAllowed = true;
        logDisplay.SetDevice(WorldId, hardwareDevice.GetDeviceTypeId());
      }
      else
      {
        // Without permission the tab is hidden, and alarmsLogsAllowed stops later events from
        // showing it again.
        HideAlarmsAndLoggingTab();
        alarmsLogsAllowed = false;
      }
    }

    // *********************************************************************
    /// <summary>
    /// Dialog load: creates the live control panels and sets the initial network state
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected override void FormLoad(object sender, EventArgs e)
    {
      // Each panel fills the live control tab, starts hidden and is brought to front. Stacking
      // order after load puts the unavailable panel on top, until a Show method brings another
      // panel forward.
      if (!DesignMode)
      {
        SetDeviceStatusLabel();
        // Both inner property tab controls open on their first page.
        propertyTabControl1.ActivatePage(0);
        propertyTabControl2.ActivatePage(0);

        liveControlSynchronisationPanel = new TransmitLiveControlPanel();
        liveControlSynchronisationPanel.Visible = false;
        liveControlSynchronisationPanel.Dock = DockStyle.Fill;
        liveControlSynchronisationPanel.Padding = new Padding(3, 3, 3, 3);
        tabLiveControl.Controls.Add(liveControlSynchronisationPanel);
        liveControlSynchronisationPanel.BringToFront();

        deviceOrLocalLiveCtrlPanel = new DeviceOrLocalLiveControlPanel();
        deviceOrLocalLiveCtrlPanel.Visible = false;
        deviceOrLocalLiveCtrlPanel.Dock = DockStyle.Fill;
        deviceOrLocalLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
        tabLiveControl.Controls.Add(deviceOrLocalLiveCtrlPanel);
        deviceOrLocalLiveCtrlPanel.BringToFront();

        deviceNotRespondingLiveCtrlPanel = new DeviceNotRespondingLiveControlPanel();
        deviceNotRespondingLiveCtrlPanel.Visible = false;
        deviceNotRespondingLiveCtrlPanel.Dock = DockStyle.Fill;
        deviceNotRespondingLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
        tabLiveControl.Controls.Add(deviceNotRespondingLiveCtrlPanel);
        deviceNotRespondingLiveCtrlPanel.BringToFront();

        liveControlUnavailableLiveCtrlPanel = new LiveControlUnavailableControlPanel();
        liveControlUnavailableLiveCtrlPanel.Visible = false;
        liveControlUnavailableLiveCtrlPanel.Dock = DockStyle.Fill;
        liveControlUnavailableLiveCtrlPanel.Padding = new Padding(3, 3, 3, 3);
        tabLiveControl.Controls.Add(liveControlUnavailableLiveCtrlPanel);
        liveControlUnavailableLiveCtrlPanel.BringToFront();
      }

      // The panels are created before base.FormLoad, and AddEventHandlers subscribes to events on
      // two of them, so they must exist whenever it runs.
      base.FormLoad(sender, e);

      if (!DesignMode)
      {
        // The handlers are called directly, with a null sender, to bring the panels and label into
        // the current network state without waiting for the next event.
        if (NetworkService.IsSecurityVerified)
        {
          OnNetworkSecurityVerified(null, EventArgs.Empty);
        }
        else
        {
          OnNetworkServiceRestricted(null, EventArgs.Empty);
        }
      }

      if (hardwareDevice != null)
      {
        // Help is keyed on the device type string, and is skipped for the parameterless
        // constructor.
        InitialiseHelp(hardwareDevice.GetDeviceTypeString());
      }
    }

    protected override void LayoutForm()
    {
      base.LayoutForm();
      
      // Pins the status label above the tab control's right edge. With the tab control at (4,4)
      // and 783 wide, Right is 787; a 152-wide label lands at x = 787 − 154 = 633, y = 4 − 2 = 2.
      deviceStatusLabel.Location = new Point(tabControl.Right-(deviceStatusLabel.Width+ 2), ( tabControl.Top- 2));
      deviceStatusLabel.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
    }


    /// <summary>
    /// Traffic-light status. When verified, the label is yellow for online but disabled, green for
    /// online, and red for offline. When not verified, it is always red, and the text only tells an
    /// online-but-unverified network from an offline one.
    /// </summary>
    protected virtual void SetDeviceStatusLabel()
    {
      if (NetworkService.IsSecurityVerified)
      {
        DeviceTypeId deviceTypeId = hardwareDevice.GetDeviceTypeId();

        if (DeviceService.IsDeviceOnline(WorldId, deviceTypeId))
        {
          if (DeviceService.IsDeviceDisabled(WorldId, deviceTypeId))
          {
            deviceStatusLabel.Text = Resources.IdDeviceIsDisabled;
            deviceStatusLabel.BackColor = TrafficLightColors.YellowColor;
          }
          else
          {
            deviceStatusLabel.Text = Resources.IdDeviceIsOnline;
            deviceStatusLabel.BackColor = TrafficLightColors.GreenColor;
          }
        }
        else
        {
          deviceStatusLabel.Text = Resources.IdDeviceIsOffline;
          deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
        }
      }
      else
      {
        if (NetworkService.Online)
        {
          deviceStatusLabel.Text = Resources.IdNetworkIsNotVerified;
          deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
        }
        else
        {
          deviceStatusLabel.Text = Resources.IdNetworkIsOffline;
          deviceStatusLabel.BackColor = TrafficLightColors.RedColor;
        }
      }
    }
    
    #endregion Public Functions

    #region Protected Functions

    // *********************************************************************
    /// <summary>
    /// Add event handlers
    /// </summary>
    protected override void AddEventHandlers()
    {
      // Panel events drive the device-or-local and retry choices. Service events keep the status,
      // network state and log list current. Only the service subscriptions are removed in
      // RemoveEventHandlers.
      base.AddEventHandlers();

      // These two choices are offered only after a successful request that found differences.
      deviceOrLocalLiveCtrlPanel.UserRequestedUseLocal += new EventHandler(OnUserRequestedUseLocalLiveControlAfterSuccessfulRequest);
      deviceOrLocalLiveCtrlPanel.UserRequestedUseNetwork += new EventHandler(OnUserRequestedUseNetworkLiveControlAfterSuccessfulRequest);

      // These two choices are offered after a request that returned fewer blocks than expected.
      deviceNotRespondingLiveCtrlPanel.UserRequestedRetryLiveControlAcquire += new EventHandler(OnUserRequestedRetryLiveControlRequestAfterFailedRequest);
      deviceNotRespondingLiveCtrlPanel.UserRequestedUseLocalSettings += new EventHandler(OnUserRequestedUseLocalLiveControlAfterFailedRequest);

      DeviceService.DeviceStatusUpdated += OnDeviceStatusUpdated;

      NetworkService.NetworkSecurityVerified += OnNetworkSecurityVerified;
      NetworkService.NetworkRestricted += OnNetworkServiceRestricted;

      DeviceLoggingService.DeviceLogDeleted += OnDeviceLogDeleted;
    }

    // *********************************************************************
    /// <summary>
    /// Remove event handlers
    /// </summary>
    protected override void RemoveEventHandlers()
    {
      base.RemoveEventHandlers();

      // The log display's own service subscriptions are released along with this dialog's.
      logDisplay.DetachEventHandlers(); 

      DeviceService.DeviceStatusUpdated -= OnDeviceStatusUpdated;
      NetworkService.NetworkSecurityVerified -= OnNetworkSecurityVerified;
      NetworkService.NetworkRestricted -= OnNetworkServiceRestricted;

      DeviceLoggingService.DeviceLogDeleted -= OnDeviceLogDeleted;
    }

    /// <summary>
    /// If live control was changed and a snapshot exists, Cancel starts sending the snapshot back
    /// and returns with the dialog still open. OnLiveControlSendsCompleted then calls base.Cancel.
    /// If the revert does not start, for example because a send is already running, base.Cancel
    /// runs now.
    /// </summary>
    public override void Cancel()
    {
      if (liveCtrlAllowed)
      {
        if (DialogIsLiveControllable() && LiveControlModified)
        {
          // An empty snapshot means no request has completed, so there is nothing to revert to.
          if (deviceLiveControlBlocks.Count > 0 && RevertToPreviousDeviceLiveControlState())
          {
            cancelling = true;
            return;
          }
        }
      }

      base.Cancel();
    }

    // *********************************************************************
    /// <summary>
    /// Copy the values from the form into the hardware device
    /// </summary>
    public override void SetEntityDetail()
    {
      // Before ChangeId, the lookup checks whether any device of this type already has the new id.
      // The dialog's own unchanged id finds the device itself, so ChangeId is skipped and the same
      // value is simply reassigned.
      base.SetEntityDetail();

      if (hardwareDevice != null)
      {
        hardwareDevice.Description = descriptionTextBox.Text;

        if (hardwareDevice.World.FindHardwareDeviceFromDeviceTypeId(hardwareDevice.DeviceType, cbId.HexID) == null)
        {
          IdManager.ChangeId(this, hardwareDevice, cbId.HexID);
        }

        hardwareDevice.Id = cbId.HexID;
      }
    }

    // *********************************************************************
    /// <summary>
    /// Copy the values from the hardware device into the form
    /// </summary>
    public override void SetFormDetail()
    {
      base.SetFormDetail();

      if (hardwareDevice != null)
      {
        descriptionTextBox.Text = hardwareDevice.Description;
        // The id control is loaded as a hex id. OnIdChanging vets later edits against the world's
        // other devices.
        cbId.HexID = hardwareDevice.Id;
      }
    }

    // *********************************************************************
    /// <summary>
    /// On Device Log Deleted event handler
    /// </summary>
    private void OnDeviceLogDeleted()
    {
      // BeginInvoke queues the call to the UI thread and returns without waiting, so the log list
      // is emptied later on the UI thread.
      if (InvokeRequired)
      {
        BeginInvoke(new LogFileDeletionHandler(OnDeviceLogDeleted));
      }
      else
      {
        logDisplay.EmptyLogList();
      }
    }

    // *********************************************************************
    /// <summary>
    /// On Id Changing event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    protected virtual void OnIdChanging(object sender, IdSwitchChangingEventArgs e)
    {
      // Rejects id 0 and any id already held by another device of the same type, while allowing
      // the device's own id. For example, a NewValue of 0 with no match gives tempDevice null,
      // which differs from hardwareDevice, so the change is refused.
      HardwareDevice tempDevice = World.FindHardwareDeviceFromDeviceTypeId(hardwareDevice.DeviceType, e.NewValue);

      if ((tempDevice != null) || (e.NewValue == 0))
      {
        if (tempDevice != hardwareDevice)
        {
          MessageBox.Show(Resources.IdDeviceIdExistsOrInvalid, Resources.IdDeviceIdExistsOrInvalidCaption,
                          MessageBoxButtons.OK, MessageBoxIcon.Hand);
          // Setting Cancel lets the id control refuse the change after the message is shown.
          e.Cancel = true;
        }
      }
    }

    /// <summary>
    /// Return true/false depending on whether the device for this device manager
    /// is the one which has an updated status
    /// </summary>
    /// <param name="world"></param>
    /// <param name="device"></param>
    /// <returns></returns>
    protected virtual bool IsTheDialogInterestedInDeviceStatusUpdatesFromThisDevice(byte world, DeviceTypeId device)
    {
      // Matches on both world and device type id. With no device, every update is ignored.
      if (hardwareDevice != null)
      {
        if ((world == WorldId) && (device == hardwareDevice.GetDeviceTypeId()))
        {
          return true;
        }
      }

      return false;
    }

    // *********************************************************************
    /// <summary>
    /// On Device Status Updated event handler
    /// </summary>
    /// <param name="e"></param>
    private void OnDeviceStatusUpdated(DeviceStatusEventArgs e)
    {
      // Filtering before marshalling keeps updates for other devices from queuing UI-thread work.
      // After BeginInvoke, the filter runs again on the UI thread.
      if (IsTheDialogInterestedInDeviceStatusUpdatesFromThisDevice(e.World, e.Device))
      {
        if (InvokeRequired)
        {
          BeginInvoke(new DeviceStatusUpdatedHandler(OnDeviceStatusUpdated), new object[] { e });
        }
        else
        {
          DeviceStatusUpdated(e);
        }
      }
    }

    /// <summary>
    /// This is called on the Ui thread 
    /// </summary>
    /// <param name="e"></param>
    protected virtual void DeviceStatusUpdated(DeviceStatusEventArgs e)
    {
      // The label is refreshed first; meters, the alarms tab and live control then follow the new
      // online, disabled and controllable state.
      SetDeviceStatusLabel();

      // Meter readings are reset when the device drops offline while metering.
      if (registeredForMetering && !e.IsOnline)
      {
        ResetMetersFor(e.World, e.Device);
      }

      if (alarmsLogsAllowed)
      {
        // A disabled device hides the tab. An enabled one shows it only on a verified network,
        // whether or not it is online.
        if (e.DeviceIsDisabled)
        {
          HideAlarmsAndLoggingTabFor(e.World, e.Device);
        }
        else if (NetworkService.IsSecurityVerified)
        {
          ShowAlarmsAndLoggingTabFor(e.World, e.Device);
        }
      }

      // The old permission is kept so a change from not allowed to allowed can be detected after
      // the recheck below.
      bool previousLiveCtrlAllowed = liveCtrlAllowed;

      WorkOutIfLiveControlIsAvailable();

      // Because && binds tighter than ||, this refreshes when live control has just become allowed
      // on an online device, or when the device is online and a live control tab is selected.
      // RefreshLiveControl still skips if values are already fetched or being fetched.
      if (!previousLiveCtrlAllowed && liveCtrlAllowed && e.IsOnline || e.IsOnline && IsLiveControlTabPage(tabControl.SelectedTabPage))
      {
        RefreshLiveControl();
      }
      
      // When the user has changed live values but the device now reports no difference from its
      // configuration, the values are fetched again. RequestLiveControlValues ignores
      // liveCtrlRequestsDone, so this request runs even after an earlier one completed.
      if (LiveControlModified && !e.DeviceLiveControlDiffersFromConfig && e.IsOnline && liveCtrlAllowed)
      {
        RequestLiveControlValues();
      }
      
    }

    // *********************************************************************
    /// <summary>
    /// Handler for when a NetworkRestricted event has occurred
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnNetworkServiceRestricted(object sender, EventArgs e)
    {
      // Re-posts itself to the UI thread. Once there, the restriction is ignored while a cancel
      // revert is pending.
      if (InvokeRequired)
      {
        BeginInvoke(new EventHandler(OnNetworkServiceRestricted), new object[] { sender, e });
      }
      else
      {
        if (!cancelling)
        {
          NetworkServiceRestricted();
        }
      }
    }

    // *********************************************************************
    /// <summary>
    /// To be implemented by the derived classes
    /// Apply any updates when the network service restricted event has occurred
    /// </summary>
    protected virtual void NetworkServiceRestricted()
    {
      // Metering stops and the request flags are cleared, so the next verification fetches
      // everything again. The permission flag is restored from security, because
      // WorkOutIfLiveControlIsAvailable may have cleared it for a device mismatch.
      StopMetering();

      liveCtrlRequestsDone = false;
      liveCtrlRequestInProgress = false;
      EnableLiveControlTx(false);

      alarmRequestsDone = false;

      HideLiveControlSynchronisationPanel();
      HideDeviceOrLocalLiveControlPanel();
      HideLiveControlUnavailableLiveControlPanel();
      ResetWhetherLiveControlIsPermittedAccordingToUserSecurity();

      // Returns the dialog to the default control colour when the network is restricted.
      BackColor = Control.DefaultBackColor;

      SetDeviceStatusLabel();
    }

    // *********************************************************************
    /// <summary>
    /// Handler for when a NetworkSecurityVerified event has occurred
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnNetworkSecurityVerified(object sender, EventArgs e)
    {
      // Marshals to the UI thread and ignores verification while cancelling, like the restriction
      // handler.
      if (InvokeRequired)
      {
        BeginInvoke(new EventHandler(OnNetworkSecurityVerified), new object[] { sender, e });
      }
      else
      {
        if (!cancelling)
        {
          NetworkSecurityVerified();
        }
      }
    }


    // *********************************************************************
    /// <summary>
    /// Request the live control values if they have not been requested yet
    /// and no request is in progress
    /// </summary>
    protected virtual void RefreshLiveControl()
    {
      // Fetches live values only once per verified session. Completion sets liveCtrlRequestsDone,
      // and restriction or security settings clear it.
      if (!liveCtrlRequestsDone && !liveCtrlRequestInProgress)
      {
        RequestLiveControlValues();
      }
    }
    
    // *********************************************************************
    /// <summary>
    /// Apply any updates when the network security verified event has occurred
    /// </summary>
    protected virtual void NetworkSecurityVerified()
    {
      // Live control availability is rechecked first. Alarms are fetched only if their tab is
      // already selected and not yet fetched. This method does not request live control values
      // itself; tab selection and status updates do that.
      WorkOutIfLiveControlIsAvailable();

      if (alarmsLogsAllowed)
      {
        if (tabControl.SelectedTabPage == tabAlarmsAndLogging)
        {
          if (!alarmRequestsDone)
          {
            RequestAlarms();
          }
        }

        // The tab's visibility follows the device's disabled state each time the network is
        // verified.
        if (DeviceService.IsDeviceDisabled(WorldId, hardwareDevice.GetDeviceTypeId()))
        {
          HideAlarmsAndLoggingTab();
        }
        else
        {
          ShowAlarmsAndLoggingTab();
        }
      }

      SetDeviceStatusLabel();
    }
    
    // *********************************************************************
    /// <summary>
    /// Form Is Closing event handler
    /// Override for you implementation
    /// </summary>
    /// <param name="e"></param>
    protected override void FormIsClosing(FormClosingEventArgs e)
    {
      // When not applying changes and a modified live state can be reverted, closing is refused
      // and a revert send starts. cancelling is set, so OnLiveControlSendsCompleted later calls
      // base.Cancel, and this branch is not taken again.
      if (!ApplyingChanges)
      {
        if (deviceLiveControlBlocks.Count > 0)
        {
          if (liveCtrlAllowed)
          {
            if (DialogIsLiveControllable())
            {
              if (!cancelling)
              {
                if (LiveControlModified && RevertToPreviousDeviceLiveControlState())
                {
                  cancelling = true;
                  e.Cancel = true;
                  return;
                }
              }
            }
          }
        }
      }

      // While any send is running, closing is refused, so the send's callbacks still find the
      // dialog.
      if (liveCtrlSendInProgress)
      {
        e.Cancel = true;
        return;
      }

      // StopMetering does nothing if metering was never registered.
      if (liveCtrlAllowed)
      {
        StopMetering();
      }
    }

    // *********************************************************************
    /// <summary>
    /// On changed selected tab
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnTabControlIndexChanged(object sender, EventArgs e)
    {
      // Tab changes act only on an online, verified network. The live control tab refreshes if
      // controllable. The alarms tab fetches alarms once per session and logs on every visit.
      if (NetworkService.Online && NetworkService.IsSecurityVerified)
      {
        if (IsLiveControlTabPage(tabControl.SelectedTabPage))
        {
          if (DialogIsLiveControllable())
          {
            RefreshLiveControl();
          }
        }
        else if (tabControl.SelectedTabPage == tabAlarmsAndLogging)
        {
          if (!alarmRequestsDone)
          {
            RequestAlarms();
          }

          RequestLogs();
        }
      }
    }

    // *********************************************************************
    /// <summary>
    /// On Tab Selecting event handler
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void OnTabControlTabSelecting(object sender, TabPageCancelEventArgs e)
    {
      // Pins the user to the current tab while a send or cancel revert is running.
      if (liveCtrlSendInProgress || cancelling)
      {
        e.Cancel = true;
      }
      else
      {
        e.Cancel = false;
      }
    }

    /// <summary>
    /// Idempotent through registeredForMetering. The flag is set before registering, so data
    /// arriving during registration is accepted.
    /// </summary>
    protected void StartMetering()
    {
      if (!registeredForMetering)
      {
        registeredForMetering = true;
        RegisterMetering();
      }
    }

    /// <summary>
    /// Derived dialogs can override this to register differently; the default registers this dialog
    /// as a sink with the metering service.
    /// </summary>
    protected virtual void RegisterMetering()
    {
      MeteringService.RegisterMeteringSink(this);
    }

    /// <summary>
    /// Meters are reset only when metering was actually stopped here; repeated calls do nothing.
    /// </summary>
    protected void StopMetering()
    {
      if (registeredForMetering)
      {
        registeredForMetering = false;
        UnregisterMetering();
        ResetAllMeters();
      }
    }
    protected virtual void UnregisterMetering()
    {
      MeteringService.UnregisterMeteringSink(this);
    }

    /// <summary>
    /// The default ignores which device went offline and resets every meter.
    /// </summary>
    protected virtual void ResetMetersFor(byte world, DeviceTypeId device)
    {
      ResetAllMeters();
    }

    /// <summary>
    /// Hook for derived dialogs that display meters; the base has none.
    /// </summary>
    protected virtual void ResetAllMeters()
    {

    }

    /// <summary>
    /// Hook that lets derived dialogs hide the tab only for particular devices; the default hides
    /// it for any device.
    /// </summary>
    protected virtual void HideAlarmsAndLoggingTabFor(byte world, DeviceTypeId device)
    {
      HideAlarmsAndLoggingTab();
    }

    private void HideAlarmsAndLoggingTab()
    {
      tabAlarmsAndLogging.PageVisible = false;
    }

    /// <summary>
    /// Counterpart of HideAlarmsAndLoggingTabFor; the default shows the tab for any device.
    /// </summary>
    protected virtual void ShowAlarmsAndLoggingTabFor(byte world, DeviceTypeId device)
    {
      ShowAlarmsAndLoggingTab();
    }

    private void ShowAlarmsAndLoggingTab()
    {
      tabAlarmsAndLogging.PageVisible = true;
    }

    // *********************************************************************
    /// <summary>
    /// Request Logs
    /// MUST ONLY BE CALLED FROM THE UI THREAD  (this one calls the log controls
    /// which are ui controls and will cause an error if called from any other thread)
    /// </summary>
    protected virtual void RequestLogs()
    {
      // Does nothing unless the network is online and verified and the device and its world exist.
      // Unlike RequestAlarms, it sets no flag, so logs are fetched on every visit.
      if ((NetworkService.Online) && (NetworkService.IsSecurityVerified))
      {
        if (hardwareDevice != null)
        {
          if (hardwareDevice.World != null)
          {
            logDisplay.SetDevice(hardwareDevice.World.Id, hardwareDevice.GetDeviceTypeId());
          }
        }
      }
    }

    // *********************************************************************
    /// <summary>
    /// Request Alarms
    /// MUST ONLY BE CALLED FROM THE UI THREAD  (this one calls the alarm controls
    /// which are ui controls and will cause an error if called from any other thread)
    /// </summary>
    protected virtual void RequestAlarms()
    {
      // alarmRequestsDone is set only after the display has been pointed at the device, so a
      // skipped call is retried on the next tab visit or verification.
      if ((NetworkService.Online) && (NetworkService.IsSecurityVerified))
      {
        if (hardwareDevice != null)
        {
          if (hardwareDevice.World != null)
          {
            alarmDisplay.SetDevice(hardwareDevice.World, hardwareDevice.GetDeviceTypeId());
            alarmRequestsDone = true;
          }
        }
      }
    }

    // *********************************************************************
    /// <summary>
    /// Work out if we want the display of this dialog to be live controllable.
    /// Look at each device and see if live control is available.
    /// </summary>
    protected virtual void WorkOutIfLiveControlIsAvailable()
    {
      // Acts only on a verified network. A controllable device hides the unavailable panel and
      // restores the permission flag from security. An online but uncontrollable device clears
      // liveCtrlAllowed and shows why. An offline device shows the offline reason and leaves the
      // flag unchanged.
      DeviceTypeId deviceTypeId = hardwareDevice.GetDeviceTypeId();

      if (NetworkService.IsSecurityVerified)
      {
        if (DeviceService.IsDeviceLiveControllable(WorldId, deviceTypeId))
        {
          HideLiveControlUnavailableLiveControlPanel();
          ResetWhetherLiveControlIsPermittedAccordingToUserSecurity();
        }
        else
        {
          if (DeviceService.IsDeviceOnline(WorldId, deviceTypeId))
          {
            bool releaseTypeMismatch = false;
            bool buildNumberMismatch = false;

            // A release-type mismatch is flagged whenever the release or debug kind recorded for
            // the device differs from this GUI's kind.
            if (DeviceService.WasDeviceConfiguredWithAReleaseVersionOfTheGUI(WorldId, deviceTypeId))
            {
              // Device was configured with the release version
              if (!Project.IsTeltetiaReleaseVersion)
              {
                // GUI is running debug version
                releaseTypeMismatch = true;
              }
            }
            else
            {
              // Device was configured with the debug version
              if (Project.IsTeltetiaReleaseVersion)
              {
                // GUI is running release version
                releaseTypeMismatch = true;
              }
            }
            uint guiBuildNumberForConfiguration = DeviceService.GetGUIBuildNumberUsedToConfigureTheDevice(WorldId, deviceTypeId);

            // For example, a device configured with build 1200 while this GUI reports 1150 is
            // flagged. A recorded zero is flagged only when this GUI is a release build; a debug
            // GUI with zero is not.
            if((guiBuildNumberForConfiguration == 0 && Project.IsTeltetiaReleaseVersion) || guiBuildNumberForConfiguration > AssemblyInfoService.VersionNumber)
            {
              // GUI is running an older version than that used to configure the device
              // Note the special check if the gui build number is zero as this is the case for
              // those devices which were configured with a gui release version
              buildNumberMismatch = true;
            }

            // Shows the unavailable panel with both mismatch flags; both may be false, for example
            // when an online device is uncontrollable for another reason.
            liveCtrlAllowed = false;
            ShowLiveControlUnavailableLiveControlPanel(releaseTypeMismatch,
                                                       buildNumberMismatch);
          }
          else
          {
            ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline();
          }
        }
      }
    }

    /// <summary>
    /// Reset liveCtrlAllowed to be true again if security permissions allow it
    /// </summary>
    protected void ResetWhetherLiveControlIsPermittedAccordingToUserSecurity()
    {
      // Only edit permission allows live control; view-only permission counts as not allowed here.
      if (!SecurityService.CurrentUserHasPermissionForFeature(typeof(PropertyDialogsEditLiveControlFeature)))
      {
        liveCtrlAllowed = false;
      }
      else
      {
        liveCtrlAllowed = true;
      }
    }

    // *********************************************************************
    /// <summary>
    /// Decide if the control is live controllable.
    /// </summary>
    /// <returns>True if this dialog allows its display to represent the live 
    /// state of the device.</returns>
    protected override bool DialogIsLiveControllable()
    {
      // All three must hold. The && order skips the base and device checks when the user or a
      // mismatch has disallowed live control.
      DeviceTypeId deviceTypeId = hardwareDevice.GetDeviceTypeId();

      return liveCtrlAllowed &&
             base.DialogIsLiveControllable() &&
             DevicesShownInDialogAreLiveControllable();
    }

    // *********************************************************************
    /// <summary>
    /// Return true if the devices displayed in the dialog are live controllable.
    /// Override to return true if they are controllable.
    /// </summary>
    /// <returns></returns>
    protected virtual bool DevicesShownInDialogAreLiveControllable()
    {
      // Derived dialogs showing several devices can override this to check each one.
      DeviceTypeId deviceTypeId = hardwareDevice.GetDeviceTypeId();

      return DeviceService.IsDeviceLiveControllable(WorldId, deviceTypeId);
    }

    // *********************************************************************
    /// <summary>
    /// Called when the selected tab changes to see if the newly selected tab is a live control tab
    /// </summary>
    /// <param name="tabPage"></param>
    /// <returns></returns>
    protected virtual bool IsLiveControlTabPage(XtraTabPage tabPage)
    {
      // Derived dialogs with more than one live control tab can widen this test.
      return (tabPage == tabLiveControl);
    }

    // *********************************************************************
    /// <summary>
    /// Request the Live Control values for the device controlled by the dialog.
    /// This method will retrieve the values on a thread and then call OnLiveControlValuesRetrieved on the
    /// ui thread with the results.
    /// </summary>
    protected void RequestLiveControlValues()
    {
      // Only one request runs at a time. When the dialog is not controllable, the progress panel
      // is hidden instead.
      if (!liveCtrlRequestInProgress)
      {
        if (DialogIsLiveControllable())
        {
          liveCtrlRequestInProgress = true;

          // The retrieved list is cleared before the request, so completion only compares replies
          // to this request.
          SetupLiveUserControls();
          liveControlBlocksRetrievedFromTheDevice.Clear();

          ResetStateOfLiveControlSynchronisationPanel();
          HideNotRespondingLiveControlPanel();

          // The override fills devId through ref, naming which device the blocks are requested
          // from.
          DeviceTypeId deviceTypeId = default(DeviceTypeId);

          List<ConfigBlockLiveControl> blockList = GetLiveControlBlocksToRequest(ref deviceTypeId);

          if (blockList != null && blockList.Count > 0)
          {
            // Transmission is disabled while values are fetched, and the progress panel lists
            // every requested block so each reply can be ticked off.
            ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes.RequestingFromDevice);
            EnableLiveControlTx(false);
            AddBlocksToLiveControlSynchronsationPanel(blockList);

            // The service reports each block, and then completion, back through the Notify
            // methods. Those methods check InvokeRequired and re-post themselves to the UI thread.
            LiveControlService.RequestAllLiveControlValuesForDevice(WorldId,
                                                                    deviceTypeId,
                                                                    blockList,
                                                                    this,
                                                                    MinimumDisplayTimeForLiveControlRetrievalInMilliseconds);
          }
        }
        else
        {
          HideLiveControlSynchronisationPanel();
        }
      }
    }

    // *********************************************************************
    /// <summary>
    /// Setup any LiveUserControls in this dialog.
    /// </summary>
    protected virtual void SetupLiveUserControls()
    {
    }

    // *********************************************************************
    /// <summary>
    /// Enable live control transmission for any LiveUserControls in this dialog.
    /// </summary>
    protected virtual void EnableLiveControlTx(bool enable)
    {
    }

    // *********************************************************************
    /// <summary>
    /// Return the blocks to request for the live control values from the device
    /// </summary>
    /// <param name="devId"></param>
    /// <returns></returns>
    protected virtual List<ConfigBlockLiveControl> GetLiveControlBlocksToRequest(ref DeviceTypeId devId)
    {
      // The base dialog has no blocks, so it never starts a request.
      return null;
    }

    // *********************************************************************
    /// <summary>
    /// Return the blocks to send immediately, per device
    /// </summary>
    /// <returns></returns>
    protected virtual Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> GetLiveControlBlocksToSendImmediately()
    {
      // Keyed by device. NotifyLiveControlRequestCompletion indexes the result by the device whose
      // request completed, so an override must return an entry for that device.
      return null;
    }

    // *********************************************************************
    /// <summary>
    /// Add the base block into our received list and update our audio controls
    /// </summary>
    /// <param name="baseBlock"></param>
    private void AddReceivedBlockToList(ConfigBlockLiveControl baseBlock, bool success)
    {
      // Every outcome is shown on the progress panel, but only successes join the retrieved list.
      // So any failure leaves the count short and leads to the not-responding panel at completion.
      AddTransmittedBlockToSynchronisationPanel(baseBlock, success);

      // The add is locked on the list so the list is not changed by two callers at once.
      lock (liveControlBlocksRetrievedFromTheDevice)
      {
        if (success)
        {
          liveControlBlocksRetrievedFromTheDevice.Add(baseBlock); 
        }
      }
    }

    /// <summary>
    /// Replies are dropped unless the network is online and verified, checked before marshalling
    /// and again on the UI thread.
    /// </summary>
    public void NotifyLiveControlRequestReceivedFailed(ConfigBlockLiveControl liveControlBlock)
    {
      if (NetworkService.Online && NetworkService.IsSecurityVerified)
      {
        if (InvokeRequired)
        {
          BeginInvoke(new LiveControlSetterDelegate(NotifyLiveControlRequestReceivedFailed), new object[] { liveControlBlock });
        }
        else
        {
          AddReceivedBlockToList(liveControlBlock, false);
        }
      }
    }

    /// <summary>
    /// Successful replies are added to the retrieved list on the UI thread, under the same network
    /// checks as failures.
    /// </summary>
    public void NotifyLiveControlRequestReceivedOk(ConfigBlockLiveControl liveControlBlock)
    {
      if (NetworkService.Online && NetworkService.IsSecurityVerified)
      {
        if (InvokeRequired)
        {
          BeginInvoke(new LiveControlSetterDelegate(NotifyLiveControlRequestReceivedOk), new object[] { liveControlBlock });
        }
        else
        {
          AddReceivedBlockToList(liveControlBlock, true);
        }
      }
    }

    /// <summary>
    /// Runs once per request on the UI thread. It keeps the first snapshot, compares local and
    /// device blocks, picks a panel or starts metering and transmission, and then clears the
    /// in-progress flag.
    /// </summary>
    public void NotifyLiveControlRequestCompletion(DeviceTypeId device)
    {
      if (NetworkService.Online && NetworkService.IsSecurityVerified)
      {
        if (InvokeRequired)
        {
          BeginInvoke(new Action<DeviceTypeId>(NotifyLiveControlRequestCompletion), new object[] { device });
        }
        else
        {
          // Copy the live control setttings to our local list
          Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> localBlockDict = GetLiveControlBlocksToSendImmediately();
          // The local list becomes the dictionary's entry for the device, replacing what an
          // earlier send stored.
          localLiveControlBlocks = localBlockDict[device];

          if (deviceLiveControlBlocks.Count == 0)
          {
            // This is the *original* connection to device - Copy all live control
            // blocks retrieved from the device into a new list, which will be used later to restore
            // the device's Live Control state back to its original condition
            deviceLiveControlBlocks.AddRange(liveControlBlocksRetrievedFromTheDevice);
          }

          // A count mismatch is treated as the device not responding. For example, five local
          // blocks with four successful replies shows the retry panel.
          if (localLiveControlBlocks.Count == liveControlBlocksRetrievedFromTheDevice.Count)
          {
            bool differencesFound = false;

            foreach (ConfigBlockLiveControl localBlock in localLiveControlBlocks)
            {
              // Blocks are paired by block type and id, then compared by CRC. A missing partner or
              // the first differing CRC stops the loop.
              ConfigBlockLiveControl deviceBlock = FindMatchingBlockInRecievedLiveControlBlocksList(localBlock);

              if ((deviceBlock == null) || (deviceBlock.GUID.CRC != localBlock.GUID.CRC))
              {
                differencesFound = true;
                break;
              }
            }

            // When any block differs, the user decides whether the device's or the dialog's values
            // win.
            if (differencesFound)
            {
              ShowDeviceOrLocalLiveControlPanel();

            }
            else
            {
              // When all blocks match, the dialog is already in step with the device, so metering
              // starts if there is a target and transmission is enabled.
              if (GetMeteringTargetDevice() != DeviceTypeId.Empty)
              {
                StartMetering();
              }

              EnableLiveControlTx(true);
            }

          }
          else
          {
            ShowDeviceNotRespondingLiveControlPanel();
          }

          // Whatever the outcome, the progress panel is hidden and the request is marked complete,
          // so RefreshLiveControl will not repeat it.
          HideLiveControlSynchronisationPanel();
          liveCtrlRequestInProgress = false;
          liveCtrlRequestsDone = true;
        }
      }
    }
    /// <summary>
    /// Used when the user keeps the device's values. Each retrieved block goes to the derived
    /// display hook, then metering and transmission start as in the matching case.
    /// </summary>
    private void LoadLiveControlValuesRetrievedFromTheNetwork()
    {
      foreach (ConfigBlockLiveControl b in liveControlBlocksRetrievedFromTheDevice)
      {
        OnLiveControlBlockRequestReceived(b);
      }

      if (GetMeteringTargetDevice() != DeviceTypeId.Empty)
      {
        StartMetering();
      }

      EnableLiveControlTx(true);
    }

    /// <summary>
    /// Linear search that returns the first block with the same type and id, or null. CRCs are left
    /// to the caller.
    /// </summary>
    protected virtual ConfigBlockLiveControl FindMatchingBlockInRecievedLiveControlBlocksList(ConfigBlockBase block)
    {
      foreach (ConfigBlockLiveControl b in liveControlBlocksRetrievedFromTheDevice)
      {
        if (b.GUID.BlockId.BlockType == block.GUID.BlockId.BlockType &&
            b.GUID.BlockId.Id == block.GUID.BlockId.Id)
        {
          return b;
        }
      }

      return null;
    }

    // *********************************************************************
    /// <summary>
    /// Called for each live control block retrieved from the device when the
    /// user chooses to use the device's values.  Child classes should implement
    /// this to update their display from the block.
    /// </summary>
    protected virtual void OnLiveControlBlockRequestReceived(ConfigBlockLiveControl liveControlBlock)
    {
    }

    // *********************************************************************
    /// <summary>
    /// Send all live control values.  This implementation will call
    /// SendAllLiveControlValuesForDevice on a thread, which calls back to 
    /// NotifyLiveControlSendCompletion or NotifyLiveControlSendBlockFailed,
    /// which calls OnLiveControlSendsCompleted or OnLiveControlSendBlockFailed
    /// </summary>
    /// <returns>
    /// True if the send began, false if it didn't (eg. because of an
    /// existing send being active)
    /// </returns>
    private bool SendAllLiveControlValues()
    {
      // Returns true only when a send to the first device with a non-empty list was started with
      // this dialog as the sink. That send alone drives the progress panel and the completion
      // callback.
      bool sendStarted = false;

      if (DialogIsLiveControllable())
      {
        if (!liveCtrlSendInProgress)
        {
          liveCtrlSendInProgress = true;
          // Buttons stay disabled until OnLiveControlSendsCompleted re-enables them or base.Cancel
          // closes the dialog.
          deviceDialogStateIndicator.DisableButtons();

          // Cleared before the send; it is then set to the first device's list, as noted below.
          localLiveControlBlocks.Clear();
          ResetStateOfLiveControlSynchronisationPanel();

          Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> dict = GetLiveControlBlocksToSendImmediately();

          bool sendStartedHere = false;

          foreach(DeviceTypeId devId in dict.Keys)
          {
            List<ConfigBlockLiveControl> blockList = dict[devId];

            if (blockList != null && blockList.Count > 0)
            {
              // Later devices are sent with a null sink and zero display time, so the progress
              // panel and completion follow only the first device.
              if (!sendStartedHere)
              {
                // for the first device up, we store its live control setting in the localLiveControlBlocks 
                // and display the progress with our transmission panel.  This is not necessarily the hardware
                // device live control values for our hardware device, its a possible first values when ratio devices
                // are live controlled (this is only used when determining if the progress panel needs to get
                // displayed later on)
                localLiveControlBlocks = blockList;

                ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes.SendingToDevice);
                AddBlocksToLiveControlSynchronsationPanel(blockList);

                LiveControlService.SendAllLiveControlValuesForDevice(WorldId,
                                                                     devId,
                                                                     blockList,
                                                                     this,
                                                                     MinimumDisplayTimeForLiveControlTransmissionInMilliseconds);
                sendStarted = true;
                sendStartedHere = true;
              }
              else
              {
                // for subsequent devices we don't record the status and also don't show the progress panel
                LiveControlService.SendAllLiveControlValuesForDevice(WorldId,
                                                                     devId,
                                                                     blockList,
                                                                     null,
                                                                     0);
              }
            }
          }
        }
      }

      return sendStarted;
    }

    // *********************************************************************
    /// <summary>
    /// Send the live control values originally retrieved from the device back
    /// to it, restoring its previous live control state.
    /// </summary>
    /// <returns>
    /// True if the send began, false if it didn't (eg. because of an
    /// existing send being active)
    /// </returns>
    private bool RevertToPreviousDeviceLiveControlState()
    {
      // Mirrors SendAllLiveControlValues, but every key in the dictionary is sent the same
      // snapshot from the first completed request, and the local list is left as it is.
      bool sendStarted = false;

      if (DialogIsLiveControllable())
      {
        if (!liveCtrlSendInProgress)
        {
          liveCtrlSendInProgress = true;
          deviceDialogStateIndicator.DisableButtons();

          ResetStateOfLiveControlSynchronisationPanel();

          Dictionary<DeviceTypeId, List<ConfigBlockLiveControl>> dict = GetLiveControlBlocksToSendImmediately();

          bool sendStartedHere = false;

          foreach (DeviceTypeId devId in dict.Keys)
          {
            List<ConfigBlockLiveControl> blockList = deviceLiveControlBlocks;

            if (blockList != null && blockList.Count > 0)
            {
              if (!sendStartedHere)
              {
                ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes.SendingToDevice);
                AddBlocksToLiveControlSynchronsationPanel(blockList);

                LiveControlService.SendAllLiveControlValuesForDevice(WorldId,
                                                                     devId,
                                                                     blockList,
                                                                     this,
                                                                     MinimumDisplayTimeForLiveControlTransmissionInMilliseconds);
                sendStarted = true;
                sendStartedHere = true;
              }
              else
              {
                // for subsequent devices we don't record the status and also don't show the progress panel
                LiveControlService.SendAllLiveControlValuesForDevice(WorldId,
                                                                     devId,
                                                                     blockList,
                                                                     null,
                                                                     0);
              }
            }
          }
        }
      }

      return sendStarted;
    }

    /// <summary>
    /// In the cancelling case base.Cancel is called directly, bypassing this class's Cancel
    /// override, so no second revert starts.
    /// </summary>
    private void OnLiveControlSendsCompleted()
    {
      liveCtrlSendInProgress = false;

      if (cancelling)
      {
        base.Cancel();
      }
      else
      {
        // After a normal send the buttons are re-enabled, then metering and transmission resume as
        // after a matching request.
        deviceDialogStateIndicator.EnableButtons();

        if (GetMeteringTargetDevice() != DeviceTypeId.Empty)
        {
          StartMetering();
        }

        EnableLiveControlTx(true);
      }
    }

    /// <summary>
    /// Send failures are only shown on the progress panel; they do not stop the completion path.
    /// </summary>
    public void NotifyLiveControlSendBlockFailed(ConfigBlockLiveControl liveControlBlock)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new LiveControlSetterDelegate(NotifyLiveControlSendBlockFailed), new object[] { liveControlBlock });
      }
      else
      {
        AddTransmittedBlockToSynchronisationPanel(liveControlBlock, false);
      }
    }

    /// <summary>
    /// Virtual, so derived dialogs can react to each acknowledged block; the base only marks it on
    /// the panel.
    /// </summary>
    public virtual void NotifyLiveControlSendBlockOk(ConfigBlockLiveControl liveControlBlock)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new LiveControlSetterDelegate(NotifyLiveControlSendBlockOk), new object[] { liveControlBlock });
      }
      else
      {
        AddTransmittedBlockToSynchronisationPanel(liveControlBlock, true);
      }
    }

    /// <summary>
    /// Completion handling runs before the panel is hidden, so in the cancelling case base.Cancel
    /// is called first.
    /// </summary>
    public void NotifyLiveControlSendCompletion()
    {
      if (InvokeRequired)
      {
        BeginInvoke(new MethodInvoker(NotifyLiveControlSendCompletion));
      }
      else
      {
        OnLiveControlSendsCompleted();

        HideLiveControlSynchronisationPanel();
      }
    }

    #region For Synchronisation Panel

    /// <summary>
    /// These wrappers are virtual so derived dialogs can route progress to their own panel.
    /// </summary>
    protected virtual void AddBlocksToLiveControlSynchronsationPanel(List<ConfigBlockLiveControl> blockList)
    {
      liveControlSynchronisationPanel.AddRequestedBlocks(blockList);
    }

    protected virtual void ResetStateOfLiveControlSynchronisationPanel()
    {
      liveControlSynchronisationPanel.ResetStateOfControl();
    }

    protected virtual void AddTransmittedBlockToSynchronisationPanel(ConfigBlockLiveControl liveControlBlock, bool receivedOk)
    {
      liveControlSynchronisationPanel.AddTransmittedBlock(liveControlBlock, receivedOk);
    }

    /// <summary>
    /// The mode is set before the reset so the cleared panel shows the right direction.
    /// </summary>
    protected virtual void ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes transmissionMode)
    {
      liveControlSynchronisationPanel.TransmissionMode = transmissionMode;
      liveControlSynchronisationPanel.ResetStateOfControl();

      liveControlSynchronisationPanel.BringToFront();
      liveControlSynchronisationPanel.Visible = true;
    }

    /// <summary>
    /// The null check allows this to run before FormLoad has created the panel, for example from
    /// ApplySecuritySettings.
    /// </summary>
    protected virtual void HideLiveControlSynchronisationPanel()
    {
      if (liveControlSynchronisationPanel != null)
      {
        liveControlSynchronisationPanel.Visible = false;
      }
    }

    /// <summary>
    /// Choosing between device and local values replaces the progress display.
    /// </summary>
    protected virtual void ShowDeviceOrLocalLiveControlPanel()
    {
      deviceOrLocalLiveCtrlPanel.BringToFront();
      deviceOrLocalLiveCtrlPanel.Visible = true;

      if (liveControlSynchronisationPanel.Visible)
      {
        liveControlSynchronisationPanel.Visible = false;
      }
    }

    protected virtual void HideDeviceOrLocalLiveControlPanel()
    {
      deviceOrLocalLiveCtrlPanel.Visible = false;
    }

    /// <summary>
    /// The two flags computed in WorkOutIfLiveControlIsAvailable tell the panel which mismatch to
    /// describe.
    /// </summary>
    protected virtual void ShowLiveControlUnavailableLiveControlPanel(bool releaseTypeMismatch, 
                                                                      bool buildNumberMismatch)
    {
      if (liveControlUnavailableLiveCtrlPanel != null)
      {
        liveControlUnavailableLiveCtrlPanel.SetMismatchType(releaseTypeMismatch, buildNumberMismatch);
        liveControlUnavailableLiveCtrlPanel.BringToFront();
        liveControlUnavailableLiveCtrlPanel.Visible = true;
      }
    }

    /// <summary>
    /// The offline reason is shown as text rather than mismatch flags.
    /// </summary>
    protected virtual void ShowLiveControlUnavailableLiveControlPanelBecauseDeviceIsOffline()
    {
      if (liveControlUnavailableLiveCtrlPanel != null)
      {
        liveControlUnavailableLiveCtrlPanel.SetUnavailableReason(Resources.IdLiveControlIsNotAvailableAsThisDeviceIsOffline);
        liveControlUnavailableLiveCtrlPanel.BringToFront();
        liveControlUnavailableLiveCtrlPanel.Visible = true;
      }
    }

    protected virtual void HideLiveControlUnavailableLiveControlPanel()
    {
      if (liveControlUnavailableLiveCtrlPanel != null)
      {
        liveControlUnavailableLiveCtrlPanel.Visible = false;
      }
    }

    protected virtual void ShowDeviceNotRespondingLiveControlPanel()
    {
      deviceNotRespondingLiveCtrlPanel.BringToFront();
      deviceNotRespondingLiveCtrlPanel.Visible = true;
    }

    protected virtual void HideNotRespondingLiveControlPanel()
    {
      deviceNotRespondingLiveCtrlPanel.Visible = false;
    }

    /// <summary>
    /// Keeping the device's values loads them into the display, then marks the dialog modified
    /// exactly when the device's live control differs from its configuration.
    /// </summary>
    protected void OnUserRequestedUseNetworkLiveControlAfterSuccessfulRequest(object sender, EventArgs e)
    {
      LoadLiveControlValuesRetrievedFromTheNetwork();

      HideDeviceOrLocalLiveControlPanel();
      
      LiveControlModified = DeviceService.DoesDevicesLiveControlDifferFromConfig(WorldId, hardwareDevice.GetDeviceTypeId());
    }

    /// <summary>
    /// Keeping local values pushes the dialog's blocks to the device, with progress shown on the
    /// synchronisation panel.
    /// </summary>
    protected void OnUserRequestedUseLocalLiveControlAfterSuccessfulRequest(object sender, EventArgs e)
    {
      SendAllLiveControlValues();
      HideDeviceOrLocalLiveControlPanel();
    }

    /// <summary>
    /// Only the panel is hidden here; no values are sent or loaded.
    /// </summary>
    protected void OnUserRequestedUseLocalLiveControlAfterFailedRequest(object sender, EventArgs e)
    {
      HideNotRespondingLiveControlPanel();
    }

    /// <summary>
    /// Completion has already cleared liveCtrlRequestInProgress, so the new request goes ahead and
    /// replaces the retrieved list.
    /// </summary>
    protected void OnUserRequestedRetryLiveControlRequestAfterFailedRequest(object sender, EventArgs e)
    {
      ShowLiveControlSynchronisationPanel(TransmitLiveControlPanel.TransmissionModes.RequestingFromDevice);
      HideNotRespondingLiveControlPanel();
      RequestLiveControlValues();
    }

    #endregion For Synchronisation Panel

    #region Metering

    private delegate void NotifyCompletionDelegate(bool success, int numActionsDone, int numActionsFailed);

    /// <summary>
    /// Data is handled on the UI thread and dropped if metering stopped before the queued call ran.
    /// </summary>
    public void NotifyMeteringDataArrived(List<BaseMeteringData> meterData)
    {
      if (InvokeRequired)
      {
        BeginInvoke(new NotifyMeteringDelegate(NotifyMeteringDataArrived), new object[] { meterData });
      }
      else
      {
        if (registeredForMetering)
        {
          OnMeteringDataArrived(meterData);
        }
      }
    }

    /// <summary>
    /// The metering service can ask this to learn whether the sink still wants data; a disposed or
    /// unregistered dialog answers false.
    /// </summary>
    public bool IsMeteringSinkStillShowingMetering()
    {
      return !IsDisposed && registeredForMetering;
    }

    /// <summary>
    /// Public metering queries forward to virtual hooks, so derived dialogs choose the target
    /// device and mask.
    /// </summary>
    public DeviceTypeId GetMeteringTargetDevice()
    {
      return OnGetMeteringTargetDevice();
    }

    public uint GetMeteringMask()
    {
      return OnGetMeteringMask();
    }

    /// <summary>
    /// The default target is the default device type with id 0. Callers compare it with
    /// DeviceTypeId.Empty before starting metering.
    /// </summary>
    protected virtual DeviceTypeId OnGetMeteringTargetDevice()
    {
      return new DeviceTypeId(default(DeviceType), 0);
    }

    protected virtual void OnMeteringDataArrived(List<BaseMeteringData> data)
    {
    }
    
    /// <summary>
    /// The default mask is 0, and derived dialogs override it to choose what is metered.
    /// </summary>
    protected virtual uint OnGetMeteringMask()
    {
      return 0;
    }

    #endregion Metering

    #endregion Protected Functions

    #region Generated Code

    /// <summary>
    /// Designer code: it adds the alarms and logging tab to the inherited tab control, splits it
    /// between alarms and logs, and wires tab selection and id changing to this class's handlers.
    /// </summary>
    private void InitializeComponent()
    {
      this.deviceStatusLabel = new System.Windows.Forms.Label();
      this.tabAlarmsAndLogging = new DevExpress.XtraTab.XtraTabPage();
      this.alarmsAndLoggingSplitContainer = new System.Windows.Forms.SplitContainer();
      this.alarmDisplay = new Teltetia.Gui.Controls.Alarms.AlarmDisplay();
      this.logDisplay = new Teltetia.Gui.Controls.Logging.LogDisplay();
      tabLiveControl.SuspendLayout();
      this.liveControlPanel.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).BeginInit();
      this.tabControl.SuspendLayout();
      this.tabAlarmsAndLogging.SuspendLayout();
      ((System.ComponentModel.ISupportInitialize)(this.alarmsAndLoggingSplitContainer)).BeginInit();
      this.alarmsAndLoggingSplitContainer.Panel1.SuspendLayout();
      this.alarmsAndLoggingSplitContainer.Panel2.SuspendLayout();
      this.alarmsAndLoggingSplitContainer.SuspendLayout();
      this.SuspendLayout();
      // 
      // tabLiveControl
      // 
      this.tabLiveControl.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.tabLiveControl.Appearance.PageClient.Options.UseBackColor = true;
      this.tabLiveControl.Size = new System.Drawing.Size(783, 485);
      this.tabLiveControl.Text = "Audio && Live Control";
      // 
      // propertyTabControl2
      // 
      this.propertyTabControl2.Size = new System.Drawing.Size(629, 479);
      // 
      // gradientUserControl6
      // 
      this.gradientUserControl6.StartColor = System.Drawing.Color.Cornsilk;
      this.gradientUserControl6.EndColor = System.Drawing.Color.Tan;
      this.gradientUserControl6.Size = new System.Drawing.Size(144, 479);
      // 
      // liveControlPanel
      // 
      this.liveControlPanel.Size = new System.Drawing.Size(783, 485);
      // 
      // fillerPanel
      // 
      this.fillerPanel.Size = new System.Drawing.Size(4, 479);
      // 
      // tabControl
      // 
      this.tabControl.Location = new System.Drawing.Point(4, 4);
      this.tabControl.SelectedTabPage = this.tabMain;
      this.tabControl.Size = new System.Drawing.Size(783, 510);
      this.tabControl.TabPages.AddRange(new DevExpress.XtraTab.XtraTabPage[] {
            this.tabAlarmsAndLogging});
      this.tabControl.SelectedPageChanged += new DevExpress.XtraTab.TabPageChangedEventHandler(this.OnTabControlIndexChanged);
      this.tabControl.Selecting += new DevExpress.XtraTab.TabPageCancelEventHandler(this.OnTabControlTabSelecting);
      this.tabControl.Controls.SetChildIndex(this.tabAlarmsAndLogging, 0);
      this.tabControl.Controls.SetChildIndex(this.tabLiveControl, 0);
      this.tabControl.Controls.SetChildIndex(this.tabMain, 0);
      // 
      // tabMain
      // 
      this.tabMain.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.tabMain.Appearance.PageClient.Options.UseBackColor = true;
      this.tabMain.Size = new System.Drawing.Size(775, 482);
      // 
      // propertyTabControl1
      // 
      this.propertyTabControl1.Size = new System.Drawing.Size(769, 421);
      // 
      // propertyTabPage1
      // 
      this.propertyTabPage1.Size = new System.Drawing.Size(686, 419);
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
      this.deviceDialogStateIndicator.Location = new System.Drawing.Point(4, 514);
      this.deviceDialogStateIndicator.Size = new System.Drawing.Size(783, 70);
      // 
      // deviceNameTextBox
      // 
      this.deviceNameTextBox.Size = new System.Drawing.Size(169, 20);
      // 
      // cbId
      // 
      this.cbId.Location = new System.Drawing.Point(633, 23);
      this.cbId.Size = new System.Drawing.Size(129, 21);
      this.cbId.IdChanging += new System.EventHandler<Teltetia.Gui.Controls.IdSwitchChangingEventArgs>(this.OnIdChanging);
      // 
      // descriptionTextBox
      // 
      this.descriptionTextBox.Location = new System.Drawing.Point(184, 23);
      this.descriptionTextBox.Size = new System.Drawing.Size(439, 20);
      // 
      // deviceStatusLabel
      // 
      this.deviceStatusLabel.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
      this.deviceStatusLabel.Location = new System.Drawing.Point(628, 0);
      this.deviceStatusLabel.Name = "deviceStatusLabel";
      this.deviceStatusLabel.Size = new System.Drawing.Size(152, 20);
      this.deviceStatusLabel.TabIndex = 2;
      this.deviceStatusLabel.Text = "Device is OFFLINE";
      this.deviceStatusLabel.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
      // 
      // tabAlarmsAndLogging
      // 
      this.tabAlarmsAndLogging.Appearance.PageClient.BackColor = System.Drawing.SystemColors.Control;
      this.tabAlarmsAndLogging.Appearance.PageClient.Options.UseBackColor = true;
      this.tabAlarmsAndLogging.Controls.Add(this.alarmsAndLoggingSplitContainer);
      this.tabAlarmsAndLogging.Name = "tabAlarmsAndLogging";
      this.tabAlarmsAndLogging.Padding = new System.Windows.Forms.Padding(3);
      this.tabAlarmsAndLogging.Size = new System.Drawing.Size(783, 489);
      this.tabAlarmsAndLogging.Text = "IdAlarmsLogs";
      // 
      // alarmsAndLoggingSplitContainer
      // 
      this.alarmsAndLoggingSplitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
      this.alarmsAndLoggingSplitContainer.Location = new System.Drawing.Point(3, 3);
      this.alarmsAndLoggingSplitContainer.Name = "alarmsAndLoggingSplitContainer";
      this.alarmsAndLoggingSplitContainer.Orientation = System.Windows.Forms.Orientation.Horizontal;
      // 
      // alarmsAndLoggingSplitContainer.Panel1
      // 
      this.alarmsAndLoggingSplitContainer.Panel1.Controls.Add(this.alarmDisplay);
      // 
      // alarmsAndLoggingSplitContainer.Panel2
      // 
      this.alarmsAndLoggingSplitContainer.Panel2.Controls.Add(this.logDisplay);
      this.alarmsAndLoggingSplitContainer.Size = new System.Drawing.Size(777, 483);
      this.alarmsAndLoggingSplitContainer.SplitterDistance = 238;
      this.alarmsAndLoggingSplitContainer.TabIndex = 6;
      // 
      // alarmDisplay
      // 
      this.alarmDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.alarmDisplay.Location = new System.Drawing.Point(0, 0);
      this.alarmDisplay.Name = "alarmDisplay";
      this.alarmDisplay.Size = new System.Drawing.Size(777, 238);
      this.alarmDisplay.TabIndex = 4;
      // 
      // logDisplay
      // 
      this.logDisplay.AutoScroll = true;
      this.logDisplay.Dock = System.Windows.Forms.DockStyle.Fill;
      this.logDisplay.Location = new System.Drawing.Point(0, 0);
      this.logDisplay.Name = "logDisplay";
      this.logDisplay.Size = new System.Drawing.Size(777, 241);
      this.logDisplay.TabIndex = 5;
      // 
      // HardwarePropertyViewDialog
      // 
      this.ClientSize = new System.Drawing.Size(791, 588);
      this.Controls.Add(this.deviceStatusLabel);
      this.helpProvider.SetHelpKeyword(this, "Place Holder");
      this.helpProvider.SetHelpNavigator(this, System.Windows.Forms.HelpNavigator.KeywordIndex);
      this.Name = "HardwarePropertyViewDialog";
      this.Padding = new System.Windows.Forms.Padding(4);
      this.helpProvider.SetShowHelp(this, true);
      this.Controls.SetChildIndex(this.tabControl, 0);
      this.Controls.SetChildIndex(this.deviceStatusLabel, 0);
      tabLiveControl.ResumeLayout(false);
      this.liveControlPanel.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.tabControl)).EndInit();
      this.tabControl.ResumeLayout(false);
      this.tabAlarmsAndLogging.ResumeLayout(false);
      this.alarmsAndLoggingSplitContainer.Panel1.ResumeLayout(false);
      this.alarmsAndLoggingSplitContainer.Panel2.ResumeLayout(false);
      ((System.ComponentModel.ISupportInitialize)(this.alarmsAndLoggingSplitContainer)).EndInit();
      this.alarmsAndLoggingSplitContainer.ResumeLayout(false);
      this.ResumeLayout(false);

    }
    #endregion Generated Code

    #region ILiveControlDialog Members

    /// <summary>
    /// Implements the interface member by returning the control's own IsDisposed value.
    /// </summary>
    bool ILiveControlDialog.IsDisposed
    {
      get
      {
        return IsDisposed;
      }
    }

    #endregion
  }
}
