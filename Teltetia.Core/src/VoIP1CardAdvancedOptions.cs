/*
 * Two configuration holders for VoIP1 hardware. VoIP1CardAdvancedOptions groups card-wide
 * settings: DHCP and TFTP, host Ethernet, QoS, SIP transport and certificates.
 * VoIP1LineLiveControl extends the telco line live control with per-line levels, DTMF timing and
 * options, auto-answer, hold, dialing, voice activity detection and a codec list. Both are plain
 * property bags whose setters store values without any range or consistency check. VoIP1Line
 * builds a VoIP1LineLiveControl and passes it to its base constructor.
 */
using Teltetia.Devices;

namespace Teltetia.Core
{
    [System.Serializable]
    public class VoIP1CardAdvancedOptions : BaseEntity
    {
        #region Member Variables

        private TFTPServerMode tftpServerMode;
        /// <summary>
        /// Free text that is null until set. Nothing in this class parses it or ties it to
        /// tftpServerMode.
        /// </summary>
        private string tftpServerAddress;
        private uint dhcpCustomOption;

        private bool preferHostConfig;
        /// <summary>
        /// Enum fields such as this one start at their enum's zero value on a new instance, because
        /// the constructor does not assign them.
        /// </summary>
        private EthernetSpeed ethernetSpeed;
        private EthernetDuplex duplex;

        private bool padShortFrame;
        private bool acceptShortFrame;

        private QoS qoSMode;
        private uint l2OtherUserPriority;
        private QoSToS l3OtherToS;
        private QoSDiffServMode otherDiffServMode;

        private SIPTransport sipTransport;
        private VoIP1Certificate certificatePreference;
        /// <summary>
        /// The certificate strings are null until set. This class only stores them and reads no
        /// file.
        /// </summary>
        private string rootCertificateFile;
        private string customisedCertificateFile;
        private string certificateFile;
        private string privateKeyFile;

        #endregion

        /// <summary>
        /// Fills only one field: it creates a QoSToS, so L3OtherToS is non-null on a new instance
        /// unless a caller later sets it to null.
        /// </summary>
        public VoIP1CardAdvancedOptions()
        {
            l3OtherToS = new QoSToS();
        }

        #region Public Interface

        // DHCP Options
        public TFTPServerMode TftpServerMode
        {
            get { return tftpServerMode; }
            set { tftpServerMode = value; }
        }

        public string TftpServerAddress
        {
            get { return tftpServerAddress; }
            set { tftpServerAddress = value; }
        }

        public uint DhcpCustomOption
        {
            get { return dhcpCustomOption; }
            set { dhcpCustomOption = value; }
        }

        // Host Ethernet options
        public bool PreferHostConfig
        {
            get { return preferHostConfig; }
            set { preferHostConfig = value; }
        }

        public EthernetSpeed EthernetSpeed
        {
            get { return ethernetSpeed; }
            set { ethernetSpeed = value; }
        }

        public EthernetDuplex Duplex
        {
            get { return duplex; }
            set { duplex = value; }
        }

        public bool PadShortFrame
        {
            get { return padShortFrame; }
            set { padShortFrame = value; }
        }

        public bool AcceptShortFrame
        {
            get { return acceptShortFrame; }
            set { acceptShortFrame = value; }
        }

        // QoS Options
        public QoS QoSMode
        {
            get { return qoSMode; }
            set { qoSMode = value; }
        }

        public uint L2OtherUserPriority
        {
            get { return l2OtherUserPriority; }
            set { l2OtherUserPriority = value; }
        }

        public QoSToS L3OtherToS
        {
            get { return l3OtherToS; }
            set { l3OtherToS = value; }
        }

        public QoSDiffServMode OtherDiffServMode
        {
            get { return otherDiffServMode; }
            set { otherDiffServMode = value; }
        }

        // SIP Options
        public SIPTransport SipTransport
        {
            get { return sipTransport; }
            set { sipTransport = value; }
        }

        public VoIP1Certificate CertificatePreference
        {
            get { return certificatePreference; }
            set { certificatePreference = value; }
        }

        public string RootCertificateFile
        {
            get { return rootCertificateFile; }
            set { rootCertificateFile = value; }
        }

        public string CustomisedCertificateFile
        {
            get { return customisedCertificateFile; }
            set { customisedCertificateFile = value; }
        }

        public string CertificateFile
        {
            get { return certificateFile; }
            set { certificateFile = value; }
        }

        public string PrivateKeyFile
        {
            get { return privateKeyFile; }
            set { privateKeyFile = value; }
        }

        #endregion
    }

    /// <summary>
    /// Per-line control values added to the TelcoLineLiveControl base state. Levels are floats and
    /// timings are uints, and this class defines no units or limits for either.
    /// </summary>
    [System.Serializable]
    public class VoIP1LineLiveControl : TelcoLineLiveControl
    {
        #region Member Variables

        private float receiveLevel;
        private float transmitLevel;

        /// <summary>
        /// The on and off times are independent values. Neither is checked against the other or
        /// against zero.
        /// </summary>
        private uint dtmfOnTime;
        private uint dtmfOffTime;
        private bool localDtmfMute;
        private float localDtmfLevel;
        private float callProgressToneLevel;

        /// <summary>
        /// Enabling out-of-band DTMF leaves outOfBandDtmfPayload and dtmfViaSIPInfo unchanged,
        /// because each is stored on its own.
        /// </summary>
        private bool outOfBandDtmfEnable;
        private uint outOfBandDtmfPayload;
        private VoIP1DTMFSIPInfo dtmfViaSIPInfo;
        private VoIP1RingCount autoAnswerRingCount;
        private bool rfc2543StyleHold;
        private bool directURLDialing;

        /// <summary>
        /// vadThreshold keeps its value even while vadEnable is false.
        /// </summary>
        private bool vadEnable;
        private float vadThreshold;

        private BaseList<VoIP1CodecInfo> codecs;

        #endregion

        /// <summary>
        /// Creates the codec list empty. Codecs has no setter, so the list reference never changes
        /// and the codec set is edited through the list itself.
        /// </summary>
        public VoIP1LineLiveControl()
        {
            codecs = new BaseList<VoIP1CodecInfo>();
        }

        #region Public Interface

        public float ReceiveLevel
        {
            get { return receiveLevel; }
            set { receiveLevel = value; }
        }

        public float TransmitLevel
        {
            get { return transmitLevel; }
            set { transmitLevel = value; }
        }

        public uint DtmfOnTime
        {
            get { return dtmfOnTime; }
            set { dtmfOnTime = value; }
        }

        public uint DtmfOffTime
        {
            get { return dtmfOffTime; }
            set { dtmfOffTime = value; }
        }

        public bool LocalDtmfMute
        {
            get { return localDtmfMute; }
            set { localDtmfMute = value; }
        }

        public float LocalDtmfLevel
        {
            get { return localDtmfLevel; }
            set { localDtmfLevel = value; }
        }

        public float CallProgressToneLevel
        {
            get { return callProgressToneLevel; }
            set { callProgressToneLevel = value; }
        }

        public bool OutOfBandDtmfEnable
        {
            get { return outOfBandDtmfEnable; }
            set { outOfBandDtmfEnable = value; }
        }

        public uint OutOfBandDtmfPayload
        {
            get { return outOfBandDtmfPayload; }
            set { outOfBandDtmfPayload = value; }
        }

        public VoIP1DTMFSIPInfo DtmfViaSIPInfo
        {
            get { return dtmfViaSIPInfo; }
            set { dtmfViaSIPInfo = value; }
        }

        public VoIP1RingCount AutoAnswerRingCount
        {
            get { return autoAnswerRingCount; }
            set { autoAnswerRingCount = value; }
        }

        public bool RFC2543StyleHold
        {
            get { return rfc2543StyleHold; }
            set { rfc2543StyleHold = value; }
        }

        public bool DirectURLDialing
        {
            get { return directURLDialing; }
            set { directURLDialing = value; }
        }

        public bool VadEnable
        {
            get { return vadEnable; }
            set { vadEnable = value; }
        }

        public float VadThreshold
        {
            get { return vadThreshold; }
            set { vadThreshold = value; }
        }

        public BaseList<VoIP1CodecInfo> Codecs
        {
            get { return codecs; }
        }

        #endregion
    }
}
