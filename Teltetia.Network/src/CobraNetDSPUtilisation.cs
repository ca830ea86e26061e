using Teltetia.Network.Protocols;

namespace Teltetia.Network
{
    /// <summary>
    /// A <strong>CobraNetDSPUtilisation</strong> helper class for reporting CobraNet network utilisation.  It
    /// helps report upon the breakdown of how much of the total available clock cycles is being consumed by
    /// each activity on the device
    /// </summary>
    public class CobraNetDSPUtilisation
    {
        private int clockCyclesForAudioTransmission;
        private int clockCyclesForUnicastAudioReception;
        private int clockCyclesForVociaandCobraNetControlTraffic;
       
        /// <summary>
        /// Creates a new CobraNetDSPUtilisationreport object for a device, given the number of clockCyclesForAudioTransmission required
        /// and for the number of clock cycles required for unicast audio reception.  Internally the value of Teltetia and CobraNet 
        /// control traffic fixed clock cycles is added.  The device also considers the number of cycles required for multicast audio reception
        /// globally across the world, but does not report this nor consider this as 'specific' to a device - it is a fixed value associated
        /// with each device.
        /// </summary>
        /// <param name="clockCyclesForAudioTransmission">The total number of clock cycles required to send the audio on a device</param>
        /// <param name="clockCyclesForUnicastAudioReception">The total number of clock cycles consumed receiving Unicast audio</param>
        public CobraNetDSPUtilisation(int clockCyclesForAudioTransmission, 
            int clockCyclesForUnicastAudioReception)
        {
            this.clockCyclesForAudioTransmission = clockCyclesForAudioTransmission;
            this.clockCyclesForUnicastAudioReception = clockCyclesForUnicastAudioReception;
            // The control traffic cost is the same constant for every device, 276280 cycles, and
            // cannot be passed in.
            this.clockCyclesForVociaandCobraNetControlTraffic = TeltetiaCobraNetNetworkUsage.ClockCyclesForTeltetiaControlTraffic;
        }

        #region Public Read Only Properties


        public int ClockCyclesForAudioTransmission
        {
            get { return this.clockCyclesForAudioTransmission; }
        }

        public int ClockCyclesForUnicastAudioReception
        {
            get { return this.clockCyclesForUnicastAudioReception; }
        }

        public int ClockCyclesForTeltetiaAndCobraNetControlTraffic
        {
            get { return this.clockCyclesForVociaandCobraNetControlTraffic; }
        }

        /// <summary>
        /// Multicast reception is left out. Transmit 100000 plus receive 50000 plus control 276280
        /// gives 426280.
        /// </summary>
        public int TotalClockCyclesRequiredExcludingMulticastTrafficReception
        {
            get {
                // The int sum can overflow if the inputs are very large, since nothing here checks
                // them.
                return (this.ClockCyclesForAudioTransmission +
                    this.ClockCyclesForUnicastAudioReception +
                    this.ClockCyclesForTeltetiaAndCobraNetControlTraffic);
            }
        }

        
        #endregion

        #region Public Instance Methods

        public override string ToString()
        {
            // The percentage is against the 1520000-cycle budget; 426280 cycles shows as "Usage:
            // 28.04%".
            return "Usage: " + TeltetiaCobraNetNetworkUsage.ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(this.TotalClockCyclesRequiredExcludingMulticastTrafficReception).ToString("f") + "%";
        }
        #endregion
    }
}
