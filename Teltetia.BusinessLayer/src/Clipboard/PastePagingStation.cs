/*
 * Binds the DS10 and DS4 paging station types to their paste base classes, passing each one the
 * matching device manager from Manager.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;
using Teltetia.Resource;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteDS10 : PastePagingStationNoPresets<DS10>
    {
        public PasteDS10() : base(Manager.DS10) { }
    }

    public class PasteDS4 : PastePagingStationPreset<DS4>
    {
        public PasteDS4() : base(Manager.DS4) { }
    }
}
