using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class <see cref="NonTeltetiaDeviceReceiverCost"/> describes a <see cref="CobraNetReceiver"/> which may be found on a non-teltetia device module, and the
    /// calculated cost in CobraNET DSP clock cycles which would be required to receive a single bundle on that module, given the attributes of the receiver.
    /// </summary>
    internal class NonTeltetiaDeviceReceiverCost
    {
        /// <summary>
        /// Both fields are set only in the constructor, so the cost stays fixed for the life of the
        /// instance.
        /// </summary>
        private CobraNetReceiver receiver;
        private int costInCobraNetDSPCyclesToReceiveBundle;

        /// <summary>
        /// Constructor for <see cref="NonTeltetiaDeviceReceiverCost"/>, which takes a receiver and a cost, storing them as the fields of the instance.
        /// </summary>
        /// <param name="receiver">The receiver that the instance will reference.</param>
        /// <param name="costInCobraNetDSPCyclesToReceiveBundle">The number of CobraNET clock cycles required to sustain the DSP resources to receive a single
        /// bundle on a module which has the capabilities/attributes of the receiver wire input.</param>
        public NonTeltetiaDeviceReceiverCost(CobraNetReceiver receiver, int costInCobraNetDSPCyclesToReceiveBundle)
        {
            this.receiver = receiver;
            // The cost is stored unchecked; zero or negative values are kept as given.
            this.costInCobraNetDSPCyclesToReceiveBundle = costInCobraNetDSPCyclesToReceiveBundle;
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetReceiver"/> associated with this instance.
        /// </summary>
        public CobraNetReceiver Receiver
        {
            get
            {
                return receiver;
            }
        }

        /// <summary>
        /// Property which returns the cost in clock cycles that this instance represents.
        /// </summary>
        public int CostInCobraNetDSPCyclesToReceiveBundle
        {
            get
            {
                return costInCobraNetDSPCyclesToReceiveBundle;
            }
        }

        /// <summary>
        /// This method is used for sorting the list of <see cref="NonTeltetiaDeviceReceiverCost"/> instances.  It compares the <see cref="CostInCobraNetDSPCyclesToReceiveBundle"/> fields
        /// to put all instances in an order by their cost.
        /// </summary>
        /// <param name="x">First instance to compare cycle cost fields with.</param>
        /// <param name="y">Second instance to compare cycle cost fields with.</param>
        /// <returns>Result of the subtraction of the Costs of the two instances.</returns>
        public static int CompareCosts(NonTeltetiaDeviceReceiverCost x, NonTeltetiaDeviceReceiverCost y)
        {
            // The sign gives the order: a negative result sorts x first, so List.Sort with this
            // method orders from cheapest to most expensive. Example: costs 300 and 500 give -200.
            return x.CostInCobraNetDSPCyclesToReceiveBundle - y.CostInCobraNetDSPCyclesToReceiveBundle;
        }
    }
}
