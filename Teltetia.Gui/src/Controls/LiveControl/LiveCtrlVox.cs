/*
 * A live-control wrapper around a VoxControl editor. When live transmission is enabled, each edit
 * is sent through LiveControlService to the target device and then to every redundant device.
 * Incoming config blocks go the other way: they are converted into a Vox and pushed into the
 * editor. The editor's signal indicator is driven by VoxActive metering data, and it is cleared on
 * load and whenever transmission is turned off.
 */
#region Namespaces

using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Metering;
using Teltetia.Network.Services;

#endregion

namespace Teltetia.Gui.Controls.LiveControl
{
	public partial class LiveCtrlVox : UserControl, ILiveController, IMeteringControl, IRedundantDeviceLiveController
	{
	    #region Variables

        /// <summary>
        /// The world, device and channel are stored by SetControlDeviceTypeForLiveControl and
        /// reused for every outgoing update.
        /// </summary>
        private int worldId;
        private DeviceTypeId deviceId;
        private int channel;
        private bool txEnabled;
        private bool isDeviceUpdated;
	    /// <summary>
	    /// These extra devices receive the same value as the primary device on each change.
	    /// </summary>
	    protected List<DeviceTypeId> redundantDevices;

	    #endregion


	    #region Public Events

        public event EventHandler ValueChanged = null;
	    /// <summary>
	    /// Transmission starts disabled, so edits made before LiveControlTxEnabled is set are only
	    /// reported locally.
	    /// </summary>
	    public LiveCtrlVox()
		{
			InitializeComponent();
			txEnabled = false;
            isDeviceUpdated = true;
            voxControl.Changed += OnChanged;
            redundantDevices = new List<DeviceTypeId>();
		}

		public VoxControl VoxControl
		{
			get { return voxControl; }
		}

	    /// <summary>
	    /// Switching transmission off also clears the signal indicator, so no stale activity stays
	    /// shown.
	    /// </summary>
	    public bool LiveControlTxEnabled 
		{ 
			set 
			{ 
				txEnabled = value; 
				if (!txEnabled)
				{
                    SetMeteringBack();
                }
			} 
			get { return txEnabled; }
		}

		/// <summary>
		/// ValueChanged is raised on every edit, even when transmission is disabled. A device
		/// update is only sent when transmission is enabled and the service allows this control to
		/// send.
		/// </summary>
		private void OnChanged(object sender, EventArgs e)
		{
			if (ValueChanged != null)
				ValueChanged(this, e);

			if (!txEnabled)
				return;

            if (LiveControlService.CanControlSendLiveControl(this))
            {
                // The primary device is updated first, then each redundant device on the same
                // world and channel.
                LiveControlService.UpdateLiveControlValue((byte)worldId, deviceId, this, LiveControlType.DSP_VOX, channel);
                foreach (DeviceTypeId moreDevices in redundantDevices)
                {
                    LiveControlService.UpdateLiveControlValue((byte)worldId, moreDevices, this, LiveControlType.DSP_VOX, channel);                    
                }

            }
		}

		private void OnLoad(object sender, EventArgs e)
		{
			SetMeteringBack();
		}

        /// <summary>
        /// Returns the internal list itself, so changes made by the caller affect which devices
        /// receive updates.
        /// </summary>
        public List<DeviceTypeId> GetRedundantLiveControlDevices()
        {
            return redundantDevices;
        }

	    /// <summary>
	    /// Replaces any existing redundant devices with exactly this one.
	    /// </summary>
	    public void SetRedundantLiveControlDevice(DeviceTypeId redundantDevice)
        {
            redundantDevices.Clear();
            redundantDevices.Add(redundantDevice);
        }

	    /// <summary>
	    /// Copies the given entries into the internal list; a null list leaves no redundant
	    /// devices.
	    /// </summary>
	    public void SetRedundantLiveControlDevices(List<DeviceTypeId> redundantDevices)
	    {
	        this.redundantDevices.Clear();
            if (redundantDevices != null)
                this.redundantDevices.AddRange(redundantDevices);
	    }

	    public void ClearRedundantLiveControlDevices()
	    {
	        redundantDevices.Clear();
	    }

	    /// <summary>
	    /// Builds the block from the editor's current Vox for the given device. Convert.ToByte
	    /// throws an OverflowException if chanReq is outside 0 to 255.
	    /// </summary>
	    public ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId deviceId, int chanReq)
		{
		    Vox vox = voxControl.GetVox();
			return new ConfigBlockVox(vox.PeakEnabled, vox.DetectorAttack,vox.DetectorRelease,vox.HoldAttack,vox.HoldRelease, vox.Threshold, vox.DebouncerDelayOn, vox.DebouncerDelayOff, deviceId.DeviceType, deviceId.DeviceId, Convert.ToByte(chanReq), Teltetia.BusinessLayer.Project.IsTeltetiaReleaseVersion);
		}

		private void SetMeteringBack()
		{
		    VoxControl.SignalOn = false;
		}

        /// <summary>
        /// Only VoxActive data is handled. The return value tells the caller whether this control
        /// used the data; any other type returns false and changes nothing.
        /// </summary>
        public bool SetMeteringData(BaseMeteringData data, int channel)
        {
            MeteringDataTypes type = data.DataType;
            switch (type)
            {
                case MeteringDataTypes.VoxActive:
                    SimpleMeteringData typedData = data as SimpleMeteringData;
                    VoxControl.SignalOn = typedData.GetChannelActive(channel);
                    return true;
            }
            return false;
        }

        public void ResetMeteringData()
        {
            VoxControl.SignalOn = false;
        }

		public ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
		{
			return GetLiveControlConfigBlockForDevice(deviceId, chanReq);
		}

		/// <summary>
		/// When called off the UI thread, the call is queued with BeginInvoke and returns at once,
		/// so the editor is updated later on the UI thread.
		/// </summary>
		public void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock)
		{
			if (InvokeRequired)
			{
				BeginInvoke(new LiveControlSetterDelegate(SetLiveControl), new object[]{liveControlConfigBlock});
				return;
			}

			ConfigBlockVox liveControl = liveControlConfigBlock as ConfigBlockVox;
		    Vox vox = new Vox();
            vox.DetectorAttack = liveControl.DetectorAttack;
		    vox.DetectorRelease = liveControl.DetectorRelease;
		    vox.HoldAttack = liveControl.HoldAttack;
		    vox.HoldRelease = liveControl.HoldRelease;
		    vox.PeakEnabled = liveControl.PeakEnabled;
		    // Threshold and the debouncer delays are read from the block's GUI-form values rather
		    // than its raw ones.
		    vox.Threshold = liveControl.GUIThreshold;
		    vox.DebouncerDelayOn = liveControl.GUIDebouncerDelayOn;
		    vox.DebouncerDelayOff = liveControl.GUIDebouncerDelayOff;
            voxControl.SetVox(vox);
		}

		public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId id, int channel)
		{
		    this.worldId = worldId;
			deviceId = id;
            this.channel = channel;
		}

		public int GetLiveControlChannel()
		{
			return channel;
		}

		public DeviceTypeId GetLiveControlDevice()
		{
			return deviceId;
		}

		/// <summary>
		/// This control always drives a single channel.
		/// </summary>
		public bool MultiChannelControl
		{
			get
			{
				return false;
			}
		}

        public bool IsDeviceLiveControlUpdated
        { 
            get { return isDeviceUpdated; }
            set { isDeviceUpdated = value; }
        }
        #endregion
    }
}
