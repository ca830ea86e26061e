/*
 * Decides whether two MAC addresses for one device type belong to two live devices or to a single
 * replacement device. RunNetworkActionStateMachine subscribes to discovery replies, queues one
 * DiscoveryRequestPacket to each address with no response expected, and then blocks on WaitHandle
 * for the discovery timeout. OnDiscoveryReplyPacketArrived records which address answered and
 * wakes the wait early once both have answered. Abort also wakes the wait and stops any verdict
 * from being set. The flags are read and written under actionLock so that the reply handler, Abort
 * and the final check cannot interleave.
 */
using System;
using System.Collections.Generic;
using Teltetia.Network.Protocols;
using Teltetia.Network.Protocols.DiscoveryProtocol;
using Teltetia.Network.NetworkInterface;
using Teltetia.Network.Services;
using Teltetia.Network.Settings;
using Teltetia.Network.Config;
using Teltetia.Network.Firmware;
using Teltetia.Devices;
using Teltetia.Network.Threading;


namespace Teltetia.Network.NetworkActions
{
	/// <summary>
	/// This NetworkAction makes use of the Action infrustructure to detect if any
	/// other devices on the network have the same MAC address as a target device.
	/// It does so by broadcasting discovery messages targeted at the original device
	/// MAC address as well as the potential duplicate MAC address.
	/// </summary>
	public class DetectDuplicateDevicesAction : NetworkAction, IAbortable
	{
		/// <summary>
		/// Compared with reply sources through MACAddress.IsTheSameMACAddress rather than by
		/// reference.
		/// </summary>
		private byte [] _originalDevice;
		private byte [] _potentialDuplicateDevice;
		private DeviceTypeId _device;
		private bool _originalDeviceResponded;
		private bool _potentialDuplicateDeviceResponded;
		/// <summary>
		/// DuplicateDetected and DeviceReplacementDetected are set only after the wait, and at most
		/// one of them per run.
		/// </summary>
		private bool _duplicateDetected;
		private bool _deviceReplacementDetected;
		private bool _actionWasAborted;

		private ConfigId _duplicateConfigId;
		private FirmwareVersion _duplicateFirmwareVersion;
		private OperatingModes _duplicateOpMode;

		public DeviceTypeId Device
		{
			get
			{
				return _device;
			}
			private set
			{
				_device = value;
			}
		}

		public byte[] PotentialDuplicateDevice
		{
			get
			{
				return _potentialDuplicateDevice;
			}
			private set
			{
				_potentialDuplicateDevice = value;
			}
		}

		public byte[] OriginalDevice
		{
			get
			{
				return _originalDevice;
			}
			private set
			{
				_originalDevice = value;
			}
		}

		public bool PotentialDuplicateDeviceResponded
		{
			get
			{
				return _potentialDuplicateDeviceResponded;
			}
			private set
			{
				_potentialDuplicateDeviceResponded = value;
			}
		}

		public bool OriginalDeviceResponded
		{
			get
			{
				return _originalDeviceResponded;
			}
			private set
			{
				_originalDeviceResponded = value;
			}
		}

		public bool DuplicateDetected
		{
			get
			{
				return _duplicateDetected;
			}
			private set
			{
				_duplicateDetected = value;
			}
		}

		public bool DeviceReplacementDetected
		{
			get
			{
				return _deviceReplacementDetected;
			}
			private set
			{
				_deviceReplacementDetected = value;
			}
		}

		public OperatingModes DuplicateOpMode
		{
			get
			{
				return _duplicateOpMode;
			}
			private set
			{
				_duplicateOpMode = value;
			}
		}

		public FirmwareVersion DuplicateFirmwareVersion
		{
			get
			{
				return _duplicateFirmwareVersion;
			}
			private set
			{
				_duplicateFirmwareVersion = value;
			}
		}

		public ConfigId DuplicateConfigId
		{
			get
			{
				return _duplicateConfigId;
			}
			private set
			{
				_duplicateConfigId = value;
			}
		}

		public DetectDuplicateDevicesAction(byte world, DeviceTypeId device, byte [] originalDevice, byte [] potentialDuplicateDevice, ConfigId duplicateConfigId, FirmwareVersion duplicateFirmwareVersion, OperatingModes duplicateOpMode)
		{
			World = world;
			Device = device;
			OriginalDevice = originalDevice;
			PotentialDuplicateDevice = potentialDuplicateDevice;
			DuplicateConfigId = duplicateConfigId;
			DuplicateFirmwareVersion = duplicateFirmwareVersion;
			DuplicateOpMode = duplicateOpMode;
		}

		protected override void RunNetworkActionStateMachine()
		{
			base.RunNetworkActionStateMachine();

			// Subscribing before either request is queued means a reply that comes straight after
			// transmission is still counted.
			DiscoveryProtocolHandler.DiscoveryReplyPacketArrived += OnDiscoveryReplyPacketArrived;

			// Both requests ask only about this one device type, and the handler ignores replies
			// for any other type.
			List<DeviceTypeId> deviceTypeIdList = new List<DeviceTypeId>();
			deviceTypeIdList.Add(Device);

			//Send discover to original MAC
			PacketToSend = new DiscoveryRequestPacket(NetworkService.GUIDeviceTypeId, deviceTypeIdList);
			((DiscoveryRequestPacket)PacketToSend).Destination = OriginalDevice;

			// No reply is awaited through the action machinery, because replies arrive through the
			// DiscoveryReplyPacketArrived event instead.
			ResponseRequired = false;
			ReceiveTimeout = 0;
			NetworkService.RegisterTransmitAction(this);

			//Send discover to potential dup MAC
			PacketToSend = new DiscoveryRequestPacket(NetworkService.GUIDeviceTypeId, deviceTypeIdList);
			((DiscoveryRequestPacket)PacketToSend).Destination = PotentialDuplicateDevice;

			ResponseRequired = false;
			ReceiveTimeout = 0;
			NetworkService.RegisterTransmitAction(this);

			// Returns when both addresses have replied, when Abort is called, or after
			// DiscoverOneDeviceTimeoutInMilliseconds, whichever comes first.
			WaitHandle.WaitOne(NetworkSettingsProvider.Settings.DiscoverOneDeviceTimeoutInMilliseconds);

			lock (actionLock)
			{
				if (!_actionWasAborted)
				{
					// Both replying means two devices share the address; only the potential
					// duplicate replying is taken as a replaced device. Otherwise neither flag is set.
					if (PotentialDuplicateDeviceResponded)
					{
						if (OriginalDeviceResponded && PotentialDuplicateDeviceResponded)
						{
							DuplicateDetected = true;
						}
						else
						{
							DeviceReplacementDetected = true;
						}
					}
				}
			}

			DiscoveryProtocolHandler.DiscoveryReplyPacketArrived -= OnDiscoveryReplyPacketArrived;

			// Finished is set on every path, including after Abort, and no Failed bit is added
			// here.
			SetStatusBit(NetworkActionStatus.Finished);
		}

		private void OnDiscoveryReplyPacketArrived(object sender, byte world, BaseKermitPacket packet, KermitProtocolSubtypeNumbers packetSubType)
		{
			// Replies from other worlds are ignored.
			if (World == world)
			{
				DiscoveryReplyPacket discoveryReplyPacket = packet as DiscoveryReplyPacket;
				if (discoveryReplyPacket.DeviceSection.DeviceTypeId == Device)
				{
					lock (actionLock)
					{
						// A reply whose source matches neither address is ignored. The original
						// address is tested first, so if both arrays held the same address only
						// OriginalDeviceResponded would be set.
						if (MACAddress.IsTheSameMACAddress(discoveryReplyPacket.Source, OriginalDevice))
						{
							OriginalDeviceResponded = true;
							NetworkServiceConsole.LogToConsole(this, "Heard from original device... " + Teltetia.Network.NetworkInterface.MACAddress.ToString(OriginalDevice));
						}
						else if (MACAddress.IsTheSameMACAddress(discoveryReplyPacket.Source, PotentialDuplicateDevice))
						{
							PotentialDuplicateDeviceResponded = true;
							NetworkServiceConsole.LogToConsole(this, "Heard from potential duplicate device... " + Teltetia.Network.NetworkInterface.MACAddress.ToString(PotentialDuplicateDevice));
						}

						// The wait is woken only when both flags are true; a single reply lets it
						// run to the timeout, and that is what allows a lone duplicate reply to
						// count as a replacement.
						if (OriginalDeviceResponded && PotentialDuplicateDeviceResponded)
						{
							WaitHandle.Set();
						}
					}
				}
			}
		}

		/// <summary>
		/// Sets the flag and wakes the wait under the same lock as the verdict check, so either the
		/// verdict is computed fully or it is skipped.
		/// </summary>
		public void Abort()
		{
			lock (actionLock)
			{
				_actionWasAborted = true;
				WaitHandle.Set();
			}
		}
	}
}
