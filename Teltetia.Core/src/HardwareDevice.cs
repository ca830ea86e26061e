using System;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Base for every hardware unit. Subclasses supply the type, family and display name; the id
    /// comes from IdEntity.
    /// </summary>
    [Serializable]
    public abstract class HardwareDevice : IdEntity
    {
        public abstract DeviceType DeviceType
        {
            get;
        }

        public abstract DeviceFamily GetDeviceFamily();

        protected HardwareDevice()
        {
        }

        public virtual DeviceTypeId GetDeviceTypeId()
        {
            return new DeviceTypeId(DeviceType, Id);
        }

        public string DeviceTypeDisplayString
        {
            get
            {
                return GetDeviceTypeString();
            }
        }

        public abstract string GetDeviceTypeString();

        /// <summary>
        /// Input modules are true unless they are POTS1, VoIP1 or VI6; paging stations use their own
        /// emergency flag. Output modules are true except VO4, and every other family is false.
        /// </summary>
        public virtual bool SupportsEmergency()
        {
            if (GetDeviceFamily() == DeviceFamily.Input)
            {
                switch(DeviceType)
                {
                    case DeviceType.POTS1:
                    case DeviceType.VoIP1:
                    case DeviceType.VI6:
                        return false;

                    case DeviceType.DS4:
                    case DeviceType.WS4:
                    case DeviceType.DS10:
                    case DeviceType.WS10:
                        // The cast assumes these device types are always PagingStation
                        // instances; any other type here throws InvalidCastException.
                        return ((PagingStation)this).IsEmergencyPagingStation;

                    default:
                        return true;
                }
            }
            else if (GetDeviceFamily() == DeviceFamily.Output)
            {
                if(DeviceType != DeviceType.VO4)
                    return true;
            }

            return false;  
        }

        public string GetDeviceTypeAndIdDisplayString()
        {
            // Example output: "<type name>:<hex id>", with the display name taken from the
            // subclass.
            return String.Format("{0}:{1}", GetDeviceTypeString(), GetDeviceTypeId().DeviceIdToHexString());
        }

        public override string ToString()
        {
            return GetDeviceTypeId().ToString();
        }
    }
}
