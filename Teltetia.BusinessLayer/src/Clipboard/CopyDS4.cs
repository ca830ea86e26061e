/*
 * Copier for DS4 stations that uses the preset paging station copy with the DS4 manager.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDS4 : CopyPagingStationPreset<DS4>
    {
        public CopyDS4(DS4 source) : base(source, Manager.DS4) { }
    }        
}
