/*
 * Copier for WS4 stations that uses the preset paging station copy with the WS4 manager.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;


namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyWS4 : CopyPagingStationPreset<WS4>
    {
        public CopyWS4(WS4 source) : base(source, Manager.WS4) { }
    }

     
}
