/*
 * A user control with four radio buttons that picks an output sensitivity for one DSP channel and
 * mirrors it to a device over live control. A user's choice raises OutputSensChanged. When
 * transmission is enabled and LiveControlService allows it, the choice is also sent to the target
 * device and then to each redundant device. Incoming values arrive through SetLiveControl, are
 * moved onto the UI thread, and set the radio buttons. That runs the same checked-change path, so
 * whether the value is sent back depends on LiveControlTxEnabled and the service check.
 * SetControlDeviceTypeForLiveControl supplies the world, device and channel used for sending.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Network;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl {
  public partial class LiveOutputSensPanel : UserControl, IRedundantDeviceLiveController {
    public event EventHandler OutputSensChanged;

    private int _chanNum;
    /// <summary>
    /// Defaults to 1 until the WorldId setter or SetControlDeviceTypeForLiveControl replaces it.
    /// </summary>
    private byte _worldId = 1;
    private DeviceTypeId _deviceId;
    private int _channel;
    private bool _txEnabled;
    /// <summary>
    /// Only stored and returned here; this class never reads it itself.
    /// </summary>
    private bool _isDeviceUpdated = true;
    /// <summary>
    /// Devices that receive the same value after the main device; each setter below replaces the
    /// whole list.
    /// </summary>
    protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();

    #region Constructor

    public LiveOutputSensPanel() {
      InitializeComponent();

      LocalizeControl();

      // The handlers are already attached, so setting Sensitivity here runs OnCheckedChanged.
      // Transmission is still off and nothing has subscribed yet, so nothing leaves the control.
      ChannelNumber = 0;   // default
      Sensitivity = OutputSensitivityType.Unity;  // default
    }

    private void LocalizeControl() {
      _rbUnity.CheckedChanged += OnCheckedChanged;
      _rbPlus4.CheckedChanged += OnCheckedChanged;
      _rbMinus6.CheckedChanged += OnCheckedChanged;
      _rbMinus10.CheckedChanged += OnCheckedChanged;
    }

    #endregion // Constructor

    #region IProcessorLiveControl

    //
    // Property: WorldId
    //
    public byte WorldId {
      get { return _worldId; }
      set { _worldId = value; }
    }

    ///
    /// Allows the configuration data to be inserted into a title
    /// bar, e.g., Channel {ChannelNumber}
    /// 
    public int ChannelNumber {
      get { return _chanNum; }
      set {
        _chanNum = value;
        // A value of 3 gives the output-level text, a dash, the channel text and 3. Zero or a
        // negative value shows the output-level text alone, and a later Title set overwrites
        // either.
        if (value > 0) {
          _gbMain.Text = string.Format("{0} - {1} {2}", Resource.Resources.IdOutputLevel, Resource.Resources.IdChannel, value);
        }
        else {
          _gbMain.Text = Resource.Resources.IdOutputLevel;
        }
      }
    }

    /// 
    /// Title string that allows user to identify the object being 
    /// modified
    /// Format: e.g., DSP 1.15
    /// 
    public string Title {
      get { return _gbMain.Text; }
      set { _gbMain.Text = value; }
    }

    /// <summary>
    /// Returns the sensitivity of the output
    /// </summary>
    public OutputSensitivityType Sensitivity {
      // If no button is checked, Unity is returned.
      get {
        if (_rbUnity.Checked) {
          return OutputSensitivityType.Unity;
        }
        else if (_rbPlus4.Checked) {
          return OutputSensitivityType.Plus4;
        }
        else if (_rbMinus6.Checked) {
          return OutputSensitivityType.Minus6;
        }
        else if (_rbMinus10.Checked) {
          return OutputSensitivityType.Minus10;
        }
        return OutputSensitivityType.Unity;
      }
      // Any unlisted value checks Unity. Checking one button unchecks the previously checked one
      // in the same group box.
      set {
        switch (value) {
          case OutputSensitivityType.Plus4:
            _rbPlus4.Checked = true;
            break;

          case OutputSensitivityType.Minus6:
            _rbMinus6.Checked = true;
            break;

          case OutputSensitivityType.Minus10:
            _rbMinus10.Checked = true;
            break;

          case OutputSensitivityType.Unity:
          default:
            _rbUnity.Checked = true;
            break;
        }
      }
    }

    private void OnCheckedChanged(object sender, EventArgs e) {
      // Both the button being unchecked and the one being checked raise CheckedChanged. Acting
      // only on the checked one notifies once per change.
      if ((sender as RadioButton).Checked) {
        OnOutputSensChanged();
      }
    }
    /// <summary>
    /// Notifies the processor UI that the user has modified a value
    /// </summary>
    protected void OnOutputSensChanged() {
      if (OutputSensChanged != null) {
        OutputSensChanged(this, null);
      }
      if (_txEnabled) {
        if (LiveControlService.CanControlSendLiveControl(this)) {
          // Sends with _channel from SetControlDeviceTypeForLiveControl, not the displayed
          // ChannelNumber. The main device goes first, then each redundant device with the same
          // channel.
          LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.OUTPUT_SENS, _channel);
          // update redundant devices
          foreach (DeviceTypeId deviceId in _redundantDevices) {
            LiveControlService.UpdateLiveControlValue(_worldId, deviceId, this, LiveControlType.OUTPUT_SENS, _channel);
          }
        }
      }
    }

    //
    // Method: GetLiveControlChannel
    //
    public int GetLiveControlChannel() {
      return _channel;
    }

    //
    // Method: GetLiveControlDevice
    //
    public DeviceTypeId GetLiveControlDevice() {
      return _deviceId;
    }

    //
    // Property: LiveControlTxEnabled
    //
    public bool LiveControlTxEnabled {
      get { return _txEnabled; }
      set { _txEnabled = value; }
    }

    public bool MultiChannelControl {
      get { return false; }
    }

    public bool IsDeviceLiveControlUpdated {
      get { return _isDeviceUpdated; }
      set { _isDeviceUpdated = value; }
    }

    //
    // Method: GetLiveControlConfigBlock
    //
    public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq) {
      // Convert.ToByte throws an OverflowException when chanReq is outside 0 to 255.
      return new ConfigBlockDSPOutputSensitivity(Sensitivity, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
    }

    //
    // Method: SetLiveControl
    //
    public void SetLiveControl(ConfigBlockLiveControl liveControlBlock) {
      // Live control can arrive off the UI thread. BeginInvoke queues the same call on the UI
      // thread and returns without waiting for it.
      if (InvokeRequired) {
        BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlBlock);
        return;
      }

      // Blocks of any other type are ignored and leave the selection unchanged.
      ConfigBlockDSPOutputSensitivity cb = liveControlBlock as ConfigBlockDSPOutputSensitivity;
      if (cb != null) {
        Sensitivity = cb.Sensitivity;
      }
    }

    public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel) {
      _worldId = worldId;
      _deviceId = deviceId;
      _channel = channel;
    }

    /// <summary>
    /// Returns the live list itself, so a caller's changes affect what OnOutputSensChanged sends.
    /// </summary>
    public List<DeviceTypeId> GetRedundantLiveControlDevices() {
      return _redundantDevices;
    }

    public void ClearRedundantLiveControlDevices() {
      _redundantDevices.Clear();
    }

    /// <summary>
    /// Leaves exactly this one redundant device in the list.
    /// </summary>
    public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice) {
      _redundantDevices.Clear();
      _redundantDevices.Add(redundantDevice);
    }

    public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices) {
      _redundantDevices.Clear();
      // The entries are copied, so later changes to the passed list do not reach this control.
      _redundantDevices.AddRange(redundantDevices);
    }
    public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq) {
      return new ConfigBlockDSPOutputSensitivity(Sensitivity, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
    }
    #endregion // IProcessorLiveControl
  }
}
