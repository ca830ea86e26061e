/*
 * An input-family hardware device of type VI8 that holds audio input channels, digital control
 * inputs and control outputs. It also keeps status-monitoring and alarm flags, a bundle number and
 * two daisy-chaining settings. The three lists are created empty in the constructor and have no
 * setters, so callers fill them in place. A static helper maps a CobraNet bundle number back to
 * one of four bundle indices by asking BundleAllocation for the number allocated to each index.
 */
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Network;

using System;

namespace Teltetia.Core
{
    [Serializable]
    public class VI8 : HardwareDevice
    {
        #region Member Variables
        
        private BaseList<DeviceAudioInputChannel> inputChannels;
        private BaseList<DigitalControlInput> controlInputs;
        private BaseList<DeviceControlOutput> controlOutputs;

        private bool statusMonitoringEnabled;
        private bool secondaryPSUFaultTriggersAlarm;
        private bool secondaryNetworkFaultTriggersAlarm;

        /// <summary>
        /// Stored exactly as set. GetCobraNetBundleIndexFromBundleNumber does not read it and asks
        /// BundleAllocation instead.
        /// </summary>
        private ushort bundle;
        private VI8SODaisyChainingConfiguraton soDaisyChainingConfiguration;
        private VI8SIDaisyChainingConfiguraton siDaisyChainingConfiguration;

        #endregion

        #region Constructor

        public VI8()
        {
            controlInputs = new BaseList<DigitalControlInput>();
            controlOutputs = new BaseList<DeviceControlOutput>();
            inputChannels = new BaseList<DeviceAudioInputChannel>();
        }

        #endregion

        #region Public Interface

        public BaseList<DeviceAudioInputChannel> InputChannels
        {
            get { return inputChannels; }
        }

        public BaseList<DeviceControlOutput> ControlOutputs
        {
            get { return controlOutputs; }
        }
        public BaseList<DigitalControlInput> ControlInputs
        {
            get { return controlInputs; }
        }

        public bool StatusMonitoringEnabled
        {
            get { return statusMonitoringEnabled; }
            set { statusMonitoringEnabled = value; }
        }

        public bool SecondaryPSUFaultTriggersAlarm
        {
            get { return secondaryPSUFaultTriggersAlarm; }
            set { secondaryPSUFaultTriggersAlarm = value; }
        }

        public bool SecondaryNetworkFaultTriggersAlarm
        {
            get { return secondaryNetworkFaultTriggersAlarm; }
            set { secondaryNetworkFaultTriggersAlarm = value; }
        }

        #endregion

        #region Properties

        public override DeviceType DeviceType
        {
            get { return DeviceType.VI8; }
        }

        public ushort Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }

        public VI8SODaisyChainingConfiguraton SODaisyChainingConfiguration
        {
            get { return soDaisyChainingConfiguration; }
            set { soDaisyChainingConfiguration = value; }
        }

        public VI8SIDaisyChainingConfiguraton SIDaisyChainingConfiguration
        {
            get { return siDaisyChainingConfiguration; }
            set { siDaisyChainingConfiguration = value; }
        }

        #endregion

        #region Public methods

        public override string GetDeviceTypeString()
        {            
            return Resource.Resources.IdVI8;
        }

        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Input;
        }

        /// <summary>
        /// Tries indices 0 to 3 in order and returns true with the first index whose allocated
        /// number equals bundleNumber. For example, if indices 0 to 3 are allocated 100, 101, 102
        /// and 103, bundle 102 gives index 2. With no match it returns false and bundleIndex stays
        /// 0, which is also a valid index, so callers must check the return value. A null vi8
        /// throws NullReferenceException when its Id is read.
        /// </summary>
        public static bool GetCobraNetBundleIndexFromBundleNumber(VI8 vi8, ushort bundleNumber, out byte bundleIndex)
        {
            bundleIndex = 0;
            for(byte index = 0; index < 4; index++)
            {
                if(bundleNumber == BundleAllocation.GetAllocatedBundleNumber(DeviceType.VI8, vi8.Id, index))
                {
                    bundleIndex = index;
                    return true;
                }
            }
            return false;
        }
        #endregion
    }
}
