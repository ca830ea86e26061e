using System;
using System.Collections.Generic;
using Teltetia.Devices;
using Teltetia.Framework;

namespace Teltetia.Core
{
    /// <summary>
    /// Class containing the 'factory definition' of a NurseCall input protocol, defining the parsing rules.
    /// </summary>
    public class NurseCallProtocolDefinition
    {
        /// <summary>
        /// The protocol is fixed at construction; only the transaction list can be replaced.
        /// </summary>
        public NurseCallProtocol Protocol { get { return (protocol); } }
        public List<NurseCallProtocolTapTransaction> TapTransactions { get { return (tapTransactions); } set { tapTransactions = value; } }
        private NurseCallProtocol protocol;
        private List<NurseCallProtocolTapTransaction> tapTransactions;

        public NurseCallProtocolDefinition(NurseCallProtocol protocol)
        {
            tapTransactions = new List<NurseCallProtocolTapTransaction>();
            this.protocol = protocol;
        }

        public override string ToString()
        {
            return (EnumHelper.GetDescription(protocol));
        }

        // Returns the factory definition field name of the field with the given index,
        // or throws IndexOutOfRangeException if the index is invalid.
        public string GetFieldName(int absoluteFieldIndex)
        {
            int currentIndex = 0;

            foreach (NurseCallProtocolTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallProtocolField field in tap.Fields)
                {
                    if (absoluteFieldIndex == currentIndex)
                    {
                        return (field.Name);
                    }
                    ++currentIndex;
                }
            }
            // Unlike GetField, an index past the end throws instead of returning null.
            throw (new IndexOutOfRangeException("Protocol Field not found"));
        }

        /// <summary>
        /// Looks up and returns the NurseCallProtocolField with the given zero-based index in the protocol.
        /// </summary>
        public NurseCallProtocolField GetField(int absoluteFieldIndex)
        {
            int currentIndex = 0;
            foreach (NurseCallProtocolTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallProtocolField field in tap.Fields)
                {
                    if (absoluteFieldIndex == currentIndex)
                    {
                        return (field);
                    }
                    ++currentIndex;
                }
            }
            // Returns null when the index is past the end; no exception here.
            return (null);
        }

        /// <summary>
        /// Looks up and returns the zero-based index of the specified protocol field with in the overall protocol.
        /// </summary>
        public int GetFieldIndex(NurseCallProtocolField field)
        {
            int currentIndex = 0;
            foreach (NurseCallProtocolTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallProtocolField f in tap.Fields)
                {
                    // Matches by reference, not by name, so an equal but different instance is not
                    // found.
                    if (field == f)
                    {
                        return (currentIndex);
                    }
                    ++currentIndex;
                }
            }
            throw (new IndexOutOfRangeException("Nurse Call Protocol Field Not Found"));
        }

        /// <summary>
        /// Looks up and returns the zero-based field index of the field in the protocol with the specified name
        /// </summary>
        public int GetFieldIndex(string fieldName)
        {
            int currentIndex = 0;
            foreach (NurseCallProtocolTapTransaction tap in tapTransactions)
            {
                foreach (NurseCallProtocolField field in tap.Fields)
                {
                    // Returns the first field with this name; a later duplicate name is never
                    // reached.
                    if (fieldName == field.Name)
                    {
                        return (currentIndex);
                    }
                    ++currentIndex;
                }
            }
            throw (new IndexOutOfRangeException("Nurse Call Protocol Field Not Found"));
        }

    }

    /// <summary>
    /// Class containing fields that make up a 'TAP TRANSACTION', i.e.: a parse which works on a
    /// transaction at a time.
    /// </summary>
    public class NurseCallProtocolTapTransaction
    {
        private int index;
        private List<NurseCallProtocolField> fields;

        public NurseCallProtocolTapTransaction()
        {
            fields = new List<NurseCallProtocolField>();
        }

        public int Index
        {
            get { return (index); }
            set { index = value; }
        }

        public List<NurseCallProtocolField> Fields
        {
            get { return (fields); }
            set { fields = value; }
        }
    }

    /// <summary>
    /// Class containing the protocol's factory definition of a protocol field.
    /// </summary>
    public class NurseCallProtocolField
    {
        private int index;
        private string name;
        private bool optional;
        private List<char> startDelimiters;
        private List<char> endDelimiters;
        /// <summary>
        /// For example a width of 3 means the field is three characters long.
        /// </summary>
        private int width; // Field width modifier, for setting the N in *N subfields,
                           // i.e. assigning how long a certain field of an input protocol is.

        public int Index
        {
            get { return (index); }
            set { index = value; }
        }
                                
        public string Name
        {
            get { return (name); }
            set { name = value; }
        }

        public bool IsOptional
        {
            get { return (optional); }
            set { optional = value; }
        }

        public List<char> StartDelimiters
        {
            get { return (startDelimiters); }
            set { startDelimiters = value; }
        }

        public List<char> EndDelimiters
        {
            get { return (endDelimiters); }
            set { endDelimiters = value; }
        }

        public int Width
        {
            get { return (width); }
            set { width = value; }
        }

        public override string ToString()
        {
            return (name);
        }
    }
}
