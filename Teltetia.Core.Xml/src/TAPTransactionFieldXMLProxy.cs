/*
 * Represents one TAP transaction field as an XML element, holding an index and a list of
 * NurseCallFieldXMLProxy entries. IsEqual matches two instances by index and then compares their
 * entries without regard to order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    [XmlType("TAPTransactionField"),
    XmlInclude(typeof(NurseCallFieldXMLProxy))]
    [Serializable]
    public class TAPTransactionFieldXMLProxy
    {
        private int index;
        /// <summary>
        /// No constructor is declared, so this list stays null until it is set, and
        /// CompareNurseCallFieldList reads its Count.
        /// </summary>
        private List<NurseCallFieldXMLProxy> nurseCallFields;

        public int Index
        {
            get
            {
                return index;
            }

            set
            {
                index = value;
            }
        }

        public List<NurseCallFieldXMLProxy> NurseCallFields
        {
            get
            {
                return nurseCallFields;
            }

            set
            {
                nurseCallFields = value;
            }
        }

        public bool IsEqual(TAPTransactionFieldXMLProxy field)
        {
            if (Index == field.Index &&
                CompareNurseCallFieldList(field.NurseCallFields))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// The counts must be equal, and each entry of this instance needs some IsEqual match in
        /// list, so the same entries in another order still compare as equal.
        /// </summary>
        private bool CompareNurseCallFieldList(List<NurseCallFieldXMLProxy> list)
        {
            bool same = true;

            // Compare count.
            if (NurseCallFields.Count == list.Count)
            {
                foreach (NurseCallFieldXMLProxy field in NurseCallFields)
                {
                    // Find yields null when no entry matches, which ends the loop with a mismatch.
                    if (list.Find(f => f.IsEqual(field)) == null)
                    {
                        same = false;
                        break;
                    }
                }
            }
            else
            {
                same = false;
            }

            return same;
        }
    }
}
