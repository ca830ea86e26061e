/*
 * Callback that receives PagingActivityEventArgs for reported paging activity.
 */
using Teltetia.Network.Services.Paging;

namespace Teltetia.Network.Services
{
    public delegate void PagingActivityHandler(PagingActivityEventArgs e);
}
