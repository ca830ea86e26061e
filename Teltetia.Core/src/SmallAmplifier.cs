/*
 * Abstract base for small amplifier devices. It adds an E-variant flag, three flags choosing
 * whether PSU or auxiliary power faults raise an alarm, a list of audio input channels and a
 * per-channel list of ground-fault alarm flags. The ground-fault list starts empty, and its length
 * sets how many channels support ground-fault alarms. Channel numbers given to the get and set
 * methods are one-based, so each maps to list position channelNumber - 1.
 */
using System;
using System.Collections.Generic;

using Teltetia.Framework;
using Teltetia.Devices;
using System.Xml.Serialization;

namespace Teltetia.Core
{
    /// <summary>
    /// Abstract base type for small amplifier devices.
    /// </summary>
    [Serializable]
    public abstract class SmallAmplifier : NetworkedAmplifierProcessor
    {
        #region Private Members

        private bool isAnEVariant;

        private bool aux1PowerFaultTriggersAlarm;
        private bool aux2PowerFaultTriggersAlarm;
        private bool psuFaultTriggersAlarm;

        private BaseList<DeviceAudioInputChannel> inputChannels;

        /// <summary>
        /// This member is serialized.
        /// </summary>
        protected List<bool> channelGroundFaultTriggersAlarmList;

        #endregion

        #region Public Properties

        public int GetGroundFaultSupportedChannelCount()
        {
            // Returns zero until entries are added to the protected list.
            return ((channelGroundFaultTriggersAlarmList.Count));
        }

        public bool IsAnEVariant
        {
            get { return isAnEVariant; }
            set { isAnEVariant = value; }
        }
        
        public bool PsuFaultTriggersAlarm
        {
            get { return psuFaultTriggersAlarm; }
            set { psuFaultTriggersAlarm = value; }
        }

        public bool Aux1PowerFaultTriggersAlarm
        {
            get { return aux1PowerFaultTriggersAlarm; }
            set { aux1PowerFaultTriggersAlarm = value; }
        }

        public bool Aux2PowerFaultTriggersAlarm
        {
            get { return aux2PowerFaultTriggersAlarm; }
            set { aux2PowerFaultTriggersAlarm = value; }
        }

        public bool GetChannelGroundFaultTriggersAlarm(int channelNumber)
        {
            // Channel 1 reads entry 0. With three entries, channel 4 fails the count check and
            // returns false instead of indexing past the end.
            return ((channelGroundFaultTriggersAlarmList.Count > (channelNumber - 1) && channelGroundFaultTriggersAlarmList[channelNumber-1]));
        }

        public void SetChannelGroundFaultTriggersAlarm(int channelNumber, bool enabled)
        {
            // Channel numbers beyond the list are ignored silently, so this method can only change
            // entries that already exist and never grows the list.
            if (channelGroundFaultTriggersAlarmList.Count > (channelNumber - 1))
            {
                channelGroundFaultTriggersAlarmList[channelNumber - 1] = enabled;
            }
        }

        public BaseList<DeviceAudioInputChannel> InputChannels
        {
            get { return inputChannels; }
        }

        #endregion Public Properties

        #region Construction and Destruction
        
        protected SmallAmplifier() :
            base()
        {
            // Both lists are created here, before any derived constructor body runs, so derived
            // classes can fill them.
            inputChannels = new BaseList<DeviceAudioInputChannel>();
            channelGroundFaultTriggersAlarmList = new List<bool>();
        }

        #endregion
    }    
}
