/*
 * Copies the jitter buffer settings and the SIP and RTP layer 2 CoS priority and layer 3 DiffServ
 * markings from one advanced live interworld paging config onto another.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    internal class CopyAdvancedLiveInterworldPagingConfig : CopyBaseEntity<AdvancedLiveInterworldPagingConfig>
    {
        public CopyAdvancedLiveInterworldPagingConfig()
        {
        }

        /// <summary>
        /// Overwrites all eight settings on the target by plain assignment. Both arguments are
        /// dereferenced without checks, so neither may be null.
        /// </summary>
        public override void Copy(AdvancedLiveInterworldPagingConfig source, AdvancedLiveInterworldPagingConfig target)
        {
            target.JitterBufferMode = source.JitterBufferMode;
            target.JitterBufferMaxSize = source.JitterBufferMaxSize;
            target.JitterBufferResyncThreshold = source.JitterBufferResyncThreshold;
            target.JitterBufferTargetExtra = source.JitterBufferTargetExtra;
            target.SipL2CoSPriority = source.SipL2CoSPriority;
            target.SipL3QoSDiffserv = source.SipL3QoSDiffserv;
            target.RtpL2CoSPriority = source.RtpL2CoSPriority;
            target.RtpL3QoSDiffserv = source.RtpL3QoSDiffserv;
        }
    }
}
