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
    public class ImpedanceMonitoringMeteringSectionV2 : BaseSection
    {
        #region Private Members
        MeteringDataTypes _dataType;
        byte _channelNumber;
        UInt16 _bandDataCount;
        uint _sequence;
        List<List<float>> _bandData;
        byte _dataConvergeProgress;
        List<bool> _lowAlarms;
        List<bool> _highAlarms;
        bool _testInProgress;
        ImpedanceMonitoringStimulusSource _stimulusSource;
        uint _testCount;
        bool _noPLDTest;
        #endregion

        #region Constructors
        /// <summary>
        /// Impedance Section containing impedance, bands, and alarms
        /// </summary>
        public ImpedanceMonitoringMeteringSectionV2(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Fields begin after the 2-byte section header.
            int offset = offsetToSection + 2;
            _dataConvergeProgress = 0;

            _dataType = (MeteringDataTypes)bytes.ExtractByte(offset);
            offset += 1;

            _channelNumber = bytes.ExtractByte(offset);
            offset += 1;

            _sequence = bytes.ExtractUInt32(offset);
            offset += 4;

            _dataConvergeProgress = bytes.ExtractByte(offset);
            offset += 1;

            UInt16 bandCount = bytes.ExtractUInt16(offset);
            offset += 2;

            _bandDataCount = bytes.ExtractUInt16(offset);
            offset += 2; 

            _bandData = new List<List<float>>();
            // The band count comes from the VA8150CV device type, not from the packet. Each band holds
            // ten 4-byte floats, 40 bytes per band.
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8150CV); i++)
            {
                var newBand = new List<float>();
                for (int j = 0; j < 10; j++)
                {
                    float bandValue = bytes.ExtractFloat(offset);
                    newBand.Add(bandValue);
                    offset += 4;
                }

                _bandData.Add(newBand);
            }

            _lowAlarms = new List<bool>();
            // One byte per band, and any nonzero byte counts as an alarm.
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8150CV); i++)
            {
                _lowAlarms.Add(bytes.ExtractByte(offset) > 0);
                offset += 1;
            }

            _highAlarms = new List<bool>();
            for (int i = 0; i < ImpedanceMonitoringDefaultAndLimits.GetBandCount(DeviceType.VA8150CV); i++)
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
        /// Count of the bands being metered
        /// </summary>
        public UInt16 BandCount
        {
            get
            {
                return (UInt16)_bandData.Count;
            }
        }

        /// <summary>
        /// The number of impedance converged bands are being sent. (This is a proposal from the interface FCG. Ignore for now)
        /// </summary>
        public UInt16 BandDataCount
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
            base.ConvertSectionToBytes(bytes, offsetToSection);
            int offset = offsetToSection + 2;

            BigEndian.InsertBytes((byte)_dataType, bytes, offset);
            offset += 1;

            BigEndian.InsertBytes(_channelNumber, bytes, offset);
            offset += 1; 

            BigEndian.InsertBytes(_sequence, bytes, offset);
            offset += 4;

            BigEndian.InsertBytes(_dataConvergeProgress, bytes, offset);
            offset += 1;

            // Band and per-band value counts are taken from the data itself.
            BigEndian.InsertBytes((UInt16)_bandData.Count, bytes, offset);
            offset += 2;

            // Requires at least one band, since the value count is taken from the first band.
            // Indexing an empty list throws.
            BigEndian.InsertBytes((UInt16)_bandData[0].Count, bytes, offset);
            offset += 2;

            for (int i = 0; i < _bandData.Count; i++)
            {
                for (int j = 0; j < _bandData[i].Count; j++)
                {
                    BigEndian.InsertBytes((float)_bandData[i][j], bytes, offset);
                    offset += 4;
                }
            }

            // Alarms are written only when both alarm lists have one entry per band. Otherwise
            // nothing is written and the following fields move up.
            if (_bandData.Count == _lowAlarms.Count && _bandData.Count == _highAlarms.Count)
            { 
               for (int i = 0; i < _bandData.Count; i++)
                {
                    BigEndian.InsertBytes(_lowAlarms[i], bytes, offset);
                    offset += 1;
                }
 
               for (int i = 0; i < _bandData.Count; i++)
                {
                    BigEndian.InsertBytes(_highAlarms[i], bytes, offset);
                    offset += 1;
                }

            }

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
        public override string ToString()
        {
            System.Text.StringBuilder retString = new System.Text.StringBuilder("Impedance Monitoring Metering Data Section V2: \r\n");
            retString.Append("\tData Type: " + ((byte)DataType).ToString("X1"));
            retString.Append("\tChannel No: " + _channelNumber);
            retString.Append("\tBands: " + _bandData.Count);
            retString.Append("\tLow Alarms: " + _lowAlarms.Count);
            retString.Append("\tHigh Alarms: " + _highAlarms.Count);
            retString.Append("\tTest in Progress: " + _testInProgress);
            // Guards the indexing of the first band, which may be absent.
            if (_bandData.Count > 0)
            {
                retString.Append("\tConverged Band Data Count: " + _bandData[0].Count);
            }
            retString.Append("\tStimulus Source: " + _stimulusSource);
            retString.Append("\tTest Count: " + _testCount);
            retString.Append("\tNo PLD Test: " + _noPLDTest);
            return retString.ToString();
        }
        #endregion



    }
}
