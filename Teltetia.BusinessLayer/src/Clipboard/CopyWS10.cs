/*
 * Copier for WS10 stations that uses the non-preset paging station copy with the WS10 manager.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyWS10 : CopyPagingStationNoPresets<WS10>
    {
        public CopyWS10(WS10 source) : base(source, Manager.WS10) { }
    }
}
