/*
 * Holds diagnostic readings as lists of floats, one list per DiagnosticType, built from a
 * dictionary passed in by the creator. Lookups by type return the stored list, or an empty list
 * when the type is absent, and DiagnosticTypes lists which types were supplied.
 */
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Network.Metering
{
    public class DiagnosticMeteringData : BaseMeteringData
    {
        private Dictionary<DiagnosticType, List<float>> channelDiagnosticData;

        public DiagnosticMeteringData(MeteringDataTypes dataType, Dictionary<DiagnosticType, List<float>> channelDiagnosticData)
        {
            this.dataType = dataType;

            this.channelDiagnosticData = channelDiagnosticData;
        }

        /// <summary>
        /// Returns the list held in the dictionary itself, so changes to it show up in later calls.
        /// A missing type yields a new empty list that is not stored, so adding to it changes
        /// nothing here.
        /// </summary>
        public List<float> GetValueFromType(DiagnosticType type)
        {
            if (channelDiagnosticData.ContainsKey(type))
            {
                return channelDiagnosticData[type];
            }

            return new List<float>();
        }

        /// <summary>
        /// Builds a fresh list of the dictionary keys on each read, so callers can change the
        /// result without touching the stored data.
        /// </summary>
        public List<DiagnosticType> DiagnosticTypes
        {
            get
            {
                List<DiagnosticType> returnValue = new List<DiagnosticType>();
                returnValue.AddRange(channelDiagnosticData.Keys);
                return returnValue;
            }
        }     
    }
}
