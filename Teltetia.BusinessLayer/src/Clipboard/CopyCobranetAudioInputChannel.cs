/*
 * Copies a CobraNet input bundle channel's name, background input, bundle channel number and
 * active flag onto another channel.
 */
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyCobranetAudioInputChannel : CopyBaseEntity<CobraNetAudioInputBundleChannel>
    {
        public override void Copy(CobraNetAudioInputBundleChannel source, CobraNetAudioInputBundleChannel target)
        {
            target.Name = source.Name;
            target.CobraNetBackgroundInput = source.CobraNetBackgroundInput;
            target.BundleChannel = source.BundleChannel;
            target.Active = source.Active;           
       }
    }
}
