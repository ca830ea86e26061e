/*
 * Decodes and re-encodes loudspeaker impedance metering data for one channel. The only constructor
 * parses a received buffer. The header fields come first: data type, channel, sequence,
 * convergence progress and sample count. Then a variable run of samples whose shape depends on the
 * data type, then a test flag and a stimulus source. ConvertSectionToBytes writes the same layout
 * back. It works out the sample count from the impedance list, so the two lists it holds decide
 * how much is written.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using Teltetia.Network.Metering;
using Teltetia.BinaryUtils;
using Teltetia.Devices;

namespace Teltetia.Network.Protocols.Sections
{
    public class PLDMeteringSection : BaseSection
    {
        #region Private Members

        private const byte METERING_SECTION_LENGTH = 11;


        private MeteringDataTypes _dataType;
        private byte _channelNumber;
        private ushort _impedanceDataCount;
        private byte _dataConvergeProgress;
        private UInt32 _sequence;
        private bool _testInProgress;
        private ImpedanceMonitoringStimulusSource _stimulusSource;
        /// <summary>
        /// The impedance and frequency lists are index-aligned: entry i of each describes the same
        /// sample.
        /// </summary>
        private List<float> _impedanceData;
        private List<float> _frequencyData;

        #endregion

        #region Constructors

        /// <summary>
        /// Constructor to decode an loudspeaker-metering section
        /// </summary>
        /// <param name="bytes">Reference to the buffer of bytes containing the section.</param>
        /// <param name="offsetToSection">Offset into the buffer of bytes at which the section starts.</param>
        public PLDMeteringSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            // Running read position. Each field advances it by its own width, so the trailing
            // fields land wherever the variable-length sample block ends.
            int offset = offsetToSection + 2; // Move past the id and length field
            _dataConvergeProgress = 0;       

            // Datatype Byte
            _dataType = (MeteringDataTypes) BigEndian.ExtractByte(bytes, offset);
            offset++;

            // Channel Number
            _channelNumber = BigEndian.ExtractByte(bytes, offset);
            offset++;
                      
            // The sequence is a 4-byte big-endian value at section + 4.
            _sequence = BigEndian.ExtractUInt32(bytes,offset);            
            offset += 4;

            _dataConvergeProgress = BigEndian.ExtractByte(bytes, offset);
            offset++;

            // The sample count is a 2-byte value. After it the fixed header is done, at section +
            // 11.
            _impedanceDataCount = BigEndian.ExtractUInt16(bytes, offset);
            offset += 2;

            _impedanceData = new List<float>();
            _frequencyData = new List<float>();

            // Only two data types carry samples. For any other type nothing is read here and the
            // offset stays at section + 11, so the test flag is read right after the count.
            switch (_dataType)
            {
                // Each sample is an impedance float followed by a frequency float, 8 bytes in all.
                // With a count of 3 the block is 24 bytes and the test flag is read at section +
                // 35.
                case MeteringDataTypes.PLDData:
                    for (int loop = 0; loop < _impedanceDataCount ; loop++)
                    {
                        float samplesData = BigEndian.ExtractFloat(bytes, offset);
                        _impedanceData.Add(samplesData);
                        offset += 4;

                        samplesData = BigEndian.ExtractFloat(bytes, offset);
                        _frequencyData.Add(samplesData);
                        offset += 4;
                    }
                    break;
                case MeteringDataTypes.QuantumPLDData:
                    // The Quantum format sends impedances only. The count has to equal the length
                    // of the fixed frequency list for DeviceType.VA8150CV, or decoding stops with
                    // an exception. Each sample is then 4 bytes, so a count of 3 ends the block at
                    // section + 23.
                    if (_impedanceDataCount == ELDDefaultAndLimits.GetFrequencyList(DeviceType.VA8150CV).Length)
                    {
                        for (int loop = 0; loop < _impedanceDataCount; loop++)
                        {
                            float samplesData = BigEndian.ExtractFloat(bytes, offset);
                            _impedanceData.Add(samplesData);
                            offset += 4;

                            // Only impedances are sent; frequencies come from the static list
                            samplesData = ELDDefaultAndLimits.GetFrequencyList(DeviceType.VA8150CV)[loop];
                            _frequencyData.Add(samplesData);
                        }
                    }
                    else
                    {
                        throw new Exception ("Impedance Count is not the same like in the static Quantum frequency list!");
                    }
                    break;
            }
            // Read at whatever offset the sample block left behind; the stimulus source byte
            // follows.
            _testInProgress = BigEndian.ExtractBool(bytes, offset);
            offset++;

            _stimulusSource = (ImpedanceMonitoringStimulusSource)BigEndian.ExtractByte(bytes, offset);
            offset++;
        }

        #endregion

        #region Public Properties

        #region DataType

        /// <summary>
        /// Gets the metering data type
        /// </summary>
        public MeteringDataTypes DataType
        {
            get { return _dataType; }
        }

        #endregion

        #region ChannelNumber

        /// <summary>
        /// Gets the number of the channel
        /// </summary>
        public byte ChannelNumber
        {
            get { return _channelNumber; }
        }

        #endregion



        #region ImpedanceData

        /// <summary>
        /// Impedance Data
        /// </summary>
        public List<float> ImpedanceData
        {
            get { return _impedanceData; }
        }

        /// <summary>
        /// Frequency Data
        /// </summary>
        public List<float> FrequencyData
        {
            get { return _frequencyData; }
        }

        #endregion

        #region DataConvergeProgress

        /// <summary>
        /// The stored progress byte is widened to int, so callers always see 0 to 255.
        /// </summary>
        public int DataConvergeProgress
        {
            get { return _dataConvergeProgress; }
        }

        #endregion

        #region Autocharacterisation Sequence

        /// <summary>
        /// Sequence number of the autocharacterisation process
        /// </summary>
        public UInt32 AutocharacterisationSequence
        {
            get { return _sequence; }
        }

        #endregion

        #region TestInProgress

        public bool TestInProgress
        {
            get { return _testInProgress; }
        }

        #endregion

        #region StimulusSource

        public ImpedanceMonitoringStimulusSource StimulusSource
        {
            get
            {
                return _stimulusSource;
            }
        }

        #endregion

        #endregion

        #region Public methods

        /// <summary>
        /// Method to generate a section byte stream that will meet slave requirement.
        /// </summary>
        /// <param name="bytes">A buffer of bytes to contain the encoded section..</param>
        /// <param name="offsetToSection">Offset into the buffer of bytes at which to place the encoded section.</param>
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            // The base class writes the header bytes before the fields are written after them.
            base.ConvertSectionToBytes(bytes, offsetToSection);

            int offset = offsetToSection + 2; // Move past the id and length field
            
            // Datatype Byte
            BigEndian.InsertBytes((byte)_dataType, bytes, offset);
            offset++;

            // Channel Number
            BigEndian.InsertBytes(_channelNumber, bytes, offset);
            offset++;
            
            BigEndian.InsertBytes(_sequence, bytes, offset);
            offset += 4;

            BigEndian.InsertBytes(_dataConvergeProgress, bytes, offset);
            offset++;

            // The count written is taken from the impedance list at the time of encoding, not from
            // the decoded count, so it always matches the number of samples that follow.
            _impedanceDataCount = (ushort)ImpedanceData.Count;
            
            BigEndian.InsertBytes(_impedanceDataCount, bytes, offset);
            offset += 2;

            for (int loop = 0; loop < _impedanceData.Count; loop++)
            {
                BigEndian.InsertBytes(_impedanceData[loop], bytes, offset);
                offset += 4;

                // Quantum data is encoded without frequencies, mirroring the decoder, which
                // rebuilds them from the fixed list. For the other types, every _frequencyData
                // index up to the impedance count must exist.
                if (_dataType != MeteringDataTypes.QuantumPLDData)
                {
                    BigEndian.InsertBytes(_frequencyData[loop], bytes, offset);
                    offset += 4;
                }
            }

            // The trailing fields go right after the last sample, in the same order the decoder
            // expects.
            BigEndian.InsertBytes(_testInProgress, bytes, offset);
            offset++;

            BigEndian.InsertBytes((byte)_stimulusSource, bytes, offset);
            offset++;


        }
        #endregion

        /// <summary>
        /// Shows both the current number of impedance samples and the stored count. After encoding
        /// these are equal; after decoding they are equal when the data type carried samples. The
        /// data type is printed in hexadecimal.
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder("PLD Metering Data Section: \r\n");
            sb.Append("\tData Type: " + ((byte)_dataType).ToString("X1"));
            sb.Append("\tChannel No: " + _channelNumber.ToString());            
            sb.Append("\tSamples: " + _impedanceData.Count.ToString());
            sb.Append("\tImpedanceDataCount: " + _impedanceDataCount.ToString());
            sb.Append("\tTest in Progress: " + _testInProgress.ToString());
            sb.Append("\tStimulus Source: " + _stimulusSource.ToString());
            return sb.ToString();
        }
    }
}
