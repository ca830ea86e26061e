/*
 * Describes an input-family device that holds lists of audio input channels, control inputs,
 * control outputs and preambles, plus a preamble mode and four per-channel flags. Its type and
 * family overrides feed the base class, so GetDeviceTypeId pairs DeviceType.VI6 with the entity
 * Id, and SupportsEmergency returns false for this type even though its family is Input.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class VI6 : HardwareDevice
    {
        /// <summary>
        /// The constructor creates this list and only a getter exposes it, so callers can change
        /// its contents but never replace the list itself.
        /// </summary>
        private BaseList<DeviceAudioInputChannel> inputChannels;

        private BaseList<DeviceControlInput> controlInputs;

        private BaseList<DeviceControlOutput> controlOutputs;

        private SortedPreambleList preambles;

        /// <summary>
        /// One flag per channel, numbered 1 to 4. Each is stored and returned as set, with no check
        /// against the number of input channels.
        /// </summary>
        private bool ch1RmpMode;

        private bool ch2RmpMode;

        private bool ch3RmpMode;

        private bool ch4RmpMode;

        private PreambleMode preambleMode;

        public PreambleMode PreambleMode
        {
            get
            {
                return preambleMode;
            }
            set
            {
                preambleMode = value;
            }
        }
        public BaseList<DeviceAudioInputChannel> InputChannels
        {
            get
            {
                return inputChannels;
            }
        }

        public BaseList<DeviceControlOutput> ControlOutputs
        {
            get
            {
                return controlOutputs;
            }
        }

        public BaseList<DeviceControlInput> ControlInputs
        {
            get
            {
                return controlInputs;
            }
        }
        public SortedPreambleList Preambles
        {
            get
            {
                return preambles;
            }
        }

        public bool CH1RMPMode
        {
            get
            {
                return ch1RmpMode;
            }
            set
            {
                ch1RmpMode = value;
            }
        }

        public bool CH2RMPMode
        {
            get
            {
                return ch2RmpMode;
            }
            set
            {
                ch2RmpMode = value;
            }
        }

        public bool CH3RMPMode
        {
            get
            {
                return ch3RmpMode;
            }
            set
            {
                ch3RmpMode = value;
            }
        }

        public bool CH4RMPMode
        {
            get
            {
                return ch4RmpMode;
            }
            set
            {
                ch4RmpMode = value;
            }
        }

        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.VI6;
            }
        }

        /// <summary>
        /// All four lists start empty, so none of them is null once construction finishes.
        /// </summary>
        public VI6()
        {
            controlInputs = new BaseList<DeviceControlInput>();
            controlOutputs = new BaseList<DeviceControlOutput>();
            inputChannels = new BaseList<DeviceAudioInputChannel>();
            preambles = new SortedPreambleList();
        }

        /// <summary>
        /// GetDeviceTypeAndIdDisplayString in the base class joins this string and the hex device
        /// id with a colon.
        /// </summary>
        public override string GetDeviceTypeString() {
            return Resources.IdVI6;
        }

        /// <summary>
        /// Returning Input sends SupportsEmergency into its input branch, where VI6 is one of the
        /// three excluded types and the result is false.
        /// </summary>
        public override DeviceFamily GetDeviceFamily() {
            return DeviceFamily.Input;
        }

    }
}
