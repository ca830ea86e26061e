/*
 * Extends the inherited serial line settings with nurse call options: the RTS and DTR line flags,
 * the protocol to parse, a legacy mode flag and an area field width, and a passive mode switch.
 * Every member is a plain field-backed property with no checks, so any value is kept as given.
 */
using System.IO.Ports;
using Teltetia.Devices;
using Resource = Teltetia.Resource.Resources;

namespace Teltetia.Core
{
    public class NurseCallCommunicationsSettings : SerialCommunication
    {
        private bool rtsEnable;
        private bool dtrEnable;
        private NurseCallProtocol nurseCallProtocol;
        private bool raulandLegacyMode;
        private int raulandAreaFieldWidth;
        private bool passiveModeEnable;

        public bool RtsEnable
        {
            get { return (rtsEnable); }
            set { rtsEnable = value; }
        }

        public bool DtrEnable
        {
            get { return (dtrEnable); }
            set { dtrEnable = value; }
        }

        public NurseCallProtocol NurseCallProtocol
        {
            get { return (nurseCallProtocol); }
            set { nurseCallProtocol = value; }
        }

        public bool RaulandLegacyMode
        {
            get { return (raulandLegacyMode); }
            set { raulandLegacyMode = value; }
        }

        /// <summary>
        /// Stored as given with no range check, so zero is the default and negative values are not
        /// rejected here.
        /// </summary>
        public int RaulandAreaFieldWidth
        {
            get { return (raulandAreaFieldWidth); }
            set { raulandAreaFieldWidth = value; }
        }

        public bool PassiveModeEnable
        {
            get { return (passiveModeEnable); }
            set { passiveModeEnable = value; }
        }
    }
}
