/*
 * Base class for paging stations with presets, keeping only per-device lists of page codes and
 * emergency page codes.
 */
using System;

namespace Teltetia.Core
{
    [Serializable]
    public abstract class PagingStationPreset : PagingStation
    {
        private BaseList<DevicePageCode> pageCodes;
        private BaseList<DeviceEmergencyPageCode> emergencyPageCodes;

        /// <summary>
        /// Both lists are created here and have getters only, so their references stay fixed for
        /// the object's lifetime.
        /// </summary>
        protected PagingStationPreset()
            : base()
        {
            emergencyPageCodes = new BaseList<DeviceEmergencyPageCode>();
            pageCodes = new BaseList<DevicePageCode>();
        }

        public BaseList<DevicePageCode> PageCodes
        {
            get { return pageCodes; }
        }

        public BaseList<DeviceEmergencyPageCode> EmergencyPageCodes
        {
            get { return emergencyPageCodes; }
        }
    }
}
