/*
 * Holds VoIP and SIP settings for a device as plain fields with get/set properties, plus a list of
 * CodecValue entries, each a codec name with an on/off flag. The codec list can be written to and
 * read from comma-separated text, rebuilt from the static codecNames list, pruned to it, or topped
 * up from it. Those methods modify allowedCodecs in place, so any order of calls works on the list
 * the object currently holds. Clone builds a fresh VoIPConfig and hands it to CopyTo, which
 * assigns every field and rebuilds the codec entries as new objects.
 */
using System;
using System.Collections.Generic;
using Teltetia.Resource;
using System.Net;
using System.Xml.Serialization;
using Teltetia.Devices;

namespace Teltetia.Core
{
    /// <summary>
    /// One entry of the allowed-codec list. It turns into text as name, splitChar, then flag, so an
    /// enabled G.722 codec becomes "G.722|True", and FromString reads that form back.
    /// </summary>
    [Serializable]
    public class CodecValue
    {

        private string name;

        private bool enabled;

        private const char splitChar = '|';

        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        public bool Enabled
        {
            get
            {
                return this.enabled;
            }
            set
            {
                this.enabled = value;
            }
        }

        /// <summary>
        /// Boolean formatting gives "True" or "False", so a disabled GSM codec yields "GSM|False";
        /// a null name gives "|False".
        /// </summary>
        public override string ToString()
        {
            return String.Format("{0}{1}{2}", this.name, CodecValue.splitChar, this.enabled);
        }

        /// <summary>
        /// Fills this object from text written by ToString: "U-LAW|True" gives name U-LAW and
        /// enabled true.
        /// </summary>
        public void FromString(string value)
        {
            string[] values = value.Split(CodecValue.splitChar);

            // Text with no separator, or with more than one, leaves the object untouched, so a new
            // CodecValue keeps a null Name; AllowedCodecsFromString uses that null to skip the
            // entry.
            if (values.Length == 2)
            {
                this.name = values[0];
                bool tempEnabled = false;

                // A flag that Boolean.TryParse rejects, such as "GSM|yes", still keeps the name
                // but sets enabled to false. TryParse ignores case, so "true" and "TRUE" both
                // enable the codec.
                if (!Boolean.TryParse(values[1], out tempEnabled))
                {
                    this.enabled = false;
                }
                else
                {
                    this.enabled = tempEnabled;
                }
            }
        }

        public CodecValue()
        {

        }
    }

    /// <summary>
    /// Generic VoIPConfig properties
    /// </summary>
    [Serializable]
    public class VoIPConfig : ICloneable
    {
        #region Member variables
        /// <summary>
        /// The address fields start as IPAddress.Any rather than null, so a new config reports a
        /// usable value before anything is set.
        /// </summary>
        private IPAddress voipAddress = IPAddress.Any;
        private IPAddress voipNetMask = IPAddress.Any;
        private IPAddress voipGateway = IPAddress.Any;
        private bool useDedicatedVoIPPort;

        //SIP Account Management
        private string userName;
        private string password;

        // Security
        private bool allowCallFromAnyUser;

        //Call Limits
        private byte callLimit;

        // NAT
        private bool qualify;
        private bool canInvite;
        private Insecure insecure;

        // Registration
        private int maxRegistrationTime;
        private int minRegistrationTime;
        private int defaultRegistrationTime;

        // Timers
        private int sipT1Timer;
        private int rtpTimeout;

        private DualToneMultiFrequency dtmfMode;

        // Codecs
        private int maxJitterBuffer;
        /// <summary>
        /// Created empty by the constructor; the codec methods below clear, index and add to it
        /// without checking for null.
        /// </summary>
        private List<CodecValue> allowedCodecs;

        // Headers
        private bool sendCompactS1Headers;

        //DSCP Settings
        private QoS qos;
        private byte ipPrecedence;
        private bool lowDelay;
        private bool reliability;
        private bool maxThroughput;
        private bool minCost;
        private bool allowNonStandardG726;

        //DSCP Vovida RTP Code Point Settings
        private DifferentiatedServicesCodePoint dscpForSignalling;
        private DifferentiatedServicesCodePoint dscpForRtp;

        //PIN Code
        private bool pinCodeEnabled;

        //DTMF Tone for Status Check
        private string dtmfTones;
        private byte dtmfTonesWaitTimeout;
        #endregion

        public VoIPConfig()
        {
            this.allowedCodecs = new List<CodecValue>();
        }

        #region Properties

        /// <summary>
        /// [XmlIgnore] keeps this property out of XML serialization, as it does for NetMask,
        /// Gateway and UseDedicatedVoIPPort; these values survive only through other means such as
        /// CopyTo.
        /// </summary>
        [XmlIgnore]
        public IPAddress IPAddress
        {
            get
            {
                return voipAddress;
            }
            set
            {
                voipAddress = value;
            }
        }

        [XmlIgnore]
        public IPAddress NetMask
        {
            get
            {
                return voipNetMask;
            }
            set
            {
                voipNetMask = value;
            }
        }

        [XmlIgnore]
        public IPAddress Gateway
        {
            get
            {
                return voipGateway;
            }
            set
            {
                voipGateway = value;
            }
        }
        [XmlIgnore]
        public bool UseDedicatedVoIPPort
        {
            get
            {
                return useDedicatedVoIPPort;
            }
            set
            {
                useDedicatedVoIPPort = value;
            }
        }
        public string UserName
        {
            get
            {
                return userName;
            }
            set
            {
                userName = value;
            }
        }

        public string Password
        {
            get
            {
                return password;
            }
            set
            {
                password = value;
            }
        }

        public bool AllowCallFromAnyUser
        {
            get
            {
                return allowCallFromAnyUser;
            }
            set
            {
                allowCallFromAnyUser = value;
            }
        }

        public byte CallLimit
        {
            get
            {
                return callLimit;
            }
            set
            {
                callLimit = value;
            }
        }

        public bool Qualify
        {
            get
            {
                return qualify;
            }
            set
            {
                qualify = value;
            }
        }

        public bool CanInvite
        {
            get
            {
                return canInvite;
            }
            set
            {
                canInvite = value;
            }
        }

        public Insecure Insecure
        {
            get
            {
                return insecure;
            }
            set
            {
                insecure = value;
            }
        }

        public int MaxRegistrationTime
        {
            get
            {
                return maxRegistrationTime;
            }
            set
            {
                maxRegistrationTime = value;
            }
        }

        public int MinRegistrationTime
        {
            get
            {
                return minRegistrationTime;
            }
            set
            {
                minRegistrationTime = value;
            }
        }

        public int DefaultRegistrationTime
        {
            get
            {
                return defaultRegistrationTime;
            }
            set
            {
                defaultRegistrationTime = value;
            }
        }

        public int SipT1Timer
        {
            get
            {
                return sipT1Timer;
            }
            set
            {
                sipT1Timer = value;
            }
        }

        public int RtpTimeout
        {
            get
            {
                return rtpTimeout;
            }
            set
            {
                rtpTimeout = value;
            }
        }

        public DualToneMultiFrequency DtmfMode
        {
            get
            {
                return dtmfMode;
            }
            set
            {
                dtmfMode = value;
            }
        }

        public int MaxJitterBuffer
        {
            get
            {
                return maxJitterBuffer;
            }
            set
            {
                maxJitterBuffer = value;
            }
        }

        public bool SendCompactS1Headers
        {
            get
            {
                return sendCompactS1Headers;
            }
            set
            {
                sendCompactS1Headers = value;
            }
        }

        public QoS Qos
        {
            get
            {
                return qos;
            }
            set
            {
                qos = value;
            }
        }

        public byte IpPrecedence
        {
            get
            {
                return ipPrecedence;
            }
            set
            {
                ipPrecedence = value;
            }
        }

        public bool LowDelay
        {
            get
            {
                return lowDelay;
            }
            set
            {
                lowDelay = value;
            }
        }

        public bool Reliability
        {
            get
            {
                return reliability;
            }
            set
            {
                reliability = value;
            }
        }

        public bool MaxThroughput
        {
            get
            {
                return maxThroughput;
            }
            set
            {
                maxThroughput = value;
            }
        }


        public bool MinCost
        {
            get
            {
                return minCost;
            }
            set
            {
                minCost = value;
            }
        }

        public DifferentiatedServicesCodePoint DscpForSignaling
        {
            get
            {
                return dscpForSignalling;
            }
            set
            {
                dscpForSignalling = value;
            }
        }

        public DifferentiatedServicesCodePoint DscpForRtp
        {
            get
            {
                return dscpForRtp;
            }
            set
            {
                dscpForRtp = value;
            }
        }

        
        /// <summary>
        /// The setter keeps the caller's list object itself, so later changes to that list show up
        /// here.
        /// </summary>
        public List<CodecValue> AllowedCodecs
        {
            get
            {
                return allowedCodecs;
            }
            set
            {
                allowedCodecs = value;
            }
        }

        public bool PinCodeEnabled
        {
            get
            {
                return pinCodeEnabled;
            }
            set
            {
                pinCodeEnabled = value;
            }
        }

        public bool AllowNonStandardG726
        {
            get
            {
                return allowNonStandardG726;
            }
            set
            {
                allowNonStandardG726 = value;
            }
        }

        public string DtmfTones
        {
            get
            {
                return dtmfTones;
            }
            set
            {
                dtmfTones = value;
            }
        }

        public byte DtmfTonesWaitTimeout
        {
            get
            {
                return dtmfTonesWaitTimeout;
            }
            set
            {
                dtmfTonesWaitTimeout = value;
            }
        }

        #endregion

        /// <summary>
        /// Joins the text of each entry with commas. A-LAW enabled and GSM disabled give
        /// "A-LAW|True,GSM|False". The loop leaves one trailing comma, which TrimEnd removes. An
        /// empty list gives an empty string. The result is the format that AllowedCodecsFromString
        /// reads back.
        /// </summary>
        public string AllowedCodecsToString()
        {
            string list = string.Empty;

            foreach (CodecValue codecValue in this.allowedCodecs)
            {
                list += codecValue.ToString() + ",";
            }

            list = list.TrimEnd(',');
            return list;
        }

        /// <summary>
        /// The list is cleared first, so the input replaces the current codecs rather than being
        /// merged into them. A comma-split entry that did not parse is skipped, so an empty input
        /// string leaves the list empty. A null input throws after the list has already been cleared.
        /// </summary>
        public void AllowedCodecsFromString(string values)
        {
            this.allowedCodecs.Clear();

            string[] entries = values.Split(',');

            foreach (string value in entries)
            {
                CodecValue codecValue = new CodecValue();

                // An entry without exactly one '|', such as a blank piece from an empty input,
                // leaves Name null.
                codecValue.FromString(value);

                if (codecValue.Name != null)
                {
                    this.allowedCodecs.Add(codecValue);
                }
            }
        }

        /// <summary>
        /// Rebuilds the list in codecNames order, one entry per supported codec, all with the same
        /// flag; earlier entries and their flags are dropped. With the six names below,
        /// GenerateCodecList(false) gives six disabled codecs.
        /// </summary>
        public void GenerateCodecList(bool codecsEnabled)
        {
            this.allowedCodecs.Clear();

            for (int i = 0; i < VoIPConfig.codecNames.Count; i++)
            {
                CodecValue codecValue = new CodecValue();
                codecValue.Name = codecNames[i];
                codecValue.Enabled = codecsEnabled;
                allowedCodecs.Add(codecValue);
            }
        }

        /// <summary>
        /// Removes entries whose name is not in codecNames. The loop runs from the end so that a
        /// removal does not shift entries not yet checked. List.Contains compares names with case,
        /// so "g.722" is removed even though FindCodecByName would treat it as G.722. Duplicate
        /// entries of a supported name are kept.
        /// </summary>
        public void SanitiseCodecList()
        {
            for (int i = allowedCodecs.Count - 1; i >= 0; i--)
            {
                CodecValue codec = allowedCodecs[i];

                if (!VoIPConfig.codecNames.Contains(codec.Name))
                {
                    allowedCodecs.Remove(codec);
                }
            }
        }

        /// <summary>
        /// Appends each supported codec missing from the list, enabled, in codecNames order.
        /// Existing entries keep their flag and position. The match ignores case, so a list holding
        /// only "gsm|False" keeps that entry and gains A-LAW, U-LAW, G.722, G.726 and G.726AAL2,
        /// all enabled.
        /// </summary>
        public void EnsureAllSupportedCodecsAreLoaded()
        {
            for (int i = 0; i < VoIPConfig.codecNames.Count; i++)
            {
                if (this.FindCodecByName(VoIPConfig.codecNames[i]) == -1)
                {
                    CodecValue codecValue = new CodecValue();
                    codecValue.Name = codecNames[i];
                    codecValue.Enabled = true;
                    allowedCodecs.Add(codecValue);
                }
            }
        }

        #region ICloneable Members

        /// <summary>
        /// The constructor's empty codec list is replaced by CopyTo, so the clone never shares its
        /// list with this object.
        /// </summary>
        public object Clone()
        {
            VoIPConfig voipConfig = new VoIPConfig();
            CopyTo(voipConfig);
            return voipConfig;
        }

        #endregion

        #region Copy Method
        /// <summary>
        /// allowedCodecs is copied into a new list of new CodecValue objects, so a change to the
        /// codecs of one does not show up in the other.
        /// </summary>
        public void CopyTo(VoIPConfig rval)
        {
            // Each field of rval is overwritten, the credentials included. The IPAddress fields
            // end up referring to the same objects in both configs.
            rval.voipAddress = voipAddress;
            rval.voipNetMask = voipNetMask;
            rval.voipGateway = voipGateway;
            rval.useDedicatedVoIPPort = useDedicatedVoIPPort;
            rval.userName = userName;
            rval.password = password;
            rval.allowCallFromAnyUser = allowCallFromAnyUser;
            rval.callLimit = callLimit;
            rval.qualify = qualify;
            rval.canInvite = canInvite;
            rval.insecure = insecure;
            rval.maxRegistrationTime = maxRegistrationTime;
            rval.minRegistrationTime = minRegistrationTime;
            rval.defaultRegistrationTime = defaultRegistrationTime;
            rval.sipT1Timer = sipT1Timer;
            rval.rtpTimeout = rtpTimeout;
            rval.dtmfMode = dtmfMode;
            rval.maxJitterBuffer = maxJitterBuffer;
            rval.sendCompactS1Headers = sendCompactS1Headers;
            rval.qos = qos;
            rval.ipPrecedence = ipPrecedence;
            rval.lowDelay = lowDelay;
            rval.reliability = reliability;
            rval.maxThroughput = maxThroughput;
            rval.minCost = minCost;
            rval.allowNonStandardG726 = allowNonStandardG726;
            rval.dscpForSignalling = dscpForSignalling;
            rval.dscpForRtp = dscpForRtp;
            // A null list stays null in the target instead of becoming an empty list.
            rval.allowedCodecs = allowedCodecs == null ? null : allowedCodecs.ConvertAll(c => { CodecValue copy = new CodecValue(); copy.Name = c.Name; copy.Enabled = c.Enabled; return copy; });
            rval.pinCodeEnabled = pinCodeEnabled;
            rval.dtmfTones = dtmfTones;
            rval.dtmfTonesWaitTimeout = dtmfTonesWaitTimeout;
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Returns the index of the first entry whose name matches, ignoring case, or -1 when none
        /// does. Equals is called on each entry's Name, so every entry is expected to have a
        /// non-null name.
        /// </summary>
        private int FindCodecByName(string codecName)
        {
            int result = -1;

            for (int i = 0; i < this.allowedCodecs.Count; i++)
            {
                if (this.allowedCodecs[i].Name.Equals(codecName, StringComparison.OrdinalIgnoreCase))
                {
                    result = i;
                    break;
                }
            }

            return result;
        }


        /// <summary>
        /// Returns the static list itself, not a copy, so a change a caller makes to it changes
        /// what every VoIPConfig treats as supported.
        /// </summary>
        public static List<string> GetSupportedVoIPCodecs()
        {
            return codecNames;
        }

        /// <summary>
        /// The supported codec names in the order GenerateCodecList and
        /// EnsureAllSupportedCodecsAreLoaded add them; SanitiseCodecList checks names against this
        /// list with case.
        /// </summary>
        private static List<string> codecNames = new List<string>(new string[] {"A-LAW",
                                                                                "U-LAW",
                                                                                "G.722",
                                                                                "GSM",
                                                                                "G.726",
                                                                                "G.726AAL2",
                                                                                });
        #endregion
    }
}
