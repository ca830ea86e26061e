/*
 * Event data holding a list of emergency zones and a list of zone categories, either of which may
 * be null. The single-zone and single-category constructors wrap their argument in a new
 * one-element list and leave the other list null. The two-list constructor stores both references
 * as given, and the parameterless one leaves both null.
 */
using System;
using System.Collections.Generic;
using Teltetia.Gui.Commands;

namespace Teltetia.Gui.Controls
{
    public class EmergencyZoneEventArgs : EventArgs
    {
        #region Public properties

        private List<UpdatableEmergencyZone> mZoneList;
        public List<UpdatableEmergencyZone> ZoneList
        {
            get { return mZoneList; }
            set { mZoneList = value; }
        }

        private List<UpdatableEmergencyZoneCategory> mCategoryList;
        public List<UpdatableEmergencyZoneCategory> CategoryList
        {
            get { return mCategoryList; }
            set { mCategoryList = value; }
        }

        #endregion
        #region Constructors

        public EmergencyZoneEventArgs()
        {
        }

        public EmergencyZoneEventArgs(UpdatableEmergencyZone zone)
        {
            mZoneList = new List<UpdatableEmergencyZone>();
            mZoneList.Add(zone);
        }

        public EmergencyZoneEventArgs(UpdatableEmergencyZoneCategory category)
        {
            mCategoryList = new List<UpdatableEmergencyZoneCategory>();
            mCategoryList.Add(category);
        }

        public EmergencyZoneEventArgs(List<UpdatableEmergencyZone> zones, List<UpdatableEmergencyZoneCategory> categories)
        {
            mZoneList = zones;
            mCategoryList = categories;
        }

        #endregion
    }
}
