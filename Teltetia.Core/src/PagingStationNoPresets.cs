/*
 * Base class for paging stations without presets. It keeps page codes and emergency page codes
 * both as plain lists and as per-button assignments, plus a page code assignment mode.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public abstract class PagingStationNoPresets : PagingStation
    {
        private BaseList<PageCode> pageCodes;
        private BaseList<EmergencyPageCode> emergencyPageCodes;
        private BaseList<DevicePageCode> buttonBasedPageCodeAssignments;
        private BaseList<DeviceEmergencyPageCode> buttonBasedEmergencyPageCodeAssignments;
        private PageCodeAssignmentModes pageCodeAssignmentMode;

        /// <summary>
        /// All four lists are created here, and their properties have no setters, so callers can
        /// add and remove entries but cannot swap a list or set it to null.
        /// </summary>
        protected PagingStationNoPresets()
        {
            pageCodes = new BaseList<PageCode>();
            buttonBasedPageCodeAssignments = new BaseList<DevicePageCode>();

            emergencyPageCodes = new BaseList<EmergencyPageCode>();
            buttonBasedEmergencyPageCodeAssignments = new BaseList<DeviceEmergencyPageCode>();

            // New stations start in PageCodeBasedAssignment mode until the setter changes it.
            pageCodeAssignmentMode = PageCodeAssignmentModes.PageCodeBasedAssignment;
        }

        public BaseList<PageCode> PageCodes
        {
            get { return pageCodes; }
        }

        public BaseList<DevicePageCode> ButtonBasedPageCodeAssignments
        {
            get { return buttonBasedPageCodeAssignments; }
        }

        public BaseList<EmergencyPageCode> EmergencyPageCodes
        {
            get { return emergencyPageCodes; }
        }

        public BaseList<DeviceEmergencyPageCode> ButtonBasedEmergencyPageCodeAssignments
        {
            get { return buttonBasedEmergencyPageCodeAssignments; }
        }

        public PageCodeAssignmentModes PageCodeAssignmentMode
        {
            get { return pageCodeAssignmentMode; }
            set { pageCodeAssignmentMode = value; }
        }
    }
}
