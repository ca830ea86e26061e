/*
 * Device model for the TTS1 processor, whose Model can also be TTS2 or TTS1e. It holds network
 * addresses, nurse call settings and groups, and the nurse call configuration both as a proxy
 * object and as raw bytes. DeviceType stays TTS1 whatever Model is, while GetDeviceTypeString
 * picks the display name from Model.
 */
using System;
using System.Net;
using Teltetia.Core.Xml;
using Teltetia.Devices;
using Teltetia.Framework;
using Teltetia.Resource;

namespace Teltetia.Core
{
    [Serializable]
    public class TTS1 : HardwareDevice
    {
        private NurseCallCommunicationsSettings communicationsSettings;
        private BaseList<NurseCallGroup> nurseCallGroups;
        private TTSVoice defaultNurseCallVoice;
        private bool nurseCallEnabled;
        private bool heartBeatEnabled;
        /// <summary>
        /// The proxy and the byte array are separate fields with plain setters; neither is derived
        /// from the other here, so setting one leaves the other unchanged.
        /// </summary>
        private NurseCallConfigXMLProxy nurseCallConfigXmlProxy;
        private byte[] nurseCallConfigurationXmlInBytes;
        private TTSModel ttsModel;
        private IPAddress primaryIpAddress = IPAddress.Any;
        private IPAddress primaryNetmask = IPAddress.Any;

        public IPAddress PrimaryIPAddress
        {
            get { return primaryIpAddress; }
            set { primaryIpAddress = value; }
        }

        public IPAddress PrimaryNetmask
        {
            get { return primaryNetmask; }
            set { primaryNetmask = value; }
        }

        /// <summary>
        /// Fixed to DeviceType.TTS1 for every Model value.
        /// </summary>
        public override DeviceType DeviceType
        {
            get { return DeviceType.TTS1; }
        }


        public TTSModel Model
        {
            get
            {
                return ttsModel;
            }
            set
            {
                ttsModel = value;
            }
        }

        /// <summary>
        /// Always reports the Processor family.
        /// </summary>
        public override DeviceFamily GetDeviceFamily()
        {
            return DeviceFamily.Processor;
        }

        public bool NurseCallEnabled
        {
            get { return nurseCallEnabled; }
            set { nurseCallEnabled = value; }
        }

        public bool HeartBeatEnabled
        {
            get { return heartBeatEnabled; }
            set { heartBeatEnabled = value; }
        }

        public NurseCallCommunicationsSettings NurseCallCommunicationsSettings
        {
            get { return communicationsSettings; }
            set { communicationsSettings = value; }
        }

        public BaseList<NurseCallGroup> NurseCallGroups
        {
            get { return nurseCallGroups; }
            set { nurseCallGroups = value; }
        }

        public TTSVoice DefaultNurseCallVoice
        {
            get
            {
                return defaultNurseCallVoice;
            }
            set
            {
                defaultNurseCallVoice = value;
            }
        }

        public NurseCallConfigXMLProxy NurseCallConfigXmlProxy
        {
            get { return nurseCallConfigXmlProxy; }
            set { nurseCallConfigXmlProxy = value; }
        }

        public byte[] NurseCallConfigurationXmlInBytes
        {
            get { return nurseCallConfigurationXmlInBytes; }
            set { nurseCallConfigurationXmlInBytes = value; }
        }

        /// <summary>
        /// Creates the group list and the communications settings so both are non-null on a new
        /// device; the voice, proxy, bytes and model keep their defaults.
        /// </summary>
        public TTS1()
        {
            nurseCallGroups = new BaseList<NurseCallGroup>();
            communicationsSettings = new NurseCallCommunicationsSettings();
        }

        public override String GetDeviceTypeString()
        {
            // TTS2 and TTS1e get their own display names; any other Model value falls back to the
            // TTS1 name.
            if (Model == TTSModel.TTS2)
            {
                return Resources.IdTTS2;
            }
            else if (Model == TTSModel.TTS1e)
            {
                return Resources.IdTTS1e;
            }
            return Resources.IdTTS1;
        }
    }
}
