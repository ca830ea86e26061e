/*
 * Base class for a dynamics editor that sends DSP_COMPLIM updates live. OnDynamicsChanged runs the
 * base handler, checks the enabled flag and the service gate, and sends first to the primary
 * device and then to each redundant device. All sends use one stored world and channel. Unlike the
 * other bases, the two config-block members have virtual bodies that throw, and only
 * GetLiveControlConfigBlockForDevice is abstract. The redundant-device setters replace the list.
 */
using System.Collections.Generic;
using System.ComponentModel;
using Teltetia.Devices;
using Teltetia.Gui.Controls.DspControls;
using Teltetia.Network.Config;
using Teltetia.Network.LiveControl;
using Teltetia.Network.Services;

namespace Teltetia.Gui.Controls.LiveControl
{
	public abstract class LiveDynamicsControlBase : DynamicsControl, IRedundantDeviceLiveController
	{
		#region Private Members
		/// <summary>
		/// Defaults are world 1, an Empty device and channel 0, with sending off and the device
		/// counted as updated.
		/// </summary>
		protected byte _worldId = 1;
		protected DeviceTypeId _deviceId = Teltetia.Devices.DeviceTypeId.Empty;
		protected int _channel = 0;
		protected bool _txEnabled = false;
		protected bool _isDeviceUpdated = true;
		protected List<DeviceTypeId> _redundantDevices = new List<DeviceTypeId>();
		#endregion

		#region Constructor
		public LiveDynamicsControlBase()
		{
		}
		#endregion
		#region Properties
		/// <summary>
		/// The property is hidden from the property grid and not written into designer code, so the
		/// world is set only at run time, either here or through
		/// SetControlDeviceTypeForLiveControl.
		/// </summary>
		[Browsable( false )]
		[DesignerSerializationVisibility( DesignerSerializationVisibility.Hidden )]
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

		protected override void OnDynamicsChanged()
		{
			// The base handler runs before the send checks, so it still runs when sending is off.
			base.OnDynamicsChanged();

			if( !_txEnabled )
			{
				return;
			}

			// A refusal from the service skips both the primary send and every redundant send.
			if( LiveControlService.CanControlSendLiveControl( this ) )
			{
				LiveControlService.UpdateLiveControlValue(_worldId, _deviceId, this, LiveControlType.DSP_COMPLIM, _channel );

				// Each redundant device gets the same type and channel as the primary; with none
				// listed, only one call is made.
				foreach( DeviceTypeId id in _redundantDevices )
				{
					LiveControlService.UpdateLiveControlValue( _worldId, id, this, LiveControlType.DSP_COMPLIM, _channel );
				}
			}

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

		/// <summary>
		/// Virtual rather than abstract, and this body always throws NotImplementedException, so a
		/// derived class used for live control has to override it.
		/// </summary>
		public virtual ConfigBlockLiveControl GetLiveControlConfigBlock(int chanReq)
		{
			throw new System.NotImplementedException("Please derive from this class and implement this method.");
		}

		/// <summary>
		/// Same rule as GetLiveControlConfigBlock: the base body only throws.
		/// </summary>
		public virtual void SetLiveControl(ConfigBlockLiveControl liveControlBlock)
		{
			throw new System.NotImplementedException("Please derive from this class and implement this method.");
		}

		public void SetControlDeviceTypeForLiveControl(byte worldId, DeviceTypeId deviceId, int channel )
		{
			_worldId = worldId;

			_deviceId = deviceId;

			_channel = channel;
		}

		/// <summary>
		/// Returns the field itself, not a copy.
		/// </summary>
		public List<DeviceTypeId> GetRedundantLiveControlDevices()
		{
			return _redundantDevices;
		}

		public void ClearRedundantLiveControlDevices()
		{
			_redundantDevices.Clear();
		}

		/// <summary>
		/// Clears first, leaving exactly one redundant device.
		/// </summary>
		public void SetRedundantLiveControlDevice( DeviceTypeId redundantDevice )
		{
			_redundantDevices.Clear();

			_redundantDevices.Add( redundantDevice );
		}

		/// <summary>
		/// Replaces the list; the items of the argument are copied in.
		/// </summary>
		public void SetRedundantLiveControlDevices( List<DeviceTypeId> redundantDevices )
		{
			_redundantDevices.Clear();

			_redundantDevices.AddRange( redundantDevices );
		}

		/// <summary>
		/// Still abstract, unlike the two members above, so every concrete subclass must supply it.
		/// </summary>
		public abstract ConfigBlockLiveControl GetLiveControlConfigBlockForDevice(DeviceTypeId redundantDevice, int channel);

		#endregion
	}
}
