/*
 * Copier for DS10 stations that uses the non-preset paging station copy with the DS10 manager.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class CopyDS10 : CopyPagingStationNoPresets<DS10>
    {
        public CopyDS10(DS10 source) : base(source, Manager.DS10) { }
    }
}
