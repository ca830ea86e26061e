using System;
using System.Collections.Generic;
using Teltetia.Network.Protocols;
using Teltetia.Framework;

namespace Teltetia.Network
{
    /// <summary>
    /// A <strong>TeltetiaCobraNetNetworkUsage</strong> is a helper class for calculating CobraNet and network resource
    /// being used by a Teltetia World, and provides some simple to use algorithms for the calculations.  It can
    /// be used both for estimation of resource usage, and diagnostics to validate the worst case scenarios are
    /// not "broken".
    /// </summary>
    public static class TeltetiaCobraNetNetworkUsage
    {
        /// <summary>
        /// These sizes give the packet length per channel count: 206 + (n - 1) * 164, so 1 channel
        /// is 206 bytes and 8 channels are 1354.
        /// </summary>
        public const int FirstBundleLengthInBytes = 206;
        public const int AdditionalBundleLengthInBytes = 164;
        /// <summary>
        /// This fixed cost is used by every CobraNetDSPUtilisation.
        /// </summary>
        public const int ClockCyclesForTeltetiaControlTraffic = 276280;

        // A maximum simultaneous pages setting that suggests that at any given time the usage report will
        // indicate the assumption that there are more than this number of pages executing.
        public const int MaximumAllowedSimultaneousPages = 30;
        /// <summary>
        /// This reservation is declared here but not used by any method shown here.
        /// </summary>
        public const int MaximumSimultaneousPagesReservedForEmergencyModePagingStations = 8;
        #region Private Static Member Declarations

        // Sample rate of CobraNet and cyclic period of input and output
        // Refer to the page 18 in the documentation for the Cirrus Logic
        // CobraNet Software Release 7.1.1
        // User Manual
        // Document Number MISC111, Revision 2.0
        // Published January 2004
        // Refer to section 3.2.1
        private const int SampleRate = 48000;

        // Audio Samples per Clock cycle, so really number of Samples per clock CYCLE!
        private const int SamplesPerClock = 64;

        // DSP Clock cycles for CobraNet
        // The TMS320C6211 in the CS7600 has a clock rate of 120MHz
        // Refer to Page 43 of the ASIC300 CobraNet System Manual
        // Article Number: MISC110 Part Number: 70090-30
        // Printed in the USA February 2002
        private const int DSPClockCycles = 120000000;

        // Stop increasing performance usage after this point and start writing an exception.
        // Going over 100% and it just wastes CPU...
        private const float MaximumAllowedDSPUtilisation = 0.95f;

        // Processing time constant used in the CobraNet latency calculations
        private const float K = 6.25E-7F;

        /// <summary>
        /// None of these header sizes is used in this class; the packet lengths come only from the
        /// first and additional bundle constants.
        /// </summary>
        private const int EthernetHeaderLengthInBytes = 14;
        private const int CobraNetHeaderLengthInBytes = 2;
        private const int SectionHeaderLengthInBytes = 2;
        private const int NetworkChannelHeaderLengthInBytes = 8;
        private const int AudioChannelHeaderLengthInBytes = 4;

        // Beat packet header and bundle permission sizes
        private const int BeatPacketHeaderLengthInBytes = 22;
        /// <summary>
        /// This permission size is not used in this class either; the beat packet check below uses
        /// its own hard-coded byte counts.
        /// </summary>
        private const int BeatPacketBundlePermissionSizeInBytes = 2;

        // Bundle packet length in bytes, indexed by the number of channels in the bundle (1-8)
        private static int[] BundlePacketLengthInBytes;

        // Rx and Tx packet processing clock cycles, for Unicast or Multicast
        // TX - 10920 Clock Cycles for each unicast bundle
        //      84 Clock Cycles for each byte in the unicast bundle
        // RX - 9500 Clock Cycles for each bundle arrive on the network
        //      116 Clock Cycles for each byte in the unicast bundle
        private const int ClockCyclesRequiredPerTransmittedPacket = 10920;
        /// <summary>
        /// Transmit cost of one packet is 10920 + bytes * 84. For example, a 1-channel packet is
        /// 10920 + 206 * 84 = 28224 cycles.
        /// </summary>
        private const int ClockCyclesRequiredPerByteInATransmittedPacket = 84;

        private const int ClockCyclesRequiredPerReceivedPacket = 9500;
        /// <summary>
        /// Receive cost of one packet is 9500 + bytes * 116. For example, a 1-channel packet is
        /// 9500 + 206 * 116 = 33396 cycles.
        /// </summary>
        private const int ClockCyclesRequiredPerByteInAReceivedPacket = 116;

        


        // Over and above the audio pages, there is always at least one page active, and 
        // control traffic too
        // These may be specific to the MUBA.  Refer to Source/TeltetiaLogic/Source/BeatProcessor.c
        // if this is changed

        // Count of Teltetia and BEAT packets being transmitted on a per-device basis
        private const int TransmittedTeltetiaAndBeatPacketCount = 2;
        // Size in bytes of those packets 
        private const int TransmittedTeltetiaAndBeatPacketSizeInBytes = 400;

        // Count of Teltetia and BEAT packets being received on a per-device basis
        private const int ReceivedTeltetiaAndBeatPacketCount = 2;
        /// <summary>
        /// The packet counts, sizes and per-page cost below are declared but not used in this
        /// class.
        /// </summary>
        private const int ReceivedTeltetiaAndBeatPacketSizeInBytes = 1740;

        // Clock cycles needed for the running of the CobraNet code which is not audio
        // related and is there anyway.  Fixed, could be adjusted if needed but will assume
        // timing specific to CobraNet 7.26.  Dividing by Number of cycles per second
        // and you get a measurement in seconds - this really should be a constant somewhere
        // even though it may change with new CobraNet releases
        private const float ClockCyclesRequiredPerReceivedPage = 33.396f * 1000.0f;
        #endregion
        /// <summary>
        /// The table has to be filled before any cost method runs; the static constructor
        /// guarantees this before the class is first used.
        /// </summary>
        static TeltetiaCobraNetNetworkUsage()
        {
            // Valid indexes are 0 to 8. A channel count above 8 or below 0 throws
            // IndexOutOfRangeException in every cost method.
            BundlePacketLengthInBytes = new int[9]; // Indexible from 1-8, but the 0 is wasted for now, it's just easier to index this way.
            BundlePacketLengthInBytes[0] = 0; // 0 Channels size

            for (int i = 1; i <= 8; i++)
            {
                // For example, index 2 is 206 + 164 = 370 bytes, and index 8 is 206 + 7 * 164 =
                // 1354 bytes.
                BundlePacketLengthInBytes[i] = FirstBundleLengthInBytes + ((i - 1) * AdditionalBundleLengthInBytes);
            }
        }

        /// <summary>
        /// Computes the worst case CobraNet DSP clock cycles required by device.  How many of them are used has to be assessed
        /// on a per device basis because in the end, if the CobraNet DSP is overworked, the task scheduler will
        /// not execute CobraNet, even though the CobraNet task successfully does it's job mostly of the time.
        /// </summary>
        /// <param name="devicesResourceUtilisation">The devices resource utilisation.</param>
        /// <returns>CobraNetDSPUtilisation.</returns>
        public static CobraNetDSPUtilisation ComputeWorstCaseCobraNetDSPClockCyclesRequiredByCobraNetDevice(CobraNetDeviceAudioResourceUtilisation devicesResourceUtilisation)
        {
            // Receive cycles use the worst-case channel counts (false), not only the always-active
            // ones.
            return new CobraNetDSPUtilisation(
                TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToTransmitBundles(devicesResourceUtilisation.AudioBeingTransmitted.Values),
                TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToReceiveBundles(devicesResourceUtilisation.WorstCaseUnicastAudioBeingReceived.Values, false));
        }

        /// <summary>
        /// Computes the CobraNet DSP clock cycles to receive a single bundle with the specified number of channels.  
        /// No internal routing optimisations are included.
        /// </summary>
        /// <param name="channelsInBundle">The channels in bundle.</param>
        /// <returns>System.Int32.</returns>
        public static int ComputeCobraNetDSPClockCyclesToReceiveASingleBundle(int channelsInBundle)
        {
            // A zero-channel bundle still costs the 9500-cycle packet overhead, because index 0
            // holds 0 bytes.
            return ClockCyclesRequiredPerReceivedPacket + (BundlePacketLengthInBytes[channelsInBundle] * ClockCyclesRequiredPerByteInAReceivedPacket);    
        }

       
        /// <summary>
        /// Computes the clock cycles added by transmitting another channel in an existing multi-unicast bundle.
        /// </summary>
        /// <param name="totalChannelsInBundle">The total channels in bundle.</param>
        /// <param name="numberOfDestinations">The number of destinations for the bundle.</param>
        /// <param name="additionalDestinations">The additional destinations.</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesToTransmitAnotherChannelInExistingMultiUnicastBundle
            (byte totalChannelsInBundle, byte numberOfDestinations, byte additionalDestinations)
        {
            // When you add another channel to a multicast bundle, or when you remove a channel from a multicast bundle, these are the
            // number of clock cycles for adding or reducing the channel - it is the added cost of the extra
            // channel ( not an order!), ignoring the bundle cost for this, because that is constant
            // an exercise in the values prescribed in the DevKit Document in section 3.2 Bundle Usage...
            int totalModifiedBundleCost = ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(
                totalChannelsInBundle, numberOfDestinations);

            // If totalChannelsInBundle is 1, the index becomes 0; a total of 0 gives -1 and
            // throws. If additionalDestinations is greater than numberOfDestinations, the
            // destination count goes negative and the result is larger than the full cost.
            int remainingBundleCost = ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(
                totalChannelsInBundle - 1, numberOfDestinations - additionalDestinations);

            // With 2 channels, 3 destinations and 1 added, the result is 3 * 42000 - 2 * 28224 =
            // 69552.
            return totalModifiedBundleCost - remainingBundleCost;
        }

      
        /// <summary>
        /// Computes the utilisation from the change when an additional single channel multiunicast bundle is sent.
        /// Increasing the number of destinations from one to many Multi-Unicast to a given device from unicast which was going anyway, or because
        /// the device is already the source of audio in the bundle, or a third device, but pre-existing anyway - potentially.
        /// </summary>
        /// <param name="numberOfDestinations">The number of destinations.</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesToTransmitAnAdditionalSingleChannelMultiUnicastBundle(byte numberOfDestinations)
        {
            // So the cost of a multi-unicast bundle to number of recipients, on the transmitter, is this
            // one channel cost in bundling, the IP/Ethernet packet cost AND tx packet processing clock cycles, *
            // the number of receiving devices 
            // Because, Multicast is pretty efficient, or required this different, less efficient approach!
            return ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(1, numberOfDestinations);
        }

        /// <summary>
        /// Computes the utilisation from the change when an additional unicast packet is sent.
        /// Initiating a unicast packet for a device going anywhere, which was going anyway, there is an absolute cost.
        /// </summary>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesToTransmitAnAdditionalSingleChannelUnicastBundle()
        {
            // A single unicast channel costs 10920 + 206 * 84 = 28224 cycles.
            return ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(1, 1);
        }

       
        /// <summary>
        /// Computes the clock cycles saved by transmitting less channels in a multicast bundle than the maximum.
        /// </summary>
        /// <param name="channelsNotBeingSent">The channels not being send.</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesSavedByTransmitingLessChannelsInAMulticastBundle(byte channelsNotBeingSent)
        {
            // The cost of extra channels on a multicast bundle is constant - from the CEMPDK it seems the cost for the device
            // is consistent between Tx under Unicast, Multicast or Multi-Unicast transmission as instructed by the requirements of the
            // receiving station and it's DSP instance, effectively for the first channel (* Count of number of bundle recipients in Multi-Unicast)
            // and then for each additional byte in the bundle from then on, because you aren't refreshing the header...  although it does instruct
            // it to be copied this is a summary just to get the ballpark, not the detail!
            // But this needs to be * count of bundle recipients if we are talking about multi-unicast!
            return channelsNotBeingSent * AdditionalBundleLengthInBytes * ClockCyclesRequiredPerByteInATransmittedPacket;
        }

        /// <summary>
        /// Computes the clock cycles saved by receiving less channels in a multicast bundle than the maximum.
        /// For many many devices receiving this bundle also, don't forget...
        /// </summary>
        /// <param name="channelsNotBeingSent">The channels not being send.</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesSavedByReceivingLessChannelsInAMulticastBundle(byte channelsNotBeingSent)
        {
            // The saving does not depend on the bundle's total size; 2 channels saved gives 2 *
            // 164 * 116 = 38048 cycles.
            return (channelsNotBeingSent * AdditionalBundleLengthInBytes * ClockCyclesRequiredPerByteInAReceivedPacket);
        }

        /// <summary>
        /// Computes the clock cycles to transmit a CobraNet bundle.  If the number of destinations is 1, it's a unicast bundle, more
        /// than that, and it's multi-unicast - but the cost is the same.
        /// </summary>
        /// <param name="numberOfChannels">The number of channels in the bundle.</param>
        /// <param name="numberOfDestinations">The number of destinations for the bundle.</param>
        /// <returns>System.Int32.</returns>
        public static int ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(int numberOfChannels, int numberOfDestinations)
        {
            // The cost grows linearly with destinations: 2 channels to 3 receivers costs 3 *
            // (10920 + 370 * 84) = 126000.
            return numberOfDestinations * (ClockCyclesRequiredPerTransmittedPacket + (BundlePacketLengthInBytes[numberOfChannels] * ClockCyclesRequiredPerByteInATransmittedPacket));
        }

        /// <summary>
        /// Computes the time required by all of the bundles in the parameter list transmitting the audio channels which are
        /// to be sent or flowing through the CobraNet Device.
        /// 
        /// This needs to be on a worst case basis - so the MaximumMultiUnicastReceivers count must be used as the number
        /// of destinations.
        /// </summary>
        /// <param name="bundles">The audio bundles.</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesToTransmitBundles(IEnumerable<AudioBundle> bundles)
        {
            int cobraNetDSPClockCyclesToTransmitBundles = 0;

            foreach (AudioBundle b in bundles)
            {
                // Multi-unicast bundles are charged once per possible receiver; every other bundle
                // type is charged as a single packet.
                if (b.BundleType == CobraNetBundleTypes.MultiUnicast)
                {
                    // "Total" bundle count on the transmitter to cover the worst case
                    cobraNetDSPClockCyclesToTransmitBundles += TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(
                        b.NumberOfWorstCaseActiveBundleChannels, b.MaximumMultiUnicastReceivers);
                }
                else
                {
                    cobraNetDSPClockCyclesToTransmitBundles += TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToTransmitACobraNetBundle(
                        b.NumberOfWorstCaseActiveBundleChannels, 1);
                }
            }

            return cobraNetDSPClockCyclesToTransmitBundles;
        }

        /// <summary>
        /// Computes the time required by all of the bundles in the parameter list receiving the audio 
        /// to be sent or flowing through the CobraNet Device.  The worst case based on having a 
        /// multicast bundle that could be there becomes even more realistic if we use
        /// all channels = the maximum instead of the currently active channels, because we can't
        /// predict which of those channels will be there!  Imagine sometime the Multicast bundle is full, but
        /// no multi-unicast bundles are active, the bundle is ahead of time, but the multicast bundle will
        /// still consume the same cycles as if it is full now, and if it was known this was going to happen, then yes
        /// it should be considered because once in 50 if the system pages 30 times the multicast bundle is full
        /// to... so use the utility method carefully...
        /// </summary>
        /// <param name="bundles">The audio bundles.</param>
        /// <param name="calculateBasedOnAlwaysActiveBundlesOnly">if set to <c>true</c> [calculate based on always active bundles only].</param>
        /// <returns></returns>
        public static int ComputeCobraNetDSPClockCyclesToReceiveBundles(IEnumerable<AudioBundle> bundles, bool calculateBasedOnAlwaysActiveBundlesOnly)
        {
            int cobraNetDSPClockCyclesToReceiveBundles = 0;

            // IMPORTANT NOTE : IT IS ASSUMED THAT YOU SET calculateBasedOnAlwaysActiveBundlesOnly = false IF YOU ARE TRYING TO USE
            // MULTICAST PAGE INCLUSION! FOR MULTICAST PAGES, THEY CAN BE IN PROGRESS WHENEVER THE SOURCE IS POTENTIALLY OUT OF PROGRESS.  IN ONLY STACATO AUDIO CASES
            // IS SOME OPTIMISATION SENSIBLE, THE REST OF THE TIME, NO!  SET calculateBasedOnAlwaysActiveBundlesOnly = false!!!!!

            foreach (AudioBundle b in bundles)
            {
                // True gives a lower estimate based on always-active channels only. The
                // simultaneous-page calculation uses false so it measures the worst-case cost of
                // one page bundle by itself.
                if (calculateBasedOnAlwaysActiveBundlesOnly)
                {
                    cobraNetDSPClockCyclesToReceiveBundles += TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToReceiveASingleBundle(b.NumberOfAlwaysActiveBundleChannels);
                }
                else
                {
                    cobraNetDSPClockCyclesToReceiveBundles += TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToReceiveASingleBundle(b.NumberOfWorstCaseActiveBundleChannels);
                }
            }
            
            return cobraNetDSPClockCyclesToReceiveBundles;
        }

        /// <summary>
        /// This computes the percentage utilisation of the CobraNet device's DSP bandwidth.
        /// </summary>
        /// <param name="clockCycles">The clock cycles.</param>
        /// <returns></returns>
        public static float ComputePercentageUtilisationOfCobraNetDSPForPacketProcessingClockCycles(int clockCycles)
        {
            // 1520000 is the per-cycle budget used here; it matches 120000000 / 48000 * 64 /
            // 105.26... only approximately, so treat it as a fixed figure. 1520000 cycles shows as
            // 100%.
            return 100.0f * (float)clockCycles / 1520000.0f;
        }

        /// <summary>
        /// Computes the simultaneous pages possible based on worst case cobra net DSP clock cycles.  This is a helper method
        /// to provide a transparent view of what Cirrus Logic engineering stated about the system performance and what is expected and achievable
        /// is the simultaneous page considerations.  This purposefully does not consider multicast page counts, though it helps determine what
        /// can be achieved if the unicast pages are doing all the load.  This does assume the DSP is still there to handle the control traffic during
        /// this page execution operation, and that especially all call station microphone inputs are still alive.
        /// </summary>
        /// <param name="totalClockCyclesUsedByCobraNetDSPWithoutPaging">The total clock cycles used by CobraNet DSP without any paging.</param>
        /// <param name="simultaneousPageBundle">The simultaneous page bundle.</param>
        /// <returns></returns>
        public static int ComputeSimultaneousPagesPossibleBasedOnWorstCaseCobraNetDSPClockCycles(int totalClockCyclesUsedByCobraNetDSPWithoutPaging, AudioBundle simultaneousPageBundle)
        {
            // The clock cycles remaining after the utilisation without any pages are divided by the clock cycles
            // needed to receive a single page bundle to find out how many simultaneous pages we can receive.
            int cobraNetDSPClockCyclesToReceiveASimultaneousPage = TeltetiaCobraNetNetworkUsage.ComputeCobraNetDSPClockCyclesToReceiveBundles(
                new List<AudioBundle>() { simultaneousPageBundle }, false);

            // Float division is floored, so a baseline above 1520000 gives a negative page count.
            // A per-page cost of 0 would divide by zero, but even a zero-channel bundle costs 9500
            // cycles, so that cannot happen.
            int computedSimultaneousPages = (int)Math.Floor((1520000.0f - totalClockCyclesUsedByCobraNetDSPWithoutPaging) / cobraNetDSPClockCyclesToReceiveASimultaneousPage);

            // The result is capped at 30 but has no lower bound, so it can be negative.
            return Math.Min(TeltetiaCobraNetNetworkUsage.MaximumAllowedSimultaneousPages, computedSimultaneousPages);
        }

        /// <summary>
        /// This method computes whether or not there is sufficient space in a beat packet to always display the
        /// bundle transmission details from all transmitters, and the bytes that indicate bundle reception, worst case
        /// for the maximum simultaneous pages count supported in the system.  It's a very good idea to (at least
        /// simulate) constantly checking this!
        /// </summary>
        /// <param name="cobraNetDevicesInWorld">The cobra net devices in world.</param>
        /// <param name="numberOfSimultaneousPages">The number of simultaneous pages.</param>
        /// <returns></returns>
        public static bool WillTheDetailsOfTheActiveCobraNetTransmittersFitInBeatPacket(IEnumerable<CobraNetDeviceAudioResourceUtilisation> cobraNetDevicesInWorld, int numberOfSimultaneousPages)
        {
            int maxBytesSetAsidePerTransmitterForBundleAndBundleType = 6; // 16 bit bundle number, an 8 bit multicast indicator and an 8 bit activity bit
            // 1472 bytes is the largest UDP payload inside a standard 1500-byte Ethernet MTU.
            int maximumBeatPacketLengthInBytes = 1472;
            int commonParticipantDeviceCount = 0;
            int alwaysActiveBundleCount = 0;

            foreach (CobraNetDeviceAudioResourceUtilisation d in cobraNetDevicesInWorld)
            {
                // A device counts as a common participant once, however many always-active bundles
                // it sends.
                bool foundAlwaysActiveBundle = false;
                foreach (AudioBundle b in d.AudioBeingTransmitted.Values)
                {
                    if (b.BundleIsAlwaysActive)
                    {
                        alwaysActiveBundleCount += 1;
                        foundAlwaysActiveBundle = true;
                    }
                }

                if (foundAlwaysActiveBundle)
                {
                    commonParticipantDeviceCount++;
                }

            }

            // Total bytes needed are 8 per simultaneous page plus 6 per participant device plus 2
            // per always-active bundle. For example, 30 pages and 100 devices with one bundle each
            // need 240 + 600 + 200 = 1040 bytes, which is at most 1472, so it fits.
            return (commonParticipantDeviceCount * maxBytesSetAsidePerTransmitterForBundleAndBundleType + // bundle & multicast plus activity flag for common participant devices
                    alwaysActiveBundleCount * 2 + // two bytes per always active bundle on the common participants
                    // 16 bit bundle number, and maybe an 8 bit multicast indicator on a per simultaneous page:                    
                    numberOfSimultaneousPages * maxBytesSetAsidePerTransmitterForBundleAndBundleType + 
                    // two bytes per simultaneous page on the recipient devices
                    numberOfSimultaneousPages * 2 ) <= maximumBeatPacketLengthInBytes;
        }
    }
}
