/*
 * Base class for a biquad EQ editor that sends its state to devices while it is live. Each EQ
 * change reaches OnEqChanged, which runs the base handler first. If sending is enabled and the
 * service allows it, the method sends a DSP_ROOMEQ update for one stored channel to the primary
 * device. It then sends the same update to each redundant device, all in the same world. Callers
 * pick the target with SetControlDeviceTypeForLiveControl and turn sending on with
 * LiveControlTxEnabled, while derived classes build and apply the actual config blocks.
 */
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;
using Teltetia.Network.Config;

namespace Teltetia.Gui.Controls.LiveControl
{
	public abstract class LiveBiquadEqControlBase : BiquadEqControl, IRedundantDeviceLiveController
	{
		#region Private Members
		/// <summary>
		/// Defaults are world 1, an Empty device and channel 0, with sending off until
		/// LiveControlTxEnabled is set and the device counted as already updated.
		/// </summary>
		protected byte _worldId = 1;
		protected Teltetia.Devices.DeviceTypeId _deviceId = Teltetia.Devices.DeviceTypeId.Empty;
		protected int _channel = 0;
		protected bool _txEnabled = false;
		protected bool _isDeviceUpdated = true;
		/// <summary>
		/// These devices get the same update as _deviceId, in list order, right after it.
		/// </summary>
		protected System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId> _redundantDevices = new System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId>();
		#endregion

		#region Constructor
		public LiveBiquadEqControlBase()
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

		protected override void OnEqChanged()
		{
			// The base handler runs even when sending is off, so local behaviour does not depend
			// on live control.
			base.OnEqChanged();

			if( !_txEnabled )
			{
				return;
			}

			// When the service refuses, neither the primary device nor any redundant device is
			// updated.
			if( LiveControlService.CanControlSendLiveControl( this ) )
			{
				LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.DSP_ROOMEQ, _channel );

				// With two redundant devices, one change makes three calls, all for _channel; an
				// empty list leaves only the primary call.
				foreach( Teltetia.Devices.DeviceTypeId id in _redundantDevices )
				{
					LiveControlService.UpdateLiveControlValue( _worldId, id, this, LiveControlType.DSP_ROOMEQ, _channel );
				}
			}

		}

		public abstract Teltetia.Network.Config.ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq);

		public abstract void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock);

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
		/// Returns the list itself rather than a copy, so edits made by the caller change what
		/// OnEqChanged sends.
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
		/// Appends without clearing, so repeated calls add up, and a device added twice is sent
		/// every change twice.
		/// </summary>
		public void SetRedundantLiveControlDevice( Teltetia.Devices.DeviceTypeId redundantDevice )
		{
			_redundantDevices.Add( redundantDevice );
		}

		public void SetRedundantLiveControlDevices( System.Collections.Generic.List<Teltetia.Devices.DeviceTypeId> redundantDevices )
		{
			_redundantDevices.AddRange( redundantDevices );
		}

		public abstract Teltetia.Network.Config.ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int channel);

		#endregion
	}
}
