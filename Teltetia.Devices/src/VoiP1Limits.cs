namespace Teltetia.Devices
{
    /// <summary>
    /// This class defines the defined inital values for the VoIP1
    /// </summary>
    public static class VoIP1Limits
    {        
        #region Constants

        /// <summary>
        /// This field defines the minimum VLAN ID range allowed for the VLAN settings.
        /// </summary>
        public const uint VlanIdMin = 0;

        /// <summary>
        /// This field defines the maximum VLAN ID range allowed for the VLAN settings.
        /// </summary>
        public const uint VlanIdMax = 4094;

        /// <summary>
        /// This field defines the minimum value allowed for the DHCP Custom Option.
        /// </summary>
        public const uint DhcpCustomOptionMin = 128;

        /// <summary>
        /// This field defines the maximum value allowed for the DHCP Custom Option.
        /// </summary>
        public const uint DhcpCustomOptionMax = 254;

        /// <summary>
        /// This field defines the minimum value for the User Priority in the QoS.
        /// </summary>
        public const uint QoSUserPriorityMin = 0;

        /// <summary>
        /// This field defines the maximum value for the User Priority in the QoS.
        /// </summary>
        public const uint QoSUserPriorityMax = 7;

        /// <summary>
        /// This field defines the minimum value for the Precedence in the QoS.
        /// </summary>
        public const uint QoSPrecedenceMin = 0;

        /// <summary>
        /// This field defines the maximum value for the Precedence in the QoS.
        /// </summary>
        public const uint QoSPrecedenceMax = 7;

        /// <summary>
        /// This field defines the minimum value allowed for the Network port.
        /// </summary>
        public const uint NetworkPortMin = 2000;

        /// <summary>
        /// This field defines the maximum value allowed for the Network port.
        /// </summary>
        public const uint NetworkPortMax = 65535;

        /// <summary>
        /// This field defines the minimum value allowed for the SIP Registration Expiration.
        /// </summary>
        public const uint SipRegistrationExpirationMin = 60;

        /// <summary>
        /// This field defines the maximum value allowed for the SIP Registration Expiration.
        /// </summary>
        public const uint SipRegistrationExpirationMax = 86400;

        /// <summary>
        /// This field defines the minimum value allowed for the SIP T1 Timer.
        /// </summary>
        public const uint SipT1TimerMin = 100;

        /// <summary>
        /// This field defines the maximum value allowed for the SIP T1 Timer.
        /// </summary>
        public const uint SipT1TimerMax = 60000;

        /// <summary>
        /// This field defines the minimum value allowed for the SIP Retransmit Timeout.
        /// </summary>
        public const uint SipRetransmitTimeoutMin = 400;

        /// <summary>
        /// This field defines the maximum value allowed for the SIP Retransmit Timeout.
        /// </summary>
        public const uint SipRetransmitTimeoutMax = 60000;

        /// <summary>
        /// This field defines the minimum value allowed for the SIP Session Expiration.
        /// </summary>
        public const uint SipSessionExpirationMin = 90;

        /// <summary>
        /// This field defines the maximum value allowed for the SIP Session Expiration.
        /// </summary>
        public const uint SipSessionExpirationMax = 65535;

        /// <summary>
        /// This field defines the minimum value allowed for the RTP port.
        /// </summary>
        public const uint RtpPortMin = 4000;

        /// <summary>
        /// This field defines the maximum value allowed for the RTP port.
        /// </summary>
        public const uint RtpPortMax = 65535;

        /// <summary>
        /// This field defines the minimum value allowed for the Nat Keep-Alive Interval.
        /// </summary>
        public const uint NatKeepAliveIntervalMin = 20;

        /// <summary>
        /// This field defines the maximum value allowed for the Nat Keep-Alive Interval.
        /// </summary>
        public const uint NatKeepAliveIntervalMax = 300;

        /// <summary>
        /// This field defines the minimum value allowed for the DTMF Time.
        /// </summary>
        public const uint DtmfTimeMin = 40;

        /// <summary>
        /// This field defines the maximum value allowed for the DTMF Time.
        /// </summary>
        public const uint DtmfTimeMax = 1000;

        /// <summary>
        /// This feild defines the minimum value allowed for the custom DTMF payload.
        /// </summary>
        public const uint DtmfPayloadTypeMin = 97;

        /// <summary>
        /// This feild defines the maximum value allowed for the custom DTMF payload.
        /// </summary>
        public const uint DtmfPayloadTypeMax = 127;

        /// <summary>
        /// This field defines the minimum Voice Activity Detection (VAD) threshold.
        /// </summary>
        public static readonly decimal VadThresholdMin = -64;

        /// <summary>
        /// This field defines the maximum Voice Activity Detection (VAD) threshold.
        /// </summary>
        public static readonly decimal VadThresholdMax = 24;

        #endregion

    }
}
