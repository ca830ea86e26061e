/*
 * Matches a pin group through PinGroupManager by both its PIN code and its name.
 */
using Teltetia.Core;
using Teltetia.BusinessLayer.Managers;

namespace Teltetia.BusinessLayer.Clipboard
{
    public class PinGroupResolver : UniverseEntityResolver<PinGroup>
    {
        protected override PinGroup Find(PinGroup pinGroup)
        {
            return PinGroupManager.FindPinGroup(pinGroup.PinCode, pinGroup.Name);
        }
    }
}
