/*
 * Describes a VO4e networked amplifier processor. Four flags choose whether a PoE or auxiliary
 * supply fault raises an alarm, another flag enables CobraNet output, and two lists hold its
 * control inputs and outputs. The device type is an enum constant and the type string comes from
 * the resources. The base constructor runs before the lists are made.
 */
using System;
using Teltetia.Framework;

using Teltetia.Devices;
using Teltetia.Resource;
using Teltetia.Network;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// Alarm flags default to false; control lists are created in the constructor and are
    /// read-only.
    /// </summary>
    [Serializable]
    public class VO4e : NetworkedAmplifierProcessor
    {
        /// <summary>
        /// The setters below store any value with no validation or change notice.
        /// </summary>
        private bool poe1FaultTriggersAlarm;
        private bool poe2FaultTriggersAlarm;
        private bool aux1FaultTriggersAlarm;
        private bool aux2FaultTriggersAlarm;
        
        //Control inputs and outputs.
        private BaseList<DeviceControlInput> controlInputs;
        /// <summary>
        /// Assigned once in the constructor, so callers add and remove entries on this list itself
        /// rather than replacing it.
        /// </summary>
        private BaseList<DeviceControlOutput> controlOutputs;

        // Cobra Net output enable
        private bool cobraNetOutputEnabled;
        /// <summary>
        /// Fixed type for every VO4e instance.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return (DeviceType.VO4e); }
        }

        #region Public Properties

        /// <summary>
        /// Each flag reads and writes only its own field, so setting one leaves the other three
        /// unchanged.
        /// </summary>
        public bool PoE1FaultTriggersAlarm
        {
            get { return (poe1FaultTriggersAlarm); }
            set { poe1FaultTriggersAlarm = value; }
        }

        public bool PoE2FaultTriggersAlarm
        {
            get { return (poe2FaultTriggersAlarm); }
            set { poe2FaultTriggersAlarm = value; }
        }

        public bool Aux1FaultTriggersAlarm
        {
            get { return (aux1FaultTriggersAlarm); }
            set { aux1FaultTriggersAlarm = value; }
        }

        public bool Aux2FaultTriggersAlarm
        {
            get { return (aux2FaultTriggersAlarm); }
            set { aux2FaultTriggersAlarm = value; }
        }

        public BaseList<DeviceControlOutput> ControlOutputs
        {
            get { return (controlOutputs); }
        }

        public BaseList<DeviceControlInput> ControlInputs
        {
            get { return (controlInputs); }
        }

        /// <summary>
        /// Independent of the fault flags and false until set.
        /// </summary>
        public bool CobraNetOutputEnabled
        {
            get { return (cobraNetOutputEnabled); }
            set { cobraNetOutputEnabled = value; }
        }

        #endregion 

        #region Construction and Destruction

        public VO4e()
            : base()
        {
            // Initialise Control Lists:
            controlInputs = new BaseList<DeviceControlInput>();
            controlOutputs = new BaseList<DeviceControlOutput>();
        }

        public override string GetDeviceTypeString()
        {
            // Looked up from the resources on each call, while DeviceType returns an enum
            // constant.
            return (Resources.IdVO4e);
        }

        #endregion
    }
}
