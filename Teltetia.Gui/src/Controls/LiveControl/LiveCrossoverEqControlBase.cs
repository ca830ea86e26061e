/*
 * Base class for a crossover editor that sends its state to devices live, one update per changed
 * channel. OnEqChanged reads ChangedChannels from the base control. For each channel it sends a
 * DSP_CROSSOVER update to the primary device and then to every redundant device. The stored
 * _channel is not used for sending; it is only reported through GetLiveControlChannel. Both
 * redundant-device setters replace the list instead of adding to it.
 */
using Teltetia.Devices;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
	public abstract class LiveCrossoverEqControlBase : CrossoverEqControl, IRedundantDeviceLiveController
	{
		#region Private Members
		protected byte _worldId = 1;
		protected DeviceTypeId _devId = Teltetia.Devices.DeviceTypeId.Empty;
		protected int _channel = 0;
		protected bool _txEnabled = false;
		protected bool _isDeviceUpdated = true;
		protected System.Collections.Generic.List<DeviceTypeId> _redundantDevices = new System.Collections.Generic.List<DeviceTypeId>();
		#endregion

		#region Constructor
		public LiveCrossoverEqControlBase()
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
			base.OnEqChanged();

			if( !_txEnabled )
			{
				return;
			}

			// Without a channel list, or with an empty one, there is nothing to send, so the
			// service is not even asked.
			if( this.ChangedChannels == null || this.ChangedChannels.Count == 0 )
			{
				return;
			}

			if( LiveControlService.CanControlSendLiveControl( this ) )
			{
				// Sends are grouped by channel: with ChangedChannels {0, 2} and one redundant
				// device, the order is primary 0, redundant 0, primary 2, redundant 2.
				foreach( int chan in this.ChangedChannels )
				{
					LiveControlService.UpdateLiveControlValue( _worldId, _devId, this, LiveControlType.DSP_CROSSOVER, chan );

					foreach( DeviceTypeId id in _redundantDevices )
					{
						LiveControlService.UpdateLiveControlValue( _worldId, id, this, LiveControlType.DSP_CROSSOVER, chan );
					}
				}
			}

		}

		public abstract ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq);

		public abstract void SetLiveControl(ConfigBlockLiveControl liveControlConfigBlock);

		public int GetLiveControlChannel()
		{
			return _channel;
		}

		public DeviceTypeId GetLiveControlDevice()
		{
			return _devId;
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
		/// This matches OnEqChanged, which sends once for each changed channel rather than for one
		/// fixed channel.
		/// </summary>
		public bool MultiChannelControl
		{
			get
			{
				return true;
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

		public void SetControlDeviceTypeForLiveControl(byte idWorld, DeviceTypeId id, int channel )
		{
			_worldId = idWorld;

			_devId = id;

			_channel = channel;
		}

		public System.Collections.Generic.List<DeviceTypeId> GetRedundantLiveControlDevices()
		{
			return _redundantDevices;
		}

		public void ClearRedundantLiveControlDevices()
		{
			_redundantDevices.Clear();
		}

		/// <summary>
		/// Clears first, so after this call the list holds exactly this one device.
		/// </summary>
		public void SetRedundantLiveControlDevice( DeviceTypeId redundantDevice )
		{
			_redundantDevices.Clear();

			_redundantDevices.Add( redundantDevice );
		}

		/// <summary>
		/// Replaces the whole list: an empty argument leaves it empty. The items are copied in, so
		/// later edits to the argument do not reach this control. A null argument throws only after
		/// the list is already cleared.
		/// </summary>
		public void SetRedundantLiveControlDevices( System.Collections.Generic.List<DeviceTypeId> redundantDevices )
		{
			_redundantDevices.Clear();

			_redundantDevices.AddRange( redundantDevices );
		}

		public abstract Teltetia.Network.Config.ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(Teltetia.Devices.DeviceTypeId redundantDevice, int channel);

		#endregion
	}
}
