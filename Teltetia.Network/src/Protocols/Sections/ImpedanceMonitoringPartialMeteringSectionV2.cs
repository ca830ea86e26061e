using System;
using System.Collections.Generic;
using Teltetia.BinaryUtils;
using Teltetia.Network.Metering;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// This class handles the Metering Protocol Impedance section for LiveWire Audio Devices (Speaker Amps, etc)
    /// When a page path is in place, a section may exceed the maximum packet size. When the packet must be split, 
    /// the diagnostics section is replaced with this one.
    /// </summary>
    public class ImpedanceMonitoringPartialMeteringSectionV2 : BaseSection
    {
        #region Private Members
        MeteringDataTypes _dataType;
        byte _channelNumber;
        bool _testInProgress;
        List<float> _impedanceData;
        UInt16 _impedanceStartIndex;
        #endregion

        #region Constructors
        /// <summary>
        /// Impedance Section containing impedance, bands, and alarms
        /// </summary>
        public ImpedanceMonitoringPartialMeteringSectionV2(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Fields begin after the 2-byte section header.
            int offset = offsetToSection + 2;

            _dataType = (MeteringDataTypes)bytes.ExtractByte(offset);
            offset += 1;

            _channelNumber = bytes.ExtractByte(offset);
            offset += 1;

            _testInProgress = bytes.ExtractBool(offset);
            offset += 1;

            // Gives the position of the first sample within the full impedance trace, so the split
            // pieces can be put back in order.
            _impedanceStartIndex = bytes.ExtractUInt16(offset);
            offset += 2;

            UInt16 sampleCount = bytes.ExtractUInt16(offset);
            offset += 2;

            _impedanceData = new List<float>();

            // The sample count comes from the packet, but reading stops once fewer than 4 bytes
            // remain.
            for (int i = 0; i < sampleCount && offset + 4 <= bytes.Length; i++)
            {
                var level = bytes.ExtractFloat(offset);
                // Negative readings are taken as their magnitude. Values above 50000 become 0, so
                // any stored value is always in the range 0 to 50000.
                if (level < 0) level *= -1;
                if (level > 50000) level = 0;

                _impedanceData.Add(level);
                offset += 4;
            }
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
        /// Starting offset for the data
        /// </summary>
        public UInt16 ImpedanceStartIndex
        {
            get
            {
                return _impedanceStartIndex;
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

            // The test in progress byte sits between the channel and the start index.
            BigEndian.InsertBytes((byte)(_testInProgress ? 1 : 0), bytes, offset);
            offset += 1;

            BigEndian.InsertBytes(_impedanceStartIndex, bytes, offset);
            offset += 2;

            BigEndian.InsertBytes((ushort)_impedanceData.Count, bytes, offset);
            offset += 2;

            for (int i = 0; i < _impedanceData.Count; i++)
            {
                BigEndian.InsertBytes((float)_impedanceData[i], bytes, offset);
                offset += 4;
            }
 
        }
        #endregion

        #region Object Methods
        public override string ToString()
        {
            System.Text.StringBuilder retString = new System.Text.StringBuilder("Impedance Monitoring Partial Metering Data Section V2: \r\n");
            retString.Append("\tData Type: " + ((byte)DataType).ToString("X1"));
            retString.Append("\tChannel No: " + _channelNumber);
            retString.Append("\tStart index: " + _impedanceStartIndex);
            retString.Append("\tSamples: " + _impedanceData.Count);
            return retString.ToString();
        }
        #endregion



    }
}
