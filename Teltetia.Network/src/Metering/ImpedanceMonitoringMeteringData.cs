/*
 * Impedance-monitoring payloads for one channel, with band data, alarm flags, convergence
 * progress, test state and stimulus source. A shared base class holds the fields and getters, and
 * two constructor-only subclasses fill them from two packet layouts: the first takes an impedance
 * list, the second always starts with an empty one. The Impedance, BandData, LowAlarms and
 * HighAlarms getters create an empty list when the field is null, so readers never get null from
 * them. A separate partial-data class carries only a slice of impedances with a start index and is
 * not part of that hierarchy.
 */
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    /// <summary>
    /// Base for both full impedance payload layouts. It has no constructor of its own, so each
    /// subclass must set every field it needs or the field keeps its default of zero, false or
    /// null.
    /// </summary>
    public class ImpedanceMonitoringBaseMeteringData : BaseMeteringData
    {
        protected byte channelNumber;
        protected List<float> impedances;
        protected List<List<float>> bandData;
        protected int dataConvergeProgress;
        protected List<bool> lowAlarms;
        protected List<bool> highAlarms;
        protected uint autocharacterisationSequenceNumber;
        protected bool testInProgress;
        protected ImpedanceMonitoringStimulusSource stimulusSource;
        protected uint testCount;
        protected bool noPLDTest = false;
        protected byte bandDataCount = 0;

        public bool NoPLDTest
        {
            get
            {
                return noPLDTest;
            }
        }

        public byte BandDataCount
        {
            get
            {
                return bandDataCount;
            }
        }

        /// <summary>
        /// The base class always reports 0. Neither subclass shown overrides it, so both full
        /// payloads count their impedances from the first position, unlike the partial class, which
        /// stores an explicit start index.
        /// </summary>
        public virtual ushort ImpedanceStartIndex
        {
            get
            {
                return 0;
            }
        }

        /// <summary>
        /// Creates and keeps an empty list on first read when none was supplied. Every later call
        /// returns that same list, so a caller that adds to it changes this object.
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

        public List<List<float>> BandData
        {
            get
            {
                if (bandData == null)
                {
                    bandData = new List<List<float>>();
                }

                return bandData;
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

        public List<bool> LowAlarms
        {
            get
            {
                if (lowAlarms == null)
                {
                    lowAlarms = new List<bool>();
                }
                return lowAlarms;
            }
        }

        public List<bool> HighAlarms
        {
            get
            {
                if (highAlarms == null)
                {
                    highAlarms = new List<bool>();
                }

                return highAlarms;
            }
        }        

        /// <summary>
        /// The only property here with a setter, so receivers can change the test state after the
        /// payload has been built.
        /// </summary>
        public bool TestInProgress
        {
            get
            {
                return testInProgress;
            }
            set
            {
                testInProgress=value;
            }
        }

        public ImpedanceMonitoringStimulusSource StimulsSource
        {
            get
            {
                return stimulusSource;
            }
        }

        public uint TestCount
        {
            get
            {
                return testCount;
            }
        }
    }

    /// <summary>
    /// Payload for the first layout, in which the sender supplies an impedance list as well as band
    /// data. Every argument is stored as given, including null lists, which the getters replace
    /// with empty ones when first read.
    /// </summary>
    public class ImpedanceMonitoringMeteringData : ImpedanceMonitoringBaseMeteringData
    {
        public ImpedanceMonitoringMeteringData(MeteringDataTypes dataType, byte channelNumber, int dataConvergeProgress, 
                                                uint autocharacterisationSequenceNumber, List<float> impedances, List<List<float>> bandData, 
                                                List<bool> lowAlarms, List<bool> highAlarms, bool testInProgress, byte bandDataCount,ImpedanceMonitoringStimulusSource stimulusSource,
                                                uint testCount, bool noPLDTest) : base()
        {
            this.dataType = dataType;

            this.impedances = impedances;
            this.channelNumber = channelNumber;
            this.bandData = bandData;
            this.dataConvergeProgress = dataConvergeProgress;
            this.lowAlarms = lowAlarms;
            this.highAlarms = highAlarms;
            this.autocharacterisationSequenceNumber = autocharacterisationSequenceNumber;
            this.testInProgress = testInProgress;
            this.bandDataCount = bandDataCount;
            this.stimulusSource = stimulusSource;
            this.testCount = testCount;
            this.noPLDTest = noPLDTest;
        }
        
    }

    /// <summary>
    /// Payload for the V2 layout, which has no impedance list. Impedance values for this layout
    /// come through ImpedanceMonitoringPartialMeteringDataV2.
    /// </summary>
    public class ImpedanceMonitoringMeteringDataV2 : ImpedanceMonitoringBaseMeteringData
    {
        public ImpedanceMonitoringMeteringDataV2(MeteringDataTypes dataType, byte channelNumber, int dataConvergeProgress,
                                                uint autocharacterisationSequenceNumber, List<List<float>> bandData,
                                                List<bool> lowAlarms, List<bool> highAlarms, bool testInProgress,
                                                ushort bandDataCount, ImpedanceMonitoringStimulusSource stimulusSource,
                                                uint testCount, bool noPLDTest)
            : base()
        {
            this.dataType = dataType;
            // V2 carries no impedances, so the field is set to an empty list rather than left
            // null.
            impedances = new List<float>();
            this.channelNumber = channelNumber;
            this.bandData = bandData;
            this.dataConvergeProgress = dataConvergeProgress;
            this.lowAlarms = lowAlarms;
            this.highAlarms = highAlarms;
            this.autocharacterisationSequenceNumber = autocharacterisationSequenceNumber;
            this.testInProgress = testInProgress;
            // The count arrives as a ushort but is stored in a byte field, so only its low eight
            // bits are kept: for example, 300 becomes 44.
            this.bandDataCount = (byte)bandDataCount;
            this.stimulusSource = stimulusSource;
            this.testCount = testCount;
            this.noPLDTest = noPLDTest;
        }
    }

    /// <summary>
    /// A slice of impedance readings for one channel, placed by ImpedanceStartIndex. It derives
    /// from BaseMeteringData directly, so it shares no fields or getters with the full payload
    /// classes.
    /// </summary>
    public class ImpedanceMonitoringPartialMeteringDataV2 : BaseMeteringData
    {
        private ushort impedanceStartIndex;
        private List<float> impedances;
        private byte channelNumber;
        private bool testInProgress;

        public ImpedanceMonitoringPartialMeteringDataV2(MeteringDataTypes dataType, byte channelNumber, bool testInProgress, ushort impedanceStartIndex, List<float> impedances)
            : base()
        {
            this.dataType = dataType;

            this.impedanceStartIndex = impedanceStartIndex;
            this.impedances = impedances;
            this.channelNumber = channelNumber;
            this.testInProgress = testInProgress;
        }

        public ushort ImpedanceStartIndex
        {
            get
            {
                return impedanceStartIndex;
            }
        }

        /// <summary>
        /// Unlike the full payload getters, this returns the stored reference as it is, so it is
        /// null when the constructor was given null.
        /// </summary>
        public List<float> Impedances
        {
            get
            {
                return impedances;
            }
        }

        public byte ChannelNumber
        {
            get
            {
                return channelNumber;
            }
        }

        public bool TestInProgress
        {
            get
            {
                return testInProgress;
            }
        }
    }
}
