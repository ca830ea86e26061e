/*
 * Callback that receives ZonePagingActivityEventArgs for paging activity in zones.
 */
using Teltetia.Network.Services.Paging;

namespace Teltetia.Network.Services
{
    public delegate void ZonePagingActivityHandler(ZonePagingActivityEventArgs e);
}
