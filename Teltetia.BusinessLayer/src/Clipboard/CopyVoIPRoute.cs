/*
 * Copies a VoIP route's name, network, gateway and subnet mask onto another route by direct
 * assignment.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyVoIPRoute : CopyBaseEntity<VoIPRoute>
    {
        public CopyVoIPRoute()
            : base()
        { }

        public override void Copy(VoIPRoute source, VoIPRoute target)
        {
            target.Name = source.Name;
            target.Network = source.Network;
            target.Gateway = source.Gateway;
            target.SubnetMask = source.SubnetMask;
        }
    }
}
