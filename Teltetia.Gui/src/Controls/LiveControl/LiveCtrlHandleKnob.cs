/*
 * Sends one DSP parameter, chosen by LiveControlMode, from this knob to a primary device and any
 * redundant devices through LiveControlService, and writes incoming config blocks back into Value.
 * A knob change runs OnKnobChanged, which sends the current Value with the type from
 * GetLiveControlType to the stored world, device and channel. The two block builders produce the
 * block class that matches the same mode, and SetLiveControl reads the field of that class. World,
 * device and channel are read from the fields at each send, so they should be set through
 * SetControlDeviceTypeForLiveControl before transmitting is enabled.
 */
using System;
using System.Collections.Generic;
using Teltetia.BusinessLayer;
using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
    /// <summary>
    /// Knob that sends one of several DSP parameters, chosen by LiveControlMode, to its device and
    /// redundant devices.
    /// </summary>
    public class LiveCtrlHandleKnob : CtrlHandleKnob, IRedundantDeviceLiveController
    {
        /// <summary>
        /// Primary target device; only SetControlDeviceTypeForLiveControl assigns it, so until then
        /// it holds the default DeviceTypeId.
        /// </summary>
        private DeviceTypeId _deviceId;
        /// <summary>
        /// Passed unchanged as an int to UpdateLiveControlValue, but narrowed to a byte in both
        /// block builders.
        /// </summary>
        private int _channel;
        /// <summary>
        /// Starts false, so a new knob sends nothing until LiveControlTxEnabled is set to true.
        /// </summary>
        private bool _txEnabled;
        /// <summary>
        /// Defaults to world 1, matching the designer's IdWorld setting in the meter-knob.
        /// </summary>
        private byte _worldId = 1;
        /// <summary>
        /// Stored and returned through IsDeviceLiveControlUpdated only; nothing in this class reads
        /// it.
        /// </summary>
        private bool _isDeviceUpdated = true;
        /// <summary>
        /// LevelTrim is also the mode that every switch's default branch handles, so the initial
        /// mode and the fallback give the same result.
        /// </summary>
        private LiveTypes _liveControlType = LiveTypes.LevelTrim;
        /// <summary>
        /// Each switch in this class handles four members by name and sends everything else,
        /// LevelTrim included, to the default branch.
        /// </summary>
        public enum LiveTypes { MicPreGain, LevelTrim, AM600Gain, PreambleLevel, PromptTrim }
        /// <summary>
        /// GetRedundantLiveControlDevices returns this same list instance, so a caller that edits
        /// the returned list changes the targets of later sends.
        /// </summary>
        protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();

        public LiveCtrlHandleKnob()
        {
        }

        /// <summary>
        /// Adds nothing to the base release; the override only forwards to it.
        /// </summary>
        public override void ReleaseEventHandlers()
        {
            base.ReleaseEventHandlers();
        }

        #region ILiveController Interface
        /// <summary>
        /// Called once per send in OnKnobChanged, so the mode is read at send time rather than
        /// cached.
        /// </summary>
        public LiveControlType GetLiveControlType()
        {
            LiveControlType controlType;
            // Any mode without its own case, including LevelTrim, maps to LevelTrim; this must
            // stay aligned with the two block builders and SetLiveControl.
            switch (LiveControlMode)
            {
                case LiveTypes.MicPreGain:
                    {
                        controlType = LiveControlType.MICPRE_GAIN;
                        break;
                    }
                case LiveTypes.AM600Gain:
                    {
                        controlType = LiveControlType.DSP_AM600_GAIN;
                        break;
                    }
                case LiveTypes.PreambleLevel:
                    {
                        controlType = LiveControlType.PREAMBLE_LEVEL;
                        break;
                    }
                case LiveTypes.PromptTrim:
                    {
                        controlType = LiveControlType.DSP_PROMPTTRIM;
                        break;
                    }
                default:
                    {
                        controlType = LiveControlType.DSP_LEVELTRIM;
                        break;
                    }
            }
            return controlType;
        }

        public int GetLiveControlChannel()
        {
            return _channel;
        }

        public DeviceTypeId GetLiveControlDevice()
        {
            return _deviceId;
        }

        public bool LiveControlTxEnabled
        {
            get { return _txEnabled; }
            set { _txEnabled = value; }
        }

        /// <summary>
        /// Fixed at false: each knob drives exactly one channel, the one in _channel.
        /// </summary>
        public bool MultiChannelControl
        {
            get { return false; }
        }

        public bool IsDeviceLiveControlUpdated
        {
            get { return _isDeviceUpdated; }
            set { _isDeviceUpdated = value; }
        }
        
        /// <summary>
        /// The block type follows LiveControlMode; the receiving side and SetLiveControl must use
        /// the same mode for the value to round-trip.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
        {
            // The block carries Value, the device type and id, the byte channel and the release
            // flag; the world is not part of the block.
            ConfigBlockLiveControl controlBlock = null;
            switch(LiveControlMode)
            {
                case LiveTypes.MicPreGain:
                {
                    // Convert.ToByte throws OverflowException when the requested channel is
                    // outside 0..255.
                    controlBlock = new ConfigBlockDSPMicPreGain(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
                }
                case LiveTypes.AM600Gain:
                {
                    controlBlock = new ConfigBlockDSPTeltetiaAmplifierGain(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
                }
                case LiveTypes.PreambleLevel:
                {
                    controlBlock = new ConfigBlockFixedPointDSPPreambleLevel(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
                }
                case LiveTypes.PromptTrim:
                {
                    controlBlock = new ConfigBlockDSPPromptTrim(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
                }
                default:
                {
                    controlBlock = new ConfigBlockDSPLevelTrim(Value, _deviceId.DeviceType, _deviceId.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                    break;
                }
            }

            return controlBlock;
        }

        public void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
        {
            // Marshals to the UI thread; the queued call repeats the checks below there.
            if (InvokeRequired)
            {
                BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), liveControlBlock);
                return;
            }

            // A knob with a ControlHandle ignores incoming live values, as it also does not send
            // them.
            if (ControlHandle != null)
            {
                return;
            }

            // If the block does not match the current mode, trimLevel stays 0.0 and the knob is
            // set to 0 rather than left unchanged.
            double trimLevel = 0.0;
            // Each block class exposes the value under its own name: Gain for mic pre-gain and
            // amplifier gain, Level for preamble level, Trim for prompt trim and level trim.
            switch(LiveControlMode)
            {
                case LiveTypes.MicPreGain:
                {
                    // Example: in MicPreGain mode a ConfigBlockDSPMicPreGain with Gain 12.5 sets
                    // Value to 12.5, while a ConfigBlockDSPLevelTrim in the same mode fails this
                    // cast and yields 0.0.
                    ConfigBlockDSPMicPreGain blockPreGain = liveControlBlock as ConfigBlockDSPMicPreGain;
                    if (blockPreGain != null)
                    {
                        trimLevel = blockPreGain.Gain;
                    }
                    break;
                }
                case LiveTypes.AM600Gain:
                {
                    ConfigBlockDSPTeltetiaAmplifierGain blockAmplifierGain = liveControlBlock as ConfigBlockDSPTeltetiaAmplifierGain;
                    if (blockAmplifierGain != null)
                    {
                        trimLevel = blockAmplifierGain.Gain;
                    }
                    break;
                }
                case LiveTypes.PreambleLevel:
                {
                    ConfigBlockFixedPointDSPPreambleLevel blockPreambleLevel = liveControlBlock as ConfigBlockFixedPointDSPPreambleLevel;
                    if (blockPreambleLevel != null)
                    {
                        trimLevel = blockPreambleLevel.Level;
                    }
                    break;
                }
                case LiveTypes.PromptTrim:
                {
                    ConfigBlockDSPPromptTrim blockPromptTrim = liveControlBlock as ConfigBlockDSPPromptTrim;
                    if (blockPromptTrim != null)
                    {
                        trimLevel = blockPromptTrim.Trim;
                    }
                    break;
                }
                default:
                {
                    ConfigBlockDSPLevelTrim blockTrim = liveControlBlock as ConfigBlockDSPLevelTrim;
                    if (blockTrim != null)
                    {
                        trimLevel = blockTrim.Trim;
                    }
                    break;
                }
            }

            // Setting Value may raise OnKnobChanged; if transmitting is enabled, whether the value
            // is sent back is decided by LiveControlService.CanControlSendLiveControl.
            Value = trimLevel;
        }

        /// <summary>
        /// Sets all three targets together; mode, redundant devices and transmit state are left as
        /// they are.
        /// </summary>
        public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel)
        {
            _worldId = worldId;
            _deviceId = deviceId;
            _channel = channel;
        }

        /// <summary>
        /// Unlike the fader, this class has a setter, so the world can be changed alone without
        /// touching device or channel.
        /// </summary>
        public byte IdWorld
        {
            get
            {
                return _worldId;
            }
            set
            {
                _worldId = value;
            }
        }
        #endregion

        /// <summary>
        /// Sends are driven only by this override; SetLiveControl never calls the service itself.
        /// </summary>
        protected override void OnKnobChanged()
        {
            base.OnKnobChanged();

            // Base handling runs first so the local display updates even with transmission off.
            if (!_txEnabled)
            {
                return;
            }

            // Redundant devices are only updated when the primary send is allowed, and all use the
            // same type and channel.
            if (ControlHandle == null && LiveControlService.CanControlSendLiveControl(this))
            {
                // Example: with two redundant devices, one knob change makes three
                // UpdateLiveControlValue calls that share world, type and channel and differ only
                // in device.
                LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, GetLiveControlType(), _channel);

                foreach (DeviceTypeId dev in _redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue(_worldId, dev, this, GetLiveControlType(), _channel);
                }
            }
        }

        /// <summary>
        /// Changing the mode neither resends nor converts Value; the next send and the next
        /// incoming block simply use the new mapping.
        /// </summary>
        public LiveTypes LiveControlMode
        {
            get
            {
                return _liveControlType;
            }
            set
            {
                _liveControlType = value;
            }
        }

        #region IRedundantDeviceLiveController
        /// <summary>
        /// Returns the field itself, not a copy.
        /// </summary>
        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            return _redundantDevices;
        }

        /// <summary>
        /// After clearing, sends go to the primary device only.
        /// </summary>
        public void ClearRedundantLiveControlDevices()
        {
            _redundantDevices.Clear();
        }

        /// <summary>
        /// A single-device setter with the same effect as SetRedundantLiveControlDevices given a
        /// one-item list.
        /// </summary>
        public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            // Replaces the list so exactly one redundant device remains.
            _redundantDevices.Clear();
            _redundantDevices.Add(redundantDevice);
        }

        public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
        {
            _redundantDevices.Clear();
            // Copies the entries; a null argument throws.
            _redundantDevices.AddRange(redundantDevices);
        }

        /// <summary>
        /// Same mode-to-block mapping as GetLiveControlConfigBlock but addressed to the given
        /// device; keep both switches in step.
        /// </summary>
        public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int chanReq)
        {
            // No initializer is needed because every branch, including default, assigns the block.
            ConfigBlockLiveControl controlBlock;
            switch (LiveControlMode)
            {
                case LiveTypes.MicPreGain:
                    {
                        // Only the device type and id come from redundantDevice; Value, channel
                        // and release flag are the same as in the primary block, so each redundant
                        // device gets an identical payload.
                        controlBlock = new ConfigBlockDSPMicPreGain(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                        break;
                    }
                case LiveTypes.AM600Gain:
                    {
                        controlBlock = new ConfigBlockDSPTeltetiaAmplifierGain(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                        break;
                    }
                case LiveTypes.PreambleLevel:
                    {
                        controlBlock = new ConfigBlockFixedPointDSPPreambleLevel(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                        break;
                    }
                case LiveTypes.PromptTrim:
                    {
                        controlBlock = new ConfigBlockDSPPromptTrim(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                        break;
                    }
                default:
                    {
                        // Any mode without its own case falls here, matching the default branches
                        // of GetLiveControlType and SetLiveControl.
                        controlBlock = new ConfigBlockDSPLevelTrim(Value, redundantDevice.DeviceType, redundantDevice.DeviceId, Convert.ToByte(chanReq), Project.IsTeltetiaReleaseVersion);
                        break;
                    }
            }

            return controlBlock;
        }
        #endregion
    }
}
