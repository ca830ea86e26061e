using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    /// <summary>
    /// Pastes the settings of source WS10 to a target WS10
    /// </summary>
    public class PasteWS10 : PastePagingStationNoPresets<Core.WS10>
    {
        /// <summary>
        /// Inherits paging station paste without presets.
        /// </summary>
        public PasteWS10() : base(Manager.WS10)
        {
        }
    }
}
