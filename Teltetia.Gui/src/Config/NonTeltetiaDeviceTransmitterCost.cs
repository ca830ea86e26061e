using Teltetia.Core;

namespace Teltetia.Gui.Config
{
    /// <summary>
    /// Class <see cref="NonTeltetiaDeviceTransmitterCost"/> describes a <see cref="CobraNetTransmitter"/> which may be found on a non-teltetia device module, and the
    /// calculated cost in CobraNET DSP clock cycles which would be required to transmit a single bundle on that module, given the attributes of the transmitter.
    /// </summary>
    public class NonTeltetiaDeviceTransmitterCost
    {
        /// <summary>
        /// Both fields are set only in the constructor, so the cost stays fixed for the life of the
        /// instance.
        /// </summary>
        private CobraNetTransmitter transmitter;
        private int costInCobraNetDSPCyclesToTransmitBundle;

        /// <summary>
        /// Constructor for <see cref="NonTeltetiaDeviceTransmitterCost"/>, which takes a transmitter and a cost, storing them as the fields of the instance.
        /// </summary>
        /// <param name="transmitter">The transmitter that the instance will reference.</param>
        /// <param name="costInCobraNetDSPCyclesToTransmitBundle">The number of CobraNET clock cycles required to sustain the DSP resources to transmit a single
        /// bundle on a module which has the capabilities/attributes of the transmitter wire output.</param>
        public NonTeltetiaDeviceTransmitterCost(CobraNetTransmitter transmitter, int costInCobraNetDSPCyclesToTransmitBundle)
        {
            this.transmitter = transmitter;
            // The cost is stored unchecked; zero or negative values are kept as given.
            this.costInCobraNetDSPCyclesToTransmitBundle = costInCobraNetDSPCyclesToTransmitBundle;
        }

        /// <summary>
        /// Property which returns the <see cref="CobraNetTransmitter"/> associated with this instance.
        /// </summary>
        public CobraNetTransmitter Transmitter
        {
            get
            {
                return transmitter;
            }
        }

        /// <summary>
        /// Property which returns the cost in clock cycles that this instance represents.
        /// </summary>
        public int CostInCobraNetDSPCyclesToTransmitBundle
        {
            get
            {
                return costInCobraNetDSPCyclesToTransmitBundle;
            }
        }

        /// <summary>
        /// This method is used for sorting the list of <see cref="NonTeltetiaDeviceTransmitterCost"/> instances.  It compares the <see cref="CostInCobraNetDSPCyclesToTransmitBundle"/> fields
        /// to put all instances in an order by their cost.
        /// </summary>
        /// <param name="x">First instance to compare cycle cost fields with.</param>
        /// <param name="y">Second instance to compare cycle cost fields with.</param>
        /// <returns>Result of the subtraction of the Costs of the two instances.</returns>
        public static int CompareCosts(NonTeltetiaDeviceTransmitterCost x, NonTeltetiaDeviceTransmitterCost y)
        {
            // A negative result puts x first, so sorting with this method orders from cheapest to
            // most expensive. Example: costs 800 and 200 give 600, which places y first.
            return x.CostInCobraNetDSPCyclesToTransmitBundle - y.CostInCobraNetDSPCyclesToTransmitBundle;
        }
    }
}
