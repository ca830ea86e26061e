/*
 * Copies a non-Teltetia bundle's type, bundle number, channel count, name and description onto
 * another bundle.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyNonTeltetiaBundle : CopyBaseEntity<NonTeltetiaBundle>
    {
        public override void Copy(NonTeltetiaBundle source, NonTeltetiaBundle target)
        {
            target.Type = source.Type;
            target.BundleNumber = source.BundleNumber;
            target.ChannelCount = source.ChannelCount;
            target.Name = source.Name;
            target.Description = source.Description;
        }
    }
}
