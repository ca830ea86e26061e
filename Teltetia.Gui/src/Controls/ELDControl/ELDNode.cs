/*
 * Represents one ELD, keyed by MAC address, placed under an output channel node. It turns the
 * ELD's reported connection into a status text and a traffic-light colour. UpdateELDStatus chooses
 * a branch by the failover arrangement of the amplifier that owns the channel: chassis failover,
 * one-plus-one, or any other. It then compares the amplifier and channel the ELD reports against
 * the channel it sits under. SetParentOutputChannel must run before SetLocation or any status
 * change, because both reach the parent and signal through its ELDs binding list. The node looks
 * itself up in that list.
 */
using System;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.ELDControl {
	internal class ELDNode : BaseNode {
		private string macAddress;
		private OutputChannelNode parent;

		#region Constructor

		/// <summary>
		/// Item shows the MAC address. Status stays empty and the colour neutral until the first
		/// update.
		/// </summary>
		public ELDNode(string macAddress, string location) {
			item = macAddress;
			this.macAddress = macAddress;
			this.location = location;
		}

		#endregion // Constructor

		#region Public Properties

		public string MACAddress { get { return macAddress; } }

		public OutputChannelNode OutputChannelNode { get { return parent; } }

		public override int StateImageIndex { get { return ImageService.GetImageIndex(DeviceType.ELD); } }

		#endregion // Public Properties

		#region Public Methods

		public void SetLocation(string location) {
			this.location = location;
			SignalThatWeWereUpdated();
		}
		public void SetParentOutputChannel(OutputChannelNode parent) {
			this.parent = parent;
		}

		/// <summary>
		/// When isOnline is false, the method delegates to UpdateELDStatusAsOffline and ignores the
		/// other arguments. Here channel is where the ELD says it is connected, while thisChannel
		/// is the channel it is placed under.
		/// </summary>
		public void UpdateELDStatus(DeviceTypeId deviceELDIsConnectedTo, byte channel, bool hasBeenConnected, bool inFault, bool isOnline) {
			string newStatus = string.Empty;
			var newHighlightColor = TrafficLightColors.NeutralColor;

			if (!isOnline) {
				UpdateELDStatusAsOffline();
				return;
			}

			byte thisChannel = OutputChannelNode.ChannelNumber;
			NetworkedAmplifierProcessor primaryAmpliferProcessor = OutputChannelNode.NetworkedAmplifierProcessorNode.NetworkedAmplifierProcessor;
			// Non-null only when the owning node was built as a failover node; it then holds the
			// node of the processor that node backs up.
			NetworkedAmplifierProcessorNode secondaryAmpNode = OutputChannelNode.NetworkedAmplifierProcessorNode.PrimaryNetworkedAmplifierProcessor;

			// If amplifier is online, calculate the isConnected status
			if ((secondaryAmpNode == null && primaryAmpliferProcessor.FailoverMode == AmplifierFailoverMode.Chassis)
					|| (secondaryAmpNode != null && secondaryAmpNode.NetworkedAmplifierProcessor.FailoverMode == AmplifierFailoverMode.Chassis
					)) { // 2+1

				// The partner amplifier is the owning processor's Secondary or, when that is null,
				// the processor of the node it backs up.
				NetworkedAmplifierProcessor secondaryAmp = primaryAmpliferProcessor.Secondary;
				if (primaryAmpliferProcessor.Secondary == null) {
					secondaryAmp = secondaryAmpNode.NetworkedAmplifierProcessor;
				}
				// On a fault, the result is red when the owning chassis is active. It is yellow
				// inactive when the chassis is online but not active, and red offline otherwise.
				// With no reported device and no fault, the result is a red fault.
				if (inFault || deviceELDIsConnectedTo.DeviceType == DeviceType.NONE) {
					if (inFault) {
						if (DeviceService.IsChassisActive(primaryAmpliferProcessor.World.Id, primaryAmpliferProcessor.GetDeviceTypeId())) {
							newStatus = Resources.IdFaultDetected;
							newHighlightColor = TrafficLightColors.RedColor;
						}
						else {
							if (DeviceService.IsDeviceOnline(primaryAmpliferProcessor.World.Id, primaryAmpliferProcessor.GetDeviceTypeId())) {
								newStatus = Resources.IdChassisInactive;
								newHighlightColor = TrafficLightColors.YellowColor;
							}
							else {
								newStatus = Resources.IdDeviceIsOffline;
								newHighlightColor = TrafficLightColors.RedColor;
							}
						}
					}
					else {
						newStatus = Resources.IdFaultDetected;
						newHighlightColor = TrafficLightColors.RedColor;

					}
				}
				else if (primaryAmpliferProcessor.GetDeviceTypeId() == deviceELDIsConnectedTo) {
					if (thisChannel == channel) {
						newStatus = Resources.IdConnected;
						newHighlightColor = TrafficLightColors.GreenColor;
					}
					else {
						newStatus = String.Format(Resources.IdConnectedToChannel, channel);
						newHighlightColor = TrafficLightColors.YellowColor;
					}
				}
				else if (secondaryAmp.GetDeviceTypeId() == deviceELDIsConnectedTo) {
					if (DeviceService.IsChassisActive(primaryAmpliferProcessor.World.Id, secondaryAmp.GetDeviceTypeId())) {
						if (thisChannel == channel) {
							if (secondaryAmp.Secondary != null) {
								newStatus = String.Format(Resources.IdConnectedToPrimary);
								newHighlightColor = TrafficLightColors.GreenColor;
							}
							else {
								newStatus = String.Format(Resources.IdConnectedToSecondary);
								newHighlightColor = TrafficLightColors.GreenColor;
							}
						}
						else {
							if (secondaryAmp.Secondary != null) {
								newStatus = String.Format(Resources.IdConnectedToChannelOnPrimary, channel);
								newHighlightColor = TrafficLightColors.YellowColor;
							}
							else {
								newStatus = String.Format(Resources.IdConnectedToChannelOnSecondary, channel);
								newHighlightColor = TrafficLightColors.YellowColor;
							}
						}
					}
					else {
						newStatus = Resources.IdChassisInactive;
						newHighlightColor = TrafficLightColors.YellowColor;
					}
				}
				else {
					// The ELD reports an amplifier that is neither this one nor its partner, so
					// the result is red and the text names the channel and device.
					newStatus = String.Format(Resources.IdConnectedTo, channel, deviceELDIsConnectedTo);
					newHighlightColor = TrafficLightColors.RedColor;
				}
			}
			else if (primaryAmpliferProcessor.FailoverMode == AmplifierFailoverMode.One2One) { //"ONE + ONE"
				if (inFault || deviceELDIsConnectedTo.DeviceType == DeviceType.NONE) {
					if (OutputChannelNode.CardIsInstalledAndOnline && !OutputChannelNode.ChannelIsActive) {
						newStatus = Resources.IdChannelInactive;
						newHighlightColor = TrafficLightColors.YellowColor;
					}
					else {
						newStatus = Resources.IdFaultDetected;
						newHighlightColor = TrafficLightColors.RedColor;
					}
				}
				else if (primaryAmpliferProcessor.GetDeviceTypeId() == deviceELDIsConnectedTo) {
					if (thisChannel == channel) {
						newStatus = Resources.IdConnected;
						newHighlightColor = TrafficLightColors.GreenColor;
					}
					else {
						newStatus = String.Format(Resources.IdConnectedToChannel, channel);
						newHighlightColor = TrafficLightColors.YellowColor;
					}
				}
				else {
					newStatus = String.Format(Resources.IdConnectedTo, channel, deviceELDIsConnectedTo);
					newHighlightColor = TrafficLightColors.RedColor;
				}
			}
			else { //"STANDALONE"
				if (inFault || deviceELDIsConnectedTo.DeviceType == DeviceType.NONE) {
					newStatus = Resources.IdFaultDetected;
					newHighlightColor = TrafficLightColors.RedColor;
				}
				else if (deviceELDIsConnectedTo == primaryAmpliferProcessor.GetDeviceTypeId()) {
					if (channel == thisChannel) {
						newStatus = Resources.IdConnected;
						newHighlightColor = TrafficLightColors.GreenColor;
					}
					else {
						newStatus = String.Format(Resources.IdConnectedToChannel, channel);
						newHighlightColor = TrafficLightColors.YellowColor;
					}
				}
				else {
					// Unlike the two failover branches, a foreign device in this branch is shown
					// yellow, not red.
					newStatus = String.Format(Resources.IdConnectedTo, channel, deviceELDIsConnectedTo);
					newHighlightColor = TrafficLightColors.YellowColor;
				}

			}
			// Signalling only on a real change avoids redrawing the list row when an identical
			// report repeats.
			if (newStatus != status || newHighlightColor != highlightColor) {
				status = newStatus;
				highlightColor = newHighlightColor;

				SignalThatWeWereUpdated();
			}
		}

		public void UpdateELDStatusAsOffline() {
			string newStatus = Resources.IdOffline;
			var newHighlightColor = TrafficLightColors.RedColor;

			if (status != newStatus || highlightColor != newHighlightColor) {
				status = newStatus;
				highlightColor = newHighlightColor;

				SignalThatWeWereUpdated();
			}
		}

		/// <summary>
		/// ResetItem at this node's index raises a ListChanged event for that one item, so views
		/// bound to the parent's ELDs list redraw its row.
		/// </summary>
		private void SignalThatWeWereUpdated() {
			// Signal that the item was updated.
			OutputChannelNode.ELDs.ResetItem(OutputChannelNode.ELDs.IndexOf(this));
		}

		#endregion // Public Methods
	}
}
