using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Teltetia.Framework;

namespace Teltetia.Core
{
    /// <summary>
    /// Class that collects all NurseCallFieldMatch objects into a list of 4 (MatchIndex,
    /// BedNumber, RoomNumber, WardNumber, indexed 0 through 3) for reference convenience.
    /// Additionally, contains the Index of the field.
    /// </summary>
    [Serializable]
    public class NurseCallField : BaseEntity
    {
        /// <summary>
        /// Number of match slots per field, one for each NurseCallMatchElement value.
        /// </summary>
        public const int NurseCallMatchElements = 4;

        private int index;
        private List<NurseCallFieldMatch> matches;

        public NurseCallField() :
            base()
        {
            // The argument sets capacity only; the list starts empty, so indexing fails until four
            // matches are added.
            matches = new List<NurseCallFieldMatch>(NurseCallMatchElements);
        }

        public int Index
        {
            get { return (index); }
            set { index = value; }
        }

        #region Public Properties

        public List<NurseCallFieldMatch> Matches
        {
            get { return (matches); }
            set { matches = value; }
        }

        #endregion Public Properties

        /// <summary>
        /// Get the match instance by one of the NurseCallMatchElements, such as FieldIndex, BedNumber, RoomNumber,
        /// WardNumber.
        /// </summary>
        /// <param name="index">The match element of the match</param>
        public NurseCallFieldMatch GetMatchByIndex(NurseCallMatchElement index)
        {
            // The enum value is the list position, so the enum order must match the order the
            // matches were added.
            return (matches[(int)index]);
        }

        /// <summary>
        /// Get the match instance by index integer
        /// </summary>
        /// <param name="index">The integer index of the match</param>
        public NurseCallFieldMatch GetMatchByIndex(int index)
        {
            return (matches[index]);
        }

        /// <summary>
        /// Set the match instance at an index corresponding with one of the NurseCallMatchElements, such as FieldIndex, BedNumber, RoomNumber,
        /// WardNumber.
        /// </summary>
        public void SetMatchByIndex(NurseCallMatchElement index, NurseCallFieldMatch match)
        {
            matches[(int)index] = match;
        }

        /// <summary>
        /// Set the match instance by index integer
        /// </summary>
        /// <param name="index">The integer index of the match</param>
        /// <param name="match">The NurseCallFieldMatch instance</param>
        public void SetMatchByIndex(int index, NurseCallFieldMatch match)
        {
            // Replaces an existing slot only; it cannot grow the list.
            matches[index] = match;
        }
    }
}
