/*
 * Builds and manages VoIP1 devices for a World. It creates a device with two cards and four lines,
 * filled with default network, SIP, QoS and audio settings, and it adds devices to and removes
 * them from the world's VoIP1s list while raising entity events. Create takes the device country
 * from the machine's current region through countryCodeMap. It takes the card time zone from the
 * deserialized time zone list, choosing the entry nearest the local UTC offset. Lines are laid out
 * two per card in card order, and IsVoIPCardEnabled relies on that layout to map a card back to
 * its lines.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Net;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.Framework.Xml;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Managers
{
    /// <summary>
    /// The list properties compute their values on each read and hold no state, so countryCodeMap,
    /// filled once per instance, is the only field the members share.
    /// </summary>
    public class VoIP1Manager : TelcoDeviceManager<VoIP1>
    {
        /// <summary>
        /// Maps three-letter ISO region names to device country codes. It is built once in the
        /// constructor and only read afterwards, by GetCurrentCountryCode; a region without a key
        /// falls back to USA.
        /// </summary>
        private Dictionary<string, VoIP1CountryCode> countryCodeMap;

        #region Constructors

        public VoIP1Manager()
        {
            // Keys go in through Add, which throws on a duplicate key, so each region name may
            // appear only once, even where two names map to the same country.
            countryCodeMap = new Dictionary<string, VoIP1CountryCode>();

            countryCodeMap.Add("ARG", VoIP1CountryCode.Argentina);
            countryCodeMap.Add("AUS", VoIP1CountryCode.Australia);
            countryCodeMap.Add("AUT", VoIP1CountryCode.Austria);
            countryCodeMap.Add("BHR", VoIP1CountryCode.Bahrain);
            countryCodeMap.Add("BEL", VoIP1CountryCode.Belgium);
            countryCodeMap.Add("BRA", VoIP1CountryCode.Brazil);
            countryCodeMap.Add("BGR", VoIP1CountryCode.Bulgaria);
            countryCodeMap.Add("CAN", VoIP1CountryCode.Canada);
            countryCodeMap.Add("CHL", VoIP1CountryCode.Chile);
            countryCodeMap.Add("CHN", VoIP1CountryCode.China);
            countryCodeMap.Add("COL", VoIP1CountryCode.Colombia);
            countryCodeMap.Add("HRV", VoIP1CountryCode.Croatia);
            countryCodeMap.Add("CUB", VoIP1CountryCode.Cuba);
            countryCodeMap.Add("CYP", VoIP1CountryCode.Cyprus);
            countryCodeMap.Add("CZE", VoIP1CountryCode.Czech_republic);
            countryCodeMap.Add("DNK", VoIP1CountryCode.Denmark);
            countryCodeMap.Add("ECU", VoIP1CountryCode.Ecuador);
            countryCodeMap.Add("EGY", VoIP1CountryCode.Egypt);
            countryCodeMap.Add("SLV", VoIP1CountryCode.El_Salvador);
            countryCodeMap.Add("FIN", VoIP1CountryCode.Finland);
            countryCodeMap.Add("FRA", VoIP1CountryCode.France);
            countryCodeMap.Add("DEU", VoIP1CountryCode.Germany);
            countryCodeMap.Add("GRC", VoIP1CountryCode.Greece);
            countryCodeMap.Add("GUM", VoIP1CountryCode.Guam);
            countryCodeMap.Add("HKG", VoIP1CountryCode.Hong_Kong);
            countryCodeMap.Add("HUN", VoIP1CountryCode.Hungary);
            countryCodeMap.Add("ISL", VoIP1CountryCode.Iceland);
            countryCodeMap.Add("IND", VoIP1CountryCode.India);
            countryCodeMap.Add("IDN", VoIP1CountryCode.Indonesia);
            countryCodeMap.Add("IRQ", VoIP1CountryCode.Iraq);
            countryCodeMap.Add("IRL", VoIP1CountryCode.Ireland);
            countryCodeMap.Add("ISR", VoIP1CountryCode.Israel);
            countryCodeMap.Add("ITA", VoIP1CountryCode.Italy);
            countryCodeMap.Add("JPN", VoIP1CountryCode.Japan);
            countryCodeMap.Add("JOR", VoIP1CountryCode.Jordan);
            countryCodeMap.Add("KAZ", VoIP1CountryCode.Kazakhstan);
            countryCodeMap.Add("KWT", VoIP1CountryCode.Kuwait);
            countryCodeMap.Add("LVA", VoIP1CountryCode.Latvia);
            countryCodeMap.Add("LBN", VoIP1CountryCode.Lebanon);
            countryCodeMap.Add("LUX", VoIP1CountryCode.Luxembourg);
            countryCodeMap.Add("MAC", VoIP1CountryCode.Macao);
            countryCodeMap.Add("MYS", VoIP1CountryCode.Malaysia);
            countryCodeMap.Add("MLT", VoIP1CountryCode.Malta);
            countryCodeMap.Add("MEX", VoIP1CountryCode.Mexico);
            countryCodeMap.Add("MAR", VoIP1CountryCode.Morocco);
            countryCodeMap.Add("NLD", VoIP1CountryCode.Netherlands);
            countryCodeMap.Add("NZL", VoIP1CountryCode.New_Zealand);
            countryCodeMap.Add("NGA", VoIP1CountryCode.Nigeria);
            countryCodeMap.Add("NOR", VoIP1CountryCode.Norway);
            countryCodeMap.Add("OMN", VoIP1CountryCode.Oman);
            countryCodeMap.Add("PAK", VoIP1CountryCode.Pakistan);
            countryCodeMap.Add("PER", VoIP1CountryCode.Peru);
            countryCodeMap.Add("PHL", VoIP1CountryCode.Philippines);
            countryCodeMap.Add("POL", VoIP1CountryCode.Poland);
            countryCodeMap.Add("PRT", VoIP1CountryCode.Portugal);
            // These keys must match the region name that RegionInfo actually reports for the region,
            // which differs between older and current platforms. If none does, lookup falls back to USA.
            countryCodeMap.Add("ROM", VoIP1CountryCode.Romania);
            countryCodeMap.Add("ROU", VoIP1CountryCode.Romania);
            countryCodeMap.Add("RUS", VoIP1CountryCode.Russia);
            countryCodeMap.Add("SAU", VoIP1CountryCode.Saudi_Arabia);
            countryCodeMap.Add("SGP", VoIP1CountryCode.Singapore);
            countryCodeMap.Add("SVK", VoIP1CountryCode.Slovakia);
            countryCodeMap.Add("SVN", VoIP1CountryCode.Slovenia);
            countryCodeMap.Add("ZAF", VoIP1CountryCode.South_Africa);
            countryCodeMap.Add("KOR", VoIP1CountryCode.South_Korea);
            countryCodeMap.Add("ESP", VoIP1CountryCode.Spain);
            countryCodeMap.Add("LKA", VoIP1CountryCode.Sri_Lanka);
            countryCodeMap.Add("SWE", VoIP1CountryCode.Sweden);
            countryCodeMap.Add("CHE", VoIP1CountryCode.Switzerland);
            countryCodeMap.Add("SYR", VoIP1CountryCode.Syria);
            countryCodeMap.Add("TWN", VoIP1CountryCode.Taiwan);
            countryCodeMap.Add("THA", VoIP1CountryCode.Thailand);
            countryCodeMap.Add("TUR", VoIP1CountryCode.Turkey);
            countryCodeMap.Add("UKR", VoIP1CountryCode.Ukraine);
            countryCodeMap.Add("GBR", VoIP1CountryCode.United_Kingdom);
            countryCodeMap.Add("USA", VoIP1CountryCode.USA);
            countryCodeMap.Add("VNM", VoIP1CountryCode.Vietnam);
            countryCodeMap.Add("YEM", VoIP1CountryCode.Yemen);
        }

        #endregion

        #region Override methods
        /// <summary>
        /// Upper bound on how many VoIP1 devices one World may hold; CanAdd compares the world's
        /// count against it.
        /// </summary>
        protected override int SystemLimit
        {
            get
            {
                return SystemLimits.MaxVoIP1s;
            }
        }
        #endregion

        #region Properties

        /// <summary>
        /// Deserializes the embedded time zone XML on every read, so each access returns a new
        /// list. Create reads it once into a local and searches that copy.
        /// </summary>
        public List<TelcoTimeZone> TelcoTimeZones
        {
            get
            {
                return GenericXmlStreamer.DeserializeXml<List<TelcoTimeZone>>(Properties.Resources.timezones);
            }
        }

        /// <summary>
        /// Powers of two from 64 to 1024: the loop doubles i and stops when it reaches 2048, giving
        /// 64, 128, 256, 512 and 1024. Create uses the top value, 1024, as the card default.
        /// </summary>
        public List<uint> TimeSyncIntervals
        {
            get
            {
                List<uint> intervals = new List<uint>();

                for (uint i = 64; i <= 1024; i *= 2)
                {
                    intervals.Add(i);
                }
                return intervals;
            }
        }

        /// <summary>
        /// Eighteen values, 20 through 190 in steps of 10. Each entry is 10 below the entry at the
        /// same position in MaxJitterBufferList, and the codec default minimum of 40 is the third
        /// entry.
        /// </summary>
        public List<uint> MinJitterBufferList
        {
            get
            {
                List<uint> jitterList = new List<uint>();

                for (uint i = 20; i <= 190; i += 10)
                {
                    jitterList.Add(i);
                }

                return jitterList;
            }
        }

        /// <summary>
        /// Eighteen values, 30 through 200 in steps of 10; the codec default maximum of 200 is the
        /// last entry.
        /// </summary>
        public List<uint> MaxJitterBufferList
        {
            get
            {
                List<uint> jitterList = new List<uint>();

                for (uint i = 30; i <= 200; i += 10)
                {
                    jitterList.Add(i);
                }

                return jitterList;
            }
        }

        #endregion

        #region Methods

        /// <summary>
        /// True while the world holds fewer devices than SystemLimit. If the limit were 8, a world
        /// with 7 devices could add one more and a world with 8 could not.
        /// </summary>
        public override bool CanAdd(World world)
        {
            return (world.VoIP1s.Count < SystemLimit);
        }

        /// <summary>
        /// Appends first and then raises OnEntityAdded, so handlers already see the device in
        /// world.VoIP1s.
        /// </summary>
        protected override void AddDeviceToWorld(World world, VoIP1 voip1)
        {
            world.VoIP1s.Add(voip1);
            OnEntityAdded(this, voip1);
        }

        /// <summary>
        /// Parameterless override used by CreateAndAssignId; it delegates to Create(false).
        /// </summary>
        public override VoIP1 Create()
        {
            return Create(false);
        }

        /// <summary>
        /// Builds a complete device in memory without adding it to any World. The order is
        /// defaults, then country, then CardQty cards, then CardQty * 2 lines that point back at
        /// those cards. The cards must exist before the line loop, because each line reads its
        /// card's SIP transport to choose its ports.
        /// </summary>
        public VoIP1 Create(bool isEVariant)
        {
            VoIP1 voip1 = new VoIP1();

            voip1.Name = Resources.IdVoIP1;
            voip1.Description = Resources.IdVoIP1;
            // SetDefaults runs before the assignments that follow, so any value it gives Country
            // or CardQty is replaced by them.
            SetDefaults(voip1);
            // Country is stored as the numeric value of the enum member chosen from the machine's
            // current region.
            voip1.Country = (uint)GetCurrentCountryCode();
            // CardQty drives both loops below: 2 cards and 2 * 2 = 4 lines.
            voip1.CardQty = 2;

            // Stays 0 when the time zone list is null.
            int timezoneNumber = 0;
            List<TelcoTimeZone> timezones = TelcoTimeZones;

            if (timezones != null)
            {
                // Offset for the current moment, so any daylight saving in effect now is included.
                // A +1 hour zone observing summer time gives 2.0.
                TimeSpan span = TimeZone.CurrentTimeZone.GetUtcOffset(DateTime.Now);

                float currentHoursDiff = (float)span.TotalHours;

                // Starting at 24 means a non-exact entry wins only if it is closer than 24 hours.
                // If none is, nearestPos stays 0 and the first entry is used.
                float minDiff = 24.0f;
                int nearestPos = 0;

                for (int i = 0; i < timezones.Count; i++)
                {
                    float diff = Math.Abs(timezones[i].HoursDiff - currentHoursDiff);

                    // An exact match takes over even after an earlier exact match, so of several
                    // entries at the local offset the last is picked. Otherwise the strict
                    // less-than keeps the first of equally close entries: with local +5.5 and
                    // entries 5.0 then 6.0, both differ by 0.5 and 5.0 is chosen.
                    if (diff == 0.0f)
                    {
                        minDiff = diff;
                        nearestPos = i;
                    }
                    else if (diff > 0.0f && diff < minDiff)
                    {
                        minDiff = diff;
                        nearestPos = i;
                    }
                }
                timezoneNumber = timezones[nearestPos].ZoneNumber;
            }

            // Card numbers are 1-based: the post-increment gives 1 to the first card and 2 to the
            // second. IsVoIPCardEnabled depends on this numbering.
            byte cardNumber = 1;
            for (int cardIndex = 0; cardIndex < voip1.CardQty; ++cardIndex)
            {
                // New cards default to DHCP with VLAN off and every static address set to
                // IPAddress.Any. Time sync is SNTP every 1024, the top of TimeSyncIntervals, using
                // the time zone found above. Daylight saving is on when the local zone is in
                // daylight time at creation.
                VoIP1Card newVoipCard = new VoIP1Card
                {
                    HardwareDevice = voip1,
                    CardNumber = cardNumber++,
                    VlanEnable = false,
                    VlanId = 1,
                    DhcpEnable = true,
                    Domain = string.Empty,
                    IPAddress = IPAddress.Any,
                    SubnetMask = IPAddress.Any,
                    Gateway = IPAddress.Any,
                    PrimaryDns = IPAddress.Any,
                    SecondaryDns = IPAddress.Any,
                    TimeSynchronisationMode = TimeSynchronisationMode.SNTP,
                    SntpAddress = string.Empty,
                    DaylightSavingEnable = TimeZoneInfo.Local.IsDaylightSavingTime(DateTime.Now),
                    TimeSynchronisationInterval = 1024,
                    TimeZone = timezoneNumber,
                    SynchronisedTime = string.Empty,
                };

                // Setting Advanced Options
                newVoipCard.AdvancedOptions.TftpServerMode = TFTPServerMode.DHCP66;
                newVoipCard.AdvancedOptions.TftpServerAddress = string.Empty;
                newVoipCard.AdvancedOptions.DhcpCustomOption = 150;
                newVoipCard.AdvancedOptions.PreferHostConfig = true;
                newVoipCard.AdvancedOptions.EthernetSpeed = EthernetSpeed.Speed100;
                newVoipCard.AdvancedOptions.Duplex = EthernetDuplex.Full;
                newVoipCard.AdvancedOptions.PadShortFrame = true;
                newVoipCard.AdvancedOptions.AcceptShortFrame = true;

                // Card-level QoS covers traffic other than RTP and call control: DiffServ mode,
                // layer-2 priority 2 and class CS0. Per-line RTP and call-control QoS are set in
                // the line loop.
                newVoipCard.AdvancedOptions.QoSMode = QoS.DiffServ;
                newVoipCard.AdvancedOptions.L2OtherUserPriority = 2;
                newVoipCard.AdvancedOptions.L3OtherToS.Precedence = 0;
                newVoipCard.AdvancedOptions.L3OtherToS.MinDelay = false;
                newVoipCard.AdvancedOptions.L3OtherToS.MaxThroughput = true;
                newVoipCard.AdvancedOptions.L3OtherToS.MaxReliability = false;
                newVoipCard.AdvancedOptions.L3OtherToS.MinCost = false;
                newVoipCard.AdvancedOptions.OtherDiffServMode = QoSDiffServMode.CS0;

                // SIP advanced option
                newVoipCard.AdvancedOptions.SipTransport = SIPTransport.UDP;
                newVoipCard.AdvancedOptions.CertificatePreference = VoIP1Certificate.AcceptAll;
                newVoipCard.AdvancedOptions.RootCertificateFile = string.Empty;
                newVoipCard.AdvancedOptions.CustomisedCertificateFile = string.Empty;
                newVoipCard.AdvancedOptions.CertificateFile = string.Empty;
                newVoipCard.AdvancedOptions.PrivateKeyFile = string.Empty;

                // Cards are added in card-number order, so Cards[0] is card 1 and Cards[1] is card
                // 2, which the line loop's lineIndex / 2 relies on.
                voip1.Cards.Add(newVoipCard);
            }

            for (int lineIndex = 0; lineIndex < voip1.CardQty * 2; lineIndex++)
            {
                VoIP1Line voip1Line = new VoIP1Line();
                // SetDefaults receives the line index and runs before the line's own fields are
                // set, so the assignments that follow take precedence for the same members.
                SetDefaults(voip1, voip1Line, lineIndex);

                // Display numbers are 1-based, so lineIndex 0 is named with the IdVoIPLine text
                // followed by 1.
                voip1Line.Name = string.Format("{0} {1}", Resources.IdVoIPLine, lineIndex + 1);
                voip1Line.Description = Resources.IdVoIPLine;

                voip1Line.VoIPCard = voip1.Cards[lineIndex / 2];
                voip1Line.SipExtension = string.Empty;
                voip1Line.SipDisplayName = string.Empty;
                voip1Line.SipDomain = string.Empty;
                voip1Line.AuthenticationUser = string.Empty;
                voip1Line.AuthenticationPassword = string.Empty;
                voip1Line.ProxyAddress = string.Empty;
                // Ports follow the card's transport, which is UDP at this point. Proxy and
                // outbound proxy therefore get 5060, and signalling gets 5060 on even lines and
                // 5062 on odd lines.
                voip1Line.ProxyPort = GetDefaultProxyPortBasedOnSIPTransport(voip1Line.VoIPCard.AdvancedOptions.SipTransport);

                voip1Line.ProxyVendor = VoIP1ProxyVendor.Generic;
                voip1Line.OutboundProxyAddress = string.Empty;
                voip1Line.OutboundProxyPort = GetDefaultProxyPortBasedOnSIPTransport(voip1Line.VoIPCard.AdvancedOptions.SipTransport);
                voip1Line.SipSignallingPort = GetDefaultSignallingPortBasedOnSIPTransportAndLineIndex(voip1Line.VoIPCard.AdvancedOptions.SipTransport, lineIndex);
                // The retransmit timeout of 32000 is 64 times the T1 timer of 500.
                voip1Line.RegistrationExpiration = 3600;
                voip1Line.SipT1Timer = 500;
                voip1Line.SipRetransmitTimeout = 32000;

                voip1Line.SessionTimerEnable = true;
                voip1Line.SessionRefresher = VoIP1SessionRefresher.UAC;
                // The session expiration of 1800 stays above the minimum of 90 set on the next
                // line.
                voip1Line.SessionExpiration = 1800;
                voip1Line.SessionMinimumExpiration = 90;
                voip1Line.Prack = VoIP1Prack.Supported;
                voip1Line.SipsKeyword = string.Empty;

                // Setting Advanced Options
                voip1Line.AdvancedOptions.AGCEnabled = false;
                voip1Line.AdvancedOptions.CallerIdEnable = true;
                voip1Line.AdvancedOptions.UseOneAudioFormat = true;
                voip1Line.AdvancedOptions.TCPNoDelay = true;
                voip1Line.AdvancedOptions.TCPProvideTimeStamp = false;
                voip1Line.AdvancedOptions.TCPPawEnable = false;
                voip1Line.AdvancedOptions.TCPRttAlgorithmEnable = false;
                voip1Line.AdvancedOptions.TCPUsePeerMSS = false;
                voip1Line.AdvancedOptions.TCPPermitSACK = false;
                voip1Line.AdvancedOptions.TCPSendSACK = false;
                voip1Line.AdvancedOptions.TCPFastRetransmit = false;

                // The two lines of a card get disjoint RTP ranges, 10000 to 14999 and 15000 to
                // 19999, and different NAT static ports. The NAT signalling ports, 5060 and 5062,
                // equal the UDP signalling ports chosen above for even and odd lines.
                if ((lineIndex % 2) == 0)
                {
                    voip1Line.AdvancedOptions.RTPPortStart = 10000;
                    voip1Line.AdvancedOptions.RTPPortEnd = 14999;
                    voip1Line.AdvancedOptions.NATStaticRTPPort = 20000;
                    voip1Line.AdvancedOptions.NATStaticSignalingPort = 5060;
                }
                else
                {
                    voip1Line.AdvancedOptions.RTPPortStart = 15000;
                    voip1Line.AdvancedOptions.RTPPortEnd = 19999;
                    voip1Line.AdvancedOptions.NATStaticRTPPort = 25000;
                    voip1Line.AdvancedOptions.NATStaticSignalingPort = 5062;
                }

                voip1Line.AdvancedOptions.StaticRTPPortEnable = false;
                voip1Line.AdvancedOptions.SRTP = VoIP1SRTP.Disabled;
                voip1Line.AdvancedOptions.EncodingRate = VoIP1EncodingRate.Rate6Point3;
                voip1Line.AdvancedOptions.L2RTPUserPriority = 6;
                voip1Line.AdvancedOptions.L2CallControlUserPriority = 6;
                // RTP and call control both use precedence 6, but only RTP asks for minimum delay.
                // The DiffServ classes are EF for RTP and CS3 for call control.
                voip1Line.AdvancedOptions.L3RTPToS.Precedence = 6;
                voip1Line.AdvancedOptions.L3RTPToS.MinDelay = true;
                voip1Line.AdvancedOptions.L3RTPToS.MaxThroughput = true;
                voip1Line.AdvancedOptions.L3RTPToS.MaxReliability = false;
                voip1Line.AdvancedOptions.L3RTPToS.MinCost = false;
                voip1Line.AdvancedOptions.L3CallControlToS.Precedence = 6;
                voip1Line.AdvancedOptions.L3CallControlToS.MinDelay = false;
                voip1Line.AdvancedOptions.L3CallControlToS.MaxThroughput = true;
                voip1Line.AdvancedOptions.L3CallControlToS.MaxReliability = false;
                voip1Line.AdvancedOptions.L3CallControlToS.MinCost = false;
                voip1Line.AdvancedOptions.L3RTPTraffic = QoSDiffServMode.EF;
                voip1Line.AdvancedOptions.L3CallControlTraffic = QoSDiffServMode.CS3;
                voip1Line.AdvancedOptions.KeepAliveMode = VoIP1KeepAliveMode.None;
                voip1Line.AdvancedOptions.KeepAliveInterval = 20;
                voip1Line.AdvancedOptions.NATStaticEnable = false;
                voip1Line.AdvancedOptions.STUNEnable = false;
                voip1Line.AdvancedOptions.STUNServerPort = 3478;
                voip1Line.AdvancedOptions.STUNServerAddress = string.Empty;

                // Setting Live Controls
                VoIP1LineLiveControl voip1LineLiveControl = voip1Line.LiveControl as VoIP1LineLiveControl;

                voip1LineLiveControl.CompLimitEnable = false;
                voip1LineLiveControl.CompLimitAttack = 10.0;
                voip1LineLiveControl.CompLimitRelease = 1000.0;
                voip1LineLiveControl.CompLimitRatio = 2.0;
                voip1LineLiveControl.CompLimitThreshold = 0.0;
                voip1LineLiveControl.CompLimitSoftKnee = false;
                voip1LineLiveControl.InputTrimLevel = 0.0f;
                voip1LineLiveControl.OutputTrimLevel = 0.0f;
                voip1LineLiveControl.PreambleTrimLevel = 0.0f;
                voip1LineLiveControl.PromptTrimLevel = 0.0f;

                // Five second-order low-pass filters numbered 1 to 5, each inactive with zero gain
                // at 1000 and Q 1.414.
                for (int biquadEqIndex = 0; biquadEqIndex < 5; biquadEqIndex++)
                {
                    DeviceBiquadEq biquadEq = new DeviceBiquadEq();

                    biquadEq.Order = BiquadEqOrders.Second;
                    biquadEq.Type = BiquadEqTypes.LowPass;
                    biquadEq.Frequency = 1000.0;
                    biquadEq.Gain = 0.0;
                    biquadEq.FilterNumber = (byte)(biquadEqIndex + 1);
                    biquadEq.IsActive = false;
                    biquadEq.Q = 1.414;

                    voip1LineLiveControl.BiquadEqs.Add(biquadEq);
                }

                voip1LineLiveControl.ReceiveLevel = 0.0f;
                voip1LineLiveControl.TransmitLevel = 0.0f;

                voip1LineLiveControl.DtmfOnTime = 50;
                voip1LineLiveControl.DtmfOffTime = 50;
                voip1LineLiveControl.LocalDtmfMute = false;
                voip1LineLiveControl.LocalDtmfLevel = -10;
                voip1LineLiveControl.CallProgressToneLevel = -20;

                voip1LineLiveControl.OutOfBandDtmfEnable = true;
                voip1LineLiveControl.OutOfBandDtmfPayload = 101;
                voip1LineLiveControl.DtmfViaSIPInfo = VoIP1DTMFSIPInfo.Off;
                voip1LineLiveControl.AutoAnswerRingCount = VoIP1RingCount.Ring2;
                voip1LineLiveControl.RFC2543StyleHold = false;
                voip1LineLiveControl.DirectURLDialing = false;

                voip1LineLiveControl.VadEnable = true;
                voip1LineLiveControl.VadThreshold = -40.0f;

                // Setting default Codec
                voip1LineLiveControl.Codecs.Add(CreateCodecInfo(VoIP1Codec.G722));
                voip1LineLiveControl.Codecs.Add(CreateCodecInfo(VoIP1Codec.G729AB));
                voip1LineLiveControl.Codecs.Add(CreateCodecInfo(VoIP1Codec.G722));
                voip1LineLiveControl.Codecs.Add(CreateCodecInfo(VoIP1Codec.G711A));
                voip1LineLiveControl.Codecs.Add(CreateCodecInfo(VoIP1Codec.G711U));

                // Lines are appended in lineIndex order, so Lines[n] belongs to card n / 2 + 1.
                voip1.Lines.Add(voip1Line);
            }
            return voip1;
        }


        /// <summary>
        /// Looks up the three-letter name of RegionInfo.CurrentRegion, which follows the current
        /// culture settings. A region reporting DEU yields Germany, and any name not in
        /// countryCodeMap yields USA.
        /// </summary>
        public VoIP1CountryCode GetCurrentCountryCode()
        {
            RegionInfo regionInfo = RegionInfo.CurrentRegion;

            if (countryCodeMap.ContainsKey(regionInfo.ThreeLetterISORegionName))
            {
                return countryCodeMap[regionInfo.ThreeLetterISORegionName];
            }

            return VoIP1CountryCode.USA;
        }

        /// <summary>
        /// Creates a device, attaches it to the world and gives it an id, but does not add it to
        /// world.VoIP1s or raise OnEntityAdded. The name is rebuilt after id assignment because it
        /// embeds the id: id 3 gives the IdVoIP1 text followed by (3).
        /// </summary>
        public override VoIP1 CreateAndAssignId(World world)
        {
            VoIP1 voip1 = Create();

            voip1.World = world;
            IdManager.AssignNextAvailableId(voip1);
            voip1.Name = String.Format("{0} ({1})", Resources.IdVoIP1, voip1.Id);
            voip1.Description = Resources.IdVoIP1;

            return voip1;
        }

        /// <summary>
        /// List.Remove returns false when the device is not in its world's list; then no event
        /// fires and false is returned. voip1.World must be set, because the list is reached
        /// through it.
        /// </summary>
        public override bool Delete(VoIP1 voip1)
        {
            if (voip1.World.VoIP1s.Remove(voip1))
            {
                OnEntityDeleted(this, voip1);

                return true;
            }
            return false;
        }

        /// <summary>
        /// A card counts as enabled when at least one of its two lines is enabled, and the first
        /// enabled line ends the loop. Line positions come from the layout Create builds: card 1
        /// checks Lines[0] and Lines[1], and card 2 checks Lines[2] and Lines[3].
        /// </summary>
        public bool IsVoIPCardEnabled(VoIP1 voip1, VoIP1Card card)
        {
            // VoIP1Card may enable or disable based on its internal lines status.
            bool enable = false;
            int linesPerCard = 2;

            for (int lineIndex = 0; lineIndex < linesPerCard; lineIndex++)
            {
                // The position is (CardNumber - 1) * 2 + lineIndex, so CardNumber 2 with lineIndex
                // 1 gives 3. CardNumber must be at least 1 and the device must hold that card's
                // lines, or the index falls outside Lines.
                int linesPos = (card.CardNumber - 1) * linesPerCard + lineIndex;
                if (voip1.Lines[linesPos].Enabled)
                {
                    // At least one internal line is enabled
                    enable = true;
                    break;
                }
            }
            return enable;
        }
        #endregion

        #region Support Methods
        /// <summary>
        /// TLS gets 5061 and every other transport 5060, the standard SIP ports. Create calls this
        /// for both the proxy and the outbound proxy port.
        /// </summary>
        public uint GetDefaultProxyPortBasedOnSIPTransport(SIPTransport transport)
        {
            if (transport == SIPTransport.TLS)
            {
                return 5061;
            }

            return 5060;
        }

        /// <summary>
        /// Even line indexes get the same ports as the proxy helper. Odd indexes add 2, giving 5062
        /// without TLS and 5063 with it, so the two lines of a card signal on different ports.
        /// </summary>
        public uint GetDefaultSignallingPortBasedOnSIPTransportAndLineIndex(SIPTransport transport, int lineIndex)
        {
            if ((lineIndex % 2) == 0)
            {
                if (transport == SIPTransport.TLS)
                {
                    return 5061;
                }

                return 5060;
            }
            else
            {
                if (transport == SIPTransport.TLS)
                {
                    return 5063;
                }
                return 5062;
            }
        }

        /// <summary>
        /// Each default codec entry is enabled with jitter buffer bounds 40 and 200, values found
        /// in MinJitterBufferList and MaxJitterBufferList.
        /// </summary>
        private VoIP1CodecInfo CreateCodecInfo(VoIP1Codec codec)
        {
            return new VoIP1CodecInfo
            {
                Codec = codec,
                Enable = true,
                MinJitterBuffer = 40,
                MaxJitterBuffer = 200,
            };
        }
        #endregion
    }
}
