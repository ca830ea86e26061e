/*
 * Describes one nurse-call field as an XML element named NurseCallField, holding a name, a
 * position, a width, an optional flag and the start and end delimiter characters. IsEqual compares
 * two fields value by value and uses CompareCharLists to match the delimiter lists without regard
 * to order.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;

namespace Teltetia.Core.Xml
{
    [XmlType("NurseCallField")]
    [Serializable]
    public class NurseCallFieldXMLProxy
    {
        private string          name;
        private int             position;
        private bool            isOptional;
        private List<char>      startDelimiters;
        private List<char>      endDelimiters;
        private int             width;

        /// <summary>
        /// XmlSerializer uses this constructor; both delimiter lists stay null until they are set,
        /// and IsEqual reads their Count.
        /// </summary>
        public NurseCallFieldXMLProxy()
        {

        }

        public NurseCallFieldXMLProxy(string name, int position ,bool isOptional, List<char> startDelimiters, List<char> endDelimiters, int width )
        {
            this.name               = name;
            this.position           = position;
            this.isOptional         = isOptional;
            this.startDelimiters    = startDelimiters;
            this.endDelimiters      = endDelimiters;
            this.width              = width;
        }

        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }
        }

        public int Position
        {
            get
            {
                return position;
            }
            set
            {
                position = value;
            }
        }

        public bool IsOptional
        {
            get
            {
                return isOptional;
            }
            set
            {
                isOptional = value;
            }
        }

        public List<char> StartDelimiters
        {
            get
            {
                return startDelimiters;
            }
            set
            {
                startDelimiters = value;
            }
        }

        public List<char> EndDelimiters
        {
            get
            {
                return endDelimiters;
            }
            set
            {
                endDelimiters = value;
            }
        }

        public int Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }

        /// <summary>
        /// Returns true only if the name, position, optional flag, width and both delimiter lists
        /// all match, and field must not be null. The scalar checks come first, so the delimiter
        /// lists are compared only once all of them agree.
        /// </summary>
        public bool IsEqual(NurseCallFieldXMLProxy field)
        {
            if (Name == field.Name &&
                    Position == field.Position &&
                    IsOptional == field.IsOptional &&
                    Width == field.Width &&
                    CompareCharLists(StartDelimiters, field.StartDelimiters) &&
                    CompareCharLists(EndDelimiters, field.EndDelimiters))
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Compares two character lists without regard to order: the counts must match, and each
        /// char of listA must be found in listB.
        /// </summary>
        private bool CompareCharLists(List<char> listA, List<char> listB)
        {
            bool same = true;

            // Compare count.
            if (listA.Count == listB.Count)
            {
                // List<char>.Find returns default(char), which is '\0', when no element matches,
                // so a result of zero is taken to mean the character is absent.
                foreach (char eachChar in listA)
                {
                    // Compare elements in listA to listB.
                    if (listB.Find(c => c.Equals(eachChar)) == 0)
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
