/*
 * Defines the clipboard payloads that paste special hands to the paste classes, each deriving from
 * the empty abstract PasteSpecialItem. The page-code items hold either plain page codes or
 * per-device page codes, each with an emergency list beside it. Both offer Sort and a Copy whose
 * lists are new but share the same elements. The preamble item wraps its list in a
 * SortedPreambleList together with the preamble mode.
 */
using System;
using System.Collections.Generic;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Clipboard
{
    #region Page Code Paste Operations

    public class PageCodePasteItem : PasteSpecialItem
    {
        #region Private Attributes

        private List<PageCode> pageCodes;
        private List<EmergencyPageCode> emergencyPageCodes;

        #endregion

        #region Constructors

        /// <summary>
        /// Keeps the given list objects as they are, so Sort on this item reorders the caller's
        /// lists too.
        /// </summary>
        public PageCodePasteItem(List<PageCode> pageCodes, List<EmergencyPageCode> emergencyPageCodes)
        {
            this.pageCodes = pageCodes;
            this.emergencyPageCodes = emergencyPageCodes;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Orders both lists by ascending PageNo with List.Sort, which is not stable, so entries
        /// with equal PageNo may swap places.
        /// </summary>
        public void Sort()
        {
            this.pageCodes.Sort(new Comparison<PageCode>(this.Compare));
            this.emergencyPageCodes.Sort(new Comparison<EmergencyPageCode>(this.Compare));
        }

        /// <summary>
        /// Builds new lists holding the same element references. Sorting the result leaves this
        /// item's order intact, but a change made to an element shows through both items.
        /// </summary>
        public PageCodePasteItem Copy()
        {
            PageCodePasteItem pageCodePasteItem = new PageCodePasteItem(new List<PageCode>(), new List<EmergencyPageCode>());
            pageCodePasteItem.pageCodes.AddRange(this.pageCodes);
            pageCodePasteItem.emergencyPageCodes.AddRange(this.emergencyPageCodes);

            return pageCodePasteItem;
        }

        #endregion

        #region Public Access

        public List<PageCode> PageCodes
        {
            get { return this.pageCodes; }
        }

        public List<EmergencyPageCode> EmergencyPageCodes
        {
            get { return this.emergencyPageCodes; }
        }

        #endregion

        #region Private Methods

        private int Compare(PageCode x, PageCode y)
        {
            return x.PageNo.CompareTo(y.PageNo);
        }

        private int Compare(EmergencyPageCode x, EmergencyPageCode y)
        {
            return x.PageNo.CompareTo(y.PageNo);
        }

        #endregion
    }

    public class DevicePageCodePasteItem : PasteSpecialItem
    {
        #region Private Attributes

        private List<DevicePageCode> devicePageCodes;
        private List<DeviceEmergencyPageCode> deviceEmergencyPageCodes;

        #endregion

        #region Constructors

        public DevicePageCodePasteItem(List<DevicePageCode> devicePageCodes, List<DeviceEmergencyPageCode> deviceEmergencyPageCodes)
        {
            this.devicePageCodes = devicePageCodes;
            this.deviceEmergencyPageCodes = deviceEmergencyPageCodes;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Orders by the PageNo of each entry's referenced page code, for both lists.
        /// </summary>
        public void Sort()
        {
            this.devicePageCodes.Sort(new Comparison<DevicePageCode>(this.Compare));
            this.deviceEmergencyPageCodes.Sort(new Comparison<DeviceEmergencyPageCode>(this.Compare));
        }

        public DevicePageCodePasteItem Copy()
        {
            DevicePageCodePasteItem devicePageCodePasteItem = new DevicePageCodePasteItem(new List<DevicePageCode>(), new List<DeviceEmergencyPageCode>());
            devicePageCodePasteItem.devicePageCodes.AddRange(this.devicePageCodes);
            devicePageCodePasteItem.deviceEmergencyPageCodes.AddRange(this.deviceEmergencyPageCodes);

            return devicePageCodePasteItem;
        }

        #endregion

        #region Public Access

        public List<DevicePageCode> DevicePageCodes
        {
            get { return this.devicePageCodes; }
        }

        public List<DeviceEmergencyPageCode> DeviceEmergencyPageCodes
        {
            get { return this.deviceEmergencyPageCodes; }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// An entry with no page code compares equal to every other entry, so its place after
        /// sorting is not fixed by PageNo.
        /// </summary>
        private int Compare(DevicePageCode x, DevicePageCode y)
        {
            if (x.PageCode != null && y.PageCode != null)
                return x.PageCode.PageNo.CompareTo(y.PageCode.PageNo);
            else
                return 0;
        }

        private int Compare(DeviceEmergencyPageCode x, DeviceEmergencyPageCode y)
        {
            if (x.EmergencyPageCode != null && y.EmergencyPageCode != null)
                return x.EmergencyPageCode.PageNo.CompareTo(y.EmergencyPageCode.PageNo);
            else
                return 0;
        }

        #endregion
    }

    #endregion

    #region Preamble Paste Operations

    public class PreamblePasteItem : PasteSpecialItem
    {
        #region Private Attributes

        private SortedPreambleList preambles;
        private PreambleMode preambleMode;

        #endregion

        #region Constructors

        /// <summary>
        /// The incoming list is wrapped in a SortedPreambleList at construction, and that wrapper
        /// is what Preambles returns.
        /// </summary>
        public PreamblePasteItem(List<Preamble> preambles, PreambleMode preambleMode)
        {
            this.preambles = new SortedPreambleList(preambles);
            this.preambleMode = preambleMode;
        }

        #endregion

        #region Public Access

        public SortedPreambleList Preambles
        {
            get { return this.preambles; }
        }

        public PreambleMode PreambleMode
        {
            get { return this.preambleMode; }
        }

        #endregion
    }

    #endregion

    /// <summary>
    /// Marker base with no members; consumers pick out the item they need by its concrete type.
    /// </summary>
    public abstract class PasteSpecialItem
    {
        #region Constructors

        protected PasteSpecialItem()
        {
        }

        #endregion
    }
}
