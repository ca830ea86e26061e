/*
 * Decodes a section of diagnostic values into lists of floats keyed by diagnostic type, and writes
 * the same layout back out. After the two-byte header come a data-type byte and a group count.
 * Each group then has a type byte and a value count, and each value has a type byte and a
 * four-byte float. The constructor fills the dictionary that ConvertSectionToBytes later walks.
 */
using System.Collections.Generic;
using System.Text;
using Teltetia.BinaryUtils;
using Teltetia.Devices;
using Teltetia.Network.Metering;

namespace Teltetia.Network.Protocols.Sections
{
    /// <summary>
    /// This class handles the diagnositc section.
    /// 
    /// </summary>
    public class DiagnosticSection : BaseSection
    {
        #region Private Members

        private MeteringDataTypes _dataType;
        /// <summary>
        /// Each list keeps values in the order they were read; a type seen in several values or
        /// groups appends to one list.
        /// </summary>
        private Dictionary<DiagnosticType, List<float>> _channelDiagnosticData;
        #endregion

        #region Constructors

        /// <summary>
        /// Diagnostic Section containing per-channel diagnostic values grouped by diagnostic type
        /// </summary>
        public DiagnosticSection(byte[] bytes, int offsetToSection)
            : base(bytes, offsetToSection)
        {
            _channelDiagnosticData = new Dictionary<DiagnosticType, List<float>>();

            int offset = offsetToSection + 2;

            _dataType = (MeteringDataTypes)bytes.ExtractByte(offset);
            offset += 1;
            byte typesCount = bytes.ExtractByte(offset);
            offset += 1;

            // The limit is the whole array's length, not the section length. A group needs two
            // bytes left for its type and count, or parsing stops. Example: one group of two
            // values takes 2 + 2 × 5 = 12 bytes.
            for(byte keyNum = 0;keyNum < typesCount && offset + 2 <= bytes.Length; keyNum++)
            {
                //Type
                bytes.ExtractByte(offset);
                // Steps over the group's type byte, which is read but not kept; each value below
                // is filed under the type byte just before it.
                offset += 1;

                byte dataCount = bytes.ExtractByte(offset);
                offset += 1;

                for(byte dataNum = 0;dataNum < dataCount && offset + 5 <= bytes.Length;dataNum++)
                {
                    DiagnosticType type = (DiagnosticType)bytes.ExtractByte(offset);
                    offset += 1;

                    if(!_channelDiagnosticData.ContainsKey(type))
                    {
                        _channelDiagnosticData.Add(type,new List<float>());
                    }

                    _channelDiagnosticData[type].Add(bytes.ExtractFloat(offset));
                    offset += 4;
                }
            }


        }

        #endregion

        #region Public Properties
        /// <summary>
        /// The type of Diagnostic data.
        /// </summary>
        public MeteringDataTypes DataType
        {
            get
            {
                return _dataType;
            }
        }

        /// <summary>
        /// The Diagnostic metering data. Key is the type, List is the per-channel data
        /// </summary>
        public Dictionary<DiagnosticType,List<float>> DiagnosticData
        {
            get { return _channelDiagnosticData; }
        }

        #endregion

        #region Protected Methods
        public override void ConvertSectionToBytes(byte[] bytes, int offsetToSection)
        {
            base.ConvertSectionToBytes(bytes, offsetToSection);
            int offset = offsetToSection + 2;

            BigEndian.InsertBytes((byte)_dataType,bytes,offset);
            offset++;
            // The group count is the number of keys, so values of one type that arrived in several
            // groups leave as a single group.
            BigEndian.InsertBytes((byte)_channelDiagnosticData.Keys.Count,bytes,offset);
            offset++;

            // Each group is its type and value count, then each value as the type and a float, as
            // the parser reads it.
            foreach(var kvp in _channelDiagnosticData)
            {
                BigEndian.InsertBytes((byte)kvp.Key,bytes,offset);
                offset++;
                BigEndian.InsertBytes((byte)kvp.Value.Count,bytes,offset);
                offset++;

                foreach(var f in kvp.Value)
                {
                    // The key is repeated before every value because the parser files each value
                    // under this byte, not under the group's.
                    BigEndian.InsertBytes((byte)kvp.Key,bytes,offset);
                    offset++;
                    BigEndian.InsertBytes(f,bytes,offset);
                    offset += 4;
                }
            }
        }
        #endregion

        #region Object Methods
        public override string ToString()
        {
            StringBuilder retString = new StringBuilder("Diagnostic Metering Data Section: \r\n");
            // Only the data type in hex and the number of types are shown, not the values.
            retString.Append("\tData Type: " + ((byte)DataType).ToString("X1"));
            retString.Append("\tTypes Count: " + _channelDiagnosticData.Keys.Count);
            return retString.ToString();
        }
        #endregion



    }
}
