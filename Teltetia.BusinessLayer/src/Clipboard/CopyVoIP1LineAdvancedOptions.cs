/*
 * Copies a VoIP line's advanced options onto an existing target. These cover AGC, caller id and
 * audio format switches, TCP tuning, the RTP port range and SRTP, and encoding rate. They also
 * cover layer 2 and layer 3 quality of service for RTP and call control, keep-alive, static NAT
 * and STUN.
 */
using System.Net;
using Teltetia.Core;
using Teltetia.Devices;
using Teltetia.BusinessLayer.Factories;
using Teltetia.BusinessLayer.Clipboard;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIP1LineAdvancedOptions : CopyBaseEntity<VoIP1LineAdvancedOptions> 
    {
        public CopyVoIP1LineAdvancedOptions()            
        {
        }

        public override void Copy(VoIP1LineAdvancedOptions source, VoIP1LineAdvancedOptions target) 
        {
            // Every value is written into the existing target. Nothing is reset or created except
            // the rebuilt NAT address.
            target.AGCEnabled       = source.AGCEnabled;
            target.CallerIdEnable   = source.CallerIdEnable;
            target.UseOneAudioFormat= source.UseOneAudioFormat;
            target.TCPNoDelay       = source.TCPNoDelay;
            target.TCPProvideTimeStamp = source.TCPProvideTimeStamp;
            target.TCPPawEnable     = source.TCPPawEnable;
            target.TCPRttAlgorithmEnable = source.TCPRttAlgorithmEnable;
            target.TCPUsePeerMSS  = source.TCPUsePeerMSS;
            target.TCPPermitSACK    = source.TCPPermitSACK;
            target.TCPSendSACK      = source.TCPSendSACK;
            target.TCPFastRetransmit= source.TCPFastRetransmit;
            // The start and end of the RTP port range are copied as a pair, unchanged, so the
            // target's range is exactly the source's.
            target.RTPPortStart         = source.RTPPortStart;
            target.RTPPortEnd           = source.RTPPortEnd;
            target.StaticRTPPortEnable  = source.StaticRTPPortEnable;
            target.SRTP                 = source.SRTP;
            target.EncodingRate         = source.EncodingRate;
            
            target.L2RTPUserPriority        = source.L2RTPUserPriority;
            target.L2CallControlUserPriority = source.L2CallControlUserPriority;
            target.L3RTPTraffic             = source.L3RTPTraffic;
            target.L3CallControlTraffic     = source.L3CallControlTraffic;
            // Both ToS objects are copied field by field into the target's existing instances.
            // target.L3RTPToS and target.L3CallControlToS must exist and keep their identity, and
            // the source's ToS objects must be non-null.
            target.L3RTPToS.Precedence      = source.L3RTPToS.Precedence;
            target.L3RTPToS.MinDelay        = source.L3RTPToS.MinDelay;
            target.L3RTPToS.MaxThroughput   = source.L3RTPToS.MaxThroughput;
            target.L3RTPToS.MaxReliability  = source.L3RTPToS.MaxReliability;
            target.L3RTPToS.MinCost         = source.L3RTPToS.MinCost;
            target.L3CallControlToS.Precedence = source.L3CallControlToS.Precedence;
            target.L3CallControlToS.MinDelay = source.L3CallControlToS.MinDelay;
            target.L3CallControlToS.MaxThroughput  = source.L3CallControlToS.MaxThroughput;
            target.L3CallControlToS.MaxReliability = source.L3CallControlToS.MaxReliability;
            target.L3CallControlToS.MinCost        = source.L3CallControlToS.MinCost;
            target.KeepAliveMode    = source.KeepAliveMode;
            target.KeepAliveInterval = source.KeepAliveInterval;
            target.NATStaticEnable = source.NATStaticEnable;
            // The NAT public address is rebuilt from its bytes so the target owns a separate
            // IPAddress; a null source address makes GetAddressBytes throw.
            target.NATStaticPublicAddress = new IPAddress(source.NATStaticPublicAddress.GetAddressBytes());
            target.NATStaticRTPPort = source.NATStaticRTPPort;
            target.NATStaticSignalingPort = source.NATStaticSignalingPort;
            target.STUNEnable       = source.STUNEnable;
            target.STUNServerPort   = source.STUNServerPort;
            // STUNServerAddress, by contrast, is assigned directly.
            target.STUNServerAddress = source.STUNServerAddress;
        }
    }
}
