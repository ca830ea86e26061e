/*
 * Pastes WS4 stations through the preset paging-station paster using the WS4 manager.
 */
using Teltetia.BusinessLayer.Managers;
using Teltetia.Core;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PasteWS4 : PastePagingStationPreset<WS4>
    {
        public PasteWS4() : base(Manager.WS4)
        {
        }
    }
}
