/*
 * Base class for a ducker table editor that sends its settings to devices live. OnDuckerChanged
 * runs the base handler first. If sending is enabled and the service allows it, the method sends a
 * DSP_DUCKER update on the stored channel to the primary device. It then sends the same update to
 * each redundant device in the same world. The target is set through
 * SetControlDeviceTypeForLiveControl, and derived classes produce and apply the config blocks.
 */
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
	public abstract class LiveDuckerTableBase : DuckerTable, IRedundantDeviceLiveController
	{
		#region Private Members
		/// <summary>
		/// Defaults are world 1, an Empty device and channel 0, with sending disabled and the
		/// device counted as updated.
		/// </summary>
		protected byte _worldId = 1;
		protected Teltetia.Devices.DeviceTypeId _deviceId = Teltetia.Devices.DeviceTypeId.Empty;
		protected int _channel = 0;
		protected bool _txEnabled = false;
		protected bool _isDeviceUpdated = true;
		protected System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId> _redundantDevices = new System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId>();
		#endregion

		#region Constructor
		public LiveDuckerTableBase()
		{
		}
		#endregion
		#region Properties
		public byte World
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
		#region Methods

		protected override void OnDuckerChanged()
		{
			// The base handler always runs, whether or not anything is sent afterwards.
			base.OnDuckerChanged();

			if( !_txEnabled )
			{
				return;
			}

			// When the service refuses, no device is updated, not even the primary one.
			if( LiveControlService.CanControlSendLiveControl( this ) )
			{
				LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.DSP_DUCKER, _channel );

				// There is one call per redundant device after the primary one, each for the same
				// _channel.
				foreach( Teltetia.Devices.DeviceTypeId id in _redundantDevices )
				{
					LiveControlService.UpdateLiveControlValue( _worldId, id, this, LiveControlType.DSP_DUCKER, _channel );
				}
			}
		}

		public abstract ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq);

		public abstract  void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock);

		public int GetLiveControlChannel()
		{
			return _channel;
		}

		public Teltetia.Devices.DeviceTypeId GetLiveControlDevice()
		{
			return _deviceId;
		}

		public bool LiveControlTxEnabled
		{
			set
			{
				_txEnabled = value;
			}
			get
			{
				return _txEnabled;
			}
		}

		/// <summary>
		/// False because every send uses the single _channel.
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
			get
			{
				return _isDeviceUpdated;
			}
			set
			{
				_isDeviceUpdated = value;
			}
		}

		public void SetControlDeviceTypeForLiveControl(byte worldId, Teltetia.Devices.DeviceTypeId deviceId, int channel )
		{
			_worldId = worldId;

			_deviceId = deviceId;

			_channel = channel;
		}

		/// <summary>
		/// The caller gets the live list, so changes made to it alter later sends.
		/// </summary>
		public System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId> GetRedundantLiveControlDevices()
		{
			return _redundantDevices;
		}

		public void ClearRedundantLiveControlDevices()
		{
			_redundantDevices.Clear();
		}

		/// <summary>
		/// Clears first, so the list ends up with only this device.
		/// </summary>
		public void SetRedundantLiveControlDevice( Teltetia.Devices.DeviceTypeId redundantDevice )
		{
			_redundantDevices.Clear();

			_redundantDevices.Add( redundantDevice );
		}

		/// <summary>
		/// Replaces the contents by copying the items of the argument into this control's own list.
		/// </summary>
		public void SetRedundantLiveControlDevices( System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId> redundantDevices )
		{
			_redundantDevices.Clear();

			_redundantDevices.AddRange( redundantDevices );
		}

		public abstract ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int channel);

		#endregion
	}
}
