/*
 * Describes an output-family device that holds a sorted list of audio output channels, lists of
 * control inputs and outputs, and one output-enable flag. SupportsEmergency in the base class
 * returns false for it, because VO4 is the only output type excluded there.
 */
using System;
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class VO4 : HardwareDevice
    {
        /// <summary>
        /// Unlike the two control lists, this list has a public setter, so another instance can
        /// replace the one built in the constructor.
        /// </summary>
        private SortedDeviceAudioOutputChannelList outputChannels;

        private BaseList<DeviceControlInput> controlInputs;

        private BaseList<DeviceControlOutput> controlOutputs;

        private bool cobraNetOutputEnabled;

        public SortedDeviceAudioOutputChannelList OutputChannels
        {
            get
            {
                return outputChannels;
            }
            set
            {
                outputChannels = value;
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
        public override DeviceType DeviceType
        {
            get
            {
                return DeviceType.VO4;
            }
        }

        /// <summary>
        /// The Output family sends SupportsEmergency to its output branch, where the check against
        /// DeviceType.VO4 makes the result false.
        /// </summary>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Output;
        }

        public bool CobraNetOutputEnabled
        {
            get
            {
                return cobraNetOutputEnabled;
            }
            set
            {
                cobraNetOutputEnabled = value;
            }
        }

        /// <summary>
        /// Builds all three collections empty before any caller can reach them.
        /// </summary>
        public VO4()
        {
            controlInputs = new BaseList<DeviceControlInput>();
            controlOutputs = new BaseList<DeviceControlOutput>();
            outputChannels = new SortedDeviceAudioOutputChannelList();
        }
        public override string GetDeviceTypeString()
        {
            return Resources.IdVO4;
        }
    }
}
