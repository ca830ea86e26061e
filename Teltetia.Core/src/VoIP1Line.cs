/*
 * One VoIP1 telephone line. It holds SIP identity and authentication, proxy and outbound proxy
 * endpoints, registration and SIP timers, session timer settings, the PRACK mode and SIPS keyword,
 * advanced options, and a card reference. The constructor gives the TelcoLine base a new
 * VoIP1LineLiveControl, so each line gets its own live-control object. Every other value is stored
 * exactly as set, with no checks.
 */
using Teltetia.Devices;
using Teltetia.Resource;

namespace Teltetia.Core
{
    public class VoIP1Line : TelcoLine
    {
        #region Member Variables

        private string sipExtension;
        private string sipDisplayName;
        private string sipDomain;
        private string authenticationUser;
        private string authenticationPassword;

        private string proxyAddress;
        /// <summary>
        /// Ports and timers are uints and accept any value. Nothing here limits them to a port
        /// range or orders them against each other.
        /// </summary>
        private uint proxyPort;
        private VoIP1ProxyVendor proxyVendor;
        private string outboundProxyAddress;
        private uint outboundProxyPort;
        /// <summary>
        /// The registration expiration, T1 timer and retransmit timeout are independent values, and
        /// no units are defined for them here.
        /// </summary>
        private uint registrationExpiration;
        private uint sipSignallingPort;
        private uint sipT1Timer;
        private uint sipRetransmitTimeout;

        /// <summary>
        /// The session refresher and both expirations keep their values even when
        /// sessionTimerEnable is false. sessionMinimumExpiration is not compared with
        /// sessionExpiration.
        /// </summary>
        private bool sessionTimerEnable;
        private VoIP1SessionRefresher sessionRefresher;
        private uint sessionExpiration;
        private uint sessionMinimumExpiration;

        private VoIP1Prack prack;
        private string sipsKeyword;

        /// <summary>
        /// Non-null after construction, but the AdvancedOptions setter can replace it or set it to
        /// null.
        /// </summary>
        private VoIP1LineAdvancedOptions advancedOptions;

        #endregion

        #region References
        
        /// <summary>
        /// Null on a new line, and only the VoIPCard setter assigns it. Code that walks from a line
        /// to its card must handle null.
        /// </summary>
        private VoIP1Card voipCard;

        #endregion

        /// <summary>
        /// The base constructor runs first with the new live-control object, and then
        /// advancedOptions is created. Both therefore exist before any caller can use the line.
        /// </summary>
        public VoIP1Line()
            : base(new VoIP1LineLiveControl())
        {
            advancedOptions = new VoIP1LineAdvancedOptions();
        }

        #region Public Interface

        public string SipExtension
        {
            get { return sipExtension; }
            set { sipExtension = value; }
        }

        public string SipDisplayName
        {
            get { return sipDisplayName; }
            set { sipDisplayName = value; }
        }

        public string SipDomain
        {
            get { return sipDomain; }
            set { sipDomain = value; }
        }

        public string AuthenticationUser
        {
            get { return authenticationUser; }
            set { authenticationUser = value; }
        }

        public string AuthenticationPassword
        {
            get { return authenticationPassword; }
            set { authenticationPassword = value; }
        }

        public string ProxyAddress
        {
            get { return proxyAddress; }
            set { proxyAddress = value; }
        }

        public uint ProxyPort
        {
            get { return proxyPort; }
            set { proxyPort = value; }
        }

        public VoIP1ProxyVendor ProxyVendor
        {
            get { return proxyVendor; }
            set { proxyVendor = value; }
        }

        public string OutboundProxyAddress
        {
            get { return outboundProxyAddress; }
            set { outboundProxyAddress = value; }
        }

        public uint OutboundProxyPort
        {
            get { return outboundProxyPort; }
            set { outboundProxyPort = value; }
        }

        public uint RegistrationExpiration
        {
            get { return registrationExpiration; }
            set { registrationExpiration = value; }
        }

        public uint SipSignallingPort
        {
            get { return sipSignallingPort; }
            set { sipSignallingPort = value; }
        }

        public uint SipT1Timer
        {
            get { return sipT1Timer; }
            set { sipT1Timer = value; }
        }

        public uint SipRetransmitTimeout
        {
            get { return sipRetransmitTimeout; }
            set { sipRetransmitTimeout = value; }
        }

        public bool SessionTimerEnable
        {
            get { return sessionTimerEnable; }
            set { sessionTimerEnable = value; }
        }

        public VoIP1SessionRefresher SessionRefresher
        {
            get { return sessionRefresher; }
            set { sessionRefresher = value; }
        }

        public uint SessionExpiration
        {
            get { return sessionExpiration; }
            set { sessionExpiration = value; }
        }

        public uint SessionMinimumExpiration
        {
            get { return sessionMinimumExpiration; }
            set { sessionMinimumExpiration = value; }
        }

        public VoIP1Prack Prack
        {
            get { return prack; }
            set { prack = value; }
        }

        public string SipsKeyword
        {
            get { return sipsKeyword; }
            set { sipsKeyword = value; }
        }

        // Advanced Options
        public VoIP1LineAdvancedOptions AdvancedOptions
        {
            get { return advancedOptions; }
            set { advancedOptions = value; }
        }

        public VoIP1Card VoIPCard
        {
            get { return voipCard; }
            set { voipCard = value; }
        }

        #endregion
    }
}
