/*
 * Keeps one device's control input panel and control output panel consistent with each other and
 * with the emergency configuration held in World. The constructor wires panel events: opening the
 * emergency message popup, or changing its zone combo, rebuilds the message list for the selected
 * zone, and any change in the input panel prunes the output panel's message assignments.
 * AttachStaticEventHandlers and ReleaseStaticEventHandlers subscribe and unsubscribe
 * ObserverService events, so LSI, GPIO1, VI8 and VI6 changes trigger validation. Validation
 * gathers which zones and messages are assigned to LSIs, to GPIO1 and VI8 devices of another
 * device type id, and to this input panel. It then clears output assignments that none of these
 * back.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Views.Base;
using Teltetia.BusinessLayer;
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Devices;

namespace Teltetia.Gui.Controls.DevicePanels
{
  class ControlInputOutputController
  {
    #region Fields

    private BaseDeviceControlInputPanel controlInputPanel;
    private DeviceControlOutputPanel controlOutputPanel;
    private World                           world;
    /// <summary>
    /// Compared with GetDeviceTypeId() of each GPIO1 and VI8 in the world; matching devices are
    /// left out when collecting assignments from other devices.
    /// </summary>
    private DeviceTypeId                    deviceTypeId;

    #endregion

    #region Constructors

    #region ControlInputOutputController()
    /// <summary>
    /// Initializes a new instance of the <see cref="ControlInputOutputController"/> class.
    /// </summary>
    /// <param name="deviceTypeId">Device type id of the device whose panels are controlled.</param>
    /// <param name="world">Instance of <see cref="World"/> class.</param>
    /// <param name="controlInputPanel">Instance of <see cref="BaseDeviceControlInputPanel"/> class.</param>
    /// <param name="controlOutputPanel">Instance of <see cref="DeviceControlOutputPanel"/> class.</param>
    public ControlInputOutputController(DeviceTypeId deviceTypeId, World world, BaseDeviceControlInputPanel controlInputPanel, DeviceControlOutputPanel controlOutputPanel)
    {
      this.deviceTypeId       = deviceTypeId;
      this.world              = world;
      this.controlInputPanel  = controlInputPanel;
      this.controlOutputPanel = controlOutputPanel;

      // Both popup events end in PopulateEmergencyMessages, so the message list is rebuilt
      // whenever the popup opens or the zone choice changes.
      controlOutputPanel.EmergencyMessagePopupEdit.QueryPopUp                                += OnEmergencyMessageQueryPopUp;
      controlOutputPanel.EmergencyMessagePopupEdit.EmergencyMessageControl.EmergencyZoneComboBox.SelectedIndexChanged += OnEmergencyZoneComboSelectedIndexChanged;
      // Every input panel change re-runs ValidateControlEmergencyMessageAssignments against the
      // output panel.
      controlInputPanel.Changed                                                              += OnControlInputPanelChanged;
    }

    #endregion

    #endregion

    #region Methods

    #region ValidateZoneStateLogicEvents()
    /// <summary>
    /// For each zone-state event with BackgroundSourceEnabled set, drops a background source whose
    /// input channel type is not Paging. A null source, or a disabled flag, leaves the event
    /// untouched.
    /// </summary>
    public void ValidateZoneStateLogicEvents()
    {
      foreach (LogicEventBase LogicEvent in controlInputPanel.GetLogicEvents())
      {
        ZoneStateLogicEvent ZoneStateLogicEvent = LogicEvent as ZoneStateLogicEvent;
        if (ZoneStateLogicEvent != null && ZoneStateLogicEvent.BackgroundSourceEnabled)
        {
          if (ZoneStateLogicEvent.BackgroundSource != null && ZoneStateLogicEvent.BackgroundSource.InputChannelType != InputChannelType.Paging)
          {
            ZoneStateLogicEvent.BackgroundSource = null;

            // The grid is refreshed once per cleared event, so several invalid rows cause several
            // refreshes.
            controlInputPanel.GridView.RefreshEditor(true);
            controlInputPanel.GridView.RefreshData();
          }
        }
      }
    }

    #endregion

    #region PopulateEmergencyMessages()
    /// <summary>
    /// Builds the choices for the popup: messages assigned to the zone elsewhere, plus those picked
    /// by this panel's alarm events for that zone, with no duplicates and ordered by
    /// CompareEmergencyMessage.
    /// </summary>
    private void PopulateEmergencyMessages(EmergencyZone emergencyZone)
    {
      List<EmergencyMessage> EmergencyMessages = GetEmergencyMessageAssignments(emergencyZone);

      foreach (LogicEventBase LogicEvent in controlInputPanel.GetLogicEvents())
      {
        EmergencyZoneAlarmLogicEvent EmergencyZoneAlarmLogicEvent = LogicEvent as EmergencyZoneAlarmLogicEvent;
        // GetEmergencyMessageAssignments already returns distinct items, so this Contains check is
        // enough to keep the combined list free of duplicates.
        if (EmergencyZoneAlarmLogicEvent != null && EmergencyZoneAlarmLogicEvent.EmergencyZone == emergencyZone && EmergencyZoneAlarmLogicEvent.EmergencyMessage != null && !EmergencyMessages.Contains(EmergencyZoneAlarmLogicEvent.EmergencyMessage))
        { EmergencyMessages.Add(EmergencyZoneAlarmLogicEvent.EmergencyMessage); }
      }

      EmergencyMessages.Sort(CompareEmergencyMessage);

      controlOutputPanel.EmergencyMessagePopupEdit.EmergencyMessageControl.EmergencyMessageList = EmergencyMessages;
    }
    #endregion

    #region ValidateControlEmergencyMessageAssignments()
    /// <summary>
    /// For each world zone, trims the message lists of output events bound to that zone down to
    /// messages that are still assigned. The EmergencyMessages list is never cleared between zones,
    /// so a message allowed for an earlier zone still counts as assigned when later zones are
    /// checked.
    /// </summary>
    private void ValidateControlEmergencyMessageAssignments()
    {
      // Build List of EmergencyMessages which are assigned
      List<EmergencyMessage> EmergencyMessages = new List<EmergencyMessage>();
      for (int i = 0; i < world.EmergencyZones.Count; i++)
      {
        EmergencyZone EmergencyZone = world.EmergencyZones[i];

        EmergencyMessages.AddRange(GetEmergencyMessageAssignments(EmergencyZone));
        foreach (LogicEventBase LogicEvent in controlInputPanel.GetLogicEvents())
        {
          EmergencyZoneAlarmLogicEvent EmergencyZoneAlarmLogicEvent = LogicEvent as EmergencyZoneAlarmLogicEvent;
          if (EmergencyZoneAlarmLogicEvent != null && EmergencyZoneAlarmLogicEvent.EmergencyZone == EmergencyZone && EmergencyZoneAlarmLogicEvent.EmergencyMessage != null && !EmergencyMessages.Contains(EmergencyZoneAlarmLogicEvent.EmergencyMessage))
          { EmergencyMessages.Add(EmergencyZoneAlarmLogicEvent.EmergencyMessage); }
        }

        // Only output events whose EmergencyZone is this exact zone instance and whose message
        // list is non-null are pruned; events with a null zone are skipped.
        foreach (UpdatableDeviceControlOutput DeviceControlOutput in controlOutputPanel.ControlOutputs)
        {
          EmergencyMessageLogicEvent EmergencyMessageLogicEvent = DeviceControlOutput.OutputEventValue as EmergencyMessageLogicEvent;
          if (EmergencyMessageLogicEvent != null && EmergencyMessageLogicEvent.EmergencyZone == EmergencyZone && EmergencyMessageLogicEvent.EmergencyMessages != null)
          {
            // Remove from DeviceControlOutput which are no longer assigned (from iterating backwards we don't have to re-initialise k when removing)
            for (int k = EmergencyMessageLogicEvent.EmergencyMessages.Count - 1; k >= 0; k--)
            {
              EmergencyMessage EmergencyMessage = EmergencyMessageLogicEvent.EmergencyMessages[k];
              // Removal changes the output event's own list in place; nothing is refreshed here,
              // so callers refresh the grid.
              if (!EmergencyMessages.Contains(EmergencyMessage))
              { EmergencyMessageLogicEvent.EmergencyMessages.RemoveAt(k); }
            }
          }
        }
      }
    }

    #endregion

    #region ValidateControlEmergencyZoneAssignments()
    /// <summary>
    /// A zone is cleared from output events only when LSIs, other GPIO1 and VI8 devices and this
    /// panel's alarm events all leave it unused.
    /// </summary>
    private void ValidateControlEmergencyZoneAssignments()
    {
      // Remove EmergencyZone assignments from Control Output Panel
      for (int i = 0; i < world.EmergencyZones.Count; i++)
      {
        EmergencyZone EmergencyZone = world.EmergencyZones[i];
        if (!IsEmergencyZoneUsed(EmergencyZone) && !IsEmergencyZoneUsedByControlInputPanel(EmergencyZone))
        {
          // Remove from Control Output Panel
          RemoveEmergencyZoneFromOutputPanelAssignments(EmergencyZone);
        }
      }
    }

    #endregion

    #region void ValidateLSIAssignments()
    /// <summary>
    /// Clears the LSI of an output indicator event once that LSI is no longer in world.LSIs. The
    /// output grid is not refreshed here.
    /// </summary>
    void ValidateLSIAssignments()
    {
      // Remove LSI assignments from Control Output Panel
      foreach (UpdatableDeviceControlOutput DeviceControlOutput in controlOutputPanel.ControlOutputs)
      {
        EmergencyIndicatorLogicEvent EmergencyIndicatorLogicEvent = DeviceControlOutput.OutputEventValue as EmergencyIndicatorLogicEvent;
        if (EmergencyIndicatorLogicEvent != null && EmergencyIndicatorLogicEvent.LSI != null && !world.LSIs.Contains(EmergencyIndicatorLogicEvent.LSI))
        { EmergencyIndicatorLogicEvent.LSI = null; }
      }

    }

    #endregion

    #region RemoveEmergencyZoneFromOutputPanelAssignments()
    /// <summary>
    /// Nulls the zone on matching message events but leaves their message lists as they are.
    /// </summary>
    private void RemoveEmergencyZoneFromOutputPanelAssignments(EmergencyZone emergencyZone)
    {
      // Remove EmergencyZone assignments from Control Output Panel
      foreach (UpdatableDeviceControlOutput DeviceControlOutput in controlOutputPanel.ControlOutputs)
      {
        EmergencyMessageLogicEvent EmergencyMessageLogicEvent = DeviceControlOutput.OutputEventValue as EmergencyMessageLogicEvent;
        if (EmergencyMessageLogicEvent != null && EmergencyMessageLogicEvent.EmergencyZone == emergencyZone)
        { EmergencyMessageLogicEvent.EmergencyZone = null; }
      }
    }

    #endregion

    #region RemoveEmergencyZoneFromInputPanelAssignments()
    /// <summary>
    /// Walks the grid rows by handle from 0 to RowCount - 1 and replaces any alarm or reset event
    /// bound to the zone with a fresh UnassignedLogicEvent, writing through the grid so the edit is
    /// posted.
    /// </summary>
    private void RemoveEmergencyZoneFromInputPanelAssignments(EmergencyZone emergencyZone)
    {
      // Remove EmergencyZone assignments from Control Input Panel
      for (int RowHandle = 0; RowHandle < controlInputPanel.GridView.RowCount; RowHandle++)
      {
        object LogicEventType = controlInputPanel.GridView.GetRowCellValue(RowHandle, controlInputPanel.LogicEventTypeColumn);
        // Unboxing cast: every row's type cell must hold a LogicInputEventType, otherwise the cast
        // throws.
        LogicInputEventType InputEventType = (LogicInputEventType)LogicEventType;

        object LogicEventValue = controlInputPanel.GridView.GetRowCellValue(RowHandle, controlInputPanel.LogicEventValueColumn);
        // Set only for alarm and reset rows that point at the given zone; other event types never
        // match the switch.
        bool RemoveEmergencyMessage = false;
        switch (InputEventType)
        {
          case LogicInputEventType.EmergencyZoneAlarm:
            EmergencyZoneAlarmLogicEvent EmergencyZoneAlarmLogicEvent = LogicEventValue as EmergencyZoneAlarmLogicEvent;
            if (EmergencyZoneAlarmLogicEvent != null && EmergencyZoneAlarmLogicEvent.EmergencyZone == emergencyZone)
            { RemoveEmergencyMessage = true; }
            break;

          case LogicInputEventType.EmergencyZoneReset:
            EmergencyZoneResetLogicEvent EmergencyZoneResetLogicEvent = LogicEventValue as EmergencyZoneResetLogicEvent;
            if (EmergencyZoneResetLogicEvent != null && EmergencyZoneResetLogicEvent.EmergencyZone == emergencyZone)
            { RemoveEmergencyMessage = true; }
            break;
        }

        if (RemoveEmergencyMessage)
        {
          controlInputPanel.GridView.SetRowCellValue(RowHandle, controlInputPanel.LogicEventValueColumn, new UnassignedLogicEvent());
          controlInputPanel.GridView.PostEditor();
        }
      }
    }

    #endregion

    #region bool IsEmergencyZoneUsedByControlInputPanel()
    /// <summary>
    /// Returns true on the first alarm event bound to the zone. Reset events are not counted as
    /// use.
    /// </summary>
    private bool IsEmergencyZoneUsedByControlInputPanel(EmergencyZone emergencyZone)
    {
      foreach (LogicEventBase LogicEvent in controlInputPanel.GetLogicEvents())
      {
        EmergencyZoneAlarmLogicEvent EmergencyZoneAlarmLogicEvent = LogicEvent as EmergencyZoneAlarmLogicEvent;
        if (EmergencyZoneAlarmLogicEvent != null && EmergencyZoneAlarmLogicEvent.EmergencyZone == emergencyZone)
        { return true; }
      }

      return false;
    }

    #endregion

    #region GetEmergencyMessageAssignments()
    /// <summary>
    /// Starts from the messages EmergencyMessageManager reports for LSIs and appends those from
    /// each GPIO1 and VI8 whose device type id differs from this one. Duplicates are then removed.
    /// </summary>
    private List<EmergencyMessage> GetEmergencyMessageAssignments(EmergencyZone emergencyZone)
    {
      // Get Assigned EmergencyMessages


      List<EmergencyMessage> EmergencyMessages = EmergencyMessageManager.GetAssignedEmergencyMessagesToLSIs(emergencyZone, true, world);

      // Find all assigned emergency messages which are assigned to GPIO1
      foreach (GPIO1 GPIO1 in world.GPIO1s)
      {
        // The test is on device type id, so every GPIO1 sharing this controller's id is skipped,
        // not just one instance.
        if (GPIO1.GetDeviceTypeId() != this.deviceTypeId) // Ignore this device
        { EmergencyMessages.AddRange(GPIO1Manager.GetAssignedEmergencyMessages(emergencyZone, true, GPIO1)); }
      }

      // Find all assigned emergency messages which are assigned to VI8
      foreach (VI8 VI8 in world.VI8s)
      {
        if (VI8.GetDeviceTypeId() != this.deviceTypeId) // Ignore this device
        { EmergencyMessages.AddRange(VI8Manager.GetAssignedEmergencyMessages(emergencyZone, true, VI8)); }
      }

      // Distinct keeps the first occurrence of each item and uses EmergencyMessage's default
      // equality.
      return EmergencyMessages.Distinct().ToList(); // Filter to Distinct Items only
    }

    #endregion

    #region bool IsEmergencyZoneUsed()
    /// <summary>
    /// Checks LSIs first, then GPIO1s, then VI8s, returning as soon as any reports use. Devices
    /// with this controller's device type id are skipped.
    /// </summary>
    private bool IsEmergencyZoneUsed(EmergencyZone emergencyZone)
    {
      if (EmergencyZoneManager.IsEmergencyZoneUsedByLSIs(emergencyZone)) return true;

      // Find if assigned to GPIO1
      foreach (GPIO1 GPIO1 in world.GPIO1s)
      {
        if (GPIO1.GetDeviceTypeId() != this.deviceTypeId) // Ignore this device
        { if (GPIO1Manager.IsEmergencyZoneUsed(emergencyZone, GPIO1)) { return true; } }
      }

      // Find if assigned to VI8
      foreach (VI8 VI8 in world.VI8s)
      {
        if (VI8.GetDeviceTypeId() != this.deviceTypeId) // Ignore this device
        { if (VI8Manager.IsEmergencyZoneUsed(emergencyZone, VI8)) { return true; } }
      }

      

      return false;
    }

    #endregion

    #region int CompareEmergencyMessage()
    /// <summary>
    /// Mute messages sort before non-mute ones, and names decide ties. Example: mute "Z" against
    /// non-mute "A" gives -1, so "Z" comes first; two non-mute messages "B" and "A" give a positive
    /// result, so "A" comes first.
    /// </summary>
    private int CompareEmergencyMessage(EmergencyMessage x, EmergencyMessage y)
    {
      if (x.IsMuteMessage && !y.IsMuteMessage) { return -1; }
      if (y.IsMuteMessage && !x.IsMuteMessage) { return 1; }

      return x.Name.CompareTo(y.Name);
    }

    #endregion

    #region AttachStaticEventHandlers()
    /// <summary>
    /// Each call adds another subscription, so attaching twice makes every handler run twice per
    /// event until released twice. VI6 is also watched on Added, unlike the other device types.
    /// </summary>
    public void AttachStaticEventHandlers()
    {
      ObserverService.LSIUpdated    += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.LSIDeleted    += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.GPIO1Updated  += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.GPIO1Deleted  += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI8Updated    += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI8Deleted    += OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI6Added      += OnVI6AddedUpdatedOrDeleted;
      ObserverService.VI6Updated    += OnVI6AddedUpdatedOrDeleted;
      ObserverService.VI6Deleted    += OnVI6AddedUpdatedOrDeleted;
    }

    #endregion

    #region ReleaseStaticEventHandlers()
    /// <summary>
    /// Must be called when the panels are discarded; the static events otherwise keep referencing
    /// this controller and its panels.
    /// </summary>
    public void ReleaseStaticEventHandlers()
    {
      ObserverService.LSIUpdated    -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.LSIDeleted    -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.GPIO1Updated  -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.GPIO1Deleted  -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI8Updated    -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI8Deleted    -= OnEmergencyDeviceUpdatedOrDeleted;
      ObserverService.VI6Added      -= OnVI6AddedUpdatedOrDeleted;
      ObserverService.VI6Updated    -= OnVI6AddedUpdatedOrDeleted;
      ObserverService.VI6Deleted    -= OnVI6AddedUpdatedOrDeleted;
    }

    #endregion

    #endregion

    #region Event Handlers

    #region OnVI6AddedUpdatedOrDeleted()
    /// <summary>
    /// Any VI6 add, update or delete re-checks the background sources of zone-state events.
    /// </summary>
    private void OnVI6AddedUpdatedOrDeleted(object sender, UniverseEntityEventArgs e)
    {
      // Need to validate
      ValidateZoneStateLogicEvents();
    }

    #endregion

    #region OnEmergencyMessageQueryPopUp()
    /// <summary>
    /// The popup's own sender is passed on, which the zone handler ignores; it reads the combo
    /// directly.
    /// </summary>
    private void OnEmergencyMessageQueryPopUp(object sender, CancelEventArgs e)
    {
      OnEmergencyZoneComboSelectedIndexChanged(sender, EventArgs.Empty);
    }

    #endregion

    #region OnEmergencyZoneComboSelectedIndexChanged()
    /// <summary>
    /// When nothing, or a non-zone item, is selected, the previous message list stays in place.
    /// </summary>
    private void OnEmergencyZoneComboSelectedIndexChanged(object sender, EventArgs e)
    {
      EmergencyZone SelectedEmergencyZone = controlOutputPanel.EmergencyMessagePopupEdit.EmergencyMessageControl.EmergencyZoneComboBox.SelectedItem as EmergencyZone;
      if (SelectedEmergencyZone != null)
      { PopulateEmergencyMessages(SelectedEmergencyZone); }
    }

    #endregion

    #region OnControlInputPanelChanged()
    /// <summary>
    /// Sender and arguments are ignored; the whole output panel is re-validated on each change.
    /// </summary>
    private void OnControlInputPanelChanged(object sender, EventArgs e)
    {
      ValidateControlEmergencyMessageAssignments();
    }

    #endregion

    #region OnEmergencyDeviceUpdatedOrDeleted()
    void OnEmergencyDeviceUpdatedOrDeleted(object sender, UniverseEntityEventArgs e)
    {
      // PostEditor commits any cell being edited, so validation sees current values rather than
      // stale ones.
      controlInputPanel.GridView.PostEditor();
      controlOutputPanel.GridView.PostEditor();

      // Warning: This could take a while depending on the complexity of the configuration
      ValidateControlEmergencyZoneAssignments();
      // Runs after zone clean-up, and its per-zone match skips events whose zone was just nulled,
      // so only events still bound to a zone are pruned.
      ValidateControlEmergencyMessageAssignments();
      ValidateLSIAssignments();

      // Only the output grid is redrawn, since these validations change only output-panel events.
      controlOutputPanel.GridView.RefreshEditor(true);
      controlOutputPanel.GridView.RefreshData();
    }

    #endregion

    #endregion
  }
}
