/*
 * Decodes an impedance metering section with a fixed layout and writes it back in the same order.
 * After the two-byte header come the data type, channel, shift factor, sequence number and a
 * progress byte. Then come 150 encoded impedance samples and a band-count byte, followed by ten
 * shift factors and ten encoded values per band, a low and a high alarm byte per band, and four
 * status fields. The number of bands comes from the VA8600 device type, not from the packet.
 * ConvertUInt16ToFloat decodes samples and band values, and ConvertSectionToBytes re-encodes them
 * with ConvertFloatToUInt16.
 */
using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Metering;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// This class handles the Metering Protocol Impedance section for LiveWire Audio Devices (Speaker Amps, etc)
    /// 
    /// </summary>
    public class ImpedanceMonitoringMeteringSection : BaseSection
    {
        #region Private Members
        private MeteringDataTypes _dataType;
        private byte _channelNumber;
        private byte _bandDataCount;
        private byte _dataConvergeProgress;
        private bool _testInProgress;
        private ImpedanceMonitoringStimulusSource _stimulusSource;
        /// <summary>
        /// One shift factor for all 150 impedance samples; band values use their own factors from
        /// _bandShiftFactors.
        /// </summary>
        private ushort _shiftFactor;
        private uint _sequence;
        private uint _testCount;
        private bool _noPLDTest;
        /// <summary>
        /// After parsing it holds 150 entries, each already converted to a float by
        /// ConvertUInt16ToFloat.
        /// </summary>
        private List<float> _impedanceData;
        private List<List<float>> _bandData;
        /// <summary>
        /// One factor per band value, ten per band, in the order the values appear.
        /// </summary>
        private List<ushort> _bandShiftFactors;
        private List<bool> _lowAlarms;
        private List<bool> _highAlarms;
        #endregion

        #region Constructors
        /// <summary>
        /// Impedance Section containing impedance, bands, and alarms
        /// </summary>
        public ImpedanceMonitoringMeteringSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Start after the tag and length bytes. With B bands the body read here is 317 + 42 ×
            // B bytes; for example, 4 bands give 485 bytes.
            int offset = offsetToSection + 2;
            _dataConvergeProgress = 0;

            _dataType = (MeteringDataTypes)bytes.ExtractByte(offset);
            offset += 1;

            _channelNumber = bytes.ExtractByte(offset);
            offset += 1;

            _shiftFactor = bytes.ExtractUInt16(offset);
            offset += 2;

            _sequence = bytes.ExtractUInt32(offset);
            offset += 4;

            _dataConvergeProgress = bytes.ExtractByte(offset);
            offset += 1; 

            _impedanceData = new List<float>();

            // The sample count is fixed at 150 (two bytes each, 300 bytes in all), whatever the
            // packet holds.
            for (int i = 0; i < 150; i++)
            {
                int readOutRaw = (int)bytes.ExtractUInt16(offset);

                // Only the low 15 bits set the value; for example, 0xC000 is read as 0x4000.
                if ((readOutRaw & 0x8000) > 0)
                    readOutRaw &= ~0x8000;

                _impedanceData.Add(ConvertUInt16ToFloat((ushort)readOutRaw, _shiftFactor));
                offset += 2;
            }

            // Kept for BandDataCount and for writing back, but the loops below take their size
            // from the device band count, not from this byte.
            _bandDataCount = bytes.ExtractByte(offset);
            offset += 1;

            List<UInt16> bandShiftFactors = new List<UInt16>();
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8600); i++)
            {
                for (int j = 0; j < 10; j++)
                {
                    // Read as a signed value and cast to ushort, so a factor of -1 becomes 65535.
                    // ConvertUInt16ToFloat treats that as out of range and yields 0 for the value.
                    bandShiftFactors.Add((ushort)bytes.ExtractInt16(offset));
                    offset += 2;
                }
            }

            _bandShiftFactors = bandShiftFactors;
            _bandData = new List<List<float>>();
            // The index runs on across bands, so value j of band i uses factor i × 10 + j.
            int shiftFactorIndex = 0;
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8600); i++)
            {
                var newBand = new List<float>();
                for (int j = 0; j < 10; j++)
                {
                    bytes.ExtractInt16(offset);
                    // Get the data, don't know if it's negative or positive shift, converta depending  
                    newBand.Add(ConvertUInt16ToFloat(bytes.ExtractUInt16(offset), bandShiftFactors[shiftFactorIndex]));
                    shiftFactorIndex++;
                    offset += 2;
                }

                _bandData.Add(newBand);
            }

            _lowAlarms = new List<bool>();
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8600); i++)
            {
                // Any nonzero byte counts as an alarm.
                _lowAlarms.Add(bytes.ExtractByte(offset) > 0);
                offset += 1;
            }

            _highAlarms = new List<bool>();
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8600); i++)
            {
                _highAlarms.Add(bytes.ExtractByte(offset) > 0);
                offset += 1; 
            }

            _testInProgress = bytes.ExtractBool(offset);
            offset += 1;

            _stimulusSource = (ImpedanceMonitoringStimulusSource)bytes.ExtractByte(offset);
            offset += 1;

            _testCount = bytes.ExtractUInt32(offset);
            offset += 4;

            _noPLDTest = bytes.ExtractBool(offset);
            offset += 1;
        }

        /// <summary>
        /// Treats x as a fixed-point code and returns 2^(15 + shift) / x, capped at 50000. Example:
        /// shift 0 and x = 16384 give 32768 / 16384 = 2.0; shift 1 and x = 1 give 65536, capped to
        /// 50000. A zero code, or a shift outside 0 to 15, gives 0.
        /// </summary>
        private float ConvertUInt16ToFloat(UInt16 x, int shiftfactor)
        {
            float retFloat = 0;

            if (shiftfactor < 0 || shiftfactor >= 16) return 0;

            double inter = x * Math.Pow(2.0, -15.0 - shiftfactor);
            if (inter > 0)
            {
                retFloat = (float)(1 / inter);

                if (retFloat > 50000)
                    retFloat = 50000;
            }
            else
            {
                retFloat = 0.0f;
            }
            
            if (retFloat < 0) return 0;

            return retFloat;
        }

        /// <summary>
        /// Uses the same formula, 2^(15 + shift) / x, so it inverts ConvertUInt16ToFloat inside its
        /// range. Example: 2.0 with shift 0 gives 32768 / 2.0 = 16384, which decodes back to 2.0.
        /// The quotient is truncated to a whole number and capped at 50000. Zero or negative input,
        /// or a shift outside 0 to 15, gives 0.
        /// </summary>
        private UInt16 ConvertFloatToUInt16(float x, int shiftfactor)
        {
            UInt16 retInt = 0;

            if (shiftfactor < 0 || shiftfactor >= 16) return 0;

            double inter = x * Math.Pow(2.0, -15.0 - shiftfactor);

            if (inter > 0)
            {
                retInt = (ushort)(1/inter);
 
                if (retInt > 50000) 
                    retInt = 50000;
            }
            else 
            {
                retInt = 0;
            }

            if (retInt < 0) return 0; 

            return retInt;
        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The type of impedance data that is being sent
        /// </summary>
        public MeteringDataTypes DataType
        {
            get
            {
                return _dataType;
            }
        }

        /// <summary>
        /// The channel number of impedance data that is being sent
        /// </summary>
        public byte ChannelNumber
        {
            get 
            {
                return _channelNumber;
            }
        }

        /// <summary>
        /// List of individual impedance data
        /// </summary>
        public List<float> ImpedanceData
        {
            get
            {
                return _impedanceData;
            }
        }

        /// <summary>
        /// List of impedance band data
        /// </summary>
        public List<List<float>> BandData
        {
            get
            {
                return _bandData;
            }
        }

        /// <summary>
        /// The number of impedance converged bands are being sent. (This is a proposal from the interface FCG. Ignore for now)
        /// </summary>
        public byte BandDataCount
        {
            get
            {
                return _bandDataCount;
            }
        }

        /// <summary>
        /// The number number of impedance data converged toward the whole test types of impedance data 
        /// </summary>
        public int DataConvergeProgress
        {
            get
            { 
                return _dataConvergeProgress;
            }
        }

        /// <summary>
        /// The autocharacterisation sequence number
        /// </summary>
        public uint AutocharacterisationSequence
        {
            get
            {
                return _sequence;
            }
        }
        /// <summary>
        /// List of the flags that the impedance bands are too low
        /// </summary>
        public List<bool> LowAlarms
        {
            get
            {
                return _lowAlarms;
            }
        }

        /// <summary>
        /// List of the flags that the impedance bands are too high
        /// </summary>
        public List<bool> HighAlarms
        {
            get
            {
                return _highAlarms;
            }
        }

        /// <summary>
        /// Flag indicating if impedance test is still in progress
        /// </summary>
        public bool TestInProgress
        {
            get
            {
                return _testInProgress;
            }
        }

        /// <summary>
        /// The impedance stimulus source that is being sent
        /// </summary>
        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            get
            {
                return _stimulusSource;
            }
        }

        /// <summary>
        /// Number of impedance messages (used to determine lost message totals)
        /// </summary>
        public uint TestCount
        {
            get
            {
                return _testCount;
            }
        }

        /// <summary>
        /// Flag indicating if the DSP is ready to send out a PLD test or not
        /// </summary>
        public bool NoPLDTest
        {
            get
            {
                return _noPLDTest;
            }
        }

        #endregion

        #region Protected Methods
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // Writes the tag and the section length kept from parsing, so the body written below
            // must fit in that length.
            base.ConvertSectionToBytes(bytes, offsetToSection);
            int offset = offsetToSection + 2;

            BigEndian.InsertBytes((byte)_dataType, bytes, offset);
            offset += 1;
          
            BigEndian.InsertBytes(_channelNumber, bytes, offset);
            offset += 1; 

            BigEndian.InsertBytes(_shiftFactor, bytes, offset);
            offset += 2;

            BigEndian.InsertBytes(_sequence, bytes, offset);
            offset += 4;

            BigEndian.InsertBytes(_dataConvergeProgress, bytes, offset);
            offset += 1;

            // Every sample is encoded with the section shift factor; each band value uses its own band shift factor.
            for (int i = 0; i < _impedanceData.Count; i++)
            {
                BigEndian.InsertBytes(ConvertFloatToUInt16(_impedanceData[i], _shiftFactor), bytes, offset);
                offset += 2;
            }
            
            // From here each list is written from its own count. The output matches what the
            // constructor reads only while there are 150 samples and the device's band count of
            // bands, factors and alarms.
            BigEndian.InsertBytes(_bandDataCount, bytes, offset);
            offset += 1;

            for (int i = 0; i < _bandShiftFactors.Count; i++)
            {
                BigEndian.InsertBytes(_bandShiftFactors[i], bytes, offset);
                offset += 2;
            }

            int shiftFactorIndex = 0;
            for (int i = 0; i < _bandData.Count; i++)
            {
                for (int j = 0; j < _bandData[i].Count; j++)
                {
                    // Same factor order as parsing: one factor per value, with the index running
                    // on across bands.
                    BigEndian.InsertBytes(ConvertFloatToUInt16(_bandData[i][j], _bandShiftFactors[shiftFactorIndex++]), bytes, offset);
                    offset += 2;
                }
            }

            for (int i = 0; i < _lowAlarms.Count; i++)
            {
                BigEndian.InsertBytes(_lowAlarms[i], bytes, offset);
                offset += 1;
            }

            for (int i = 0; i < _highAlarms.Count; i++)
            {
                BigEndian.InsertBytes(_highAlarms[i], bytes, offset);
                offset += 1;
            }

            // The trailing fields have the same widths as when parsed: one byte each for the flags
            // and the stimulus source, four for the test count.
            BigEndian.InsertBytes(_testInProgress, bytes, offset);
            offset += 1;

            BigEndian.InsertBytes((byte)_stimulusSource, bytes, offset);
            offset += 1;

            BigEndian.InsertBytes(_testCount, bytes, offset);
            offset += 4;

            BigEndian.InsertBytes(_noPLDTest, bytes, offset);
            offset += 1;
        }
        #endregion

        #region Object Methods
        /// <summary>
        /// Summarises the header fields and list sizes; individual samples and band values are not
        /// printed.
        /// </summary>
        public override string ToString()
        {
            System.Text.StringBuilder retString = new System.Text.StringBuilder("Impedance Monitoring Metering Data Section: \r\n");
            retString.Append("\tData Type: " + ((byte)DataType).ToString("X1"));
            retString.Append("\tChannel No: " + _channelNumber);
            retString.Append("\tShiftFactor: " + _shiftFactor);
            retString.Append("\tSamples: " + _impedanceData.Count);
            retString.Append("\tBands: " + _bandData.Count);
            retString.Append("\tLow Alarms: " + _lowAlarms.Count);
            retString.Append("\tHigh Alarms: " + _highAlarms.Count);
            retString.Append("\tTest in Progress: " + _testInProgress);
            retString.Append("\tConverged Band Data Count: " + _bandDataCount);
            retString.Append("\tStimulus Source: " + _stimulusSource);
            retString.Append("\tTest Count: " + _testCount);
            retString.Append("\tNo PLD Test: " + _noPLDTest);
            return retString.ToString();
        }
        #endregion



    }
}
