/*
 * Callback that delivers a source object and a list of live control configuration blocks.
 */
using System.Collections.Generic;
using Teltetia.Network.Config;

namespace Teltetia.Network.NetworkActions
{
    public delegate void LiveControlBlocksHandler(object src, List<ConfigBlockLiveControl> liveControlBlocks);
}
