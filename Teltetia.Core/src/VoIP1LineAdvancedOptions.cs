/*
 * Holds one VoIP1 line's advanced TCP, RTP, QoS and NAT settings as independent fields, each
 * behind a plain get/set property with no required call order. Only the constructor does work: it
 * gives a non-null NAT public address, an empty STUN address and two distinct ToS objects. Every
 * other field keeps its default value (false or 0 for the bools and uints). VoIP1Line's
 * constructor creates one instance per line, though its AdvancedOptions setter lets a caller swap
 * in another instance.
 */
using System;
using System.Net;

using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// Per-line advanced options covering TCP, RTP, QoS and NAT. All values are stored without
    /// validation.
    /// </summary>
    public class VoIP1LineAdvancedOptions : BaseEntity
    {
        #region Member Variables

        private bool agcEnabled;

        // Application Layer Options
        private bool callerIdEnable;

        private bool useOneAudioFormat;

        // TCP Options
        private bool tcpNoDelay;
        private bool tcpProvideTimeStamp;
        private bool tcpPawEnable;
        private bool tcpRttAlgorithmEnable;
        private bool tcpUsePeerMSS;
        private bool tcpPermitSACK;
        private bool tcpSendSACK;
        private bool tcpFastRetransmit;

        // RTP Options
        private uint rtpPortStart;
        /// <summary>
        /// Nothing keeps RTPPortEnd at or above RTPPortStart. Both start at 0, and as uints they
        /// also accept values above 65535, such as 70000.
        /// </summary>
        private uint rtpPortEnd;
        private bool staticRTPPortEnable;
        private VoIP1SRTP srtp;

        private VoIP1EncodingRate encodingRate;

            // QoS
        private uint l2RTPUserPriority;
        /// <summary>
        /// The layer 2 priorities for RTP and call control are kept separately, start at 0 and have
        /// no upper bound.
        /// </summary>
        private uint l2CallControlUserPriority;

        /// <summary>
        /// RTP and call-control traffic each have a DiffServ mode here and a ToS object below. The
        /// two pairs are stored independently, and nothing here chooses which one applies.
        /// </summary>
        private QoSDiffServMode l3RTPTraffic;
        private QoSDiffServMode l3CallControlTraffic;

        private QoSToS l3RTPToS;
        private QoSToS l3CallControlToS;

        // NAT Options
        private VoIP1KeepAliveMode keepAliveMode;
        /// <summary>
        /// The interval starts at 0 and is stored whatever KeepAliveMode holds.
        /// </summary>
        private uint keepAliveInterval;

        private bool natStaticEnable;

        private IPAddress natStaticPublicAddress;
        /// <summary>
        /// The static NAT ports are stored even while NATStaticEnable is false, so turning it off
        /// keeps the earlier values.
        /// </summary>
        private uint natStaticRTPPort;
        private uint natStaticSignalingPort;

        private bool stunEnable;
        /// <summary>
        /// The STUN port starts at 0 and is kept separately from the address, whatever STUNEnable
        /// holds.
        /// </summary>
        private uint stunServerPort;
        private string stunServerAddress;
        

        #endregion

        /// <summary>
        /// Fields set here are never null after construction; every other string field defaults to
        /// null.
        /// </summary>
        public VoIP1LineAdvancedOptions()
        {
            // IPAddress.Any is the wildcard address 0.0.0.0. It gives readers a non-null value to
            // call members on until the setter stores something else.
            natStaticPublicAddress = IPAddress.Any;
            // The STUN address starts empty rather than null.
            stunServerAddress = String.Empty;

            // Two separate ToS objects are created, so the RTP and call-control ToS values never
            // alias each other.
            l3RTPToS = new QoSToS();
            l3CallControlToS = new QoSToS();
        }

        #region Public Interface

        public bool AGCEnabled
        {
            get { return agcEnabled; }
            set { agcEnabled = value; }
        }

        public bool CallerIdEnable
        {
            get { return callerIdEnable; }
            set { callerIdEnable = value; }
        }

        public bool UseOneAudioFormat
        {
            get { return useOneAudioFormat; }
            set { useOneAudioFormat = value; }
        }

        public bool TCPNoDelay
        {
            get { return tcpNoDelay; }
            set { tcpNoDelay = value; }
        }

        public bool TCPProvideTimeStamp
        {
            get { return tcpProvideTimeStamp; }
            set { tcpProvideTimeStamp = value; }
        }

        public bool TCPPawEnable
        {
            get { return tcpPawEnable; }
            set { tcpPawEnable = value; }
        }

        public bool TCPRttAlgorithmEnable
        {
            get { return tcpRttAlgorithmEnable; }
            set { tcpRttAlgorithmEnable = value; }
        }

        public bool TCPUsePeerMSS
        {
            get { return tcpUsePeerMSS; }
            set { tcpUsePeerMSS = value; }
        }

        public bool TCPPermitSACK
        {
            get { return tcpPermitSACK; }
            set { tcpPermitSACK = value; }
        }

        public bool TCPSendSACK
        {
            get { return tcpSendSACK; }
            set { tcpSendSACK = value; }
        }

        public bool TCPFastRetransmit
        {
            get { return tcpFastRetransmit; }
            set { tcpFastRetransmit = value; }
        }

        public uint RTPPortStart
        {
            get { return rtpPortStart; }
            set { rtpPortStart = value; }
        }

        public uint RTPPortEnd
        {
            get { return rtpPortEnd; }
            set { rtpPortEnd = value; }
        }

        public bool StaticRTPPortEnable
        {
            get { return staticRTPPortEnable; }
            set { staticRTPPortEnable = value; }
        }

        public VoIP1SRTP SRTP
        {
            get { return srtp; }
            set { srtp = value; }
        }

        public VoIP1EncodingRate EncodingRate
        {
            get { return encodingRate; }
            set { encodingRate = value; }
        }

        public uint L2RTPUserPriority
        {
            get { return l2RTPUserPriority; }
            set { l2RTPUserPriority = value; }
        }

        public uint L2CallControlUserPriority
        {
            get { return l2CallControlUserPriority; }
            set { l2CallControlUserPriority = value; }
        }

        public QoSToS L3RTPToS
        {
            get { return l3RTPToS; }
            // The setter accepts null. It also accepts the same instance that L3CallControlToS
            // holds, which would make the two settings alias and undo the constructor's
            // separation.
            set { l3RTPToS = value; }
        }

        public QoSToS L3CallControlToS
        {
            get { return l3CallControlToS; }
            // The same rules apply here: a null or shared instance is stored as given.
            set { l3CallControlToS = value; }
        }

        public QoSDiffServMode L3RTPTraffic
        {
            get { return l3RTPTraffic; }
            set { l3RTPTraffic = value; }
        }

        public QoSDiffServMode L3CallControlTraffic
        {
            get { return l3CallControlTraffic; }
            set { l3CallControlTraffic = value; }
        }

        public VoIP1KeepAliveMode KeepAliveMode
        {
            get { return keepAliveMode; }
            set { keepAliveMode = value; }
        }

        public uint KeepAliveInterval
        {
            get { return keepAliveInterval; }
            set { keepAliveInterval = value; }
        }

        public bool NATStaticEnable
        {
            get { return natStaticEnable; }
            set { natStaticEnable = value; }
        }

        public IPAddress NATStaticPublicAddress
        {
            get { return natStaticPublicAddress; }
            // Null is accepted here, so the constructor's non-null default holds only until this
            // setter is used.
            set { natStaticPublicAddress = value; }
        }

        public uint NATStaticRTPPort
        {
            get { return natStaticRTPPort; }
            set { natStaticRTPPort = value; }
        }

        public uint NATStaticSignalingPort
        {
            get { return natStaticSignalingPort; }
            set { natStaticSignalingPort = value; }
        }

        public bool STUNEnable
        {
            get { return stunEnable; }
            set { stunEnable = value; }
        }

        public uint STUNServerPort
        {
            get { return stunServerPort; }
            set { stunServerPort = value; }
        }

        public string STUNServerAddress
        {
            get { return stunServerAddress; } 
            // Null is stored as given, so after assignment callers can't count on the empty-string
            // default.
            set { stunServerAddress = value; }
        }

        #endregion
    }
}
