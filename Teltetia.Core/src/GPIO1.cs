/*
 * Describes a GPIO1 hardware device for configuration: it owns a list of control outputs, an
 * optional option module, and five flags that each decide whether one kind of fault raises an
 * alarm. The device type, type string and family come from overrides that return constants, so
 * every instance reports DeviceType.GPIO1 and the Controller family whatever its settings.
 */
using System;

using Teltetia.Framework;
using Teltetia.Devices;
using Teltetia.Resource;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// Hardware model for a GPIO1 device, which reports itself in the Controller family; each flag
    /// chooses whether that fault raises an alarm.
    /// </summary>
    [Serializable]
    public class GPIO1 : HardwareDevice
    {
        /// <summary>
        /// Created once in the constructor and exposed only through a getter, so callers can change
        /// its contents but cannot replace the list.
        /// </summary>
        private BaseList<DeviceControlOutput> controlOutputs;
        /// <summary>
        /// Not set by the constructor, so it stays null until assigned, and code reading
        /// OptionModule must allow for that.
        /// </summary>
        private GPIO1OptionModule optionModule;
        /// <summary>
        /// Each of these flags starts as false, so no fault raises an alarm until its flag is set.
        /// </summary>
        private bool secondaryNetworkFaultTriggersAlarm;
        private bool aux1PowerSupplyFaultTriggersAlarm;
        private bool aux2PowerSupplyFaultTriggersAlarm;
        private bool poe1PowerSupplyFaultTriggersAlarm;
        private bool poe2PowerSupplyFaultTriggersAlarm;

        public BaseList<DeviceControlOutput> ControlOutputs
        {
            get { return controlOutputs; }
        }

        public GPIO1OptionModule OptionModule
        {
            get { return optionModule; } 
            set { optionModule = value; }
        }

        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get { return secondaryNetworkFaultTriggersAlarm; }
            set { secondaryNetworkFaultTriggersAlarm = value; }
        }

        public bool Aux1PowerSupplyFaultTriggersAlarm
        {
            get { return aux1PowerSupplyFaultTriggersAlarm; }
            set { aux1PowerSupplyFaultTriggersAlarm = value; }
        }

        public bool Aux2PowerSupplyFaultTriggersAlarm
        {
            get { return aux2PowerSupplyFaultTriggersAlarm; }
            set { aux2PowerSupplyFaultTriggersAlarm = value; }
        }

        public bool Poe1PowerSupplyFaultTriggersAlarm
        {
            get { return poe1PowerSupplyFaultTriggersAlarm; }
            set { poe1PowerSupplyFaultTriggersAlarm = value; }
        }

        public bool Poe2PowerSupplyFaultTriggersAlarm
        {
            get { return poe2PowerSupplyFaultTriggersAlarm; }
            set { poe2PowerSupplyFaultTriggersAlarm = value; }
        }

        /// <summary>
        /// Returns a constant rather than a stored value.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.GPIO1 ; }
        }

        public GPIO1() :
            base()
        {
            // Initialise lists:
            controlOutputs = new BaseList<DeviceControlOutput>();
        }

        public override string GetDeviceTypeString()
        {
            return Resources.IdGPIO1;
        }

        /// <summary>
        /// Reports Controller even though the device type is GPIO1, so anything that groups devices
        /// by family places this device with the controllers.
        /// </summary>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Controller;
        }
    }
}
