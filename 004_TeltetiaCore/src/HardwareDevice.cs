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
        /// VHD is always true. Input modules are true unless they are PS, VIP or VI6; VPGA and VPGD
        /// use their own emergency flag. Output modules are true except VO4, and every other family
        /// is false.
        /// </summary>
        public virtual bool SupportsEmergency()
        {
            if(DeviceType == DeviceType.VHD)
                return true;

            if (GetDeviceFamily() == DeviceFamily.InputModule)
            {
                switch(DeviceType)
                {
                    case DeviceType.PS:
                    case DeviceType.VIP:
                    case DeviceType.VI6:
                        return false;

                    case DeviceType.VPGA:
                    case DeviceType.VPGD:
                        // The cast assumes VPGA and VPGD devices are always PagingStation
                        // instances; any other type here throws InvalidCastException.
                        return ((PagingStation)this).IsEmergencyPagingStation;

                    default:
                        return true;
                }
            }
            else if (GetDeviceFamily() == DeviceFamily.OutputModule)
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
