/*
 * Immutable payload of PLD results for one channel: paired impedance and frequency lists, plus
 * convergence progress, autocharacterisation sequence number, test state and stimulus source.
 * Every value is set once in the constructor and exposed through getters. The two list getters
 * replace a null list with a stored empty one on first read.
 */
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public class PLDMeteringData : BaseMeteringData
    {
        private byte channelNumber;
        private List<float> impedances;
        private List<float> frequencies;
        private int dataConvergeProgress;
        private uint autocharacterisationSequenceNumber;
        private bool testInProgress;
        private ImpedanceMonitoringStimulusSource stimulusSource;

        /// <summary>
        /// Stores every argument as given, without checking whether the impedance and frequency
        /// lists have the same length.
        /// </summary>
        public PLDMeteringData(MeteringDataTypes dataType, byte channelNumber, int dataConvergeProgress, 
                                                uint autocharacterisationSequenceNumber, List<float> impedances, List<float> frequencies,
                                                bool testInProgress,ImpedanceMonitoringStimulusSource stimulusSource)
        {
            this.dataType = dataType;

            this.impedances = impedances;
            this.frequencies = frequencies;
            this.channelNumber = channelNumber;
            this.dataConvergeProgress = dataConvergeProgress;
            this.autocharacterisationSequenceNumber = autocharacterisationSequenceNumber;
            this.testInProgress = testInProgress;
            this.stimulusSource = stimulusSource;
        }

        /// <summary>
        /// Creates and keeps an empty list when none was supplied, so later reads return the same
        /// instance.
        /// </summary>
        public List<float> Impedance
        {
            get
            {
                if (impedances == null)
                {
                    impedances = new List<float>();
                }

                return impedances;
            }
        }

        /// <summary>
        /// Uses the same lazy empty-list rule as Impedance, so a payload built with no frequencies
        /// still gives callers a list they can count.
        /// </summary>
        public List<float> Frequencies
        {
            get
            {
                if (frequencies == null)
                {
                    frequencies = new List<float>();
                }

                return frequencies;
            }
        }

        public byte ChannelNumber
        {
            get
            {
                return channelNumber;
            }
        }

        public int DataConvergeProgress
        {
            get
            {
                return dataConvergeProgress;
            }
        }

        public uint AutocharacterisationSequenceNumber
        {
            get
            {
                return autocharacterisationSequenceNumber;
            }
        }

        public bool TestInProgress
        {
            get
            {
                return testInProgress;
            }
        }

        public ImpedanceMonitoringStimulusSource StimulsSource
        {
            get
            {
                return stimulusSource;
            }
        }

    }
}
