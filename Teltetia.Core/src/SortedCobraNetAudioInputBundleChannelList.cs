/*
 * Keeps audio input bundle channels ordered by ascending BundleChannel.
 */
namespace Teltetia.Core
{
	using System;
	
	/// <summary>
	/// Summary description for SortedCobraNetAudioInputBundleChannelList.
	/// </summary>
	[Serializable]
    public class SortedCobraNetAudioInputBundleChannelList : SortedBaseList<CobraNetAudioInputBundleChannel>
	{
		protected override int Compare(CobraNetAudioInputBundleChannel x, CobraNetAudioInputBundleChannel y)
		{
			// The sign of the difference gives the order: channels 3 and 5 give -2, so channel 3
			// sorts first.
			return x.BundleChannel - y.BundleChannel;
		}
	}
}
