/*
 * Holds the display state for rows of a device diagram. A base node keeps item text, status text,
 * location and a highlight colour. A node for a networked amplifier processor wraps that device
 * and may link to the node of the processor it backs up. It also creates, on first use, the list
 * of output channel nodes that hang beneath it. Status and colour change only through update
 * methods, which return true only when either value actually changed. ResetStatus puts a node back
 * to an empty status and the neutral colour.
 */
using System.ComponentModel;
using System.Drawing;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Gui.Services;
using Teltetia.Network.Services;
using Teltetia.Resource;

namespace Teltetia.Gui.Controls.ELDControl {
	#region Base Node

	/// <summary>
	/// Subclasses write the protected fields directly, while callers see Item, Status and
	/// HighlightColor as read-only. A new node starts with empty strings and the neutral colour.
	/// </summary>
	internal abstract class BaseNode {
		protected string item = string.Empty;
		protected string status = string.Empty;
		protected string location = string.Empty;
		protected Color highlightColor = TrafficLightColors.NeutralColor;

		#region Abstract Methods/Properties

		/// <summary>
		/// Each subclass looks its image index up in ImageService by device type.
		/// </summary>
		public abstract int StateImageIndex { get; }

		#endregion // Abstract Methods/Properties

		#region Virtual Public Methods

		public virtual void ResetStatus() {
			status = string.Empty;
			highlightColor = TrafficLightColors.NeutralColor;
		}

		#endregion // Virtual Public Methods

		#region Virtual Public Properties

		public virtual string Location { get { return location; } set { location = value; } }

		#endregion // Virtual Public Properties

		#region Non Virtual Public Properties

		public string Item { get { return item; } }

		public string Status { get { return status; } }

		public Color HighlightColor { get { return highlightColor; } }

		#endregion // Non Virtual Public Properties
	}

	#endregion // Base Node

	#region Network Amp Processor Node

	internal class NetworkedAmplifierProcessorNode : BaseNode {
		private NetworkedAmplifierProcessor networkedAmplifierProcessor;
		/// <summary>
		/// Null for a node built with the one-argument constructor. For a failover node it points
		/// to the node of the processor this one stands in for, and ELDNode reads it through
		/// PrimaryNetworkedAmplifierProcessor.
		/// </summary>
		private NetworkedAmplifierProcessorNode primaryNetworkedAmplifierProcessor;

		/// <summary>
		/// This is the Output Channels that the current state has filled out.
		/// If the Output Channels are not filled out by the current state the information is wrong.
		/// </summary>
		private BindingList<OutputChannelNode> outputChannels;

		#region Constructor

		public NetworkedAmplifierProcessorNode(NetworkedAmplifierProcessor networkedAmplifierProcessor) {
			this.networkedAmplifierProcessor = networkedAmplifierProcessor;
			item = networkedAmplifierProcessor.Name;
		}

		/// <summary>
		/// The chained constructor first sets Item to the device name. It is then replaced by a
		/// failover label built from the given node's Item, so that node must be non-null and
		/// already named.
		/// </summary>
		public NetworkedAmplifierProcessorNode(NetworkedAmplifierProcessor networkedAmplifierProcessor, NetworkedAmplifierProcessorNode primaryNetworkedAmplifierProcessorNode) :
				this(networkedAmplifierProcessor) {

			primaryNetworkedAmplifierProcessor = primaryNetworkedAmplifierProcessorNode;
			item = ResourceService.FormatFailoverAmplifierName(primaryNetworkedAmplifierProcessorNode.Item);
		}

		#endregion // Constructor

		#region Public Properties

		public NetworkedAmplifierProcessor NetworkedAmplifierProcessor { get { return networkedAmplifierProcessor; } }

		public NetworkedAmplifierProcessorNode PrimaryNetworkedAmplifierProcessor { get { return primaryNetworkedAmplifierProcessor; } }


		/// <summary>
		/// If the processor is missing from the Output Channels list the diagram will print misinformation.
		/// </summary>
		/// <remarks>We do not know how many output channels this processor controls until after it is set. A little inconvenience.</remarks>
		public BindingList<OutputChannelNode> OutputChannels {
			// The list is created on first read, so the getter never returns null and every caller
			// shares one list.
			get {
				if (outputChannels == null) {
					outputChannels = new BindingList<OutputChannelNode>();
				}
				return outputChannels;
			}
		}

		public override int StateImageIndex { get { return ImageService.GetImageIndex(networkedAmplifierProcessor.DeviceType); } }

		#endregion // Public Properties

		#region Public Methods

		public void SetName(string name) {
			this.item = name;
		}

		/// <summary>
		/// Only processors in chassis failover mode carry this status; any other mode returns false
		/// and leaves the node unchanged. The default is offline and red. Online with an active
		/// chassis gives green, and online with an inactive chassis gives yellow. Calling twice
		/// with (true, true) returns true and then false, because the second call matches the
		/// stored status and colour.
		/// </summary>
		public bool UpdateAmplifierStatus(bool isOnline, bool chassisIsActive) {
			if (networkedAmplifierProcessor.FailoverMode != AmplifierFailoverMode.Chassis) {
				return false;
			}
			string newStatus = Resources.IdOffline;
			Color newHighlightColor = TrafficLightColors.RedColor;

			if (isOnline) {
				if (chassisIsActive) {
					newStatus = Resources.IdChassisActive;
					newHighlightColor = TrafficLightColors.GreenColor;
				}
				else {
					newStatus = Resources.IdChassisInactive;
					newHighlightColor = TrafficLightColors.YellowColor;
				}
			}

			if (newStatus != status || newHighlightColor != highlightColor) {
				status = newStatus;
				highlightColor = newHighlightColor;
				return true;
			}
			return false;
		}

		#endregion // Public Methods

	}

	#endregion // Network Amp Processor Node
}
