/*
 * Turns user audio input events into XML-serialisable form and checks saved data against a live
 * event. The base class stores the input channel as device type, device id, channel number, bundle
 * and bundle channel, together with background mode, duck level, duration, signage and zone
 * proxies. The 1.6 class copies a live event into these fields plus a byte priority and compares
 * them back in the same order. The other derived class stores priority as a PagingPriority and has
 * only a parameterless constructor.
 */
using System;
using System.Collections.Generic;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /******** This class represents the User Input Event previously used for 1.6 file versions ********/
    [Serializable]
    public class UserAudioInputEventXmlProxy1Point6 : UserAudioInputEventXmlProxyBase
    {
        // Version 1.6
        private byte priority = 0x00;

        /// <summary>
        /// Defaults to 0 when the saved data has no priority.
        /// </summary>
        public byte Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Implicitly calls the base parameterless constructor, which tags the proxy as a user
        /// audio input event.
        /// </summary>
        public UserAudioInputEventXmlProxy1Point6()
        {
            // Nothing to do here.
        }

        public UserAudioInputEventXmlProxy1Point6(UserAudioInputEvent uaieEvent)
            : base(uaieEvent)
        {
            // The channel is saved twice, as a bundle and bundle channel and also as the hardware
            // device type, id and channel number.
            if (uaieEvent.InputChannel != null)
            {
                Bundle = uaieEvent.InputChannel.Bundle;
                BundleChannel = uaieEvent.InputChannel.BundleChannel;

                // The hardware fields can only be read through DeviceAudioInputChannel, which the
                // plain interface does not expose.
                DeviceAudioInputChannel dic = uaieEvent.InputChannel as DeviceAudioInputChannel;

                //This object cannot be null as it has to be an audio input device.
                HardwareDevice hd = dic.HardwareDevice;

                // The device type is stored narrowed to a byte.
                DeviceType = (byte)hd.DeviceType;
                
                DeviceId = hd.Id;

                Channel = dic.ChannelNumber;
            }
            else
            {
                // With no channel, every location field is written as 0, which IsTheSameAs reads
                // as "no channel".
                Bundle = 0;
                BundleChannel = 0;

                DeviceType = 0;
                DeviceId = 0;

                Channel = 0;
            }

            // The remaining scalar settings are copied straight across. The zones are then turned
            // into id proxies one per live zone.
            Priority = uaieEvent.Priority;

            BGMMode = uaieEvent.BackgroundMode;

            DuckLevel = uaieEvent.DuckLevel;

            Duration = uaieEvent.Duration;

            SignageEnabled = uaieEvent.SignageEnabled;
            SignageText = uaieEvent.SignageText;

            // Updated for version 1.6
            foreach (UserAudioInputEventZone uaiez in uaieEvent.ZoneList)
                UserInputZoneList.Add(new UserAudioInputEventZoneXmlProxy(uaiez));
        }

        /// <summary>
        /// Compares the saved channel, device, signage, timing and zone fields against the live event.
        /// </summary>
        public override bool IsTheSameAs(ScheduleEvent scheduleEvent)
        {
            // Runs the shared schedule checks first, so a change of date or world is caught before
            // the cast.
            if (!base.IsTheSameAs(scheduleEvent))
                return false;

            // New for V1.7.1
            UserAudioInputEvent uae = scheduleEvent as UserAudioInputEvent;

            // A schedule event of any other type is never treated as the same.
            if (uae == null)
                return false;

            // Check audio input channel device
            if (uae.InputChannel != null)
            {
                // The hardware checks below rely on this cast, as the constructor does.
                DeviceAudioInputChannel dic = uae.InputChannel as DeviceAudioInputChannel;

                if (Bundle != uae.InputChannel.Bundle)
                    return false;
                if (BundleChannel != uae.InputChannel.BundleChannel)
                    return false;
                if (Channel != dic.ChannelNumber)
                    return false;

                HardwareDevice hd = dic.HardwareDevice;
                if (DeviceType != (byte)hd.DeviceType)
                    return false;
                if (DeviceId != hd.Id)
                    return false;
            }
            else
            {
                // When the live event has no channel, the saved bundle, bundle channel and channel
                // number are each expected to be 0.
                if (Bundle != 0)
                    return false;
                if (BundleChannel != 0)
                    return false;
                if (Channel != 0)
                    return false;
            }

            if (Priority != uae.Priority)
                return false;

            if (BGMMode != uae.BackgroundMode)
                return false;

            // Compared exactly, with no tolerance.
            if (DuckLevel != uae.DuckLevel)
                return false;

            if (Duration != uae.Duration)
                return false;

            if (SignageEnabled != uae.SignageEnabled)
                return false;

            if (SignageText != uae.SignageText)
                return false;

            // Equal counts plus membership make up the zone test. Example: saved zones {2, 3}
            // match live zones {3, 2}, but not {2}.
            if (UserInputZoneList.Count != uae.ZoneList.Count)
                return false;

            // Each saved zone id searches the whole live list, so the order of zones does not
            // matter.
            foreach (UserAudioInputEventZoneXmlProxy uaiezx in UserInputZoneList)
            {
                bool foundIt = false;
                foreach (UserAudioInputEventZone new_zone in uae.ZoneList)
                {
                    if (uaiezx.IsTheSameAs(new_zone))
                    {
                        foundIt = true;
                        break;
                    }
                }
                if (!foundIt)
                    return false;
            }

            return true;
        }
    }

    [Serializable]
    public class UserAudioInputEventXmlProxy : UserAudioInputEventXmlProxyBase
    {
        /// <summary>
        /// Holds the priority as an enum instead of the byte that the 1.6 class uses.
        /// </summary>
        private PagingPriority priority;

        public PagingPriority Priority
        {
            get { return priority; }
            set { priority = value; }
        }

        /// <summary>
        /// Only a parameterless constructor exists, so instances are filled through setters, as
        /// XmlSerializer does.
        /// </summary>
        public UserAudioInputEventXmlProxy()
        {
            // Nothing to do here.
        }
    }

    /// <summary>
    /// Stores only the input and output settings shared by both user-input proxies. Each derived
    /// class adds its own priority field.
    /// </summary>
    [Serializable]
    public class UserAudioInputEventXmlProxyBase : ScheduleEventXmlProxy
    {
        private byte deviceType;
        private byte deviceId;
        private byte channel;
        private ushort bundle;
        private byte bundleChannel;

        /************** This list cannot be sorted as the Enhanced Aggrecates.SortedList is in the Teltetia.Global assembly **************/
        private List<UserAudioInputEventZoneXmlProxy> zones = new List<UserAudioInputEventZoneXmlProxy>();

        private BackGroundMode muteBGM;

        private float duckLevel;

        private int duration;

        private string signageText;
        private bool signageEnabled;

        // 1.1.0
        public byte Channel
        {
            get { return channel; }
            set { channel = value; }
        }

        // 1.1.0
        public byte DeviceType
        {
            get { return deviceType; }
            set { deviceType = value; }
        }

        public byte DeviceId
        {
            get { return deviceId; }
            set { deviceId = value; }
        }

        public ushort Bundle
        {
            get { return bundle; }
            set { bundle = value; }
        }

        public byte BundleChannel
        {
            get { return bundleChannel; }
            set { bundleChannel = value; }
        }

        public int Duration
        {
            get { return duration; }
            set { duration = value; }
        }

        /// <summary>
        /// The XML element name is BGMMode while the live property is BackgroundMode, and the
        /// constructor copies one into the other.
        /// </summary>
        public BackGroundMode BGMMode
        {
            get { return muteBGM; }
            set { muteBGM = value; }
        }

        public float DuckLevel
        {
            get { return duckLevel; }
            set { duckLevel = value; }
        }

        public string SignageText
        {
            get { return signageText; }
            set { signageText = value; }
        }

        public bool SignageEnabled
        {
            get { return signageEnabled; }
            set { signageEnabled = value; }
        }


        /************** New for 1.7 **************/
        /// <summary>
        /// Zone Id list without global flags.
        /// </summary>
        public List<UserAudioInputEventZoneXmlProxy> UserInputZoneList
        {
            get { return zones; }
            set { zones = value; }
        }

        /// <summary>
        /// Tags the proxy as a user audio input event. The arrays are set up by the chained base
        /// constructor.
        /// </summary>
        public UserAudioInputEventXmlProxyBase()
            : base(ScheduleEventType.UserAudioInput)
        {
            // Nothing to do here.
        }


        /// <summary>
        /// Copies only the shared schedule fields; the 1.6 derived constructor copies the rest.
        /// </summary>
        public UserAudioInputEventXmlProxyBase(UserAudioInputEvent uaieEvent)
            : base(uaieEvent)
        {
            // Nothing to do here.
        }
    }   
}
